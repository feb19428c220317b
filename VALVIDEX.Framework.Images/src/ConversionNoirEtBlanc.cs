/*
 * Converts a bitmap into a 1-bit black-and-white bitmap of a chosen size. The source is first
 * scaled and reduced to one gray byte per pixel in an unmanaged buffer, then dithered by one of
 * three methods into a cached result. Width, Height and SetImage discard the gray buffer, while
 * Luminosity and DitherAlgo discard only the cached bitmap. BWImage rebuilds whichever is missing,
 * in that order, on its next read.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace VALVIDEX.Framework.Images
{
	public class ConversionNoirEtBlanc
	{
		Bitmap _OriginalImg;
		Bitmap _BWImg;
		BWAlgorithme _DitherAlgo;
		sbyte _Luminosity;
		/// <summary>
		/// Unmanaged block of Width*Height gray bytes, rows packed with no padding; IntPtr.Zero
		/// means it has not been built yet.
		/// </summary>
		IntPtr _GreyDat = IntPtr.Zero;
		int _Height;
		int _Width;
		/// <summary>
		/// Width and Height are set through their properties, so values below 1 become 1.
		/// </summary>
		public ConversionNoirEtBlanc(Bitmap Img, int Width, int Height)
		{
			this.Width = Width;
			this.Height = Height;
			_OriginalImg = Img;
		}
		
		/// <summary>
		/// Releases the gray buffer, which is not managed by the garbage collector.
		/// </summary>
		~ConversionNoirEtBlanc()
		{
			if(_GreyDat != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_GreyDat);
				_GreyDat = IntPtr.Zero;
			}
		}
		
		public void SetImage(Bitmap Image)
		{
			_OriginalImg = Image;
			if(_GreyDat != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_GreyDat);
				_GreyDat = IntPtr.Zero;
			}
		}
		
		/// <summary>
		/// Builds lazily: the gray data comes first, because each dithering method reads _GreyDat,
		/// and Make_GrayDat also clears any stale result. If DitherAlgo matches no case, null is
		/// returned.
		/// </summary>
		public Bitmap BWImage
		{
			get
			{
				if(_GreyDat == IntPtr.Zero)
					Make_GrayDat();
				if(_BWImg == null)
				{
					switch(_DitherAlgo)
					{
						case BWAlgorithme.Floyd:
							Make_BWDat_Floyd();
							break;
						case BWAlgorithme.Haltone:
							Make_BWDat_HalfTone();
							break;
						case BWAlgorithme.Random:
							Make_BWDat_Random();
							break;
					}
				}
				return _BWImg;
			}
		}
		
		/// <summary>
		/// Changing this only invalidates the dithered bitmap, because the gray data does not
		/// depend on it.
		/// </summary>
		public sbyte Luminosity
		{
			get {return _Luminosity;}
			set
			{
				if(_Luminosity != value)
				{
					_Luminosity = value;
					if(_BWImg != null)
					{
						_BWImg.Dispose();
						_BWImg = null;
					}
				}
			}
		}
		
		public BWAlgorithme DitherAlgo
		{
			get {return _DitherAlgo;}
			set
			{
				if(_DitherAlgo != value)
				{
					_DitherAlgo = value;
					if(_BWImg != null)
					{
						_BWImg.Dispose();
						_BWImg = null;
					}
				}
			}
		}
		
		/// <summary>
		/// Clamped to at least 1; a new value frees the gray buffer so it is rebuilt at the new
		/// size.
		/// </summary>
		public int Height
		{
			get {return _Height;}
			set {
				if(value < 1)
					value = 1;
				if(_Height != value)
				{
					_Height = value;
					if(_GreyDat != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(_GreyDat);
						_GreyDat = IntPtr.Zero;
					}
				}
			}
		}
		public int Width
		{
			get {return _Width;}
			set {
				if(value < 1)
					value = 1;
				if(_Width != value)
				{
					_Width = value;
					if(_GreyDat != IntPtr.Zero)
					{
						Marshal.FreeHGlobal(_GreyDat);
						_GreyDat = IntPtr.Zero;
					}
				}
			}
		}
		
		unsafe void Make_BWDat_Floyd()
		{
			if(_BWImg != null)
				_BWImg.Dispose();
				
			_BWImg = new Bitmap(_Width,_Height,PixelFormat.Format1bppIndexed);
			BitmapData BWImgData = _BWImg.LockBits(new Rectangle(0,0,_Width,_Height),ImageLockMode.WriteOnly,PixelFormat.Format1bppIndexed);
			
			// Integer error cells, one per pixel plus an extra row and one cell, at 4 bytes each.
			IntPtr ErrorHolder = Marshal.AllocHGlobal(((_Height + 1) * _Width + 1) * 4);
			byte mask;
			int NValue,Value;
			byte* pSrc = (byte*)_GreyDat.ToPointer();
			int* pErr = (int*)ErrorHolder.ToPointer();
			int* pErrTopRight = pErr + 1;
			int* pErrTopLeft = pErr + _Width - 1;
			int* pErrTop = pErr + _Width;
			int* pErrTopBottom = pErr + _Width + 1;
			
			int* pErrEnd = pErr + _Width;
			
			while(pErr <= pErrEnd)
				*(pErr++) = 0;
			pErr = (int*)ErrorHolder.ToPointer();
			Random rd = new Random();
			
			// Compresses 0..255 into a range 255-|L| wide and lifts it by L when L is positive.
			// For L=51, factor is 1.25, so 0 maps to 51 and 255 maps to 255. For L=-51, 255 maps
			// to 204.
			float factor = 255F / (255 - Math.Abs((int)_Luminosity));
			byte LtmpOffset = _Luminosity<0?(byte)0:(byte)_Luminosity;
			byte* LuminosityMap = stackalloc byte[256];
			for(int i = 0; i < 256; i++)
				LuminosityMap[i] = (byte)((i/factor)+LtmpOffset);
				
			for(int y = 0; y < _Height; y++)
			{
				mask = 128;
				byte* pDist = (byte*)BWImgData.Scan0.ToPointer() + BWImgData.Stride * y;
				byte* pSrcEnd = (byte*)_GreyDat.ToPointer() + (y+1) * Width;
				while(pSrc < pSrcEnd)
				{
					// Random.Next excludes its upper bound, so the noise lies in -25..24.
					Value = (LuminosityMap[*pSrc]) + (*pErr) + rd.Next(-25,25);
					// A pixel is white above 128, and the leftover error is the value minus the
					// level chosen. For Value 200, the error is -55, and its 7/16 share is -385>>4
					// = -25.
					if(Value > 128)
					{
						*(pDist) |= mask;
						NValue = Value - 255;
					}
					else
					{
						*(pDist) &= (byte)(255 ^ mask);
						NValue = Value;
					}
					*(pErrTopRight) += (NValue * 7) >> 4;
					*(pErrTopLeft) += NValue >> 4;
					*(pErrTop) += (NValue * 5) >> 4;
					*(pErrTopBottom) = (NValue * 3) >> 4;
					// In 1bpp data the high bit is the leftmost pixel; after 8 pixels the mask
					// wraps and the next byte is used.
					mask = (byte)(mask >> 1);
					if(mask == 0)
					{
						mask = 128;
						pDist++;
					}
					pSrc++;pErr++;pErrTopLeft++;pErrTopRight++;pErrTopBottom++;pErrTop++;
				}
			}
			
			Marshal.FreeHGlobal(ErrorHolder);
			_BWImg.UnlockBits(BWImgData);
		}
		
		unsafe void Make_BWDat_Random()
		{
			if(_BWImg != null)
				_BWImg.Dispose();
				
			_BWImg = new Bitmap(_Width,_Height,PixelFormat.Format1bppIndexed);
			BitmapData BWImgData = _BWImg.LockBits(new Rectangle(0,0,_Width,_Height),ImageLockMode.WriteOnly,PixelFormat.Format1bppIndexed);
			
			// One random threshold byte per pixel, so a gray level g turns white with a
			// probability of about g/256.
			byte[] DAT = new byte[_Width*_Height];
			Random rd = new Random();
			rd.NextBytes(DAT);
			
			byte* pBWRow = (byte*)BWImgData.Scan0.ToPointer();
			byte* pGrDat = (byte*)_GreyDat.ToPointer();
			byte mask;
			double factor = (255 - Math.Abs((int)_Luminosity))/255.0;
			
			for(int y = 0; y < _Height; y++)
			{
				mask = 128;
				pBWRow = (byte*)BWImgData.Scan0.ToPointer() + BWImgData.Stride * y;
				for(int x = 0; x < _Width; x++)
				{
					*(pBWRow) = ((*pGrDat * factor) + (_Luminosity>=0?_Luminosity:0) > DAT[x + y*_Width])? (byte)(*pBWRow | mask) : (byte)(*pBWRow & (255 ^ mask));
					mask = (byte)(mask >> 1);
					if(mask == 0)
					{
						mask = 128;
						pBWRow++;
					}
					pGrDat++;
				}
			}
			
			_BWImg.UnlockBits(BWImgData);
		}
		
		unsafe void Make_BWDat_HalfTone()
		{
			if(_BWImg != null)
				_BWImg.Dispose();
				
			_BWImg = new Bitmap(_Width,_Height,PixelFormat.Format1bppIndexed);
			BitmapData BWImgData = _BWImg.LockBits(new Rectangle(0,0,_Width,_Height),ImageLockMode.WriteOnly,PixelFormat.Format1bppIndexed);
			
			byte* pBWRow = (byte*)BWImgData.Scan0.ToPointer();
			byte* pGrDat = (byte*)_GreyDat.ToPointer();
			byte mask;
			double factor = (255 - Math.Abs((int)_Luminosity))/255.0;
			
			for(int y = 0; y < _Height; y++)
			{
				mask = 128;
				pBWRow = (byte*)BWImgData.Scan0.ToPointer() + BWImgData.Stride * y;
				// A fixed threshold of 128 on the adjusted gray value, with no error spreading.
				for(int x = 0; x < _Width; x++)
				{
					*(pBWRow) = ((*pGrDat * factor) + (_Luminosity>=0?_Luminosity:0) > 128)? (byte)(*pBWRow | mask) : (byte)(*pBWRow & (255 ^ mask));
					mask = (byte)(mask >> 1);
					if(mask == 0)
					{
						mask = 128;
						pBWRow++;
					}
					pGrDat++;
				}
			}

			_BWImg.UnlockBits(BWImgData);
		}
		
		public enum BWAlgorithme
		{
			Floyd = 0,
			Haltone = 1,
			Random = 2
		}
		
		/// <summary>
		/// Steps through 24bpp rows one pixel at a time. GDI+ stores these pixels as blue, green,
		/// red, so field R holds blue and field B holds red.
		/// </summary>
		struct RGBPix
		{
			public byte R;
			public byte G;
			public byte B;
		}
		
		public unsafe void Make_GrayDat()
		{
			Bitmap TmpBmp = null;
			BitmapData TmpBmp_data = null;
			TmpBmp = (Bitmap)_OriginalImg.Clone();
			
			// Resizes by building a new bitmap only when the source size differs from the target.
			if((_OriginalImg.Width != _Width) || (_OriginalImg.Height != _Height))
			{
				TmpBmp = new Bitmap(_OriginalImg,_Width,_Height);
			}
			
			GC.Collect();
			GC.WaitForPendingFinalizers();
			
			// Locking as 24bpp RGB gives a fixed 3-byte pixel layout whatever the source format.
			TmpBmp_data = TmpBmp.LockBits(new Rectangle(0,0,_Width,_Height),ImageLockMode.ReadOnly,PixelFormat.Format24bppRgb);
			
			if(_GreyDat != IntPtr.Zero)
				Marshal.ReAllocHGlobal(_GreyDat,new IntPtr(_Width*_Height));
			else
				_GreyDat = Marshal.AllocHGlobal(_Width*_Height);
			
			int* yR = stackalloc int[256];
			int* yG = stackalloc int[256];
			int* yB = stackalloc int[256];
			
			for(int i =0; i<256;i++)
			{
				// The weights sum to 255, and the later >>8 divides by 256, so white gives
				// 65025>>8 = 254.
				yR[i] = 76 * i;
				yG[i] = 151 * i;
				yB[i] = 28 * i;
			}
			
			byte* pGry = (byte*)_GreyDat.ToPointer();
			
			for(int y = 0; y < _Height; y++)
			{
				// Field B (red) takes the 76 weight and field R (blue) takes 28, which matches the
				// memory order noted on RGBPix.
				RGBPix* pRGB = (RGBPix*)((byte*)TmpBmp_data.Scan0.ToPointer() + y * TmpBmp_data.Stride);
				byte* pRGBEnd = (byte*)_GreyDat.ToPointer() + (y+1) * Width;
				while(pGry < pRGBEnd)
				{
					*(pGry) = (byte)((yR[(*pRGB).B] + yG[(*pRGB).G] + yB[(*pRGB).R]) >> 8);
					pRGB++;
					
					pGry++;
				}
			}
			
			if(_BWImg != null)
			{
				_BWImg.Dispose();
				_BWImg = null;
			}
			
			TmpBmp.UnlockBits(TmpBmp_data);
			TmpBmp.Dispose();
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
		
	}
}

/*
 * Wraps Windows native functions so managed code can call them. GetServerList asks netapi32 for
 * the machines visible on the network, reads the unmanaged array it returns entry by entry, and
 * then hands the buffer back to netapi32. The user32 and shell32 declarations cover window
 * placement, parenting, messages, menus and window text. Private native variants are renamed
 * through EntryPoint so that public managed wrappers can keep the native names while converting
 * RECT to Rectangle, two ids to a Paire, a message to a nullable value and a text buffer to a
 * string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using VALVIDEX.Framework.Commun.Modeles;

namespace VALVIDEX.Framework.Commun.Outils
{
    /// <summary>
    /// Contient les appels aux fonctions non managées de Windows (netapi32, user32, shell32)
    /// </summary>
    public static class FonctionsNonManagees
    {
        #region Réseau

        /// <summary>
        /// Structure SERVER_INFO_101 retournée par <c>NetServerEnum</c>
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SERVER_INFO_101
        {
            /// <summary>
            /// Fields follow the native SERVER_INFO_101 order because the layout is sequential;
            /// reordering them would shift every offset PtrToStructure reads, and the string fields
            /// are converted from Unicode pointers because of CharSet.Unicode.
            /// </summary>
            public uint sv101_platform_id;
            public string sv101_name;
            public uint sv101_version_major;
            public uint sv101_version_minor;
            public uint sv101_type;
            public string sv101_comment;
        }

        /// <summary>
        /// SV_TYPE_ALL asks for every server type, and a preferred length of -1 lets NetServerEnum
        /// allocate as much buffer as the full result needs.
        /// </summary>
        private const uint SV_TYPE_ALL = 0xFFFFFFFF;
        private const int MAX_PREFERRED_LENGTH = -1;

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetServerEnum(string pNomServeur, int pNiveau, out IntPtr pBuffer, int pLongueurMax,
            out int pNombreLus, out int pNombreTotal, uint pTypeServeur, string pDomaine, IntPtr pReprise);

        [DllImport("netapi32.dll")]
        private static extern int NetApiBufferFree(IntPtr pBuffer);

        /// <summary>
        /// Retourne la liste des machines visibles sur le réseau (NetServerEnum niveau 101)
        /// </summary>
        public static List<Serveur_Information> GetServerList()
        {
            List<Serveur_Information> liste = new List<Serveur_Information>();
            IntPtr buffer = IntPtr.Zero;
            int nombreLus;
            int nombreTotal;
            // Size of one marshalled entry, used as the stride between consecutive entries in the
            // returned buffer.
            int taille = Marshal.SizeOf(typeof(SERVER_INFO_101));
            try
            {
                // A status of 0 means success; any other status leaves the list empty, although
                // the finally block still runs.
                if (NetServerEnum(null, 101, out buffer, MAX_PREFERRED_LENGTH, out nombreLus, out nombreTotal, SV_TYPE_ALL, null, IntPtr.Zero) == 0)
                {
                    for (int i = 0; i < nombreLus; i++)
                    {
                        // Entry i starts i * taille bytes past buffer; with a 40-byte entry, i = 2
                        // reads at offset 80. ToInt64 keeps the address arithmetic correct for
                        // 64-bit pointers, and PtrToStructure copies the strings into managed
                        // strings before the buffer is freed.
                        SERVER_INFO_101 info = (SERVER_INFO_101)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * taille), typeof(SERVER_INFO_101));
                        liste.Add(new Serveur_Information(info.sv101_platform_id, info.sv101_name, info.sv101_version_major,
                            info.sv101_version_minor, info.sv101_type, info.sv101_comment));
                    }
                }
            }
            finally
            {
                // The buffer is allocated by netapi32 and must be released with NetApiBufferFree,
                // even if reading an entry throws.
                if (buffer != IntPtr.Zero)
                {
                    NetApiBufferFree(buffer);
                }
            }
            return liste;
        }

        #endregion

        #region Enumérations

        /// <summary>
        /// Options de SetWindowPos
        /// </summary>
        [Flags]
        public enum SWPValeur : uint
        {
            /// <summary>
            /// Values are bit flags combined with |; SWP_NOSIZE | SWP_NOMOVE gives 0x0003, which
            /// keeps size and position so that only the Z order changes.
            /// </summary>
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOZORDER = 0x0004,
            SWP_NOACTIVATE = 0x0010,
            SWP_NOCOPYBITS = 0x0100,
            SWP_NOOWNERZORDER = 0x0200,
            SWP_NOSENDCHANGING = 0x0400,
            /// <summary>
            /// Autre nom de SWP_NOSIZE
            /// </summary>
            NOSIZE = SWP_NOSIZE
        }

        /// <summary>
        /// Index de GetWindowLong / SetWindowLong
        /// </summary>
        public enum GWLValeur
        {
            /// <summary>
            /// Negative indexes select window attributes; setting GWL_WNDPROC returns the previous
            /// procedure, which CallWindowProc takes as its first argument to forward unhandled
            /// messages.
            /// </summary>
            GWL_WNDPROC = -4,
            GWL_HWNDPARENT = -8,
            GWL_STYLE = -16
        }

        /// <summary>
        /// Relations de GetWindow
        /// </summary>
        public enum GetWindow_Cmd : uint
        {
            GW_HWNDNEXT = 2,
            GW_HWNDPREV = 3
        }

        /// <summary>
        /// Messages Windows
        /// </summary>
        public enum WMessages : uint
        {
            WM_ACTIVATE = 0x0006,
            WM_ENABLE = 0x000A,
            WM_ACTIVATEAPP = 0x001C,
            WM_WINDOWPOSCHANGED = 0x0047,
            WM_NCACTIVATE = 0x0086,
            WM_SYSCOMMAND = 0x0112,
            WM_EXITSIZEMOVE = 0x0232
        }

        /// <summary>
        /// Commandes de WM_SYSCOMMAND
        /// </summary>
        public enum SysCommands : uint
        {
            SC_RESTORE = 0xF120
        }

        /// <summary>
        /// Options de PeekMessage
        /// </summary>
        public enum PeekMessageValeur : uint
        {
            /// <summary>
            /// PM_NOREMOVE leaves the message in the queue after it is read, while PM_REMOVE takes
            /// it out.
            /// </summary>
            PM_NOREMOVE = 0x0000,
            PM_REMOVE = 0x0001
        }

        /// <summary>
        /// Modes d'affichage de ShowWindow / ShellExecute
        /// </summary>
        public enum SWValeur
        {
            /// <summary>
            /// Numeric values are the ones Win32 expects, so the enum can be passed straight to
            /// ShowWindow or ShellExecuteA.
            /// </summary>
            HIDE = 0,
            Afficher = 5
        }

        #endregion

        #region Structures

        /// <summary>
        /// Message Windows (MSG)
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Message
        {
            /// <summary>
            /// Field order and sizes mirror the native MSG structure; Point marshals as two ints,
            /// matching POINT.
            /// </summary>
            public IntPtr HWnd;
            public uint Msg;
            public IntPtr WParam;
            public IntPtr LParam;
            public uint Time;
            public Point Pt;
        }

        /// <summary>
        /// RECT holds edge coordinates, not a size; the wrappers convert it with
        /// Rectangle.FromLTRB.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Procédure de fenêtre
        /// </summary>
        public delegate IntPtr WndProcDelegate(IntPtr pHWnd, uint pMsg, IntPtr pWParam, IntPtr pLParam);

        #endregion

        #region Fenêtres (user32, shell32)

        /// <summary>
        /// SetLastError lets a caller read the failure code with Marshal.GetLastWin32Error when
        /// this returns false.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool SetWindowPos(IntPtr pHWnd, IntPtr pHWndInsertAfter, int pX, int pY, int pCx, int pCy, SWPValeur pOptions);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindow(IntPtr pHWnd, GetWindow_Cmd pCmd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr pHWnd, GWLValeur pIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowLong(IntPtr pHWnd, GWLValeur pIndex, IntPtr pNouvelleValeur);

        [DllImport("user32.dll")]
        public static extern IntPtr CallWindowProc(IntPtr pProcedure, IntPtr pHWnd, uint pMsg, IntPtr pWParam, IntPtr pLParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr pHWndEnfant, IntPtr pHWndParent);

        [DllImport("user32.dll")]
        public static extern bool IsWindowVisible(IntPtr pHWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr pHWnd, uint pMsg, IntPtr pWParam, IntPtr pLParam);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr pHWnd, uint pMsg, IntPtr pWParam, IntPtr pLParam);

        [DllImport("user32.dll")]
        public static extern bool MoveWindow(int pHWnd, int pX, int pY, int pLargeur, int pHauteur, bool pRedessiner);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindowEx(IntPtr pHWndParent, IntPtr pHWndApres, string pClasse, string pTitre);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string pClasse, string pTitre);

        [DllImport("user32.dll")]
        public static extern void SwitchToThisWindow(IntPtr pHWnd, bool pAltTab);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr pHWnd, SWValeur pAffichage);

        /// <summary>
        /// The A entry point takes ANSI strings, which is why the strings are marshalled with
        /// CharSet.Ansi.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr ShellExecuteA(IntPtr pHWnd, string pOperation, string pFichier, string pParametres, string pRepertoire, SWValeur pAffichage);

        [DllImport("user32.dll")]
        public static extern bool SetMenu(IntPtr pHWnd, IntPtr pMenu);

        [DllImport("user32.dll")]
        public static extern IntPtr GetMenu(IntPtr pHWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// These private natives are renamed so that the public wrappers below can use the native
        /// names with managed return types.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRectNatif(IntPtr pHWnd, out RECT pRect);

        [DllImport("user32.dll", EntryPoint = "GetClientRect")]
        private static extern bool GetClientRectNatif(IntPtr pHWnd, out RECT pRect);

        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint GetWindowThreadProcessIdNatif(IntPtr pHWnd, out uint pIdProcessus);

        [DllImport("user32.dll", EntryPoint = "PeekMessage")]
        private static extern bool PeekMessageNatif(out Message pMessage, IntPtr pHWnd, uint pFiltreMin, uint pFiltreMax, PeekMessageValeur pOptions);

        [DllImport("user32.dll", CharSet = CharSet.Auto, EntryPoint = "GetWindowText")]
        private static extern int GetWindowTextNatif(IntPtr pHWnd, StringBuilder pTexte, int pLongueurMax);

        [DllImport("user32.dll")]
        private static extern int GetWindowTextLength(IntPtr pHWnd);

        /// <summary>
        /// Retourne le rectangle d'une fenêtre, en coordonnées écran
        /// </summary>
        public static Rectangle GetWindowRect(IntPtr pHWnd)
        {
            RECT rect;
            GetWindowRectNatif(pHWnd, out rect);
            // FromLTRB derives the size from the edges: Left 100, Top 50, Right 740 and Bottom 530
            // give a 640 by 480 rectangle at (100, 50).
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        /// <summary>
        /// Retourne le rectangle de la zone cliente d'une fenêtre
        /// </summary>
        public static Rectangle GetClientRect(IntPtr pHWnd)
        {
            RECT rect;
            GetClientRectNatif(pHWnd, out rect);
            // Client coordinates start at the window's client origin, so Left and Top come back as
            // 0 and Width equals Right.
            return Rectangle.FromLTRB(rect.Left, rect.Top, rect.Right, rect.Bottom);
        }

        /// <summary>
        /// Retourne l'id du processus (Membre1) et l'id du thread (Membre2) d'une fenêtre
        /// </summary>
        public static Paire<uint> GetWindowThreadProcessId(IntPtr pHWnd)
        {
            uint idProcessus;
            // The native function returns the thread id and writes the process id through the out
            // parameter; the Paire puts the process id first.
            uint idThread = GetWindowThreadProcessIdNatif(pHWnd, out idProcessus);
            return new Paire<uint>(idProcessus, idThread);
        }

        /// <summary>
        /// Retire le prochain message de la file d'une fenêtre, null s'il n'y en a pas
        /// </summary>
        public static Message? PeekMessage(IntPtr pHWnd, uint pFiltreMin, uint pFiltreMax, PeekMessageValeur pOptions)
        {
            Message message;
            // A message is returned only when the native call reports one; whether it also leaves
            // the queue depends on pOptions, and PM_NOREMOVE keeps it there.
            if (PeekMessageNatif(out message, pHWnd, pFiltreMin, pFiltreMax, pOptions))
                return message;
            return null;
        }

        /// <summary>
        /// Retourne le titre d'une fenêtre
        /// </summary>
        public static string GetWindowText(IntPtr pHWnd)
        {
            // One extra character leaves room for the terminating null: a 5-character title gives
            // a capacity of 6, and GetWindowText copies 5 characters plus the terminator.
            StringBuilder texte = new StringBuilder(GetWindowTextLength(pHWnd) + 1);
            GetWindowTextNatif(pHWnd, texte, texte.Capacity);
            return texte.ToString();
        }

        /// <summary>
        /// Place la fenêtre de la classe donnée juste derrière la fenêtre pHWnd, dans le rectangle donné
        /// </summary>
        /// <param name="pClasse">Nom de classe de la fenêtre à replacer</param>
        /// <param name="pHWnd">Fenêtre devant laquelle elle se place</param>
        /// <param name="pRectangle">Position et taille</param>
        /// <returns>true si la fenêtre a été trouvée et replacée</returns>
        public static bool RepositionnerFenetre(string pClasse, IntPtr pHWnd, Rectangle pRectangle)
        {
            // A null title makes FindWindow match on class name alone and return the first
            // top-level window of that class.
            IntPtr fenetre = FindWindow(pClasse, null);
            if (fenetre == IntPtr.Zero)
                return false;
            // Passing pHWnd as the insert-after handle puts the found window just behind pHWnd in
            // the Z order; SWP_NOACTIVATE moves and resizes it without giving it focus, and the
            // result is SetWindowPos's own success flag.
            return SetWindowPos(fenetre, pHWnd, pRectangle.X, pRectangle.Y, pRectangle.Width, pRectangle.Height, SWPValeur.SWP_NOACTIVATE);
        }

        #endregion
    }
}

/*
 * A DataGridView that is double-buffered except while a mouse button is held on a column header.
 * In single-selection mode it ignores Ctrl+mouse-down. It selects rows by index, or by searching a
 * VALVIDEXBindingList data source. Before each cell is painted, cells in IColonne columns are
 * recoloured: grey when the grid is disabled or read-only, white when filled, and pink when an
 * IObligatoire column reports the cell as unfilled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VALVIDEX.Framework.Win.Outils;
using VALVIDEX.Framework.Win.Composants;
using VALVIDEX.Framework.Commun;
using System.Collections.Generic;

namespace VALVIDEX.Framework.Win.Composants
{
    /// <summary>
    /// Composant VALVIDEX DataGridView
    ///</summary>
	[
	ToolboxBitmap(@"n:\Commun\informatique\images\composants\VALVIDEXDataGridView.bmp"),
	DefaultProperty("Colonnes"),
	Prefixe("dgv")
	]
	public class VALVIDEXDataGridView : DataGridView
	{
        /// <summary>
        /// Constructeur par défaut d'un VALVIDEXDataGridView
        ///</summary>
		public VALVIDEXDataGridView()
		{
            this.DoubleBuffered = true;
			this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Buffering is switched off when a header is pressed and back on in OnMouseUp, but
			// only if the release also happens over a header.
			if (this.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
			{
				this.DoubleBuffered = false;
			}

			if (this.MultiSelect)
			{
				base.OnMouseDown(e);
			}
			else
			{
				// Without MultiSelect, a mouse-down with Ctrl held never reaches the base class,
				// so that click does not change the selection.
				Keys iTouche = ModifierKeys & Keys.Control;
				if (iTouche != Keys.Control)
				{
					base.OnMouseDown(e);
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (this.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
			{
				this.DoubleBuffered = true;
			}

			base.OnMouseUp(e);
		}

		public void SelectRow(int index)
		{

            int i = 0;
			bool cellTrouve = false;
            // Finds the first visible cell in the row. The break skips i++, so i stays on that
            // column; with columns 0 and 1 hidden and column 2 visible, i ends at 2. If no cell is
            // visible, nothing is selected.
            for (; (i < this.Columns.Count) && !cellTrouve; i++)
            {
				cellTrouve = this.Rows[index].Cells[i].Visible;
				if (cellTrouve)
					break;
        	}
            if (cellTrouve)
            {
                // Marks the row as selected, then moves the current cell onto its first visible
                // cell.
                this.SetSelectedRowCore(index, true);
                this.CurrentCell = this.Rows[index].Cells[i];
            }
		}

		public void SelectRows(List<int> listeIndex)
		{
			// Rows are added to the existing selection without clearing it first. An empty list
			// does nothing.
			if (listeIndex.Count > 0)
			{
				foreach (int index in listeIndex)
				{
					this.Rows[index].Selected = true;
				}
			}
		}

		public bool Recherche<T>(string pNomPropriete,string pChaine,StringSearchModeValeur pModeDeRecherche,bool caseSensitive = true)
		{
			bool trouve = false;

			// Only a VALVIDEXBindingList<T> of exactly this T is searched; any other DataSource
			// returns false.
			var dataSource = this.DataSource as VALVIDEXBindingList<T>;

			if (dataSource != null)
			{
				// Case-sensitive by default, using an ordinal comparison; otherwise the comparison
				// is ordinal and ignores case.
				dataSource.SearchComparison = caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
				var index = dataSource.Find(pNomPropriete, pChaine, pModeDeRecherche);
				// A negative index means no match, and the selection is left unchanged.
				if (index >= 0)
				{
					this.SelectRow(index);
					trouve = true;
				}
			}
			return trouve;
		}


		private void AffecterFond(int pRowIndex, int pColumnIndex)
		{
			// Header cells come with -1 indices and are skipped.
			if ((pRowIndex > -1) && (pColumnIndex > -1))
			{
				DataGridViewColumn colonne = Columns[pColumnIndex];
				IColonne ic = colonne as IColonne;
				IObligatoire io = colonne as IObligatoire;
				DataGridViewCell cell = Rows[pRowIndex].Cells[pColumnIndex];
				if (ic != null)
				{
					// The row is given to the column before EstCorrectementRempli is read, so the
					// check applies to this cell's row.
					ic.IndexLignePourTestObligatoire = pRowIndex;
					if (!this.Enabled || this.ReadOnly)
					{
						cell.Style.BackColor = SystemColors.ButtonFace;
					}
					else
					{
						if ((io == null) || io.EstCorrectementRempli)
						{
							cell.Style.BackColor = SystemColors.Window;
						}
						else
						{
							cell.Style.BackColor = Color.FromArgb(255, 150, 150);
						}

					}
					// Text stays in the normal colour while the column is read-only or the grid is
					// enabled. Otherwise it uses the inactive colour.
					if (colonne.ReadOnly || this.Enabled)
					{
						cell.Style.ForeColor = SystemColors.WindowText;
					}
					else
					{
						cell.Style.ForeColor = SystemColors.InactiveCaptionText;
					}
				}
			}
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);
			this.AffecterFond(e.RowIndex, e.ColumnIndex);
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			// The colours are reapplied before the base painting, so each paint shows the current
			// fill state without waiting for a value change.
			this.AffecterFond(e.RowIndex, e.ColumnIndex);
			
			base.OnCellPainting(e);
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// VALVIDEXDataGridView
			// 
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
	}
}

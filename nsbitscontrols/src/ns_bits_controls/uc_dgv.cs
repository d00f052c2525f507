/*
 * A data grid whose font and text colour properties write straight into the default cell style. It
 * keeps references to its own scroll bars. On key release, Ctrl+C copies the selected cells
 * without header text and Escape clears the selection.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ns_bits_controls {
    public class uc_dgv : DataGridView {
        /// <summary>
        /// Changing this updates DefaultCellStyle, so every cell that has no font of its own
        /// follows the change.
        /// </summary>
        public Font p_strift {
            get {
                return this.DefaultCellStyle.Font;
            }

            set {
                this.DefaultCellStyle.Font = value;
            }
        }//Schriftart

        public Color p_schrift_farbe {
            get {
                return this.DefaultCellStyle.ForeColor;
            }
            set {
                this.DefaultCellStyle.ForeColor = value;
            }
        }

        /// <summary>
        /// The constructor sets this to the grid's own scroll bar; assigning it later only replaces
        /// the reference and does not change the grid.
        /// </summary>
        public ScrollBar p_hscoll { get; set; } = null;
        public ScrollBar p_vscoll { get; set; } = null;

        public bool
          p_dgv_daten_einfrieren {
            get;
            set;
        } = false;

        public bool p_spalten_ausgeblendet { get; set; } = false;
        public bool p_spalten_reihenfolge_geaendert { get; set; } = false;

        private System.ComponentModel.IContainer components = null;

        public uc_dgv() {
            this.DoubleBuffered = true;

            InitializeComponent();

            p_hscoll = null;
            p_hscoll = HorizontalScrollBar;

            p_vscoll = null;
            p_vscoll = VerticalScrollBar;

            p_dgv_daten_einfrieren = false;

            p_spalten_ausgeblendet = false;
            p_spalten_reihenfolge_geaendert = false;

            KeyUp += pr_v_dgv_key_up;
            ColumnWidthChanged += pr_v_dgv_column_width_changed;
        }

        private void pr_v_dgv_key_up(object sender, KeyEventArgs e) {
            int imax_cell_cnt = 0;
            // Modifiers must be Control alone, so Ctrl+Shift+C falls into the else branch and does
            // nothing, while Shift+Escape still clears the selection.
            if (e.Modifiers == Keys.Control) {
                if (e.KeyCode == Keys.C) {
                    // This is set just before copying so GetClipboardContent leaves out the
                    // headers, whatever mode was set before.
                    ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
                    imax_cell_cnt = 0;
                    imax_cell_cnt = SelectedCells.Count;

                    // With no cells selected, the clipboard keeps whatever it held before.
                    if (imax_cell_cnt < 1) { return; }

                    Clipboard.SetDataObject(GetClipboardContent());
                }
            } else {
                if (e.KeyCode == Keys.Escape) {
                    ClearSelection();
                }
            }
        }

        private void pr_v_dgv_column_width_changed(object sender, DataGridViewColumnEventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent() {
            SuspendLayout();
            Name = "uc_dgv";
            Size = new Size(20, 20);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

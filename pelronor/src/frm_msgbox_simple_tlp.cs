/*
 * Shows a modal message as a borderless table built at runtime. The caller sets the title,
 * heading, message, font and colour properties before the form loads. The Load handler styles or
 * hides the heading label first. Only then does it build the grid, because the grid copies the
 * label's font and colour as its defaults. Splitting the message, measuring every cell, creating
 * the table styles and sizing the window all happen in one method that runs once from Load.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace pelronor
{
    public partial class frm_msgbox_simple_tlp : Form
    {
        /// <summary>
        /// An empty Color means "not set". Both Load and the table builder compare it with new
        /// Color() and fall back to the label colour when it equals that value.
        /// </summary>
        internal System.Drawing.Color p_schrift_farbe
        { get; set; } = new System.Drawing.Color();

        internal pc_enum.frm_msgbox_simple_tlp_element p_frm_msgbox_simple_tlp_element
        { get; set; } = pc_enum.frm_msgbox_simple_tlp_element.none;
        /// <summary>
        /// Null keeps the label's font for both the heading and the cells.
        /// </summary>
        internal System.Drawing.Font p_schrift_art
        { get; set; } = null;

        internal string p_titeltext
        { get; set; } = null;
        internal string p_tabelle_ueberschrift
        { get; set; } = null;
        /// <summary>
        /// Rows are split only on "\r\n" and cells on tab. A lone "\n" stays inside a cell, and a
        /// trailing "\r\n" adds one empty row. An empty or null message leaves the designer's
        /// single empty cell.
        /// </summary>
        internal string p_meldung
        { get; set; } = null;
        /// <summary>
        /// The event handlers are wired here. The actual content is applied in Load, so properties
        /// set after construction but before Show still take effect.
        /// </summary>
        public frm_msgbox_simple_tlp()
        {
            cls_startwerte.p_v_default();
            
            this.InitializeComponent();
            
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);
            
            this.Load += pr_v_frm_load;
            this.Shown += pr_v_frm_shown;
            this.btn_ok.Click += pr_v_btn_ok_click;

            this.BackColor = cls_statics.p_hintergrund_farbe;
            this.DoubleBuffered = true;
            DialogResult = DialogResult.None;
            Icon = Properties.Resources.auge_12; ;
        }

        /// <summary>
        /// The heading label is styled before the table is built, because pr_v_tlp_definieren_neu
        /// reads the label's Font and ForeColor as its defaults. A hidden heading therefore leaves
        /// the designer font as the cell default.
        /// </summary>
        private void pr_v_frm_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();
            
            if (!string.IsNullOrEmpty(p_titeltext))
            {
                this.Text = p_titeltext;
            }
            if (string.IsNullOrEmpty(p_tabelle_ueberschrift))
            {
                this.lbl_tabelle_ueberschrift.Hide();
            }
            else
            {
                this.lbl_tabelle_ueberschrift.Text = p_tabelle_ueberschrift;
                // The heading branch first applies the default font and colour, then the caller's
                // overrides replace them.
                this.lbl_tabelle_ueberschrift.Font = cls_statics.p_font_ms_sans_serif_9_75;
                this.lbl_tabelle_ueberschrift.ForeColor = cls_statics.p_schrift_farbe;
                if (p_schrift_art != null)
                {
                    this.lbl_tabelle_ueberschrift.Font = p_schrift_art;
                }
                if (p_schrift_farbe != new System.Drawing.Color())
                {
                    this.lbl_tabelle_ueberschrift.ForeColor = p_schrift_farbe;
                }
            }
            if (!string.IsNullOrEmpty(p_meldung))
            {
                pr_v_tlp_definieren_neu();
            }
            TopMost = true;
        }

        private void pr_v_frm_shown(object sender, EventArgs e)
        {
            cls_frm_code.p_v_frm_in_den_vordergrund(this);
        }

        /// <summary>
        /// Setting OK before Close lets a ShowDialog caller read DialogResult.OK. Closing by any
        /// other route leaves the None set in the constructor.
        /// </summary>
        private void pr_v_btn_ok_click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Splits the message into a jagged list of rows, measures the widest text per column and
        /// the tallest per row, and rebuilds tlp_text with matching styles. It then adds one text
        /// field per cell and sizes the window from the measured totals. It assumes tlp_text still
        /// has exactly one column style and one row style from the designer, so it must run only
        /// once.
        /// </summary>
        private void pr_v_tlp_definieren_neu()
        {
            System.Windows.Forms.TextBox obj_tb = null;
            System.Drawing.Size r_size = new System.Drawing.Size();
            System.Windows.Forms.ColumnStyle obj_colStyle = null;
            System.Windows.Forms.RowStyle obj_rowStyle = null;
            System.Drawing.Font obj_schr = null;
            System.Drawing.Color obj_farbe = new System.Drawing.Color();
            System.Collections.Generic.List<string[]> obj_liste_zeilen = null;
            string[] obj_zeilen_array = null;
            string[] obj_werte_array = null;
            int[] obj_integer_breite = null;
            int[] obj_integer_hoehe = null;
            int int_anz_zeilen = 0;
            int int_anz_spalten_max = 0;
            int int_spaltebreite_max = 0;
            int int_tabellebreite = 0;
            int int_tabellehohe = 0;
            int int_cnt1 = 0;
            int int_cnt2 = 0;
            int int_cnt3 = 0;

            obj_zeilen_array = null;
            obj_zeilen_array = Regex.Split(p_meldung, "\r\n");
            int_anz_zeilen = 0;
            int_anz_zeilen = obj_zeilen_array.Length;
            obj_liste_zeilen = null;
            obj_liste_zeilen = new System.Collections.Generic.List<string[]>();
            foreach (string obj_zeile in obj_zeilen_array)
            {
                obj_werte_array = null;
                // Splitting an empty line yields one empty cell, so every row has at least one
                // entry.
                obj_werte_array = Regex.Split(obj_zeile, "\t");
                obj_liste_zeilen.Add(obj_werte_array);
                if (obj_werte_array.Length > int_anz_spalten_max)
                {
                    int_anz_spalten_max = obj_werte_array.Length;
                }
            }

            obj_schr = null;
            obj_schr = this.lbl_tabelle_ueberschrift.Font;

            obj_farbe = new System.Drawing.Color();
            obj_farbe = this.lbl_tabelle_ueberschrift.ForeColor;
            if (p_schrift_art != null)
            {
                obj_schr = p_schrift_art;
            }
            if (p_schrift_farbe != new System.Drawing.Color())
            {
                obj_farbe = p_schrift_farbe;
            }
            
            int_spaltebreite_max = 0;
            int_tabellehohe = 0;

            obj_integer_breite = null;
            obj_integer_breite = new int[int_anz_spalten_max];

            obj_integer_hoehe = null;
            obj_integer_hoehe = new int[int_anz_zeilen];

            int_cnt1 = 0;
            int_cnt2 = 0;
            int_cnt1 = 0;
            // Columns are processed outer and rows inner. Rows too short for the current column
            // still advance int_cnt2, so row heights stay aligned with their row index.
            for (; int_cnt1 < int_anz_spalten_max; int_cnt1++)
            {
                int_cnt3 = 0;
                int_cnt2 = 0;
                foreach (string[] obj_zeile in obj_liste_zeilen)
                {
                    if (int_cnt1 > obj_zeile.Length - 1)//sonst wird bei verschiedenen Zeilenlängen Exception
                    {
                        int_cnt2++;
                        continue;
                    }
                    r_size = new System.Drawing.Size();
                    r_size = System.Windows.Forms.TextRenderer.MeasureText(obj_zeile[int_cnt1], obj_schr);
                    if (r_size.Width > int_cnt3)
                    {
                        int_cnt3 = r_size.Width;
                    }
                    // The stored height includes 6 pixels of padding, and later cells are compared
                    // against the padded value. For example, a first cell measuring 13 stores 19,
                    // a later 15 leaves 19, and a later 20 stores 26.
                    if (r_size.Height > obj_integer_hoehe[int_cnt2])
                    {
                        obj_integer_hoehe[int_cnt2] = r_size.Height + 6;
                    }
                    int_cnt2++;
                }

                obj_integer_breite[int_cnt1] = int_cnt3;
                int_tabellebreite += int_cnt3;
            }

            int_cnt1 = 0;
            // One extra column is added as a filler. The designer's Percent style at index 0
            // becomes AutoSize, max-1 AutoSize styles are added, and a final 100 percent style
            // absorbs spare width. For three data columns, styles 0 to 2 are AutoSize and style 3
            // takes the rest, so the style count equals ColumnCount.
            this.tlp_text.ColumnCount = int_anz_spalten_max + 1;
                this.tlp_text.ColumnStyles[0].SizeType = SizeType.AutoSize;
            int_cnt1 = 0;
            for (int_cnt1 = 1; int_cnt1 < int_anz_spalten_max; int_cnt1++)
            {
                obj_colStyle = null;
                obj_colStyle = new System.Windows.Forms.ColumnStyle(SizeType.AutoSize);
                this.tlp_text.ColumnStyles.Add(obj_colStyle);
            }

            int_cnt1 = 0;
            obj_colStyle = null;
            obj_colStyle = new System.Windows.Forms.ColumnStyle(SizeType.Percent, 100f);
            this.tlp_text.ColumnStyles.Add(obj_colStyle);


            // Rows get the same layout: AutoSize for the data rows and one trailing 100 percent
            // row for the spare height.
            this.tlp_text.RowCount = int_anz_zeilen + 1;
            this.tlp_text.RowStyles[0].SizeType = SizeType.AutoSize;
            int_cnt2 = 0;
            for (int_cnt2 = 1; int_cnt2 < int_anz_zeilen; int_cnt2++)
            {
                obj_rowStyle = null;
                obj_rowStyle = new System.Windows.Forms.RowStyle(SizeType.AutoSize);
                this.tlp_text.RowStyles.Add(obj_rowStyle);
            }

            int_cnt2 = 0;
            obj_rowStyle = null;
            obj_rowStyle = new System.Windows.Forms.RowStyle(SizeType.Percent, 100f);
            this.tlp_text.RowStyles.Add(obj_rowStyle);

            int_cnt1 = 0;
            int_cnt2 = 0;
            foreach (string[] obj_zeile in obj_liste_zeilen)
            {
                int_cnt1 = 0;
                foreach (string obj_wert in obj_zeile)
                {
                    obj_tb = null;
                    obj_tb = new System.Windows.Forms.TextBox();

                    obj_tb.AutoSize = true;

                    obj_tb.Font = obj_schr;
                    obj_tb.ForeColor = obj_farbe;
                    obj_tb.BorderStyle = BorderStyle.None;
                    obj_tb.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    obj_tb.Multiline = false;
                    obj_tb.WordWrap = false;
                    obj_tb.ScrollBars = ScrollBars.None;

                    // The measured minimum size makes every field in a column as wide as its
                    // widest text and every field in a row as tall as its tallest. That keeps
                    // cells aligned even though each field sizes itself. The column index is
                    // always below the row's length, which never exceeds int_anz_spalten_max.
                    obj_tb.MinimumSize = new System.Drawing.Size(obj_integer_breite[int_cnt1], obj_integer_hoehe[int_cnt2]);

                    obj_tb.Text = obj_wert;

                    this.tlp_text.Controls.Add(obj_tb, int_cnt1, int_cnt2);
                    obj_tb.Dock = DockStyle.Fill;

                    int_cnt1++;
                }
                int_cnt2++;
            }


            this.tlp_text.Dock = DockStyle.Fill;

            // The window size is the table size plus a fixed allowance for the margins, heading
            // and OK row, capped at 600 in each direction. For example, column widths 120 and 200
            // give 320 + 80 = 400 wide, and three rows of 19 give 57 + 130 = 187 high. Using the
            // result as MinimumSize as well keeps the user from shrinking the window below the
            // content.
            int_cnt1 = 0;
            foreach (int obj_int in obj_integer_hoehe)
            {
                int_cnt1 += obj_int;
            }
            r_size = new System.Drawing.Size();
            r_size = new System.Drawing.Size(int_tabellebreite + 80, int_cnt1 + 130);
            if (r_size.Width > 600)
            {
                r_size = new System.Drawing.Size(600, r_size.Height);
            }
            if (r_size.Height > 600)
            {
                r_size = new System.Drawing.Size(r_size.Width, 600);
            }
            this.MinimumSize = r_size;
            this.Size = r_size;

            obj_tb = null;
            obj_colStyle = null;
            obj_rowStyle = null;
            obj_schr = null;
            obj_farbe = new System.Drawing.Color();
            obj_liste_zeilen = null;
            obj_zeilen_array = null;
            obj_werte_array = null;
            obj_integer_breite = null;
            obj_integer_hoehe = null;
        }
    }
}

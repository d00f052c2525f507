/*
 * Shows a DataTable of messages in a grid without headers or borders, inside a window that sizes
 * itself to its contents. The caller builds the form with the table, sets the internal p_
 * properties, then shows it. Load reads those properties to choose the buttons, the fill column
 * and the hint checkbox, then measures every cell with a Graphics from CreateGraphics to compute
 * the window size. Cells that have no spaces but do have backslashes are rewritten in the table
 * with line breaks after a backslash, both while sizing and on every Resize. Closing stores the
 * last size in shared settings and disposes the binding source, the table and the Graphics, and
 * the button the user chose is reported through DialogResult.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Set the p_ properties before the form is shown, because Load reads them once;
    /// p_immer_im_vordergrund_halten and p_rechnung_02 are also read later by event handlers.
    /// </summary>
    public class frm_dgv : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btn_schliessen;
        private DataGridView dgv;

        /// <summary>
        /// Sits between the grid and pr_tabelle; on closing the grid is unbound from it before it
        /// is disposed.
        /// </summary>
        private BindingSource pr_binding_source { get; set; } = null;
        /// <summary>
        /// The table given to the constructor; the form edits its cells in place when stripping
        /// line breaks or wrapping paths, and hands it to cls_dispose.p_f_dispose_datatable when
        /// closing.
        /// </summary>
        private DataTable pr_tabelle { get; set; } = null;
        private Button btn_speichern;
        private Button btn_weiter;
        /// <summary>
        /// Created in Load and used only to measure text in the sizing, resize and wrapping code;
        /// it is null until Load has run.
        /// </summary>
        private Graphics pr_graphics { get; set; } = null;
        /// <summary>
        /// These four are set in Load: the window grows to at most 600 by 600, and 100 horizontally
        /// and 110 vertically are added to the measured content size.
        /// </summary>
        private int pr_fenster_breite_max { get; set; } = 0;
        private int pr_fenster_hoehe_max { get; set; } = 0;
        private int pr_fenster_breite_diff { get; set; } = 0;
        private int pr_fenster_hoehe_diff { get; set; } = 0;
        /// <summary>
        /// Width at which text is wrapped: 600 minus 100, so 500 once Load has run, and 0 before
        /// that.
        /// </summary>
        private int pr_text_breite_max { get; set; } = 0;
        private CheckBox cb_hinweis_nicht_mehr_anzeigen;
        private Label lbl_hinweis_nicht_mehr_anzeigen;

        /// <summary>
        /// Chooses the buttons in Load: ok hides Weiter and Speichern, schliessen_speichern
        /// disables Weiter, and any other value leaves all three active.
        /// </summary>
        internal pc_enum.std_buttons_v2 p_std_buttons_v2 { get; set; } = pc_enum.std_buttons_v2.none;
        /// <summary>
        /// When set and its p_berechnungsfehler_hinweis_nicht_mehr_anzeigen is false, the hint
        /// checkbox is shown even if p_hinweis_anzeigen is false; toggling the checkbox writes back
        /// to that flag.
        /// </summary>
        internal cls_rechnung p_rechnung_02 { get; set; } = null;
        /// <summary>
        /// Replaces the product-name caption at the end of Load when it is neither null nor empty.
        /// </summary>
        internal string p_titel_text { get; set; } = null;
        internal string p_xml_datei { get; set; } = null;
        /// <summary>
        /// Index of the column that takes the remaining grid width; -1 means column 0. Any other
        /// value must be a valid column index, because Load and Shown index dgv.Columns with it
        /// directly.
        /// </summary>
        internal int p_spaltennumer_fuer_fill_modus { get; set; } = -1;
        /// <summary>
        /// When true, losing focus or being deactivated pushes the window back to the front; when
        /// false, the TopMost set in Shown is cleared at that point.
        /// </summary>
        internal bool p_immer_im_vordergrund_halten { get; set; } = false;
        /// <summary>
        /// Shows the checkbox and label; false hides them in Load unless p_rechnung_02 asks for
        /// them.
        /// </summary>
        internal bool p_hinweis_anzeigen { get; set; } = false;

        /// <summary>
        /// Wires all events and stores the table and file name; layout work waits for Load, where
        /// the measuring Graphics is created.
        /// </summary>
        public frm_dgv(DataTable l_dt_daten, string l_xml_datei)
        {
            cls_startwerte.p_v_default();

            ToolTip l_tool_tip = null;

            DoubleBuffered = true;

            InitializeComponent();

            // Adds the form to the shared list p_liste_fenster_alle.
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);



            this.Load += new System.EventHandler(this.pr_v_frm_load);
            this.Shown += new System.EventHandler(this.pr_v_frm_shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.pr_v_frm_closing);
            this.Resize += new System.EventHandler(this.pr_v_frm_resize);
            // One handler serves LostFocus, Leave and Deactivate, so it can run several times when
            // the user switches away once.
            this.LostFocus += new System.EventHandler(this.pr_v_frm_lost_focus);
            this.Leave += new System.EventHandler(this.pr_v_frm_lost_focus);
            this.Deactivate += new System.EventHandler(this.pr_v_frm_lost_focus);

            btn_schliessen.Click += new System.EventHandler(this.pr_v_btn_schliessen_click);
            btn_weiter.Click += new System.EventHandler(this.pr_v_btn_weiter_click);
            btn_speichern.Click += new System.EventHandler(this.pr_v_btn_speichern_click);

            cb_hinweis_nicht_mehr_anzeigen.CheckedChanged += new System.EventHandler(this.pr_v_cb_hinweis_nicht_mehr_anzeigen_checked_changed);

            l_tool_tip = new ToolTip();
            l_tool_tip.SetToolTip(this.btn_speichern, "Speichert die angezeigte Meldung in eine *.txt Datei.");

            l_tool_tip = new ToolTip();
            l_tool_tip.SetToolTip(this.btn_weiter, "Das Fenster bleibt geöffnet und das Programm wird fortgesetzt.");

            l_tool_tip = new ToolTip();
            l_tool_tip.SetToolTip(this.btn_schliessen, "Das Fenster wird geschlossen und das Programm wird fortgesetzt.");



            pr_tabelle = null;
            pr_tabelle = l_dt_daten;
            p_xml_datei = null;
            p_xml_datei = l_xml_datei;
            this.Text = cls_statics.p_eigenschaften.p_programm_produkt_name;
            this.BackColor = cls_statics.p_hintergrund_farbe;

            this.DoubleBuffered = true;

            // Starts as None; in this form only Schliessen (OK) and Weiter (Yes) set a result.
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Icon = Properties.Resources.auge_12;

            l_tool_tip = null;
        }

        /// <summary>
        /// Runs once before the first display: it sets up the measuring state and limits, binds the
        /// table, applies the p_ options, then sizes the window. pr_text_breite_max must be set
        /// before pr_v_fenstergroesse_berechnen runs, because that method and pr_v_text_analyse
        /// wrap at it.
        /// </summary>
        private void pr_v_frm_load(object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            pr_graphics = null;
            pr_graphics = this.CreateGraphics();
            pr_graphics.SmoothingMode = SmoothingMode.HighQuality;

            pr_fenster_breite_max = 0;
            pr_fenster_breite_max = 600;                               // 600;

            pr_fenster_hoehe_max = 0;
            pr_fenster_hoehe_max = 600;                                 // 600;

            pr_fenster_breite_diff = 0;
            pr_fenster_breite_diff = 100;                               // 100;

            pr_fenster_hoehe_diff = 0;
            pr_fenster_hoehe_diff = 100 + 10;

            pr_text_breite_max = 0;
            // 600 - 100 = 500 pixels.
            pr_text_breite_max = pr_fenster_breite_max - pr_fenster_breite_diff;

            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToOrderColumns = false;
            dgv.AllowUserToResizeColumns = true;
            dgv.AllowUserToResizeRows = true;
            dgv.ColumnHeadersVisible = false;
            dgv.RowHeadersVisible = false;
            dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
            // Cells with spaces wrap by themselves; pr_v_text_analyse only handles text without
            // spaces.
            dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            dgv.DefaultCellStyle.ForeColor = cls_statics.p_schrift_farbe;
            dgv.DefaultCellStyle.Font = cls_statics.p_schrift_text;
            dgv.BackgroundColor = System.Drawing.Color.White;

            pr_binding_source = null;
            pr_binding_source = new BindingSource();
            pr_binding_source.DataSource = null;
            pr_binding_source.DataSource = pr_tabelle;

            dgv.DataSource = pr_binding_source;

            if (dgv.Columns != null)
            {
                if (dgv.Columns.Count > 0)
                {
                    // -1 lets column 0 fill the width; otherwise the chosen column fills and
                    // AutoResizeColumns sizes the others to their content.
                    if (p_spaltennumer_fuer_fill_modus == -1)
                    {
                        dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                    else
                    {
                        dgv.Columns[p_spaltennumer_fuer_fill_modus].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        dgv.AutoResizeColumns();
                    }
                }
            }

            // Rows grow with wrapped text, including the line breaks that pr_v_text_analyse
            // inserts.
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgv.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);

            if (p_std_buttons_v2 == pc_enum.std_buttons_v2.ok)
            {
                btn_weiter.Hide();
                btn_speichern.Hide();
            }
            else if (p_std_buttons_v2 == pc_enum.std_buttons_v2.schliessen_speichern)
            {
                btn_weiter.Enabled = false;
            }

            if (p_hinweis_anzeigen == false)
            {
                lbl_hinweis_nicht_mehr_anzeigen.Hide();
                cb_hinweis_nicht_mehr_anzeigen.Hide();
            }

            // This can show the checkbox again after the p_hinweis_anzeigen check above hid it.
            if (p_rechnung_02 != null)
            {
                if (p_rechnung_02.p_berechnungsfehler_hinweis_nicht_mehr_anzeigen == false)
                {
                    lbl_hinweis_nicht_mehr_anzeigen.Show();
                    cb_hinweis_nicht_mehr_anzeigen.Show();
                }
            }



            // Sizing comes after the grid setup and button choices; the Size it sets raises
            // Resize, which runs pr_v_frm_resize at once.
            pr_v_fenstergroesse_berechnen();

            if (string.IsNullOrEmpty(p_titel_text) == false)
            {
                this.Text = p_titel_text;
            }
        }

        /// <summary>
        /// Repeats the column and row sizing from Load now that the window has the size from
        /// pr_v_fenstergroesse_berechnen, clears the grid's default selection and puts the focus on
        /// Schliessen.
        /// </summary>
        private void pr_v_frm_shown(object sender, System.EventArgs e)
        {
            cls_frm_code.p_v_frm_in_den_vordergrund(this);
            // Lets pending messages, such as those from bringing the window forward, run before
            // the grid is resized.
            Application.DoEvents();

            if (dgv.Columns != null)
            {
                if (dgv.Columns.Count > 0)
                {
                    if (p_spaltennumer_fuer_fill_modus == -1)
                    {
                        dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                    else
                    {
                        dgv.Columns[p_spaltennumer_fuer_fill_modus].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                        dgv.AutoResizeColumns();
                    }
                }
            }

            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgv.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);


            dgv.ClearSelection();
            btn_schliessen.Focus();

            // Makes the window top-most; pr_v_frm_lost_focus keeps or clears this depending on
            // p_immer_im_vordergrund_halten.
            TopMost = true;
            TopLevel = true;
            this.BringToFront();
        }

        private void pr_v_frm_lost_focus(object sender, System.EventArgs e)
        {
            if (p_immer_im_vordergrund_halten)
            {
                cls_frm_code.p_v_frm_in_den_vordergrund(this);

                TopMost = true;
                TopLevel = true;
                this.BringToFront();

                Application.DoEvents();
            }
            else
            {
                TopMost = false;
            }
        }

        /// <summary>
        /// Keeps the final size in shared settings, then releases resources. The grid is unbound
        /// first so it no longer points at the binding source and table while they are disposed.
        /// </summary>
        private void pr_v_frm_closing(object sender, FormClosingEventArgs e)
        {
            cls_statics.p_eigenschaften.p_frm_dgv_aktuelle_groesse = new System.Drawing.Size();
            cls_statics.p_eigenschaften.p_frm_dgv_aktuelle_groesse = this.Size;

            dgv.DataSource = null;

            pr_binding_source = cls_dispose.p_f_dispose_binding_source(pr_binding_source);
            pr_binding_source = null;

            pr_tabelle = cls_dispose.p_f_dispose_datatable(pr_tabelle);
            pr_tabelle = null;

            pr_graphics = cls_dispose.p_f_dispose_graphics(pr_graphics);
            pr_graphics = null;
        }

        /// <summary>
        /// Checks every cell against the current window width minus pr_fenster_breite_diff. It
        /// removes line breaks that follow a backslash, writes the stripped text back to the table, and passes
        /// text that is still too wide to pr_v_text_analyse. Because that wrapping inserts CR LF,
        /// each resize first removes earlier breaks and then wraps again where needed.
        /// </summary>
        private void pr_v_frm_resize(object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            System.Drawing.SizeF l_size = new System.Drawing.SizeF();
            System.Drawing.Font l_font = null;

            string l_cell_value = string.Empty;

            string l_fehlermeldung_zusatz = string.Empty;

            int l_rows_count = 0;
            int l_columns_count = 0;

            int l_fenster_breite = 0;

            int i = 0;
            int k = 0;

            int l_zhl_fehler_position = 0;

            // Also covers a Resize after closing, where pr_tabelle has been set to null.
            if (pr_tabelle == null)
            {
                return;
            }

            l_fenster_breite = 0;
            // Example: a 605-pixel window gives 505.
            l_fenster_breite = this.Width - pr_fenster_breite_diff;

            l_rows_count = 0;
            l_rows_count = pr_tabelle.Rows.Count;

            l_columns_count = 0;
            l_columns_count = pr_tabelle.Columns.Count;

            l_font = null;
            l_font = dgv.Font;

            for (k = 0; k < l_columns_count; k++)
            {
                for (i = 0; i < l_rows_count; i++)
                {
                    l_cell_value = string.Empty;
                    l_cell_value = Convert.ToString(pr_tabelle.Rows[i][k]);

                    {
                        if (string.IsNullOrEmpty(l_cell_value))
                        {
                            continue;
                        }

                        if (l_cell_value.Contains(@"\" + Environment.NewLine))
                        {
                            // Only breaks after a backslash, as pr_v_text_analyse inserts them, are
                            // removed; the loop repeats until none are left.
                            while (l_cell_value.Contains(@"\" + Environment.NewLine))
                            {
                                l_cell_value = l_cell_value.Replace(@"\" + Environment.NewLine, @"\");
                            }

                            // Writes back only when something was removed; the grid shows the same
                            // table through the binding source.
                            pr_tabelle.Rows[i][k] = l_cell_value;
                        }

                        try
                        {
                            // Counts the measured cells; the count is passed to cls_try.p_f_err as
                            // the position text.
                            l_zhl_fehler_position++;

                            l_size = new SizeF();
                            l_size = pr_graphics.MeasureString(l_cell_value, l_font);

                            // The decision uses the current width, but pr_v_text_analyse breaks
                            // lines at pr_text_breite_max.
                            if (l_size.Width > l_fenster_breite)
                            {
                                l_cell_value = pr_v_text_analyse(l_cell_value, k, i, l_font);
                            }
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_zhl_fehler_position.ToString());
                        }
                    }
                }
            }

            k = 0;
            l_font = null;
        }

        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
        {
            // Reports OK to a caller that used ShowDialog; Weiter below reports Yes, so the caller
            // can tell the two apart.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void pr_v_btn_weiter_click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// Writes every row as one line, with its values joined by single spaces, to a text file,
        /// then shows a success message. The for loop runs exactly once, because the counter starts
        /// at 1 and must equal 1, so each break is an early exit after a failed step.
        /// </summary>
        private void pr_v_btn_speichern_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            string l_text = null;
            string l_text_1 = null;
            string l_text_2 = null;
            string l_dateinamen_mitp = null;

            bool l_rc_bool = false;
            bool l_ok = false;

            int l_fehler_position = 0;

            int l_do_once = 1;
            int l_do_once_zhl = 0;

            for (l_do_once_zhl = l_do_once; l_do_once_zhl == l_do_once; l_do_once_zhl++)
            {
                l_text = string.Empty;

                if (pr_tabelle != null)
                {
                    // Empty values become empty strings. An empty value at the start is dropped
                    // without a space, but later empty values still add one: "", "a", "", "b"
                    // gives "a  b".
                    foreach (DataRow l_dr in pr_tabelle.Rows)
                    {
                        l_text_1 = string.Empty;

                        foreach (object l_value in l_dr.ItemArray)
                        {
                            l_text_2 = string.Empty;
                            l_text_2 = Convert.ToString(l_value);

                            if (string.IsNullOrEmpty(l_text_1))
                            {
                                l_text_1 = l_text_2;
                            }
                            else
                            {
                                l_text_1 = l_text_1 + " " + l_text_2;
                            }
                        }

                        l_text = l_text + l_text_1 + Environment.NewLine;
                    }
                }

                l_dateinamen_mitp = string.Empty;
                // An empty file name sets p_stop through cls_stop.p_f_err and ends the loop.
                l_dateinamen_mitp = cls_allgemeine.p_f_datei_speichern_unter(string.Empty, ".txt");

                // l_fehler_position counts the steps reached (1 file name, 2 write, 3 message) and
                // is passed as the position text.
                l_fehler_position++;
                if (string.IsNullOrEmpty(l_dateinamen_mitp))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_fehler_position.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_rc_bool = false;
                // Writes with System.Text.Encoding.Default, which on .NET Framework is the
                // system's ANSI code page.
                l_rc_bool = cls_datei.p_f_datei_schreiben(l_dateinamen_mitp, l_text, System.Text.Encoding.Default);
                l_fehler_position++;

                if (l_rc_bool == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_fehler_position.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_ok = false;
                l_ok = cls_meldungen.p_f_datei_speichern_erfolgfreich_meldung(l_dateinamen_mitp);
                l_fehler_position++;

                if (l_ok == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_fehler_position.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }

            l_do_once_zhl = 0;
        }

        private void pr_v_cb_hinweis_nicht_mehr_anzeigen_checked_changed(object sender, EventArgs e)
        {
            // Without p_rechnung_02 the checkbox changes nothing.
            if (p_rechnung_02 != null)
            {
                p_rechnung_02.p_berechnungsfehler_hinweis_nicht_mehr_anzeigen = cb_hinweis_nicht_mehr_anzeigen.Checked;
            }
        }

        /// <summary>
        /// Measures every cell at the wrap width to work out the window size: each column adds its
        /// widest cell and each row its tallest cell plus 6. The sums plus the margins are clamped
        /// to MinimumSize and to the 600 by 600 limits. The result becomes both the new MinimumSize
        /// and the Size, so the user can enlarge the window but not shrink it below the computed
        /// size.
        /// </summary>
        private void pr_v_fenstergroesse_berechnen()
        {
            cls_startwerte.p_v_default();

            System.Drawing.SizeF l_size = new System.Drawing.SizeF();
            System.Drawing.Size l_groesse_fenster = new System.Drawing.Size();

            System.Drawing.Font l_font = null;
            System.Drawing.Color l_color;

            string l_cell_value = null;
            string l_text = string.Empty;

            string l_fehlermeldung_zusatz = string.Empty;

            int[] l_spaltenbreite = null;

            int[] l_zeilenhoehe = null;

            int l_rows_count = 0;
            int l_columns_count = 0;

            int l_breite_spaltensumme = 0;
            int l_breite_zeilensumme = 0;

            int l_spalten_breite_max = 0;
            int l_spalten_breite = 0;
            int l_zeilen_hoehe = 0;

            int l_zhl_spalten = 0;
            int l_zhl_zeilen = 0;

            int l_zhl_fehler_position = 0;


            if (pr_tabelle == null)
            {
                return;
            }

            l_rows_count = 0;
            l_rows_count = pr_tabelle.Rows.Count;

            l_columns_count = 0;
            l_columns_count = pr_tabelle.Columns.Count;

            l_font = null;
            l_font = dgv.Font;
            l_color = dgv.ForeColor;


            l_spaltenbreite = null;
            l_spaltenbreite = new int[l_columns_count];

            l_zeilenhoehe = null;
            l_zeilenhoehe = new int[l_rows_count];

            for (l_zhl_spalten = 0; l_zhl_spalten < l_columns_count; l_zhl_spalten++)
            {
                l_spalten_breite_max = 0;

                for (l_zhl_zeilen = 0; l_zhl_zeilen < l_rows_count; l_zhl_zeilen++)
                {
                    l_cell_value = string.Empty;
                    l_cell_value = Convert.ToString(pr_tabelle.Rows[l_zhl_zeilen][l_zhl_spalten]);

                    if (string.IsNullOrEmpty(l_cell_value))
                    {
                        continue;
                    }

                    try
                    {
                        l_zhl_fehler_position++;

                        l_size = new SizeF();
                        l_size = pr_graphics.MeasureString(l_cell_value, l_font);

                        // Path-like text wider than 500 is broken up in the table first, so the
                        // measurement below sees the inserted breaks.
                        if (l_size.Width > pr_text_breite_max)
                        {
                            l_cell_value = pr_v_text_analyse(l_cell_value, l_zhl_spalten, l_zhl_zeilen, l_font);
                        }

                        l_size = new SizeF();
                        // With a layout width of pr_text_breite_max, MeasureString wraps the text,
                        // which keeps the width within 500 and turns long text into extra height.
                        l_size = pr_graphics.MeasureString(l_cell_value, l_font, pr_text_breite_max);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_zhl_fehler_position.ToString());
                    }

                    l_spalten_breite = 0;
                    l_spalten_breite = (int)Math.Round(l_size.Width, 0);

                    l_zeilen_hoehe = 0;
                    // Rows whose cells are all empty never get a value here and are counted as
                    // font height plus 6 below.
                    l_zeilen_hoehe = (int)Math.Round(l_size.Height, 0) + 6;

                    if (l_spalten_breite > l_spalten_breite_max)
                    {
                        l_spalten_breite_max = l_spalten_breite;
                    }

                    if (l_zeilen_hoehe > l_zeilenhoehe[l_zhl_zeilen])
                    {
                        l_zeilenhoehe[l_zhl_zeilen] = l_zeilen_hoehe;
                    }
                }

                l_zhl_zeilen = 0;

                l_spaltenbreite[l_zhl_spalten] = l_spalten_breite_max;

                l_breite_spaltensumme += l_spalten_breite_max;
            }

            l_zhl_spalten = 0;


            l_breite_zeilensumme = 0;

            // Example with a 13-pixel font: rows measured at 20 and 0 add up to 20 + 19 = 39.
            foreach (int l_zeile in l_zeilenhoehe)
            {
                if (l_zeile == 0)
                {
                    l_breite_zeilensumme = l_breite_zeilensumme + l_font.Height + 6;
                }
                else
                {
                    l_breite_zeilensumme = l_breite_zeilensumme + l_zeile;
                }
            }

            l_groesse_fenster = new System.Drawing.Size();
            // Continuing with one 300-pixel column: width 300 + 100 + 5 = 405, height 39 + 110 + 5
            // = 154.
            l_groesse_fenster = new System.Drawing.Size(l_breite_spaltensumme + pr_fenster_breite_diff + 5, l_breite_zeilensumme + pr_fenster_hoehe_diff + 5);

            if (l_groesse_fenster.Width < this.MinimumSize.Width)
            {
                l_groesse_fenster = new System.Drawing.Size(this.MinimumSize.Width, l_groesse_fenster.Height);
            }

            // A 500-pixel column gives 605, so the width drops to 600 and the height grows by two
            // font heights, 26 for a 13-pixel font, before the height limits apply.
            if (l_groesse_fenster.Width > pr_fenster_breite_max)
            {
                l_groesse_fenster = new System.Drawing.Size(pr_fenster_breite_max, l_groesse_fenster.Height + (l_font.Height * 2));
            }

            // In the example, 154 is below the minimum height of 180 set in InitializeComponent,
            // so the window becomes 405 by 180.
            if (l_groesse_fenster.Height < this.MinimumSize.Height)
            {
                l_groesse_fenster = new System.Drawing.Size(l_groesse_fenster.Width, this.MinimumSize.Height);
            }

            if (l_groesse_fenster.Height > pr_fenster_hoehe_max)
            {
                l_groesse_fenster = new System.Drawing.Size(l_groesse_fenster.Width, pr_fenster_hoehe_max);
            }

            this.MinimumSize = l_groesse_fenster;
            this.Size = l_groesse_fenster;

            l_font = null;
            l_spaltenbreite = null;
            l_zeilenhoehe = null;
        }

        /// <summary>
        /// Wraps a cell that has no spaces but contains backslashes. It adds the path parts one by
        /// one, and when the text so far measures at least pr_text_breite_max, it puts a line break
        /// after the backslash before that part. The new text is written to pr_tabelle at the given
        /// row and column and returned. Text with a space, text without a backslash, or a failure
        /// returns the input unchanged.
        /// </summary>
        private string pr_v_text_analyse(string l_text, int l_zhl_spalten, int l_zhl_zeilen, System.Drawing.Font l_font)
        {
            cls_startwerte.p_v_default();

            System.Drawing.SizeF l_size = new System.Drawing.SizeF();

            string[] l_teile = null;

            string l_text_neu = string.Empty;
            string l_text_alt = string.Empty;

            bool l_ok = false;
            bool l_logisch_or = false;

            int l_wo = 0;

            int l_fehler_position = 0;

            try
            {
                l_fehler_position++;

                l_ok = false;
                l_ok = l_text.Contains(" ");

                if (l_ok == false)
                {
                    l_logisch_or = false;
                    l_logisch_or = l_text.Contains(@"\");

                    if (l_logisch_or)
                    {
                        l_teile = null;
                        l_teile = l_text.Split(new char[] { '\\' });

                        // For parts A, B and C where A\B fits but A\B\C does not, the result is
                        // A\B\, a line break, then C.
                        l_text_neu = l_teile[0];

                        for (l_wo = 1; l_wo < l_teile.Length; l_wo++)
                        {
                            l_text_alt = l_text_neu;

                            l_text_neu = l_text_neu + @"\" + l_teile[l_wo];

                            l_size = new SizeF();
                            l_size = pr_graphics.MeasureString(l_text_neu.Substring(l_text_neu.LastIndexOf('\n') + 1), l_font);

                            // Parts are never split themselves, so a single part wider than 500
                            // stays on its own over-wide line.
                            if (l_size.Width < pr_text_breite_max)
                            {
                            }
                            else
                            {
                                l_text_neu = l_text_alt + @"\" + Environment.NewLine + l_teile[l_wo];
                            }
                        }

                        l_wo = 0;

                        l_text = l_text_neu;
                        pr_tabelle.Rows[l_zhl_zeilen][l_zhl_spalten] = l_text;
                    }
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_fehler_position.ToString());
            }

            l_teile = null;

            return l_text;
        }

        /// <summary>
        /// Closes through the normal path, so pr_v_frm_closing still stores the size and releases
        /// resources.
        /// </summary>
        internal void p_v_frm_close()
        {
            this.Close();
        }

        /// <summary>
        /// Restores a minimized or maximized window before bringing it forward; an error while
        /// changing WindowState is reported, and the window is still brought to the front and
        /// focused.
        /// </summary>
        internal void p_v_frm_bring_to_front()
        {
            cls_startwerte.p_v_default();

            try
            {
                if (WindowState != FormWindowState.Normal)
                {
                    WindowState = FormWindowState.Normal;
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
            }

            this.BringToFront();
            this.Focus();
        }

        /// <summary>
        /// Disposes the designer components; the resources created in code are released in
        /// pr_v_frm_closing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: an outer grid with 10-pixel margins holds the message grid in its
        /// stretching second row and the button bar two rows below. The bar's six columns hold the
        /// checkbox, the label, a stretching spacer, then Speichern, Weiter and Schliessen.
        /// MinimumSize 350 by 180 is the lower bound that pr_v_fenstergroesse_berechnen starts
        /// from.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_schliessen = new System.Windows.Forms.Button();
            this.btn_speichern = new System.Windows.Forms.Button();
            this.btn_weiter = new System.Windows.Forms.Button();
            this.cb_hinweis_nicht_mehr_anzeigen = new System.Windows.Forms.CheckBox();
            this.lbl_hinweis_nicht_mehr_anzeigen = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.dgv, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(467, 151);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btn_schliessen, 5, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_speichern, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_weiter, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.cb_hinweis_nicht_mehr_anzeigen, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lbl_hinweis_nicht_mehr_anzeigen, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(13, 109);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(441, 29);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btn_schliessen
            // 
            this.btn_schliessen.AutoSize = true;
            this.btn_schliessen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_schliessen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_schliessen.Location = new System.Drawing.Point(353, 3);
            this.btn_schliessen.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_schliessen.Name = "btn_schliessen";
            this.btn_schliessen.Size = new System.Drawing.Size(85, 23);
            this.btn_schliessen.TabIndex = 0;
            this.btn_schliessen.Text = "Schliessen";
            this.btn_schliessen.UseVisualStyleBackColor = true;
            // 
            // btn_speichern
            // 
            this.btn_speichern.AutoSize = true;
            this.btn_speichern.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_speichern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_speichern.Location = new System.Drawing.Point(171, 3);
            this.btn_speichern.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_speichern.Name = "btn_speichern";
            this.btn_speichern.Size = new System.Drawing.Size(85, 23);
            this.btn_speichern.TabIndex = 1;
            this.btn_speichern.Text = "Speichern ...";
            this.btn_speichern.UseVisualStyleBackColor = true;
            // 
            // btn_weiter
            // 
            this.btn_weiter.AutoSize = true;
            this.btn_weiter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_weiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_weiter.Location = new System.Drawing.Point(262, 3);
            this.btn_weiter.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_weiter.Name = "btn_weiter";
            this.btn_weiter.Size = new System.Drawing.Size(85, 23);
            this.btn_weiter.TabIndex = 2;
            this.btn_weiter.Text = "Weiter ...";
            this.btn_weiter.UseVisualStyleBackColor = true;
            // 
            // cb_hinweis_nicht_mehr_anzeigen
            // 
            this.cb_hinweis_nicht_mehr_anzeigen.AutoSize = true;
            this.cb_hinweis_nicht_mehr_anzeigen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cb_hinweis_nicht_mehr_anzeigen.Location = new System.Drawing.Point(0, 0);
            this.cb_hinweis_nicht_mehr_anzeigen.Margin = new System.Windows.Forms.Padding(0);
            this.cb_hinweis_nicht_mehr_anzeigen.Name = "cb_hinweis_nicht_mehr_anzeigen";
            this.cb_hinweis_nicht_mehr_anzeigen.Size = new System.Drawing.Size(15, 29);
            this.cb_hinweis_nicht_mehr_anzeigen.TabIndex = 3;
            this.cb_hinweis_nicht_mehr_anzeigen.UseVisualStyleBackColor = true;
            // 
            // lbl_hinweis_nicht_mehr_anzeigen
            // 
            this.lbl_hinweis_nicht_mehr_anzeigen.AutoSize = true;
            this.lbl_hinweis_nicht_mehr_anzeigen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_hinweis_nicht_mehr_anzeigen.Location = new System.Drawing.Point(16, 1);
            this.lbl_hinweis_nicht_mehr_anzeigen.Margin = new System.Windows.Forms.Padding(1);
            this.lbl_hinweis_nicht_mehr_anzeigen.Name = "lbl_hinweis_nicht_mehr_anzeigen";
            this.lbl_hinweis_nicht_mehr_anzeigen.Size = new System.Drawing.Size(148, 27);
            this.lbl_hinweis_nicht_mehr_anzeigen.TabIndex = 4;
            this.lbl_hinweis_nicht_mehr_anzeigen.Text = "Hinweise nicht mehr anzeigen";
            this.lbl_hinweis_nicht_mehr_anzeigen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv.Location = new System.Drawing.Point(13, 13);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(441, 85);
            this.dgv.TabIndex = 1;
            // 
            // frm_dgv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 151);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(350, 180);
            this.Name = "frm_dgv";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "frm_dgv";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

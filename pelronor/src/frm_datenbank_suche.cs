/*
 * Runs a search dialog over a DataTable handed in by the calling form. The grid shows the table
 * through a BindingSource, and up to eight criterion text boxes become a DataView filter on every
 * keystroke. Load first renames the boxes to column headings for the table type and keys
 * pr_dic_texboxen by those names. Only then does it bind the table and attach the TextChanged
 * handlers, so a search can always reach p_binding_source_dgv. On "Übernehmen" or a cell
 * double-click, exactly one selected row is passed as its DataRow to a company or article helper,
 * which writes it into the calling form. After that the dialog closes with DialogResult.OK.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace pelronor
{
    partial class frm_datenbank_suche : Form
    {
        /// <summary>
        /// Keeps the caller's DataTable by reference rather than as a copy, so CaseSensitive
        /// changes made by the search and the filtered view act on the caller's own table.
        /// </summary>
        internal frm_datenbank_suche(System.Data.DataTable l_dt_daten, System.Windows.Forms.Form l_form,
                                     pc_enum.tabellen_typ l_tabellen_typ)

        {
            cls_startwerte.p_v_default();

            // Double buffering cuts flicker when the grid redraws after every filter change.
            this.DoubleBuffered = true;

            // Creates every designer control, so it must run before any handler below is attached
            // to those controls.
            this.InitializeComponent();

            // Registers the dialog in the global list of open windows kept in cls_statics.
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

            // Load builds the criteria and binds the data. Shown brings the window to the front.
            // The Resize handler is empty.
            Load   += pr_v_frm_load;
            Shown  += pr_v_frm_shown;
            Resize += pr_v_frm_resize;
            btn_schliessen.Click  += pr_v_btn_schliessen_click;
            btn_uebernehmen.Click += pr_v_btn_uebernehmen_click;
            cb_suche_manuell.CheckedChanged += pr_v_cb_suche_manuell_checked_changed;
            cb_gross_klein_beachten.CheckedChanged += cb_gross_klein_beachten_checked_changed;
            cb_mehr_suchkriterien_abzeigen.CheckedChanged += cb_mehr_suchkriterien_abzeigen_checked_changed;

            // These grid handlers give Escape to deselect, double-click to take a row, and
            // right-click menus on rows and column headers.
            uc_dgv.KeyUp += new KeyEventHandler(this.pr_v_dgv_key_up);
            uc_dgv.CellContentDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pr_v_dgv_cell_double_click);
            uc_dgv.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.pr_v_dgv_cell_mouse_up);
            uc_dgv.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.pr_v_dgv_column_header_mouse_click);

            // Each value is stored twice in a row; only the second assignment counts.
            pr_dt_daten = null;
            pr_dt_daten = l_dt_daten;
            pr_form     = null;
            pr_form     = l_form;
            pr_tabellen_typ = pc_enum.tabellen_typ.none;
            pr_tabellen_typ = l_tabellen_typ;

            this.Text                   = "Suche";
            this.BackColor              = cls_statics.p_hintergrund_farbe;
            // Starts as None; only the close and take-over paths set OK.
            this.DialogResult           = System.Windows.Forms.DialogResult.None;
            this.Icon                   = pelronor.Properties.Resources.auge_12;
        }

        #region Form

        /// <summary>
        /// Prepares the dialog once, when it loads: it resets the three option flags, configures
        /// the form and grid, binds the data, formats the price column for positions and finally
        /// attaches the live-search handlers.
        /// </summary>
        void pr_v_frm_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            System.Collections.Generic.List<int>  l_suchkriterien_spalten = null;
            string                                l_spalte_name           = null;
            int                                   l_anzahl_datensaetze    = 0;

            // kop, zae and end make the loop below run exactly once when p_stop is false and not
            // at all when it is true. The while sets zae to 2 and is then overwritten; kop is 1
            // unless p_stop is true. In the for loop, end starts at 1 and equals kop only on the
            // first pass, so every "break" inside is an early exit from a single pass.
            byte kop = 0;
            byte zae = 0;
            byte end = 0;
                 kop = 1;
                     zae = 1; while (zae == kop) { zae++; }

                     zae = 0; if (cls_statics.p_eigenschaften.p_stop) { kop = 0; }
            for (end = 1; end == kop; end++)
            {
                pr_suche_manuell_ausfuehren    = false;
                pr_gross_kleinschreibung_beachten = false;
                pr_mehr_suchkriterien_anzeigen = false;

                pr_v_form_einstellen();
                pr_v_dgv_einstellen(uc_dgv);

                #region DataTable ist vorhanden

                // Without a table nothing is bound and no TextChanged handlers are attached, so
                // typing in the criteria then has no effect.
                if (pr_dt_daten == null) { break; }

                l_anzahl_datensaetze = 0;
                l_anzahl_datensaetze = pr_dt_daten.Rows.Count;
                // Shows the unfiltered row count, for example "37 Datensätze gefunden." for a
                // table of 37 rows.
                lbl_statuszeile.Text = string.Format("{0} Datensätze gefunden.", l_anzahl_datensaetze);

                uc_dgv.SuspendLayout();

                // Disposes a binding source left from an earlier load before a new one is created,
                // so the grid is never bound to two sources.
                if ( p_binding_source_dgv != null )
                {
                    p_binding_source_dgv.Dispose();
                    p_binding_source_dgv = null;
                }

                p_binding_source_dgv = null;
                p_binding_source_dgv = new BindingSource();
                // The grid is bound to the BindingSource rather than to the table, because its
                // Filter property is what the search sets and its Count is the number of rows
                // shown.
                p_binding_source_dgv.DataSource = pr_dt_daten;

                uc_dgv.DataSource = this.p_binding_source_dgv;

                // The price column is looked up by its heading text, so the grid column names must
                // equal the values in p_dic_spalten_name_ueberschrift. The same names are used as
                // filter keys later.
                if (pr_tabellen_typ == pc_enum.tabellen_typ.positionen)
                {
                    l_spalte_name = string.Empty;
                    l_spalte_name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["net_price"];
                    uc_dgv.Columns[l_spalte_name].ValueType = typeof(decimal);
                    // Shows at least one and at most ten decimals with grouping, in the current
                    // culture's separators; for example 1234.5 shows as 1,234.5 with en-US or as
                    // 1.234,5 with de-DE.
                    uc_dgv.Columns[l_spalte_name].DefaultCellStyle.Format = "#,##0.0#########";
                }

                uc_dgv.ResumeLayout(false);
                uc_dgv.PerformLayout();

                l_suchkriterien_spalten = null;
                l_suchkriterien_spalten = new List<int>();

                // Sizes all columns and rows to their content once, after binding, so the grid
                // opens fully readable.
                uc_dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
                uc_dgv.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);

                // The last column takes the remaining width but keeps the minimum width from
                // cls_statics.
                uc_dgv.Columns[uc_dgv.Columns.Count - 1].MinimumWidth = cls_statics.p_suche_min_breite_letzte_spalte;
                uc_dgv.Columns[uc_dgv.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                // Removes the selection the grid makes when it binds, so "Übernehmen" needs an
                // explicit choice by the user.
                uc_dgv.ClearSelection();

                #endregion DataTable ist vorhanden

                // Attached only now, after the binding source exists, because every text change
                // runs pr_v_suche_mit_kriterien_ausfuehren, which sets
                // p_binding_source_dgv.Filter.
                foreach ( KeyValuePair<string, TextBox> texboxen in pr_dic_texboxen)
                {
                    texboxen.Value.TextChanged += new System.EventHandler(pr_v_tb_kriterium_text_changed);
                }
            }

            zae = 0;
            l_suchkriterien_spalten = null;
        }

        /// <summary>
        /// Pushes the dialog above other windows and gives it focus as soon as it is first shown.
        /// </summary>
        void pr_v_frm_shown(object sender, EventArgs e)
        {
            cls_frm_code.p_v_frm_in_den_vordergrund(this);
            this.Activate();
        }

        void pr_v_frm_resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the criterion area for the current pr_tabellen_typ. Each text box is renamed to a
        /// column heading, stored in pr_dic_texboxen under that name and given a matching label.
        /// The right-hand column of criteria is collapsed unless more criteria are to be shown.
        /// </summary>
        void pr_v_form_einstellen()
        {
            int l_lbl_index = 0;
            lbl_statuszeile.Text                          = string.Empty;
            lbl_statuszeile.ForeColor                     = cls_statics.p_schrift_farbe;

            {
                // Collects the labels in display order; the label at position i receives the key
                // of the i-th entry enumerated from pr_dic_texboxen.
                pr_liste_label = null;
                pr_liste_label = new List<Label>();
                this.pr_liste_label.Add(this.lbl_kriterium_01);
                this.pr_liste_label.Add(this.lbl_kriterium_02);
                this.pr_liste_label.Add(this.lbl_kriterium_03);
                this.pr_liste_label.Add(this.lbl_kriterium_04);
                this.pr_liste_label.Add(this.lbl_kriterium_05);
                this.pr_liste_label.Add(this.lbl_kriterium_06);
                this.pr_liste_label.Add(this.lbl_kriterium_07);
                this.pr_liste_label.Add(this.lbl_kriterium_08);
                this.pr_liste_label.Add(this.lbl_kriterium_07);
                this.pr_liste_label.Add(this.lbl_kriterium_08);

                // Clears the designer placeholder texts, so a label that gets no key stays empty.
                foreach (Label label in this.pr_liste_label)
                {
                    label.Text = string.Empty;
                }
            }

            {
                // A new dictionary is created on every call, so the keys always follow the current
                // table type.
                pr_dic_texboxen = null;
                pr_dic_texboxen = new cls_dic_textbox();

                // For sellers and buyers, the eight boxes map to the identifier, name, address,
                // city, electronic address, post code and country columns.
                if (pr_tabellen_typ == pc_enum.tabellen_typ.verkaeufer)
                {
                    this.tb_kriterium_01.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["identifier"];
                    this.tb_kriterium_02.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["name"];
                    this.tb_kriterium_03.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["address_line_1"];
                    this.tb_kriterium_04.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["city"];
                    this.tb_kriterium_05.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["electronic_address"];
                    this.tb_kriterium_06.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["address_line_2"];
                    this.tb_kriterium_07.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["post_code"];
                    this.tb_kriterium_08.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["country_code"];
                }
                else if (pr_tabellen_typ == pc_enum.tabellen_typ.kaeufer)
                {
                    this.tb_kriterium_08.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["electronic_address"];
                    this.tb_kriterium_01.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["identifier"];
                    this.tb_kriterium_02.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["name"];
                    this.tb_kriterium_03.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["address_line_1"];
                    this.tb_kriterium_04.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["city"];
                    this.tb_kriterium_05.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["electronic_address"];
                    this.tb_kriterium_06.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["address_line_2"];
                    this.tb_kriterium_07.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["post_code"];
                    this.tb_kriterium_08.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["country_code"];
                }
                else if (pr_tabellen_typ == pc_enum.tabellen_typ.steuervertreter)
                {

                }
                else if (pr_tabellen_typ == pc_enum.tabellen_typ.lieferinformationen)
                {

                }
                else if (pr_tabellen_typ == pc_enum.tabellen_typ.positionen)
                {
                    // For positions, boxes 01 and 05 keep a name that is not taken from the
                    // heading table, and both are hidden in this layout. Box 06 is the net_price
                    // column, the only one that gets numeric filtering.
                    this.tb_kriterium_01.Name = "tb_kriterium_01";
                    this.tb_kriterium_02.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["sellers_identifier"];
                    this.tb_kriterium_03.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["name"];
                    this.tb_kriterium_04.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["description"];
                    this.tb_kriterium_05.Name = "tb_kriterium_05";
                    this.tb_kriterium_06.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["net_price"];
                    this.tb_kriterium_07.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["line_note"];
                    this.tb_kriterium_08.Name = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["buyers_identifier"];
                }

                // The box's Name is the dictionary key and, in the search, the bracketed column
                // name in the filter. It must therefore match a column name of pr_dt_daten.
                this.pr_dic_texboxen.Add(this.tb_kriterium_01.Name, this.tb_kriterium_01);
                this.pr_dic_texboxen.Add(this.tb_kriterium_02.Name, this.tb_kriterium_02);
                this.pr_dic_texboxen.Add(this.tb_kriterium_03.Name, this.tb_kriterium_03);
                this.pr_dic_texboxen.Add(this.tb_kriterium_04.Name, this.tb_kriterium_04);
                this.pr_dic_texboxen.Add(this.tb_kriterium_05.Name, this.tb_kriterium_05);
                this.pr_dic_texboxen.Add(this.tb_kriterium_06.Name, this.tb_kriterium_06);
                this.pr_dic_texboxen.Add(this.tb_kriterium_07.Name, this.tb_kriterium_07);
                this.pr_dic_texboxen.Add(this.tb_kriterium_08.Name, this.tb_kriterium_08);
            }

            l_lbl_index = 0;
            // Applies the global font and colour to each box and writes the column heading into
            // the label that matches it by position.
            foreach (KeyValuePair<string, TextBox> texboxen in pr_dic_texboxen)
            {
                texboxen.Value.Font = cls_statics.p_schrift_text;
                texboxen.Value.ForeColor = cls_statics.p_schrift_farbe;
                texboxen.Value.Name = texboxen.Key;
                // For example, with the seller layout the first label shows the heading mapped to
                // "identifier".
                this    .pr_liste_label[l_lbl_index].Text = texboxen.Key;
                l_lbl_index++;
            }

            // Setting columns 2 and 3 of tlp_kriterien to a fixed width of 0 collapses the right
            // half, which holds criteria 05 to 08. The boxes are hidden as well, so they cannot
            // take the focus.
            if (!pr_mehr_suchkriterien_anzeigen)
            {
                this.tlp_kriterien.ColumnStyles[2].SizeType = SizeType.Absolute;
                this.tlp_kriterien.ColumnStyles[2].Width    = 0;
                this.tlp_kriterien.ColumnStyles[3].SizeType = SizeType.Absolute;
                this.tlp_kriterien.ColumnStyles[3].Width    = 0;

                if (pr_tabellen_typ == pc_enum.tabellen_typ.positionen)
                {
                    this.lbl_kriterium_01.Hide();
                    this.tb_kriterium_01 .Hide();
                }
                this.lbl_kriterium_05.Hide();
                this.lbl_kriterium_06.Hide();
                this.lbl_kriterium_07.Hide();
                this.lbl_kriterium_08.Hide();
                this.tb_kriterium_05 .Hide();
                this.tb_kriterium_06 .Hide();
                this.tb_kriterium_07 .Hide();
                this.tb_kriterium_08 .Hide();
            }

            // The manual-search checkbox is always hidden, so every text change filters at once.
            this.cb_suche_manuell.Hide();
        }

        /// <summary>
        /// Makes the grid a read-only, single-row picker: whole rows are selected, with no adding,
        /// deleting, column reordering or row headers. Resizing columns and rows is still allowed.
        /// </summary>
        void pr_v_dgv_einstellen(DataGridView l_dgv)
        {
            l_dgv.AllowUserToAddRows                    = false;
            l_dgv.AllowUserToDeleteRows                 = false;
            l_dgv.AllowUserToOrderColumns               = false;
            l_dgv.AllowUserToResizeColumns              = true;
            l_dgv.AllowUserToResizeRows                 = true;
            // Keeps the user's selection to one row, which is what pr_f_uebernehmen requires.
            l_dgv.MultiSelect                           = false;
            l_dgv.RowHeadersVisible                     = false;

            l_dgv.DefaultCellStyle.WrapMode             = DataGridViewTriState.True;
            l_dgv.DefaultCellStyle.ForeColor            = cls_statics.p_schrift_farbe;
            l_dgv.DefaultCellStyle.Font                 = cls_statics.p_schrift_text;
            l_dgv.BackgroundColor                       = Color.White;

            l_dgv.SelectionMode                         = DataGridViewSelectionMode.FullRowSelect;
            l_dgv.ReadOnly                              = true;
        }

        /// <summary>
        /// Builds one DataView filter expression from all non-empty criteria, joined with AND, and
        /// applies it to the binding source. It then updates the status line with the number of
        /// rows left. An empty filter shows all rows.
        /// </summary>
        void pr_v_suche_mit_kriterien_ausfuehren()
        {
            cls_startwerte.p_v_default();

            List<string> liste_spalten_vergleich        = null;
            List<string> liste_spalten_decimal          = null;
            string       wert                           = null;
            string       filter                         = null;

            int zaehler_gefunden = 0;
            bool l_ergebnis_filter = false;
            int try_throw    = 0;
            int zaehler_err  = 0;

            byte kop = 0;
            byte zae = 0;
            byte end = 0;
                 kop = 1;
                     zae = 1; while (zae == kop) { zae++; }

                     zae = 0; if (cls_statics.p_eigenschaften.p_stop) { kop = 0; }
            // Same single-pass pattern as in Load: the body runs once unless p_stop is already
            // set, and "break" leaves it early.
            for (end = 1; end == kop; end++)
            {
                liste_spalten_decimal = null;
                liste_spalten_decimal = new List<string>();
                // Only the net_price column gets numeric comparison; every other column is matched
                // as text with LIKE.
                liste_spalten_decimal.Add(cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift["net_price"]);

                liste_spalten_vergleich = null;
                liste_spalten_vergleich = new List<string>();
                // The first character of a price criterion is compared with these operators.
                liste_spalten_vergleich.Add("<");
                liste_spalten_vergleich.Add(">");

                filter = string.Empty;

                // pr_dic_texboxen is rebuilt by pr_v_form_einstellen, so the keys here are the
                // column names for the current table type.
                foreach (KeyValuePair<string, TextBox> texboxen in pr_dic_texboxen)
                {
                    #region Wenn TextBox keinen Inhalt hat

                    // Empty boxes add nothing to the filter; hidden boxes count like visible ones
                    // if they still hold text.
                    if ( string.IsNullOrEmpty(texboxen.Value.Text)
                         || (liste_spalten_decimal.Contains(texboxen.Value.Name) && string.IsNullOrWhiteSpace(texboxen.Value.Text)) )
                    {
                        continue;
                    }

                    #endregion Wenn TextBox keinen Inhalt hat


                    #region Filter setzen

                    {
                        #region Wenn Filter vorhanden ist, dann AND - anhängen

                        // Adds " AND " only before the second and later terms, so three filled
                        // boxes give "a AND b AND c".
                        if ( !string.IsNullOrEmpty(filter) ) { filter += " AND "; }

                        #endregion Wenn Filter vorhanden ist, dann AND - anhängen

                        #region Zusätzlicher Filter

                        #region Wenn die Spalte eine Dezimalzahl ist

                        // A decimal column builds "[col] op value". Every other column builds
                        // "[col] LIKE '%text%'" with single quotes doubled, so a search text of
                        // a'b becomes LIKE '%a''b%' and matches the text anywhere in the value.
                        if ( liste_spalten_decimal.Contains(texboxen.Value.Name) )
                        {
                            filter += "[" + texboxen.Key + "]";

                             #region Vergleichszeichen oder = anhängen

                             {
                                wert = string.Empty;
                                wert = texboxen.Value.Text.Trim();
                                // Takes the first character of the trimmed text to test whether it
                                // is a comparison operator.
                                wert = wert.Substring(0, 1);

                                if ( liste_spalten_vergleich.Contains(wert) )
                                {
                                   filter += " " + wert + " ";

                                   wert = string.Empty;
                                   wert = texboxen.Value.Text.Trim();
                                   // Removes the operator and the blanks around it; "> 12,5" gives
                                   // the value "12,5" and the operator ">".
                                   wert = wert.Substring(1);
                                   wert = wert.Trim();

                                }
                                else
                                {
                                    // Without an operator the untrimmed text is compared for
                                    // equality, so "12,5" gives "[col] = 12.5".
                                    filter += " = ";

                                    wert = string.Empty;
                                    wert = texboxen.Value.Text;
                                }

                                #region Dezimalzeichen ggf. ändern

                                // DataColumn expressions read numbers with a dot as the decimal
                                // separator, so a German comma is turned into a dot. For example,
                                // "> 12,5" becomes "[col] > 12.5".
                                if ( wert.Contains(",") ) { wert = wert.Replace(",", "."); }

                                #endregion Dezimalzeichen ggf. ändern

                                filter += wert;

                             }

                             #endregion Vergleichszeichen oder = anhängen

                        }
                        else
                        {
                            // Filter bilden
                            filter += "[" + texboxen.Key + "]" + " LIKE '%" + pr_f_like_maskieren(texboxen.Value.Text).Replace("'", "''") + "%'";

                        }

                        #endregion Wenn die Spalte eine Dezimalzahl ist

                        #endregion Zusätzlicher Filter
                    }

                    #endregion Filter setzen
                }

                #region Wenn Groß- / Kleinschreibung nicht beachtet werden soll.

                // DataTable.CaseSensitive governs string comparisons in the filter, LIKE included.
                // It is set before the filter is applied, so a changed checkbox takes effect on
                // the next search.
                if ( !pr_gross_kleinschreibung_beachten )
                {
                    pr_dt_daten.CaseSensitive = false;
                }
                else { pr_dt_daten.CaseSensitive = true; }

                #endregion Wenn Groß- / Kleinschreibung nicht beachtet werden soll.

                #region Wenn Filter vorhanden ist

                if ( !string.IsNullOrEmpty(filter) )
                {
                    try
                    {
                        try_throw++;

                        l_ergebnis_filter = false;
                        // Setting Filter parses the expression at once. A malformed expression,
                        // such as non-numeric text in the price box, throws here, and
                        // l_ergebnis_filter stays false.
                        p_binding_source_dgv.Filter = filter;
                          l_ergebnis_filter = true;
                    }
                    catch (Exception err)
                    {
                        // The error handler's return value becomes the global p_stop flag, which
                        // decides below whether this pass ends early.
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err
                                (
                                   err,
                                   false,
                                   true,
                                   false,
                                   string.Format(format: "{0}", arg0: try_throw)
                                );
                    }

                    zaehler_err++;
                    // Runs for any failed filter, even after the exception was already reported,
                    // and again stores the result in p_stop.
                    if (!l_ergebnis_filter)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                          cls_stop.p_f_err(true,
                                           true,
                                           false,
                                           string.Format(format: "{0}", arg0: zaehler_err)
                                          );
                    }

                    // A stop ends the pass before the status line is updated, so it keeps showing
                    // the count from the last filter that worked.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                #endregion Wenn Filter vorhanden ist
                else
                {
                    pr_dt_daten.Select(filterExpression: null);
                    // A null filter on the binding source shows all rows of the table again.
                    p_binding_source_dgv.Filter = null;

                    uc_dgv.ClearSelection();
                }

                zaehler_gefunden = 0;
                // BindingSource.Count is the number of rows that pass the current filter, not the
                // size of the table.
                zaehler_gefunden = p_binding_source_dgv.Count;

                lbl_statuszeile.Text = string.Format("{0} Datensätze gefunden.", zaehler_gefunden);
            }

            end = 0;
            liste_spalten_vergleich = null;
            liste_spalten_decimal   = null;
        }

        /// <summary>
        /// Wraps wildcard and bracket characters in brackets so LIKE matches them literally.
        /// </summary>
        private static string pr_f_like_maskieren(string l_text)
        {
            string l_ergebnis = string.Empty;
            foreach (char l_zeichen in l_text)
            {
                if (l_zeichen == '*' || l_zeichen == '%' || l_zeichen == '[' || l_zeichen == ']')
                {
                    l_ergebnis += "[" + l_zeichen + "]";
                }
                else { l_ergebnis += l_zeichen; }
            }
            return l_ergebnis;
        }

        /// <summary>
        /// Takes the single selected grid row into the calling form. It returns true only when the
        /// caller is a frm_rechnung_erstellen, exactly one row is selected, the table type has a
        /// helper, and that helper reports success while p_stop stays false.
        /// </summary>
        bool pr_f_uebernehmen()
        {
            cls_startwerte.p_v_default();

            cls_frm_datenbank_suche_artikel  p_datenbank_suche_artikel  = null;
            cls_frm_datenbank_suche_company p_datenbank_suche_company = null;
            DataGridViewRow                  l_dgv_row                = null;
            DataRow                          l_dr_daten               = null;

            int     rows_selected            = 0;
            bool    l_ergebnis_ok            = false;
            bool    l_ergebnis_funktion      = false;
            int     zaehler_err              = 0;

            l_ergebnis_ok             = false;

            byte kop = 0;
            byte zae = 0;
            byte end = 0;
                 kop = 1;
                     zae = 1; while (zae == kop) { zae++; }

                     zae = 0; if (cls_statics.p_eigenschaften.p_stop) { kop = 0; }
            // Single pass as elsewhere; each "break" returns false, because l_ergebnis_ok is set
            // only at the end of the body.
            for (end = 1; end == kop; end++)
            {
                #region Wenn Datenbanksuche nicht aus der Rechnungserstellung aufgerufen wurde

                // The exact runtime type is compared, so a form derived from
                // frm_rechnung_erstellen does not match either; for any other caller nothing is
                // taken and the result is false.
                if ( pr_form.GetType() != typeof(frm_rechnung_erstellen) )
                {
                    break;
                }

                #endregion Wenn Datenbanksuche nicht aus der Rechnungserstellung aufgerufen wurde
                rows_selected = 0;
                rows_selected = uc_dgv.SelectedRows.Count;

                #region Keine Zeile selektiert, dann abbrechen

                // The message is shown and the pass is left by the separate check that follows.
                if (rows_selected == 0)
                {
                    cls_msgbox.p_f_frm_msgbox_information_ok("Es muss mindestens eine Zeile selektiert sein.",
                                                             false,
                                                             null,
                                                             true
                                                            );
                }

                #endregion Keine Zeile selektiert, dann abbrechen

                if (rows_selected == 0) { break; }

                #region Nicht nur eine Zeile selektiert, dann abbrechen

                // Two or more selected rows also stop the take-over after a message.
                if (!(rows_selected == 1))
                {
                    cls_msgbox.p_f_frm_msgbox_information_ok("Es darf nur eine Zeile selektiert sein.",
                                                             false,
                                                             null,
                                                             true
                                                            );
                }

                #endregion Nicht nur eine Zeile selektiert, dann abbrechen
                if (!(rows_selected == 1)) { break; }

                l_dgv_row = null;
                l_dgv_row = uc_dgv.SelectedRows[0];
                l_dr_daten = null;
                // DataBoundItem is the DataRowView behind the grid row, and .Row is the underlying
                // DataRow of pr_dt_daten. This stays correct while the view is filtered or sorted.
                l_dr_daten = (l_dgv_row.DataBoundItem as DataRowView).Row;

                #region DatenbankSuche. Company

                // Sellers and buyers share one helper, which is given the table type. Positions
                // use the article helper. For any other type no helper runs, l_ergebnis_funktion
                // stays false and the failure branch below reports an error.
                if ( pr_tabellen_typ == pc_enum.tabellen_typ.verkaeufer
                     ||
                     pr_tabellen_typ == pc_enum.tabellen_typ.kaeufer
                   )
                {
                    p_datenbank_suche_company = null;
                    p_datenbank_suche_company = new cls_frm_datenbank_suche_company(this,
                                                                                     pr_form
                                                                                    );

                    l_ergebnis_funktion = false;
                    l_ergebnis_funktion = p_datenbank_suche_company.p_f_suche_ausfuehren(l_dr_daten,
                                                                                          pr_tabellen_typ
                                                                                         );

                }

                #endregion DatenbankSuche. Company

                #region DatenbankSuche. Artikel

                else
                if ( pr_tabellen_typ == pc_enum.tabellen_typ.positionen )
                {
                    // Both helpers are given this dialog and the calling form, and they write the
                    // chosen row into that form.
                    p_datenbank_suche_artikel = null;
                    p_datenbank_suche_artikel = new cls_frm_datenbank_suche_artikel(this,
                                                                                     pr_form
                                                                                    );

                    l_ergebnis_funktion = false;
                    l_ergebnis_funktion = p_datenbank_suche_artikel.p_f_suche_ausfuehren(l_dr_daten);

                }
                #endregion DatenbankSuche. Artikel

                #region Wenn Übernehmen fehlgeschlagen ist.

                zaehler_err++;
                if (!l_ergebnis_funktion)
                {
                    cls_statics.p_eigenschaften.p_stop =
                      cls_stop.p_f_err(true,
                                       true,
                                       false,
                                       string.Format(format: "{0}", arg0: zaehler_err)
                                      );
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion Wenn Übernehmen fehlgeschlagen ist.

                // Reached only when no break or stop occurred along the way.
                l_ergebnis_ok = true;
            }

            end = 0;
            l_dgv_row  = null;
            l_dr_daten = null;

            return l_ergebnis_ok;
        }

        #endregion Form

        #region Designer

        /// <summary>
        /// Closes the dialog without taking a row, yet sets DialogResult.OK like a successful
        /// take-over, so the caller cannot use the result alone to tell the two apart.
        /// </summary>
        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
        {
            int try_throw = 0;

            this.DialogResult = DialogResult.OK;
            try
            {
                try_throw++;
                this.Close();
            }
            catch (Exception err)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err
                        (
                           err,
                           false,
                           true,
                           false,
                           string.Format(format: "{0}", arg0: try_throw)
                        );
            }
        }

        /// <summary>
        /// Tries the take-over. On failure an error is reported and, if that sets p_stop, the
        /// dialog stays open so the user can choose again.
        /// </summary>
        private void pr_v_btn_uebernehmen_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            int     zaehler_err     = 0;
            bool    l_ergebnis_funktion = false;

            l_ergebnis_funktion = false;
            l_ergebnis_funktion = pr_f_uebernehmen();

            zaehler_err++;
            if (!l_ergebnis_funktion)
            {
                cls_statics.p_eigenschaften.p_stop =
                  cls_stop.p_f_err(true,
                                   true,
                                   false,
                                   string.Format(format: "{0}", arg0: zaehler_err)
                                  );
            }

            // The dialog closes only when p_stop is clear after the take-over.
            if (cls_statics.p_eigenschaften.p_stop) { return; }

            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        /// <summary>
        /// Stores the checkbox state in pr_suche_manuell_ausfuehren; the checkbox itself is always
        /// hidden.
        /// </summary>
        private void pr_v_cb_suche_manuell_checked_changed(object sender, EventArgs e)
        {
            pr_suche_manuell_ausfuehren = this.cb_suche_manuell.Checked;
        }

        /// <summary>
        /// Reruns the search only when the checkbox differs from the stored flag. For example,
        /// going from unchecked to checked switches the table to case-sensitive matching and
        /// filters again.
        /// </summary>
        private void cb_gross_klein_beachten_checked_changed(object sender, EventArgs e)
        {
            bool l_suche_neu_ausfuehren = false;

            l_suche_neu_ausfuehren = false;
            // The comparison is made before the flag is updated, since afterwards the two values
            // would always be equal.
            if ( pr_gross_kleinschreibung_beachten != cb_gross_klein_beachten.Checked)
            {
                l_suche_neu_ausfuehren = true;
            }

            pr_gross_kleinschreibung_beachten = this.cb_gross_klein_beachten.Checked;
            if (l_suche_neu_ausfuehren && pr_dt_daten != null)
            {
                pr_v_suche_mit_kriterien_ausfuehren();
            }
        }

        /// <summary>
        /// Shows or collapses the right-hand criteria column. When shown, column 2 is sized to its
        /// labels and column 3 takes 50 percent, giving the same layout as the designer. When
        /// collapsed, both columns are 0 wide as in pr_v_form_einstellen.
        /// </summary>
        private void cb_mehr_suchkriterien_abzeigen_checked_changed(object sender, EventArgs e)
        {
            // Box 01 is shown in both states for every type except positions, where it stays
            // hidden.
            if (!cb_mehr_suchkriterien_abzeigen.Checked)
            {
                if (pr_tabellen_typ == pc_enum.tabellen_typ.positionen)
                {
                    this.lbl_kriterium_01.Hide();
                    this.tb_kriterium_01.Hide();
                }
                else
                {
                    this.lbl_kriterium_01.Show();
                    this.tb_kriterium_01.Show();
                }
                this.lbl_kriterium_05.Hide();
                this.lbl_kriterium_06.Hide();
                this.lbl_kriterium_07.Hide();
                this.lbl_kriterium_08.Hide();
                this.tb_kriterium_05.Hide();
                this.tb_kriterium_06.Hide();
                this.tb_kriterium_07.Hide();
                this.tb_kriterium_08.Hide();

                this.tlp_kriterien.ColumnStyles[2].SizeType = SizeType.Absolute;
                this.tlp_kriterien.ColumnStyles[2].Width    = 0;
                this.tlp_kriterien.ColumnStyles[3].SizeType = SizeType.Absolute;
                this.tlp_kriterien.ColumnStyles[3].Width    = 0;
            }
            else
            {
                // SizeType.AutoSize ignores Width, so the 0 only matters if the style is switched
                // back to Absolute.
                this.tlp_kriterien.ColumnStyles[2].SizeType = SizeType.AutoSize;
                this.tlp_kriterien.ColumnStyles[2].Width    = 0;
                this.tlp_kriterien.ColumnStyles[3].SizeType = SizeType.Percent;
                this.tlp_kriterien.ColumnStyles[3].Width    = 50;

                // For positions, boxes 01 and 05 stay hidden even with more criteria shown,
                // leaving six usable criteria.
                if (pr_tabellen_typ == pc_enum.tabellen_typ.positionen)
                {
                    this.lbl_kriterium_01.Hide();
                    this.tb_kriterium_01.Hide();
                    this.lbl_kriterium_05.Hide();
                    this.tb_kriterium_05.Hide();
                }
                else
                {
                    this.lbl_kriterium_01.Show();
                    this.tb_kriterium_01.Show();
                    this.lbl_kriterium_05.Show();
                    this.tb_kriterium_05.Show();
                }

                this.lbl_kriterium_06.Show();
                this.lbl_kriterium_07.Show();
                this.lbl_kriterium_08.Show();
                this.tb_kriterium_06.Show();
                this.tb_kriterium_07.Show();
                this.tb_kriterium_08.Show();
            }
        }

        /// <summary>
        /// Attached to all eight boxes in Load, so each keystroke in any box rebuilds and reapplies
        /// the whole filter.
        /// </summary>
        private void pr_v_tb_kriterium_text_changed(object sender, EventArgs e)
        {
            pr_v_suche_mit_kriterien_ausfuehren();
        }

        /// <summary>
        /// Escape clears the selection, after which "Übernehmen" reports that no row is selected.
        /// </summary>
        private void pr_v_dgv_key_up(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                uc_dgv.ClearSelection();
            }
        }

        /// <summary>
        /// Double-clicking a cell takes over its row and closes the dialog. A cell that cannot be
        /// read, or whose value is null, is reported as an error, and p_stop then decides whether
        /// the take-over is skipped.
        /// </summary>
        private void pr_v_dgv_cell_double_click(object sender, DataGridViewCellEventArgs e)
        {
            cls_startwerte.p_v_default();

            object cell_value      = null;
            int try_throw          = 0;
            int try_throw_1        = 0;
            bool ok_pressed        = false;

            cell_value = null;
            try
            {
                try_throw++;
                // The indexer throws for an index outside the grid, for example a header click
                // with row index -1; the catch reports it and cell_value stays null.
                cell_value = (sender as ns_bits_controls.uc_dgv)[e.ColumnIndex, e.RowIndex].Value;
            }
            catch (Exception err)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err
                        (
                           err,
                           false,
                           true,
                           false,
                           string.Format(format: "{0}", arg0: try_throw)
                        );
            }

            try_throw_1++;
            // try_throw_1 numbers the two checks in this method, 1 for the cell value and 2 for
            // the take-over, so the error reports can be told apart.
            if ( cell_value == null )
            {
                cls_statics.p_eigenschaften.p_stop =
                  cls_stop.p_f_err(true,
                                   true,
                                   false,
                                   string.Format(format: "{0}", arg0: try_throw_1)
                                  );
            }

            if (cls_statics.p_eigenschaften.p_stop) { return; }

            ok_pressed = false;
            // The row taken is the grid's selected row, which FullRowSelect sets to the
            // double-clicked row.
            ok_pressed = pr_f_uebernehmen();

            try_throw_1++;
            if (!ok_pressed)
            {
                cls_statics.p_eigenschaften.p_stop =
                  cls_stop.p_f_err(true,
                                   true,
                                   false,
                                   string.Format(format: "{0}", arg0: try_throw_1)
                                  );
            }

            if (cls_statics.p_eigenschaften.p_stop) { return; }

            // The dialog closes only when the take-over succeeded and no stop was raised.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Opens a context menu for a data row on a single right-click. Header rows (index below
        /// 0), double clicks and other buttons are ignored.
        /// </summary>
        private void pr_v_dgv_cell_mouse_up(object sender, DataGridViewCellMouseEventArgs e)
        {
            cls_startwerte.p_v_default();

            System.Windows.Forms.ContextMenuStrip context_menu_strip = null;
            object                                selected_obj       = null;

            if ( e.RowIndex < 0) { return; }

            if ( e.Clicks > 1 ) { return; }

            if ( e.Button != System.Windows.Forms.MouseButtons.Right) { return; }

            // The global program-function value is set before the menu is generated, so anything
            // that reads it during or after generation sees the row variant.
            cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_zeilenhoehen_einstellen;

            selected_obj = null;
            if ( uc_dgv.Rows.Count > 0 )
            {
                // Passes the clicked cell to the menu generator; with an empty grid, null is
                // passed instead.
                selected_obj = uc_dgv[Math.Max(e.ColumnIndex, 0), e.RowIndex];
            }

            context_menu_strip = null;
            context_menu_strip =
              cls_menue_cms_erstellen.p_f_cms_generieren(selected_obj,
                                                         pc_enum.cms_typ.dgv_row_header
                                                        );

            if ( context_menu_strip != null )
            {
                context_menu_strip.Show(System.Windows.Forms.Cursor.Position);
            }

            selected_obj = null;
        }

        /// <summary>
        /// Same as the row menu, but for column headers, and it sets the column variant of the
        /// global program-function value.
        /// </summary>
        private void pr_v_dgv_column_header_mouse_click(object sender, DataGridViewCellMouseEventArgs e)
        {
            cls_startwerte.p_v_default();

            System.Windows.Forms.ContextMenuStrip context_menu_strip     = null;
            object                                selected_obj            = null;

            if ( e.Button != System.Windows.Forms.MouseButtons.Right ) { return; }

            if ( e.Clicks > 1 ) { return; }

            cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_spaltenbreite_einstellen;

            selected_obj = null;
            if ( uc_dgv.Rows.Count > 0)
            {
                // A header has no cell of its own, so the cell in row 0 of the clicked column
                // stands for the column; with no rows, null is passed.
                selected_obj = uc_dgv[e.ColumnIndex, 0];
            }

            context_menu_strip = null;
            context_menu_strip =
              cls_menue_cms_erstellen.p_f_cms_generieren(selected_obj,
                                                         pc_enum.cms_typ.dgv_column_header
                                                        );

            if ( context_menu_strip != null )
            {
                context_menu_strip.Show(System.Windows.Forms.Cursor.Position);
            }

            selected_obj = null;
        }

        /// <summary>
        /// The form that opened the search; pr_f_uebernehmen needs it to be a
        /// frm_rechnung_erstellen and passes it on to the take-over helpers.
        /// </summary>
        private Form pr_form { get; set; } = null;
        /// <summary>
        /// The caller's table itself; the filter and CaseSensitive act directly on it.
        /// </summary>
        private System.Data.DataTable pr_dt_daten { get; set; }        = null;
        private bool pr_suche_manuell_ausfuehren { get; set; }    = false;
        private bool pr_gross_kleinschreibung_beachten { get; set; } = false;
        private bool pr_mehr_suchkriterien_anzeigen { get; set; }    = false;

        /// <summary>
        /// These read-only accessors give other classes in the assembly, such as the take-over
        /// helpers, access to the grid and the eight criterion boxes.
        /// </summary>
        internal ns_bits_controls.uc_dgv p_uc_dgv { get { return this.uc_dgv; } }
        internal TextBox p_tb_kriterium_01 { get { return tb_kriterium_01; } }
        internal TextBox p_tb_kriterium_02 { get { return tb_kriterium_02; } }
        internal TextBox p_tb_kriterium_03 { get { return tb_kriterium_03; } }
        internal TextBox p_tb_kriterium_04 { get { return tb_kriterium_04; } }
        internal TextBox p_tb_kriterium_05 { get { return tb_kriterium_05; } }
        internal TextBox p_tb_kriterium_06 { get { return tb_kriterium_06; } }
        internal TextBox p_tb_kriterium_07 { get { return tb_kriterium_07; } }
        internal TextBox p_tb_kriterium_08 { get { return tb_kriterium_08; } }
        /// <summary>
        /// Replaced on every Load. Its Filter and Count define the rows shown and counted.
        /// </summary>
        internal System.Windows.Forms.BindingSource p_binding_source_dgv { get; set; } = null;
        private pc_enum.tabellen_typ pr_tabellen_typ { get; set; } = pc_enum.tabellen_typ.none;

        /// <summary>
        /// Maps column names to criterion boxes; it is rebuilt by pr_v_form_einstellen and read by
        /// the search and by Load when attaching handlers.
        /// </summary>
        private cls_dic_textbox pr_dic_texboxen = null;
        /// <summary>
        /// Labels in display order, each paired with the dictionary entry at the same position.
        /// </summary>
        private List<Label> pr_liste_label = null;
        #endregion Designer
    }
}

/*
 * Builds the label-and-field rows of two invoice entry sections on the shared pr_frm_dgv_zeile
 * form, and supplies the helpers that create those rows. Each section method first sizes
 * tlp_elemente and puts a spanning title in row 0. It then fills one row per value by loading a
 * cls_uebergabe_elemente with the table, row index, label text and binding name, and passing it to
 * a pair helper. The pair helper creates a label with tooltip, an input control, an optional data
 * binding and a cls_tag that links label and control, then adds them to columns 0 and 1 of that
 * row. The section method registers the result in the form's collections and wires some events to
 * form handlers; every helper resets defaults through cls_startwerte.p_v_default and reports
 * problems through the shared flag cls_statics.p_eigenschaften.p_stop, skipping its work and
 * returning null once that flag is set.
 */
namespace pelronor
{
    #region classes
    partial class cls_tabpages_erstellen
    {
        #region private Methoden

        /// <summary>
        /// Lays out the attachment section in order: title, reference (mandatory), description,
        /// location, media type, file choice, then the status line. l_row_zaehler is raised before
        /// each field, so the five fields land in rows 1 to 5 below the title in row 0.
        /// </summary>
        private void pr_v_rechnung_erstellen_anlage_dateien()
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            cls_uebergabe_elemente l_uebergabe_elemente = null;
            // Receives each text field created below; it is reused for every row and only last
            // holds the media type field.
            ns_bits_controls.uc_textbox_text l_uc_textbox_text;
            // Holds the button/textbox pair of the file row, the only row not built by a
            // label-plus-field helper here.
            cls_uebergabe_btn_tb l_uc_btn_tb = null;
            // Binding name of the current row, also used by the helpers to form the control names.
            string l_variablenname = null;
            //dgv_zeile (frm_dgv_zeile.cs)
            #region dgv_zeile (frm_dgv_zeile.cs)
            /// <summary>
            /// Itemvariablen
            /// </summary>
            int l_row_zaehler = 0;
            // Loop counter for adding row styles; it is reset to 0 right after the loop.
            int l_i = 0;
            //tlp_elemente
            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            //Spaltenbreiten
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";
            // Seven rows: title, five fields and the status line. The loop below adds RowCount - 1
            // = 6 auto-sized styles for rows 0 to 5, and the percent style added after it gives
            // row 6, the status line, all remaining height; adding or removing a field means
            // changing this count and the row comments together.
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 7;
            l_i = 1;
            // Starting at 1 makes the body run RowCount - 1 times, leaving exactly one style slot
            // for the percent row added next.
            while (l_i < pr_frm_dgv_zeile.tlp_elemente.RowCount)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
                ++l_i;
            }
            l_i = 0;
            //Zeile für Label 'Statuszeile'
            pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            //
            l_row_zaehler = 0;
            //
            //*******************************
            //1. Zeile Titel
            //*******************************
            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Anlage Dateien", l_row_zaehler);
            //******************************************************
            //2. Zeile Kennung (supporting_document_reference)
            //******************************************************
            ++l_row_zaehler;
            //
            l_variablenname = string.Empty;
            // Without a tree node on the transfer object, the pair helper names the controls from
            // this value, here "lbl_kennung" and "tb_kennung".
            l_variablenname = "kennung";
            //
            l_uebergabe_elemente = null;
            // A fresh transfer object for every row keeps label text, row index or binding name of
            // the previous field from carrying over.
            l_uebergabe_elemente = new cls_uebergabe_elemente();
            l_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            // No binding object is supplied; whether a Binding is created from this is left to
            // cls_binding, and the helper attaches one only if it gets a non-null result.
            l_uebergabe_elemente.p_binding_objekt = null;
            l_uebergabe_elemente.p_binding_variablenname = l_variablenname;
            // The trailing " *" marks the field as mandatory and matches the "* Pflichtfeld" text
            // later put into the status line.
            l_uebergabe_elemente.p_lbl_text = "Kennung" + " *";
            cls_statics.p_eigenschaften.p_dummy = "supporting_document_reference";
            // Tells the helper which table row receives the label in column 0 and the field in
            // column 1.
            l_uebergabe_elemente.p_row_zaehler = l_row_zaehler;
            //
            l_uc_textbox_text = null;
            // Returns null instead of a control when the shared stop flag is set during creation.
            l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);
            // Registering the field in the form's dictionary is what lets the form reach it after
            // this method ends, since the local reference is cleared at the end.
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);
            //*******************************************************
            //3. Zeile Beschreibung (supporting_document_description)
            //*******************************************************
            ++l_row_zaehler;
            //
            l_variablenname = string.Empty;
            // Gives the controls "lbl_beschreibung" and "tb_beschreibung"; this field has no
            // asterisk, so it is not marked as mandatory.
            l_variablenname = "beschreibung";
            //
            l_uebergabe_elemente = null;
            l_uebergabe_elemente = new cls_uebergabe_elemente();
            l_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_uebergabe_elemente.p_binding_objekt = null;
            l_uebergabe_elemente.p_binding_variablenname = l_variablenname;
            l_uebergabe_elemente.p_lbl_text = "Beschreibung";
            cls_statics.p_eigenschaften.p_dummy = "supporting_document_description";
            l_uebergabe_elemente.p_row_zaehler = l_row_zaehler;
            //
            l_uc_textbox_text = null;
            // Same pair helper as the reference row, only with row index 2 and its own label and
            // name.
            l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);
            //***************************************************
            //4. Zeile Verweis (external_document_location)
            //***************************************************
            ++l_row_zaehler;
            //
            l_variablenname = string.Empty;
            // Controls become "lbl_verweis" and "tb_verweis" and sit in row 3.
            l_variablenname = "verweis";
            //
            l_uebergabe_elemente = null;
            l_uebergabe_elemente = new cls_uebergabe_elemente();
            l_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_uebergabe_elemente.p_binding_objekt = null;
            l_uebergabe_elemente.p_binding_variablenname = l_variablenname;
            l_uebergabe_elemente.p_lbl_text = "Verweis";
            cls_statics.p_eigenschaften.p_dummy = "external_document_location";
            l_uebergabe_elemente.p_row_zaehler = l_row_zaehler;
            //
            l_uc_textbox_text = null;
            l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);
            //***************************************************
            //5. Zeile mime
            //***************************************************
            ++l_row_zaehler;
            //
            l_variablenname = string.Empty;
            // Controls become "lbl_mime" and "tb_mime" and sit in row 4, the last plain text field
            // of this section.
            l_variablenname = "mime";
            //
            l_uebergabe_elemente = null;
            l_uebergabe_elemente = new cls_uebergabe_elemente();
            l_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_uebergabe_elemente.p_binding_objekt = null;
            l_uebergabe_elemente.p_binding_variablenname = l_variablenname;
            l_uebergabe_elemente.p_lbl_text = "MIME Code";
            cls_statics.p_eigenschaften.p_dummy = "zgf_attached_doc_mime_format";
            l_uebergabe_elemente.p_row_zaehler = l_row_zaehler;
            //
            l_uc_textbox_text = null;
            l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);
            //***************************
            //6. Zeile 'Datei ...'
            //***************************
            ++l_row_zaehler;
            //
            l_variablenname = string.Empty;
            // The file row in row 5 uses this name for its button/textbox pair.
            l_variablenname = "dateiname";
            //
            l_uebergabe_elemente = null;
            l_uebergabe_elemente = new cls_uebergabe_elemente();
            l_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_uebergabe_elemente.p_binding_objekt = null;
            l_uebergabe_elemente.p_binding_variablenname = l_variablenname;
            l_uebergabe_elemente.p_lbl_text = "Datei ...";
            cls_statics.p_eigenschaften.p_dummy = "zgf_attached_document_dateiname";
            l_uebergabe_elemente.p_row_zaehler = l_row_zaehler;
            //
            l_uc_btn_tb = null;
            // Unlike the other rows this helper returns a holder with a separate button and
            // textbox instead of one control.
            l_uc_btn_tb = pr_f_btn_tb_erstellen(l_uebergabe_elemente);
            // The button goes into the form's button list and the textbox into its textbox
            // dictionary, so both stay reachable after the local holder is cleared; the next line
            // routes the button's Click to the form's shared handler p_v_button_click.
            pr_frm_dgv_zeile.p_liste_aller_button.Add(l_uc_btn_tb.p_button);
            pr_frm_dgv_zeile.p_dic_aller_textbox.p_v_add(l_uc_btn_tb.p_textbox, true);
            //event
            l_uc_btn_tb.p_button.Click += new System.EventHandler(pr_frm_dgv_zeile.p_v_button_click);

            //
            if (pr_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
            {
                // In edit mode the file choice is locked: the button is disabled here and the
                // textbox below, so an existing row keeps its file.
                l_uc_btn_tb.p_button.Enabled = false;
                //
                if (l_uc_btn_tb.p_textbox != null)
                {
                    // The textbox is only touched when the holder actually has one.
                    l_uc_btn_tb.p_textbox.Enabled = false;
                }
            }
            //******************************
            //7. Zeile 'Statuszeile'
            //******************************
            pr_frm_dgv_zeile.p_lbl_statuszeile.Text = "* Pflichtfeld";
            //Maske kann man in der Größe verändern
            pr_frm_dgv_zeile.MinimumSize = new System.Drawing.Size(pr_frm_dgv_zeile.Width, pr_frm_dgv_zeile.Height);
            //
            l_uebergabe_elemente = null;
            // Clearing the locals drops only these references; the controls live on in the table
            // and the form's collections.
            l_uc_textbox_text = null;
            l_uc_btn_tb = null;
            #endregion 
            //
        }

        /// <summary>
        /// Lays out the payment section: title in row 0, due date in row 1, payment terms in row 2
        /// and the status line in row 3. Both inputs are wired to the same form handler so either
        /// edit triggers it.
        /// </summary>
        private void pr_v_rechnung_erstellen_zahlungsbedingungen()
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            cls_uebergabe_elemente l_uebergabe_elemente = null;
            // Receives the payment terms field created in row 2.
            ns_bits_controls.uc_textbox_text l_uc_textbox_text;
            // Receives the due date control created in row 1.
            ns_bits_controls.uc_dtp l_uc_dtp = null;
            string l_variablenname = null;
            //dgv_zeile (frm_dgv_zeile.cs)
            #region dgv_zeile (frm_dgv_zeile.cs)
            /// <summary>
            /// Itemvariablen
            /// </summary>
            int l_row_zaehler = 0;
            int l_i = 0;
            //tlp_elemente
            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            //Spaltenbreiten
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";
            // Four rows: title, due date, terms and status line; the loop adds 3 auto-sized styles
            // and the percent style after it makes row 3 take the remaining height.
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 4;
            l_i = 1;
            // As in the attachment section, starting at 1 leaves the last style slot for the
            // percent row.
            while (l_i < pr_frm_dgv_zeile.tlp_elemente.RowCount)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new System.Windows.Forms.RowStyle());
                ++l_i;
            }
            l_i = 0;
            //Zeile für Label 'Statuszeile'
            pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            //
            l_row_zaehler = 0;
            //
            //*******************************
            //1. Zeile Titel
            //*******************************
            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Zahlungsbedingungen", l_row_zaehler);
            //***************************************************
            //2. Zeile Fälligkeitsdatum (payment_due_date)
            //***************************************************
            ++l_row_zaehler;
            //
            l_variablenname = string.Empty;
            // With no tree node involved, the date control gets the prefix "dtp_", giving
            // "lbl_faelligkeitsdatum" and "dtp_faelligkeitsdatum".
            l_variablenname = "faelligkeitsdatum";
            //
            l_uebergabe_elemente = null;
            l_uebergabe_elemente = new cls_uebergabe_elemente();
            l_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_uebergabe_elemente.p_binding_objekt = null;
            l_uebergabe_elemente.p_binding_variablenname = l_variablenname;
            l_uebergabe_elemente.p_lbl_text = "Fälligkeitsdatum";
            cls_statics.p_eigenschaften.p_dummy = "payment_due_date";
            l_uebergabe_elemente.p_row_zaehler = l_row_zaehler;
            //
            l_uc_dtp = null;
            // The date helper returns null if the stop flag was raised while building the row.
            l_uc_dtp = pr_f_lbl_uc_dtp_erstellen(l_uebergabe_elemente);
            // The date control is stored in the form's date dictionary, separate from the text
            // fields.
            pr_frm_dgv_zeile.p_dic_aller_uc_dtp.p_v_add(l_uc_dtp, true);
            // The handler is attached to the control's inner p_textbox, so it fires whenever the
            // due date text changes.
            l_uc_dtp.p_textbox.TextChanged += new System.EventHandler(pr_frm_dgv_zeile.p_v_zahlungsbedingung_notiz);
            //*******************************************************
            //3. Zeile Zahlungsbedingung (payment_terms)
            //*******************************************************
            ++l_row_zaehler;
            //
            l_variablenname = string.Empty;
            // Controls become "lbl_zahlungsbedingung" and "tb_zahlungsbedingung" in row 2.
            l_variablenname = "zahlungsbedingung";
            //
            l_uebergabe_elemente = null;
            l_uebergabe_elemente = new cls_uebergabe_elemente();
            l_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            l_uebergabe_elemente.p_binding_objekt = null;
            l_uebergabe_elemente.p_binding_variablenname = l_variablenname;
            l_uebergabe_elemente.p_lbl_text = "Zahlungsbedingung";
            cls_statics.p_eigenschaften.p_dummy = "payment_terms";
            l_uebergabe_elemente.p_row_zaehler = l_row_zaehler;
            //
            l_uc_textbox_text = null;
            l_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);
            // After registration the terms field gets the same TextChanged handler as the due
            // date, so p_v_zahlungsbedingung_notiz runs for edits in either input.
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_uc_textbox_text, true);
            //event
            l_uc_textbox_text.TextChanged += new System.EventHandler(pr_frm_dgv_zeile.p_v_zahlungsbedingung_notiz);
            //*******************************
            //4. Zeile 'Statuszeile'
            //*******************************
            pr_frm_dgv_zeile.Height = pr_frm_dgv_zeile.Height - 80;
            //Maske kann man in der Größe verändern
            pr_frm_dgv_zeile.MinimumSize = new System.Drawing.Size(pr_frm_dgv_zeile.Width, pr_frm_dgv_zeile.Height);
            //
            l_uebergabe_elemente = null;
            // Only local references are cleared; the form keeps the controls through its
            // dictionaries.
            l_uc_textbox_text = null;
            l_uc_dtp = null;
            #endregion 
            //
        }

        /// <summary>
        /// Creates an auto-sizing TableLayoutPanel named "tlp_" plus l_name, e.g. "tlp_kopf" for
        /// l_name "kopf", docked as requested and carrying l_tag_objekt in its Tag. The caller
        /// still has to place it, for example with pr_v_tlp_in_panel.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel pr_f_tlp_erstellen(string l_name, object l_tag_objekt, System.Windows.Forms.DockStyle l_dock_style)
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            System.Windows.Forms.TableLayoutPanel l_tlp = null;
            // The loop runs while l_i equals this constant; since l_i starts at 1 and is raised
            // inside, the body runs exactly once.
            const byte con_anzahl_versuche = 1;
            byte l_i;
            //
            l_i = 1;
            while (l_i == con_anzahl_versuche)
            {
                //
                l_tlp = null;
                l_tlp = new System.Windows.Forms.TableLayoutPanel();
                //
                l_tlp.AutoSize = true;
                // GrowAndShrink lets the table both expand and contract with its contents instead
                // of only growing.
                l_tlp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                l_tlp.Dock = l_dock_style;
                l_tlp.Margin = new System.Windows.Forms.Padding(1);
                l_tlp.Padding = new System.Windows.Forms.Padding(0);
                l_tlp.Name = "tlp" + "_" + l_name;
                // Tag carries the caller's object unchanged so code that later finds this table
                // can get back to it.
                l_tlp.Tag = l_tag_objekt;
                //
                ++l_i;
            }
            // After the single pass l_i is 2; it is reset here and the panel created in that pass
            // is returned.
            l_i = 0;
            //
            return l_tlp;
        }

        /// <summary>
        /// Puts l_tlp into a new scrolling panel that fills l_tabpage. A null tab page or table
        /// raises the stop flag and nothing is added.
        /// </summary>
        private void pr_v_tlp_in_panel(System.Windows.Forms.TabPage l_tabpage, System.Windows.Forms.TableLayoutPanel l_tlp, System.Windows.Forms.DockStyle l_dock_style)
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            System.Windows.Forms.Panel l_panel = null;
            // Counts the checks; its value tells cls_stop.p_f_err which check failed: 1 for the
            // tab page, 2 for the table.
            int l_position = 0;
            const byte con_anzahl_versuche = 1;
            byte l_i;
            byte l_j;
            byte l_k;
            //
            l_i = con_anzahl_versuche;
            //
            l_j = 1;
            // Check pass: l_j and l_i are both 1, so the body runs once and leaves early via break
            // as soon as p_stop is set.
            while (l_j == l_i)
            {
                ++l_position;
                if (l_tabpage == null)
                {
                    // The result of cls_stop.p_f_err becomes the shared stop flag, which decides
                    // whether the panel is built.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //
                ++l_position;
                if (l_tlp == null)
                {
                    // Position 2 identifies a missing table in the error report.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_j;
            }
            l_j = 0;
            //
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // Setting l_i to 0 makes the condition l_k == l_i false from the start, so the
                // panel loop below never runs.
                l_i = 0;
            }
            //
            l_k = 1;
            // Work pass: runs once when the checks passed, as l_k and l_i are then both 1.
            while (l_k == l_i)
            {
                //
                l_panel = null;
                // The panel sits between tab page and table so content taller or wider than the
                // page can scroll.
                l_panel = new System.Windows.Forms.Panel();
                //
                l_tabpage.Controls.Add(l_panel);
                // AutoScroll only shows scroll bars when the table inside is larger than the
                // panel, which is docked to fill the page.
                l_panel.AutoScroll = true;
                l_panel.AutoSize = true;
                l_panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                l_panel.Dock = System.Windows.Forms.DockStyle.Fill;
                //
                l_panel.Controls.Add(l_tlp);
                ++l_k;
            }
            l_k = 0;
        }

        /// <summary>
        /// Funktion für die erste Zeile des Dokuments oder eines Abschnitts der für die Überschrift verwendet wird
        /// </summary>
        /// <param name="l_tlp"></param>
        /// <param name="l_text"></param>
        /// <param name="l_row_zaehler"></param>
        /// <returns>Label Ueberschrift</returns>
        private System.Windows.Forms.Label pr_f_tabpage_ueberschrift(System.Windows.Forms.TableLayoutPanel l_tlp, string l_text, int l_row_zaehler)
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            System.Windows.Forms.Label l_lbl_ueberschrift = null;
            // Single-pass guard as in the other helpers: l_i starts at 1, the loop runs once, and
            // the label built there is returned.
            const byte con_anzahl_versuche = 1;
            byte l_i;
            //
            l_lbl_ueberschrift = null;
            l_i = 1;
            while (l_i == con_anzahl_versuche)
            {
                //
                l_lbl_ueberschrift = null;
                // A new label per call, so every section gets its own title control.
                l_lbl_ueberschrift = new System.Windows.Forms.Label();
                //
                l_lbl_ueberschrift.AutoSize = true;
                l_lbl_ueberschrift.Dock = System.Windows.Forms.DockStyle.Fill;
                l_lbl_ueberschrift.Margin = new System.Windows.Forms.Padding(1);
                l_lbl_ueberschrift.Padding = new System.Windows.Forms.Padding(0);
                l_lbl_ueberschrift.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                l_lbl_ueberschrift.Text = l_text;
                l_lbl_ueberschrift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // Font and background come from shared settings in cls_statics, so all section
                // titles look alike.
                l_lbl_ueberschrift.Font = cls_statics.p_schrift_text;
                l_lbl_ueberschrift.BackColor = cls_statics.p_hintergrund_farbe_abschnitt_ueberschrift;
                // Width 0 leaves the width free, while 25 keeps the title at least 25 pixels high
                // even for short text.
                l_lbl_ueberschrift.MinimumSize = new System.Drawing.Size(0, 25);
                //
                l_tlp.Controls.Add(l_lbl_ueberschrift, 0, l_row_zaehler);
                // Spanning two columns lets the title stretch across both the label and the field
                // column.
                l_tlp.SetColumnSpan(l_lbl_ueberschrift, 2);
                ++l_i;
            }
            l_i = 0;
            //
            return l_lbl_ueberschrift;
        }

        /// <summary>
        /// Label und Textbox erstellen
        /// </summary>
        /// <param name="l_uebergabe_elemente"></param>
        /// <returns>Textbox</returns>
        private System.Windows.Forms.TextBox pr_f_lbl_tb_erstellen(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            cls_tag l_tag;
            // Stays null when cls_binding returns none; only then the textbox gets no data
            // binding.
            System.Windows.Forms.Binding l_binding;
            System.Windows.Forms.Label l_lbl = null;
            System.Windows.Forms.ToolTip l_tooltip = null;
            // Becomes true only if both Controls.Add calls succeed; otherwise the stop flag is
            // raised after the try block.
            bool l_flag = false;
            System.Windows.Forms.TextBox l_textbox = null;
            const byte con_anzahl_versuche = 1;
            byte l_i;
            byte l_j;
            byte l_k;
            //
            int l_position = 0;
            int l_zaehler = 0;
            //
            l_i = con_anzahl_versuche;
            //
            l_j = 1;
            // Check pass: it runs once, and a missing transfer object raises the stop flag with
            // position 1.
            while (l_j == l_i)
            {
                ++l_position;
                if (l_uebergabe_elemente == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_j;
            }
            l_j = 0;
            //
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // A set stop flag makes l_i 0, so the build loop is skipped and null is returned
                // instead of a textbox.
                l_i = 0;
            }
            //
            l_k = 1;
            // Build pass, running once when the checks succeeded.
            while (l_k == l_i)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen();
                // Names follow "lbl_" and "tb_" plus the binding name, e.g. "lbl_kennung" and
                // "tb_kennung".
                l_lbl.Name = "lbl" + "_" + l_uebergabe_elemente.p_binding_variablenname;
                l_lbl.Text = l_uebergabe_elemente.p_lbl_text;
                l_tooltip = null;
                l_tooltip = new System.Windows.Forms.ToolTip();
                // The tooltip text is produced by cls_texte.p_f_tooltip_text from the transfer
                // object's p_tooltip_text and is shown over the label, not the field.
                l_tooltip.SetToolTip(l_lbl, cls_texte.p_f_tooltip_text(l_uebergabe_elemente.p_tooltip_text));
                //
                l_textbox = null;
                l_textbox = pr_f_textbox_erstellen();
                l_textbox.Name = "tb" + "_" + l_uebergabe_elemente.p_binding_variablenname;
                //BINDING
                l_binding = null;
                // This variant builds the binding without events, unlike the control-specific
                // builders used by the other pair helpers.
                l_binding = cls_binding.p_f_binding_erstellen_ohne_events(l_uebergabe_elemente);
                if (l_binding != null)
                {
                    l_textbox.DataBindings.Add(l_binding);
                }
                //TAG
                l_tag = null;
                // The binding object and name are copied into the tag only when a binding was
                // created; otherwise they stay as pr_f_tag_erstellen set them.
                l_tag = pr_f_tag_erstellen(l_uebergabe_elemente);
                if (l_binding != null)
                {
                    l_tag.p_binding_objekt = l_uebergabe_elemente.p_binding_objekt;
                    l_tag.p_binding_variablenname = l_uebergabe_elemente.p_binding_variablenname;
                }
                // The two casts below link label and field both ways and expect the label from
                // pr_f_label_erstellen to carry a cls_tag in its Tag.
                l_textbox.Tag = l_tag;
                ((cls_tag)l_textbox.Tag).p_label = l_lbl;
                ((cls_tag)l_lbl.Tag).p_textbox = l_textbox;
                //
                try
                {
                    // l_zaehler becomes 1 and is passed to cls_try.p_f_err if adding to the table
                    // throws.
                    ++l_zaehler;
                    l_flag = false;
                    //
                    l_uebergabe_elemente.p_tlp.Controls.Add(l_lbl, 0, l_uebergabe_elemente.p_row_zaehler);
                    l_uebergabe_elemente.p_tlp.Controls.Add(l_textbox, 1, l_uebergabe_elemente.p_row_zaehler);
                    //
                    l_flag = true;
                }
                catch (System.Exception l_ex)
                {
                    // An exception from the table turns into the stop flag through
                    // cls_try.p_f_err; l_flag stays false, so the check below runs as well.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }
                ++l_position;
                //
                if (!l_flag)
                {
                    // Position 2 marks the failed placement; together with the break it ends the
                    // build pass.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                //
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_k;
            }
            // Only local references are cleared below; the textbox is returned even if placing it
            // failed.
            l_k = 0;
            //
            l_tag = null;
            l_binding = null;
            l_lbl = null;
            l_tooltip = null;
            //
            return l_textbox;
        }

        /// <summary>
        /// lbl, uc_textbox_text erstellen
        /// </summary>
        /// <param name="l_uebergabe_elemente"></param>
        /// <returns>uc_textbox_text</returns>
        private ns_bits_controls.uc_textbox_text pr_f_lbl_uc_textbox_text_erstellen(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            cls_tag l_tag = null;
            // Set only when cls_binding builds one for this control type.
            System.Windows.Forms.Binding l_binding;
            System.Windows.Forms.Label l_lbl = null;
            System.Windows.Forms.ToolTip l_tooltip = null;
            bool l_flag = false;
            // Returned to the caller; stays null if the build loop is skipped.
            ns_bits_controls.uc_textbox_text l_uc_textbox_text = null;
            const byte con_anzahl_versuche = 1;
            byte l_i;
            byte l_j;
            byte l_k;

            int l_position = 0;
            int l_zaehler = 0;
            //
            l_i = con_anzahl_versuche;
            //
            l_j = 1;
            // One check pass: a missing transfer object raises the stop flag with position 1.
            while (l_j == l_i)
            {
                ++l_position;
                if (l_uebergabe_elemente == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_j;
            }
            l_j = 0;
            //
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // With the stop flag set the build loop is skipped, and the caller receives null.
                l_i = 0;
            }
            //
            l_k = 1;
            // Build pass, executed once only when the checks passed.
            while (l_k == l_i)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen();
                //
                if (l_uebergabe_elemente.p_treenode != null)
                {
                    // A tree node on the transfer object takes precedence: its Name replaces the
                    // binding name in the control names, e.g. "lbl_" plus the node's Name.
                    l_lbl.Name = "lbl" + "_" + l_uebergabe_elemente.p_treenode.Name;
                }
                else
                {
                    l_lbl.Name = "lbl" + "_" + l_uebergabe_elemente.p_binding_variablenname;
                }
                l_lbl.Text = l_uebergabe_elemente.p_lbl_text;
                l_tooltip = null;
                l_tooltip = new System.Windows.Forms.ToolTip();
                // Each label gets its own ToolTip instance carrying the text from cls_texte.
                l_tooltip.SetToolTip(l_lbl, cls_texte.p_f_tooltip_text(l_uebergabe_elemente.p_tooltip_text));
                //
                l_uc_textbox_text = null;
                // The field is a uc_textbox_text from pr_f_uc_textbox_text_erstellen rather than a
                // plain TextBox.
                l_uc_textbox_text = pr_f_uc_textbox_text_erstellen();
                //
                if (l_uebergabe_elemente.p_treenode != null)
                {
                    // Uses the same choice as the label, so label and field names always share the
                    // same suffix.
                    l_uc_textbox_text.Name = "tb" + "_" + l_uebergabe_elemente.p_treenode.Name;
                }
                else
                {
                    l_uc_textbox_text.Name = "tb" + "_" + l_uebergabe_elemente.p_binding_variablenname;
                }
                //
                l_binding = null;
                // The binding comes from the builder specific to uc_textbox_text and is attached
                // to the control itself.
                l_binding = cls_binding.p_f_binding_erstellen_uc_textbox_text(l_uebergabe_elemente);
                if (l_binding != null)
                {
                    l_uc_textbox_text.DataBindings.Add(l_binding);
                }
                //TAG
                l_tag = null;
                // Tag binding data is filled only when a binding exists, as in the other pair
                // helpers.
                l_tag = pr_f_tag_erstellen(l_uebergabe_elemente);
                if (l_binding != null)
                {
                    l_tag.p_binding_objekt = l_uebergabe_elemente.p_binding_objekt;
                    l_tag.p_binding_variablenname = l_uebergabe_elemente.p_binding_variablenname;
                }
                // Label and field are cross-linked through their cls_tag objects, the label
                // pointing to this control through p_uc_textbox_text.
                l_uc_textbox_text.Tag = l_tag;
                ((cls_tag)l_uc_textbox_text.Tag).p_label = l_lbl;
                ((cls_tag)l_lbl.Tag).p_uc_textbox_text = l_uc_textbox_text;
                //
                try
                {
                    // Guarded placement: label to column 0, field to column 1 of p_row_zaehler.
                    ++l_zaehler;
                    l_flag = false;
                    //
                    l_uebergabe_elemente.p_tlp.Controls.Add(l_lbl, 0, l_uebergabe_elemente.p_row_zaehler);
                    l_uebergabe_elemente.p_tlp.Controls.Add(l_uc_textbox_text, 1, l_uebergabe_elemente.p_row_zaehler);
                    //
                    l_flag = true;
                }
                catch (System.Exception l_ex)
                {
                    // Failures while adding to the table are reported with l_zaehler 1 and set the
                    // shared stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }
                ++l_position;
                //
                if (!l_flag)
                {
                    // Position 2 reports the failed placement after the exception report above.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                //
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_k;
            }
            // The control is returned even if placing it failed; only the stop flag tells the
            // caller about the failure.
            l_k = 0;
            //
            l_tag = null;
            l_binding = null;
            l_lbl = null;
            l_tooltip = null;
            //
            return l_uc_textbox_text;
        }

        /// <summary>
        /// lbl, uc_textbox_zahl erstellen
        /// </summary>
        /// <param name="l_uebergabe_elemente"></param>
        /// <returns>uc_textbox_zahl</returns>
        private ns_bits_controls.uc_textbox_zahl pr_f_lbl_uc_textbox_zahl_erstellen(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            cls_tag l_tag = null;
            // Set only when cls_binding returns one for this numeric control.
            System.Windows.Forms.Binding l_binding;
            System.Windows.Forms.Label l_lbl = null;
            System.Windows.Forms.ToolTip l_tooltip = null;
            bool l_flag = false;
            // The numeric input control returned to the caller, or null when the stop flag skips
            // the build loop.
            ns_bits_controls.uc_textbox_zahl l_uc_textbox_zahl = null;
            const byte con_anzahl_versuche = 1;
            byte l_i;
            byte l_j;
            byte l_k;

            int l_position = 0;
            int l_zaehler = 0;
            //
            l_i = con_anzahl_versuche;
            //
            l_j = 1;
            // Check pass for the transfer object; it runs once.
            while (l_j == l_i)
            {
                ++l_position;
                if (l_uebergabe_elemente == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_j;
            }
            l_j = 0;
            //
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // A set stop flag prevents the build loop and the method returns null.
                l_i = 0;
            }
            //
            l_k = 1;
            // Build pass, run once after successful checks.
            while (l_k == l_i)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen();
                // Unlike the text variant, names here always use the binding name, with no tree
                // node choice.
                l_lbl.Name = "lbl" + "_" + l_uebergabe_elemente.p_binding_variablenname;
                l_lbl.Text = l_uebergabe_elemente.p_lbl_text;
                l_tooltip = null;
                l_tooltip = new System.Windows.Forms.ToolTip();
                l_tooltip.SetToolTip(l_lbl, cls_texte.p_f_tooltip_text(l_uebergabe_elemente.p_tooltip_text));
                //
                l_uc_textbox_zahl = null;
                // The numeric control is created before its decimal settings are applied.
                l_uc_textbox_zahl = pr_f_uc_textbox_zahl_erstellen();
                l_uc_textbox_zahl.Name = "tb" + "_" + l_uebergabe_elemente.p_binding_variablenname;
                // Maximum and minimum decimal places are copied from the transfer object before
                // the binding is attached, so the control already has them when the binding
                // starts.
                l_uc_textbox_zahl.p_anz_dezimalstellen_max = l_uebergabe_elemente.p_anz_dezimalstellen_max;
                l_uc_textbox_zahl.p_anz_dezimalstellen_min = l_uebergabe_elemente.p_anz_dezimalstellen_min;
                //BINDING
                l_binding = null;
                // The numeric binding goes onto the control's inner p_textbox_uebergabe, not onto
                // the control itself.
                l_binding = cls_binding.p_f_binding_erstellen_uc_textbox_zahl(l_uebergabe_elemente);
                if (l_binding != null)
                {
                    l_uc_textbox_zahl.p_textbox_uebergabe.DataBindings.Add(l_binding);
                    //
                    bool l_test = l_uc_textbox_zahl.p_textbox_uebergabe.DataBindings[0].IsBinding;
                }
                //TAG
                l_tag = null;
                // Binding object and name reach the tag only when a binding exists.
                l_tag = pr_f_tag_erstellen(l_uebergabe_elemente);
                if (l_binding != null)
                {
                    l_tag.p_binding_objekt = l_uebergabe_elemente.p_binding_objekt;
                    l_tag.p_binding_variablenname = l_uebergabe_elemente.p_binding_variablenname;
                }
                // Tag and label are cross-linked, the label pointing to this control through
                // p_uc_textbox_zahl.
                l_uc_textbox_zahl.Tag = l_tag;
                ((cls_tag)l_uc_textbox_zahl.Tag).p_label = l_lbl;
                ((cls_tag)l_lbl.Tag).p_uc_textbox_zahl = l_uc_textbox_zahl;
                //
                try
                {
                    // Guarded placement into columns 0 and 1 of the given row.
                    ++l_zaehler;
                    l_flag = false;
                    //
                    l_uebergabe_elemente.p_tlp.Controls.Add(l_lbl, 0, l_uebergabe_elemente.p_row_zaehler);
                    l_uebergabe_elemente.p_tlp.Controls.Add(l_uc_textbox_zahl, 1, l_uebergabe_elemente.p_row_zaehler);
                    //
                    l_flag = true;
                }
                catch (System.Exception l_ex)
                {
                    // An exception while adding sets the stop flag via cls_try.p_f_err with
                    // l_zaehler 1.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }
                ++l_position;
                //
                if (!l_flag)
                {
                    // Position 2 marks a failed placement; the break below then ends the build
                    // pass.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                //
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_k;
            }
            // The control is returned whether or not placing it succeeded.
            l_k = 0;
            //
            l_tag = null;
            l_binding = null;
            l_lbl = null;
            l_tooltip = null;
            //
            return l_uc_textbox_zahl;
        }

        /// <summary>
        /// lbl, uc_dtp erstellen
        /// </summary>
        /// <param name="l_uebergabe_elemente"></param>
        /// <returns>uc_dtp</returns>
        private ns_bits_controls.uc_dtp pr_f_lbl_uc_dtp_erstellen(cls_uebergabe_elemente l_uebergabe_elemente)
        {
            //Allgemeines
            cls_startwerte.p_v_default();
            //
            /// <summary>
            /// Itemvariablen
            /// </summary>
            cls_tag l_tag = null;
            // Set only when cls_binding returns a binding for the date control.
            System.Windows.Forms.Binding l_binding = null;
            System.Windows.Forms.Label l_lbl = null;
            System.Windows.Forms.ToolTip l_tooltip = null;
            bool l_flag = false;
            //als Rückgabe eines uc_dtp
            ns_bits_controls.uc_dtp l_uc_dtp = null;
            const byte con_anzahl_versuche = 1;
            byte l_i;
            byte l_j;
            byte l_k;

            int l_position = 0;
            // Counters for the error reports, as in the other pair helpers.
            int l_zaehler = 0;
            //
            l_i = con_anzahl_versuche;
            //
            l_j = 1;
            // Check pass for the transfer object; it runs once.
            while (l_j == l_i)
            {
                ++l_position;
                if (l_uebergabe_elemente == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_j;
            }
            l_j = 0;
            //
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // When stopped, l_i 0 skips the build loop and null is returned.
                l_i = 0;
            }
            //
            l_k = 1;
            // Build pass, run once after successful checks.
            while (l_k == l_i)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen();
                l_lbl.Name = "lbl" + "_" + l_uebergabe_elemente.p_binding_variablenname;
                l_lbl.Text = l_uebergabe_elemente.p_lbl_text;
                l_tooltip = null;
                l_tooltip = new System.Windows.Forms.ToolTip();
                // As with the other fields, the tooltip is attached to the label.
                l_tooltip.SetToolTip(l_lbl, cls_texte.p_f_tooltip_text(l_uebergabe_elemente.p_tooltip_text));
                //
                l_uc_dtp = null;
                l_uc_dtp = pr_f_uc_dtp_erstellen();
                // The date control uses the prefix "dtp_", e.g. "dtp_faelligkeitsdatum", while its
                // label keeps "lbl_".
                l_uc_dtp.Name = "dtp" + "_" + l_uebergabe_elemente.p_binding_variablenname;
                //BINDING
                l_binding = null;
                // The date binding is attached to the control itself, while the payment section
                // wires its handler to the inner p_textbox.
                l_binding = cls_binding.p_f_binding_erstellen_uc_dtp(l_uebergabe_elemente);
                if (l_binding != null)
                {
                    l_uc_dtp.DataBindings.Add(l_binding);
                }
                //TAG
                l_tag = null;
                // The binding data reaches the tag only when a binding was created.
                l_tag = pr_f_tag_erstellen(l_uebergabe_elemente);
                if (l_binding != null)
                {
                    l_tag.p_binding_objekt = l_uebergabe_elemente.p_binding_objekt;
                    l_tag.p_binding_variablenname = l_uebergabe_elemente.p_binding_variablenname;
                }
                // The label's tag gets p_uc_dtp, so code holding the label can find the date
                // control.
                l_uc_dtp.Tag = l_tag;
                ((cls_tag)l_uc_dtp.Tag).p_label = l_lbl;
                ((cls_tag)l_lbl.Tag).p_uc_dtp = l_uc_dtp;
                //
                try
                {
                    // Guarded placement into columns 0 and 1 of p_row_zaehler.
                    ++l_zaehler;
                    l_flag = false;
                    //
                    l_uebergabe_elemente.p_tlp.Controls.Add(l_lbl, 0, l_uebergabe_elemente.p_row_zaehler);
                    l_uebergabe_elemente.p_tlp.Controls.Add(l_uc_dtp, 1, l_uebergabe_elemente.p_row_zaehler);
                    //
                    l_flag = true;
                }
                catch (System.Exception l_ex)
                {
                    // Table exceptions set the stop flag through cls_try.p_f_err with counter 1.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }
                ++l_position;
                //
                if (!l_flag)
                {
                    // Position 2 reports the failed placement after any exception report.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_position));
                }
                //
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                ++l_k;
            }
            // The date control is returned after the locals are cleared, even if placing it
            // failed.
            l_k = 0;
            //
            l_tag = null;
            l_binding = null;
            l_lbl = null;
            l_tooltip = null;
            //
            return l_uc_dtp;
        }
        #endregion private Methoden
    }
    #endregion classes
}

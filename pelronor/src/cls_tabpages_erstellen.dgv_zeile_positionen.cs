/*
 * Builds the entry form for one invoice line inside pr_frm_dgv_zeile and ties every field to a
 * cls_BG_25_INVOICE_LINE object and its sub-objects. First it chooses which line object the form
 * edits, based on the work mode. In new mode it creates a fresh line. In edit mode it takes the
 * line held in the Tag of the single selected grid row. In database takeover the line is already
 * attached. It then sizes tlp_elemente and fills it from top to bottom, one row per field, with
 * l_tab_zaehler as the running row index. Each field is described by a cls_uebergabe_elemente,
 * turned into a label plus input control by a pr_f_lbl_..._erstellen helper, registered in one of
 * the form's control collections and, for quantity, price and discount fields, wired to handlers
 * in cls_frm_events. At the end, layout is resumed and run once.
 */
using FirebirdSql.Data.FirebirdClient;
using ns_bits_controls;
using s2industries.ZUGFeRD;
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
// ReSharper disable UnusedVariable

namespace pelronor
{
    internal partial class cls_tabpages_erstellen
    {
        /// <summary>
        /// Precondition: pr_frm_dgv_zeile and its p_frm_arbeit_modus are set before the call. Every
        /// row below reads pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE and its nested objects at the
        /// moment the row is built, so once the mode handling is done the line object must not be
        /// null. Otherwise building the first identifier row throws a NullReferenceException.
        /// </summary>
        private void pr_v_rechnung_erstellen_positionen()
        {

            // Called first, before the mode handling and before any control is created.
            cls_startwerte.p_v_default();


            // Keeps whichever line was attached before this call, so the mode handling below can
            // put it back.
            cls_BG_25_INVOICE_LINE l_invoice_line_backup = null;

            cls_uebergabe_elemente l_uebergabe_elemente = null;
            uc_textbox_zahl l_textbox_zahl = null;
            uc_textbox_text l_textbox_text = null;
            uc_cob_liste l_uc_cob_liste = null;
            uc_dtp l_uc_dtp = null;
            // Used only in edit mode, to find the grid whose selected row supplies the line.
            uc_dgv l_dgv = null;

            // type for local DataGridViewRow
            DataGridViewRow l_dataGridViewRow = null;
            GroupBox l_groupbox = null;
            TableLayoutPanel l_tlp_positionen_art = null;
            TabControl l_tabs = null;
            TabPage l_tabpage = null;
            TreeNode l_identifier_tag = null;


            PropertyInfo l_propertyInfo;
            Type l_objecttype;

            // Holds either the property name passed as p_binding_variablenname for direct
            // bindings, or the TreeNode name for the identifier rows, whose binding property is
            // always "identifier".
            string l_Variablenname = string.Empty;

            int l_anzahl_rows = 0;
            int l_row_zaehler = 0;
            // l_tab_zaehler is the current row in tlp_elemente and decides where each field lands;
            // l_row_zaehler only drives the row-style loop.
            int l_tab_zaehler = 0;

            l_invoice_line_backup = null;

            // Only a non-null line is kept, so l_invoice_line_backup is null exactly when nothing
            // was attached before the call.
            if (pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE != null)
                l_invoice_line_backup = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE;

            if (pr_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
            {
                // neue Rechnung
                pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE = null;
                // The constructor receives p_rechnung_02 of the owning invoice form, so the new
                // line belongs to the invoice currently being created.
                pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE = new cls_BG_25_INVOICE_LINE(pr_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_rechnung_02);
            }
            else if (pr_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
            {

                l_tabs = null;

                // Invoke runs the delegate on the thread that owns the invoice form and blocks
                // until it returns, so l_tabs is assigned before the next line runs; the active
                // tab page is fetched the same way below.
                pr_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke(new MethodInvoker(delegate { l_tabs = pr_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_f_tabcontrol(); }));
                l_tabpage = null;
                pr_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke(new MethodInvoker(delegate { l_tabpage = pr_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_f_aktuelle_tabpage(); }));
                l_dgv = null;
                // Looks for the uc_dgv on the active tab page; if none is found,
                // p_BG_25_INVOICE_LINE keeps the line that was attached before the call.
                l_dgv = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, l_tabpage, "");
                if (l_dgv != null)
                {
                    l_anzahl_rows = 0;
                    l_anzahl_rows = l_dgv.SelectedRows.Count;
                    // Editing needs exactly one selected row. With zero or several rows selected,
                    // the method returns here before any control has been added, and the form
                    // stays empty.
                    if (l_anzahl_rows != 1) return;
                    l_dataGridViewRow = null;
                    {
                        l_dataGridViewRow = l_dgv.SelectedRows[0];
                        // Each grid row carries its invoice line in Tag. The cast hands over the
                        // same object, not a copy, so the bindings created below refer to the
                        // object behind that grid row. A Tag of another type throws
                        // InvalidCastException; a null Tag leaves the line null.
                        pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE = (cls_BG_25_INVOICE_LINE)l_dataGridViewRow.Tag;
                    }
                }

            }
            else if (pr_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
            {

                // The takeover line is not created here; it has to be attached before this method
                // runs, and cls_meldungen.p_v_erreicht is called when it is not.
                if (pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE == null)
                {
                    cls_meldungen.p_v_erreicht();
                    pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE = l_invoice_line_backup;
                }
            }

            // In new mode, when a line was attached before the call, that earlier line replaces
            // the blank one created above. The rebuilt form then shows the values already entered
            // in that line.
            if (pr_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
            {
                // zurücksetzen für Fehlermeldungen
                if (l_invoice_line_backup != null)
                {
                    cls_meldungen.p_v_erreicht();
                    pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE = l_invoice_line_backup;
                }
            }


            // DoubleBuffered is a protected Control property, so it is set through reflection with
            // non-public instance binding. Double buffering reduces flicker while the many rows
            // below are added and laid out.
            l_objecttype = pr_frm_dgv_zeile.tlp_elemente.GetType();
            l_propertyInfo = l_objecttype.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            l_propertyInfo.SetValue(pr_frm_dgv_zeile.tlp_elemente, true, null);

            // Same double-buffering switch for the panel that hosts the table.
            l_objecttype = pr_frm_dgv_zeile.panel1.GetType();

            l_propertyInfo = l_objecttype.GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            l_propertyInfo.SetValue(pr_frm_dgv_zeile.panel1, true, null);


            // ColumnStyles are matched to columns by index, so this percent style applies to the
            // first column that has no style yet.
            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));





            // wenn hier aktualisiert wird bitte auch in frm_dgv_zeile aktualisieren! (nach pr_v_rechnungsinformationen)
            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";
            // 29 rows in total. Rows 0 to 27 take the heading, the radio group and the 26 field
            // rows in the order below (l_tab_zaehler reaches 27 on the country row). Row 28 stays
            // empty to take the leftover height. Adding or removing a field means changing this
            // number and the matching count in frm_dgv_zeile.
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 29;
            // The loop starts at 1, so it adds 28 auto-size styles, one each for rows 0 to 27. The
            // percent style added after it becomes the 29th style, for the empty filler row 28.
            for (l_row_zaehler = 1; l_row_zaehler < pr_frm_dgv_zeile.tlp_elemente.RowCount; l_row_zaehler++)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            l_row_zaehler = 0;
            pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));


            l_tab_zaehler = 0;
            // Row 0 holds the section heading "Positionen"; the counter then moves to row 1 for
            // the Standard/Erweitert choice.
            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Positionen", l_tab_zaehler);
            // GrowAndShrink lets the table fit its content in both directions as rows are added,
            // hidden or shown.
            pr_frm_dgv_zeile.tlp_elemente.AutoSize = true;
            pr_frm_dgv_zeile.tlp_elemente.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            l_tab_zaehler = l_tab_zaehler + 1;
            // A GroupBox reserves room at its top according to its font height, so the empty text
            // and the 2-point font keep the frame around the two radio buttons thin.
            l_groupbox = new GroupBox()
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,

                Dock = DockStyle.Fill,
                Text = string.Empty,
                Margin = new Padding(1, 0, 1, 0),
                Padding = new Padding(0),
                Font = new Font("Microsoft Sans Serif", 2, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)))
            };
            // The inner table has no margin or padding, so it sits flush inside the group box.
            l_tlp_positionen_art = new TableLayoutPanel()
            {
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Dock = DockStyle.Fill,
                Margin = new Padding(),
                Padding = new Padding(0),
                ColumnCount = 2


            };
            // The default ColumnStyle is auto-size. Standard takes its natural width, and
            // Erweitert sits in the 100-percent column that takes the rest.
            l_tlp_positionen_art.ColumnStyles.Add(new ColumnStyle());
            l_tlp_positionen_art.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            l_tlp_positionen_art.RowCount = 1;
            // One auto-size row is enough, since both buttons sit side by side in row 0.
            l_tlp_positionen_art.RowStyles.Add(new RowStyle());
            l_groupbox.Controls.Add(l_tlp_positionen_art);

            // Both buttons share one container, so WinForms keeps them mutually exclusive. Each
            // copies the font of tlp_elemente so it matches the field labels. Neither is checked
            // here, so their CheckedChanged handlers run only when a button is checked later.
            pr_frm_dgv_zeile.p_rb_standard = new RadioButton() { Text = "Standard", Dock = DockStyle.Fill, Margin = new Padding(3, 1, 3, 1), Padding = new Padding(0), Font = pr_frm_dgv_zeile.tlp_elemente.Font };
            // Listing the button in p_liste_aller_radio_buttons keeps it reachable through the
            // form after this method's locals are cleared.
            pr_frm_dgv_zeile.p_liste_aller_radio_buttons.Add(pr_frm_dgv_zeile.p_rb_standard);
            pr_frm_dgv_zeile.p_rb_standard.CheckedChanged += pr_frm_dgv_zeile.p_v_rb_checked_changed_positionen_standard;
            pr_frm_dgv_zeile.p_rb_erweitert = new RadioButton() { Text = "Erweitert", Dock = DockStyle.Fill, Margin = new Padding(3, 1, 3, 1), Padding = new Padding(0), Font = pr_frm_dgv_zeile.tlp_elemente.Font };
            pr_frm_dgv_zeile.p_liste_aller_radio_buttons.Add(pr_frm_dgv_zeile.p_rb_erweitert);
            pr_frm_dgv_zeile.p_rb_erweitert.CheckedChanged += pr_frm_dgv_zeile.p_v_rb_checked_changed_positionen_erweitert;
            // Column 0 holds Standard and column 1 holds Erweitert, in the single row of the inner
            // table.
            l_tlp_positionen_art.Controls.Add(pr_frm_dgv_zeile.p_rb_standard, 0, 0);
            l_tlp_positionen_art.Controls.Add(pr_frm_dgv_zeile.p_rb_erweitert, 1, 0);


            // The group box goes into row 1 of tlp_elemente and spans both columns, so it is not
            // squeezed into the label column.
            pr_frm_dgv_zeile.tlp_elemente.Controls.Add(l_groupbox, 0, l_tab_zaehler);
            pr_frm_dgv_zeile.tlp_elemente.SetColumnSpan(l_groupbox, 2);
            pr_frm_dgv_zeile.p_liste_aller_groupbox.Add(l_groupbox);
            l_tab_zaehler = l_tab_zaehler + 1;

            l_Variablenname = string.Empty;
            l_Variablenname = "ebene";
            l_uebergabe_elemente = null;
            // Row 2, "ebene", has no binding object (p_binding_objekt is null) and passes 0 as the
            // maximum number of decimals.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = null,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Ebene" + " *",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = 0
            };
            // Writes the field name into cls_statics.p_eigenschaften.p_dummy. Nothing in this
            // method reads it back, and most of the following fields repeat the same pattern.
            cls_statics.p_eigenschaften.p_dummy = "ebene";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            // p_v_add registers the control in the form's dictionary of number textboxes. The flag
            // true is passed for every registration in this method.
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            // The value is fixed to "1", and the textbox and its label are both hidden. The row
            // exists in the form's collections, but the user never sees or edits it.
            l_textbox_zahl.Text = "1";
            // The label is reached through the cls_tag that the factory stores in the control's
            // Tag; the cast requires Tag to hold a cls_tag.
            l_textbox_zahl.Visible = false;
            ((cls_tag)l_textbox_zahl.Tag).p_label.Visible = false;

            l_tab_zaehler = l_tab_zaehler + 1;

            l_Variablenname = string.Empty;
            l_Variablenname = "line_identifier";
            l_uebergabe_elemente = null;
            // Identifier rows bind to the nested identifier object itself, with the property name
            // "identifier". The field name goes into the Name of a new TreeNode rather than into
            // p_binding_variablenname. These rows set no p_dummy.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.line_identifier,
                p_binding_variablenname = "identifier",
                p_treenode = new TreeNode()
                {
                    Name = l_Variablenname
                },
                p_lbl_text = "Pos" + " *",
                p_row_zaehler = l_tab_zaehler
            };
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            l_Variablenname = string.Empty;
            l_Variablenname = "sellers_identifier";
            l_uebergabe_elemente = null;
            // Row 4 is the seller's article number, bound to the identifier object under
            // BG_31_INVOICE_LINE_ITEM_INFORMATION. Its label has no asterisk, so it is not marked
            // mandatory.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier,
                p_binding_variablenname = "identifier",
                p_treenode = new TreeNode()
                {
                    Name = l_Variablenname
                },
                p_lbl_text = "ArtikelNr",
                p_row_zaehler = l_tab_zaehler
            };
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            l_Variablenname = string.Empty;
            l_Variablenname = "name";
            l_uebergabe_elemente = null;
            // Row 5 binds directly to BG_31_INVOICE_LINE_ITEM_INFORMATION through the property
            // name "name", unlike the identifier rows that bind one level deeper.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Bezeichnung" + " *",
                p_row_zaehler = l_tab_zaehler
            };
            cls_statics.p_eigenschaften.p_dummy = "name";
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            l_Variablenname = string.Empty;
            l_Variablenname = "description";
            l_uebergabe_elemente = null;
            // Row 6, the item description, binds to the same item information object as the name.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Beschreibung",
                p_row_zaehler = l_tab_zaehler
            };
            cls_statics.p_eigenschaften.p_dummy = "description";
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            // invoiced quantity
            l_Variablenname = string.Empty;
            l_Variablenname = "quantity";
            l_uebergabe_elemente = null;
            // Row 7, the quantity, binds to the line itself. -1 is passed as the maximum number of
            // decimals for the quantity and for all price and discount fields below. The VAT rate
            // gets 2, and the net total gets 2 as both minimum and maximum.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Menge" + " *",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = -1
            };
            cls_statics.p_eigenschaften.p_dummy = "quantity";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            // TextChanged and VisibleChanged share one handler, so it runs both when the quantity
            // is edited and when the field is shown or hidden. The handlers are attached only
            // after the factory built the control, so whatever the factory did to the text did not
            // reach them.
            l_textbox_zahl.TextChanged += cls_frm_events.p_v_uc_textbox_zahl_changed_quantity;
            l_textbox_zahl.VisibleChanged += cls_frm_events.p_v_uc_textbox_zahl_changed_quantity;
            l_textbox_zahl.KeyDown += cls_frm_events.p_v_uc_textbox_key_down_quantity;
            l_textbox_zahl.KeyUp += cls_frm_events.p_v_uc_textbox_key_up_quantity;

            l_tab_zaehler = l_tab_zaehler + 1;

            //QuantityCodes
            l_Variablenname = "quantity_unit_of_measure_code";
            l_uebergabe_elemente = null;
            // Combo-list rows also pass the form, the enum type that supplies the list entries
            // (QuantityCodes here) and p_bg_name, the class name of the bound object. The same
            // name is handed to p_v_add below.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_form = pr_frm_dgv_zeile,
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE,
                p_binding_variablenname = l_Variablenname,
                p_enum_typ = typeof(QuantityCodes),
                p_lbl_text = "Einheit *",
                p_row_zaehler = l_tab_zaehler,
                p_bg_name = "cls_BG_25_INVOICE_LINE"
            };
            cls_statics.p_eigenschaften.p_dummy = "quantity_unit_of_measure_code";
            l_uc_cob_liste = null;
            // textbox oben einlesen
            l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_uebergabe_elemente);

            // List controls are registered together with their group class name, so controls bound
            // to different objects can be told apart in p_liste_aller_uc_cob_liste.
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, "cls_BG_25_INVOICE_LINE", true);

            // Limits the dropdown to 8 visible entries; the tax type list further down uses 6.
            l_uc_cob_liste.p_max_anz_angezeite_items = 8;
            // The textbox is filled from the model after creation; quantity_unit_of_measure_code
            // is assigned to Text as it stands.
            l_uc_cob_liste.p_textbox.Text = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.quantity_unit_of_measure_code;
            l_tab_zaehler = l_tab_zaehler + 1;


            // net_price
            l_Variablenname = string.Empty;
            l_Variablenname = "net_price";
            l_uebergabe_elemente = null;
            // Row 9, the net unit price, binds to BG_29_INVOICE_LINE_PRICE_DETAILS, which the
            // discount, list price and base quantity rows below share.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Preis pro Einheit netto *",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = -1
            };
            cls_statics.p_eigenschaften.p_dummy = "net_price";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            // Same pattern as the quantity: text and visibility changes go to one handler, and key
            // down and key up are handled separately.
            l_textbox_zahl.TextChanged += cls_frm_events.p_v_uc_textbox_text_changed_net_price;
            l_textbox_zahl.VisibleChanged += cls_frm_events.p_v_uc_textbox_text_changed_net_price;
            l_textbox_zahl.KeyUp += cls_frm_events.p_v_uc_textbox_key_up_net_price;
            l_textbox_zahl.KeyDown += cls_frm_events.p_v_uc_textbox_key_down_net_price;
            l_tab_zaehler = l_tab_zaehler + 1;

            // line_vat_category_code (inzwischen item_vat_category_code)
            //TaxCategoryCodes
            l_Variablenname = string.Empty;
            l_Variablenname = "item_vat_category_code";
            l_uebergabe_elemente = null;
            // Row 10 binds the category code to BG_30_INVOICE_LINE_VAT_INFORMATION, with
            // TaxCategoryCodes as the source of the list entries.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_form = pr_frm_dgv_zeile,
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION,
                p_binding_variablenname = l_Variablenname,
                p_enum_typ = typeof(TaxCategoryCodes),
                p_lbl_text = "Steuerkategorie" + " *",
                p_row_zaehler = l_tab_zaehler,
                p_bg_name = "cls_BG_30_INVOICE_LINE_VAT_INFORMATION"
            };
            cls_statics.p_eigenschaften.p_dummy = "item_vat_category_code";
            l_uc_cob_liste = null;
            // textbox oben einlesen
            l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, "cls_BG_30_INVOICE_LINE_VAT_INFORMATION", true);

            l_uc_cob_liste.p_max_anz_angezeite_items = 8;
            // Fills the textbox from the model's string code before the change handler is
            // attached.
            l_uc_cob_liste.p_textbox.Text = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code;
            // Subscribed only after the textbox was filled, so loading the current value does not
            // raise the handler; only later edits do.
            l_uc_cob_liste.p_textbox.TextChanged += cls_frm_events.p_v_uc_cob_liste_vat_category_code_text_changed;
            l_tab_zaehler = l_tab_zaehler + 1;

            // MwSt invoice_line_vat_rate
            l_Variablenname = string.Empty;
            l_Variablenname = "item_vat_rate";
            l_uebergabe_elemente = null;
            // Row 11, the VAT rate in percent, shares the VAT information object with the category
            // and allows at most 2 decimals.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "MwSt" + " %",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = 2
            };
            cls_statics.p_eigenschaften.p_dummy = "item_vat_rate";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            l_tab_zaehler = l_tab_zaehler + 1;


            //TaxTypes
            l_Variablenname = string.Empty;
            l_Variablenname = "zgf_tax_type_code";
            l_uebergabe_elemente = null;
            // Row 12 uses TaxTypes as its list. p_binding_variablenname is zgf_tax_type_code,
            // while the text shown comes from bits_zgf_tax_type_code_en.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_form = pr_frm_dgv_zeile,
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION,
                p_binding_variablenname = l_Variablenname,
                p_enum_typ = typeof(TaxTypes),
                p_lbl_text = "Steuerart",
                p_row_zaehler = l_tab_zaehler,
                p_bg_name = "cls_BG_30_INVOICE_LINE_VAT_INFORMATION"
            };
            cls_statics.p_eigenschaften.p_dummy = "zgf_tax_type_code";
            l_uc_cob_liste = null;
            // textbox oben einlesen
            l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, "cls_BG_30_INVOICE_LINE_VAT_INFORMATION", true);

            l_uc_cob_liste.p_max_anz_angezeite_items = 6;
            // bits_zgf_tax_type_code_en holds a TaxTypes value, and Enum.GetName turns it into the
            // member name shown in the textbox. GetName returns null for a value that is not a
            // defined member.
            l_uc_cob_liste.p_textbox.Text = Enum.GetName(typeof(TaxTypes), pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_zgf_tax_type_code_en);
            l_tab_zaehler = l_tab_zaehler + 1;

            // line_net_amount Gesamtpreis netto invoice_line_line_total_amount
            l_Variablenname = string.Empty;
            l_Variablenname = "line_net_amount";
            l_uebergabe_elemente = null;
            // Row 13, the line net total, binds to the line itself with 2 as both the minimum and
            // the maximum number of decimals.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Gesamtpreis" + " netto *",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = 2,
                p_anz_dezimalstellen_min = 2
            };
            cls_statics.p_eigenschaften.p_dummy = "line_net_amount";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            // Disabled, so the total is shown and registered like the other fields but cannot be
            // typed into here.
            l_textbox_zahl.Enabled = false;
            l_tab_zaehler = l_tab_zaehler + 1;

            // line_note
            l_Variablenname = string.Empty;
            l_Variablenname = "line_note";
            l_uebergabe_elemente = null;
            // Row 14, the free-text note, binds directly to the line.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Bemerkung",
                p_row_zaehler = l_tab_zaehler
            };
            cls_statics.p_eigenschaften.p_dummy = "line_note";
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            // line_object_identifier
            l_Variablenname = string.Empty;
            l_Variablenname = "line_object_identifier";
            l_uebergabe_elemente = null;
            // Row 15 follows the identifier pattern, bound to the line_object_identifier object,
            // with the field name in the TreeNode.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.line_object_identifier,
                p_binding_variablenname = "identifier",
                p_treenode = new TreeNode()
                {
                    Name = l_Variablenname
                },
                p_lbl_text = "Objektkennung",
                p_row_zaehler = l_tab_zaehler
            };
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            // referenced_purch_order_line_ref
            l_Variablenname = string.Empty;
            l_Variablenname = "referenced_purch_order_line_ref";
            l_uebergabe_elemente = null;
            // Row 16, the order line reference, is a plain text field on the line.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Auftragspositionsnr.",
                p_row_zaehler = l_tab_zaehler
            };
            cls_statics.p_eigenschaften.p_dummy = "referenced_purch_order_line_ref";
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            // buyer_accounting_reference
            l_Variablenname = string.Empty;
            l_Variablenname = "buyer_accounting_reference";
            l_uebergabe_elemente = null;
            // Row 17, the buyer's accounting reference, is a plain text field on the line.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Kontierungshinweis",
                p_row_zaehler = l_tab_zaehler
            };
            cls_statics.p_eigenschaften.p_dummy = "buyer_accounting_reference";
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            // start_date
            l_Variablenname = string.Empty;
            l_Variablenname = "start_date";
            l_uebergabe_elemente = null;
            // Rows 18 and 19 are date pickers built by pr_f_lbl_uc_dtp_erstellen. Both bind to
            // BG_26_INVOICE_LINE_PERIOD, so start and end share one period object.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Rechnungszeitraum Beginn",
                p_row_zaehler = l_tab_zaehler
            };
            cls_statics.p_eigenschaften.p_dummy = "start_date";
            l_uc_dtp = null;
            l_uc_dtp = pr_f_lbl_uc_dtp_erstellen(l_uebergabe_elemente);

            // Date pickers go into their own collection, p_dic_aller_uc_dtp, separate from the
            // textboxes.
            pr_frm_dgv_zeile.p_dic_aller_uc_dtp.p_v_add(l_uc_dtp, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            // end_date
            l_Variablenname = string.Empty;
            l_Variablenname = "end_date";
            l_uebergabe_elemente = null;
            // The end date binds the same period object as the start date, through the property
            // end_date.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Rechnungszeitraum Ende",
                p_row_zaehler = l_tab_zaehler
            };
            cls_statics.p_eigenschaften.p_dummy = "end_date";
            l_uc_dtp = null;
            l_uc_dtp = pr_f_lbl_uc_dtp_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_dtp.p_v_add(l_uc_dtp, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            // bits_price_discount_percent
            l_Variablenname = string.Empty;
            l_Variablenname = "bits_price_discount_percent";
            l_uebergabe_elemente = null;
            // Row 20 is the discount as a percentage. It and the discount amount in row 21 bind
            // the same price details object but have separate handlers.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Rabatt" + " " + "netto %",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = -1
            };
            cls_statics.p_eigenschaften.p_dummy = "bits_price_discount_percent";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            // The percent field gets its own four handlers, attached in the same order as the net
            // price handlers.
            l_textbox_zahl.TextChanged += cls_frm_events.p_v_uc_textbox_text_changed_price_discount_percent;
            l_textbox_zahl.VisibleChanged += cls_frm_events.p_v_uc_textbox_text_changed_price_discount_percent;
            l_textbox_zahl.KeyDown += cls_frm_events.p_v_uc_textbox_key_down_price_discount_percent;
            l_textbox_zahl.KeyUp += cls_frm_events.p_v_uc_textbox_key_up_price_discount_percent;

            l_tab_zaehler = l_tab_zaehler + 1;

            // price_discount
            l_Variablenname = string.Empty;
            l_Variablenname = "price_discount";
            l_uebergabe_elemente = null;
            // Row 21 is the discount as an amount, on the same price details object as the
            // percentage.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Rabatt" + " " + "netto Betrag",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = -1
            };
            cls_statics.p_eigenschaften.p_dummy = "price_discount";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            l_textbox_zahl.TextChanged += cls_frm_events.p_v_uc_textbox_text_changed_price_discount;
            l_textbox_zahl.VisibleChanged += cls_frm_events.p_v_uc_textbox_text_changed_price_discount;
            l_textbox_zahl.KeyDown += cls_frm_events.p_v_uc_textbox_key_down_price_discount;
            l_textbox_zahl.KeyUp += cls_frm_events.p_v_uc_textbox_key_up_price_discount;

            l_tab_zaehler = l_tab_zaehler + 1;


            // gross_price
            l_Variablenname = string.Empty;
            l_Variablenname = "gross_price";
            l_uebergabe_elemente = null;
            // Row 22 is the list price. Its label says "Listenpreis netto", although the bound
            // property is gross_price.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Listenpreis netto",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = -1
            };
            cls_statics.p_eigenschaften.p_dummy = "gross_price";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            // Text and visibility changes of the list price share one handler, as with the other
            // price fields.
            l_textbox_zahl.TextChanged += cls_frm_events.p_v_uc_textbox_text_changed_gross_price;
            l_textbox_zahl.VisibleChanged += cls_frm_events.p_v_uc_textbox_text_changed_gross_price;
            l_textbox_zahl.KeyDown += cls_frm_events.p_v_uc_textbox_key_down_gross_price;
            l_textbox_zahl.KeyUp += cls_frm_events.p_v_uc_textbox_key_up_gross_price;

            l_tab_zaehler = l_tab_zaehler + 1;

            // price_base_quantity
            l_Variablenname = string.Empty;
            l_Variablenname = "price_base_quantity";
            l_uebergabe_elemente = null;
            // Row 23 is the base quantity that the price refers to, on the price details object.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS,
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Anzahl der Einheit",
                p_row_zaehler = l_tab_zaehler,
                p_anz_dezimalstellen_max = -1
            };
            cls_statics.p_eigenschaften.p_dummy = "price_base_quantity";
            l_textbox_zahl = null;
            l_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(l_textbox_zahl, true);

            l_textbox_zahl.TextChanged += cls_frm_events.p_v_uc_textbox_text_changed_price_base_quantity;
            l_textbox_zahl.VisibleChanged += cls_frm_events.p_v_uc_textbox_text_changed_price_base_quantity;
            l_textbox_zahl.KeyDown += cls_frm_events.p_v_uc_textbox_key_down_price_base_quantity;
            l_textbox_zahl.KeyUp += cls_frm_events.p_v_uc_textbox_key_up_price_base_quantity;

            l_tab_zaehler = l_tab_zaehler + 1;

            // price_base_quant_unit_meas_code
            l_Variablenname = "price_base_quant_unit_meas_code";
            l_uebergabe_elemente = null;
            // Row 24 is the unit of the base quantity. It uses QuantityCodes like the line unit
            // but binds to the price details object, with p_bg_name set to match.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_form = pr_frm_dgv_zeile,
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS,
                p_enum_typ = typeof(QuantityCodes),
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Maßeinheit",
                p_row_zaehler = l_tab_zaehler,
                p_bg_name = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS"
            };
            cls_statics.p_eigenschaften.p_dummy = "price_base_quant_unit_meas_code";
            l_uc_cob_liste = null;
            // textbox oben einlesen
            l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, "cls_BG_29_INVOICE_LINE_PRICE_DETAILS", true);

            l_uc_cob_liste.p_max_anz_angezeite_items = 8;
            // Fills the textbox from the model's base unit code after the list control is built.
            l_uc_cob_liste.p_textbox.Text = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quant_unit_meas_code;
            l_tab_zaehler = l_tab_zaehler + 1;


            // Artikelnr. des Käufers (EN16931-ID=BT-X-571)
            l_Variablenname = string.Empty;
            l_Variablenname = "buyers_identifier";
            l_uebergabe_elemente = null;
            // Row 25, the buyer's article number, uses the identifier pattern on buyers_identifier
            // under the item information.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.buyers_identifier,
                p_binding_variablenname = "identifier",
                p_treenode = new TreeNode()
                {
                    Name = l_Variablenname
                },
                p_lbl_text = "Artikelnr. des Käufers",
                p_row_zaehler = l_tab_zaehler
            };
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);

            l_tab_zaehler = l_tab_zaehler + 1;

            // standard_identifier Kennung (EN16931-ID=BT-X-575)
            l_Variablenname = string.Empty;
            l_Variablenname = "standard_identifier";
            l_uebergabe_elemente = null;
            // Row 26 uses the identifier pattern on standard_identifier under the item
            // information.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier,
                p_binding_variablenname = "identifier",
                p_treenode = new TreeNode()
                {
                    Name = l_Variablenname
                },
                p_lbl_text = "Kennung",
                p_row_zaehler = l_tab_zaehler
            };
            l_textbox_text = null;
            l_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(l_textbox_text, true);


            l_tab_zaehler = l_tab_zaehler + 1;

            // Herkunftsland (EN16931-ID=BT-X-576)

            l_Variablenname = "country_of_origin";
            l_uebergabe_elemente = null;
            // Row 27 is the last field row and the highest index l_tab_zaehler reaches.
            // CountryCodes supplies the list entries, and the row binds to the item information
            // object.
            l_uebergabe_elemente = new cls_uebergabe_elemente
            {
                p_form = pr_frm_dgv_zeile,
                p_tlp = pr_frm_dgv_zeile.tlp_elemente,
                p_binding_objekt = pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION,
                p_enum_typ = typeof(CountryCodes),
                p_binding_variablenname = l_Variablenname,
                p_lbl_text = "Herkunftsland",
                p_row_zaehler = l_tab_zaehler,
                p_bg_name = "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION"
            };
            cls_statics.p_eigenschaften.p_dummy = "country_of_origin";
            l_uc_cob_liste = null;
            // textbox oben einlesen
            l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_uebergabe_elemente);

            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION", true);

            l_uc_cob_liste.p_max_anz_angezeite_items = 8;
            // Read from the bound object as the other lists are; a new line without a stored
            // country falls back to the name of CountryCodes.DE.
            l_uc_cob_liste.p_textbox.Text = Convert.ToString(pr_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.country_of_origin);
            if (pr_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu && string.IsNullOrEmpty(l_uc_cob_liste.p_textbox.Text))
                l_uc_cob_liste.p_textbox.Text = Enum.GetName(typeof(CountryCodes), CountryCodes.DE);


            // Labels ending in " *" mark mandatory fields, and the status line explains the mark.
            pr_frm_dgv_zeile.p_lbl_statuszeile.Text = "* Pflichtfeld";
            // ResumeLayout(false) resumes layout logic without an immediate pass. PerformLayout
            // then lays out all the rows added above in one pass.
            pr_frm_dgv_zeile.ResumeLayout(false);
            pr_frm_dgv_zeile.PerformLayout();






            // Clears the locals. The controls stay reachable through the form, its table and its
            // collections.
            l_invoice_line_backup = null;
            l_uebergabe_elemente = null;
            l_textbox_zahl = null;
            l_textbox_text = null;
            l_uc_cob_liste = null;
            l_uc_dtp = null;
            l_dgv = null;

            // type for local DataGridViewRow
            l_dataGridViewRow = null;
            l_groupbox = null;
            l_tlp_positionen_art = null;
            l_tabs = null;
            l_tabpage = null;
            l_identifier_tag = null;
        }

    }
}

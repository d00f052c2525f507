/*
 * Builds the Windows Forms tab pages that the tree nodes of the invoice form stand for: a header
 * page with invoice data and references, two grid pages for supporting documents and invoice
 * notes, and four pages for seller, buyer and their contacts. Every builder follows one pattern:
 * it calls cls_startwerte.p_v_default, checks its tree node, runs a single-pass block that breaks
 * out as soon as the shared stop flag cls_statics.p_eigenschaften.p_stop is set by
 * cls_stop.p_f_err, and then returns the page or null. The input controls are bound by property
 * name to the invoice object held by pr_frm_rechnung_erstellen_03 and are registered in that
 * form's control collections. A finished page and its panel are written back into the node's
 * cls_tn_tp_tag, so the node and its page stay linked. The party pages hand the work to the shared
 * company and contact builders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using s2industries.ZUGFeRD;
using ns_bits_controls;

namespace pelronor
{
    internal partial class cls_tabpages_erstellen
    {
        /// <summary>
        /// Builds the header page as one label/input table: a heading in row 0, four required
        /// header fields, then references and delivery data, each with a business-term code as
        /// tooltip. Returns null when a check fails, because l_tabpage is only assigned after every
        /// check has passed.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_00_INVOICE(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_ue = null;

            uc_textbox_text l_uc_text_box = null;

            uc_cob_liste l_uc_cob_liste = null;
            uc_dtp l_uc_dtp = null;

            cls_tn_tp_tag    l_tn_tp_tag        = null;
            TableLayoutPanel l_TableLayoutPanel = null;
            string           l_tabpage_name     = null;
            TabPage          l_tabpage          = null;
            int              l_row_zaehler      = 0;
            // Step counter: it is raised before each check and passed as text to cls_stop.p_f_err,
            // so the report names the failing check. For example, a null node reports "1", a null
            // Tag reports "2" and an empty page name reports "3".
            int              i_s                = 0;

            l_tabpage = null;
            int i_case = 0;
            // This loop body always ends in a break, so it runs exactly once; it gives the
            // parameter check a block that it can leave early.
            for (;;)
            {
                i_s++;
                // Parameter prüfen
                if (l_treenode == null)
                {
                    // The result of p_f_err becomes the shared stop flag, and the next line tests
                    // that flag. Because the flag is static, a stop set here stays visible to
                    // later code.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                break;
            }
            // i_case is 1 only when no check has stopped, so the build loop below is skipped
            // entirely for a missing node.
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0; else i_case = 1;

            // This loop also ends in a break on every path, so it runs at most once; each failed
            // check leaves it early and goes straight to the layout and cleanup code after it.
            while (i_case == 1) // nur einmal
            {
                l_tn_tp_tag = null;
                l_tabpage_name = string.Empty;

                // The comparison uses the exact type, so only a Tag whose type is exactly
                // cls_tn_tp_tag provides a page name. Any other Tag leaves the name empty, and the
                // check for step 3 then stops.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                i_s++;
                // Parameter prüfen
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                i_s++;
                // Parameter prüfen
                if (string.IsNullOrEmpty(l_tabpage_name))
                {
                    // An empty name stops the build, so every page and its panel get a non-empty
                    // name.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }


                // Schritt 1: TabPage erstellen und mit einem TableLayoutPanel füllen, die beiden werden in l_tn_tp_tag abgelegt
                #region l_tabpage anlegen
                l_tabpage = null;
                l_tabpage = new System.Windows.Forms.TabPage();
                #endregion
                #region l_TableLayoutPanel anlegen
                l_TableLayoutPanel = null;
                // The panel is created under the page name and docked to the top, so the rows grow
                // from the top edge instead of stretching over the whole page.
                l_TableLayoutPanel = pr_f_tlp_erstellen(l_tabpage_name, null, DockStyle.Top);
                #endregion

                // On this page the panel is passed with the page to pr_v_tlp_in_panel, while the
                // grid pages below add their panel straight to the page's Controls.
                pr_v_tlp_in_panel(l_tabpage, l_TableLayoutPanel, DockStyle.Top);

                l_tabpage.Name = l_tabpage_name;
                // Column 0 sizes itself to the widest label, and column 1 takes the rest of the
                // width for the inputs.
                l_TableLayoutPanel.ColumnCount = 2;
                l_TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                l_TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

                // 13 rows: the loop adds 12 auto-sized rows (i = 1 to 12), and the last row takes
                // 100 % of the remaining height. Heading in row 0 and eleven fields in rows 1 to
                // 11 leave row 12 as the empty filler at the bottom.
                l_TableLayoutPanel.RowCount = 13;  // anzahl der Zeilen für die Datenfelder
                for (int i = 1; i < l_TableLayoutPanel.RowCount; i++)  // die Datenfelder bekommen die gleiche Größe
                {
                    l_TableLayoutPanel.RowStyles.Add(new RowStyle());
                } // Zeilen Tabpage anlegen (dieses Bsp mit einer Zeile-Elemente)
                l_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F)); // letztes neues Element ist immer 100%ig, so gibt es auch einen leeren Bereich

                // The row counter is raised after every field, so each field takes the next row:
                // invoice number 1, date 2, type 3, currency 4, and the references from 5 up to
                // the delivery date in 11.
                l_row_zaehler = 0;

                #region Interne Eingaben
                pr_f_tabpage_ueberschrift(l_TableLayoutPanel, "Rechnung", l_row_zaehler);

                l_row_zaehler++;

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                // The number is bound to the invoice_number sub-object. nameof yields only the
                // last member name, so the property name passed here is "identifier".
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_number;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_number.identifier);
                l_ue.p_lbl_text = "Rechnungsnr. *";
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_tooltip_text = "BT-1";
                l_uc_text_box = pr_f_lbl_uc_textbox_text_erstellen(l_ue);
                // Each created control is registered in the form's collection for its control
                // type, text boxes here and date pickers and combo lists below.
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text_box, true);

                l_row_zaehler++;

                // The issue date is set to today's date, as a short date string in the current
                // culture, before the picker is bound. Every time this page is built it overwrites
                // any earlier value.
                pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_issue_date = System.DateTime.Now.ToShortDateString();
                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_issue_date);
                l_ue.p_lbl_text = "Rechnungsdatum *";
                cls_statics.p_eigenschaften.p_dummy = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_issue_date);
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_tooltip_text = "BT-2";
                l_uc_dtp = pr_f_lbl_uc_dtp_erstellen(l_ue);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_dtp.p_v_add(l_uc_dtp, true);

                l_row_zaehler++;

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                // Combo-list rows also pass the form, the enum that supplies the choices and the
                // group name cls_BG_00_INVOICE. That group name is also the key under which the
                // list is registered.
                l_ue.p_form = pr_frm_rechnung_erstellen_03;
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_ue.p_enum_typ = typeof(InvoiceType);
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_type_code);
                l_ue.p_lbl_text = "Rechnungstyp *";
                cls_statics.p_eigenschaften.p_dummy = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_type_code);
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_bg_name = typeof(cls_BG_00_INVOICE).Name;
                l_ue.p_tooltip_text = "BT-3";
                l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_ue);
                pr_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, typeof(cls_BG_00_INVOICE).Name, true);
                // Enum.GetName returns the member name "Invoice", so a new invoice starts with
                // that type already filled into the combo's text box.
                l_uc_cob_liste.p_textbox.Text = Enum.GetName(typeof(InvoiceType), InvoiceType.Invoice);


                l_row_zaehler++;

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_form = pr_frm_rechnung_erstellen_03;
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_ue.p_enum_typ = typeof(CurrencyCodes);
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_currency_code);
                l_ue.p_lbl_text = "Währung *";
                cls_statics.p_eigenschaften.p_dummy = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_currency_code);
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_bg_name = typeof(cls_BG_00_INVOICE).Name;
                l_ue.p_tooltip_text = "BT-5";
                l_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(l_ue);
                pr_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_v_add(l_uc_cob_liste, typeof(cls_BG_00_INVOICE).Name, true);

                l_row_zaehler++;

                #endregion

                #region Referenzen

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.contract_reference);
                // The label comes from the form's tree: the top node keyed by the class name
                // cls_BG_00_INVOICE, then its child keyed by the field name. Both keys must exist,
                // because the string indexer of TreeNodeCollection gives null for an unknown key
                // and .Text then cannot be read.
                l_ue.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[typeof(cls_BG_00_INVOICE).Name].Nodes["contract_reference"].Text;
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_tooltip_text = "BT-12";
                l_uc_text_box = pr_f_lbl_uc_textbox_text_erstellen(l_ue);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text_box, true);

                l_row_zaehler++;

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.purchase_order_reference);
                l_ue.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[typeof(cls_BG_00_INVOICE).Name].Nodes["purchase_order_reference"].Text;
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_tooltip_text = "BT-13";
                l_uc_text_box = pr_f_lbl_uc_textbox_text_erstellen(l_ue);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text_box, true);

                l_row_zaehler++;


                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.buyer_reference);
                // Unlike the other references, the buyer reference has a fixed label with the
                // asterisk used for required fields.
                l_ue.p_lbl_text = "Leitweg ID" + " *";
                l_ue.p_row_zaehler = l_row_zaehler;
                // Only this tooltip is built through cls_texte.p_f_tooltip_text from a code and a
                // long description; the other fields pass the bare code as the tooltip text.
                l_ue.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_10", "Ein vom Erwerber zugewiesener und für interne Lenkungszwecke benutzter Bezeichner. Anmerkung: Im Rahmen des Steuerungsprojekts eRechnung ist mit der so genannten Leitweg-ID eine Zuordnungsmöglichkeit entwickelt worden, deren verbindliche Nutzung von Bund und mehreren Ländern vorgegeben wird. Die Leitweg-ID ist prinzipiell für Bund, Länder und Kommunen einsetzbar. Für die Darstellung der Leitweg-ID wird das in XRechnung verpflichtende Feld Buyer Reference benutzt. Länder und Kommunen, die ihren Rechnungsstellern abweichend von der Leitweg-ID eigene Zuordnungsmuster mitteilen, können diese statt der Leitweg-ID im Feld Buyer Reference verwenden. Hinweis: Es existiert eine Handreichung zur Bildung der Leitweg-ID, die über die KoSIT zu erhalten ist (siehe Website XRechnung bzw. FAQ-Liste).", "", "");
                l_uc_text_box = pr_f_lbl_uc_textbox_text_erstellen(l_ue);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text_box, true);

                l_row_zaehler++;

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.sales_order_reference);
                l_ue.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[typeof(cls_BG_00_INVOICE).Name].Nodes["sales_order_reference"].Text;
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_tooltip_text = "BT-14";
                l_uc_text_box = pr_f_lbl_uc_textbox_text_erstellen(l_ue);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text_box, true);

                l_row_zaehler++;

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.project_reference);
                l_ue.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[typeof(cls_BG_00_INVOICE).Name].Nodes["project_reference"].Text;
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_tooltip_text = "BT-11";
                l_uc_text_box = pr_f_lbl_uc_textbox_text_erstellen(l_ue);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text_box, true);

                l_row_zaehler++;

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                // The delivery note reference and the actual delivery date bind to the nested
                // BG_13_DELIVERY_INFORMATION object, not to the invoice root.
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc);
                l_ue.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[typeof(cls_BG_00_INVOICE).Name].Nodes["zgf_delivery_note_ref_doc"].Text;
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_tooltip_text = "BG-X-83";
                l_uc_text_box = pr_f_lbl_uc_textbox_text_erstellen(l_ue);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_text_box, true);

                l_row_zaehler++;

                l_ue = null;              
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION;
                l_ue.p_binding_variablenname = nameof(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date);
                l_ue.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[typeof(cls_BG_00_INVOICE).Name].Nodes["actual_delivery_date"].Text;
                l_ue.p_row_zaehler = l_row_zaehler;
                l_ue.p_tooltip_text = "BT-72";
                // Second date picker on this page; it is registered in the same picker collection
                // as the issue date.
                l_uc_dtp = pr_f_lbl_uc_dtp_erstellen(l_ue);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_dtp.p_v_add(l_uc_dtp, true);


                #endregion

                // l_tn_tp_tag is the same object as the node's Tag, so these assignments give the
                // node access to its page, its panel and itself.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_TableLayoutPanel;
                l_tn_tp_tag.p_treenode = l_treenode;

                break;
            } // nur einmal
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0;
            // ResumeLayout(false) turns layout back on without running it; PerformLayout then lays
            // out the panel once with all rows in place.
            l_TableLayoutPanel?.ResumeLayout(false);
            l_TableLayoutPanel?.PerformLayout();


            // Clearing the locals only drops these references. The page built here still holds its
            // controls and is returned below.
            l_ue = null;

            l_uc_text_box = null;

            l_uc_cob_liste = null;
            l_uc_dtp = null;

            l_tn_tp_tag = null;
            l_TableLayoutPanel = null;

            // Returns the built page, or null if any check stopped before the page was created.
            return l_tabpage;
        }

        /// <summary>
        /// Builds the references page: a heading and a single grid listing the additional
        /// supporting documents of the invoice, with columns for identifier, description and
        /// location.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_00_INVOICE_invoiced_object_identifier(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_ue = null;
            cls_tn_tp_tag l_tn_tp_tag = null;

            uc_dgv l_uc_dgv = null;
            TableLayoutPanel l_TableLayoutPanel = null;
            Dictionary<string, string> l_dic_spalten = null;
            string l_tabpage_name = null;
            TabPage l_tabpage = null;
            int l_row_zaehler = 0;
            int i = 0;
            int i_s = 0;


            l_tabpage = null;
            int i_case = 0;
            for (;;)
            {
                i_s++;
                // Parameter prüfen
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                break;
            }
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0; else i_case = 1;

            while (i_case == 1) // nur einmal
            {
                l_tn_tp_tag = null;
                l_tabpage_name = string.Empty;

                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                i_s++;
                // Parameter prüfen
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                i_s++;
                // Parameter prüfen
                if (string.IsNullOrEmpty(l_tabpage_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                #region Erstellung Tabpage mit einem TableLayoutPanel für die GroupBox
                l_tabpage = null;
                l_tabpage = new System.Windows.Forms.TabPage();
                #region l_TableLayoutPanel anlegen
                l_TableLayoutPanel = null;
                // Docked with Fill here, so the panel, and with it the grid, takes up the whole
                // page.
                l_TableLayoutPanel = pr_f_tlp_erstellen(l_tabpage_name, null, DockStyle.Fill);
                #endregion

                l_tabpage.Controls.Add(l_TableLayoutPanel);
                l_tabpage.Name = l_tabpage_name;
                l_TableLayoutPanel.ColumnCount = 1;
                l_TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

                // RowCount 2: the loop adds one auto-sized row for the heading, and the 100 % row
                // that follows becomes row 1, where the grid is placed, so the grid gets all the
                // remaining height.
                l_TableLayoutPanel.RowCount = 2;  // anzahl der Zeilen für die Datenfelder
                for (i = 1; i < l_TableLayoutPanel.RowCount; i++)  // die Datenfelder bekommen die gleiche Größe
                {
                    l_TableLayoutPanel.RowStyles.Add(new RowStyle());
                } // Zeilen Tabpage anlegen (dieses Bsp mit einer Zeile-Elemente)
                l_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F)); // letztes neues Element ist immer 100%ig, so gibt es auch einen leeren Bereich

                l_row_zaehler = 0;

                pr_f_tabpage_ueberschrift(l_TableLayoutPanel, "Referenzen", l_row_zaehler);
                cls_statics.p_eigenschaften.p_dummy = "supporting_document_reference" + "Kennung";
                cls_statics.p_eigenschaften.p_dummy = "supporting_document_description" + "Beschreibung";
                cls_statics.p_eigenschaften.p_dummy = "external_document_location" + "Verweis";
                l_row_zaehler++;

                l_dic_spalten = null;
                // Column map for the grid: keys formed as "col_" plus a lower-case word, values
                // holding the visible German header text.
                l_dic_spalten = new Dictionary<string, string>();

                l_dic_spalten.Add("col_" + "kennung", "Kennung");
                l_dic_spalten.Add("col_" + "beschreibung", "Beschreibung");
                l_dic_spalten.Add("col_" + "verweis", "Verweis");

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                // Here the binding name is the page name rather than a property name, since the
                // grid is not bound to a single field.
                l_ue.p_binding_variablenname = l_tabpage.Name;
                l_ue.p_dic_spalten = l_dic_spalten;

                l_uc_dgv = null;
                l_uc_dgv = pr_f_tabpage_elemente_uc_dgv_erstellen(l_ue);
                l_uc_dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                // The grid events go to shared handlers in cls_frm_events, which the notes grid
                // below uses as well.
                l_uc_dgv.CellMouseUp += cls_frm_events.p_v_dgv_cell_mouse_up;
                l_uc_dgv.ColumnHeaderMouseClick += cls_frm_events.p_v_dgv_column_header_mouse_click;
                // The grid goes into column 0 at row 1, the row that stretches.
                l_TableLayoutPanel.Controls.Add(l_uc_dgv, 0, l_row_zaehler);

                // The grid's Tag holds the invoice's list of supporting documents, the list the
                // grid belongs to.
                l_uc_dgv.Tag = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;

                #endregion

                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_TableLayoutPanel;
                l_tn_tp_tag.p_treenode = l_treenode;

                break;
            } // nur einmal
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0;
            l_TableLayoutPanel?.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(l_uc_dgv))?.EndInit();
            l_TableLayoutPanel?.PerformLayout();


            l_ue = null;

            l_tn_tp_tag = null;

            l_uc_dgv = null;
            l_TableLayoutPanel = null;
            l_dic_spalten = null;

            return l_tabpage;
        }

        /// <summary>
        /// Builds the notes page in the same way as the references page, with a two-column grid
        /// (identifier and note) whose Tag is the invoice's list of notes.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_01_INVOICE_NOTE(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_uebergabe_elemente l_ue = null;


            cls_tn_tp_tag l_tn_tp_tag = null;
            uc_dgv l_uc_dgv = null;
            Dictionary<string, string> l_dic_spalten = null;
            TableLayoutPanel l_TableLayoutPanel = null;
            string l_tabpage_name = null;
            TabPage l_tabpage = null;
            int l_row_zaehler = 0;
            int i = 0;
            int i_s = 0;

            l_tabpage = null;
            int i_case = 0;
            for (;;)
            {
                i_s++;
                // Parameter prüfen
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                break;
            }
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0; else i_case = 1;

            while (i_case == 1) // nur einmal
            {
                l_tn_tp_tag = null;
                l_tabpage_name = string.Empty;

                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                i_s++;
                // Parameter prüfen
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                i_s++;
                // Parameter prüfen
                if (string.IsNullOrEmpty(l_tabpage_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                #region Erstellung Tabpage mit einem TableLayoutPanel für die GroupBox
                l_tabpage = null;
                l_tabpage = new System.Windows.Forms.TabPage();
                #region l_TableLayoutPanel anlegen
                l_TableLayoutPanel = null;
                // The panel is filled in the same way as on the references page: one full-width
                // column, an auto-sized heading row and a stretching row for the grid.
                l_TableLayoutPanel = pr_f_tlp_erstellen(l_tabpage_name, null, DockStyle.Fill);
                #endregion

                l_tabpage.Controls.Add(l_TableLayoutPanel);
                l_tabpage.Name = l_tabpage_name;
                l_TableLayoutPanel.ColumnCount = 1;
                l_TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

                l_TableLayoutPanel.RowCount = 2;  // anzahl der Zeilen für die Datenfelder
                for (i = 1; i < l_TableLayoutPanel.RowCount; i++)  // die Datenfelder bekommen die gleiche Größe
                {
                    l_TableLayoutPanel.RowStyles.Add(new RowStyle());
                } // Zeilen Tabpage anlegen (dieses Bsp mit einer Zeile-Elemente)
                l_TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F)); // letztes neues Element ist immer 100%ig, so gibt es auch einen leeren Bereich

                l_row_zaehler = 0;

                pr_f_tabpage_ueberschrift(l_TableLayoutPanel, "Bemerkungen", l_row_zaehler);

                cls_statics.p_eigenschaften.p_dummy = "subject_code" + "Kennung";
                cls_statics.p_eigenschaften.p_dummy = "note" + "Bemerkung";

                l_row_zaehler++;

                l_dic_spalten = null;
                l_dic_spalten = new Dictionary<string, string>();

                l_dic_spalten.Add("col_" + "kennung", "Kennung");
                // Two columns only, so the grid for notes has fewer columns than the grid for
                // documents.
                l_dic_spalten.Add("col_" + "bemerkung", "Bemerkung");

                l_ue = null;
                l_ue = new cls_uebergabe_elemente();
                l_ue.p_tlp = l_TableLayoutPanel;
                l_ue.p_binding_variablenname = l_tabpage.Name;
                l_ue.p_dic_spalten = l_dic_spalten;

                l_uc_dgv = null;
                l_uc_dgv = pr_f_tabpage_elemente_uc_dgv_erstellen(l_ue);
                l_uc_dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                // The first column is set to TopLeft explicitly as well, on top of the grid-wide
                // default; this requires that the grid already has at least one column.
                l_uc_dgv.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                l_uc_dgv.CellMouseUp += cls_frm_events.p_v_dgv_cell_mouse_up;
                l_uc_dgv.ColumnHeaderMouseClick += cls_frm_events.p_v_dgv_column_header_mouse_click;
                l_TableLayoutPanel.Controls.Add(l_uc_dgv, 0, l_row_zaehler);

                // The Tag links this grid to the invoice's list of notes.
                l_uc_dgv.Tag = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES;

                #endregion

                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_TableLayoutPanel;
                l_tn_tp_tag.p_treenode = l_treenode;

                break;
            } // nur einmal
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0; // zur besseren Übersicht
            l_TableLayoutPanel?.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(l_uc_dgv))?.EndInit();
            l_TableLayoutPanel?.PerformLayout();


            l_ue = null;

            l_tn_tp_tag = null;

            l_uc_dgv = null;
            l_TableLayoutPanel = null;
            l_dic_spalten = null;

            return l_tabpage;
        }

        /// <summary>
        /// Seller page: after the node check, the work goes to
        /// pr_f_tabpage_elemente_erstellen_company with the seller object and the heading
        /// "Verkäufer"; the same builder serves the buyer page.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_04_SELLER(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            TabPage l_tabpage = null;
            int i_s = 0;

            l_tabpage = null;
            int i_case = 0;
            for (;;)
            {
                i_s++;
                // Parameter prüfen
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                break;
            }
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0; else i_case = 1;

            while (i_case == 1) // nur einmal
            {
                #region Erstellung Tabpage mit einem TableLayoutPanel für die lbl/txtbx
                l_tabpage = null;

                l_tabpage = pr_f_tabpage_elemente_erstellen_company(l_treenode, pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_04_SELLER, "Verkäufer");
                i_s++;
                // A null result from the company builder is reported as step 2 and stops the
                // build.
                if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                break;
            }
            // A second null check after the loop. It also runs when the loop was skipped: for a
            // null node it reports step 1 and then step 2 here. After a failed build it reports
            // step 2 and then step 3. On success the counter reaches 3 and nothing is reported.
            i_s++;
            if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, String.Format("{0}", i_s)); }

            return l_tabpage;
        }

        /// <summary>
        /// Seller contact page: pr_f_tabpage_elemente_erstellen_contact receives the seller object
        /// itself, not a separate contact object, together with the heading "Verkäufer
        /// Ansprechpartner".
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_06_SELLER_CONTACT(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            TabPage l_tabpage = null;
            int i_s = 0;

            l_tabpage = null;
            int i_case = 0;
            for (;;)
            {
                i_s++;
                // Parameter prüfen
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                break;
            }
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0; else i_case = 1;

            while (i_case == 1) // nur einmal
            {
                #region Erstellung Tabpage mit einem TableLayoutPanel für die lbl/txtbx und einem uc_dgv

                l_tabpage = null;
                // The party object chooses whose contact data the page edits, and the same contact
                // builder serves the buyer contact.
                l_tabpage = pr_f_tabpage_elemente_erstellen_contact(l_treenode, pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_04_SELLER, "Verkäufer Ansprechpartner");
                i_s++;
                if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                break;
            }
            i_s++;
            // The same trailing null check as on the seller page; the first argument is false
            // here, whereas the checks inside the loop pass true.
            if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, String.Format("{0}", i_s)); }

            return l_tabpage;
        }

        /// <summary>
        /// Buyer page: the same flow as the seller page, passing the buyer object and the heading
        /// "Käufer" to the company builder.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_07_BUYER(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            TabPage l_tabpage = null;
            int i_s = 0;



            l_tabpage = null;
            int i_case = 0;
            for (;;)
            {
                i_s++;
                // Parameter prüfen
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                break;


            }
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0; else i_case = 1;

            while (i_case == 1) // nur einmal
            {
                #region Erstellung Tabpage mit einem TableLayoutPanel für die lbl/txtbx
                l_tabpage = null;

                // Only the party object and the heading differ from the seller call, so any change
                // to the company builder affects both pages.
                l_tabpage = pr_f_tabpage_elemente_erstellen_company(l_treenode, pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_07_BUYER, "Käufer");
                i_s++;
                if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                break;
            }
            i_s++;

            // Reports step 2 for a null node, or step 3 after a failed build, and leaves the page
            // null for the caller.
            if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, String.Format("{0}", i_s)); }

            return l_tabpage;
        }


        /// <summary>
        /// Buyer contact page: the contact builder gets the buyer object and the heading "Käufer
        /// Ansprechpartner", in the same way as the seller contact page.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_09_BUYER_CONTACT(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            TabPage l_tabpage = null;
            int i_s = 0;

            l_tabpage = null;
            int i_case = 0;
            for (;;)
            {
                i_s++;
                // Parameter prüfen
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                break;
            }
            if (cls_statics.p_eigenschaften.p_stop == true) i_case = 0; else i_case = 1;

            while (i_case == 1) // nur einmal
            {
                #region Erstellung Tabpage mit einem TableLayoutPanel für die lbl/txtbx und einem uc_dgv

                l_tabpage = null;
                // The step numbering matches the other party pages: node 1, builder result 2, the
                // trailing check 3.
                l_tabpage = pr_f_tabpage_elemente_erstellen_contact(l_treenode, pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_07_BUYER, "Käufer Ansprechpartner");
                i_s++;
                if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", i_s)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                #endregion

                break;
            }
            i_s++;
            // The last check of the file: a page that is still null is reported once more and then
            // returned as null.
            if (l_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, String.Format("{0}", i_s)); }

            return l_tabpage;
        }
    }
}

/*
 * Builds four editor tab pages, each driven by a tree node whose tag supplies the page name and
 * later receives the finished page. Every builder runs the same order: reset the starting values,
 * guard the tree node through the shared stop flag cls_statics.p_eigenschaften.p_stop, create a
 * TabPage holding a two-column TableLayoutPanel, then fill it row by row. Each row is a label plus
 * a control bound to a member of the form's invoice object and registered in one of the form's
 * control collections. Label texts are mostly read from the form's tree view, so page wording
 * follows the tree. Once the stop flag is set, no further building step of a method runs.
 */
using ns_bits_controls;
using s2industries.ZUGFeRD;
using System;
using System.CodeDom;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;

namespace pelronor
{
    internal partial class cls_tabpages_erstellen
    {
        /// <summary>
        /// Builds the payee page with the heading in row 0 and then name, identifier, legal
        /// registration identifier and description in rows 1 to 4, each a label plus text box bound
        /// to BG_10_PAYEE or one of its child objects; the new page is returned and also stored in
        /// the tag of l_treenode.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_10_PAYEE(TreeNode l_treenode)
        {
            // Called first in every builder here, ahead of any check of the shared stop flag.
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente v_uebergabe_elemente = null;
            uc_textbox_text v_uc_textbox_text = null;
            cls_tn_tp_tag v_tn_tp_tag = null;
            TableLayoutPanel v_tlp = null;
            String v_tabpage_name = null;
            TabPage v_ergebnis_tabpage = null;
            // Grid row that the next control goes into; it starts at 0 for the heading and is
            // advanced by one after each control.
            int v_rows_zaehler = 0;
            // Check counter, incremented before each guard and passed as text to cls_stop.p_f_err,
            // so the reported number tells which check failed: 1 for a missing node, 2 for a
            // missing tag, 3 for an empty page name.
            int v_zaehler = 0;
            // Runs exactly once and only serves as a block that break can leave; a null node sets
            // the shared stop flag through cls_stop.p_f_err.
            for (Byte I = 0; I < 1; I++)
            {
                v_zaehler++;
                if (l_treenode == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}",v_zaehler));
                if(cls_statics.p_eigenschaften.p_stop == true) break;
            }
            for (Byte I = 1; I < 2 && cls_statics.p_eigenschaften.p_stop == false; I++)
            {
                v_tn_tp_tag = null;
                v_tabpage_name = String.Empty;
                // The tag is taken only when its runtime type is exactly cls_tn_tp_tag; any other
                // type, including a subclass, leaves the page name empty, which the third check
                // then reports.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    v_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    v_tabpage_name = v_tn_tp_tag.p_tabpage_name;
                }
                v_zaehler++;
                if (l_treenode.Tag == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_zaehler));
                if(cls_statics.p_eigenschaften.p_stop == true) break;
                v_zaehler++;
                if (String.IsNullOrEmpty(v_tabpage_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_zaehler));
                if(cls_statics.p_eigenschaften.p_stop == true) break;

                v_ergebnis_tabpage = null;
                // The panel is created under the page name and placed into the page before its
                // columns and rows are defined; page and panel end up with the same name taken
                // from the tag.
                v_ergebnis_tabpage = new TabPage();
                v_tlp = null;
                v_tlp = pr_f_tlp_erstellen(v_tabpage_name, null, DockStyle.Top);
                pr_v_tlp_in_panel(v_ergebnis_tabpage, v_tlp, DockStyle.Top);
                v_ergebnis_tabpage.Name = v_tabpage_name;

                // TableLayoutPanel darstellen
                v_tlp.ColumnCount = 2;
                // Column 0 sizes to the widest label, column 1 takes all remaining width for the
                // input controls.
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                v_tlp.RowCount = 6;
                // With RowCount 6 this adds five auto-sized row styles for i = 1 to 5, and the
                // percent row added after it makes the sixth; that last row takes the spare height
                // so the filled rows stay packed at the top. This page fills rows 0 to 4.
                for (int i = 1; i < v_tlp.RowCount; i++)
                {
                    v_tlp.RowStyles.Add(new RowStyle());
                }
                v_rows_zaehler = 0;
                v_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                v_rows_zaehler = 0;
                // Row 0 holds the page heading; every control row follows below it.
                pr_f_tabpage_ueberschrift(v_tlp, "Zahlungsempfänger", v_rows_zaehler);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                // The name row binds directly on BG_10_PAYEE with a fixed label and sets no tree
                // node, whereas the following rows take both from the tree.
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_10_PAYEE;
                v_uebergabe_elemente.p_binding_variablenname = "name";
                v_uebergabe_elemente.p_lbl_text = "Name *";
                cls_statics.p_eigenschaften.p_dummy = "name";
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                // The helper receives table, row, binding object, property name and label through
                // one cls_uebergabe_elemente; its returned control is then added to the form's
                // collection p_dic_aller_uc_textbox_text.
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text,true);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                // Identifier and legal registration identifier are separate child objects of
                // BG_10_PAYEE, each bound through its own property named identifier.
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_10_PAYEE.identifier;
                v_uebergabe_elemente.p_binding_variablenname = "identifier";
                // Links the control to the matching child of the page's tree node; the
                // TreeNodeCollection string indexer yields null when no child has that key.
                v_uebergabe_elemente.p_treenode = l_treenode.Nodes["identifier"];
                // The label is the text of the child node looked up by key in the form's tree
                // view; if either key is missing there, the indexer yields null and reading Text
                // throws.
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_10_PAYEE"].Nodes["identifier"].Text;
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier;
                v_uebergabe_elemente.p_binding_variablenname = "identifier";
                v_uebergabe_elemente.p_treenode = l_treenode.Nodes["legal_registration_identifier"];
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_10_PAYEE"].Nodes["legal_registration_identifier"].Text;
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_10_PAYEE;
                v_uebergabe_elemente.p_binding_variablenname = "zgf_description";
                v_uebergabe_elemente.p_treenode = l_treenode.Nodes["zgf_description"];
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_10_PAYEE"].Nodes["zgf_description"].Text;
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                // Zuweisung der Eigenschaften an Tag des TreeNodes
                v_tn_tp_tag.p_tabpage = v_ergebnis_tabpage;
                v_tn_tp_tag.p_tlp = v_tlp;
                v_tn_tp_tag.p_treenode = l_treenode;
            }
            // Anhängen des Tablelayoutpanels
            v_tlp?.ResumeLayout(false);
            v_tlp?.PerformLayout();
            // Aufräumen
            v_uebergabe_elemente = null;
            v_uc_textbox_text = null;
            v_tn_tp_tag = null;
            v_tlp = null;
            return v_ergebnis_tabpage;
        }
        /// <summary>
        /// Builds the page for the seller's tax representative with a heading, name, the postal
        /// address block, VAT identifier and description, all bound to
        /// BG_11_SELLER_TAX_REPRESENTATIVE_PARTY or its children; the name and VAT identifier
        /// labels get " *" appended to the tree node text to mark them as required.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente v_uebergabe_elemente = null;
            cls_party_uebergabe v_party_uebergabe = null;
            uc_textbox_text v_uc_textbox_text = null;
            cls_tn_tp_tag v_tn_tp_tag = null;
            TableLayoutPanel v_tlp = null;
            String v_tabpage_name = null;
            TabPage v_ergebnis_tabpage = null;
            int v_rows_zaehler = 0;
            // Same role as the check counter in the payee builder: 1, 2 or 3 identify which guard
            // set the stop flag.
            int v_test = 0;
            for (Byte I = 0; I < 1; I++)
            {
                v_test++;
                if (l_treenode == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;
            }
            v_ergebnis_tabpage = null;
            for (Byte I = 1; I < 2 && cls_statics.p_eigenschaften.p_stop == false; I++)
            {
                v_tn_tp_tag = null;
                v_tabpage_name = String.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    v_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    v_tabpage_name = v_tn_tp_tag.p_tabpage_name;
                }
                v_test++;
                if (l_treenode.Tag == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;
                v_test++;
                if (String.IsNullOrEmpty(v_tabpage_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;

                v_ergebnis_tabpage = null;
                v_ergebnis_tabpage = new TabPage();
                v_tlp = null;
                v_tlp = pr_f_tlp_erstellen(v_tabpage_name, null, DockStyle.Top);
                pr_v_tlp_in_panel(v_ergebnis_tabpage, v_tlp, DockStyle.Top);
                v_ergebnis_tabpage.Name = v_tabpage_name;

                // TableLayoutPanel darstellen
                v_tlp.ColumnCount = 2;
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // Twelve rows: eleven auto-sized ones plus the final percent row, leaving room for
                // the address block whose row count is decided by the address builder, not here.
                v_tlp.RowCount = 12;
                for (int i = 1; i < v_tlp.RowCount; i++)
                {
                    v_tlp.RowStyles.Add(new RowStyle());
                }
                v_rows_zaehler = 0;
                v_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                v_rows_zaehler = 0;
                pr_f_tabpage_ueberschrift(v_tlp, "Steuervertreter des Verkäufers", v_rows_zaehler);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY;
                v_uebergabe_elemente.p_binding_variablenname = "tax_representative_name";
                v_uebergabe_elemente.p_treenode = l_treenode.Nodes["tax_representative_name"];
                // The asterisk is appended to the tree text, so the tree itself shows the label
                // without it.
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Nodes["tax_representative_name"].Text + " *";
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                v_party_uebergabe = null;
                // The descriptor hands the address builder the owning group type
                // cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY, with its first argument left null.
                v_party_uebergabe = new cls_party_uebergabe(null, typeof(cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY));
                // The address builder is given the row of the name field (1), not the next free
                // row, and its return value is treated as the last row it used; if it returns 7,
                // the VAT identifier goes to row 8 and the description to row 9.
                v_rows_zaehler = pr_f_tabpage_elemente_erstellen_postal_adress(v_tlp, pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, v_rows_zaehler, v_party_uebergabe);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                // The VAT identifier binds to the property named identifier of the child object
                // tax_rep_vat_ident, not to the party itself.
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident;
                v_uebergabe_elemente.p_binding_variablenname = "identifier";
                v_uebergabe_elemente.p_treenode = l_treenode.Nodes["tax_rep_vat_ident"];
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Nodes["tax_rep_vat_ident"].Text + " *";
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                // The description binds on the party object itself, under the property name
                // zgf_description.
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY;
                v_uebergabe_elemente.p_binding_variablenname = "zgf_description";
                v_uebergabe_elemente.p_treenode = l_treenode.Nodes["zgf_description"];
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Nodes["zgf_description"].Text;
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                // Zuweisung der Eigenschaften an Tag des TreeNodes
                v_tn_tp_tag.p_tabpage = v_ergebnis_tabpage;
                v_tn_tp_tag.p_tlp = v_tlp;
                v_tn_tp_tag.p_treenode = l_treenode;
            }
            // Anhängen des Tablelayoutpanels
            v_tlp?.ResumeLayout(false);
            v_tlp?.PerformLayout();
            // Aufräumen
            v_uebergabe_elemente = null;
            v_party_uebergabe = null;
            v_uc_textbox_text = null;
            v_tn_tp_tag = null;
            v_tlp = null;
            return v_ergebnis_tabpage;
        }
        /// <summary>
        /// Builds the delivery information page with a heading, delivery party name, the deliver-to
        /// address block, the invoicing period start and end as date pickers, and a description;
        /// unlike the other builders it sets no p_treenode on any descriptor and reports an extra
        /// error when no page results.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_13_DELIVERY_INFORMATION(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();

            cls_tn_tp_tag v_tn_tp_tag = null;
            cls_uebergabe_elemente v_uebergabe_elemente = null;
            cls_party_uebergabe v_party_uebergabe = null;
            uc_textbox_text v_uc_textbox_text = null;
            uc_dtp v_uc_dtp = null;
            TableLayoutPanel v_tlp = null;
            String v_tabpage_name = null;
            TabPage v_ergebnis_tabpage = null;
            int v_rows_count = 0;
            int v_rows_zaehler = 0;
            // Check counter for the guards; 1, 2 or 3 name the failed check, and it is raised once
            // more before the final page check.
            int v_test = 0;
            for (Byte I = 0; I < 1; I++)
            {
                v_test++;
                if (l_treenode == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;
            }
            v_ergebnis_tabpage = null;
            for (Byte I = 1; I < 2 && cls_statics.p_eigenschaften.p_stop == false; I++)
            {
                v_tn_tp_tag = null;
                v_tabpage_name = String.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    v_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    v_tabpage_name = v_tn_tp_tag.p_tabpage_name;
                }
                v_test++;
                if (l_treenode.Tag == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;
                v_test++;
                if (String.IsNullOrEmpty(v_tabpage_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;

                v_ergebnis_tabpage = null;
                v_ergebnis_tabpage = new TabPage();
                v_tlp = null;
                v_tlp = pr_f_tlp_erstellen(v_tabpage_name, null, DockStyle.Top);
                pr_v_tlp_in_panel(v_ergebnis_tabpage, v_tlp, DockStyle.Top);
                v_ergebnis_tabpage.Name = v_tabpage_name;

                // TableLayoutPanel darstellen
                v_tlp.ColumnCount = 2;
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // Thirteen rows: twelve auto-sized ones and a final percent row that takes the
                // spare height.
                v_tlp.RowCount = 13;
                for (int i = 1; i < v_tlp.RowCount; i++)
                {
                    v_tlp.RowStyles.Add(new RowStyle());
                }
                v_rows_count = 0;
                v_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                v_rows_zaehler = 0;
                pr_f_tabpage_ueberschrift(v_tlp, "Lieferinformationen", v_rows_zaehler);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION;
                v_uebergabe_elemente.p_binding_variablenname = "party_name";
                // The label is read from the BG_13 tree node's child party_name; the control binds
                // to the same-named property of BG_13_DELIVERY_INFORMATION.
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Nodes["party_name"].Text;
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                v_party_uebergabe = null;
                // The address block is described by the type cls_BG_15_DELIVER_TO_ADDRESS and
                // bound to BG_15_DELIVER_TO_ADDRESS under BG_13_DELIVERY_INFORMATION.
                v_party_uebergabe = new cls_party_uebergabe(null, typeof(cls_BG_15_DELIVER_TO_ADDRESS));
                // As on the tax representative page, the address builder gets the party name's row
                // and its returned row is stepped past before the next field.
                v_rows_zaehler = pr_f_tabpage_elemente_erstellen_postal_adress(v_tlp, pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, v_rows_zaehler, v_party_uebergabe);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                // Both dates bind to the invoicing period object BG_14_INVOICING_PERIOD, one to
                // start_date and one to end_date, while their labels come from children of the
                // BG_13 tree node.
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD;
                v_uebergabe_elemente.p_binding_variablenname = "start_date";
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Nodes["start_date"].Text;
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_dtp = null;
                // Date controls are built by their own helper and go into the separate collection
                // p_dic_aller_uc_dtp, not into the text box collection.
                v_uc_dtp = pr_f_lbl_uc_dtp_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_dtp.p_v_add(v_uc_dtp, true);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD;
                v_uebergabe_elemente.p_binding_variablenname = "end_date";
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Nodes["end_date"].Text;
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_dtp = null;
                v_uc_dtp = pr_f_lbl_uc_dtp_erstellen(v_uebergabe_elemente);
                // The end date joins the same date collection as the start date.
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_dtp.p_v_add(v_uc_dtp, true);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                // The description binds on the delivery group object itself, not on the address or
                // period.
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION;
                v_uebergabe_elemente.p_binding_variablenname = "zgf_description";
                v_uebergabe_elemente.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Nodes["zgf_description"].Text;
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                // Zuweisung der Eigenschaften an Tag des TreeNodes
                v_tn_tp_tag.p_tabpage = v_ergebnis_tabpage;
                v_tn_tp_tag.p_tlp = v_tlp;
                v_tn_tp_tag.p_treenode = l_treenode;
            }
            // Anhängen des Tablelayoutpanels
            v_tlp?.ResumeLayout(false);
            v_tlp?.PerformLayout();
            v_test++;
            // After the layout calls, a missing page is reported once more, with false as the
            // first argument instead of the true used by the guards.
            if (v_ergebnis_tabpage == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", v_test)); }
            // Aufräumen
            v_uebergabe_elemente = null;
            v_party_uebergabe = null;
            v_uc_textbox_text = null;
            v_uc_dtp = null;
            v_tn_tp_tag = null;
            v_tlp = null;
            return v_ergebnis_tabpage;
        }
        /// <summary>
        /// Builds the payment instruction page with a payment means code chosen from a list, a
        /// means text and remittance information, followed by three sub-panels for credit transfer,
        /// card and direct debit that span both columns and start hidden; the sub-panels live in
        /// properties of the form rather than in locals, so other code of the form can reach them.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_16_PAYMENT_INSTRUCTION(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente v_uebergabe_elemente = null;
            uc_textbox_text v_uc_textbox_text = null;
            uc_cob_liste v_uc_cob_liste = null;
            cls_tn_tp_tag v_tn_tp_tag = null;
            TableLayoutPanel v_tlp = null;
            Size v_groesse;
            String v_tabpage_name = null;
            TabPage v_ergebnis_tabpage = null;
            int v_rows_zaehler = 0;
            // Check counter for the guards; its value 1, 2 or 3 tells which check stopped the
            // build.
            int v_test = 0;
            for (Byte I = 0; I < 1; I++)
            {
                v_test++;
                if (l_treenode == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;
            }
            v_ergebnis_tabpage = null;
            for (Byte I = 1; I < 2 && cls_statics.p_eigenschaften.p_stop == false; I++)
            {
                v_tn_tp_tag = null;
                v_tabpage_name = String.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    v_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    v_tabpage_name = v_tn_tp_tag.p_tabpage_name;
                }
                v_test++;
                if (l_treenode.Tag == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;
                v_test++;
                if (String.IsNullOrEmpty(v_tabpage_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_test));
                if(cls_statics.p_eigenschaften.p_stop == true) break;

                v_ergebnis_tabpage = null;
                v_ergebnis_tabpage = new TabPage();
                v_tlp = null;
                v_tlp = pr_f_tlp_erstellen(v_tabpage_name, null, DockStyle.Top);
                pr_v_tlp_in_panel(v_ergebnis_tabpage, v_tlp, DockStyle.Top);
                v_ergebnis_tabpage.Name = v_tabpage_name;
                v_groesse = default;
                // The label column gets a fixed width measured from a sample text in the panel's
                // font instead of AutoSize; TextRenderer.MeasureText returns the rendered pixel
                // size of that string.
                v_groesse = TextRenderer.MeasureText("Einzugsermächtigung__", v_tlp.Font);

                // TableLayoutPanel darstellen
                v_tlp.ColumnCount = 2;
                // Using this same measured width here and in the credit transfer panel keeps the
                // label columns of the outer and nested panels equally wide.
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, v_groesse.Width));
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // Eight rows: seven auto-sized plus the percent row; rows 0 to 3 hold heading,
                // payment means code, means text and remittance information.
                v_tlp.RowCount = 8;
                for (int i = 1; i < v_tlp.RowCount; i++)
                {
                    v_tlp.RowStyles.Add(new RowStyle());
                }
                v_rows_zaehler = 0;
                v_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                v_rows_zaehler = 0;
                pr_f_tabpage_ueberschrift(v_tlp, "Zahlungsanweisung", v_rows_zaehler);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                // Only this descriptor carries the form itself, together with the ZUGFeRD enum
                // type PaymentMeansTypeCodes and the group name that the list helper receives.
                v_uebergabe_elemente.p_form = pr_frm_rechnung_erstellen_03;
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION;
                v_uebergabe_elemente.p_binding_variablenname = "means_type_code";
                v_uebergabe_elemente.p_enum_typ = typeof(PaymentMeansTypeCodes);
                String v_binding_name = string.Empty;
                v_binding_name = "means_type_code";
                v_uebergabe_elemente.p_lbl_text = "Zahlungsart *";
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uebergabe_elemente.p_bg_name = "cls_BG_16_PAYMENT_INSTRUCTIONS";
                // Tooltip text is composed by cls_texte from a business term code and its
                // description; the two trailing arguments are left empty.
                v_uebergabe_elemente.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_81", "Das als Code ausgedrückte erwartete oder genutzte Zahlungsmittel. Hierzu wird auf die Codeliste UN/ECE 4461 verwiesen.", "", "");
                v_uc_cob_liste = null;
                v_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(v_uebergabe_elemente);
                // The list control goes into its own form-wide list, registered under the same
                // group key that was passed as p_bg_name.
                pr_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_v_add(v_uc_cob_liste, "cls_BG_16_PAYMENT_INSTRUCTIONS", true);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION;
                v_uebergabe_elemente.p_binding_variablenname = "means_text";
                v_uebergabe_elemente.p_lbl_text = "Zahlungsmittel";
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                // Tooltips on this page come from cls_texte, while the labels here are fixed texts
                // rather than tree node texts.
                v_uebergabe_elemente.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_82", "Das in Textform ausgedrückte erwartete oder genutzte Zahlungsmittel.", "", "");
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                v_rows_zaehler++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION;
                v_uebergabe_elemente.p_binding_variablenname = "remittance_information";
                v_uebergabe_elemente.p_lbl_text = "Verwendungszweck";
                v_uebergabe_elemente.p_row_zaehler = v_rows_zaehler;
                v_uebergabe_elemente.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_83", "Ein Textwert, der zur Verknüpfung der Zahlung mit der vom Verkäufer ausgestellten Rechnung verwendet wird. Anmerkung: Die Angabe eines Verwendungszwecks hilft dem Verkäufer bei der Zuweisung einer eingehenden Zahlung zum jeweiligen Zahlungsprozess. Wenn  Remittance information in der Rechnung übermittelt wurde, sollte diese daher bei der Zahlung genutzt werden.", "", "");
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                v_rows_zaehler++;
                // The credit transfer panel is created anew on every build, replacing whatever the
                // form held before, and is named cls_BG_17_CREDIT_TRANSFER.
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17 = null;
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17 = pr_f_tlp_erstellen("cls_BG_17_CREDIT_TRANSFER", null, DockStyle.Top);
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.ColumnCount = 2;
                // Same fixed label width as the outer panel, measured once above.
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, v_groesse.Width));
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                // Five rows: four auto-sized plus a final percent row.
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.RowCount = 5;
                for (int i = 1; i < pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.RowCount; i++)
                {
                    pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.RowStyles.Add(new RowStyle());
                }
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                // All three payment sub-builders receive the outer panel, the measured label width
                // and the same row number, 4, the first row after remittance information.
                pr_v_ueberweisung(v_tlp, v_groesse, v_rows_zaehler);
                pr_v_kreditkarte(v_tlp, v_groesse, v_rows_zaehler);
                pr_v_lastschrift(v_tlp, v_groesse, v_rows_zaehler);
                // BG_18 and BG_19 are not created in this method; they are read here after the two
                // calls above and must be assigned by then. Each sub-panel spans both outer
                // columns, so it gets the full width instead of only the input column.
                v_tlp.SetColumnSpan(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17, 2);
                v_tlp.SetColumnSpan(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18, 2);
                v_tlp.SetColumnSpan(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19, 2);
                // Hide only sets Visible to false; the panels and their controls stay in the
                // control tree of the outer panel.
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17.Hide();
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.Hide();
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.Hide();
                // Zuweisung der Eigenschaften an Tag des TreeNodes
                v_tn_tp_tag.p_tabpage = v_ergebnis_tabpage;
                v_tn_tp_tag.p_tlp = v_tlp;
                v_tn_tp_tag.p_treenode = l_treenode;
            }
            // Anhängen des Tablelayoutpanels
            v_tlp?.ResumeLayout(false);
            v_tlp?.PerformLayout();
            // Aufräumen
            v_uebergabe_elemente = null;
            v_uc_textbox_text = null;
            v_uc_cob_liste = null;
            v_tn_tp_tag = null;
            v_tlp = null;
            return v_ergebnis_tabpage;
        }
    }
}

/*
 * Builds Windows Forms input areas for an invoice: a tab page with a grid of invoice lines and a
 * tree view, a tab page with a payment-terms grid, and label-and-textbox rows for credit transfer
 * and payment card data. The two tab-page builders read the page name from a cls_tn_tp_tag on a
 * tree node. They lay out a one-column TableLayoutPanel with a heading row and a grid row, then
 * write the page, panel and node back into that tag. The payment methods fill panels held on the
 * shared form object, then create the next section's panel without filling it, so the transfer
 * method must run before the card method. Failed checks set a shared stop flag, and a tab-page
 * builder that stops returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ns_bits_controls;

namespace pelronor
{
    partial class cls_tabpages_erstellen
    {
        /// <summary>
        /// Builds the invoice-line tab page for the given tree node, or returns null when the node,
        /// its tag or the tag's page name is missing. Each check increments l_zaehler before it
        /// runs, so the number handed to cls_stop.p_f_err identifies the failed check: 1 for a null
        /// node, 2 for a null tag, 3 for an empty page name.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_25_INVOICE_LINE(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente v_uebergabe_elemente = null;
            cls_tn_tp_tag v_tn_tp_tag = null;
            uc_dgv v_uc_dgv = null;
            TableLayoutPanel v_tlp = null;
            Dictionary<string, string> v_dic_spalten = null;
            string v_tabpage_name = null;

            TabPage l_tabpage = null;

            Int16 v_zaehler_01 = 0;
            Int16 v_zaehler_02 = 0;

            int l_zaehler = 0;
            byte v_byt_case = 0;

            v_byt_case = 1;
            // This for loop runs at most once, because fsw1 must equal v_byt_case, and break
            // serves as an early exit from the block. It only guards against a null node, so the
            // next block can dereference l_treenode.
            for (byte fsw1 = 1; fsw1 == v_byt_case; fsw1++)
            {
                l_zaehler++;
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_zaehler}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            // The stop flag is shared state. Setting v_byt_case to 0 makes the next loop's
            // condition false at once, so no page is built and l_tabpage stays null. This also
            // happens when the flag was already set before this method ran.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                v_byt_case = 0;
            }

            for (byte fsw1 = 1; fsw1 == v_byt_case; fsw1++)
            {
                v_tn_tp_tag = null;
                v_tabpage_name = String.Empty;
                // A tag of any other type leaves v_tabpage_name empty, and the third check rejects
                // that. So whenever the build code below runs, v_tn_tp_tag is a non-null
                // cls_tn_tp_tag.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    v_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    v_tabpage_name = v_tn_tp_tag.p_tabpage_name;
                }
                l_zaehler++;
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_zaehler}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_zaehler++;
                if (String.IsNullOrEmpty(v_tabpage_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_zaehler}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }


                l_tabpage = null;
                l_tabpage = new TabPage();

                v_tlp = null;
                // The panel is created from the page name and docked to fill the whole page.
                v_tlp = pr_f_tlp_erstellen(v_tabpage_name, null, DockStyle.Fill);

                l_tabpage.Controls.Add(v_tlp);
                l_tabpage.Name = v_tabpage_name;

                // With RowCount 3, the loop starting at 2 adds one auto-size style for row 0, the
                // heading. Row 1 then gets 100 percent for the grid, and row 2 an absolute height
                // of 1 pixel for the tree view added below. Changing RowCount without changing the
                // loop start shifts which row gets which style.
                v_tlp.ColumnCount = 1;
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                v_tlp.RowCount = 3;
                for (v_zaehler_01 = 2; v_zaehler_01 < v_tlp.RowCount; v_zaehler_01++)
                {
                    v_tlp.RowStyles.Add(new RowStyle());
                }
                v_zaehler_01 = 0;
                v_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                v_tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));

                v_zaehler_02 = 0;
                // The heading goes into row 0. v_zaehler_02 then counts up to 1 for the grid and 2
                // for the tree view.
                pr_f_tabpage_ueberschrift(v_tlp, "Positionen", v_zaehler_02);

                cls_statics.p_eigenschaften.p_dummy = String.Concat("Index", "Nr");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("Ebene", "Ebene");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("line_identifier", "Pos");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("sellers_identifier", "ArtikelNr");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("name", "Bezeichnung");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("quantity", "Menge");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("quantity_unit_of_measure_code", "Einheit");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("net_price", "Einzelpreis netto");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("item_vat_rate", "MwSt");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("line_net_amount", "Gesamtpreis netto");

                v_zaehler_02++;

                // Keys are column names and values are header texts, passed to the grid builder
                // through cls_uebergabe_elemente. The Columns lookups below use the same col_
                // keys, so a key renamed here must be renamed there too.
                v_dic_spalten = null;
                v_dic_spalten = new Dictionary<string, string>();
                v_dic_spalten.Add(String.Concat("col_", "nr"), "Nr");
                v_dic_spalten.Add(String.Concat("col_", "ebene"), "Ebene");
                v_dic_spalten.Add(String.Concat("col_", "pos"), "Pos");
                v_dic_spalten.Add(String.Concat("col_", "artikelnr"), "ArtikelNr");
                v_dic_spalten.Add(String.Concat("col_", "bezeichnung"), "Bezeichnung");
                v_dic_spalten.Add(String.Concat("col_", "menge"), "Menge");
                v_dic_spalten.Add(String.Concat("col_", "einheit"), "Einheit");
                v_dic_spalten.Add(String.Concat("col_", "einzelpreis_netto"), "Einzelpreis netto");
                v_dic_spalten.Add(String.Concat("col_", "mwst"), "MwSt" + " %");
                v_dic_spalten.Add(String.Concat("col_", "gesamtpreis_netto"), "Gesamtpreis netto");

                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();

                // The page name also serves as the binding variable name for the grid.
                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_variablenname = l_tabpage.Name;
                v_uebergabe_elemente.p_dic_spalten = v_dic_spalten;

                v_uc_dgv = null;
                v_uc_dgv = pr_f_tabpage_elemente_uc_dgv_erstellen(v_uebergabe_elemente);
                // Selection changes go to the form's handler, while cell mouse-up and
                // column-header clicks go to the shared cls_frm_events handlers.
                v_uc_dgv.SelectionChanged += pr_frm_rechnung_erstellen_03.p_v_l_uc_dgv_got_focus;

                v_uc_dgv.CellMouseUp += cls_frm_events.p_v_dgv_cell_mouse_up;
                v_uc_dgv.ColumnHeaderMouseClick += cls_frm_events.p_v_dgv_column_header_mouse_click;

                v_tlp.Controls.Add(v_uc_dgv, 0, v_zaehler_02);
                // The grid's Tag is set to the invoice's line list, so handlers that read Tag
                // reach the invoice lines.
                v_uc_dgv.Tag = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES;
                // Typed value columns let the grid treat cells as numbers: Nr and Ebene as int,
                // and the quantity, price, VAT and total columns as decimal.
                v_uc_dgv.Columns[String.Concat("col_", "nr")].ValueType = typeof(int);
                v_uc_dgv.Columns[String.Concat("col_", "ebene")].ValueType = typeof(int);
                v_uc_dgv.Columns[String.Concat("col_", "menge")].ValueType = typeof(decimal);
                v_uc_dgv.Columns[String.Concat("col_", "einzelpreis_netto")].ValueType = typeof(decimal);
                v_uc_dgv.Columns[String.Concat("col_", "mwst")].ValueType = typeof(decimal);
                v_uc_dgv.Columns[String.Concat("col_", "gesamtpreis_netto")].ValueType = typeof(decimal);

                // Quantity and unit price show group separators and up to 20 decimals with
                // trailing zeros dropped, so 1234.5 shows as 1,234.5 in an English culture. VAT
                // always shows two decimals, so 19 becomes 19.00. The line total uses N2, which
                // gives two decimals with group separators, so 1234.5 becomes 1,234.50.
                v_uc_dgv.Columns[String.Concat("col_", "menge")].DefaultCellStyle.Format = "#,##0.####################";
                v_uc_dgv.Columns[String.Concat("col_", "einzelpreis_netto")].DefaultCellStyle.Format = "#,##0.####################";
                v_uc_dgv.Columns[String.Concat("col_", "mwst")].DefaultCellStyle.Format = "#0.00";
                v_uc_dgv.Columns[String.Concat("col_", "gesamtpreis_netto")].DefaultCellStyle.Format = "N2";

                v_uc_dgv.Columns[String.Concat("col_", "menge")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                v_uc_dgv.Columns[String.Concat("col_", "einzelpreis_netto")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                v_uc_dgv.Columns[String.Concat("col_", "mwst")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;
                v_uc_dgv.Columns[String.Concat("col_", "gesamtpreis_netto")].DefaultCellStyle.Font = cls_statics.p_schrift_zahlen;

                // Numeric columns are right-aligned, text columns left-aligned and the unit column
                // centred, all at the top of the cell.
                v_uc_dgv.Columns[String.Concat("col_", "nr")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                v_uc_dgv.Columns[String.Concat("col_", "ebene")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                v_uc_dgv.Columns[String.Concat("col_", "pos")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                v_uc_dgv.Columns[String.Concat("col_", "artikelnr")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                v_uc_dgv.Columns[String.Concat("col_", "bezeichnung")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                v_uc_dgv.Columns[String.Concat("col_", "menge")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                v_uc_dgv.Columns[String.Concat("col_", "einheit")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopCenter;
                v_uc_dgv.Columns[String.Concat("col_", "einzelpreis_netto")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                v_uc_dgv.Columns[String.Concat("col_", "mwst")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                v_uc_dgv.Columns[String.Concat("col_", "gesamtpreis_netto")].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;

                v_zaehler_02++;

                // Each build replaces the tree view stored on the shared form object with a new
                // one. Its Resize event is wired to the form's grid resize handler.
                pr_frm_rechnung_erstellen_03.p_trv_positionen = null;
                pr_frm_rechnung_erstellen_03.p_trv_positionen = new TreeView();

                pr_frm_rechnung_erstellen_03.p_trv_positionen.Dock = DockStyle.Fill;
                pr_frm_rechnung_erstellen_03.p_trv_positionen.Margin = new Padding(1);
                pr_frm_rechnung_erstellen_03.p_trv_positionen.Name = "trv_positionen";
                pr_frm_rechnung_erstellen_03.p_trv_positionen.HotTracking = true;
                pr_frm_rechnung_erstellen_03.p_trv_positionen.Resize += pr_frm_rechnung_erstellen_03.p_v_dgv_resize;
                v_tlp.Controls.Add(pr_frm_rechnung_erstellen_03.p_trv_positionen, 0, v_zaehler_02);
                // Brückentabelle: 
                v_tn_tp_tag.p_tabpage = l_tabpage;
                // Alongside the page, the tag now also holds the layout panel and the node itself,
                // so code holding the tag can reach all three.
                v_tn_tp_tag.p_tlp = v_tlp;
                v_tn_tp_tag.p_treenode = l_treenode;
            }
            v_byt_case = 0;

            // The null-conditional calls skip layout when the build block was skipped and v_tlp is
            // still null.
            v_tlp?.ResumeLayout(false);
            v_tlp?.PerformLayout();

            v_uebergabe_elemente = null;
            v_tn_tp_tag = null;
            v_uc_dgv = null;
            v_tlp = null;
            v_dic_spalten = null;

            // This is null when any check failed; otherwise it is the finished page, named after
            // the tag's page name.
            return l_tabpage;
        }

        /// <summary>
        /// Builds the payment-terms tab page, a heading row plus one grid with due-date and
        /// payment-terms columns. It uses the same checks, error numbering and null result as the
        /// invoice-line builder.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_00_ZAHLUNGSBEDINGUNG(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente v_uebergabe_elemente = null;
            cls_tn_tp_tag v_tn_tp_tag = null;
            uc_dgv v_uc_dgv = null;
            Dictionary<string, string> v_dic_spalten = null;
            TableLayoutPanel v_tlp = null;
            string v_tabpage_name = null;

            TabPage l_tabpage = null;

            Int16 v_zaehler_01 = 0;
            Int16 v_zaehler_02 = 0;

            int l_zaehler = 0;
            byte v_byt_case = 0;

            v_byt_case = 1;
            for (byte fsw1 = 1; fsw1 == v_byt_case; fsw1++)
            {
                l_zaehler++;
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_zaehler}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                v_byt_case = 0;
            }

            for (byte fsw1 = 1; fsw1 == v_byt_case; fsw1++)
            {
                v_tn_tp_tag = null;
                v_tabpage_name = String.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    v_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    v_tabpage_name = v_tn_tp_tag.p_tabpage_name;
                }
                l_zaehler++;
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_zaehler}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_zaehler++;
                if (String.IsNullOrEmpty(v_tabpage_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_zaehler}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }


                l_tabpage = null;
                l_tabpage = new TabPage();

                v_tlp = null;
                v_tlp = pr_f_tlp_erstellen(v_tabpage_name, null, DockStyle.Fill);

                l_tabpage.Controls.Add(v_tlp);
                l_tabpage.Name = v_tabpage_name;

                v_tlp.ColumnCount = 1;
                v_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                // With RowCount 2, the loop from 1 adds a single auto-size style for the heading
                // in row 0. Row 1 gets 100 percent for the grid.
                v_tlp.RowCount = 2;
                for (v_zaehler_01 = 1; v_zaehler_01 < v_tlp.RowCount; v_zaehler_01++)
                {
                    v_tlp.RowStyles.Add(new RowStyle());
                }
                v_zaehler_01 = 0;
                v_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

                cls_statics.p_eigenschaften.p_dummy = String.Concat("payment_due_date", "Fälligkeitsdatum");
                cls_statics.p_eigenschaften.p_dummy = String.Concat("payment_terms", "Zahlungsbedingung");

                v_dic_spalten = null;
                v_dic_spalten = new Dictionary<string, string>();
                v_dic_spalten.Add(String.Concat("col_", "faelligkeitsdatum"), "Fälligkeitsdatum");
                v_dic_spalten.Add(String.Concat("col_", "zahlungsbedingung"), "Zahlungsbedingung");

                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();

                v_uebergabe_elemente.p_tlp = v_tlp;
                v_uebergabe_elemente.p_binding_variablenname = l_tabpage.Name;
                v_uebergabe_elemente.p_dic_spalten = v_dic_spalten;

                v_uc_dgv = null;
                v_uc_dgv = pr_f_tabpage_elemente_uc_dgv_erstellen(v_uebergabe_elemente);
                v_uc_dgv.CellMouseUp += cls_frm_events.p_v_dgv_cell_mouse_up;
                v_uc_dgv.ColumnHeaderMouseClick += cls_frm_events.p_v_dgv_column_header_mouse_click;
                v_uc_dgv.DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                // Unlike the invoice-line grid, this grid's Tag is the whole invoice object rather
                // than a list.
                v_uc_dgv.Tag = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE;

                v_zaehler_02 = 0;
                pr_f_tabpage_ueberschrift(v_tlp, "Zahlungsbedingungen", v_zaehler_02);
                v_zaehler_02++;

                v_uc_dgv.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;

                // The grid goes into row 1, below the heading in row 0.
                v_tlp.Controls.Add(v_uc_dgv, 0, v_zaehler_02);

                // Brückentabelle: 
                v_tn_tp_tag.p_tabpage = l_tabpage;
                v_tn_tp_tag.p_tlp = v_tlp;
                v_tn_tp_tag.p_treenode = l_treenode;
            }
            v_byt_case = 0;

            v_tlp?.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(v_uc_dgv))?.EndInit();
            v_tlp?.PerformLayout();

            v_uebergabe_elemente = null;
            v_tn_tp_tag = null;
            v_uc_dgv = null;
            v_dic_spalten = null;
            v_tlp = null;

            return l_tabpage;
        }

        /// <summary>
        /// Fills the credit-transfer panel held on the form with a heading and rows for account
        /// holder, IBAN and BIC, then places that panel into l_tlp at row l_zhl_01. Afterwards it
        /// creates the empty payment-card panel that pr_v_kreditkarte fills, which is why it must
        /// run first. l_size.Width sets the fixed width of that panel's label column.
        /// </summary>
        private void pr_v_ueberweisung(TableLayoutPanel l_tlp, Size l_size, int l_zhl_01)
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente v_uebergabe_elemente = null;
            uc_textbox_text v_uc_textbox_text = null;
            TreeNode v_treenode = null;

            string v_txt_tabelle = null;

            int v_zhl_01 = 0;
            int v_zhl_02 = 0;

            byte v_byt_case = 0;

            // The condition fsw1 == 1 makes this a block that runs exactly once; it contains no
            // break.
            for (byte fsw1 = 1; fsw1 == 1; fsw1++)
            {
                v_zhl_01 = 0;
                v_txt_tabelle = String.Empty;

                // The heading text comes from the form's tree. TreeNodeCollection returns null for
                // a missing key, so both nodes must exist, or reading Text throws a
                // NullReferenceException.
                v_txt_tabelle = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes["cls_BG_17_CREDIT_TRANSFER"].Text;
                pr_f_tabpage_ueberschrift(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17, v_txt_tabelle, v_zhl_01);

                pr_frm_rechnung_erstellen_03.p_BG_17_CREDIT_TRANSFER = null;
                // Ensures there is one credit transfer to bind to. With none, a new one is created
                // for the current invoice and added to the list; with one, it is reused. With more
                // than one, the message routine runs and the field stays null.
                if (pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count == 0)
                {
                    pr_frm_rechnung_erstellen_03.p_BG_17_CREDIT_TRANSFER = new cls_BG_17_CREDIT_TRANSFER(pr_frm_rechnung_erstellen_03.p_rechnung_02);
                    pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Add(pr_frm_rechnung_erstellen_03.p_BG_17_CREDIT_TRANSFER);
                }else if (pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count == 1)
                {
                    pr_frm_rechnung_erstellen_03.p_BG_17_CREDIT_TRANSFER = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[0];
                }
                else
                {
                    cls_meldungen.p_v_erreicht();
                    pr_frm_rechnung_erstellen_03.p_BG_17_CREDIT_TRANSFER = null;
                }

                // Fields start at row 1, below the heading in row 0, and each field takes the next
                // row.
                v_zhl_01++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_17_CREDIT_TRANSFER;
                v_uebergabe_elemente.p_binding_variablenname = "account_name";
                v_uebergabe_elemente.p_lbl_text = "Kontoinhaber";
                v_uebergabe_elemente.p_row_zaehler = v_zhl_01;
                // Each tooltip combines a BT code with a description through
                // cls_texte.p_f_tooltip_text, passing two empty trailing arguments.
                v_uebergabe_elemente.p_tooltip_text =
                    cls_texte.p_f_tooltip_text("BT_85",
                    "Name des Kontos bei einem Zahlungsdienstleister, auf das die Zahlung erfolgen soll. (z. B. Kontoinhaber)",
                    "", "");
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);

                // Every new text box is registered in the form's collection of all text boxes.
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);

                v_zhl_01++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17;
                // IBAN and BIC both bind a property named identifier, but on different sub-objects
                // of the transfer. Each gets its own TreeNode named after its sub-object.
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_17_CREDIT_TRANSFER?.account_identifier;
                v_uebergabe_elemente.p_binding_variablenname = "identifier";
                v_treenode = null;
                v_treenode = new TreeNode();
                v_treenode.Name = "account_identifier";
                v_uebergabe_elemente.p_treenode = v_treenode;
                v_uebergabe_elemente.p_lbl_text = "IBAN *";
                v_uebergabe_elemente.p_row_zaehler = v_zhl_01;
                v_uebergabe_elemente.p_tooltip_text =
                    cls_texte.p_f_tooltip_text("BT_84",
                    "Die Kennung des Kontos, auf das die Zahlung erfolgen soll: IBAN für Zahlungen im SEPA-Raum, Kontonummer oder IBAN im Falle von Auslandszahlungen.",
                    "", "");
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);

                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);

                v_zhl_01++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_17_CREDIT_TRANSFER?.service_provider_identifier;
                v_uebergabe_elemente.p_binding_variablenname = "identifier";
                v_treenode = null;
                v_treenode = new TreeNode();
                v_treenode.Name = "service_provider_identifier";
                v_uebergabe_elemente.p_treenode = v_treenode;
                v_uebergabe_elemente.p_lbl_text = "BIC";
                v_uebergabe_elemente.p_row_zaehler = v_zhl_01;
                v_uebergabe_elemente.p_tooltip_text =
                    cls_texte.p_f_tooltip_text("BT_86",
                    "Die Kennung des Konto führenden Kreditinstitutes, ergibt sich bei Zahlungen im SEPA-Raum im Regelfall aus IBAN; für Auslandszahlungen, bei denen um BIC ergänzt werden muss: -für alle Zahlungen an Bankverbindungen des SEPA-Raumes als SCT(Code 58 des Payment_means_type_code-BT-81;) oder SDD(Code 59 des Payment_means_type_code-BT-81;) mit Ausnahme der nachstehenden Ausnahmen, reicht die Angabe der IBAN, die in der Länge variiert; BIC nicht erforderlich.Ausnahmen: z.B.San Marino, Monaco, Schweiz, Saint Pierre und Miquelon, wobei die Länge der IBAN variiert, aber immer 1. und 2. Stelle = Ländercode nach ISO, 3. und 4. Stelle = Prüfziffer; Angabe des BIC ist neben der Angabe der IBAN zwingend erforderlich. - für alle Zahlungen an Bankverbindungen außerhalb des SEPA-Raumes(Code 30 (Credit transfer (non-SEPA)) bzw. (Code 49 Direct debit(non-SEPA)) des Payment_means_type_code-BT-81;) sind, abhängig vom empfangenden Institut, IBAN bzw.Kontonummer und BIC nötig",
                    "", "");
                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);

                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                // The filled transfer panel goes into the caller's panel at the row index the
                // caller passed.
                l_tlp.Controls.Add(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17, 0, l_zhl_01);
                l_zhl_01++;

                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18 = null;
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18 = pr_f_tlp_erstellen("cls_BG_18_PAYMENT_CARD_INFORMATION", null, DockStyle.Top);
                // The label column has a fixed width of l_size.Width pixels and the input column
                // takes the rest. With RowCount 5, the loop from 1 adds four auto-size styles for
                // rows 0 to 3, then a 100 percent style for row 4, which absorbs spare height.
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.ColumnCount = 2;
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, l_size.Width));
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.RowCount = 5;
                for (v_zhl_02 = 1; v_zhl_02 < pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.RowCount; v_zhl_02++)
                {
                    pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.RowStyles.Add(new RowStyle());
                }
                v_zhl_02 = 0;
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            }

            v_byt_case = 0;

            v_uebergabe_elemente = null;
            v_uc_textbox_text = null;
            v_treenode = null;
        }

        /// <summary>
        /// Fills the payment-card panel that pr_v_ueberweisung created, adding a heading, the card
        /// holder and the card number, then places it into l_tlp at row l_zhl_01. Afterwards it
        /// prepares the empty direct-debit panel in the same way.
        /// p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18 must already exist when this runs.
        /// </summary>
        private void pr_v_kreditkarte(TableLayoutPanel l_tlp, Size l_size, int l_zhl_01)
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente v_uebergabe_elemente = null;
            uc_textbox_text v_uc_textbox_text = null;

            string v_txt_tabelle = null;

            int v_zhl_01 = 0;
            int v_zhl_02 = 0;

            byte v_byt_case = 0;

            for (byte fsw1 = 1; fsw1 == 1; fsw1++)
            {
                v_zhl_01 = 0;
                v_txt_tabelle = String.Empty;

                // Like the transfer heading, this needs both tree nodes to exist.
                v_txt_tabelle = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes["cls_BG_18_PAYMENT_CARD_INFORMATION"].Text;
                pr_f_tabpage_ueberschrift(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18, v_txt_tabelle, v_zhl_01);
                v_zhl_01++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18;
                // Unlike the transfer, no list is checked: both fields bind directly to the
                // card-information object of the invoice's payment instruction.
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION;
                v_uebergabe_elemente.p_binding_variablenname = "holder_name";
                v_uebergabe_elemente.p_lbl_text = "Karteninhaber";
                v_uebergabe_elemente.p_row_zaehler = v_zhl_01;
                v_uebergabe_elemente.p_tooltip_text =
                    cls_texte.p_f_tooltip_text("BT_88",
                    "Name des Karteninhabers.",
                    "", "");

                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);

                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);

                v_zhl_01++;
                v_uebergabe_elemente = null;
                v_uebergabe_elemente = new cls_uebergabe_elemente();
                v_uebergabe_elemente.p_tlp = pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18;
                v_uebergabe_elemente.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION;
                v_uebergabe_elemente.p_binding_variablenname = "primary_account_number";
                v_uebergabe_elemente.p_lbl_text = "Kartennummer *";
                v_uebergabe_elemente.p_row_zaehler = v_zhl_01;
                v_uebergabe_elemente.p_tooltip_text =
                    cls_texte.p_f_tooltip_text("BT_87",
                    "Die Nummer der Kreditkarte, die für die Zahlung genutzt wurde. Anmerkung: In Übereinstimmung mit den für Kreditkarten geltenden Sicherheitsstandards darf eine Rechnung nicht die vollständige Kartennummer enthalten.",
                    "", "");

                v_uc_textbox_text = null;
                v_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(v_uebergabe_elemente);

                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(v_uc_textbox_text, true);
                // The card panel is placed only after its rows are filled, at the row index the
                // caller passed.
                l_tlp.Controls.Add(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18, 0, l_zhl_01);
                l_zhl_01++;

                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19 = null;
                // The direct-debit panel gets the same layout as the card panel: a fixed label
                // column, four auto-size rows and one filling row. This method adds no fields to
                // it.
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19 = pr_f_tlp_erstellen("cls_BG_19_DIRECT_DEBIT", null, DockStyle.Top);
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.ColumnCount = 2;
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, l_size.Width));
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.RowCount = 5;
                for (v_zhl_02 = 1; v_zhl_02 < pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.RowCount; v_zhl_02++)
                {
                    pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.RowStyles.Add(new RowStyle());
                }
                v_zhl_02 = 0;
                pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            }

            v_byt_case = 0;

            v_uebergabe_elemente = null;
            v_uc_textbox_text = null;
        }
    }
}

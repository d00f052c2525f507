/*
 * Builds the Windows Forms input areas for an invoice's SEPA direct debit data, for the seller and
 * buyer company details, and for their contact persons. Each field is described by a
 * cls_uebergabe_elemente record. The record holds the target table, the row, the internal model
 * object and its property name, and, where present, the matching ZUGFeRD object and property.
 * pr_f_lbl_uc_textbox_text_erstellen turns each record into a label and textbox, and every textbox
 * is then added to the form's shared textbox collection. The company and contact builders first
 * run checks that set the shared stop flag in cls_statics.p_eigenschaften, then create a tab page
 * with a two-column table, fill it row by row and store page and table in the tree node's tag.
 * They return the new page, or null when a check stopped the build.
 */
using s2industries.ZUGFeRD;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Groups the page builders; they share state only through the static members of
    /// pr_frm_rechnung_erstellen_03 and cls_statics.
    /// </summary>
    internal partial class cls_tabpages_erstellen
    {
        /// <summary>
        /// Fills the form's BG_19 table with a heading and three direct debit fields, then places
        /// that table into l_tlp at column 0, row l_zhl_01. Like the other builders, the body sits
        /// in a for loop that runs exactly once, because l_for and l_00_version both start at 1.
        /// </summary>
        void pr_v_lastschrift(TableLayoutPanel l_tlp, Size l_size, int l_zhl_01)
        {
            // Every builder calls this first, before any of its own work.
            cls_startwerte.p_v_default();

            string l_ueberschrift = String.Empty;
            // Row counter inside the BG_19 table: heading on row 0, mandate reference on 1,
            // creditor id on 2, IBAN on 3.
            int l_zhl_02 = 0;

            byte l_00_version = 1;
            byte l_for = 1;
            for (; l_for == l_00_version; l_for++)
            {
                l_zhl_02 = 0;
                l_ueberschrift = String.Empty;
                // The heading text comes from the direct debit node under the payment instructions
                // node of the form's tree, so it matches the tree's wording; both nodes must
                // exist, because the name indexer yields null for a missing node and the next
                // access would then throw.
                l_ueberschrift = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes["cls_BG_19_DIRECT_DEBIT"].Text;
                pr_f_tabpage_ueberschrift(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19, l_ueberschrift, l_zhl_02);
                l_zhl_02++;

                cls_uebergabe_elemente l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19;
                // All three direct debit fields bind to a property called "identifier" on three
                // different objects of the direct debit group; none of them sets a ZUGFeRD
                // binding.
                l_uee.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier;
                l_uee.p_binding_variablenname = "identifier";
                // A new TreeNode that is never added to a tree; it only carries the field name in
                // the record, since this table has no tree node of its own to look children up
                // from.
                var l_treenode = new TreeNode();
                l_treenode.Name = "mandate_reference_identifier";
                l_uee.p_treenode = l_treenode;
                l_uee.p_lbl_text = "Mandatsreferenznr. *";
                l_uee.p_row_zaehler = l_zhl_02;
                l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_89", "Eindeutige Kennung, die vom Zahlungsempfänger zur Referenzierung der Einzugsermächtigung zugewiesen wird (Mandatsreferenznummer).", "", "");
                var l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);
                // The counter is advanced after each field here, so the next field gets the
                // following row.
                l_zhl_02++;


                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19;
                l_uee.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.bank_assigned_creditor_id;
                l_uee.p_binding_variablenname = "identifier";
                l_treenode = null;
                l_treenode = new TreeNode();
                l_treenode.Name = "bank_assigned_creditor_id";
                l_uee.p_treenode = l_treenode;
                l_uee.p_lbl_text = "Zahlungsempfänger *";
                l_uee.p_row_zaehler = l_zhl_02;
                l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_90", "Die eindeutige Kennung des Verkäufers  (Seller) oder des Zahlungsempfängers (Payee), um am SEPA-Lastschriftverfahren teilnehmen zu können (Gläubiger-ID).", "", "");
                // The shared local is cleared and reassigned for every field, so each record and
                // textbox is a separate object.
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);
                l_zhl_02++;

                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19;
                l_uee.p_binding_objekt = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier;
                l_uee.p_binding_variablenname = "identifier";
                l_treenode = null;
                l_treenode = new TreeNode();
                l_treenode.Name = "debited_account_identifier";
                l_uee.p_treenode = l_treenode;
                l_uee.p_lbl_text = "IBAN *";
                l_uee.p_row_zaehler = l_zhl_02;
                l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_91", "Die Kennung des Kontos, von dem die Lastschrift erfolgen soll: IBAN für Zahlungen im SEPA-Raum, Kontonummer oder IBAN im Falle von Auslandszahlungen.", "", "");
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                // The IBAN is the last row, so the counter is not advanced after it.
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                // The BG_19 table is added only after all its rows exist; its own position depends
                // entirely on the l_zhl_01 the caller passes in.
                l_tlp.Controls.Add(pr_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19, 0, l_zhl_01);


            }// for (; l_for == l_00_version; l_for++)
            l_for = 0;

        }// void pr_v_lastschrift(TableLayoutPanel l_tlp, Size l_size, int l_zhl_01)
        /// <summary>
        /// Builds the company page for a seller or a buyer from the tree node that describes it and
        /// the internal model object. The first one-pass loop holds only checks. The second pass
        /// builds the page, unless a check set the stop flag. Rows run: heading, identifier, name,
        /// trading name, postal address rows from a helper, then role-specific identifiers, and
        /// additional legal information last.
        /// </summary>
        System.Windows.Forms.TabPage pr_f_tabpage_elemente_erstellen_company(TreeNode l_treenode, object l_binding_objekt, string l_ueberschrift)
        {
            cls_startwerte.p_v_default();
            cls_BG_04_SELLER l_seller = null;
            cls_BG_07_BUYER l_buyer = null;
            cls_BG_99_COMPANY l_company = null;
            cls_party_uebergabe l_party = null;
            cls_uebergabe_elemente l_uee = null;
            ns_bits_controls.uc_textbox_text l_uc_tbt = null;
            cls_tn_tp_tag l_tn_tp_tag = null;
            LegalOrganization l_legal = null;
            GlobalID l_global_id = null;
            Type l_typ = null;
            TableLayoutPanel l_tlp = null;

            // l_fehler_00 is incremented before each check, so p_info tells which one failed: 1
            // null tree node, 2 null binding object, 3 null tag, 4 empty tab page name.
            int l_fehler_00 = 0;
            int l_zhl_00 = 0;
            // l_zhl_00 only counts row styles; l_zhl_01 is the table row the next field goes to.
            int l_zhl_01 = 0;

            TabPage l_tp = null;

            byte l_00_version = 1;
            byte l_for = 1;

            // This pass only validates; a break jumps past the remaining checks.
            for (; l_for == l_00_version; l_for++)
            {
#region Fehlerkontrolle
                l_fehler_00++;
                if (l_treenode == null)
                {

                    // The result of cls_stop.p_f_err is written to the shared stop flag, which the
                    // following line reads to leave the pass.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", l_fehler_00));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_fehler_00++;
                if (l_binding_objekt == null)
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", l_fehler_00));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
#endregion Fehlerkontrolle

            }
            l_for = 0;
            // Worked case: if the flag is true, l_00_version drops from 1 to 0, so the second loop
            // starts with l_for 1 ≠ 0, never runs, and l_tp is returned as null. The flag is
            // shared static state and is only assigned here when a check fails, so the value it
            // holds at this point decides, wherever it was set.
            if (cls_statics.p_eigenschaften.p_stop) { l_00_version -= 1; }

            l_for = 1;
            for (; l_for == l_00_version; l_for++)
            {
                l_seller = null;
                l_buyer = null;
                l_company = null;
                l_party = null;
                l_typ = null;

                // An exact type comparison: an object whose runtime type only derives from
                // cls_BG_04_SELLER or cls_BG_07_BUYER matches neither branch.
                l_typ = l_binding_objekt.GetType();
                if (l_typ == typeof(cls_BG_04_SELLER))
                {
                    l_seller = (cls_BG_04_SELLER)l_binding_objekt;
                    // The same object is also used through its cls_BG_99_COMPANY type, so all
                    // later shared fields bind through l_company whatever the role.
                    l_company = (cls_BG_99_COMPANY)l_binding_objekt;

                    // The ZUGFeRD invoice gets a Seller party before it is wrapped, so the
                    // export-side bindings built below point at an existing object.
                    if (pr_frm_rechnung_erstellen_03.p_zgf_neu.Seller == null)
                    {
                        pr_frm_rechnung_erstellen_03.p_zgf_neu.Seller = new Party();
                    }//if (pr_frm_rechnung_erstellen_03.p_zgf_neu.Seller == null)
                    // The wrapper pairs the ZUGFeRD party with the role type; it becomes the
                    // ZUGFeRD binding target for identifier and name.
                    l_party = new cls_party_uebergabe(pr_frm_rechnung_erstellen_03.p_zgf_neu.Seller, typeof(cls_BG_04_SELLER));
                    l_party.p_BG_typ = typeof(cls_BG_04_SELLER);
                }//if(l_typ == typeof(cls_BG_04_SELLER))
                else if (l_typ == typeof(cls_BG_07_BUYER))
                {
                    l_buyer = (cls_BG_07_BUYER)l_binding_objekt;
                    l_company = (cls_BG_99_COMPANY)l_binding_objekt;

                    // Same create-if-missing step for the Buyer party.
                    if (pr_frm_rechnung_erstellen_03.p_zgf_neu.Buyer == null)
                    {
                        pr_frm_rechnung_erstellen_03.p_zgf_neu.Buyer = new Party();
                    }//if (pr_frm_rechnung_erstellen_03.p_zgf_neu.Buyer == null)
                    l_party = new cls_party_uebergabe(pr_frm_rechnung_erstellen_03.p_zgf_neu.Buyer, typeof(cls_BG_07_BUYER));
                    l_party.p_BG_typ = typeof(cls_BG_07_BUYER);
                }// if(l_typ == typeof(cls_BG_04_SELLER))

                l_tn_tp_tag = null;

                string l_tabpage_name = string.Empty;
                // The tab page name is only read when the tag is exactly a cls_tn_tp_tag. A tag of
                // any other type leaves the name empty, and check 4 then stops the build.
                if(l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }// if(l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))

#region Fehlerkontrolle
                l_fehler_00++;
                // Check 3: the node has no tag at all.
                if (l_treenode.Tag == null)
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", l_fehler_00));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_fehler_00++;
                // Check 4 also guarantees that l_tn_tp_tag is not null further down, because the
                // name can only come from it.
                if (string.IsNullOrEmpty(l_tabpage_name))
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", l_fehler_00));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
#endregion Fehlerkontrolle

                l_tp = null;
                // The page receives the table through pr_v_tlp_in_panel and is named after the
                // tag's tab page name.
                l_tp = new System.Windows.Forms.TabPage();
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null, DockStyle.Top);
                pr_v_tlp_in_panel(l_tp, l_tlp, DockStyle.Top);
                l_tp.Name = l_tabpage_name;

                l_tlp.ColumnCount = 2;
                // Column 0 sizes itself to the widest label; column 1 takes all remaining width
                // for the textboxes.
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

                // Worked rows: with RowCount 16 the loop runs for l_zhl_00 = 1 to 15 and adds 15
                // auto-sized row styles. The single 100 percent style added next is the 16th, and
                // it takes all leftover height so the fields stay packed at the top.
                l_tlp.RowCount = 16;

                l_zhl_00 = 1;
                for (; l_zhl_00 < l_tlp.RowCount; l_zhl_00++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }// for (; l_zhl_00 < l_tlp.RowCount; l_zhl_00++)
                l_zhl_00 = 0;
                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                // Lets the page scroll when the rows are taller than the visible area.
                l_tlp.AutoScroll = true;

                l_zhl_01 = 0;
                // The heading takes row 0. Each field then increments l_zhl_01 before use, so the
                // counter always holds the row last filled.
                pr_f_tabpage_ueberschrift(l_tlp, l_ueberschrift, l_zhl_01);

                l_zhl_01++;
                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = l_tlp;
                l_uee.p_binding_objekt = l_company;
                l_uee.p_binding_variablenname = "identifier";
                // The field's tree node is looked up by name among the children of the given node;
                // a missing child gives null.
                l_uee.p_treenode = l_treenode.Nodes["identifier"];
                // The identifier is bound twice: to the internal company object and to the party
                // wrapper under "Kennung".
                l_uee.p_zgf_binding_objekt = l_party;
                l_uee.p_zgf_binding_variablenname = "Kennung";
                l_uee.p_lbl_text = "Kennung";
                l_uee.p_row_zaehler = l_zhl_01;
                // The tooltip's BT code follows the role: BT_29 for a seller, BT_46 for a buyer.
                if (l_seller != null)
                {
                    l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_29", "Eine (i. d. R. vom Erwerber vergebene) Kennung des Verkäufers, wie z. B. die Kreditorennummer für das Mittelbewirtschaftungsverfahren oder die Lieferantennummer für das Bestellsystem.", "", "");
                }// if (l_seller != null)
                else if (l_buyer != null)
                {
                    l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_46", "Eine (i. d. R. vom Verkäufer vergebene) Kennung des Erwerbers, wie z. B. die Debitorennummer für die Buchhaltung oder die Kundennnummer für die Auftragsverwaltung. Anmerkung: Für die Bildung des Buyer Identifier ist kein einheitliches Schema erforderlich.", "", "");
                }// if (l_seller != null)
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                // Only the identifier textbox gets the lost-focus handler, and it is attached
                // before the textbox is registered.
                l_uc_tbt.LostFocus += cls_frm_events.p_v_textbox_text_identifier_lost_focus;
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                l_zhl_01++;
                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = l_tlp;
                l_uee.p_binding_objekt = l_company;
                l_uee.p_binding_variablenname = "name";
                l_uee.p_zgf_binding_objekt = l_party;
                l_uee.p_zgf_binding_variablenname = "Name";
                l_uee.p_lbl_text = "Name *";
                cls_statics.p_eigenschaften.p_dummy = "name";
                l_uee.p_row_zaehler = l_zhl_01;
                if (l_seller != null)
                {
                    l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_27", "Der vollständige Name, unter dem der Verkäufer im nationalen Register für juristische Personen oder als steuerpflichtige Person eingetragen ist oder anderweitig als Person(en) handelt(Firma).", "", "");
                }// if (l_seller != null)
                else if (l_buyer != null)
                {
                    l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_44", "Der vollständige Name des Erwerbers.", "", "");
                }// if (l_seller != null)
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                l_zhl_01++;
                l_legal = null;
                // The ZUGFeRD legal organization is reused if the party already has one. Otherwise
                // a new one is created, assigned and read back, so the field binds to the instance
                // stored on the party.
                l_legal = l_party.p_zgf_party.SpecifiedLegalOrganization;
                if (l_legal == null)
                {
                    l_legal = new LegalOrganization();
                    l_party.p_zgf_party.SpecifiedLegalOrganization = l_legal;
                    l_legal = l_party.p_zgf_party.SpecifiedLegalOrganization;
                }
                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = l_tlp;
                l_uee.p_binding_objekt = l_company;
                l_uee.p_binding_variablenname = "trading_name";
                l_uee.p_treenode = l_treenode.Nodes["trading_name"];
                // The trading name is bound on the ZUGFeRD side to the legal organization's
                // TradingBusinessName, not to the party itself.
                l_uee.p_zgf_binding_objekt = l_legal;
                l_uee.p_zgf_binding_variablenname = "TradingBusinessName";
                l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes["trading_name"].Text;
                l_uee.p_row_zaehler = l_zhl_01;
                if (l_seller != null)
                {
                    l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_28", "Ein Name, unter dem der Verkäufer bekannt ist, sofern abweichend vom Namen des Verkäufers.", "", "");
                }// if (l_seller != null)
                else if (l_buyer != null)
                {
                    l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_45", "Ein Name, unter dem der Erwerber bekannt ist, sofern abweichend vom Namen des Erwerbers.", "", "");
                }// if (l_seller != null)
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                // Seller and buyer pages differ here: only the seller adds the tax registration
                // identifier and binds the legal registration identifier to the party's GlobalID.
                if (l_seller != null)
                {
                    // The postal address helper fills the rows after the trading name and returns
                    // a row number. Because the next field increments first, that number is
                    // treated as the last row used: a return of 7 puts the e-mail on row 8.
                    l_zhl_01 = pr_f_tabpage_elemente_erstellen_postal_adress(l_tlp, l_company.BG_POSTAL_ADDRESS, l_zhl_01, l_party);

                    l_zhl_01++;
                    l_uee = null;
                    l_uee = new cls_uebergabe_elemente();
                    l_uee.p_tlp = l_tlp;
                    // The e-mail binds to the "identifier" of the electronic_address object; the
                    // ZUGFeRD target object is left null while the property name "URIID" is still
                    // given.
                    l_uee.p_binding_objekt = l_company.electronic_address;
                    l_uee.p_binding_variablenname = "identifier";
                    l_uee.p_treenode = l_treenode.Nodes["electronic_address"];
                    l_uee.p_zgf_binding_objekt = null;
                    l_uee.p_zgf_binding_variablenname = "URIID";
                    l_uee.p_lbl_text = "E-Mail *";
                    l_uee.p_row_zaehler = l_zhl_01;
                    if (l_seller != null)
                    {
                        l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_34", "Gibt die elektronische Adresse des Verkäufers an, an die die Antwort der Anwendungsebene auf eine Rechnung gesendet werden kann.", "", "");
                    }//if (l_seller != null)
                    else if (l_buyer != null)
                    {
                        l_uee.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_49", "Gibt eine elektronische Adresse des Erwerbers an, an die eine Rechnung gesendet werden sollte.", "", "");
                    }//if (l_seller != null)
                    l_uc_tbt = null;
                    l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                    l_zhl_01++;
                    l_uee = null;
                    l_uee = new cls_uebergabe_elemente();
                    l_uee.p_tlp = l_tlp;
                    l_uee.p_binding_objekt = l_company.vat_identifier;
                    l_uee.p_binding_variablenname = "identifier";
                    l_uee.p_treenode = l_treenode.Nodes["vat_identifier"];
                    l_uee.p_zgf_binding_objekt = null;
                    l_uee.p_zgf_binding_variablenname = string.Empty;
                    // The label takes its text from the tree node, with " *" appended.
                    l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes["vat_identifier"].Text + " *";
                    l_uee.p_row_zaehler = l_zhl_01;
                    l_uc_tbt = null;
                    l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                    l_zhl_01++;
                    l_uee = null;
                    l_uee = new cls_uebergabe_elemente();
                    l_uee.p_tlp = l_tlp;
                    // Tax registration identifier, seller only; it has no ZUGFeRD binding.
                    l_uee.p_binding_objekt = l_company.tax_registration_identifier;
                    l_uee.p_binding_variablenname = "identifier";
                    l_uee.p_treenode = l_treenode.Nodes["tax_registration_identifier"];
                    l_uee.p_zgf_binding_objekt = null;
                    l_uee.p_zgf_binding_variablenname = string.Empty;
                    l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes["tax_registration_identifier"].Text;
                    l_uee.p_row_zaehler = l_zhl_01;
                    l_uc_tbt = null;
                    l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                    l_zhl_01++;
                    l_global_id = null;
                    // The GlobalID follows the same create, assign and read-back step as the legal
                    // organization, and is then bound through its "ID" property.
                    l_global_id = l_party.p_zgf_party.ID;
                    if (l_global_id == null)
                    {
                        l_global_id = new GlobalID();
                        l_party.p_zgf_party.ID = l_global_id;
                        l_global_id = l_party.p_zgf_party.ID;
                    }
                    l_uee = null;
                    l_uee = new cls_uebergabe_elemente();
                    l_uee.p_tlp = l_tlp;
                    l_uee.p_binding_objekt = l_company.legal_registration_identifier;
                    l_uee.p_binding_variablenname = "identifier";
                    l_uee.p_treenode = l_treenode.Nodes["legal_registration_identifier"];
                    l_uee.p_zgf_binding_objekt = l_global_id;
                    l_uee.p_zgf_binding_variablenname = "ID";
                    l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes["legal_registration_identifier"].Text;
                    l_uee.p_row_zaehler = l_zhl_01;
                    l_uc_tbt = null;
                    l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);
                }// if (l_seller != null)
                else if (l_buyer != null)
                {
                    // The buyer uses the same postal address helper with the buyer party wrapper,
                    // so row numbering continues exactly as for the seller.
                    l_zhl_01 = pr_f_tabpage_elemente_erstellen_postal_adress(l_tlp, l_company.BG_POSTAL_ADDRESS, l_zhl_01, l_party);

                    l_zhl_01++;
                    l_uee = null;
                    l_uee = new cls_uebergabe_elemente();
                    l_uee.p_tlp = l_tlp;
                    l_uee.p_binding_objekt = l_company.electronic_address;
                    l_uee.p_binding_variablenname = "identifier";
                    l_uee.p_treenode = l_treenode.Nodes["electronic_address"];
                    l_uee.p_zgf_binding_objekt = null;
                    l_uee.p_zgf_binding_variablenname = "URIID";
                    l_uee.p_lbl_text = "E-Mail *";
                    l_uee.p_row_zaehler = l_zhl_01;
                    l_uc_tbt = null;
                    l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                    l_zhl_01++;
                    l_uee = null;
                    l_uee = new cls_uebergabe_elemente();
                    l_uee.p_tlp = l_tlp;
                    l_uee.p_binding_objekt = l_company.vat_identifier;
                    l_uee.p_binding_variablenname = "identifier";
                    l_uee.p_treenode = l_treenode.Nodes["vat_identifier"];
                    l_uee.p_zgf_binding_objekt = null;
                    l_uee.p_zgf_binding_variablenname = string.Empty;
                    // The buyer label is read from the cls_BG_07_BUYER tree node.
                    l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_07_BUYER"].Nodes["vat_identifier"].Text + " *";
                    l_uee.p_row_zaehler = l_zhl_01;
                    l_uc_tbt = null;
                    l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                    l_zhl_01++;
                    l_uee = null;
                    l_uee = new cls_uebergabe_elemente();
                    l_uee.p_tlp = l_tlp;
                    l_uee.p_binding_objekt = l_company.legal_registration_identifier;
                    l_uee.p_binding_variablenname = "identifier";
                    l_uee.p_treenode = l_treenode.Nodes["legal_registration_identifier"];
                    l_uee.p_zgf_binding_objekt = null;
                    l_uee.p_zgf_binding_variablenname = string.Empty;
                    l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_07_BUYER"].Nodes["legal_registration_identifier"].Text;
                    l_uee.p_row_zaehler = l_zhl_01;
                    l_uc_tbt = null;
                    l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                    pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);
                }// if (l_seller != null)

                // Additional legal information is the last row for both roles and carries no
                // ZUGFeRD binding.
                l_zhl_01++;

                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = l_tlp;
                l_uee.p_binding_objekt = l_company;
                l_uee.p_binding_variablenname = "additional_legal_information";
                l_uee.p_treenode = l_treenode.Nodes["additional_legal_information"];
                l_uee.p_zgf_binding_variablenname = string.Empty;

                l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"].Nodes["additional_legal_information"].Text;
                l_uee.p_row_zaehler = l_zhl_01;
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);



                // Page and table are stored in the tree node's tag so the node can reach them
                // later; the tag is not null here, because check 4 let the build continue.
                l_tn_tp_tag.p_tabpage = l_tp;
                l_tn_tp_tag.p_tlp = l_tlp;
               }// for (; l_for == l_00_version; l_for++)
            l_for = 0;

            // l_tlp is null only when a check stopped the build. Otherwise ResumeLayout(false)
            // defers layout, and PerformLayout then lays the table out once with every row in
            // place.
            if (l_tlp != null)
            {
                l_tlp.ResumeLayout(false);
                l_tlp.PerformLayout();
            }

            // Locals are cleared before returning; only l_tp leaves the method.
            l_seller = null;
            l_buyer = null;
            l_company = null;
            l_party = null;
            l_uc_tbt = null;
            l_legal = null;
            l_global_id = null;
            l_tn_tp_tag = null;
            l_uee = null;
            l_typ = null;
            l_tlp = null;


            // Returns the built page, or null when any check stopped the build.
            return l_tp;
        }// System.Windows.Forms.TabPage pr_f_tabpage_elemente_erstellen_company(TreeNode l_treenode, object l_binding_objekt, string l_ueberschrift)
        /// <summary>
        /// Builds the contact person page for a seller or buyer, following the same two-pass
        /// pattern as the company builder. It has three fields (name, telephone and e-mail), each
        /// bound both to the internal contact and to the matching ZUGFeRD contact.
        /// </summary>
        System.Windows.Forms.TabPage pr_f_tabpage_elemente_erstellen_contact(TreeNode l_treenode, object l_binding_objekt, string l_ueberschrift)
        {
            cls_startwerte.p_v_default();
            cls_BG_04_SELLER l_seller = null;
            cls_BG_07_BUYER l_buyer = null;
            cls_BG_99_CONTACT l_contact = null;
            cls_uebergabe_elemente l_uee = null;
            ns_bits_controls.uc_textbox_text l_uc_tbt = null;
            cls_tn_tp_tag l_tn_tp_tag = null;
            Contact l_contact_zgf = null;
            Type l_typ = null;
            TableLayoutPanel l_tlp = null;


            // Check numbers here: 1 null tree node, 2 null tag, 3 empty tab page name.
            int l_fehler_00 = 0;
            int l_zhl_00 = 0;
            int l_zhl_01 = 0;

            string l_name = string.Empty;

            TabPage l_tp = null;

            byte l_00_version = 1;
            byte l_for = 1;

            for (; l_for == l_00_version; l_for++)
            {
#region Fehlerkontrolle
                l_fehler_00++;
                // The only check in the first pass; the binding object is used without a null
                // check.
                if (l_treenode == null)
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", l_fehler_00));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
#endregion Fehlerkontrolle

            }
            l_for = 0;
            // A set stop flag makes l_00_version 0, so the build loop is skipped and null is
            // returned.
            if (cls_statics.p_eigenschaften.p_stop) { l_00_version -= 1; }

            l_for = 1;
            for (; l_for == l_00_version; l_for++)
            {
                l_seller = null;
                l_buyer = null;
                l_contact = null;
                l_contact_zgf = null;

                l_name = string.Empty;

                // Exact type comparison, as in the company builder.
                l_typ = l_binding_objekt.GetType();
                if (l_typ == typeof(cls_BG_04_SELLER))
                {
                    l_seller = (cls_BG_04_SELLER)l_binding_objekt;
                    // The internal contact is the seller's BG_CONTACT, and the ZUGFeRD side is the
                    // invoice's SellerContact as it currently is.
                    l_contact = l_seller.BG_CONTACT;

                    l_contact_zgf = pr_frm_rechnung_erstellen_03.p_zgf_neu.SellerContact;
                    // l_name picks the tree node that supplies the label texts for this role.
                    l_name = "cls_BG_06_SELLER_CONTACT";
                }//if(l_typ == typeof(cls_BG_04_SELLER))
                else if (l_typ == typeof(cls_BG_07_BUYER))
                {
                    l_buyer = (cls_BG_07_BUYER)l_binding_objekt;
                    l_contact = l_buyer.BG_CONTACT;

                    l_contact_zgf = pr_frm_rechnung_erstellen_03.p_zgf_neu.BuyerContact;
                    l_name = "cls_BG_09_BUYER_CONTACT";
                }// if(l_typ == typeof(cls_BG_04_SELLER))

                l_tn_tp_tag = null;

                string l_tabpage_name = string.Empty;
                // Same tag rule as the company builder: a tag of another type leaves the name
                // empty and triggers check 3.
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }// if(l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))

#region Fehlerkontrolle
                l_fehler_00++;
                if (l_treenode.Tag == null)
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", l_fehler_00));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_fehler_00++;
                if (string.IsNullOrEmpty(l_tabpage_name))
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", l_fehler_00));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
#endregion Fehlerkontrolle

                l_tp = null;
                l_tp = new System.Windows.Forms.TabPage();
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null, DockStyle.Top);
                pr_v_tlp_in_panel(l_tp, l_tlp, DockStyle.Top);
                l_tp.Name = l_tabpage_name;

                l_tlp.ColumnCount = 2;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

                // Worked rows: RowCount 5 gives four auto-sized rows (heading, name, telephone,
                // e-mail) plus a fifth 100 percent filler row.
                l_tlp.RowCount = 5;
                l_zhl_00 = 1;
                for (; l_zhl_00 < l_tlp.RowCount; l_zhl_00++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }

                l_zhl_00 = 0;
                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

                l_zhl_01 = 0;
                pr_f_tabpage_ueberschrift(l_tlp, l_ueberschrift, l_zhl_01);

                l_zhl_01++;
                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = l_tlp;
                l_uee.p_binding_objekt = l_contact;
                l_uee.p_zgf_binding_objekt = l_contact_zgf;
                // The contact name binds to the internal property "point" and to the ZUGFeRD
                // property "Name"; its label is fixed text.
                l_uee.p_binding_variablenname = "point";
                l_uee.p_lbl_text = "Name";
                l_uee.p_zgf_binding_variablenname = "Name";
                l_uee.p_row_zaehler = l_zhl_01;
                l_uee.p_treenode = l_treenode.Nodes["point"];
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                l_zhl_01++;
                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = l_tlp;
                l_uee.p_binding_objekt = l_contact;
                l_uee.p_zgf_binding_objekt = l_contact_zgf;
                l_uee.p_binding_variablenname = "telephone_number";
                // Telephone and e-mail labels are read from the tree under l_name, so the seller
                // and buyer pages each show their own tree wording.
                l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_name].Nodes["telephone_number"].Text;
                l_uee.p_zgf_binding_variablenname = "PhoneNo";
                l_uee.p_row_zaehler = l_zhl_01;
                l_uee.p_treenode = l_treenode.Nodes["telephone_number"];
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                l_zhl_01++;
                l_uee = null;
                l_uee = new cls_uebergabe_elemente();
                l_uee.p_tlp = l_tlp;
                l_uee.p_binding_objekt = l_contact;
                l_uee.p_zgf_binding_objekt = l_contact_zgf;
                l_uee.p_binding_variablenname = "email_address";
                l_uee.p_lbl_text = pr_frm_rechnung_erstellen_03.p_trv.Nodes[l_name].Nodes["email_address"].Text;
                // The e-mail maps to the ZUGFeRD contact's EmailAddress.
                l_uee.p_zgf_binding_variablenname = "EmailAddress";
                l_uee.p_row_zaehler = l_zhl_01;
                l_uee.p_treenode = l_treenode.Nodes["email_address"];
                l_uc_tbt = null;
                l_uc_tbt = pr_f_lbl_uc_textbox_text_erstellen(l_uee);
                pr_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.p_v_add(l_uc_tbt);

                // Unlike the company builder, this also stores the tree node itself in the tag.
                l_tn_tp_tag.p_tabpage = l_tp;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_tn_tp_tag.p_treenode = l_treenode;
            }// for (; l_for == l_00_version; l_for++)
            l_for = 0;

            // Lays out the table once when it was built, as in the company builder.
            if (l_tlp != null)
            {
                l_tlp.ResumeLayout(false);
                l_tlp.PerformLayout();
            }

            l_seller = null;
            l_buyer = null;
            l_contact = null;
            l_uee = null;
            l_tn_tp_tag = null;
            l_uc_tbt = null;
            l_typ = null;
            l_tlp = null;
            // Returns the contact page, or null when a check stopped the build.
            return l_tp;
        }// System.Windows.Forms.TabPage pr_f_tabpage_elemente_erstellen_contact(TreeNode l_treenode, object l_binding_objekt, string l_ueberschrift)

    }//internal class cls_tabpages_erstellen
}//namespace pelronor

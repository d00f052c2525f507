/*
 * Builds the label-and-input rows of the shared row form pr_frm_dgv_zeile for three invoice
 * sections: document-level allowances and charges, prepaid and rounding amounts, and the VAT
 * breakdown. Each builder sets up the form's two-column table layout and puts a heading in row 0.
 * It then creates one control per row: it fills a fresh cls_uebergabe_elemente, passes it to a
 * creator method, and registers the returned control in the form's collections under its group
 * name. A running row counter decides where each control goes, so the table's RowCount must cover
 * the highest row used. At the end each builder makes the form taller and fixes that size as its
 * minimum.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ns_bits_controls;

namespace pelronor
{
    internal partial class cls_tabpages_erstellen
    {
        /// <summary>
        /// Lays out the allowance/charge editor in rows 0 to 11. The rows are the heading, three
        /// selection lists (kind, amount or percent, base-amount source), the reason text, two
        /// hidden reason-code lists, hidden percentage, base amount and amount fields, and then the
        /// visible VAT rate and VAT category. After this method returns, only the TextChanged
        /// handlers attached to the first three lists run when the user changes a selection.
        /// </summary>
        private void pr_v_rechnung_erstellen_zu_und_abschlaege_alternative()
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente o_klasse_uebergabe = null; 
            uc_textbox_zahl o_textbox_zahl = null;
            uc_textbox_text o_textbox_text = null;
            uc_cob_liste o_cob_liste = null;


            // Layout festlegen.
            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";
            // Twelve rows cover the heading at index 0 plus eleven input rows up to index 11.
            // Adding or removing a row below means changing this count and the row counter
            // sequence together.
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 12;

            // Adds one default style for each index from 2 to RowCount-1. For twelve rows that is
            // ten styles, and the fill style below makes eleven.
            for (int i1 = 2; i1 < pr_frm_dgv_zeile.tlp_elemente.RowCount; i1++)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle());
            }

            // The final style is percent-sized at 100, so it takes whatever height the auto-sized
            // styles leave over.
            pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle(SizeType.Percent, 100));


            string str_variablenname; 

            // Zeilenzaehler.
            int int_zeile = 0;


            // *************** zu- und Abschlaege.


            // Zeilenzaehler.
            int_zeile = 0;

            // The heading takes row 0. The counter moves on right after, so the first input lands
            // in row 1.
            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Zu- und Abschläge", int_zeile);
            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "zuschlag_abschlag";

            o_klasse_uebergabe = null;
            // Each row gets a fresh transfer object, so settings of one row never carry over into
            // the next, such as its enum type, tooltip or decimal limit.
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = "zuschlag_abschlag";
            // The enum type supplies this list's choices. Its member names are the texts that go
            // into the list's text box, as the initial value below shows.
            o_klasse_uebergabe.p_enum_typ = typeof(pc_enum.zuschlag_abschlag_art);
            o_klasse_uebergabe.p_lbl_text = "Zu-/Abschlag" + "";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            // The three leading lists and all numeric fields are grouped under
            // cls_BG_99_ALLOWANCES_CHARGES. Only the two reason-code lists use the BG-20 and BG-21
            // group names.
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            // The creator places a label and the list in the row given by p_row_zaehler and
            // returns the list. The registration that follows files it under the same group name
            // as p_bg_name.
            o_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(o_cob_liste, "cls_BG_99_ALLOWANCES_CHARGES", true);
            // Shows at most two entries at once in the drop-down.
            o_cob_liste.p_max_anz_angezeite_items = 2;
            // Preselects Abschlag by writing the member name into the list's text box. This
            // happens before the handler is attached, so the initial value does not raise the
            // zuschlag_abschlag handler.
            o_cob_liste.p_textbox.Text = Enum.GetName(typeof(pc_enum.zuschlag_abschlag_art), pc_enum.zuschlag_abschlag_art.Abschlag);
            // From here on, every change of the selected kind runs this handler on the row form.
            o_cob_liste.p_textbox.TextChanged += new System.EventHandler(this.pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag);


            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "betrag_prozent";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = "betrag_prozent";
            o_klasse_uebergabe.p_enum_typ = typeof(pc_enum.zuschlag_abschlag_eingabe);
            o_klasse_uebergabe.p_lbl_text = "Betrag/Prozent" + "";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            o_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(o_cob_liste, "cls_BG_99_ALLOWANCES_CHARGES", true);
            o_cob_liste.p_max_anz_angezeite_items = 2;
            // Prozent is preselected the same way, again before the handler below is attached.
            o_cob_liste.p_textbox.Text = Enum.GetName(typeof(pc_enum.zuschlag_abschlag_eingabe), pc_enum.zuschlag_abschlag_eingabe.Prozent);
            o_cob_liste.p_textbox.TextChanged += new System.EventHandler(this.pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_betrag_prozent);


            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "positionssumme";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = "positionssumme";
            // The user sees the label text Prozent for this base-amount-source list, while its
            // binding name is positionssumme.
            o_klasse_uebergabe.p_lbl_text = "Prozent" + "";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            o_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(o_klasse_uebergabe);
            // No enum type is set for this row, so the choices come from this fixed two-entry
            // string list.
            List<string> list = new List<string>();
            list.Add("Grundbetrag = netto Summe aller Positionen");
            list.Add("Grundbetrag = manuelle Eingabe");
            o_cob_liste.p_data_source = list;

            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(o_cob_liste, "cls_BG_99_ALLOWANCES_CHARGES", true);
            o_cob_liste.p_max_anz_angezeite_items = 2;
            // The initial text repeats the first list entry character for character, so it matches
            // one of the two choices. Any change to the entry strings must be made in both places.
            o_cob_liste.p_textbox.Text = "Grundbetrag = netto Summe aller Positionen";
            // This handler is attached after the initial text is set, so only later changes reach
            // it.
            o_cob_liste.p_textbox.TextChanged += new System.EventHandler(this.pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag_positionssumme);




            // BT-97, BT-104, BT-139, BT-144: Document level allowance reason 
            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "art";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            // Unlike the three lists above, this binding name comes from str_variablenname, so the
            // two must stay in step.
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "Art";
            cls_statics.p_eigenschaften.p_dummy = "reason";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            // BT-97 BT-139Document level allowance reason
            // BT-104 BT-144Document level charge reason
            o_klasse_uebergabe.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_97" + ", " + "BT_104" + ", " + "BT_139" + ", " + "BT_144",
                "Der in Textform angegebene Grund für den Nachlass auf der Dokumentenebene.",
                "",
                "");
            // This text box is kept in its own local instead of o_textbox_text. It is registered
            // in the form's dictionary of text boxes without any event handlers.
            uc_textbox_text o_textbox_text_reason = null;
            o_textbox_text_reason = pr_f_lbl_uc_textbox_text_erstellen(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(o_textbox_text_reason, true);


            // BT-98, BT-105, BT-140, BT-145: Document level allowance reason code
            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "reason_code";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            // Both reason-code rows carry the same str_variablenname. They stay apart through
            // different binding names from pc_txt and different group names.
            o_klasse_uebergabe.p_binding_variablenname = pc_txt.BG_20_reason_code_frm_uebergabe;
            o_klasse_uebergabe.p_enum_typ = typeof(AllowanceReasonCodes);
            // The trailing asterisk marks a required field, matching the note set in the status
            // line at the end of this method.
            o_klasse_uebergabe.p_lbl_text = "Abschlag Kennung *";
            cls_statics.p_eigenschaften.p_dummy = "reason_code";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES";
            o_klasse_uebergabe.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_98" + ", " + "BT_105" + ", " + "BT_140" + ", " + "BT_145",
                "Der als Code angegebene Grund für den Nachlass auf der Dokumentenebene. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. Dabei müssen Document level allowance reason code und Document level allowance reason text den gleichen Grund für den Nachlass angeben.",
                "",
                "");
            o_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(o_klasse_uebergabe);
            // Registered under the BG-20 group, not the shared BG-99 group of the surrounding
            // rows.
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(o_cob_liste, "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES", true);
            o_cob_liste.p_max_anz_angezeite_items = 8;
            // Preselects, by name, the AllowanceReasonCodes member whose underlying value is 18.
            // The preselection therefore follows the numbering of the library enum rather than a
            // member named in this code.
            o_cob_liste.p_textbox.Text = Enum.GetName(typeof(AllowanceReasonCodes), (AllowanceReasonCodes)18);
            // The list starts disabled and hidden. Its label, reached through the cls_tag stored
            // in the control's Tag, is hidden too, so the row shows as empty. The cast requires
            // that the creator stored a cls_tag there.
            o_cob_liste.Enabled = false;
            o_cob_liste.Hide();
            ((cls_tag)o_cob_liste.Tag).p_label.Hide();


            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "reason_code";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            // Same layout as the allowance-code row, but with the BG-21 binding name,
            // ChargeReasonCodes and the cls_BG_21_DOCUMENT_LEVEL_CHARGES group.
            o_klasse_uebergabe.p_binding_variablenname = pc_txt.BG_21_reason_code_frm_uebergabe;
            o_klasse_uebergabe.p_enum_typ = typeof(ChargeReasonCodes);
            o_klasse_uebergabe.p_lbl_text = "Zuschlag Kennung *";
            cls_statics.p_eigenschaften.p_dummy = "reason_code";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_21_DOCUMENT_LEVEL_CHARGES";
            o_klasse_uebergabe.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_98" + ", " + "BT_105" + ", " + "BT_140" + ", " + "BT_145",
                "Der als Code angegebene Grund für den Nachlass auf der Dokumentenebene. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. Dabei müssen Document level allowance reason code und Document level allowance reason text den gleichen Grund für den Nachlass angeben.",
                "",
                "");
            o_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(o_cob_liste, "cls_BG_21_DOCUMENT_LEVEL_CHARGES", true);
            o_cob_liste.p_max_anz_angezeite_items = 8;
            // Preselects the ChargeReasonCodes member whose underlying value is 19. The list and
            // its label are then disabled and hidden exactly like the allowance codes, so neither
            // code list is visible when the form opens.
            o_cob_liste.p_textbox.Text = Enum.GetName(typeof(ChargeReasonCodes), (ChargeReasonCodes)19);
            o_cob_liste.Enabled = false;
            o_cob_liste.Hide();
            ((cls_tag)o_cob_liste.Tag).p_label.Hide();




            // ************** Prozentsatz (BT-94, BT-101, BT-138, BT-143)
            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "prozentsatz";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "Prozentsatz" + " *";
            cls_statics.p_eigenschaften.p_dummy = "percentage";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            // The decimal limit of two goes to the number text box creator for this percentage
            // field. The base amount, amount and VAT rate rows below use the same limit.
            o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            o_klasse_uebergabe.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_94" + ", " + "BT_101" + ", " + "BT_138" + ", " + "BT_143",
                "Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Nachlasses auf der Dokumentenebene zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.",
                "",
                "");

            // The creator returns a number text box for the row, which is then registered in the
            // form's dictionary of number text boxes.
            o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);

            // TextChanged and LostFocus both use the shared amount handlers from cls_frm_events.
            // Every editable numeric field in this file gets this same pair.
            o_textbox_zahl.TextChanged += new EventHandler(cls_frm_events.p_v_textbox_text_changed_amount);
            o_textbox_zahl.LostFocus += new EventHandler(cls_frm_events.p_v_textbox_lost_focus_amount);
            
            // Percentage, base amount and amount all start hidden together with their labels, and
            // this method never shows them again.
            o_textbox_zahl.Hide();
            ((cls_tag)o_textbox_zahl.Tag).p_label.Hide();



            // ************* Grundbetrag (BT-93, BT-100, BT-137, BT-142)
            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "grundbetrag";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "Grundbetrag" + " *";
            cls_statics.p_eigenschaften.p_dummy = "base_amount";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            o_klasse_uebergabe.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_93" + ", " + "BT_100" + ", " + "BT_137" + ", " + "BT_142",
                "Der Grundbetrag, der in Verbindung mit dem Prozentsatz des Nachlasses auf der Dokumentenebene zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.",
                "",
                "");

            o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);

            o_textbox_zahl.TextChanged += new EventHandler(cls_frm_events.p_v_textbox_text_changed_amount);
            o_textbox_zahl.LostFocus += new EventHandler(cls_frm_events.p_v_textbox_lost_focus_amount);
            
            o_textbox_zahl.Hide();
            ((cls_tag)o_textbox_zahl.Tag).p_label.Hide();



            // ****** betrag (Item: BT-92, BT-99, BT-136, BT-141
            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "betrag";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "Betrag" + " *";
            cls_statics.p_eigenschaften.p_dummy = "amount";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            o_klasse_uebergabe.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_92" + ", " + "BT_99" + ", " + "BT_136" + ", " + "BT_141",
                "Der Nachlassbetrag ohne Umsatzsteuer.",
                "",
                "");
            
            o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);

            o_textbox_zahl.TextChanged += new EventHandler(cls_frm_events.p_v_textbox_text_changed_amount);
            // Besides the shared amount handler, the amount field gets a second TextChanged
            // handler. Multicast delegates run in subscription order, so the generic handler
            // always runs first.
            o_textbox_zahl.TextChanged += new EventHandler(cls_frm_events.p_v_textbox_text_changed_amount_zu_und_abschlag_betrag);
            o_textbox_zahl.LostFocus += new EventHandler(cls_frm_events.p_v_textbox_lost_focus_amount);

            // Hidden with its label, like the percentage and base amount rows.
            o_textbox_zahl.Hide();
            ((cls_tag)o_textbox_zahl.Tag).p_label.Hide();


            // ****** mwst (BT-96, BT-103
            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "mwst";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "MwSt" + " %" + " *";
            cls_statics.p_eigenschaften.p_dummy = "vat_rate";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            o_klasse_uebergabe.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_96" + ", " + "BT_103",
                "Der für den Nachlass auf der Dokumentenebene geltende und in Prozent angegebene Umsatzsteuersatz.",
                "",
                "");

            // The VAT rate field is not hidden, so it is visible from the start along with the VAT
            // category list.
            o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);

            o_textbox_zahl.TextChanged += new EventHandler(cls_frm_events.p_v_textbox_text_changed_amount);
            o_textbox_zahl.LostFocus += new EventHandler(cls_frm_events.p_v_textbox_lost_focus_amount);




            // ********* vat_category_code (BT-95, BT-102
            int_zeile++;

            str_variablenname = string.Empty;
            str_variablenname = "vat_category_code";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = "vat_category_code";
            o_klasse_uebergabe.p_enum_typ = typeof(TaxCategoryCodes);
            o_klasse_uebergabe.p_lbl_text = "Steuerkategorie" + " *";
            cls_statics.p_eigenschaften.p_dummy = "vat_category_code";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";
            o_klasse_uebergabe.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_95" + ", " + "BT_102",
                "Ein Code für das Umsatzsteuermerkmal, das auf den Nachlass auf Dokumentenebene anzuwenden ist. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:",
                "",
                "");
            // The VAT category list gets no TextChanged handler, unlike the three lists at the
            // top.
            o_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(o_cob_liste, "cls_BG_99_ALLOWANCES_CHARGES", true);
            o_cob_liste.p_max_anz_angezeite_items = 8;
            // Preselects TaxCategoryCodes.A by its member name, with up to eight entries visible
            // in the drop-down.
            o_cob_liste.p_textbox.Text = Enum.GetName(typeof(TaxCategoryCodes), TaxCategoryCodes.A);


            // Grows the form by 70 pixels to fit the rows. It then fixes the resulting width and
            // height as the minimum size, so the user cannot shrink the form below this.
            pr_frm_dgv_zeile.Height = pr_frm_dgv_zeile.Height + 70;
            pr_frm_dgv_zeile.MinimumSize = new System.Drawing.Size(pr_frm_dgv_zeile.Width, pr_frm_dgv_zeile.Height);

            // Explains the asterisks that end several labels above.
            pr_frm_dgv_zeile.p_lbl_statuszeile.Text = "* Pflichtfeld";

            o_klasse_uebergabe = null;
            o_textbox_zahl = null;
            o_textbox_text = null;
            o_cob_liste = null;


        }

        /// <summary>
        /// Builds the prepaid/rounding editor. It shows only those amount fields whose nodes are
        /// checked in the tree view of pr_frm_rechnung_erstellen_03. With both checked, the rows
        /// are heading 0, paid amount 1 and rounding amount 2; with only rounding checked, rounding
        /// lands in row 1.
        /// </summary>
        private void pr_v_rechnung_erstellen_vorrauszahlung()
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente o_klasse_uebergabe = null;
            uc_textbox_zahl o_textbox_zahl = null;

            // Layout festlegen.
            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";
            // Four rows leave room for the heading and at most two amount rows, so index 3 is
            // never filled by this method.
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 4;

            // With RowCount 4, the loop adds two default styles, for i1 = 2 and 3, before the fill
            // style.
            for (int i1 = 2; i1 < pr_frm_dgv_zeile.tlp_elemente.RowCount; i1++)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle());
            }

            pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            // Zeilenzaehler.
            int int_zeile = 0;

            // *************** Vorauszahlung


            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Vorauszahlung", int_zeile);

            // The heading stays in row 0, and the counter moves on only inside each branch, so a
            // row is used only when a field is actually created.
            bool b_test01 = false;
            // Both key lookups must find their node. TreeNodeCollection returns null for an
            // unknown key, and the following Nodes access would then throw.
            b_test01 = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes["paid_amount"].Checked;

            if (b_test01 == true)
            {
                int_zeile++;

                string str_variablenname = string.Empty; ;
                str_variablenname = "paid_amount";

                o_klasse_uebergabe = null;
                o_klasse_uebergabe = new cls_uebergabe_elemente();
                o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
                o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
                o_klasse_uebergabe.p_binding_objekt = null;
                o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
                o_klasse_uebergabe.p_lbl_text = "Vorauszahlung";
                o_klasse_uebergabe.p_row_zaehler = int_zeile;
                o_klasse_uebergabe.p_bg_name = "cls_BG_22_DOCUMENT_TOTALS";
                // The paid amount gets no tooltip and no required asterisk, unlike the allowance
                // fields.
                o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;

                o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);
                pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);

                o_textbox_zahl.TextChanged += new EventHandler(cls_frm_events.p_v_textbox_text_changed_amount);
                o_textbox_zahl.LostFocus += new EventHandler(cls_frm_events.p_v_textbox_lost_focus_amount);
            }



            b_test01 = false;
            // The same flag is reset and reused for the rounding check.
            b_test01 = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes["rounding_amount"].Checked;

            if (b_test01 == true)
            {
                // Continues from wherever the paid amount left the counter, so rounding takes row
                // 2 when both are checked and row 1 otherwise.
                int_zeile++;

                string str_variablenname = string.Empty; ;
                str_variablenname = "rounding_amount";

                o_klasse_uebergabe = null;
                o_klasse_uebergabe = new cls_uebergabe_elemente();
                o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
                o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
                o_klasse_uebergabe.p_binding_objekt = null;
                o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
                o_klasse_uebergabe.p_lbl_text = "Rundungsbetrag";
                o_klasse_uebergabe.p_row_zaehler = int_zeile;
                o_klasse_uebergabe.p_bg_name = "cls_BG_22_DOCUMENT_TOTALS";
                o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;

                o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);
                pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);

                o_textbox_zahl.TextChanged += new EventHandler(cls_frm_events.p_v_textbox_text_changed_amount);
                o_textbox_zahl.LostFocus += new EventHandler(cls_frm_events.p_v_textbox_lost_focus_amount);
            }



            // The form grows by 50 pixels however many of the two fields were created, and the new
            // size becomes the minimum.
            pr_frm_dgv_zeile.Height = pr_frm_dgv_zeile.Height + 50;
            pr_frm_dgv_zeile.MinimumSize = new System.Drawing.Size(pr_frm_dgv_zeile.Width, pr_frm_dgv_zeile.Height);

            o_klasse_uebergabe = null;
            o_textbox_zahl = null;


        }

        /// <summary>
        /// Builds the VAT breakdown editor in rows 0 to 6. The rows are the heading, the category
        /// and exemption-reason-code lists, the exemption-reason text, and then base amount, VAT
        /// and tax amount fields that are disabled. No list gets an initial text or a handler, and
        /// the disabled number fields get no event handlers, so nothing in this method fills or
        /// reacts to them.
        /// </summary>
        private void pr_v_rechnung_erstellen_umsatzsteueraufschluesselung()
        {
            cls_startwerte.p_v_default();

            cls_uebergabe_elemente o_klasse_uebergabe = null;
            uc_textbox_zahl o_textbox_zahl = null;
            uc_textbox_text o_textbox_text = null;
            uc_cob_liste o_cob_liste = null;

            // Layout festlegen.
            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";
            // Eight rows cover the heading plus six inputs at indexes 1 to 6, leaving index 7
            // free.
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 8;

            // This loop starts at 1, so for RowCount 8 it adds seven default styles (i1 = 1 to 7)
            // before the fill style.
            for (int i1 = 1; i1 < pr_frm_dgv_zeile.tlp_elemente.RowCount; i1++)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle());
            }

            pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle(SizeType.Percent, 100));


            // Zeilenzaehler.
            int int_zeile = 0;

            string str_variablenname;

            // The heading takes row 0, and the counter moves on once before the first input.
            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Umsatzsteueraufschlüsselung", int_zeile);
            int_zeile++;

            // Umsatzsteueraufschluesselung
            cls_statics.p_eigenschaften.p_dummy = "TODO";
            str_variablenname = "id";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            // Category values come from the library's TaxCategoryCodes, the same enum as the VAT
            // category list in the allowance editor.
            o_klasse_uebergabe.p_enum_typ = typeof(s2industries.ZUGFeRD.TaxCategoryCodes);
            o_klasse_uebergabe.p_lbl_text = "Kategorie";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_23_VAT_BREAKDOWN";

            o_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(o_klasse_uebergabe);
            // All six inputs of this editor share the cls_BG_23_VAT_BREAKDOWN group name.
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(o_cob_liste, "cls_BG_23_VAT_BREAKDOWN", true);
            o_cob_liste.p_max_anz_angezeite_items = 8;


            int_zeile++;

            // Steuerbefreiungsgrund_Code
            str_variablenname = "steuerbefreiungsgrund_code";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            // Exemption codes come from the library's TaxExemptionReasonCodes, with up to eight
            // entries visible at once.
            o_klasse_uebergabe.p_enum_typ = typeof(s2industries.ZUGFeRD.TaxExemptionReasonCodes);
            o_klasse_uebergabe.p_lbl_text = "Steuerbefreiungsgrund_Code";
            cls_statics.p_eigenschaften.p_dummy = "tax_exemption_reason_code";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_23_VAT_BREAKDOWN";

            o_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(o_klasse_uebergabe);
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(o_cob_liste, "cls_BG_23_VAT_BREAKDOWN", true);
            o_cob_liste.p_max_anz_angezeite_items = 8;


            int_zeile++;

            // Steuerbefreiungsgrund
            str_variablenname = "steuerbefreiungsgrund";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "Steuerbefreiungsgrund";
            cls_statics.p_eigenschaften.p_dummy = "tax_exemption_reason";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_23_VAT_BREAKDOWN";

            // The free-text reason is registered without handlers, like the reason text in the
            // allowance editor.
            o_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(o_klasse_uebergabe);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(o_textbox_text, true);




            int_zeile++;

            // Grundbetrag
            str_variablenname = "grundbetrag";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "Grundbetrag";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_23_VAT_BREAKDOWN";
            o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;

            o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);
            // Disabled so the user cannot type a base amount, and unlike the editable number
            // fields above it gets no amount handlers.
            o_textbox_zahl.Enabled = false;


            int_zeile++;

            // MwSt
            str_variablenname = "mwst";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "MwSt";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_23_VAT_BREAKDOWN";
            o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;

            o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);
            // The VAT field is disabled in the same way and has no handlers.
            o_textbox_zahl.Enabled = false;


            int_zeile++;

            // Steuerbetrag
            str_variablenname = "steuerbetrag";

            o_klasse_uebergabe = null;
            o_klasse_uebergabe = new cls_uebergabe_elemente();
            o_klasse_uebergabe.p_form = pr_frm_dgv_zeile;
            o_klasse_uebergabe.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            o_klasse_uebergabe.p_binding_objekt = null;
            o_klasse_uebergabe.p_binding_variablenname = str_variablenname;
            o_klasse_uebergabe.p_lbl_text = "Steuerbetrag";
            o_klasse_uebergabe.p_row_zaehler = int_zeile;
            o_klasse_uebergabe.p_bg_name = "cls_BG_23_VAT_BREAKDOWN";
            o_klasse_uebergabe.p_anz_dezimalstellen_max = 2;

            o_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(o_klasse_uebergabe);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(o_textbox_zahl, true);
            // The tax amount is disabled too, so all three amount rows only display values.
            o_textbox_zahl.Enabled = false;


            // Einfuegen
            pr_frm_dgv_zeile.Height = pr_frm_dgv_zeile.Height + 50;
            // As in the prepaid editor, the form grows by 50 pixels before its size becomes the
            // minimum.
            pr_frm_dgv_zeile.MinimumSize = new System.Drawing.Size(pr_frm_dgv_zeile.Width, pr_frm_dgv_zeile.Height);


            o_klasse_uebergabe = null;
            o_textbox_zahl = null;
            o_cob_liste = null;


        }
    }
}

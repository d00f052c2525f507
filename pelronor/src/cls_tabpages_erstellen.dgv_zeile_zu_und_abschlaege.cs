/*
 * Fills the shared grid of the line dialog pr_frm_dgv_zeile with the allowance-and-charge inputs,
 * one grid row per element. A local row counter climbs from the heading at row 0 to the tax
 * category at row 11. The two radio pairs and the checkbox sit in captionless group boxes that
 * span both columns. The text, number and code-list inputs come from the shared builder helpers,
 * each fed a fresh cls_uebergabe_elemente. Every control is registered in the dialog's lists or
 * dictionaries and wired to dialog or cls_frm_events handlers; the reason codes, percentage, base
 * amount and amount start hidden, and the form then grows to fit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ns_bits_controls;
using s2industries.ZUGFeRD;

namespace pelronor
{
    /// <summary>
    /// cls_tabpages_erstellen: Verwaltet Tabpages, die nur auf dieseer form zu finden sind.
    /// </summary>
    internal partial class cls_tabpages_erstellen
    {
        ///<summary>Rechnung Zu- und Abschläge (ok)</summary>
        private void pr_v_rechnung_erstellen_zu_und_abschlaege()
        {
            // Called once before any control of this section is created.
            cls_startwerte.p_v_default();
            // These working references are reused by every block below, and each block overwrites
            // them first. A reference read inside a block therefore always belongs to the control
            // that block has just built.
            cls_uebergabe_elemente tmp_uebergabe_elemente = null;
            uc_textbox_zahl tmp_uc_textbox_zahl = null;
            uc_textbox_text tmp_uc_textbox_text = null;
            uc_cob_liste tmp_uc_cob_liste = null;
            TableLayoutPanel tlp_tmp = null;
            GroupBox tlp_grb = null;
            RadioButton rb_tmp = null;
            RadioButton rb_tmp2 = null;
            RadioButton rb_tmp3 = null;
            RadioButton rb_tmp4 = null;
            CheckBox cb_tmp = null;
            Label cbox_lbl = null;
            Label lbl_tmp = null;
            string index = null;
            int t = 0;

            int row = 0;




            // The group boxes below fill both of these columns by spanning them.
            pr_frm_dgv_zeile.tlp_elemente.ColumnCount = 2;
            // erste Spalte kann Homogen sein, das muß nicht von größter Zeile kommen, sondern der überlappt einfach
            pr_frm_dgv_zeile.tlp_elemente.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            cls_statics.p_eigenschaften.p_dummy = "Bei Änderungen an der Anzahl der Werte im 'frm_dgv_zeile' hier aendern.";


            // ===========================================================================================
            // für Tag in Tabelle Rechnung (ZUGFeRD1 Bedingungen)
            // ===========================================================================================
            pr_frm_dgv_zeile.tlp_elemente.RowCount = 12;    // 11 Rows zu Gruppe und letzte aber Platzhalter

            // Starting at 2, this adds RowCount minus 2 default RowStyles, here ten, and each
            // sizes to its content. The percent style appended after the loop becomes the eleventh
            // entry (index 10) and takes whatever height is left over.
            for (t = 2; t < pr_frm_dgv_zeile.tlp_elemente.RowCount; t++)
            {
                pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle());
            }

            // t serves only as the loop counter and is not read again.
            t = 0;
            pr_frm_dgv_zeile.tlp_elemente.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            // (0) Überschrift
            row = 0;
            // Row 0 holds the heading. Every later block increments row before placing its
            // element, so row always names the grid row of the element being built.
            pr_f_tabpage_ueberschrift(pr_frm_dgv_zeile.tlp_elemente, "Zu- und Abschläge", row);


            // ---------------------------------------------------------------------------
            // =1= (1) Geschäftsfall-Gruppe erstellen (GroupBox & hier Text egal)
            // ---------------------------------------------------------------------------
            row++;
            // The radio buttons' parent is this box's inner TableLayoutPanel, not the grid. That
            // makes Zuschlag and Abschlag exclusive to each other, yet independent of the
            // Betrag/Prozent pair in the next box.
            tlp_grb = new GroupBox();
            tlp_grb.AutoSize = true;
            tlp_grb.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_grb.Dock = DockStyle.Fill;
            tlp_grb.Text = string.Empty;
            tlp_grb.Margin = new Padding(1, 0, 1, 0);
            tlp_grb.Padding = new Padding(0);
            tlp_grb.Name = "grb_" + "zuschlag_abschlag";
            // The 2-point font keeps the empty caption strip of the box thin. Font passes down to
            // child controls, so the radio buttons set their own font from the grid; without that
            // they would render at 2 points.
            tlp_grb.Font = new Font("Microsoft Sans Serif", (float)(2.0), FontStyle.Regular, GraphicsUnit.Point, (byte)0);

            tlp_tmp = new TableLayoutPanel();
            tlp_tmp.AutoSize = true;
            tlp_tmp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_tmp.Dock = DockStyle.Fill;
            tlp_tmp.Margin = new Padding(0);
            tlp_tmp.Padding = new Padding(0);
            // The first column sizes to its radio button (a default ColumnStyle is AutoSize), and
            // the second takes all remaining width at 100 percent.
            tlp_tmp.ColumnCount = 2;
            tlp_tmp.ColumnStyles.Add(new ColumnStyle());
            tlp_tmp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Platzhalter rechte Seite hinzufügen
            tlp_tmp.RowCount = 1;
            tlp_tmp.RowStyles.Add(new RowStyle());
            tlp_grb.Controls.Add(tlp_tmp);

            rb_tmp = new RadioButton();
            rb_tmp.Text = "Zuschlag";
            rb_tmp.Dock = DockStyle.Fill;
            rb_tmp.Margin = new Padding(3, 1, 3, 1);
            rb_tmp.Padding = new Padding(0);
            rb_tmp.Font = pr_frm_dgv_zeile.tlp_elemente.Font;
            rb_tmp.Name = "rb_" + "zuschlag";
            // Each button has its own dialog handler. CheckedChanged fires both for the button
            // being checked and for the one being cleared, so switching the choice runs both
            // handlers.
            rb_tmp.CheckedChanged += pr_frm_dgv_zeile.p_v_rb_checked_changed_zuschlag;

            rb_tmp2 = new RadioButton();
            rb_tmp2.Text = "Abschlag";
            rb_tmp2.Dock = DockStyle.Fill;
            rb_tmp2.Margin = new Padding(3, 1, 3, 1);
            rb_tmp2.Padding = new Padding(0);
            rb_tmp2.Font = pr_frm_dgv_zeile.tlp_elemente.Font;
            rb_tmp2.Name = "rb_" + "abschlag";
            rb_tmp2.CheckedChanged += pr_frm_dgv_zeile.p_v_rb_checked_changed_abschlag;

            // Column 0 and column 1 of the panel's single row, matching the two column styles
            // above.
            tlp_tmp.Controls.Add(rb_tmp, 0, 0);
            tlp_tmp.Controls.Add(rb_tmp2, 1, 0);
            pr_frm_dgv_zeile.tlp_elemente.Controls.Add(tlp_grb, 0, row);
            // Spanning both grid columns makes the box cover the full row width.
            pr_frm_dgv_zeile.tlp_elemente.SetColumnSpan(tlp_grb, 2);

            // Registered so the dialog can reach these controls later through its lists. Nothing
            // in this method reads them back.
            pr_frm_dgv_zeile.p_liste_aller_groupbox.Add(tlp_grb);
            pr_frm_dgv_zeile.p_liste_aller_radio_buttons.Add(rb_tmp);
            pr_frm_dgv_zeile.p_liste_aller_radio_buttons.Add(rb_tmp2);


            // ---------------------------------------------------------------------------
            // =2= (2) Geschäftsfall-Gruppe erstellen (GroupBox & hier Text egal)
            // ---------------------------------------------------------------------------
            row++;
            tlp_grb = new GroupBox();
            tlp_grb.AutoSize = true;
            tlp_grb.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_grb.Dock = DockStyle.Fill;
            tlp_grb.Text = string.Empty;
            tlp_grb.Margin = new Padding(1, 0, 1, 0);
            tlp_grb.Padding = new Padding(0);
            tlp_grb.Name = "grb_" + "betrag_prozent";
            tlp_grb.Font = new Font("Microsoft Sans Serif", (float)(2.0), FontStyle.Regular, GraphicsUnit.Point, (byte)0);

            tlp_tmp = new TableLayoutPanel();
            tlp_tmp.AutoSize = true;
            tlp_tmp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_tmp.Dock = DockStyle.Fill;
            tlp_tmp.Margin = new Padding(0);
            tlp_tmp.Padding = new Padding(0);
            tlp_tmp.ColumnCount = 2;
            tlp_tmp.ColumnStyles.Add(new ColumnStyle());
            tlp_tmp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Platzhalter rechte Seite hinzufügen
            tlp_tmp.RowCount = 1;
            tlp_tmp.RowStyles.Add(new RowStyle());
            tlp_grb.Controls.Add(tlp_tmp);

            rb_tmp = new RadioButton();
            rb_tmp.Text = "Betrag";
            rb_tmp.Dock = DockStyle.Fill;
            rb_tmp.Margin = new Padding(3, 1, 3, 1);
            rb_tmp.Padding = new Padding(0);
            rb_tmp.Font = pr_frm_dgv_zeile.tlp_elemente.Font;
            // Here rb is joined directly with no underscore, giving rbbetrag and rbprozent, so any
            // lookup by name must use exactly these strings.
            rb_tmp.Name = "rb" + "betrag";
            // As with the first pair, Betrag and Prozent each get their own dialog handler, and
            // both fire on every switch.
            rb_tmp.CheckedChanged += pr_frm_dgv_zeile.p_v_rb_checked_changed_betrag;

            rb_tmp2 = new RadioButton();
            rb_tmp2.Text = "Prozent";
            rb_tmp2.Dock = DockStyle.Fill;
            rb_tmp2.Margin = new Padding(3, 1, 3, 1);
            rb_tmp2.Padding = new Padding(0);
            rb_tmp2.Font = pr_frm_dgv_zeile.tlp_elemente.Font;
            rb_tmp2.Name = "rb" + "prozent";
            rb_tmp2.CheckedChanged += pr_frm_dgv_zeile.p_v_rb_checked_changed_prozent;

            tlp_tmp.Controls.Add(rb_tmp, 0, 0);
            tlp_tmp.Controls.Add(rb_tmp2, 1, 0);
            pr_frm_dgv_zeile.tlp_elemente.Controls.Add(tlp_grb, 0, row);
            pr_frm_dgv_zeile.tlp_elemente.SetColumnSpan(tlp_grb, 2);

            pr_frm_dgv_zeile.p_liste_aller_groupbox.Add(tlp_grb);
            pr_frm_dgv_zeile.p_liste_aller_radio_buttons.Add(rb_tmp);
            pr_frm_dgv_zeile.p_liste_aller_radio_buttons.Add(rb_tmp2);


            // ---------------------------------------------------------------------------
            // =3= (3) Geschäftsfall-Gruppe erstellen (GroupBox & hier Text egal)
            // ---------------------------------------------------------------------------
            row++;
            tlp_grb = new GroupBox();
            tlp_grb.AutoSize = true;
            tlp_grb.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_grb.Dock = DockStyle.Fill;
            tlp_grb.Text = string.Empty;
            tlp_grb.Margin = new Padding(1, 0, 1, 0);
            tlp_grb.Padding = new Padding(0);
            tlp_grb.Name = "grb_" + "positionssumme";
            tlp_grb.Font = new Font("Microsoft Sans Serif", (float)(2.0), FontStyle.Regular, GraphicsUnit.Point, (byte)0);

            tlp_tmp = new TableLayoutPanel();
            tlp_tmp.AutoSize = true;
            tlp_tmp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_tmp.Dock = DockStyle.Fill;
            tlp_tmp.Margin = new Padding(0);
            tlp_tmp.Padding = new Padding(0);
            tlp_tmp.ColumnCount = 2;    // links die Checkbox, rechts Label für Erklärung
            // Column 0 sizes to the checkbox, and column 1 gives the explanation label the rest of
            // the width.
            tlp_tmp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlp_tmp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // Platzhalter rechte Seite hinzufügen
            tlp_tmp.RowCount = 1;
            tlp_tmp.RowStyles.Add(new RowStyle());
            tlp_grb.Controls.Add(tlp_tmp);

            // Checkbox -> (0, 0)
            cb_tmp = null;
            // The checkbox has no text of its own; its explanation is the separate label in column
            // 1 of the same panel.
            cb_tmp = new CheckBox();
            cb_tmp.AutoSize = true;
            cb_tmp.Dock = DockStyle.Fill;
            cb_tmp.Margin = new Padding(3, 3, 3, 3);
            cb_tmp.Padding = new Padding(0);
            cb_tmp.Name = "cb_" + "positionssumme";
            cb_tmp.Text = string.Empty;
            cb_tmp.UseVisualStyleBackColor = true;
            // Empty cls_tag objects are attached to both controls before the cross-links are set.
            // Without them the casts would yield null and setting p_label or p_checkbox would
            // throw.
            cb_tmp.Tag = new cls_tag(null, null, null, null, null);
            // Wired to the dialog handler for base-amount entry. The checkbox starts unchecked, so
            // this event first fires when a user or later code changes it.
            cb_tmp.CheckedChanged += pr_frm_dgv_zeile.p_v_cb_checked_changed_basisbetrag_eingabe;

            // Label kreieren: gleich wie die uc_
            cbox_lbl = null;
            cbox_lbl = new Label();
            // lbl_tmp is a fresh, unparented Label used only to read the default Label font. This
            // keeps the explanation text from inheriting the 2-point font of its group box.
            lbl_tmp = new Label();
            cbox_lbl.AutoSize = true;
            cbox_lbl.Dock = DockStyle.Fill;
            cbox_lbl.Margin = new Padding(1, 1, 1, 1);
            cbox_lbl.Padding = new Padding(0);
            cbox_lbl.Name = "lbl_" + "positionssumme";
            cbox_lbl.Font = lbl_tmp.Font;
            cbox_lbl.Text = "Grundbetrag ist die Netto Summe der Positionen";
            cbox_lbl.TextAlign = ContentAlignment.MiddleLeft;
            cbox_lbl.Tag = new cls_tag(null, null, null, null, null);

            // Tag: Checkbox kennt ihr Label und umgekehrt
            ((cls_tag)cb_tmp.Tag).p_label = cbox_lbl;
            ((cls_tag)cbox_lbl.Tag).p_checkbox = cb_tmp;

            tlp_tmp.Controls.Add(cb_tmp, 0, 0);
            tlp_tmp.Controls.Add(cbox_lbl, 1, 0);

            // Unlike the radio pairs, only the checkbox goes into a list; its label stays
            // reachable through the Tag link.
            pr_frm_dgv_zeile.tlp_elemente.Controls.Add(tlp_grb, 0, row);
            pr_frm_dgv_zeile.p_liste_aller_checkbox.Add(cb_tmp);

            pr_frm_dgv_zeile.tlp_elemente.SetColumnSpan(tlp_grb, 2);

            pr_frm_dgv_zeile.p_liste_aller_groupbox.Add(tlp_grb);



            // ----------------------
            // (1) 
            // ----------------------
            row++;

            index = string.Empty;
            // Row 4 is the reason text box. It sets no p_form, and its label carries no asterisk,
            // unlike the required fields below.
            index = "art";
            tmp_uebergabe_elemente = null;
            tmp_uebergabe_elemente = new cls_uebergabe_elemente();

            tmp_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            tmp_uebergabe_elemente.p_binding_objekt = null;
            tmp_uebergabe_elemente.p_binding_variablenname = index;
            tmp_uebergabe_elemente.p_lbl_text = "Art";
            cls_statics.p_eigenschaften.p_dummy = "reason";
            tmp_uebergabe_elemente.p_row_zaehler = row;

            tmp_uebergabe_elemente.p_tooltip_text = cls_texte.p_f_tooltip_text("BT_97" + ", " + "BT_104" + ", " + "BT_139" + ", " + "BT_144", "Der in Textform angegebene Grund für den Nachlass auf der Dokumentenebene.", "", "");

            tmp_uc_textbox_text = null;
            tmp_uc_textbox_text = pr_f_lbl_uc_textbox_text_erstellen(tmp_uebergabe_elemente);

            // Added to the dialog's text-box dictionary with true as the second argument, as every
            // input in this section is.
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_v_add(tmp_uc_textbox_text, true);


            // ----------------------
            // (2) 
            // ----------------------
            row++;

            index = string.Empty;
            index = "reason_code";
            tmp_uebergabe_elemente = null;
            tmp_uebergabe_elemente = new cls_uebergabe_elemente();

            tmp_uebergabe_elemente.p_form = pr_frm_dgv_zeile;
            tmp_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            tmp_uebergabe_elemente.p_binding_objekt = null;
            // Row 5 is the allowance reason list. Only the list inputs set p_form and p_enum_typ,
            // and p_bg_name matches the group name used as the key in p_v_add below.
            tmp_uebergabe_elemente.p_enum_typ = typeof(AllowanceReasonCodes);
            tmp_uebergabe_elemente.p_binding_variablenname = pc_txt.BG_20_reason_code_frm_uebergabe;
            tmp_uebergabe_elemente.p_lbl_text = "Abschlag Kennung *";
            cls_statics.p_eigenschaften.p_dummy = "reason_code";
            tmp_uebergabe_elemente.p_row_zaehler = row;
            tmp_uebergabe_elemente.p_bg_name = "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES";

            tmp_uc_cob_liste = null;
            tmp_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(tmp_uebergabe_elemente);

            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(tmp_uc_cob_liste, "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES", true);

            // Hiding the label relies on the builder having set Tag to a cls_tag whose p_label is
            // filled; otherwise the as-cast or p_label is null and the call throws.
            tmp_uc_cob_liste.p_max_anz_angezeite_items = 8;
            // Preselects the name of enum value 0. Enum.GetName returns null if the enum defines
            // no member with that value.
            tmp_uc_cob_liste.p_textbox.Text = Enum.GetName(typeof(AllowanceReasonCodes), (AllowanceReasonCodes)0);
            // muß ein Abschlag sein
            tmp_uc_cob_liste.Enabled = false;
            // bei Zuschlag, anderen Zweig
            tmp_uc_cob_liste.Hide();
            (tmp_uc_cob_liste.Tag as cls_tag).p_label.Hide();


            // ----------------------
            // (3) 
            // ----------------------
            row++;

            index = string.Empty;
            index = "reason_code";
            tmp_uebergabe_elemente = null;
            tmp_uebergabe_elemente = new cls_uebergabe_elemente();

            tmp_uebergabe_elemente.p_form = pr_frm_dgv_zeile;
            tmp_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            tmp_uebergabe_elemente.p_binding_objekt = null;
            // Row 6 is the charge counterpart, built like row 5 but with ChargeReasonCodes and the
            // charge group name.
            tmp_uebergabe_elemente.p_enum_typ = typeof(ChargeReasonCodes);
            tmp_uebergabe_elemente.p_binding_variablenname = pc_txt.BG_21_reason_code_frm_uebergabe;
            tmp_uebergabe_elemente.p_lbl_text = "Zuschlag Kennung *";
            cls_statics.p_eigenschaften.p_dummy = "reason_code";
            tmp_uebergabe_elemente.p_row_zaehler = row;
            tmp_uebergabe_elemente.p_bg_name = "cls_BG_21_DOCUMENT_LEVEL_CHARGES";

            tmp_uc_cob_liste = null;
            tmp_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(tmp_uebergabe_elemente);

            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(tmp_uc_cob_liste, "cls_BG_21_DOCUMENT_LEVEL_CHARGES", true);

            tmp_uc_cob_liste.p_max_anz_angezeite_items = 8;
            tmp_uc_cob_liste.p_textbox.Text = Enum.GetName(typeof(ChargeReasonCodes), (ChargeReasonCodes)0);

            // Disabled and hidden with its label, the same as the allowance list. Nothing in this
            // method shows either list again.
            tmp_uc_cob_liste.Enabled = false;
            tmp_uc_cob_liste.Hide();
            (tmp_uc_cob_liste.Tag as cls_tag).p_label.Hide();




            // ----------------------
            // (4) Pozentsatz
            // ----------------------
            row++;

            // add "Prozentsatz" Input vom Typ Zahl mit zwei Dezimalstellen
            index = string.Empty;
            // Row 7 is the percentage, limited to two decimals. Like the base amount and amount,
            // it shares the general amount TextChanged and LostFocus handlers and starts hidden
            // together with its label.
            index = "prozentsatz";
            tmp_uebergabe_elemente = null;
            tmp_uebergabe_elemente = new cls_uebergabe_elemente();

            tmp_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            tmp_uebergabe_elemente.p_binding_objekt = null;
            tmp_uebergabe_elemente.p_binding_variablenname = index;
            tmp_uebergabe_elemente.p_lbl_text = "Prozentsatz" + " *";
            cls_statics.p_eigenschaften.p_dummy = "percentage";
            tmp_uebergabe_elemente.p_row_zaehler = row;
            tmp_uebergabe_elemente.p_anz_dezimalstellen_max = 2;

            tmp_uc_textbox_zahl = null;
            tmp_uc_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(tmp_uebergabe_elemente);

            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(tmp_uc_textbox_zahl, true);

            // Subscribed only after the builder has returned, so any text the builder sets during
            // construction does not reach these handlers.
            tmp_uc_textbox_zahl.TextChanged += cls_frm_events.p_v_textbox_text_changed_amount;
            tmp_uc_textbox_zahl.LostFocus += cls_frm_events.p_v_textbox_lost_focus_amount;

            tmp_uc_textbox_zahl.Hide();
            (tmp_uc_textbox_zahl.Tag as cls_tag).p_label.Hide();




            // ----------------------
            // (5) 
            // ----------------------
            row++;
            // add "Grundbetrag" Input vom Typ Zahl
            index = string.Empty;
            // Row 8 is the base amount, built exactly like the percentage field, with two decimals
            // and the same shared handlers.
            index = "grundbetrag";
            tmp_uebergabe_elemente = null;
            tmp_uebergabe_elemente = new cls_uebergabe_elemente();

            tmp_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            tmp_uebergabe_elemente.p_binding_objekt = null;
            tmp_uebergabe_elemente.p_binding_variablenname = index;
            tmp_uebergabe_elemente.p_lbl_text = "Grundbetrag" + " *";
            cls_statics.p_eigenschaften.p_dummy = "base_amount";
            tmp_uebergabe_elemente.p_row_zaehler = row;
            tmp_uebergabe_elemente.p_anz_dezimalstellen_max = 2;

            tmp_uc_textbox_zahl = null;
            tmp_uc_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(tmp_uebergabe_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(tmp_uc_textbox_zahl, true);

            tmp_uc_textbox_zahl.TextChanged += cls_frm_events.p_v_textbox_text_changed_amount;
            tmp_uc_textbox_zahl.LostFocus += cls_frm_events.p_v_textbox_lost_focus_amount;

            tmp_uc_textbox_zahl.Hide();
            (tmp_uc_textbox_zahl.Tag as cls_tag).p_label.Hide();




            // ----------------------
            // (6) 
            // ----------------------
            row++;
            // add "Betrag" Input vom Typ Zahl
            index = string.Empty;
            // Row 9 is the amount, the only number field here with a second TextChanged handler.
            index = "betrag";
            tmp_uebergabe_elemente = null;
            tmp_uebergabe_elemente = new cls_uebergabe_elemente();

            tmp_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            tmp_uebergabe_elemente.p_binding_objekt = null;
            tmp_uebergabe_elemente.p_binding_variablenname = index;
            tmp_uebergabe_elemente.p_lbl_text = "Betrag" + " *";
            cls_statics.p_eigenschaften.p_dummy = "amount";
            tmp_uebergabe_elemente.p_row_zaehler = row;
            tmp_uebergabe_elemente.p_anz_dezimalstellen_max = 2;

            tmp_uc_textbox_zahl = null;
            tmp_uc_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(tmp_uebergabe_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(tmp_uc_textbox_zahl, true);

            tmp_uc_textbox_zahl.TextChanged += cls_frm_events.p_v_textbox_text_changed_amount;
            // Handlers run in subscription order, so on each change the general amount handler
            // always runs before the allowance-and-charge specific one.
            tmp_uc_textbox_zahl.TextChanged += cls_frm_events.p_v_textbox_text_changed_amount_zu_und_abschlag_betrag;
            tmp_uc_textbox_zahl.LostFocus += cls_frm_events.p_v_textbox_lost_focus_amount;

            tmp_uc_textbox_zahl.Hide();
            (tmp_uc_textbox_zahl.Tag as cls_tag).p_label.Hide();




            // (7)
            row++;

            index = string.Empty;
            // Row 10 is the VAT rate in percent. Unlike rows 7 to 9 it is never hidden here, and
            // it sits in the grid row that carries the percent row style added after the loop.
            index = "mwst";
            tmp_uebergabe_elemente = null;
            tmp_uebergabe_elemente = new cls_uebergabe_elemente();

            tmp_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            tmp_uebergabe_elemente.p_binding_objekt = null;
            tmp_uebergabe_elemente.p_binding_variablenname = index;
            tmp_uebergabe_elemente.p_lbl_text = "MwSt" + " % *";
            cls_statics.p_eigenschaften.p_dummy = "vat_rate";
            tmp_uebergabe_elemente.p_row_zaehler = row;
            tmp_uebergabe_elemente.p_anz_dezimalstellen_max = 2;

            tmp_uc_textbox_zahl = null;
            tmp_uc_textbox_zahl = pr_f_lbl_uc_textbox_zahl_erstellen(tmp_uebergabe_elemente);
            pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_v_add(tmp_uc_textbox_zahl, true);

            tmp_uc_textbox_zahl.TextChanged += cls_frm_events.p_v_textbox_text_changed_amount;
            tmp_uc_textbox_zahl.LostFocus += cls_frm_events.p_v_textbox_lost_focus_amount;


            // (8)
            row++;

            // add "Steuerkategorie" Input vom Typ ComboBox
            index = string.Empty;
            // Row 11 is the tax category list. It is registered under the shared
            // allowance-and-charge group name rather than under the allowance or charge group, and
            // it stays visible and enabled.
            index = "vat_category_code";
            tmp_uebergabe_elemente = null;
            tmp_uebergabe_elemente = new cls_uebergabe_elemente();

            tmp_uebergabe_elemente.p_form = pr_frm_dgv_zeile;
            tmp_uebergabe_elemente.p_tlp = pr_frm_dgv_zeile.tlp_elemente;
            tmp_uebergabe_elemente.p_binding_objekt = null;
            tmp_uebergabe_elemente.p_enum_typ = typeof(TaxCategoryCodes);
            tmp_uebergabe_elemente.p_binding_variablenname = "vat_category_code";
            tmp_uebergabe_elemente.p_lbl_text = "Steuerkategorie" + " *";
            cls_statics.p_eigenschaften.p_dummy = "vat_category_code";
            tmp_uebergabe_elemente.p_row_zaehler = row;
            tmp_uebergabe_elemente.p_bg_name = "cls_BG_99_ALLOWANCES_CHARGES";

            tmp_uc_cob_liste = null;
            tmp_uc_cob_liste = pr_f_lbl_uc_cob_liste_erstellen_v1(tmp_uebergabe_elemente);
            pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_v_add(tmp_uc_cob_liste, "cls_BG_99_ALLOWANCES_CHARGES", true);
            tmp_uc_cob_liste.p_max_anz_angezeite_items = 8;
            // As with the reason codes, preselects the name of enum value 0, or nothing if the
            // enum defines no such member.
            tmp_uc_cob_liste.p_textbox.Text = Enum.GetName(typeof(TaxCategoryCodes), (TaxCategoryCodes)0);


            // Adds 70 pixels of height for this section's rows. The next line pins the new size as
            // the minimum, so it must come after this change to include it.
            pr_frm_dgv_zeile.Height = pr_frm_dgv_zeile.Height + 70;
            // With MinimumSize equal to the current size, the user can enlarge the form but cannot
            // shrink it below this layout.
            pr_frm_dgv_zeile.MinimumSize = new Size(pr_frm_dgv_zeile.Width, pr_frm_dgv_zeile.Height);
            // The status line explains the asterisk that marks every required label in this
            // section.
            pr_frm_dgv_zeile.p_lbl_statuszeile.Text = "* Pflichtfeld";

            // Clearing these locals only drops the method's own references. The controls stay
            // alive through tlp_elemente, the group boxes and the dialog's lists.
            tmp_uebergabe_elemente = null;
            tmp_uc_textbox_zahl = null;
            tmp_uc_textbox_text = null;
            tmp_uc_cob_liste = null;
            tlp_tmp = null;
            tlp_grb = null;
            rb_tmp = null;
            rb_tmp2 = null;
            rb_tmp3 = null;
            rb_tmp4 = null;
            cb_tmp = null;
            cbox_lbl = null;
            lbl_tmp = null;
        }
    }
}

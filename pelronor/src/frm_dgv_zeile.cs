/*
 * The dialog that adds or edits one row of a table of the invoice form frm_rechnung_erstellen:
 * invoice line, document allowance or charge, note, reference, attachment, VAT breakdown,
 * prepayment/rounding amount and payment terms (p_frm_modus). cls_thread_frm_dgv_zeile opens it in
 * its own thread. On Load cls_tabpages_erstellen builds the fields of the mode into tlp_elemente and
 * registers them in the dialog's lists, then cls_frm_dgv_zeile_vorbefuellen fills them (edit mode
 * from the selected row). "Übernehmen" hands the dialog to the matching cls_frm_dgv_zeile_uebernehmen
 * function, which writes the values into the invoice, adds or changes the row of the invoice form's
 * table and recalculates the sums; on success the dialog closes with DialogResult.OK.
 */
using ns_bits_controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace pelronor
{
    public partial class frm_dgv_zeile : Form
    {
        #region Eigenschaften

        /// <summary>
        /// das Rechnungsformular, dessen Tabelle die Zeile gehört
        /// </summary>
        internal frm_rechnung_erstellen p_frm_rechnung_erstellen_03 { get; set; } = null;

        /// <summary>
        /// die Rechnung des Rechnungsformulars
        /// </summary>
        internal cls_BG_00_INVOICE p_BG_00_INVOICE { get; set; } = null;

        /// <summary>
        /// die bearbeitete Position (neu: wird von cls_tabpages_erstellen angelegt)
        /// </summary>
        internal cls_BG_25_INVOICE_LINE p_BG_25_INVOICE_LINE { get; set; } = null;

        /// <summary>
        /// der bearbeitete Abschlag (nur bearbeiten)
        /// </summary>
        internal cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES p_BG_20_DOCUMENT_LEVEL_ALLOWANCE { get; set; } = null;

        /// <summary>
        /// der bearbeitete Zuschlag (nur bearbeiten)
        /// </summary>
        internal cls_BG_21_DOCUMENT_LEVEL_CHARGES p_BG_21_DOCUMENT_LEVEL_CHARGE { get; set; } = null;

        /// <summary>
        /// neu, bearbeiten oder datenbank_uebernahme
        /// </summary>
        internal pc_enum.frm_arbeit_modus p_frm_arbeit_modus { get; set; } = pc_enum.frm_arbeit_modus.none;

        /// <summary>
        /// welche Art Zeile (Positionen, Zu- und Abschläge ...)
        /// </summary>
        internal pc_enum.frm_typ_modus p_frm_modus { get; set; } = pc_enum.frm_typ_modus.none;

        /// <summary>
        /// die gewählte Zeile der Tabelle des Rechnungsformulars (bearbeiten)
        /// </summary>
        internal DataGridViewRow p_dgv_row { get; set; } = null;

        /// <summary>
        /// Lookup tables of the input fields that cls_tabpages_erstellen builds into tlp_elemente;
        /// the constructor creates them empty, and the handlers below find fields in them by the
        /// end of the control name, getting null when the current mode built no such field.
        /// </summary>
        internal cls_dic_textbox p_dic_aller_textbox { get; set; } = null;
        internal cls_dic_uc_dtp p_dic_aller_uc_dtp { get; set; } = null;
        internal cls_dic_uc_textbox_text p_dic_aller_uc_textbox_text { get; set; } = null;
        internal cls_dic_uc_textbox_zahl p_dic_aller_uc_textbox_zahl { get; set; } = null;
        internal cls_liste_uc_cob_liste p_liste_aller_uc_cob_liste { get; set; } = null;
        internal List<Button> p_liste_aller_button { get; set; } = null;
        internal cls_liste_checkbox p_liste_aller_checkbox { get; set; } = null;
        internal cls_liste_groupbox p_liste_aller_groupbox { get; set; } = null;
        internal cls_liste_radiobutton p_liste_aller_radio_buttons { get; set; } = null;

        /// <summary>
        /// Positionen: Auswahl Standard (nur die gebräuchlichen Felder) / Erweitert (alle Felder)
        /// </summary>
        internal RadioButton p_rb_standard { get; set; } = null;
        /// <summary>
        /// The second choice for Positionen, in the same pair as p_rb_standard; both stay null in
        /// the other modes, so pr_v_positionen_ansicht_vorbelegen does nothing there.
        /// </summary>
        internal RadioButton p_rb_erweitert { get; set; } = null;

        /// <summary>
        /// Read-only access to the designer's status label and field table for the helper classes
        /// that build, fill and check the fields from outside this form.
        /// </summary>
        internal Label p_lbl_statuszeile { get { return lbl_statuszeile; } }
        internal TableLayoutPanel p_tlp_elemente { get { return tlp_elemente; } }

        /// <summary>
        /// Zu- und Abschläge: Zuschlag bzw. Abschlag gewählt
        /// </summary>
        internal bool p_zuschlag { get; set; } = false;
        /// <summary>
        /// Set by the Abschlag button or list; when p_zuschlag and p_abschlag are both false,
        /// neither reason code list is meant to be active.
        /// </summary>
        internal bool p_abschlag { get; set; } = false;

        /// <summary>
        /// Zu- und Abschläge: der Grundbetrag für den Prozentsatz ist die Netto Summe der Positionen
        /// </summary>
        internal bool p_prozent_grundbetrag_ist_positionssumme { get; set; } = false;

        /// <summary>
        /// Positionen: wird während einer Eingabe (KeyDown bis KeyUp) gesetzt, nur dann rechnet cls_frm_events den Gesamtpreis
        /// </summary>
        internal bool p_berechnung_ausfuehren { get; set; } = false;

        /// <summary>
        /// Positionen: der Nettopreis wird aus Listenpreis, Rabatt und Anzahl der Einheit berechnet
        /// </summary>
        internal bool p_net_price_berechnung_ueber_gross_price { get; set; } = false;

        /// <summary>
        /// läuft während cls_frm_dgv_zeile_vorbefuellen die Felder füllt (dann wird nicht gerechnet)
        /// </summary>
        internal bool p_vorbefuellung_lauft { get; set; } = false;

        /// <summary>
        /// gesetzt, solange die Höhe des Fensters vom Code angepasst wird
        /// </summary>
        internal bool p_resize_nicht_ausfuehren { get; set; } = false;

        #endregion Eigenschaften

        #region private

        /// <summary>
        /// Positionen: Felder, die nur in der erweiterten Ansicht gezeigt werden (Namensende der Eingabefelder)
        /// </summary>
        private static readonly string[] pr_felder_erweitert = new string[]
        {
            "zgf_tax_type_code", "line_note", "line_object_identifier", "referenced_purch_order_line_ref",
            "buyer_accounting_reference", "start_date", "end_date", "bits_price_discount_percent", "price_discount",
            "gross_price", "price_base_quantity", "price_base_quant_unit_meas_code", "buyers_identifier",
            "standard_identifier", "country_of_origin"
        };

        #endregion private

        #region Konstruktor

        /// <summary>
        /// Takes the invoice form, the work mode, the row kind, the selected grid row for editing
        /// and the line to edit; it only stores these and prepares empty lists, and the fields
        /// themselves are built later in Load.
        /// </summary>
        internal frm_dgv_zeile(frm_rechnung_erstellen l_frm_rechnung_erstellen_03, pc_enum.frm_arbeit_modus l_frm_arbeit_modus,
            pc_enum.frm_typ_modus l_frm_modus, DataGridViewRow l_dgv_row, cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE)
        {
            cls_startwerte.p_v_default();

            this.InitializeComponent();

            // Registers the dialog in the program-wide window list; pr_v_frm_closed removes it
            // again, so each construction must be matched by a close.
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);

            p_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;
            if (p_frm_rechnung_erstellen_03 != null)
            {
                // The invoice is taken over from the invoice form; without a form it stays null,
                // and the Load step then sets the stop flag.
                p_BG_00_INVOICE = p_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
            }
            p_frm_arbeit_modus = l_frm_arbeit_modus;
            p_frm_modus = l_frm_modus;
            p_dgv_row = l_dgv_row;
            p_BG_25_INVOICE_LINE = l_BG_25_INVOICE_LINE;

            // Fresh lists for each dialog, filled by cls_tabpages_erstellen; they must exist
            // before Load, because field creation registers into them.
            p_dic_aller_textbox = new cls_dic_textbox();
            p_dic_aller_uc_dtp = new cls_dic_uc_dtp();
            p_dic_aller_uc_textbox_text = new cls_dic_uc_textbox_text();
            p_dic_aller_uc_textbox_zahl = new cls_dic_uc_textbox_zahl();
            p_liste_aller_uc_cob_liste = new cls_liste_uc_cob_liste();
            p_liste_aller_button = new List<Button>();
            p_liste_aller_checkbox = new cls_liste_checkbox();
            p_liste_aller_groupbox = new cls_liste_groupbox();
            p_liste_aller_radio_buttons = new cls_liste_radiobutton();

            tlp_elemente.Font = cls_statics.p_schrift_text;

            // Only wiring happens here; building the fields waits for Load, when the form's handle
            // and layout are ready.
            this.Load += pr_v_frm_load;
            this.Shown += pr_v_frm_shown;
            this.FormClosed += pr_v_frm_closed;
            btn_ok.Click += pr_v_btn_ok_click;
            btn_abbrechen.Click += pr_v_btn_abbrechen_click;

            // Must run after p_frm_modus and p_frm_arbeit_modus are set above, because the title
            // is built from both.
            this.Text = pr_f_titel();
            this.BackColor = cls_statics.p_hintergrund_farbe;
            this.DoubleBuffered = true;
            this.DialogResult = DialogResult.None;
        }

        #endregion Konstruktor

        #region Laden

        /// <summary>
        /// All field creation and prefilling happens from here, once per dialog.
        /// </summary>
        private void pr_v_frm_load(object sender, EventArgs e)
        {
            p_v_elemente_erstellen_und_vorbefuellen();
        }

        private void pr_v_frm_shown(object sender, EventArgs e)
        {
            // Brings the dialog to the front after it first appears, since it runs in a thread of
            // its own.
            this.Activate();
        }

        /// <summary>
        /// erstellt die Felder der Art (p_frm_modus) und füllt sie vor; läuft im Load
        /// </summary>
        internal void p_v_elemente_erstellen_und_vorbefuellen()
        {
            cls_tabpages_erstellen l_tabpages_erstellen = null;
            cls_frm_dgv_zeile_vorbefuellen l_vorbefuellen = null;
            int l_zaehler = 0;

            // A single-pass loop: every break jumps to the clearing of the local helpers at its
            // end. l_zaehler counts the steps so an error report shows which step failed.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_zaehler++;
                if (p_frm_rechnung_erstellen_03 == null)
                {
                    // Without an invoice form nothing can be built; the error routine's result
                    // becomes the shared stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_zaehler));
                }
                // Checks the program-wide stop flag, so a flag already set elsewhere also skips
                // building.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Layout is suspended while many controls are added; the resume below runs even
                // when creation threw, because the exception is caught in between.
                this.SuspendLayout();
                tlp_elemente.SuspendLayout();

                try
                {
                    l_zaehler++;
                    l_tabpages_erstellen = new cls_tabpages_erstellen(p_frm_rechnung_erstellen_03, this);
                    l_tabpages_erstellen.p_v_frm_dgv_zeile_tabpages_erstellen(this);
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }

                tlp_elemente.ResumeLayout(false);
                this.ResumeLayout(false);
                this.PerformLayout();

                // If building failed, prefilling is skipped, since it writes into fields that may
                // not exist.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                try
                {
                    l_zaehler++;
                    l_vorbefuellen = new cls_frm_dgv_zeile_vorbefuellen(p_frm_rechnung_erstellen_03, this);
                    l_vorbefuellen.p_v_vorbefuellen(p_frm_arbeit_modus, p_frm_modus);
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }

                // Set while the mode's choices are preset, so that the handlers started by setting
                // Checked do no calculation; it is reset directly after.
                p_vorbefuellung_lauft = true;
                if (p_frm_modus == pc_enum.frm_typ_modus.zu_und_abschlaege)
                {
                    pr_v_zu_und_abschlaege_auswahl_vorbelegen();
                }
                else if (p_frm_modus == pc_enum.frm_typ_modus.positionen)
                {
                    pr_v_positionen_ansicht_vorbelegen();
                }
                else if (p_frm_modus == pc_enum.frm_typ_modus.zahlungsbedingungen)
                {
                    // Called with no sender only to show the initial status hint for empty payment
                    // fields.
                    p_v_zahlungsbedingung_notiz(null, EventArgs.Empty);
                }
                p_vorbefuellung_lauft = false;

                // die Rechen-Ereignisse der Positionen (cls_frm_events) laufen erst nach dem Vorbefüllen
                cls_frm_events.p_v_uc_textbox_zahl_changed_quantity_ausfuehren = true;
                cls_frm_events.p_v_uc_textbox_text_changed_net_price_ausfuehren = true;
                cls_frm_events.p_v_uc_textbox_text_changed_price_discount_ausfuehren = true;
                cls_frm_events.p_v_uc_textbox_text_changed_price_discount_percent_ausfuehren = true;
                cls_frm_events.p_v_uc_textbox_text_changed_price_base_quantity_ausfuehren = true;
                cls_frm_events.p_v_uc_textbox_text_changed_gross_price_ausfuehren = true;
            }

            // Releases the helper objects; both are also null when the loop broke early.
            l_tabpages_erstellen = null;
            l_vorbefuellen = null;
        }

        /// <summary>
        /// Zu- und Abschläge: neu ist "Betrag" gewählt; bearbeiten übernimmt Zuschlag/Abschlag aus der Zeile (nicht mehr änderbar),
        /// Prozent wenn ein Prozentsatz angegeben ist und die Grundbetrag-Auswahl
        /// </summary>
        private void pr_v_zu_und_abschlaege_auswahl_vorbelegen()
        {
            RadioButton l_rb_zuschlag = null;
            RadioButton l_rb_abschlag = null;
            RadioButton l_rb_betrag = null;
            RadioButton l_rb_prozent = null;
            CheckBox l_cb_positionssumme = null;
            cls_BG_99_ALLOWANCES_CHARGES l_BG_99 = null;

            // Looks up the choice controls by name ending; any of them is null when the mode did
            // not create it, so every use below is guarded.
            l_rb_zuschlag = p_liste_aller_radio_buttons.p_f_radiobutton_nach_name_endswith("rb_zuschlag");
            l_rb_abschlag = p_liste_aller_radio_buttons.p_f_radiobutton_nach_name_endswith("rb_abschlag");
            l_rb_betrag = p_liste_aller_radio_buttons.p_f_radiobutton_nach_name_endswith("rbbetrag");
            l_rb_prozent = p_liste_aller_radio_buttons.p_f_radiobutton_nach_name_endswith("rbprozent");
            l_cb_positionssumme = p_liste_aller_checkbox.p_f_checkbox_nach_name_endswith("cb_positionssumme");

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // An allowance takes precedence: if both an allowance and a charge are set, the
                // row is treated as an allowance.
                if (p_BG_20_DOCUMENT_LEVEL_ALLOWANCE != null)
                {
                    l_BG_99 = p_BG_20_DOCUMENT_LEVEL_ALLOWANCE;
                    if (l_rb_abschlag != null) { l_rb_abschlag.Checked = true; }
                }
                else if (p_BG_21_DOCUMENT_LEVEL_CHARGE != null)
                {
                    l_BG_99 = p_BG_21_DOCUMENT_LEVEL_CHARGE;
                    if (l_rb_zuschlag != null) { l_rb_zuschlag.Checked = true; }
                }

                // No existing allowance or charge means a new row: Betrag is preset and
                // Zuschlag/Abschlag stay selectable.
                if (l_BG_99 == null)
                {
                    if (l_rb_betrag != null) { l_rb_betrag.Checked = true; }
                    break;
                }

                // die Art einer vorhandenen Zeile bleibt (sie steht in der Liste der Abschläge bzw. Zuschläge)
                if (l_rb_zuschlag != null) { l_rb_zuschlag.Enabled = false; }
                if (l_rb_abschlag != null) { l_rb_abschlag.Enabled = false; }

                // A nonzero stored percentage selects Prozent; for example 0 keeps Betrag, 2.5
                // selects Prozent.
                if (l_BG_99.bits_percentage_dec != 0)
                {
                    if (l_rb_prozent != null) { l_rb_prozent.Checked = true; }
                }
                else
                {
                    if (l_rb_betrag != null) { l_rb_betrag.Checked = true; }
                }

                if (l_cb_positionssumme != null)
                {
                    // Restores whether the base amount was the net sum of the lines; setting
                    // Checked may start the checkbox handler, which then fills the base amount.
                    l_cb_positionssumme.Checked = l_BG_99.bits_prozent_grundbetrag_ist_positionssumme;
                }
            }

            l_rb_zuschlag = null;
            l_rb_abschlag = null;
            l_rb_betrag = null;
            l_rb_prozent = null;
            l_cb_positionssumme = null;
            l_BG_99 = null;
        }

        /// <summary>
        /// Positionen: Standard, außer eine vorhandene Position hat Werte in Feldern der erweiterten Ansicht
        /// </summary>
        private void pr_v_positionen_ansicht_vorbelegen()
        {
            bool l_erweitert = false;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // Only the Positionen fields create these two buttons; in other modes the method
                // ends here.
                if (p_rb_standard == null || p_rb_erweitert == null) { break; }

                l_erweitert = false;
                // A new line always starts in the standard view, even though a line object is
                // passed in; only existing lines are checked for filled extended fields.
                if (p_BG_25_INVOICE_LINE != null && p_frm_arbeit_modus != pc_enum.frm_arbeit_modus.neu)
                {
                    // Any one filled field of the three is enough: for example a line with only a
                    // line note opens in the extended view.
                    if (!string.IsNullOrEmpty(p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price)) { l_erweitert = true; }
                    if (!string.IsNullOrEmpty(p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount)) { l_erweitert = true; }
                    if (!string.IsNullOrEmpty(p_BG_25_INVOICE_LINE.line_note)) { l_erweitert = true; }
                }

                if (l_erweitert)
                {
                    p_rb_erweitert.Checked = true;
                }
                else
                {
                    p_rb_standard.Checked = true;
                }

                // der Handler läuft nur bei einer Änderung: die Ansicht einmal sicher setzen
                pr_v_positionen_felder_einblenden(l_erweitert);
            }
        }

        private string pr_f_titel()
        {
            string l_art = null;
            string l_aktion = null;

            // Any mode not listed, including none, gives the generic word "Zeile".
            switch (p_frm_modus)
            {
                case pc_enum.frm_typ_modus.positionen: l_art = "Position"; break;
                case pc_enum.frm_typ_modus.zu_und_abschlaege: l_art = "Zu- und Abschlag"; break;
                case pc_enum.frm_typ_modus.bemerkungen: l_art = "Bemerkung"; break;
                case pc_enum.frm_typ_modus.referenzen: l_art = "Referenz"; break;
                case pc_enum.frm_typ_modus.anlage_dateien: l_art = "Anlage"; break;
                case pc_enum.frm_typ_modus.umsatzsteueraufschluesselung: l_art = "Umsatzsteueraufschlüsselung"; break;
                case pc_enum.frm_typ_modus.vorrauszahlung: l_art = "Vorauszahlung"; break;
                case pc_enum.frm_typ_modus.rundungsbetrag: l_art = "Rundungsbetrag"; break;
                case pc_enum.frm_typ_modus.zahlungsbedingungen: l_art = "Zahlungsbedingung"; break;
                default: l_art = "Zeile"; break;
            }

            // Only bearbeiten says "bearbeiten"; neu and every other work mode say "hinzufügen",
            // e.g. Position + bearbeiten gives "<product> - Position bearbeiten".
            if (p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
            {
                l_aktion = "bearbeiten";
            }
            else
            {
                l_aktion = "hinzufügen";
            }

            return cls_statics.p_eigenschaften.p_programm_produkt_name + " - " + l_art + " " + l_aktion;
        }

        #endregion Laden

        #region Übernehmen

        private void pr_v_btn_ok_click(object sender, EventArgs e)
        {
            // The result is not needed here: on success p_f_uebernehmen closes the dialog itself,
            // on failure it stays open for corrections.
            p_f_uebernehmen();
        }

        private void pr_v_btn_abbrechen_click(object sender, EventArgs e)
        {
            // Cancel writes nothing back; the invoice and its table remain as they were.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// übernimmt die Werte mit der Funktion der Art (cls_frm_dgv_zeile_uebernehmen) in die Rechnung und schließt bei Erfolg
        /// </summary>
        internal bool p_f_uebernehmen()
        {
            bool l_ok = false;
            int l_zaehler = 0;

            // ein Zahlenfeld gibt seinen Wert beim Verlassen an die Bindung: das für alle gebundenen Felder
            // nachholen, damit auch die Eingabe im Feld, das noch den Fokus hat, übernommen wird
            foreach (uc_textbox_zahl l_uc_textbox_zahl in p_dic_aller_uc_textbox_zahl.Values)
            {
                // Only bound number fields are handled; raising LostFocus on each one makes it
                // push its current text into the bound object before the values are read.
                if (l_uc_textbox_zahl.p_textbox_uebergabe.DataBindings.Count == 0) { continue; }
                this.InvokeLostFocus(l_uc_textbox_zahl, EventArgs.Empty);
            }

            try
            {
                l_zaehler++;

                // Each mode has its own write-back function; a mode not listed leaves l_ok false,
                // so the dialog stays open.
                switch (p_frm_modus)
                {
                    case pc_enum.frm_typ_modus.referenzen:
                        l_ok = cls_frm_dgv_zeile_uebernehmen.p_f_referenzen(this);
                        break;
                    case pc_enum.frm_typ_modus.bemerkungen:
                        l_ok = cls_frm_dgv_zeile_uebernehmen.p_f_bemerkung(this);
                        break;
                    case pc_enum.frm_typ_modus.zu_und_abschlaege:
                        l_ok = cls_frm_dgv_zeile_uebernehmen.p_f_zu_und_abschlaege(this);
                        break;
                    case pc_enum.frm_typ_modus.vorrauszahlung:
                    // Prepayment and rounding amount share one write-back function, which tells
                    // them apart by p_frm_modus.
                    case pc_enum.frm_typ_modus.rundungsbetrag:
                        l_ok = cls_frm_dgv_zeile_uebernehmen.p_f_vorauszahlung_und_rundungswert(this);
                        break;
                    case pc_enum.frm_typ_modus.umsatzsteueraufschluesselung:
                        l_ok = cls_frm_dgv_zeile_uebernehmen.p_f_umsatzsteueraufschluesselung(this);
                        break;
                    case pc_enum.frm_typ_modus.positionen:
                        l_ok = cls_frm_dgv_zeile_uebernehmen.p_f_positionen(this);
                        break;
                    case pc_enum.frm_typ_modus.anlage_dateien:
                        l_ok = cls_frm_dgv_zeile_uebernehmen.p_f_anlage_dateien(this);
                        break;
                    case pc_enum.frm_typ_modus.zahlungsbedingungen:
                        l_ok = cls_frm_dgv_zeile_uebernehmen.p_f_zahlungsbedingung(this);
                        break;
                }
            }
            catch (Exception l_ex)
            {
                // An exception leaves l_ok false, so the dialog remains open with the entered
                // values.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
            }

            // Only a successful write closes with OK, which is what the caller checks.
            if (l_ok)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

            return l_ok;
        }

        private void pr_v_frm_closed(object sender, FormClosedEventArgs e)
        {
            // Removes the dialog from both the program-wide list and the invoice form's own window
            // list, whichever of them holds it.
            cls_statics.p_eigenschaften.p_liste_fenster_alle.Remove(this);
            if (p_frm_rechnung_erstellen_03 != null && p_frm_rechnung_erstellen_03.p_liste_aller_fenster != null)
            {
                p_frm_rechnung_erstellen_03.p_liste_aller_fenster.Remove(this);
            }
        }

        #endregion Übernehmen

        #region Ereignisse Zu- und Abschläge

        /// <summary>
        /// Handlers below are attached by cls_tabpages_erstellen to the created controls; the
        /// sender is cast without a check, so each must be attached only to the control type it
        /// expects.
        /// </summary>
        internal void p_v_rb_checked_changed_zuschlag(object sender, EventArgs e)
        {
            p_zuschlag = (sender as RadioButton).Checked;
            pr_v_reason_code_listen_einblenden();
        }

        internal void p_v_rb_checked_changed_abschlag(object sender, EventArgs e)
        {
            TextBox l_betrag = null;

            // Called for both checking and unchecking, so p_abschlag follows the button's current
            // state.
            p_abschlag = (sender as RadioButton).Checked;
            pr_v_reason_code_listen_einblenden();

            // ein schon eingegebener Betrag bekommt sein Vorzeichen (cls_frm_events ..._zu_und_abschlag_betrag)
            l_betrag = p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("tb_betrag");
            // The amount field is found by its name ending; an empty field needs no sign.
            if (l_betrag != null && !string.IsNullOrEmpty(l_betrag.Text))
            {
                if (p_abschlag)
                {
                    cls_frm_events.p_v_textbox_text_changed_amount_zu_und_abschlag_betrag(l_betrag, EventArgs.Empty);
                }
                else if (l_betrag.Text.StartsWith("-"))
                {
                    // When Abschlag is no longer chosen a leading minus is removed, e.g. "-12,50"
                    // becomes "12,50".
                    l_betrag.Text = l_betrag.Text.Substring(1);
                }
            }
        }

        internal void p_v_rb_checked_changed_betrag(object sender, EventArgs e)
        {
            // Radio buttons raise CheckedChanged when unchecked too; only the newly checked button
            // acts, so the fields are switched once.
            if ((sender as RadioButton).Checked)
            {
                cls_frm_code.p_v_zu_und_abschlaege_felder_aus_und_einblenden(this, true);
                // With a fixed amount there is no percentage, so the option to take the line sum
                // as the base amount is hidden.
                pr_v_positionssumme_einblenden(false);
            }
        }

        internal void p_v_rb_checked_changed_prozent(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                cls_frm_code.p_v_zu_und_abschlaege_felder_aus_und_einblenden(this, false);
                pr_v_positionssumme_einblenden(true);
            }
        }

        /// <summary>
        /// Grundbetrag = Netto Summe der Positionen: der Grundbetrag wird eingetragen und ist nicht änderbar
        /// </summary>
        internal void p_v_cb_checked_changed_basisbetrag_eingabe(object sender, EventArgs e)
        {
            // The checkbox path; the list path uses the same method, so both keep the same state.
            pr_v_grundbetrag_ist_positionssumme((sender as CheckBox).Checked);
        }

        /// <summary>
        /// Grundbetrag = Netto Summe der Positionen (Checkbox oder Liste): der nicht änderbare Grundbetrag bekommt die Netto Summe der Positionen
        /// </summary>
        private void pr_v_grundbetrag_ist_positionssumme(bool l_ist_positionssumme)
        {
            uc_textbox_zahl l_grundbetrag = null;

            // The flag is stored first, since it decides below whether the base amount is filled
            // and locked.
            p_prozent_grundbetrag_ist_positionssumme = l_ist_positionssumme;

            l_grundbetrag = p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("tb_grundbetrag");
            if (l_grundbetrag != null)
            {
                if (p_prozent_grundbetrag_ist_positionssumme)
                {
                    // Filled only when switching on; when switching off the value stays in the
                    // field but becomes editable again.
                    l_grundbetrag.p_textbox_uebergabe.Text = cls_konvertierung.p_f_decimal_als_string(pr_f_netto_summe_der_positionen());
                }
                l_grundbetrag.ReadOnly = p_prozent_grundbetrag_ist_positionssumme;
            }
        }

        /// <summary>
        /// Wahl Zuschlag/Abschlag bzw. Betrag/Prozent/Grundbetrag über eine Liste (statt der Knöpfe)
        /// </summary>
        internal void p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag(object sender, EventArgs e = null)
        {
            string l_text = null;

            l_text = pr_f_text_des_senders(sender);
            // The list text is compared with the enum member names; a text matching neither, or
            // the empty text of an unknown sender, clears both p_zuschlag and p_abschlag.
            p_zuschlag = l_text == Enum.GetName(typeof(pc_enum.zuschlag_abschlag_art), pc_enum.zuschlag_abschlag_art.Zuschlag);
            p_abschlag = l_text == Enum.GetName(typeof(pc_enum.zuschlag_abschlag_art), pc_enum.zuschlag_abschlag_art.Abschlag);
            pr_v_reason_code_listen_einblenden();
        }

        internal void p_v_uc_cob_liste_p_textbox_text_changed_betrag_prozent(object sender, EventArgs e = null)
        {
            string l_text = null;
            bool l_prozent = false;

            l_text = pr_f_text_des_senders(sender);
            // Any text other than the Prozent name, including empty, shows the amount fields.
            l_prozent = l_text == Enum.GetName(typeof(pc_enum.zuschlag_abschlag_eingabe), pc_enum.zuschlag_abschlag_eingabe.Prozent);
            cls_frm_code.p_v_zu_und_abschlaege_felder_aus_und_einblenden(this, !l_prozent);
        }

        internal void p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag_positionssumme(object sender, EventArgs e = null)
        {
            // Only this exact list text turns the base amount into the line sum; any other text
            // unlocks the field.
            pr_v_grundbetrag_ist_positionssumme(pr_f_text_des_senders(sender) == "Grundbetrag = netto Summe aller Positionen");
        }

        private static string pr_f_text_des_senders(object sender)
        {
            // uc_cob_liste is checked first, then a plain TextBox; any other sender yields an
            // empty string.
            if (sender is uc_cob_liste) { return (sender as uc_cob_liste).p_textbox.Text; }
            if (sender is TextBox) { return (sender as TextBox).Text; }
            return string.Empty;
        }

        /// <summary>
        /// die Liste der Kennungen (Abschlag- bzw. Zuschlag-Codes) passend zur Wahl zeigen
        /// </summary>
        private void pr_v_reason_code_listen_einblenden()
        {
            // The allowance code list goes with p_abschlag and the charge code list with
            // p_zuschlag, so after a change each list follows its own choice.
            cls_frm_code.p_v_uc_cob_liste_suchen_und_ausblenden(p_liste_aller_uc_cob_liste, "reason_code", "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES", p_abschlag);
            cls_frm_code.p_v_uc_cob_liste_suchen_und_ausblenden(p_liste_aller_uc_cob_liste, "reason_code", "cls_BG_21_DOCUMENT_LEVEL_CHARGES", p_zuschlag);
        }

        private void pr_v_positionssumme_einblenden(bool l_sichtbar)
        {
            CheckBox l_cb = null;
            GroupBox l_grb = null;

            l_grb = p_liste_aller_groupbox.p_f_groupbox_nach_name_endswith("grb_positionssumme");
            // The group is found by name ending and shown only for Prozent.
            if (l_grb != null) { l_grb.Visible = l_sichtbar; }

            l_cb = p_liste_aller_checkbox.p_f_checkbox_nach_name_endswith("cb_positionssumme");
            // A hidden checkbox is also unchecked, so the base amount does not stay tied to the
            // line sum where it cannot be seen.
            if (l_cb != null && l_sichtbar == false && l_cb.Checked)
            {
                l_cb.Checked = false;
            }
        }

        /// <summary>
        /// Netto Summe aller Positionen der Rechnung (BT-106), wie cls_berechnungen sie zuletzt geschrieben hat,
        /// sonst aus den Positionen
        /// </summary>
        private decimal pr_f_netto_summe_der_positionen()
        {
            decimal l_summe = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (p_BG_00_INVOICE == null) { break; }

                // The stored total is used first; if it is 0 the lines are summed, e.g. stored 0
                // with lines of 100 and 50 gives 150.
                l_summe = p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_invoice_line_net_amount_dec;
                if (l_summe != 0) { break; }

                foreach (cls_BG_25_INVOICE_LINE l_line in p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
                {
                    l_summe += l_line.bits_line_net_amount_dec;
                }
            }

            return l_summe;
        }

        #endregion Ereignisse Zu- und Abschläge

        #region Ereignisse Positionen

        internal void p_v_rb_checked_changed_positionen_standard(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                pr_v_positionen_felder_einblenden(false);
            }
        }

        internal void p_v_rb_checked_changed_positionen_erweitert(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                pr_v_positionen_felder_einblenden(true);
            }
        }

        /// <summary>
        /// zeigt bzw. verbirgt die Felder der erweiterten Ansicht mit ihren Beschriftungen
        /// </summary>
        private void pr_v_positionen_felder_einblenden(bool l_erweitert)
        {
            cls_tag l_tag = null;

            // Layout is suspended for the whole loop and performed once at ResumeLayout(true).
            tlp_elemente.SuspendLayout();

            foreach (Control l_control in tlp_elemente.Controls)
            {
                // Labels are skipped here; each field's label is switched through its cls_tag, so
                // a label goes with its field.
                if (l_control is Label) { continue; }
                if (!pr_f_ist_feld_erweitert(l_control.Name)) { continue; }

                // Fields not in pr_felder_erweitert stay as they are, so standard fields remain
                // visible in both views.
                l_control.Visible = l_erweitert;

                l_tag = l_control.Tag as cls_tag;
                if (l_tag != null && l_tag.p_label != null)
                {
                    l_tag.p_label.Visible = l_erweitert;
                }
            }

            tlp_elemente.ResumeLayout(true);

            l_tag = null;
        }

        private static bool pr_f_ist_feld_erweitert(string l_name)
        {
            if (string.IsNullOrEmpty(l_name)) { return false; }

            foreach (string l_feld in pr_felder_erweitert)
            {
                // Matched by name ending with an underscore before it, e.g. a control named
                // tb_line_note matches "line_note" while tb_note does not.
                if (l_name.EndsWith("_" + l_feld)) { return true; }
            }

            return false;
        }

        /// <summary>
        /// zeigt den Wert, den cls_frm_events in die Position geschrieben hat, im Feld an (liest die Bindung neu)
        /// </summary>
        internal void p_v_uc_textbox_zahl_aktualisieren(uc_textbox_zahl l_uc_textbox_zahl)
        {
            bool l_vorbefuellung = false;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (l_uc_textbox_zahl == null) { break; }

                // das Neu-Lesen ist keine Eingabe: keine weitere Berechnung auslösen
                l_vorbefuellung = p_vorbefuellung_lauft;
                p_vorbefuellung_lauft = true;

                foreach (Binding l_binding in l_uc_textbox_zahl.p_textbox_uebergabe.DataBindings)
                {
                    // ReadValue copies the bound object's current value into the field, showing
                    // what cls_frm_events calculated.
                    l_binding.ReadValue();
                }

                p_vorbefuellung_lauft = l_vorbefuellung;
            }
        }

        #endregion Ereignisse Positionen

        #region Ereignisse Anlagen, Zahlungsbedingungen

        /// <summary>
        /// Anlage Dateien: Datei wählen; Dateiname und (falls leer) MIME-Code werden eingetragen
        /// </summary>
        internal void p_v_button_click(object sender, EventArgs e)
        {
            OpenFileDialog l_dialog = null;
            TextBox l_dateiname = null;
            TextBox l_mime = null;
            int l_zaehler = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // Without a file name field nothing happens, not even the file dialog.
                l_dateiname = p_dic_aller_textbox.p_f_textbox_nach_name_endswith("_dateiname");
                if (l_dateiname == null) { break; }

                l_dialog = new OpenFileDialog();
                l_dialog.CheckFileExists = true;
                l_dialog.Title = "Datei wählen";
                l_dialog.Filter = "Anlagen (*.pdf;*.png;*.jpg;*.jpeg;*.csv;*.xlsx;*.ods)|*.pdf;*.png;*.jpg;*.jpeg;*.csv;*.xlsx;*.ods|Alle Dateien (*.*)|*.*";

                try
                {
                    l_zaehler++;
                    // Cancelling the file dialog leaves both fields unchanged; the dialog is still
                    // disposed after the loop.
                    if (l_dialog.ShowDialog(this) != DialogResult.OK) { break; }
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                    break;
                }

                l_dateiname.Text = l_dialog.FileName;

                l_mime = p_dic_aller_uc_textbox_text.p_f_uc_textbox_text_nach_name_endswith("_mime");
                // A MIME code already entered is kept; only an empty field is filled from the file
                // extension.
                if (l_mime != null && string.IsNullOrEmpty(l_mime.Text))
                {
                    l_mime.Text = pr_f_mime_code(l_dialog.FileName);
                }
            }

            if (l_dialog != null) { l_dialog.Dispose(); }
            l_dialog = null;
        }

        private static string pr_f_mime_code(string l_datei)
        {
            // The extension is lowercased, so ".PDF" also gives application/pdf; an unknown or
            // missing extension returns an empty string and leaves the MIME field empty.
            switch (Path.GetExtension(l_datei).ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".png": return "image/png";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".csv": return "text/csv";
                case ".xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case ".ods": return "application/vnd.oasis.opendocument.spreadsheet";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Zahlungsbedingungen: Hinweis in der Statuszeile, solange weder Fälligkeitsdatum noch Zahlungsbedingung angegeben ist (BR-CO-25)
        /// </summary>
        internal void p_v_zahlungsbedingung_notiz(object sender, EventArgs e)
        {
            uc_dtp l_faelligkeitsdatum = null;
            TextBox l_zahlungsbedingung = null;
            bool l_leer = true;

            l_faelligkeitsdatum = p_dic_aller_uc_dtp.p_f_uc_dtp_liste_nach_name_endswith("_faelligkeitsdatum");
            // The date field counts as filled when its text box is not empty.
            if (l_faelligkeitsdatum != null && !string.IsNullOrEmpty(l_faelligkeitsdatum.p_textbox.Text)) { l_leer = false; }

            l_zahlungsbedingung = p_dic_aller_uc_textbox_text.p_f_uc_textbox_text_nach_name_endswith("_zahlungsbedingung");
            if (l_zahlungsbedingung != null && !string.IsNullOrEmpty(l_zahlungsbedingung.Text)) { l_leer = false; }

            // Either value alone is enough to clear the hint; only when both are empty is the red
            // hint shown.
            if (l_leer)
            {
                lbl_statuszeile.Text = "Bitte Fälligkeitsdatum oder Zahlungsbedingung angeben.";
                lbl_statuszeile.ForeColor = cls_statics.p_schrift_farbe_rot;
            }
            else
            {
                lbl_statuszeile.Text = string.Empty;
                lbl_statuszeile.ForeColor = SystemColors.ControlText;
            }
        }

        #endregion Ereignisse Anlagen, Zahlungsbedingungen
    }
}

/*
 * Fills the fields of the row dialog (frm_dgv_zeile) from the grid row selected on the invoice
 * form (frm_rechnung_erstellen), or with fixed defaults when a new row is created.
 * p_v_vorbefuellen drives the work. In edit mode it fetches the grid of the active tab on the UI
 * thread, checks the selection and dispatches by dialog type to one filler method. In new mode it
 * only presets allowance/charge and invoice line fields. The fillers find dialog controls by name
 * suffix through the dialog's control dictionaries and copy cell values from columns named "col"
 * plus the same suffix, mostly through three shared helpers. Failures go through cls_stop.p_f_err,
 * whose result is stored in the global flag cls_statics.p_eigenschaften.p_stop, which later steps
 * read to skip or end their work.
 */
using ns_bits_controls;
using s2industries.ZUGFeRD;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Keeps only the two forms passed to the constructor, so one instance can serve several
    /// p_v_vorbefuellen calls while both forms are alive.
    /// </summary>
    internal class cls_frm_dgv_zeile_vorbefuellen
    {
        #region "Properties"
        /// <summary>
        /// Source form: supplies the active tab's grid (through Invoke), the tree view whose
        /// checked nodes gate the totals, and the invoice object used for payment terms.
        /// </summary>
        private frm_rechnung_erstellen pr_frm_rechnung_erstellen_03 { get; set; } = null;
        /// <summary>
        /// Target dialog whose controls are filled; it also carries its own invoice, the allowance
        /// or charge object being edited and the p_vorbefuellung_lauft flag.
        /// </summary>
        private frm_dgv_zeile pr_frm_dgv_zeile { get; set; } = null;
        #endregion
        #region "Konstruktor"

        /// <summary>
        /// A null argument leaves the matching property null; p_v_vorbefuellen and the fillers
        /// dereference both without checks, so both forms must be given before filling.
        /// </summary>
        internal cls_frm_dgv_zeile_vorbefuellen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03,
                                               frm_dgv_zeile l_frm_dgv_zeile)
        {
            cls_startwerte.p_v_default();

            if (l_frm_rechnung_erstellen_03 != null)
            {
                pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;
            }
            if (l_frm_dgv_zeile != null)
            {
                pr_frm_dgv_zeile = l_frm_dgv_zeile;
            }
        }
        #endregion
        #region "Methoden"
        /// <summary>
        /// Runs two single-pass blocks in order: the edit block (bearbeiten) picks a source row and
        /// calls one filler per l_frm_modus, then the new block (neu) sets defaults.
        /// l_frm_arbeit_modus can match only one of them, so at most one block does work; modes
        /// without a branch fall through without filling anything.
        /// </summary>
        internal void p_v_vorbefuellen(pc_enum.frm_arbeit_modus l_frm_arbeit_modus, pc_enum.frm_typ_modus l_frm_modus)
        {
            cls_startwerte.p_v_default();

            uc_dgv d = null;
            DataGridViewRow dr_r = null;
            int l_selected_rows = 0;
            int l_try = 0;
            int l_err = 0;

            // while (true) ending in break is a single pass; each earlier break leaves only this
            // block, so the reset of p_vorbefuellung_lauft after both blocks still runs.
            while (true)
            {
                if (l_frm_arbeit_modus != pc_enum.frm_arbeit_modus.bearbeiten)
                {
                    break;
                }
                // Raised only here, in edit mode, and lowered after both blocks; the new-mode
                // block runs with it false.
                pr_frm_dgv_zeile.p_vorbefuellung_lauft = true;
                d = null;
                try
                {
                    l_try++;
                    // Control.Invoke blocks until the delegate has run on the form's thread, so d
                    // is assigned, or the call has thrown, before the null check below.
                    _ = pr_frm_rechnung_erstellen_03.Invoke(new MethodInvoker(delegate
                    { // Runs on UI thread

                        d = pr_frm_rechnung_erstellen_03.p_f_uc_dgv_der_aktuellen_tabpage();

                    }));
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown; the result of cls_try.p_f_err becomes the
                    // stop flag and l_try tags the report.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));

                }
                // l_err is raised before each check, so the number passed to cls_stop.p_f_err
                // tells which check in this method failed; every method here counts the same way.
                l_err++;
                if (d == null)
                {
                    // nullpointer
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                // The stop flag is global, so a true value from any source ends the edit block
                // here before the grid is touched.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_selected_rows = 0;
                // The selection count decides whether a source row can be used; for the three
                // row-less modes excluded below it is read but not used.
                l_selected_rows = d.SelectedRows.Count;
                dr_r = null;
                // Payment terms, prepayment and rounding amount take their values from invoice
                // totals, not from a grid row, so dr_r stays null for them.
                if (l_frm_modus != pc_enum.frm_typ_modus.zahlungsbedingungen && l_frm_modus != pc_enum.frm_typ_modus.vorrauszahlung && l_frm_modus != pc_enum.frm_typ_modus.rundungsbetrag)
                {
                    // For invoice lines any selection other than exactly one row is accepted: a
                    // new empty DataGridViewRow with a null Tag is used instead, and the count is
                    // forced to 1 so the next check passes. Example: 0 selected rows in positionen
                    // mode give the empty row; 2 selected rows in bemerkungen mode go to p_f_err.
                    if (l_selected_rows != 1 && l_frm_modus == pc_enum.frm_typ_modus.positionen )
                    {

                        dr_r = new DataGridViewRow();
                        l_selected_rows = 1;
                    }
                    // Every other row-based mode needs exactly one selected row; zero or several
                    // selections are reported.
                    if (l_selected_rows != 1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    // dr_r is still null only when the row must come from the selection; the empty
                    // row made for positionen skips this lookup.
                    if (dr_r == null)
                    {
                        dr_r = d.SelectedRows[0];
                        // nullpointer
                        l_err++;
                        if (dr_r == null)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                        }
                        if (cls_statics.p_eigenschaften.p_stop) { break; }
                    }

                }
                // Dispatch by dialog type, one filler per mode. Prepayment and rounding amount
                // share one filler, which fills both paid_amount and rounding_amount whichever of
                // the two modes called it.
                if (l_frm_modus == pc_enum.frm_typ_modus.referenzen)
                {
                    // Bestellung, Vertrag
                    pr_v_vorbefuellen_referenzen(l_dgv_row: dr_r);
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.bemerkungen)
                {
                    // Bemerkung
                    pr_v_vorbefuellen_bemerkungen(l_dgv_row: dr_r);
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.zu_und_abschlaege)
                {
                    // Zu-/ Abschlag
                    pr_v_vorbefuellen_zu_und_abschlaege_bearbeiten(l_dgv_row: dr_r);
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.vorrauszahlung)
                {
                    // Vorauszahlung
                    pr_v_vorbefuellen_vorauszahlung();
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.rundungsbetrag)
                {
                    // Rundungsbetrag
                    pr_v_vorbefuellen_vorauszahlung();
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.umsatzsteueraufschluesselung)
                {
                    // Umsatzsteueraufschüsselung
                    pr_v_vorbefuellen_umsatzsteueraufschuesselung(l_dgv_row: dr_r);
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.positionen)
                {
                    // Position Bearbeiten
                    pr_v_vorbefuellen_positionen(l_dgv_row: dr_r);
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.anlage_dateien)
                {
                    // Anlage-Dateien
                    pr_v_vorbefuellen_anlage_dateien(l_dgv_row: dr_r);
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.zahlungsbedingungen)
                {
                    // Zahlungsbedingung
                    pr_v_vorbefuellen_zahlungsbedingungen();
                }
                break;
            }
            // New-mode block: skipped if the stop flag is set, and only the allowance/charge and
            // invoice line dialogs get defaults.
            while (true)
            {
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                if (l_frm_arbeit_modus != pc_enum.frm_arbeit_modus.neu)
                {
                    break;
                }
             
                if (l_frm_modus == pc_enum.frm_typ_modus.zu_und_abschlaege)
                {
                    // Zu-/ Abschlag
                    pr_v_vorbefuellen_zu_und_abschlaege_neu();
                }
                else if (l_frm_modus == pc_enum.frm_typ_modus.positionen)
                {
                    // Position Bearbeiten
                    pr_v_vorbefuellen_positionen_neu();
                }
                break;
            }
            // Lowered after both blocks so the flag does not stay raised once filling is over.
            pr_frm_dgv_zeile.p_vorbefuellung_lauft = false;

            d = null;
            dr_r = null;
        }
        
        /// <summary>
        /// Copies the order/contract reference fields from col_kennung, col_beschreibung and
        /// col_verweis. A failed field is reported but does not end the pass, so the remaining
        /// fields are still tried.
        /// </summary>
        private void pr_v_vorbefuellen_referenzen(DataGridViewRow l_dgv_row)
        {
            cls_startwerte.p_v_default();

            bool l_ret = false;
            int l_err = 0;

            while (true)
            {
                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "kennung", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "beschreibung", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "verweis", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                break;
            }

        }

        /// <summary>
        /// Sets the note subject list (control in cls_BG_01_INVOICE_NOTE, column colkennung or
        /// col_kennung) and the note text from col_bemerkung.
        /// </summary>
        private void pr_v_vorbefuellen_bemerkungen(DataGridViewRow l_dgv_row)
        {
            cls_startwerte.p_v_default();

            bool l_ret = false;
            int l_err = 0;

            while (true)
            {  //Reset  sonst wird aus Versehen noch wert genommen
                l_ret = false;
                l_ret = pr_v_uc_cob_liste_befuellen(l_dgv_row: l_dgv_row, l_name: "kennung", l_BG_name: "cls_BG_01_INVOICE_NOTE");
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "bemerkung", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                break;
            }

        }

        /// <summary>
        /// For a new allowance/charge: calls the dialog's change handlers for the
        /// zuschlag_abschlag, betrag_prozent and positionssumme lists with their current text
        /// boxes, so each handler runs once before the user touches them. It then presets the VAT
        /// category with the ZUGFeRD TaxCategoryCodes name "S" (standard rate).
        /// </summary>
        private void pr_v_vorbefuellen_zu_und_abschlaege_neu()
        {
            cls_startwerte.p_v_default();

            uc_cob_liste l = null;
            bool l_ret = false;
            int l_err = 0;

            while (true)
            {
                l = null;
                // Each lookup matches a control whose name ends with the suffix within the named
                // BG group; a control that is not found is skipped here without a report.
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("zuschlag_abschlag", "cls_BG_99_ALLOWANCES_CHARGES");
                if (l != null)
                {
                    pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag(sender: l.p_textbox);
                }
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("betrag_prozent", "cls_BG_99_ALLOWANCES_CHARGES");
                if (l != null)
                {
                    pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_betrag_prozent(sender: l.p_textbox);
                }
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("positionssumme", "cls_BG_99_ALLOWANCES_CHARGES");
                if (l != null)
                {
                    pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag_positionssumme(sender: l.p_textbox);
                }

                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("vat_category_code", "cls_BG_99_ALLOWANCES_CHARGES");
                if (l != null)
                {
                    l_ret = false;
                    // Enum.GetName yields the member name "S" as text for the list; a false return
                    // from the transfer goes to cls_stop.p_f_err.
                    l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(TaxCategoryCodes), TaxCategoryCodes.S));
                    l_err++;
                    if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                }

                break;
            }
            l= null;
        }
        /// <summary>
        /// Fills the allowance/charge dialog from a grid row. The row's Tag decides the kind: a
        /// cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES object makes it an allowance (Abschlag), a
        /// cls_BG_21_DOCUMENT_LEVEL_CHARGES object a charge (Zuschlag). That object is stored on
        /// the dialog, and its amount, base amount and percentage choose between percent and amount
        /// entry. Order matters: kind, then percentage, then entry mode and base selection, then
        /// the number fields and VAT category.
        /// </summary>
        private void pr_v_vorbefuellen_zu_und_abschlaege_bearbeiten(DataGridViewRow l_dgv_row)
        {
            cls_startwerte.p_v_default();

            uc_cob_liste l = null;
            string l_text = null;
            decimal l_amount = 0;
            decimal l_basisbetrag_zu_abschlag = 0;
            decimal l_percentage = 0;
            bool l_ret = false;
            bool l_ist_nettobetrag = false;
            int l_err = 0;

            while (true)
            {
                // Unlike the other fillers this one does nothing if the stop flag is already set
                // on entry.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // art = Abschlag, Rabatt bzw. Zuschlag - BT - 97-1
                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "art", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                
                // Reset so that a Tag of another type, or none, leaves all three at 0 and the
                // entry mode below falls back to Betrag.
                l_amount = 0;
                l_basisbetrag_zu_abschlag = 0;
                l_percentage = 0;
                if (l_dgv_row.Tag != null)
                {
                    if (l_dgv_row.Tag.GetType() == typeof(cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES))
                    {
                        // Stored on the dialog so the later steps (percentage base flag, VAT
                        // fallback) read this allowance.
                        pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
                        pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE = l_dgv_row.Tag as cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES;
                        // 1.Abschlag amount BT 92 bits_amount_dec
                        l_amount = pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE.bits_amount_dec;
                        // 4. Grundbetrag (BT97)
                        l_basisbetrag_zu_abschlag = pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE.bits_base_amount_dec;
                        // 2.Prozntbetrag BT94 = 
                        l_percentage = pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE.bits_percentage_dec;

                        // zuschlag_abschlag
                        l= null;
                        l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("zuschlag_abschlag", "cls_BG_99_ALLOWANCES_CHARGES");
                        if (l != null)
                        {
                            l_ret = false;
                            // The kind comes from the Tag type, not from a grid cell; the list is
                            // disabled after its change handler has run, so the kind cannot be
                            // switched while editing.
                            l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(pc_enum.zuschlag_abschlag_art), pc_enum.zuschlag_abschlag_art.Abschlag));
                            l_err++;
                            if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                            pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag(sender: l);
                            l.Enabled = false; //auf disabled, warum
                        }
                        // reason_code gibt es nur in EXTENDED
                        l_ret = false;
                        // Grid column first. If the helper fails (no list, or neither
                        // colreason_code nor col_reason_code exists), the object's reason_code is
                        // passed through cls_frm_code.p_f_wert_in_liste_suchen with the list's
                        // data source and the result goes to the list. The helper has already
                        // reported its own failure before this fallback runs.
                        l_ret = pr_v_uc_cob_liste_befuellen(l_dgv_row: l_dgv_row, l_name: "reason_code", l_BG_name: "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES");
                        if (!l_ret)
                        {
                            l = null;
                            l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("reason_code", "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES");
                            if (l != null)
                            {
                                l_text = string.Empty;
                                l_text = cls_frm_code.p_f_wert_in_liste_suchen(l.p_data_source, pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE.reason_code);
                                l_ret = false;
                                l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(l_text);
                                l_err++;
                                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                                l.Enabled = false;  //auf disabled, warum
                            }
                        }
                    }
                    else if (l_dgv_row.Tag.GetType() == typeof(cls_BG_21_DOCUMENT_LEVEL_CHARGES))
                    {
                        // Mirrors the allowance branch with the BG-21 object and the Zuschlag
                        // kind.
                        pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE = null;
                        pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE = l_dgv_row.Tag as cls_BG_21_DOCUMENT_LEVEL_CHARGES;
                        // 1.Zuschlaghbetrag Zuschlaghbetrag (BT-99)
                        l_amount = pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE.bits_amount_dec;
                        // 3. Grundbetrag (BT98)
                        l_basisbetrag_zu_abschlag = pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE.bits_base_amount_dec;
                        // 4.Proznutzsatz (BT 96)
                        l_percentage = pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE.bits_percentage_dec;

                        l = null;
                        l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("zuschlag_abschlag", "cls_BG_99_ALLOWANCES_CHARGES");
                        if (l != null)
                        {
                            l_ret = false;
                            l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(pc_enum.zuschlag_abschlag_art), pc_enum.zuschlag_abschlag_art.Zuschlag));
                            l_err++;
                            if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                            pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag(sender: l);
                            l.Enabled = false; //auf disabled, warum 
                        }
                        // reason_code gibt es nur in EXTENDED
                        l_ret = false;
                        l_ret = pr_v_uc_cob_liste_befuellen(l_dgv_row: l_dgv_row, l_name: "reason_code", l_BG_name: "cls_BG_21_DOCUMENT_LEVEL_CHARGES");
                        if (!l_ret)
                        {
                            l = null;
                            l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("reason_code", "cls_BG_21_DOCUMENT_LEVEL_CHARGES");
                            if (l != null)
                            {
                                l_text = string.Empty;
                                l_text = cls_frm_code.p_f_wert_in_liste_suchen(l.p_data_source, pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE.reason_code);
                                l_ret = false;
                                l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(l_text);
                                l_err++;
                                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                                l.Enabled = false;  //auf disabled, warum
                            }
                        }
                    }

                }
                // 2 percentage Prozntbetrag BT94
                l_ret = false;
                // Filled from col_prozentsatz as formatted grid text before the entry mode is
                // chosen.
                l_ret = pr_v_textbox_zahl_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "prozentsatz");
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                // BT 96-0, 97-0
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("betrag_prozent", "cls_BG_99_ALLOWANCES_CHARGES");
                if (l != null)
                {
                    l_ist_nettobetrag = false;
                    // The allowance object is checked first; whichever one is set supplies the
                    // flag telling whether the percentage base is the net sum of all lines.
                    if (pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE != null)
                    {
                        l_ist_nettobetrag = pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE.bits_prozent_grundbetrag_ist_positionssumme;
                    }
                    else if (pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE != null)
                    {
                        l_ist_nettobetrag = pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE.bits_prozent_grundbetrag_ist_positionssumme;
                    }
                    // Percent entry only when percentage, base amount and amount are all non-zero.
                    // Example: amount 10, base 200, percentage 5 give Prozent; amount 10, base
                    // 200, percentage 0 give Betrag; a row whose Tag is neither object has all
                    // three at 0 and gives Betrag.
                    if (l_percentage != 0 && l_basisbetrag_zu_abschlag != 0 && l_amount != 0)
                    {
                        // vor dem Befüllen von Text, prozentbasis (nettoline summe), muss schon gesetzt sein
                        l_ret = false;
                        l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(pc_enum.zuschlag_abschlag_eingabe), pc_enum.zuschlag_abschlag_eingabe.Prozent));
                        l_err++;
                        if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                        // The change handler runs right after the mode is set, so the Prozent
                        // choice is processed before the base selection below.
                        pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_betrag_prozent(sender: l);
                        l = null;
                        l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("positionssumme", "cls_BG_99_ALLOWANCES_CHARGES");
                        if (l != null)
                        {
                            // The base selection is one of two fixed list texts chosen by the
                            // stored flag; the positionssumme handler is called in both cases.
                            if (l_ist_nettobetrag)
                            {
                                // ist der grundbetrag = netto positionenssumme oder muss nur berechnet werden, aber wird nicht benutzt
                                l_ret = false;
                                l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben("Grundbetrag = netto Summe aller Positionen");
                                l_err++;
                                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                                pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag_positionssumme(sender: l);
                            }
                            else
                            {
                                l_ret = false;
                                l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben("Grundbetrag = manuelle Eingabe");
                                l_err++;
                                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                                pr_frm_dgv_zeile.p_v_uc_cob_liste_p_textbox_text_changed_zuschlag_abschlag_positionssumme(sender: l);
                            }
                        }
                    }
                    else
                    {
                        l_ret = false;
                        // Without all three values the entry mode is Betrag, and no change handler
                        // is called for it here.
                        l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(pc_enum.zuschlag_abschlag_eingabe), pc_enum.zuschlag_abschlag_eingabe.Betrag));
                        l_err++;
                        if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                    }
                }
                // z.B. Für Nebenkoste in Baurechnungen
                l_ret = false;
                // Base amount, VAT rate and amount come from the formatted cell text of
                // col_grundbetrag, col_mwst and col_betrag, after the entry mode is set.
                l_ret = pr_v_textbox_zahl_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "grundbetrag");
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                // mwst
                l_ret = false;
                l_ret = pr_v_textbox_zahl_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "mwst");
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                // betrag
                l_ret = false;
                l_ret = pr_v_textbox_zahl_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "betrag");
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                // vat_category_code BT 95 - 0, 102 - 0
                l_ret = false;
                // VAT category: grid column first; on failure the stored object's
                // vat_category_code is written straight into the list's text box, allowance
                // checked before charge.
                l_ret = pr_v_uc_cob_liste_befuellen(l_dgv_row: l_dgv_row, l_name: "vat_category_code", l_BG_name: "cls_BG_99_ALLOWANCES_CHARGES");
                if (!l_ret)
                {
                    if (pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE != null)
                    {
                        l = null;
                        l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("vat_category_code", "cls_BG_99_ALLOWANCES_CHARGES");
                        if (l != null)
                        {
                            l.p_textbox.Text = pr_frm_dgv_zeile.p_BG_20_DOCUMENT_LEVEL_ALLOWANCE.vat_category_code;
                        }
                    }
                    else if (pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE != null)
                    {
                        l = null;
                        l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("vat_category_code", "cls_BG_99_ALLOWANCES_CHARGES");
                        if (l != null)
                        {
                            l.p_textbox.Text = pr_frm_dgv_zeile.p_BG_21_DOCUMENT_LEVEL_CHARGE.vat_category_code;
                        }
                    }
                }
                break;
            }
            l = null;
        }

        /// <summary>
        /// Fills paid amount and rounding amount from the dialog's invoice totals. A value is
        /// written only if its node under cls_BG_22_DOCUMENT_TOTALS in the source form's tree view
        /// is checked, the number control exists and the string field is non-empty. The text shown
        /// is the decimal field formatted by cls_konvertierung.
        /// </summary>
        private void pr_v_vorbefuellen_vorauszahlung()
        {
            cls_startwerte.p_v_default();

            uc_textbox_zahl t = null;
            bool l_ret = false;

            while (true)
            {
                // paid_amount
                // Macht keinen Sinn den unter Umsatzsteueraufschlüsselung 
                l_ret = false;
                // TreeNodeCollection's string indexer looks nodes up by key and returns null if
                // none matches, so both nodes must exist for Checked to be read.
                l_ret = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes["paid_amount"].Checked;
                if (l_ret) //zusätzlich zum Kontrollkästchen sehen ob was angekreuzt ist
                {
                    t = null;
                    t = pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("paid_amount");
                    if (t != null)
                    {
                        // The string field is only the emptiness test; bits_paid_amount_dec
                        // supplies the number, so an empty string leaves the control untouched
                        // whatever the decimal holds.
                        if (!string.IsNullOrEmpty(pr_frm_dgv_zeile.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount))
                        {
                            t.p_textbox_uebergabe.Text = cls_konvertierung.p_f_decimal_als_string_zahl_formatierung_waehrung(pr_frm_dgv_zeile.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec);

                        }
                    }
                }
                // rounding_amount
                l_ret = false;
                // Same test and fill for the rounding amount; it runs even when the paid amount
                // was skipped.
                l_ret = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes["rounding_amount"].Checked;
                if (l_ret) //zusätzlich zum Kontrollkästchen sehen ob was angekreuzt ist
                {
                    t = null;
                    t = pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("rounding_amount");
                    if (t != null)
                    {
                        if (!string.IsNullOrEmpty(pr_frm_dgv_zeile.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount))
                        {
                            t.p_textbox_uebergabe.Text = cls_konvertierung.p_f_decimal_als_string_zahl_formatierung_waehrung(pr_frm_dgv_zeile.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec);

                        }
                    }
                }

                break;
            }
            t = null;
        }
        /// <summary>
        /// Fills a VAT breakdown dialog. The category and exemption code lists get the raw cell
        /// values of col_kategorie and col_steuerbefreiungsgrund_code written into their text
        /// boxes. The exemption text, net base, rate and tax amount go through the helpers.
        /// </summary>
        private void pr_v_vorbefuellen_umsatzsteueraufschuesselung(DataGridViewRow l_dgv_row)
        {
            cls_startwerte.p_v_default();

            uc_cob_liste l = null;
            bool l_ret = false;
            int l_err = 0;

            while (true)
            {
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith(l_name: "id" + "", l_BG_name: "cls_BG_23_VAT_BREAKDOWN");
                if (l != null)
                {
                    // The cell collection's string indexer throws ArgumentException for an unknown
                    // column, so col_kategorie must exist; Convert.ToString turns a null cell into
                    // an empty string.
                    l.p_textbox.Text = Convert.ToString(l_dgv_row.Cells["col_" + "kategorie"].Value);
                }
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith(l_name: "steuerbefreiungsgrund_code" + "", l_BG_name: "cls_BG_23_VAT_BREAKDOWN");
                if (l != null)
                {
                    l.p_textbox.Text = Convert.ToString(l_dgv_row.Cells["col_" + "steuerbefreiungsgrund_code"].Value);
                }
                // steuerbefreiungsgrund // verdeckte Spalte
                l_ret = false;
                // A hidden column still sits in DataGridView.Columns, so the helper finds and
                // reads it like any other.
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "steuerbefreiungsgrund", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                // netto
                l_ret = false;
                l_ret = pr_v_textbox_zahl_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "grundbetrag");
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                // mwst
                l_ret = false;
                l_ret = pr_v_textbox_zahl_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "mwst");
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                // steuerbetrag
                l_ret = false;
                l_ret = pr_v_textbox_zahl_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "steuerbetrag");
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                break;
            }
            l = null;
        }
        /// <summary>
        /// Presets a new invoice line: unit of measure and price base unit C62 (the UN/ECE code for
        /// one unit), VAT category S, tax type VAT and country of origin DE, each as the ZUGFeRD
        /// enum member name. A control that is not found is skipped; only a rejected value is
        /// reported.
        /// </summary>
        private void pr_v_vorbefuellen_positionen_neu()
        {
            cls_startwerte.p_v_default();

            uc_cob_liste l = null;
            TextBox t = null;
            bool l_ret = false;
            int l_err = 0;

            while (true)
            {
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("quantity_unit_of_measure_code", "cls_BG_25_INVOICE_LINE");
                if (l != null)
                {
                    l_ret = false;
                    l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(QuantityCodes), QuantityCodes.C62));
                    l_err++;
                    if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                }
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("item_vat_category_code", "cls_BG_30_INVOICE_LINE_VAT_INFORMATION");
                if (l != null)
                {
                    l_ret = false;
                    l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(TaxCategoryCodes), TaxCategoryCodes.S));
                    l_err++;
                    if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                }
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("zgf_tax_type_code", "cls_BG_30_INVOICE_LINE_VAT_INFORMATION");
                if (l != null)
                {
                    l_ret = false;
                    l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(TaxTypes), TaxTypes.VAT));
                    l_err++;
                    if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                }
                t = null;
                t = pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("price_base_quantity");
                if (t != null)
                {
                }
                // country_of_origin EU statistisches Regel Pflichtfeld für JAHRESMELDEUNG 
                l = null;
                // price_base_quant_unit_meas_code
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("price_base_quant_unit_meas_code", "cls_BG_29_INVOICE_LINE_PRICE_DETAILS");
                if (l != null)
                {
                    l_ret = false;
                    l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(QuantityCodes), QuantityCodes.C62));
                    l_err++;
                    if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                }
                l = null;
                // country_of_origin alles andere ist quatsch
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("country_of_origin", "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION");
                if (l != null)
                {
                    l_ret = false;
                    l_ret = l.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(CountryCodes), CountryCodes.DE));
                    l_err++;
                    if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                }

                break;
            }
            l = null;
            t = null;
        }
        private void pr_v_vorbefuellen_positionen(DataGridViewRow l_dgv_row)
        {
            cls_startwerte.p_v_default();


            cls_BG_25_INVOICE_LINE p = null;

            while (true)
            {
                if (l_dgv_row.Tag == null)
                {
                    break;
                }
                if (l_dgv_row.Tag.GetType() != typeof(cls_BG_25_INVOICE_LINE))
                {
                    break;
                }
                p = null;
                p = l_dgv_row.Tag as cls_BG_25_INVOICE_LINE;
                break;
            }
            p = null;
        }

        /// <summary>
        /// Fills an attachment dialog with the three reference fields plus mime and dateiname.
        /// dateiname is looked up among the dialog's plain TextBox controls (l_alte_textbox true),
        /// the others among its text user controls.
        /// </summary>
        private void pr_v_vorbefuellen_anlage_dateien(DataGridViewRow l_dgv_row)
        {
            cls_startwerte.p_v_default();

            bool l_ret = false;
            int l_err = 0;

            while (true)
            {
                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "kennung", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "beschreibung", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "verweis", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "mime", l_alte_textbox: false);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                l_ret = false;
                l_ret = pr_v_textbox_text_befuellen(l_dgv_row: l_dgv_row, l_textbox_name: "_" + "dateiname", l_alte_textbox: true);
                l_err++;
                if (!l_ret) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }

                break;
            }
        }
        /// <summary>
        /// Fills payment terms from the source form's invoice, not from the dialog's own invoice
        /// used for prepayment. Each value is copied only if non-empty; a missing target control is
        /// reported and, if that sets the stop flag, ends the method before the control is used.
        /// </summary>
        private void pr_v_vorbefuellen_zahlungsbedingungen()
        {
            cls_startwerte.p_v_default();

            uc_dtp u = null;
            TextBox t = null;
            int l_err = 0;

            while (true)
            {
                // faelligkeitsdatum
                cls_statics.p_eigenschaften.p_dummy = "TODO";
                if (!string.IsNullOrEmpty(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_due_date))
                {
                    u = null;
                    u = pr_frm_dgv_zeile.p_dic_aller_uc_dtp.p_f_uc_dtp_liste_nach_name_endswith("" + "_" + "faelligkeitsdatum");
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    l_err++;
                    if (u == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    // The due date is copied as the invoice's string into the date control's text
                    // box, with no conversion here.
                    u.p_textbox.Text = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_due_date;
                }
                // gibts zurzeit nicht. Zahlungsbedingungen wird direkt nach cls_BG_25_INVOICE_LINE.art übertragen
                if (!string.IsNullOrEmpty(pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_terms))
                {
                    t = null;
                    t = pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_f_uc_textbox_text_nach_name_endswith("" + "_" + "zahlungsbedingung");
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    l_err++;
                    if (t == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    // The payment terms text goes to the text control whose name ends in
                    // _zahlungsbedingung.
                    t.Text = pr_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_terms;
                }
                break;
            }
            u = null;
            t = null;
        }
        #region "vorbefüllhilfs"
        /// <summary>
        /// Copies one cell value, unchanged, into a text control whose name ends with
        /// l_textbox_name; the column is "col" + l_textbox_name, so "_kennung" reads col_kennung.
        /// Returns true only when the text was written. A missing control or column goes to
        /// cls_stop.p_f_err, and since the stop flag is global, a flag already set earlier also
        /// makes this return false.
        /// </summary>
        private bool pr_v_textbox_text_befuellen(DataGridViewRow l_dgv_row, string l_textbox_name, bool l_alte_textbox = false)
        {
            cls_startwerte.p_v_default();

            bool l_ret = false;
            int l_err = 0;
            l_ret = false;
            while (true)
            {
                TextBox t = null;
                // l_alte_textbox picks the dictionary: false searches the dialog's text user
                // controls, true its plain TextBox controls.
                if (!l_alte_textbox)
                {
                    t = pr_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_f_uc_textbox_text_nach_name_endswith(l_textbox_name);
                }
                else
                {
                    t = pr_frm_dgv_zeile.p_dic_aller_textbox.p_f_textbox_nach_name_endswith(l_textbox_name);
                }
                l_err++;
                // A missing control is reported; if p_f_err leaves the flag false the pass goes
                // on, and the null check before writing keeps the result false.
                if (t == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                string l_column_name = null;
                l_column_name = string.Empty;
                l_column_name = "col" + l_textbox_name;
                l_err++;
                // A missing column is reported with true as first argument, unlike the missing
                // control.
                if (!l_dgv_row.DataGridView.Columns.Contains(l_column_name)) //Spalte nicht im dgv
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                string l_text = null;
                l_text = string.Empty;
                // Value, not FormattedValue: the stored value is copied as text, and a null cell
                // becomes an empty string.
                l_text = Convert.ToString(l_dgv_row.Cells[l_column_name].Value);

                // A text with a dot that decimal.TryParse accepts under the current culture
                // triggers cls_meldungen.p_v_erreicht; the text is still written unchanged.
                if (l_text.Contains("."))
                {
                    // textbox für texte mit punkt nicht vorgesehen 
                    decimal l_dec = 0;
                    bool l_dec_ok = false;
                    l_dec_ok = decimal.TryParse(l_text, out l_dec);
                    if (l_dec_ok)
                    {
                        cls_meldungen.p_v_erreicht();
                    }
                }
                if (t != null)
                {
                    // The shared handler is detached while the text is set and attached again, so
                    // filling does not run cls_frm_events.p_v_tb_text_changed; if it was not
                    // attached before, the += adds it.
                    t.TextChanged -= cls_frm_events.p_v_tb_text_changed;
                    t.Text = l_text;
                    t.TextChanged += cls_frm_events.p_v_tb_text_changed;
                    l_ret = true;

                }
                break;
            }

            return l_ret;
        }
        /// <summary>
        /// Copies one cell into a number control (uc_textbox_zahl) after normalizing its text. It
        /// reads FormattedValue, the text as the grid shows it, turns dots into commas when the
        /// text has no comma, and drops a leading minus. Returns true only when the text was
        /// written.
        /// </summary>
        private bool pr_v_textbox_zahl_befuellen(DataGridViewRow l_dgv_row, string l_textbox_name)
        {
            cls_startwerte.p_v_default();

            bool l_ret = false;
            int l_err = 0;
            l_ret = false;
            while (true)
            {
                string l_column_name = null;
                l_column_name = string.Empty;
                l_column_name = "col" + l_textbox_name;
                l_err++;
                if (!l_dgv_row.DataGridView.Columns.Contains(l_column_name)) //Spalte nicht im dgv
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                string l_text = null;
                l_text = string.Empty;
                l_text = Convert.ToString(l_dgv_row.Cells[l_column_name].FormattedValue);

                //Fehlermeldung da zurzeit nur dezimal mit ',' getrennt übergeben werden kann.
                if (!string.IsNullOrEmpty(l_text))
                {
                    // Only a dot-without-comma text is changed: if decimal.TryParse (current
                    // culture) accepts it, every dot becomes a comma; otherwise
                    // cls_meldungen.p_v_erreicht is called and the text is kept. Example: "12.50"
                    // becomes "12,50"; "1.234,50" has a comma and stays as it is.
                    if (l_text.Contains("."))
                    {
                        if (!l_text.Contains(","))
                        {
                            decimal l_dec = 0;
                            bool l_dec_ok = false;
                            l_dec_ok = decimal.TryParse(l_text, out l_dec);
                            if (l_dec_ok)
                            {
                                l_text = l_text.Replace(".", ",");
                            }
                            else
                            {
                                cls_meldungen.p_v_erreicht();
                            }
                        }
                    }
                    // One leading minus is removed, so the control gets the magnitude: "-15,00"
                    // becomes "15,00".
                    if (l_text.StartsWith("-"))
                    {
                        l_text = l_text.Substring(1);
                    }

                }
                uc_textbox_zahl l_zahl = null;
                // Looked up after the text is prepared; a missing control is reported and, if the
                // stop flag is then set, the method returns false without writing.
                l_zahl = pr_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith(l_textbox_name);
                l_err++;
                if (l_zahl == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                // Detaching and reattaching around the write keeps
                // cls_frm_events.p_v_tb_text_changed from running for this text; the text goes
                // into p_textbox_uebergabe, not the control's own Text.
                l_zahl.TextChanged -= cls_frm_events.p_v_tb_text_changed;
                l_zahl.p_textbox_uebergabe.Text = l_text;
                l_zahl.TextChanged += cls_frm_events.p_v_tb_text_changed;
                l_ret = true;

                break;
            }

            return l_ret;
        }
        /// <summary>
        /// Copies one cell into the text box of a list control found by name suffix within the BG
        /// group l_BG_name; returns true only when written. Unlike the other two helpers it breaks
        /// on a missing control or column directly, not through the stop flag, so a flag set
        /// earlier does not stop it.
        /// </summary>
        private bool pr_v_uc_cob_liste_befuellen(DataGridViewRow l_dgv_row, string l_name, string l_BG_name)
        {
            cls_startwerte.p_v_default();

            uc_cob_liste l = null;
            string l_column_name = null;
            bool l_ret = false;
            int l_err = 0;
            l_ret = false;
            while (true)
            {
                l = null;
                l = pr_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith(l_name: l_name, l_BG_name: l_BG_name);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                l_err++;
                if (l == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err));
                }
                if (l == null)
                {
                    break;
                }
                l_column_name = string.Empty;
                // Two column names are tried: "col" + name first, then "col_" + name. Example:
                // "kennung" tries colkennung, then col_kennung; the second is kept even if it is
                // missing too, which the next check reports.
                l_column_name = "col" + l_name;
                if (!l_dgv_row.DataGridView.Columns.Contains(l_column_name))
                {
                    l_column_name = string.Empty;
                    l_column_name = "col_" + l_name;
                }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                l_err++;
                if (!l_dgv_row.DataGridView.Columns.Contains(l_column_name)) //Spalte nicht im dgv
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_err));
                }
                if (!l_dgv_row.DataGridView.Columns.Contains(l_column_name)) //Spalte nicht im dgv
                {
                    break;
                }
                string l_text = null;
                l_text = string.Empty;
                l_text = Convert.ToString(l_dgv_row.Cells[l_column_name].Value);
                // The text is set directly, without detaching any handler, so TextChanged handlers
                // on the list's text box fire as usual.
                l.p_textbox.Text = l_text;
                l_ret = true;
                break;
            }
            l = null;
            return l_ret;
        }
        #endregion
        #endregion
    }
}

/*
 * Reads an invoice, either as XRechnung or ZUGFeRD, recalculates its totals and checks them
 * against the amounts stated in the document, collecting messages in a shared error list. The
 * constructor only stores the invoice and the message list. p_v_berechnen then fills the public
 * DataTable and totals properties in a fixed order: line items, document-level allowances and
 * charges, VAT breakdown, tax-rate corrections, totals, and finally the amount checks. Any failed
 * step sets the global stop flag and ends the run. p_v_klasse_dispose releases the tables once
 * callers have finished reading them.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace pelronor
{
    internal class cls_plausibilitaet_berechnungen
    {
        internal cls_totals p_totals { get; set; } = null;
        internal DataTable p_ausgabelisten_dt_positionen { get; set; } = null;
        internal DataTable p_dt_positionen { get; set; } = null;
        internal DataTable p_dt_vat_breakdown { get; set; } = null;
        internal DataTable p_dt_abschlaege { get; set; } = null;
        internal DataTable p_dt_zuschlaege { get; set; } = null;
        internal DataTable p_dt_steuerberechnungen_nach_steuersaetzen { get; set; } = null;
        /// <summary>
        /// Chosen anew on each run from whichever structure the invoice uses; any structure other
        /// than XRechnung or ZUGFeRD leaves it null, which stops the run.
        /// </summary>
        private cls_BG_00_INVOICE pr_BG_00_INVOICE { get; set; } = null;
        private cls_rechnung pr_rechnung_02 { get; set; } = null;
        private cls_liste_fehlermeldungen pr_liste_fehlermeldungen { get; set; } = null;
        /// <summary>
        /// When false, no allowances or charges are read, and both tables stay empty but not null.
        /// </summary>
        private bool pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE { get; set; } = false;
        /// <summary>
        /// Only stores references; nothing is computed until p_v_berechnen is called.
        /// </summary>
        internal cls_plausibilitaet_berechnungen(cls_rechnung l_rechnung_02, cls_liste_fehlermeldungen l_liste_fehlermeldungen)
        {
            this.pr_liste_fehlermeldungen = null;
            this.pr_liste_fehlermeldungen = l_liste_fehlermeldungen;
            this.pr_rechnung_02 = null;
            this.pr_rechnung_02 = l_rechnung_02;
        }
        /// <summary>
        /// Each table property takes the helper's return value instead of keeping its old
        /// reference; p_totals is left as it is.
        /// </summary>
        internal void p_v_klasse_dispose()
        {
            this.p_dt_positionen = cls_dispose.p_f_dispose_datatable(this.p_dt_positionen);
            this.p_ausgabelisten_dt_positionen = cls_dispose.p_f_dispose_datatable(this.p_ausgabelisten_dt_positionen);
            this.p_dt_vat_breakdown = cls_dispose.p_f_dispose_datatable(this.p_dt_vat_breakdown);
            this.p_dt_abschlaege = cls_dispose.p_f_dispose_datatable(this.p_dt_abschlaege);
            this.p_dt_zuschlaege = cls_dispose.p_f_dispose_datatable(this.p_dt_zuschlaege);
            this.p_dt_steuerberechnungen_nach_steuersaetzen = cls_dispose.p_f_dispose_datatable(this.p_dt_steuerberechnungen_nach_steuersaetzen);
        }
        /// <summary>
        /// Does nothing if the global stop flag is already set on entry, so a failure from an
        /// earlier stage keeps these results unfilled.
        /// </summary>
        internal void p_v_berechnen()
        {
            cls_startwerte.p_v_default();
            string l_str = null;
            int l_int_anz_positionen = 0;
            bool l_bo_return = false;
            bool l_bo_negativsteuerfall = false;

            // Incremented before each check and passed to the error call, so a reported number
            // points to the step that failed. For example, 3 means the line-item read returned
            // null. Because the allowance checks are conditional, the VAT breakdown check reports
            // 7 when allowances are read and 5 when they are skipped.
            int l_int_debug_cnt = 0;

            // Runs exactly once; the loop exists so that a failed step can break out to the common
            // return.
            for (byte k_gl = 1; k_gl == 1; k_gl++)
            {
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_int_debug_cnt++;
                if (this.pr_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                this.pr_BG_00_INVOICE = null;
                if (this.pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    this.pr_BG_00_INVOICE = this.pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                }
                else if (this.pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    this.pr_BG_00_INVOICE = this.pr_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                }
                l_int_debug_cnt++;
                if (this.pr_BG_00_INVOICE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    // Returns directly, which has the same effect as a break because nothing
                    // follows the loop.
                    return;
                }
                this.pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE = false;
                this.pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE = this.pr_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES");
                this.p_totals = null;
                this.p_totals = new cls_totals();
                this.pr_rechnung_02.p_liste_steuersaetze.Clear();
                this.p_dt_positionen = null;
                this.p_dt_positionen = cls_berechnungen_basis_methoden.p_f_alle_positionen_auslesen(this.pr_BG_00_INVOICE);
                l_int_debug_cnt++;
                if (this.p_dt_positionen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_int_anz_positionen = 0;
                l_int_anz_positionen = this.p_dt_positionen.Rows.Count;
                // The evaluated table replaces the raw one, and any problems are written into the
                // shared message list.
                this.p_dt_positionen = cls_berechnungen_basis_methoden.p_f_positionen_auswerten(this.pr_BG_00_INVOICE, this.p_dt_positionen, this.pr_liste_fehlermeldungen, false);
                l_int_debug_cnt++;
                if (this.p_dt_positionen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                this.p_dt_abschlaege = null;
                // Both tables are created with the same helper, so later steps always receive a
                // non-null table even when allowances are not checked.
                this.p_dt_abschlaege = cls_berechnungen_basis_methoden.p_f_zu_bzw_abschlag_tabelle_ertstellen();
                this.p_dt_zuschlaege = null;
                this.p_dt_zuschlaege = cls_berechnungen_basis_methoden.p_f_zu_bzw_abschlag_tabelle_ertstellen();
                if (this.pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE)
                {
                    // Receives the line-item table as well, so reading allowances can depend on
                    // the evaluated line items.
                    this.p_dt_abschlaege = cls_berechnungen_basis_methoden.p_f_abschlage_auslesen(this.pr_BG_00_INVOICE, this.p_dt_abschlaege, this.p_dt_positionen);
                    l_int_debug_cnt++;
                    if (this.p_dt_abschlaege == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    this.p_dt_zuschlaege = cls_berechnungen_basis_methoden.p_f_zuschlage_auslesen(this.pr_BG_00_INVOICE, this.p_dt_zuschlaege, this.p_dt_positionen);
                    l_int_debug_cnt++;
                    if (this.p_dt_zuschlaege == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                this.p_totals.p_BT_113_Gezahlter_Betrag = 0m;
                this.p_totals.p_BT_113_Gezahlter_Betrag = cls_zahlen.p_f_convert_to_decimal_v1(this.pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec, 2);
                this.p_totals.p_BT_114_Rundungsbetrag = 0m;
                this.p_totals.p_BT_114_Rundungsbetrag = cls_zahlen.p_f_convert_to_decimal_v1(this.pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);
                this.p_dt_vat_breakdown = null;
                this.p_dt_vat_breakdown = cls_berechnungen_basis_methoden.p_f_vat_breakdown_auslesen(this.pr_BG_00_INVOICE);
                l_int_debug_cnt++;
                if (this.p_dt_vat_breakdown == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_bo_return = false;
                // The VAT breakdown must be read first, because this correction consumes it; the
                // allowance and charge correction follows it.
                l_bo_return = cls_berechnungen_basis_methoden.p_f_steuersaetze_korrigieren_mit_vat_breakdown(this.pr_rechnung_02, this.p_dt_vat_breakdown);
                l_int_debug_cnt++;
                if (!l_bo_return)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_bo_return = false;
                l_bo_return = cls_berechnungen_basis_methoden.p_f_steuersaetze_korrigieren_mit_zu_und_abschlagen(this.pr_rechnung_02, this.p_dt_abschlaege, this.p_dt_zuschlaege);
                l_int_debug_cnt++;
                if (!l_bo_return)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_int_debug_cnt}");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                this.p_totals = cls_berechnungen_basis_methoden.p_f_totals_berechnen(this.pr_BG_00_INVOICE, this.p_dt_positionen, this.p_dt_abschlaege, this.p_dt_zuschlaege, false);

                // Compares the computed totals and the VAT breakdown with the document, using the
                // same message list that the scan below reads.
                cls_berechnungen_basis_methoden.p_f_betraege_kontrollieren
                (
                    this.pr_BG_00_INVOICE
                    , this.p_totals
                    , this.p_dt_vat_breakdown
                    , this.pr_liste_fehlermeldungen
                );

                l_bo_negativsteuerfall = false;
                foreach (string l_str_schleife_meldung in this.pr_liste_fehlermeldungen)
                {
                    // Matches a standalone amount from 0.01 to 0.04, with either a dot or a comma.
                    // For example, "0,03" matches. "10,03" does not, because of the preceding
                    // digit, and "0,035" does not, because a digit follows. Any message with such
                    // a cent-level difference triggers the note below.
                    if (Regex.IsMatch(l_str_schleife_meldung, @"(?<![\d.,])0[.,]0[1-4](?!\d|[.,]\d)"))
                    {
                        l_bo_negativsteuerfall = true;
                    }
                }
                // The note is added once after the scan, however many messages matched, so the
                // list is not changed while it is being iterated.
                if (l_bo_negativsteuerfall)
                {
                    l_str = string.Empty;
                    l_str += Environment.NewLine;
                    l_str += $"Rundungsungenauigkeiten können zu Abweichungen von wenigen Cent führen.";
                    this.pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_str);
                }
            }

            return;
        }
    }
}

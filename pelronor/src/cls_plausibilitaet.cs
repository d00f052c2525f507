/*
 * Checks a parsed e-invoice in XRechnung or ZUGFeRD structure for plausibility, collects German
 * messages, shows them in a grid dialog and writes them to the log. p_f_pruefung_ausfuehren is the
 * only non-private method. It resets the static state (message list, temporary position table,
 * per-group check flags), runs the numeric comparison, then the EN 16931 BR rule checks, which
 * call the per-line rule check, then a row of further rule methods. Every check writes into the
 * shared static pr_liste_fehlermeldungen, so each one relies on the entry point having created
 * that list first. The global flag cls_statics.p_eigenschaften.p_stop controls progress: once it
 * is set, later guarded blocks are skipped.
 */
namespace pelronor
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using s2industries.ZUGFeRD;

    /// <summary>
    /// Every member is static, so the class holds no per-instance state. Two checks running at the
    /// same time would share one message list, one position table, one totals object and one set of
    /// flags. Values from one run stay in these fields until the next run overwrites them. The
    /// message list is the exception: the entry point sets it to null when it finishes.
    /// </summary>
    internal class cls_plausibilitaet
    {
        #region "Deklarationen"

        /// <summary>
        /// totals
        /// </summary>
        private static cls_totals pr_totals_berechnet { get; set; }

        /// <summary>
        /// Liste für Meldungen
        /// </summary>
        private static cls_liste_fehlermeldungen pr_liste_fehlermeldungen { get; set; }

        /// <summary>
        /// DataTable der Positionen
        /// </summary>
        private static DataTable pr_dt_positionen_tmp { get; set; }

        /// <summary>
        /// Spaltennamen der Positionen
        /// </summary>
        private static List<string> pr_liste_spalten { get; set; }

        /// <summary>
        /// Spaltennamen der berechneten Werte
        /// </summary>
        private static List<string> pr_liste_spalten_berechnete { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_00_INVOICE_invoiced_object_identifier
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_00_INVOICE_invoiced_object_identifier { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_01_INVOICE_NOTE
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_01_INVOICE_NOTE { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_10_PAYEE
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_10_PAYEE { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_13_DELIVERY_INFORMATION
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_13_DELIVERY_INFORMATION { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_16_PAYMENT_INSTRUCTION
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_16_PAYMENT_INSTRUCTION { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_00_ZAHLUNGSBEDINGUNG
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_00_ZAHLUNGSBEDINGUNG { get; set; }

        /// <summary>
        /// pr_pruefung_ausfuehren_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
        /// </summary>
        private static bool pr_pruefung_ausfuehren_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT { get; set; }

        #endregion

        #region "Methoden"

        /// <summary>
        /// pr_f_alle_positionen_auslesen_rekursiv
        /// </summary>
        /// <param name="l_tabelle">DataTable</param>
        /// <param name="l_BG_25_INVOICE_LINE">cls_BG_25_INVOICE_LINE</param>
        /// <param name="l_ebene">Ebene</param>
        /// <returns>gefüllter DataTable</returns>
        private static DataTable pr_f_alle_positionen_auslesen_rekursiv(DataTable l_tabelle, cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, int l_ebene)
        {
            DataRow l_datarow = null;
            decimal l_amount_dec = 0;
            decimal l_base_amount_dec = 0;
            decimal l_percentage_dec = 0;
            decimal l_vat_rate_dec = 0;
            decimal l_amount_allowance = 0;
            decimal l_amount_charge = 0;

            l_datarow = null;

            // Rows.Add() with no arguments creates the row and attaches it to the table at once.
            // The row therefore already exists in l_tabelle before any of its cells are filled.
            l_datarow = l_tabelle.Rows.Add();

            l_datarow["ebene"] = l_ebene;
            l_datarow["line_identifier"] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
            l_datarow["quantity"] = l_BG_25_INVOICE_LINE.bits_quantity_dec;
            l_datarow["line_net_amount"] = l_BG_25_INVOICE_LINE.bits_line_net_amount_dec;
            // The BG_29 price details and the BG_30 VAT information are dereferenced without a
            // null test. Every line, including every sub-line, needs both objects.
            l_datarow["net_price"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec;
            l_datarow["price_discount"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec;
            l_datarow["gross_price"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec;
            l_datarow["price_base_quantity"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec;
            l_datarow["item_vat_rate"] = l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_item_vat_rate_dec;

            l_amount_dec = 0;
            l_base_amount_dec = 0;
            l_percentage_dec = 0;
            l_vat_rate_dec = 0;
            l_amount_allowance = 0;

            // Only the number of allowances reaches the table, because each allowance adds exactly
            // 1. The column named amount_allowance therefore holds a count, not a money sum: three
            // allowances give 3. The amount, base amount, percentage and rate read inside the loop
            // are overwritten on each pass and are not written to the row.
            foreach (cls_BG_27_INVOICE_LINE_ALLOWANCE l_BG_27_INVOICE_LINE_ALLOWANCE in l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
            {
                l_amount_dec = 0;
                l_amount_dec = l_BG_27_INVOICE_LINE_ALLOWANCE.bits_amount_dec;

                l_base_amount_dec = 0;
                l_base_amount_dec = l_BG_27_INVOICE_LINE_ALLOWANCE.bits_base_amount_dec;

                l_percentage_dec = 0;
                l_percentage_dec = l_BG_27_INVOICE_LINE_ALLOWANCE.bits_percentage_dec;

                l_vat_rate_dec = 0;
                l_vat_rate_dec = l_BG_27_INVOICE_LINE_ALLOWANCE.bits_vat_rate_dec;

                l_amount_allowance += Decimal.One;
            }

            // Stores the count. If the line has no allowances, the value is 0, because the counter
            // was reset just before the loop.
            l_datarow["amount_allowance"] = l_amount_allowance;

            l_amount_dec = 0;
            l_base_amount_dec = 0;
            l_percentage_dec = 0;
            l_vat_rate_dec = 0;
            l_amount_charge = 0;

            // Same counting scheme for line charges: amount_charge receives how many charges the
            // line has, for example 2 for two charges, not their amounts. The charge list must not
            // be null, because foreach would throw.
            foreach (cls_BG_28_INVOICE_LINE_CHARGE l_BG_28_INVOICE_LINE_CHARGE in l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
            {
                l_amount_dec = 0;
                l_amount_dec = l_BG_28_INVOICE_LINE_CHARGE.bits_amount_dec;

                l_base_amount_dec = 0;
                l_base_amount_dec = l_BG_28_INVOICE_LINE_CHARGE.bits_base_amount_dec;

                l_percentage_dec = 0;
                l_percentage_dec = l_BG_28_INVOICE_LINE_CHARGE.bits_percentage_dec;

                l_vat_rate_dec = 0;
                l_vat_rate_dec = l_BG_28_INVOICE_LINE_CHARGE.bits_vat_rate_dec;

                l_amount_charge += Decimal.One;
            }

            l_datarow["amount_charge"] = l_amount_charge;

            // The level is raised once before the loop, so every sub-line of this line gets the
            // same depth: one more than the parent. Each recursive call works on its own copy of
            // the int, so siblings do not change each other's level.
            l_ebene++;

            // Alle Unterpositionen durchgehen
            foreach (cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE_unterpos in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
            {
                // The recursion writes straight into the same l_tabelle instance, so the returned
                // table does not need to be captured. The sub-line list is iterated without a null
                // test, so it must exist even when it is empty.
                pr_f_alle_positionen_auslesen_rekursiv(l_tabelle, l_BG_25_INVOICE_LINE_unterpos, l_ebene);
            }

            l_datarow = null;

            // Returns the same DataTable that was passed in, now holding this line's row and the
            // rows of all its descendants.
            return l_tabelle;
        }

        /// <summary>
        /// p_f_pruefung_ausfuehren
        /// </summary>
        /// <param name="l_rechnung_02">cls_rechnung</param>
        /// <returns>bool</returns>
        internal static bool p_f_pruefung_ausfuehren(cls_rechnung l_rechnung_02)
        {
            // Runs a full check in a fixed order: rebuild the shared state, run the numeric stage,
            // the BR stage and the further stages, build the result table and the log text, show
            // the dialog, optionally start the follow-up window, write the log, then release the
            // message list. Returns false only when the guard stops it (null invoice or stop flag
            // already set). Otherwise it returns true, whatever was found.
            cls_startwerte.p_v_default();

            cls_thread_frm_dgv_plausibilitaetspruefung l_thread_frm_dgv_plausibilitaetspruefung = null;
            bool l_bol_return = false;

            frm_dgv l_frm_dgv_fehler = null;
            DialogResult l_dialogresult = DialogResult.None;
            DataTable l_dt_fehler = null;
            List<string> l_liste_meldungen = null;
            string[] l_array_string = null;
            string l_meldung_teil = null;
            string l_string = null;
            int l_i = 0;
            int l_k = 0;
            bool l_pruefung_ok = false;
            // l_vz_try and l_vz_stop count try blocks and guard points in the order they are
            // reached. The current count is passed as text to cls_try.p_f_err or cls_stop.p_f_err,
            // so each report identifies its site; the third try block reached, for example, passes
            // "3".
            int l_vz_try = 0;
            int l_vz_stop = 0;

            #region "Vorbelegungen"

            l_bol_return = false;

            // The byte pairs act as structured jumps. The first while runs at most once and only
            // validates input; break leaves it early. If the stop flag is set afterwards, i
            // becomes 0, so the main while (j == i) never starts. The main block sets j to 0 at
            // its end, so it also runs at most once.
            byte i = 1;
            byte e_i = 1;

            while (e_i == i)
            {
                l_vz_stop++;

                // A null invoice is reported through cls_stop.p_f_err. Its result becomes the
                // global stop flag, which the next test reads.
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                }

                // The stop flag is global, so a flag left set by earlier work also skips this
                // whole check. The method then returns false without showing a dialog.
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                e_i = 0;
            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                i = 0;
            }
            byte j = 1;

            while (j == i)
            {
                pr_liste_fehlermeldungen = null;
                // A fresh list per run, so messages from an earlier invoice never appear again.
                // Every stage below appends to this instance.
                pr_liste_fehlermeldungen = new cls_liste_fehlermeldungen();
                pr_liste_spalten = null;
                pr_liste_spalten = new List<string>();
                // Display column names in table order. Pos is later turned into a string column,
                // and the rest stay double.
                pr_liste_spalten.Add("Pos");
                pr_liste_spalten.Add("Menge");
                pr_liste_spalten.Add("Einzelpreis");
                pr_liste_spalten.Add("MwSt");
                pr_liste_spalten.Add("Gesamtpreis");
                pr_liste_spalten_berechnete = null;
                pr_liste_spalten_berechnete = new List<string>();
                pr_liste_spalten_berechnete.Add("mwst_betrag_berechnet");
                pr_liste_spalten_berechnete.Add("gesamtbetrag_netto_berechnet");
                pr_liste_spalten_berechnete.Add("gesamtbetrag_brutto_berechnet");
                pr_dt_positionen_tmp = null;
                // A new table per run, so adding the columns can never collide with names left
                // over from a previous run.
                pr_dt_positionen_tmp = new DataTable();

                try
                {
                    l_vz_try++;

                    foreach (string l_spaltenname in pr_liste_spalten)
                    {
                        // The expression adds the column and sets its type in one statement; the
                        // discard only drops the assigned Type value. A failure is reported
                        // through cls_try.p_f_err, and its result goes into the stop flag.
                        _ = pr_dt_positionen_tmp.Columns.Add(l_spaltenname).DataType = typeof(double);
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                }

                try
                {
                    l_vz_try++;

                    foreach (string l_spaltenname in pr_liste_spalten_berechnete)
                    {
                        // The computed columns are appended after the display columns, so they
                        // come last in column order.
                        _ = pr_dt_positionen_tmp.Columns.Add(l_spaltenname).DataType = typeof(double);
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                }

                try
                {
                    l_vz_try++;

                    // Pos changes from double to string after creation. ADO.NET only allows a
                    // DataType change while the column holds no data, and that is true here
                    // because the table was created empty just above.
                    _ = pr_dt_positionen_tmp.Columns["Pos"].DataType = typeof(string);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                }

                // All flags are cleared first. BG_16 is not in this list, but the assignments that
                // follow overwrite every flag, BG_16 included.
                pr_pruefung_ausfuehren_BG_00_INVOICE_invoiced_object_identifier = false;
                pr_pruefung_ausfuehren_BG_01_INVOICE_NOTE = false;
                pr_pruefung_ausfuehren_BG_10_PAYEE = false;
                pr_pruefung_ausfuehren_BG_13_DELIVERY_INFORMATION = false;
                pr_pruefung_ausfuehren_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = false;
                pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE = false;
                pr_pruefung_ausfuehren_BG_00_ZAHLUNGSBEDINGUNG = false;
                pr_pruefung_ausfuehren_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = false;

                // The invoice decides for each group name whether that optional part is checked.
                // The names are passed as literal text, so they must match exactly what
                // cls_rechnung.p_f_pruefung_ausfuehren looks for.
                pr_pruefung_ausfuehren_BG_00_INVOICE_invoiced_object_identifier = l_rechnung_02.p_f_pruefung_ausfuehren("invoiced_object_identifier");
                pr_pruefung_ausfuehren_BG_01_INVOICE_NOTE = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_01_INVOICE_NOTE");
                pr_pruefung_ausfuehren_BG_10_PAYEE = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_10_PAYEE");
                pr_pruefung_ausfuehren_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY");
                pr_pruefung_ausfuehren_BG_13_DELIVERY_INFORMATION = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_13_DELIVERY_INFORMATION");
                pr_pruefung_ausfuehren_BG_16_PAYMENT_INSTRUCTION = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_16_PAYMENT_INSTRUCTIONS");
                pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES");
                pr_pruefung_ausfuehren_BG_00_ZAHLUNGSBEDINGUNG = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_00_ZAHLUNGSBEDINGUNG");
                pr_pruefung_ausfuehren_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS");

                #endregion

                #region "zahlen prüfen"

                // The numeric stage runs first. It returns false for a null invoice, an already
                // set stop flag, an invoice object of unknown structure, or an existing but empty
                // position table. A false result goes to cls_stop.p_f_err, and its result becomes
                // the stop flag.
                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_zahlen_werte(l_rechnung_02);

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                l_vz_stop++;

                if (l_pruefung_ok == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_vz_stop));
                }

                #endregion

                #region "Integritätsbedingungen BR"

                // The BR stage has its own stop-flag guard, so a stop set by the numeric stage
                // makes it return false without checking anything. Its own false result then also
                // goes to cls_stop.p_f_err.
                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_integritaetsbedingungen_BR(l_rechnung_02);

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                l_vz_stop++;

                if (l_pruefung_ok == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_vz_stop));
                }

                #endregion

                #region "Bedingungen BR-CO"

                // This stage and every stage after it return true without reading the invoice.
                // Their results are stored in l_pruefung_ok, which is not tested afterwards, so
                // they add no messages and leave the stop flag alone.
                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_bedingungen_BR_CO();

                #endregion

                #region "Umsatzsteuerregeln BR-S"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_umsatzsteuerregeln_BR_S();

                #endregion

                #region "Umsatzsteuer 0% BR-Z"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_umsatzsteuersatz_0_BR_Z();

                #endregion

                #region "Keine Umsatzsteuer BR-E"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_umsatzsteuersatz_keine_BR_E();

                #endregion

                #region "Reverse Charge BR-AE"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_reverse_charge_BR_AE();

                #endregion

                #region "innergemeinschaftliche Lieferung BR-IC"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_innergemeinschaftliche_lieferung_BR_IC();

                #endregion

                #region "Export BR-G"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_export_BR_G();

                #endregion

                #region "kein Anwendung des Steuerrechts BR-O"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_kein_anwendung_des_steuerrechts_BR_O();

                #endregion

                #region "Kanarischen Inseln BR-IG"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_kanarische_inseln_BR_IG();

                #endregion

                #region "Ceuta und Melilla BR-IP"

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_ceuta_und_melilla_BR_IP();

                #endregion

                #region "peppol PEPPOL-..."

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_peppol_PEPPOL();

                #endregion

                #region "national BR-DE-..."

                l_pruefung_ok = false;

                l_pruefung_ok = pr_f_pruefung_national_BR_DE();

                #endregion

                l_dt_fehler = null;
                // The result table has a single auto-named column. Each entry becomes one row, and
                // the empty Rows.Add() calls insert blank spacer rows.
                l_dt_fehler = new DataTable();
                _ = l_dt_fehler.Columns.Add();

                l_string = string.Empty;

                // l_string builds the same content as plain text for the log: file name, blank
                // line, summary line and every non-empty line of every message.
                l_string = l_string + l_rechnung_02.p_xml_datei + Environment.NewLine;
                l_string += Environment.NewLine;

                // The file-name row and its spacer are added to the grid only when a file name
                // exists. The log text contains the name, or an empty line, in any case.
                if (string.IsNullOrEmpty(l_rechnung_02.p_xml_datei) == false)
                {
                    _ = l_dt_fehler.Rows.Add(l_rechnung_02.p_xml_datei);
                    _ = l_dt_fehler.Rows.Add();
                }

                // The count covers every stage, because they all append to the same list. An empty
                // list produces the "keine Fehler" line in both the grid and the log.
                if (pr_liste_fehlermeldungen.Count == 0)
                {
                    l_string += "Die Analyse ergab keine Fehler.";

                    _ = l_dt_fehler.Rows.Add("Die Analyse ergab keine Fehler.");
                    _ = l_dt_fehler.Rows.Add();
                }
                else
                {
                    // With findings, a header row and a spacer come first, then one grid row per
                    // message in the order the stages added them.
                    l_string = l_string + "Die Analyse ergab folgende Fehler/Warnungen:" + Environment.NewLine;
                    l_string += Environment.NewLine;

                    _ = l_dt_fehler.Rows.Add("Die Analyse ergab folgende Fehler/Warnungen:");
                    _ = l_dt_fehler.Rows.Add();

                    l_liste_meldungen = null;
                    l_liste_meldungen = new List<string>();
                    foreach (string l_Fehlermeldung in pr_liste_fehlermeldungen)
                    {
                        // Extracts the text up to the closing quote of the first quoted term. For
                        // "Abschläge" berechnet …, the first quote is at index 0 and the second at
                        // 10, so Substring(0, 10) gives the opening quote plus Abschläge. Messages
                        // without two quotes are skipped by this step. The extracted part goes
                        // into l_liste_meldungen.
                        l_i = 0;
                        l_i = l_Fehlermeldung.IndexOf("\"", StringComparison.Ordinal);

                        if (l_i > -1)
                        {
                            l_k = 0;
                            l_k = l_Fehlermeldung.IndexOf("\"", l_i + 1);

                            if (l_k > -1)
                            {
                                l_meldung_teil = string.Empty;
                                l_meldung_teil = l_Fehlermeldung.Substring(0, l_k);

                                if (l_liste_meldungen.Contains(l_meldung_teil) == true)
                                {
                                    l_liste_meldungen.Add(l_meldung_teil);
                                }
                                else
                                {
                                    l_liste_meldungen.Add(l_meldung_teil);
                                }
                            }
                        }

                        l_array_string = null;
                        // Regex.Split on CRLF breaks a multi-line message into lines. Empty
                        // pieces, such as those produced by a trailing CRLF, are left out of the
                        // log text. The single-space separator entry is not empty, so it stays.
                        l_array_string = System.Text.RegularExpressions.Regex.Split(l_Fehlermeldung, "\r\n");
                        foreach (string l_Satz in l_array_string)
                        {
                            if (string.IsNullOrEmpty(l_Satz))
                            {
                                continue;
                            }

                            l_string += l_Satz + Environment.NewLine;
                        }

                        // In the grid each message stays one row; CRLF is turned into LF so the
                        // row shows the line breaks in one cell.
                        _ = l_dt_fehler.Rows.Add(l_Fehlermeldung.Replace("\r\n", "\n"));
                    }
                }

                l_frm_dgv_fehler = null;
                // The dialog shows the result table together with the file name, stays on top,
                // lets column 0 fill the width and uses the button set
                // schliessen_weiter_speichern. The title combines the product name with the word
                // Plausibilitätsprüfungen.
                l_frm_dgv_fehler = new frm_dgv(l_dt_fehler, l_rechnung_02.p_xml_datei)
                {
                    p_immer_im_vordergrund_halten = true,

                    p_std_buttons_v2 = pc_enum.std_buttons_v2.schliessen_weiter_speichern,
                    p_spaltennumer_fuer_fill_modus = 0,
                    p_titel_text = cls_statics.p_eigenschaften.p_programm_produkt_name + " - Plausibilitätsprüfungen"
                };
                l_dialogresult = DialogResult.None;

                try
                {
                    l_vz_try++;
                    // ShowDialog blocks until the window closes. If it throws, the result stays
                    // None: the follow-up is skipped, the error goes into the stop flag, and
                    // logging and the return still run.
                    l_dialogresult = l_frm_dgv_fehler.ShowDialog();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                }

                // Only a Yes result starts the follow-up. It is a
                // cls_thread_frm_dgv_plausibilitaetspruefung built from the same result table and
                // file name and started with the smaller button set schliessen_speichern.
                if (l_dialogresult == DialogResult.Yes)
                {
                    l_thread_frm_dgv_plausibilitaetspruefung = null;
                    l_thread_frm_dgv_plausibilitaetspruefung = new cls_thread_frm_dgv_plausibilitaetspruefung(l_dt_fehler, l_rechnung_02.p_xml_datei, false);
                    l_thread_frm_dgv_plausibilitaetspruefung.p_v_task_start(pc_enum.std_buttons_v2.schliessen_speichern);
                }

                // The text version is logged whatever the dialog result, so the log always holds
                // the findings of a completed run.
                cls_loggen.p_f_meldung_loggen(l_string);

                // True marks only that the run completed. Findings do not change the value.
                l_bol_return = true;

                j = 0;
            }

            #region "Aufräumen"

            // Cleanup. The result table goes through cls_dispose.p_f_dispose_datatable, which
            // returns the reference stored back. The shared message list is dropped, so a check
            // method called after this point would meet a null list.
            l_dt_fehler = cls_dispose.p_f_dispose_datatable(l_dt_fehler);

            pr_liste_fehlermeldungen = null;
            l_thread_frm_dgv_plausibilitaetspruefung = null;
            l_dt_fehler = null;
            l_liste_meldungen = null;
            l_array_string = null;

            #endregion

            return l_bol_return;
        }

        /// <summary>
        /// pr_f_pruefung_zahlen_werte
        /// </summary>
        /// <param name="l_rechnung_02">cls_rechnung</param>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_zahlen_werte(cls_rechnung l_rechnung_02)
        {
            // Compares totals computed by cls_plausibilitaet_berechnungen with the totals read
            // from BG-22 of the invoice. It then repeats similar comparisons against rows of the
            // output tables gesamt_betraege, zu_und_abschlaege and steuerdetails held by the
            // invoice. Each mismatch becomes a message in the shared list. The return value only
            // says whether the checks ran to the end (true) or were skipped or cut short (false).
            cls_startwerte.p_v_default();

            cls_plausibilitaet_berechnungen l_plausibilitaet_berechnnungen = null;
            cls_BG_00_INVOICE l_invoice = null;

            DataTable dt_positionen = null;
            DataTable dt_steuerberechnungen_nach_steuersaetzen = null;
            DataTable dt_vat_breakdown = null;
            DataTable dt_abschlaege = null;
            DataTable dt_zuschlaege = null;

            DataTable l_dt_steuerdetails = null;
            DataTable l_dt_betraege = null;
            DataTable l_dt_steuersaetze_inkl_korrektur = null;

            DataRow[] l_rows_mwst = null;
            DataRow l_row = null;
            DataRow dr_datensatz = null;

            string l_meldung = null;
            string l_name = null;
            string l_string = null;

            decimal l_positionssumme = 0;
            decimal l_mwst_gesamt_berechnet = 0;
            decimal l_mwst_neu = 0;
            decimal l_netto_gesamt = 0;
            decimal l_zu_zahlen_neu = 0;
            decimal l_differenz = 0;

            decimal l_abschlaege = 0;
            decimal l_zuschlaege = 0;
            decimal l_positionssumme_ausgelesen = 0;
            decimal l_mwst_gesamt_ausgelesen = 0;
            decimal l_gesamtbetrag_ausgelesen = 0;
            decimal l_vorauszahlung = 0;
            decimal l_zu_zahlen_ausgelesen = 0;
            decimal l_mwst_summe = 0;
            decimal l_mwst_summe_steuerdetails = 0;
            decimal l_wert = 0;
            decimal l_wert_gerundet = 0;
            decimal l_mwst_satz = 0;
            decimal l_mwst_satz_steuerdetails = 0;

            decimal l_dec2 = 0;
            decimal l_dec3 = 0;
            decimal l_dec4 = 0;
            decimal l_dec5 = 0;

            int l_i = 0;
            int l_ii = 0;
            bool l_bol_return = false;
            bool l_bool_tmp = false;

            int l_int = 0;
            int l_vz_try = 0;
            int l_vz_stop = 0;

            l_bol_return = false;

            byte i = 1;
            byte ei = 1;

            // Same single-pass guard pattern as the entry point: a null invoice or a stop flag set
            // earlier prevents both main blocks, and the method returns false.
            while (ei == i)
            {
                l_vz_stop++;

                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                ei = 0;
            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                i = 0;
            }
            byte j = 1;

            while (j == i)
            {
                #region "Voreinstellungen"

                // l_dt_betraege mirrors gesamt_betraege as Name/Wert pairs.
                // l_dt_steuersaetze_inkl_korrektur has the columns mwst_satz and mwst_korrektur,
                // and the loops below match its rows by rate to add and read correction amounts.
                l_dt_betraege = new DataTable();
                l_dt_steuersaetze_inkl_korrektur = new DataTable();

                try
                {
                    l_vz_try++;

                    _ = l_dt_steuersaetze_inkl_korrektur.Columns.Add("mwst_satz").DataType = typeof(double);
                    _ = l_dt_steuersaetze_inkl_korrektur.Columns.Add("mwst_korrektur").DataType = typeof(double);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                }

                l_invoice = null;
                // The invoice object is taken from whichever structure the invoice was parsed
                // into. Any other structure leaves it null. That case is reported, the break
                // leaves the first block, and since the stop flag is then tested, the comparison
                // block does not run either.
                if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    l_invoice = l_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                }
                else if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    l_invoice = l_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                }

                l_vz_stop++;

                if (l_invoice == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // Both running sums start at zero. l_netto_gesamt only ever receives the rebuilt
                // allowances and charges, and l_mwst_gesamt_berechnet only the correction amounts.
                l_netto_gesamt = 0;
                l_mwst_gesamt_berechnet = 0;

                #endregion

                // Setting j to 0 ends the setup block. The comparison block that follows runs only
                // if the stop flag is still clear.
                j = 0;
            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                i = 0;
            }
            byte k = 1;

            while (k == i)
            {
                #region "Betraege prüfen"

                //Berechnungen durchführen
                l_plausibilitaet_berechnnungen = null;
                // The calculation object gets the invoice and the shared message list and fills
                // its tables and totals in p_v_berechnen. Everything compared below as "berechnet"
                // comes from it, so it must run before any comparison.
                l_plausibilitaet_berechnnungen = new cls_plausibilitaet_berechnungen(l_rechnung_02, pr_liste_fehlermeldungen);
                l_plausibilitaet_berechnnungen.p_v_berechnen();

                // An existing but empty position table ends the numeric check at once with false,
                // and no total is compared. A null table does not stop it: the comparisons go
                // ahead with the totals as they are.
                if (l_plausibilitaet_berechnnungen.p_dt_positionen != null && l_plausibilitaet_berechnnungen.p_dt_positionen.Rows.Count == 0)
                {
                    break;
                }

                dt_positionen = l_plausibilitaet_berechnnungen.p_dt_positionen;
                dt_steuerberechnungen_nach_steuersaetzen = l_plausibilitaet_berechnnungen.p_dt_steuerberechnungen_nach_steuersaetzen;
                dt_vat_breakdown = l_plausibilitaet_berechnnungen.p_dt_vat_breakdown;
                dt_abschlaege = l_plausibilitaet_berechnnungen.p_dt_abschlaege;
                dt_zuschlaege = l_plausibilitaet_berechnnungen.p_dt_zuschlaege;

                pr_totals_berechnet = null;
                pr_totals_berechnet = new cls_totals();
                // Totals are copied field by field into a new cls_totals, so later reads of
                // pr_totals_berechnet no longer go through the calculation object, which is
                // released during cleanup.
                pr_totals_berechnet.p_BT_106_Summe_aller_Positionen = l_plausibilitaet_berechnnungen.p_totals.p_BT_106_Summe_aller_Positionen;
                pr_totals_berechnet.p_BT_107_Summe_Nachlaesse = l_plausibilitaet_berechnnungen.p_totals.p_BT_107_Summe_Nachlaesse;
                pr_totals_berechnet.p_BT_108_Summe_Zuschlaege = l_plausibilitaet_berechnnungen.p_totals.p_BT_108_Summe_Zuschlaege;
                pr_totals_berechnet.p_BT_109_Gesamtsumme = l_plausibilitaet_berechnnungen.p_totals.p_BT_109_Gesamtsumme;
                pr_totals_berechnet.p_BT_110_Summe_Umsatzsteuer = l_plausibilitaet_berechnnungen.p_totals.p_BT_110_Summe_Umsatzsteuer;
                pr_totals_berechnet.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung = l_plausibilitaet_berechnnungen.p_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung;
                pr_totals_berechnet.p_BT_112_Gesamtsumme = l_plausibilitaet_berechnnungen.p_totals.p_BT_112_Gesamtsumme;
                pr_totals_berechnet.p_BT_113_Gezahlter_Betrag = l_plausibilitaet_berechnnungen.p_totals.p_BT_113_Gezahlter_Betrag;
                pr_totals_berechnet.p_BT_114_Rundungsbetrag = l_plausibilitaet_berechnnungen.p_totals.p_BT_114_Rundungsbetrag;
                pr_totals_berechnet.p_BT_115_Faelliger_Betrag = l_plausibilitaet_berechnnungen.p_totals.p_BT_115_Faelliger_Betrag;

                // BT-106 check. Comparing the text with the formatted computed value is a first
                // gate. Only when the texts differ are both sides converted and subtracted, and a
                // message is added only if that difference is not zero. Example: read 100.00 and
                // computed 99.97 give a difference of 0.03 and a message showing 99.97, 100.00 and
                // 0.03.
                if (l_invoice.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount != cls_konvertierung.p_f_decimal_to_string_v1(pr_totals_berechnet.p_BT_106_Summe_aller_Positionen))
                {
                    l_positionssumme = 0;
                    l_positionssumme = pr_totals_berechnet.p_BT_106_Summe_aller_Positionen;

                    l_dec2 = 0;
                    l_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount, 2);

                    l_dec3 = 0;
                    l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec2 - l_positionssumme, 2);
                    if (l_dec3 != Decimal.Zero)
                    {
                        // Choice of label. When computed allowances plus charges are zero, the
                        // line sum equals the net total, so the message names "Gesamt netto";
                        // otherwise it names "Positionssumme". Example: allowances -5.00 and
                        // charges 5.00 also add up to zero and choose "Gesamt netto".
                        if (((pr_totals_berechnet.p_BT_107_Summe_Nachlaesse + pr_totals_berechnet.p_BT_108_Summe_Zuschlaege) == Decimal.Zero))
                        {
                            l_string = string.Empty;
                            l_string = "\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        }
                        else
                        {
                            l_string = string.Empty;
                            l_string = "\"Positionssumme\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        }

                        l_meldung = string.Empty;
                        // The difference is shown as an absolute value, so the message shows its
                        // size but not which side is larger.
                        l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_positionssumme, l_dec2, Math.Abs(l_dec3));
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }

                // Document-level allowances are compared only when the BG-20 flag is set. The
                // computed sum is negated first because it is kept negative, while the invoice
                // value is compared as positive: computed -10.00 matches read 10.00 and adds no
                // message.
                if (pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE == true)
                {
                    l_dec2 = 0;
                    l_dec2 = cls_zahlen.p_f_dec_gerundet(pr_totals_berechnet.p_BT_107_Summe_Nachlaesse * -1, 2);
                    l_dec3 = 0;
                    l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level, 2);
                    l_dec3 = cls_zahlen.p_f_dec_gerundet(l_dec3, 2);
                    if (l_dec2 != l_dec3)
                    {
                        // On a mismatch, both values are taken again from their sources and
                        // subtracted a second time. The message shows the computed sum with its
                        // own sign, next to the read value and the absolute difference.
                        l_dec2 = 0;
                        l_dec2 = pr_totals_berechnet.p_BT_107_Summe_Nachlaesse;

                        l_dec3 = 0;
                        l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level, 2);

                        l_dec4 = 0;
                        l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec3 - l_dec2, 2);
                        if (l_dec4 != Decimal.Zero)
                        {
                            l_string = string.Empty;
                            l_string = "\"Abschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                    }
                }

                // Charges are gated by the same BG-20 flag as allowances. Here both sides keep
                // their signs, so computed 4.00 against read 4.00 passes without negation.
                if (pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE == true)
                {
                    l_dec2 = 0;
                    l_dec2 = cls_zahlen.p_f_dec_gerundet(pr_totals_berechnet.p_BT_108_Summe_Zuschlaege, 2);

                    l_dec3 = 0;
                    l_dec3 = cls_zahlen.p_f_dec_gerundet(l_invoice.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec, 2);

                    l_dec4 = 0;
                    l_dec4 = cls_zahlen.p_f_dec_gerundet(l_dec2 - l_dec3, 2);
                    if (l_dec4 != Decimal.Zero)
                    {
                        // As with allowances, the second comparison reads the charge total as text
                        // from BG-22 rather than from its decimal field before building the
                        // message.
                        l_dec2 = 0;
                        l_dec2 = pr_totals_berechnet.p_BT_108_Summe_Zuschlaege;

                        l_dec3 = 0;
                        l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level, 2);

                        l_dec4 = 0;
                        l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec3 - l_dec2, 2);
                        if (l_dec4 != Decimal.Zero)
                        {
                            l_string = string.Empty;
                            l_string = "\"Zuschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                    }
                }

                // BT-109 net total uses the same text-then-decimal pattern as BT-106. A message
                // appears only when the converted difference is not zero, for example 0.01 for
                // 250.00 against 250.01.
                if (l_invoice.BG_22_DOCUMENT_TOTALS.total_amount_without_vat != cls_konvertierung.p_f_decimal_to_string_v1(pr_totals_berechnet.p_BT_109_Gesamtsumme))
                {
                    l_dec2 = 0;
                    l_dec2 = pr_totals_berechnet.p_BT_109_Gesamtsumme;

                    l_dec3 = 0;
                    l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.total_amount_without_vat, 2);

                    l_dec4 = 0;
                    l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec3 - l_dec2, 2);
                    if (l_dec4 != Decimal.Zero)
                    {
                        l_string = string.Empty;
                        l_string = "\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                        l_meldung = string.Empty;
                        l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }

                // Per VAT category and rate. Every tax rate of the invoice must match exactly one
                // VAT breakdown row by category code (id) and percent. No match, or more than one,
                // is written only to the error log with the category and rate and produces no
                // message for the user.
                if (dt_steuerberechnungen_nach_steuersaetzen != null)
                {
                    foreach (cls_steuersatz l_steuersatz in l_rechnung_02.p_liste_steuersaetze)
                    {
                        l_rows_mwst = null;
                        l_rows_mwst = cls_datatable.p_f_select(dt_vat_breakdown, "id", "percent", l_steuersatz.p_tax_category_code_string, l_steuersatz.p_mwst_satz);

                        if (l_rows_mwst.Length != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("pr_f_pruefung_zahlen_werte" + "Keinen passenden Steuersatz gefunden: Kathegorie " + l_steuersatz.p_tax_category_code_string + " und " + l_steuersatz.p_mwst_satz + "%", true);
                        }
                        else
                        {
                            // Compares BT-117 from the matched breakdown row with the amount
                            // computed for that rate. The message takes four values: rate,
                            // computed, read and absolute difference. Example: rate 19, computed
                            // 38.00 and read 38.02 give a difference of 0.02.
                            l_dec2 = 0;
                            l_dec2 = cls_zahlen.p_f_convert_to_decimal_v1(l_rows_mwst[0]["category_tax_amount"], 2);

                            l_dec3 = 0;
                            l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_steuersatz.p_category_tax_amount_berechnet, 2);

                            l_dec4 = 0;
                            l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec2 - l_dec3, 2);
                            if (l_dec4 != Decimal.Zero)
                            {
                                l_string = string.Empty;
                                l_string = "\"MwSt {0}%\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";

                                l_meldung = string.Empty;
                                l_meldung = cls_texte.p_f_format_4_parameter(l_string, l_steuersatz.p_mwst_satz, l_dec3, l_dec2, Math.Abs(l_dec4));
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                            }
                        }
                    }
                }

                // BT-110 total VAT. Both sides go through p_f_dec_gerundet with 2 before
                // subtracting, so only the resulting difference decides. There is no text gate
                // here, unlike BT-106, BT-109 and BT-112.
                l_dec2 = 0;
                l_dec2 = cls_zahlen.p_f_dec_gerundet(pr_totals_berechnet.p_BT_110_Summe_Umsatzsteuer, 2);
                l_dec3 = 0;
                l_dec3 = cls_zahlen.p_f_dec_gerundet(l_invoice.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec, 2);
                l_dec4 = 0;
                l_dec4 = cls_zahlen.p_f_dec_gerundet(l_dec2 - l_dec3, 2);
                if (l_dec4 != Decimal.Zero)
                {
                    l_string = string.Empty;
                    l_string = "\"MwST gesamt\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                    l_meldung = string.Empty;
                    l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                }

                // BT-111 is only looked at when the invoice currency and the VAT accounting
                // currency codes differ. Equal codes, or both empty, skip this block.
                if (l_invoice.invoice_currency_code != l_invoice.vat_accounting_currency_code)
                {
                    l_dec3 = 0;
                    l_dec3 = l_invoice.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_in_accounting_currency_dec;
                    l_dec2 = 0;
                    l_dec2 = pr_totals_berechnet.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung;

                    l_dec4 = 0;
                    l_dec4 = cls_zahlen.p_f_dec_gerundet(l_dec2 - l_dec3, 2);
                    if (l_dec4 != Decimal.Zero)
                    {
                        l_dec2 = 0;
                        l_dec2 = pr_totals_berechnet.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung;

                        l_dec3 = 0;
                        l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr, 2);

                        l_dec4 = 0;
                        l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec3 - l_dec2, 2);
                        if (l_dec4 != Decimal.Zero)
                        {
                            l_string = string.Empty;
                            l_string = "\"MwSt in Abrechnungswährung\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                        }
                    }
                }

                // BT-112 gross total follows the text-then-decimal pattern. The absolute
                // difference is shown, for example 0.05 for computed 119.00 against read 119.05.
                if (l_invoice.BG_22_DOCUMENT_TOTALS.total_amount_with_vat != cls_konvertierung.p_f_decimal_to_string_v1(pr_totals_berechnet.p_BT_112_Gesamtsumme))
                {
                    l_dec2 = 0;
                    l_dec2 = pr_totals_berechnet.p_BT_112_Gesamtsumme;

                    l_dec3 = 0;
                    l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.total_amount_with_vat, 2);

                    l_dec4 = 0;
                    l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec3 - l_dec2, 2);
                    if (l_dec4 != Decimal.Zero)
                    {
                        l_string = string.Empty;
                        l_string = "\"Gesamtbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                        l_meldung = string.Empty;
                        l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }

                // BT-113 paid amount. The computed side comes from the calculation object and the
                // read side from BG-22. The message label is "Vorrauszahlung".
                l_dec3 = 0;
                l_dec3 = cls_zahlen.p_f_dec_gerundet(l_invoice.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec, 2);
                l_dec2 = 0;
                l_dec2 = cls_zahlen.p_f_dec_gerundet(pr_totals_berechnet.p_BT_113_Gezahlter_Betrag, 2);

                l_dec4 = 0;
                l_dec4 = cls_zahlen.p_f_dec_gerundet(l_dec2 - l_dec3, 2);
                if (l_dec4 != Decimal.Zero)
                {
                    l_dec2 = 0;
                    l_dec2 = pr_totals_berechnet.p_BT_113_Gezahlter_Betrag;

                    l_dec3 = 0;
                    l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.paid_amount, 2);

                    l_dec4 = 0;
                    l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec3 - l_dec2, 2);
                    if (l_dec4 != Decimal.Zero)
                    {
                        l_string = string.Empty;
                        l_string = "\"Vorrauszahlung\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                        l_meldung = string.Empty;
                        l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }

                // BT-114 rounding amount, compared the same way. A rounding amount that is 0.00 on
                // both sides passes.
                l_dec3 = 0;
                l_dec3 = cls_zahlen.p_f_dec_gerundet(l_invoice.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);
                l_dec2 = 0;
                l_dec2 = cls_zahlen.p_f_dec_gerundet(pr_totals_berechnet.p_BT_114_Rundungsbetrag, 2);

                l_dec4 = 0;
                l_dec4 = cls_zahlen.p_f_dec_gerundet(l_dec2 - l_dec3, 2);
                if (l_dec4 != Decimal.Zero)
                {
                    l_dec2 = 0;
                    l_dec2 = pr_totals_berechnet.p_BT_114_Rundungsbetrag;

                    l_dec3 = 0;
                    l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.rounding_amount, 2);

                    l_dec4 = 0;
                    l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec3 - l_dec2, 2);
                    if (l_dec4 != Decimal.Zero)
                    {
                        l_string = string.Empty;
                        l_string = "\"Rundungsbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                        l_meldung = string.Empty;
                        l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }

                // BT-115 amount due, again gated by text first. The message label is "Zu zahlender
                // Betrag", the same label the prepayment check in the second pass uses.
                if (l_invoice.BG_22_DOCUMENT_TOTALS.amount_due_for_payment != cls_konvertierung.p_f_decimal_to_string_v1(pr_totals_berechnet.p_BT_115_Faelliger_Betrag))
                {
                        l_dec2 = 0;
                        l_dec2 = pr_totals_berechnet.p_BT_115_Faelliger_Betrag;

                        l_dec3 = 0;
                        l_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_invoice.BG_22_DOCUMENT_TOTALS.amount_due_for_payment, 2);

                        l_dec4 = 0;
                        l_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_dec3 - l_dec2, 2);
                        if (l_dec4 != Decimal.Zero)
                        {
                            l_string = string.Empty;
                            l_string = "\"Zu zahlender Betrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";

                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_string, l_dec2, l_dec3, Math.Abs(l_dec4));
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                }

                // Second pass over the output tables. Charges (positive amounts) and allowances
                // (zero or negative amounts) are summed again from the rows of the
                // zu_und_abschlaege table.
                l_abschlaege = 0;
                l_zuschlaege = 0;

                if (pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE == true)
                {
                    // The table is looked up through p_f_item on every access. The block needs a
                    // non-null table with at least one row; otherwise both sums stay zero.
                    if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege) != null)
                    {
                        if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows.Count > 0)
                        {
                            l_int = 0;
                            l_meldung = string.Empty;
                            // The first row is treated as a header and skipped when its first cell
                            // is Art, "Art" or "Kategorie" with quotes; l_int holds the start
                            // index. Example: a header plus two data rows gives l_int 1 and visits
                            // rows 1 and 2.
                            l_meldung = Convert.ToString(l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows[0].ItemArray.GetValue(0));
                            if (l_meldung == "Art" || l_meldung == ("\"" + "Art" + "\"") || l_meldung == ("\"" + "Kategorie" + "\""))
                            {
                                l_int = 1;
                            }

                            l_ii = 0;
                            l_ii = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows.Count;

                            for (l_i = l_int; l_i < l_ii; l_i++)
                            {
                                l_row = null;
                                l_row = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows[l_i];

                                // A row without a Betrag is reported by its Art value, unless
                                // cls_allgemeine.p_f_datarow_ist_leer judges the whole row empty.
                                // Blank spacer rows therefore pass without a message.
                                if (l_row["Betrag"] == DBNull.Value)
                                {
                                    l_bool_tmp = false;

                                    l_bool_tmp = cls_allgemeine.p_f_datarow_ist_leer(l_row);

                                    if (l_bool_tmp == false)
                                    {
                                        cls_meldungen.p_v_erreicht();

                                        l_meldung = string.Empty;
                                        l_meldung = cls_texte.p_f_format_1_parameter("Pos {0} enthält für Menge bzw. Einzelpreis keine gueltigen Werte.", l_row["Art"]);

                                        l_vz_stop++;

                                        // Here the error routine is only called when the stop flag
                                        // is already set. In that case the break leaves the row
                                        // loop before the message is added.
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                        }

                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            break;
                                        }

                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                    }
                                }
                                else
                                {
                                    l_meldung = string.Empty;
                                    l_meldung = Convert.ToString(l_row["Betrag"]);
                                    l_wert = 0;
                                    l_wert = cls_konvertierung.p_f_convert_to_decimal_v1(l_meldung, 2);
                                    // The sign decides the bucket: 5.00 goes to l_zuschlaege,
                                    // while -3.00 and 0.00 go to l_abschlaege.
                                    if (l_wert > Decimal.Zero)
                                    {
                                        l_zuschlaege += l_wert;
                                    }
                                    else
                                    {
                                        l_abschlaege += l_wert;
                                    }

                                    l_meldung = string.Empty;
                                    l_mwst_satz = 0;

                                    try
                                    {
                                        l_vz_try++;

                                        // The row's VAT rate is parsed on its own. If this throws,
                                        // the error goes into the stop flag and l_mwst_satz stays
                                        // 0, so only a rate-0 correction row can match.
                                        l_meldung = Convert.ToString(l_row["MwSt"]);
                                        l_mwst_satz = cls_konvertierung.p_f_convert_to_decimal_v1(l_meldung, 2);
                                    }
                                    catch (Exception ex)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                                    }

                                    try
                                    {
                                        l_vz_try++;

                                        // The first correction row with the same rate gets amount
                                        // × rate / 100 added to its mwst_korrektur. Example: -3.00
                                        // at 19 adds -0.57. The break stops after the first match,
                                        // so duplicate rate rows receive the correction only once.
                                        foreach (DataRow dr_mwste in l_dt_steuersaetze_inkl_korrektur.Rows)
                                        {
                                            if (cls_konvertierung.p_f_convert_to_decimal_v1(dr_mwste["mwst_satz"], 2) == l_mwst_satz)
                                            {
                                                dr_mwste["mwst_korrektur"] = cls_konvertierung.p_f_convert_to_decimal_v1(dr_mwste["mwst_korrektur"], 2) + ((l_wert / 100m) * cls_konvertierung.p_f_convert_to_decimal_v1(dr_mwste["mwst_satz"], 2));
                                                break;
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                                    }
                                }
                            }
                            l_i = 0;
                        }
                    }
                }

                // l_mwst_neu stays zero unless the "MwSt gesamt" branch recomputes VAT from the
                // tax detail table. The "Gesamtbetrag" branch uses its value to decide whether to
                // check again.
                l_mwst_neu = 0;

                if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege) != null)
                {
                    if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count > 0)
                    {
                        #region "alle Beträge prüfen"

                        //Prüfungen

                        try
                        {
                            l_vz_try++;

                            // l_dt_betraege receives one Name/Wert copy for each row of
                            // gesamt_betraege. Wert holds the converted decimal in a double
                            // column.
                            _ = l_dt_betraege.Columns.Add("Name").DataType = typeof(string);
                            _ = l_dt_betraege.Columns.Add("Wert").DataType = typeof(double);
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                        }

                        l_positionssumme_ausgelesen = 0;
                        l_mwst_gesamt_ausgelesen = 0;
                        l_gesamtbetrag_ausgelesen = 0;

                        l_ii = 0;
                        l_ii = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count;
                        // First loop: picks the read line sum, VAT total and gross total by
                        // substring match on column 0, taking the value from column 1. If several
                        // rows match, the last one wins. Because of the else-if chain,
                        // "Positionssumme" is tested before the other two names.
                        for (l_i = 0; l_i < l_ii; l_i++)
                        {
                            l_row = null;
                            l_row = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows[l_i];

                            l_meldung = string.Empty;
                            l_meldung = Convert.ToString(l_row[0]);
                            if (l_meldung.Contains("Positionssumme"))
                            {
                                l_positionssumme_ausgelesen = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(l_row[1]), 2);
                            }
                            else if (l_meldung.Contains("MwSt gesamt"))
                            {
                                l_mwst_gesamt_ausgelesen = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(l_row[1]), 2);
                            }
                            else if (l_meldung.Contains("Gesamtbetrag"))
                            {
                                l_gesamtbetrag_ausgelesen = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(l_row[1]), 2);
                            }
                        }

                        l_ii = 0;
                        l_ii = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count;
                        // Second loop: dispatches on the exact name, quote characters included, in
                        // table order. The "Gesamt netto" row must come before "Gesamtbetrag", and
                        // "MwSt gesamt" too, for their running sums to count in the gross check.
                        for (l_i = 0; l_i < l_ii; l_i++)
                        {
                            l_row = null;
                            l_row = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows[l_i];

                            dr_datensatz = null;
                            dr_datensatz = l_dt_betraege.NewRow();
                            dr_datensatz["Name"] = l_row["Name"];
                            l_meldung = string.Empty;
                            l_meldung = Convert.ToString(l_row["Wert"]);
                            l_wert = 0;
                            l_wert = cls_konvertierung.p_f_convert_to_decimal_v1(l_meldung, 2);
                            dr_datensatz["Wert"] = l_wert;

                            try
                            {
                                l_vz_try++;
                                // If adding the row throws, the error is recorded and the loop
                                // continues. The name tests below read the detached dr_datensatz,
                                // so they still run.
                                l_dt_betraege.Rows.Add(dr_datensatz);
                            }
                            catch (Exception ex)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                            }

                            l_name = string.Empty;
                            l_name = Convert.ToString(dr_datensatz["Name"]);

                            // Line sum row: the read value is compared with BT-106. Unlike the
                            // first pass, the difference in the message keeps its sign (computed
                            // minus read), so -0.03 means the read value is higher.
                            if (l_name == ("\"" + "Positionssumme" + "\""))
                            {
                                l_dec5 = 0;
                                l_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(l_netto_gesamt, 2);
                                l_dec5 = pr_totals_berechnet.p_BT_106_Summe_aller_Positionen;

                                if (l_wert != l_dec5)
                                {
                                    l_meldung = string.Empty;
                                    l_meldung = cls_texte.p_f_format_3_parameter("\"Positionssumme\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dec5, l_wert, cls_konvertierung.p_f_convert_to_decimal_v1(l_dec5 - l_wert, 2));

                                    l_vz_stop++;

                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                    }

                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        break;
                                    }

                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);

                                    // When computed minus read equals the read VAT total, the
                                    // computed line sum includes the VAT. Example: computed
                                    // 119.00, read 100.00 and read VAT 19.00 give exactly 19.00,
                                    // so the gross-price notes are added. Their wording depends on
                                    // whether the invoice already marks its positions as gross.
                                    if (cls_konvertierung.p_f_convert_to_decimal_v1(l_dec5 - l_wert, 2) == l_mwst_gesamt_ausgelesen)
                                    {
                                        cls_meldungen.p_v_erreicht();

                                        if (l_rechnung_02.p_dt_positionen_enthaelt_brutto_preise == true)
                                        {
                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen("Die Liste der Positionen enthält die Bruttopreise der Artikel.");
                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen("Der Differenzbetrag entspricht der MwSt.");
                                        }
                                        else
                                        {
                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen("Die Liste der Positionen enthält vermutlich die Bruttopreise der Artikel, da der Differenzbetrag der MwSt entspricht.");
                                        }
                                    }
                                }
                            }
                            else if (l_name == ("\"" + "Zuschläge" + "\""))
                            {
                                // Charges row: the read value must equal the charges summed from
                                // zu_und_abschlaege, not BT-108. Without the BG-20 flag that sum
                                // was never built, so the flag guards this comparison as well.
                                if (pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE == true)
                                {
                                    if (l_wert != cls_konvertierung.p_f_convert_to_decimal_v1(l_zuschlaege, 2))
                                    {
                                        cls_meldungen.p_v_erreicht();

                                        l_meldung = string.Empty;
                                        l_meldung = cls_texte.p_f_format_3_parameter("\"Zuschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_zuschlaege, l_wert, cls_konvertierung.p_f_convert_to_decimal_v1(l_zuschlaege - l_wert, 2));

                                        l_vz_stop++;

                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                        }

                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            break;
                                        }

                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                    }
                                }
                            }
                            else if (l_name == ("\"" + "Abschläge" + "\""))
                            {
                                // Allowances row: compared with the allowances summed from
                                // zu_und_abschlaege, which are zero or negative. The table must
                                // therefore show allowances with a negative sign to match, for
                                // example -3.00.
                                if (pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE == true)
                                {
                                    if (l_wert != cls_konvertierung.p_f_convert_to_decimal_v1(l_abschlaege, 2))
                                    {
                                        l_meldung = string.Empty;
                                        l_meldung = cls_texte.p_f_format_3_parameter("\"Abschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_abschlaege, l_wert, cls_konvertierung.p_f_convert_to_decimal_v1(l_abschlaege - l_wert, 2));

                                        l_vz_stop++;

                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                        }

                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            break;
                                        }

                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                    }
                                }
                            }
                            else if (l_name == ("\"" + "Gesamt netto" + "\""))
                            {
                                // Adds the rebuilt allowances and charges to l_netto_gesamt, which
                                // starts at zero, so it holds their combined effect: -3.00 + 5.00
                                // gives 2.00. The comparison itself uses BT-109, and
                                // l_netto_gesamt is carried into the gross total branch.
                                if (l_abschlaege != Decimal.Zero)
                                {
                                    l_netto_gesamt += l_abschlaege;
                                }

                                if (l_zuschlaege != Decimal.Zero)
                                {
                                    l_netto_gesamt += l_zuschlaege;
                                }

                                l_dec5 = 0;
                                l_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(l_netto_gesamt, 2);
                                l_dec5 = pr_totals_berechnet.p_BT_109_Gesamtsumme;

                                if (l_wert != l_dec5)
                                {
                                    l_meldung = string.Empty;
                                    l_meldung = cls_texte.p_f_format_3_parameter("\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dec5, l_wert, cls_konvertierung.p_f_convert_to_decimal_v1(l_dec5 - l_wert, 2));

                                    l_vz_stop++;

                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                    }

                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        break;
                                    }

                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                }
                            }
                            else if (l_name == ("\"" + "MwSt gesamt" + "\""))
                            {
                                // The correction amounts of all rates are added to
                                // l_mwst_gesamt_berechnet, which is not reset between rows, and
                                // later feed the gross total expectation.
                                foreach (DataRow dr_mwste in l_dt_steuersaetze_inkl_korrektur.Rows)
                                {
                                    l_mwst_gesamt_berechnet += cls_konvertierung.p_f_convert_to_decimal_v1(dr_mwste["mwst_korrektur"], 2);
                                }

                                l_dec5 = 0;
                                l_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(l_mwst_gesamt_berechnet, 2);

                                l_dec5 = pr_totals_berechnet.p_BT_110_Summe_Umsatzsteuer;

                                // On a mismatch with BT-110, VAT is recomputed from the tax
                                // details. For each correction rate and each detail row with the
                                // same rate and a non-zero base, base / 100 × rate is added to
                                // l_mwst_neu. Detail rows whose MwSt text contains a quote are
                                // skipped as labels. Example: base 200.00 at 7 adds 14.00.
                                if (l_wert != l_dec5)
                                {
                                    l_meldung = string.Empty;
                                    l_meldung = "Die \"MwSt gesamt\" wurde vermutlich speziell berechnet (siehe \"Umsatzsteueraufschlüsselung\").";
                                    l_dt_steuerdetails = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails);

                                    l_mwst_neu = 0;

                                    foreach (DataRow dr_mwste in l_dt_steuersaetze_inkl_korrektur.Rows)
                                    {
                                        foreach (DataRow dr_steuerdetail in l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails).Rows)
                                        {
                                            l_meldung = string.Empty;
                                            l_meldung = Convert.ToString(dr_steuerdetail["MwSt"]);

                                            if (l_meldung.Contains("\""))
                                            {
                                                continue;
                                            }

                                            l_dec2 = 0;
                                            l_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(dr_mwste["mwst_satz"]), 2);

                                            l_mwst_satz_steuerdetails = 0;
                                            l_mwst_satz_steuerdetails = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(dr_steuerdetail["MwSt"]), 2);

                                            if (l_mwst_satz_steuerdetails == l_dec2)
                                            {
                                                l_dec2 = 0;
                                                l_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(dr_steuerdetail["Grundbetrag"]), 2);

                                                if (l_mwst_satz_steuerdetails != Decimal.Zero && l_dec2 != Decimal.Zero)
                                                {
                                                    l_mwst_neu += ((l_dec2 / 100m) * l_mwst_satz_steuerdetails);
                                                }
                                            }
                                        }
                                    }

                                    // The final comparison uses BT-110 again. l_mwst_neu keeps the
                                    // recomputed value for the gross total branch further on.
                                    l_dec5 = 0;
                                    l_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(l_mwst_neu, 2);
                                    l_dec5 = pr_totals_berechnet.p_BT_110_Summe_Umsatzsteuer;

                                    if (l_wert != l_dec5)
                                    {
                                        l_meldung = string.Empty;
                                        l_meldung = cls_texte.p_f_format_3_parameter("\"MwSt gesamt\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dec5, l_wert, cls_konvertierung.p_f_convert_to_decimal_v1(l_dec5 - l_wert, 2));

                                        l_vz_stop++;

                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                        }

                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            break;
                                        }

                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                    }
                                }
                            }
                            else if (l_name == ("\"" + "Gesamtbetrag" + "\""))
                            {
                                // Wird der Gesamtbetrag mit der speziellen Art berechnet?
                                l_dec5 = 0;
                                // The expected gross total is l_netto_gesamt plus the accumulated
                                // correction VAT. Only when that differs and l_mwst_neu is not
                                // zero does the branch add a note and compare again with
                                // l_netto_gesamt + l_mwst_neu. Example: 95.00 and 18.05 give
                                // 113.05, and a read value of 113.05 yields only the note.
                                l_dec5 = l_netto_gesamt + cls_konvertierung.p_f_convert_to_decimal_v1(l_mwst_gesamt_berechnet, 2);

                                if (l_wert != l_dec5)
                                {
                                    if (l_mwst_neu != Decimal.Zero)
                                    {
                                        cls_meldungen.p_v_erreicht();

                                        l_meldung = string.Empty;
                                        l_meldung = "Der \"Gesamtbetrag\" berechnet sich mit einer speziellen \"MwSt gesamt\" (siehe \"Umsatzsteueraufschlüsselung\").";
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);

                                        l_dec5 = 0;
                                        l_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(l_netto_gesamt + l_mwst_neu, 2);
                                        if (l_wert != l_dec5)
                                        {
                                            cls_meldungen.p_v_erreicht();

                                            l_meldung = string.Empty;
                                            l_meldung = cls_texte.p_f_format_3_parameter("\"Gesamtbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dec5, l_wert, cls_konvertierung.p_f_convert_to_decimal_v1(l_dec5 - l_wert, 2));

                                            l_vz_stop++;

                                            if (cls_statics.p_eigenschaften.p_stop == true)
                                            {
                                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                            }

                                            if (cls_statics.p_eigenschaften.p_stop == true)
                                            {
                                                break;
                                            }

                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Prepayment row: rescans gesamt_betraege for the prepayment and
                                // the amount due, then checks due = read gross − prepayment, but
                                // only when all three are non-zero. Example: gross 119.00, prepaid
                                // 19.00 and due 90.00 give expected 100.00 and a difference of
                                // -10.00 (read minus expected).
                                if (l_name == ("\"" + "Vorauszahlung" + "\""))
                                {
                                    l_vorauszahlung = 0;
                                    l_zu_zahlen_ausgelesen = 0;

                                    try
                                    {
                                        l_vz_try++;

                                        foreach (DataRow l_Rows in l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows)
                                        {
                                            if (Convert.ToString(l_Rows[0]).Contains("Vorauszahlung") == true)
                                            {
                                                l_vorauszahlung = cls_konvertierung.p_f_convert_to_decimal_v1(l_Rows[1], 2);
                                            }
                                            else if (Convert.ToString(l_Rows[0]).Contains("Zu zahlender Betrag") == true)
                                            {
                                                l_zu_zahlen_ausgelesen = cls_konvertierung.p_f_convert_to_decimal_v1(l_Rows[1], 2);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_vz_try));
                                    }

                                    if (l_vorauszahlung != Decimal.Zero && l_zu_zahlen_ausgelesen != Decimal.Zero && l_gesamtbetrag_ausgelesen != Decimal.Zero)
                                    {
                                        l_zu_zahlen_neu = 0;
                                        l_zu_zahlen_neu = (l_gesamtbetrag_ausgelesen - l_vorauszahlung);

                                        l_differenz = 0;
                                        l_differenz = l_zu_zahlen_ausgelesen - l_zu_zahlen_neu;

                                        if (l_differenz != Decimal.Zero)
                                        {
                                            l_meldung = string.Empty;
                                            l_meldung = cls_texte.p_f_format_3_parameter("\"Zu zahlender Betrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_zu_zahlen_neu, l_zu_zahlen_ausgelesen, cls_konvertierung.p_f_convert_to_decimal_v1(l_differenz, 2));

                                            l_vz_stop++;

                                            if (cls_statics.p_eigenschaften.p_stop == true)
                                            {
                                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                            }

                                            if (cls_statics.p_eigenschaften.p_stop == true)
                                            {
                                                break;
                                            }

                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                        }
                                    }
                                }

                                // Every other row name, the prepayment row included, also goes
                                // through a per-rate VAT check. For each correction rate, the
                                // positions of pr_dt_positionen_tmp with that rate contribute
                                // their mwst_betrag_berechnet.
                                foreach (DataRow l_dr_mwste in l_dt_steuersaetze_inkl_korrektur.Rows)
                                {
                                    l_mwst_summe = 0;

                                    foreach (DataRow dr_pos in pr_dt_positionen_tmp.Rows)
                                    {
                                        // A position without quantity or unit price is reported by
                                        // its Pos value, unless
                                        // cls_allgemeine.p_f_datarow_ist_leer finds the whole row
                                        // empty.
                                        if (dr_pos["Menge"] == DBNull.Value || dr_pos["Einzelpreis"] == DBNull.Value)
                                        {
                                            l_bool_tmp = false;

                                            l_bool_tmp = cls_allgemeine.p_f_datarow_ist_leer(dr_pos);

                                            if (l_bool_tmp == false)
                                            {
                                                cls_meldungen.p_v_erreicht();

                                                l_meldung = string.Empty;
                                                l_meldung = cls_texte.p_f_format_1_parameter("Pos {0} enthält für Menge bzw. Einzelpreis keine gueltigen Werte.", dr_pos["Pos"]);

                                                l_vz_stop++;

                                                if (cls_statics.p_eigenschaften.p_stop == true)
                                                {
                                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                                }

                                                if (cls_statics.p_eigenschaften.p_stop == true)
                                                {
                                                    break;
                                                }

                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                            }
                                        }
                                        else
                                        {
                                            //Positionen mit gleichem Satz auslesen und addieren.
                                            l_mwst_satz = 0;
                                            l_mwst_satz = cls_konvertierung.p_f_convert_to_decimal_v1(dr_pos["MwSt"], 2);

                                            if (l_mwst_satz == cls_konvertierung.p_f_convert_to_decimal_v1(l_dr_mwste["mwst_satz"], 2))
                                            {
                                                if (dr_pos["mwst_betrag_berechnet"] != DBNull.Value)
                                                {
                                                    l_mwst_summe += cls_konvertierung.p_f_convert_to_decimal_v1(dr_pos["mwst_betrag_berechnet"], 2);
                                                }
                                            }
                                        }
                                    }

                                    //Positionen mit gleichem Satz addieren und vergleichen.
                                    if (Convert.ToString(dr_datensatz["Name"]).Contains(Convert.ToString(l_dr_mwste["mwst_satz"])) == true)
                                    {
                                        // The row counts as this rate's VAT row when its name
                                        // contains the rate's text form. The rate's correction is
                                        // added, the sum is converted with 2, and the result is
                                        // compared with the read value.
                                        l_wert_gerundet = 0;
                                        l_wert_gerundet = cls_konvertierung.p_f_convert_to_decimal_v1(l_wert, 2);
                                        l_mwst_summe += cls_konvertierung.p_f_convert_to_decimal_v1(l_dr_mwste["mwst_korrektur"], 2);
                                        l_mwst_summe = cls_konvertierung.p_f_convert_to_decimal_v1(l_mwst_summe, 2);

                                        if (l_mwst_summe != l_wert_gerundet)
                                        {
                                            // On a mismatch a second figure is built from the tax
                                            // detail table by summing base / 100 × rate over every
                                            // correction rate. A message is added only if this
                                            // figure also differs from the read value. The message
                                            // shows the position-based sum, not the detail sum.
                                            l_dt_steuerdetails = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails);

                                            l_mwst_summe_steuerdetails = 0;
                                            foreach (DataRow l_dr_mwste2 in l_dt_steuersaetze_inkl_korrektur.Rows)
                                            {
                                                foreach (DataRow dr_steuerdetail in l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails).Rows)
                                                {
                                                    l_meldung = string.Empty;
                                                    l_meldung = Convert.ToString(dr_steuerdetail["MwSt"]);

                                                    if (l_meldung.Contains("\""))
                                                    {
                                                        continue;
                                                    }

                                                    l_dec2 = 0;
                                                    l_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(l_dr_mwste2["mwst_satz"]), 2);

                                                    l_mwst_satz_steuerdetails = 0;
                                                    l_mwst_satz_steuerdetails = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(dr_steuerdetail["MwSt"]), 2);

                                                    if (l_mwst_satz_steuerdetails == l_dec2)
                                                    {
                                                        l_dec2 = 0;
                                                        l_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(dr_steuerdetail["Grundbetrag"]), 2);

                                                        if (l_mwst_satz_steuerdetails != Decimal.Zero && l_dec2 != Decimal.Zero)
                                                        {
                                                            l_mwst_summe_steuerdetails += ((l_dec2 / 100) * (l_mwst_satz_steuerdetails));
                                                        }
                                                    }
                                                }
                                            }

                                            if (cls_konvertierung.p_f_convert_to_decimal_v1(l_mwst_summe_steuerdetails, 2) != l_wert_gerundet)
                                            {
                                                cls_meldungen.p_v_erreicht();

                                                l_string = string.Empty;
                                                l_string = "\"MwSt {0}%\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";

                                                l_meldung = string.Empty;
                                                l_meldung = cls_texte.p_f_format_4_parameter(l_string, l_dr_mwste["mwst_satz"], l_mwst_summe, l_wert_gerundet, cls_konvertierung.p_f_convert_to_decimal_v1(l_mwst_summe - l_wert_gerundet, 2));

                                                l_vz_stop++;

                                                if (cls_statics.p_eigenschaften.p_stop == true)
                                                {
                                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                                                }

                                                if (cls_statics.p_eigenschaften.p_stop == true)
                                                {
                                                    break;
                                                }

                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        l_i = 0;

                        #endregion
                    }
                }

                // A single-space entry is appended as a separator whenever the list holds any
                // message, from this method or an earlier one. It is not empty, so it survives the
                // empty-line filter and shows as its own row.
                if (pr_liste_fehlermeldungen.Count > 0)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(" ");
                }

                #endregion

                // True means both passes ran to their end. A break inside the row loops only ends
                // that loop and still reaches this line.
                l_bol_return = true;

                k = 0;
            }

            #region "Aufräumen"

            // Cleanup: the calculation object is released first. Then every table reference
            // gathered here goes through cls_dispose.p_f_dispose_datatable, and each returned
            // reference is stored back.
            if (l_plausibilitaet_berechnnungen != null)
            {
                l_plausibilitaet_berechnnungen.p_v_klasse_dispose();
            }

            dt_positionen = cls_dispose.p_f_dispose_datatable(dt_positionen);
            dt_steuerberechnungen_nach_steuersaetzen = cls_dispose.p_f_dispose_datatable(dt_steuerberechnungen_nach_steuersaetzen);
            dt_vat_breakdown = cls_dispose.p_f_dispose_datatable(dt_vat_breakdown);
            dt_abschlaege = cls_dispose.p_f_dispose_datatable(dt_abschlaege);
            dt_zuschlaege = cls_dispose.p_f_dispose_datatable(dt_zuschlaege);
            l_dt_betraege = cls_dispose.p_f_dispose_datatable(l_dt_betraege);
            l_dt_steuersaetze_inkl_korrektur = cls_dispose.p_f_dispose_datatable(l_dt_steuersaetze_inkl_korrektur);
            l_dt_steuerdetails = cls_dispose.p_f_dispose_datatable(l_dt_steuerdetails);

            #endregion

            return l_bol_return;
        }

        /// <summary>
        /// pr_f_pruefung_Integritaetsbedingungen_BR
        /// </summary>
        /// <param name="l_rechnung_02">cls_rechnung</param>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_integritaetsbedingungen_BR(cls_rechnung l_rechnung_02)
        {
            // Checks the presence rules of EN 16931 handled here on the parsed invoice object.
            // Each violation adds one message, or a detail line followed by a "- BR-…" line.
            // Optional groups are checked only when their flag is set and their object reports
            // p_wurde_analysiert as true. Returns true when the checks ran, and false when the
            // guards skip them.
            cls_startwerte.p_v_default();

            cls_BG_00_INVOICE l_invoice = null;
            bool l_bol_return = false;
            bool l_bol_prueffehler = false;
            int l_vz_stop = 0;

            l_bol_return = false;

            byte i = 1;
            byte ei = 1;

            // Same guard pattern as the other methods: a null invoice or an already set stop flag
            // makes the method return false without adding any message.
            while (ei == i)
            {
                l_vz_stop++;

                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                ei = 0;
            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                i = 0;
            }
            byte j = 1;

            while (j == i)
            {
                l_invoice = null;
                if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    l_invoice = l_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                }
                else if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    l_invoice = l_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                }

                // An unknown structure ends the method with false, but silently: no error routine
                // is called, so the stop flag is not set, unlike in the numeric stage.
                if (l_invoice == null)
                {
                    break;
                }

                #region "Integritätsbedingungen BR"

                #region "BR-1_Integritätsbedingung"

                //BR-1 Eine Rechnung (INVOICE) muss eine Spezifikationskennung "Specification identifier" (BT-24) enthalten.
                if (string.IsNullOrEmpty(l_invoice.BG_02_PROCESS_CONTROL.specification_identifier.identifier) == true)
                {
                    // BG_02_PROCESS_CONTROL, invoice_number, BG_04_SELLER, BG_07_BUYER, their
                    // electronic addresses and BG_22 are dereferenced without null tests. The
                    // parser must always create these objects, even when they are empty.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-1 Eine Rechnung (INVOICE) muss eine Spezifikationskennung \"Specification identifier\" (BT-24) enthalten.");
                }

                #endregion

                #region "BR-2_Integritätsbedingung"

                //BR-2 Eine Rechnung(INVOICE) muss eine Rechnungsnummer "Invoice number" (BT-1) enthalten.
                if (string.IsNullOrEmpty(l_invoice.invoice_number.identifier) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-2 Eine Rechnung(INVOICE) muss eine Rechnungsnummer \"Invoice number\" (BT-1) enthalten.");
                }

                #endregion

                #region "BR-3_Integritätsbedingung"

                //BR-3 Eine Rechnung (INVOICE) muss ein Rechnungsdatum "Invoice issue date" (BT-2) enthalten.
                if (string.IsNullOrEmpty(l_invoice.invoice_issue_date) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-3 Eine Rechnung (INVOICE) muss ein Rechnungsdatum \"Invoice issue date\" (BT-2) enthalten.");
                }

                #endregion

                #region "BR-4_Integritätsbedingung"

                //BR-4 Eine Rechnung (INVOICE) muss einen Rechnungstyp-Code "Invoice type code" (BT-3) enthalten.
                if (string.IsNullOrEmpty(l_invoice.invoice_type_code) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-4 Eine Rechnung (INVOICE) muss einen Rechnungstyp-Code \"Invoice type code\" (BT-3) enthalten.");
                }

                #endregion

                #region "BR-5_Integritätsbedingung"

                //BR-5 Eine Rechnung (INVOICE) muss einen Rechnungstyp-Code "Invoice currency code" (BT-5) enthalten.
                if (string.IsNullOrEmpty(l_invoice.invoice_currency_code) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-5 Eine Rechnung (INVOICE) muss einen Rechnungstyp-Code \"Invoice currency code\" (BT-5) enthalten.");
                }

                #endregion

                #region "BR-6_Integritätsbedingung"

                //BR-6 Eine Rechnung(INVOICE) muss den Verkäufernamen "Seller name" (BT-27) enthalten.
                if (string.IsNullOrEmpty(l_invoice.BG_04_SELLER.name) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-6 Eine Rechnung(INVOICE) muss den Verkäufernamen \"Seller name\" (BT-27) enthalten.");
                }

                #endregion

                #region "BR-7_Integritätsbedingung"

                //BR-7 Eine Rechnung(INVOICE) muss den Erwerbernamen "Buyer name" (BT-44) enthalten.
                if (string.IsNullOrEmpty(l_invoice.BG_07_BUYER.name) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-7 Eine Rechnung(INVOICE) muss den Erwerbernamen \"Buyer name\" (BT-44) enthalten.");
                }

                #endregion

                #region "BR-8_Integritätsbedingung"

                //BR-8 Eine Rechnung(INVOICE) muss die postalische Anschrift des Verkäufers
                //SELLER POSTAL ADDRESS" (BG-5) enthalten.
                if (l_invoice.BG_04_SELLER.BG_POSTAL_ADDRESS == null)
                {
                    // A null seller address produces BR-8. An address object that exists but was
                    // not analysed also counts as absent, except in execution mode neu, where it
                    // is accepted without a message.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-8 Eine Rechnung(INVOICE) muss die postalische Anschrift des Verkäufers " + "\"SELLER POSTAL ADDRESS\" (BG-5) enthalten.");
                }
                else
                {
                    if (l_invoice.BG_04_SELLER.BG_POSTAL_ADDRESS.p_wurde_analysiert == false)
                    {
                        if (l_rechnung_02.p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.neu)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "BR-8 Eine Rechnung(INVOICE) muss die postalische Anschrift des Verkäufers "
                                + "\"SELLER POSTAL ADDRESS\" (BG-5) enthalten.");

                        }
                    }
                    else
                    {
                        // For an analysed seller address, an empty post code or city produces a
                        // message without a rule number. An empty country code is reported as
                        // BR-9.
                        if (string.IsNullOrEmpty(l_invoice.BG_04_SELLER.BG_POSTAL_ADDRESS.post_code) == true)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "Die postalische Anschrift des Verkäufers \"SELLER POSTAL ADDRESS\" (BG-5) "
                                + "muss eine Verkäufer-PLZ \"Seller post code\" (BT-38) enthalten.");
                        }

                        if (string.IsNullOrEmpty(l_invoice.BG_04_SELLER.BG_POSTAL_ADDRESS.city) == true)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "Die postalische Anschrift des Verkäufers \"SELLER POSTAL ADDRESS\" (BG-5) "
                                + "muss einen Verkäufer-Stadt \"Seller city\" (BT-39) enthalten.");
                        }

                        if (string.IsNullOrEmpty(l_invoice.BG_04_SELLER.BG_POSTAL_ADDRESS.country_code) == true)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "BR-9 Die postalische Anschrift des Verkäufers \"SELLER POSTAL ADDRESS\" (BG-5) "
                                + "muss einen Verkäufer-Ländercode \"Seller country code\" (BT-40) enthalten.");
                        }
                    }
                }

                #endregion

                #region "BR-62_Integritätsbedingung"

                //BR-62 Im Element "Seller electronic address" (BT-34) muss die Komponente "Scheme Identifier" vorhanden sein.
                if (string.IsNullOrEmpty(l_invoice.BG_04_SELLER.electronic_address.identifier) == false)
                {
                    // BR-62 applies only when the seller's electronic address has an identifier.
                    // An empty address is not reported here.
                    if (string.IsNullOrEmpty(l_invoice.BG_04_SELLER.electronic_address.scheme_id) == true)
                    {
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "BR-62 Im Element \"Seller electronic address\" (BT-34) muss die Komponente \"Scheme Identifier\" vorhanden sein.");
                    }
                }

                #endregion
                #region "BR-10_Integritätsbedingung"

                //BR-10 Eine Rechnung(INVOICE) muss die postalische Anschrift des Erwerbers "BUYER POSTAL ADDRESS" (BG-8) enthalten.
                if (l_invoice.BG_07_BUYER.BG_POSTAL_ADDRESS == null)
                {
                    // The buyer address follows the seller pattern: BR-10 for a null address or,
                    // outside mode neu, an address that was not analysed. Post code and city
                    // messages have no rule number, and an empty country code is BR-11.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-10 Eine Rechnung(INVOICE) muss die postalische Anschrift des Erwerbers \"BUYER POSTAL ADDRESS\" (BG-8) enthalten.");
                }
                else
                {
                    if (l_invoice.BG_07_BUYER.BG_POSTAL_ADDRESS.p_wurde_analysiert == false)
                    {
                        if (l_rechnung_02.p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.neu)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "BR-10 Eine Rechnung(INVOICE) muss die postalische Anschrift des Erwerbers "
                                + "\"BUYER POSTAL ADDRESS\" (BG-8) enthalten.");
                        }
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(l_invoice.BG_07_BUYER.BG_POSTAL_ADDRESS.post_code) == true)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "Die postalische Anschrift des Erwerbers "
                                + "\"BUYER POSTAL ADDRESS\" (BG-8) "
                                + "muss eine Erwerber-PLZ \"Buyer post code\" (BT-53) enthalten.");
                        }

                        if (string.IsNullOrEmpty(l_invoice.BG_07_BUYER.BG_POSTAL_ADDRESS.city) == true)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "Die postalische Anschrift des Erwerbers \"BUYER POSTAL ADDRESS\" (BG-8) "
                                + "muss einen Erwerber-Stadt \"Buyer city\" (BT-54) enthalten.");
                        }

                        if (string.IsNullOrEmpty(l_invoice.BG_07_BUYER.BG_POSTAL_ADDRESS.country_code) == true)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "BR-11 Die postalische Anschrift des Erwerbers "
                                + "\"BUYER POSTAL ADDRESS\" (BG-8) "
                                + "muss einen Erwerber-Ländercode \"Buyer country code\" (BT-55) enthalten.");
                        }
                    }
                }

                #endregion

                //Kennung des Erwerbers als Rechnungsempfänger "BUYER ELECTRONIC ADDRESS" (BT-49)

                if (string.IsNullOrEmpty(l_invoice.BG_07_BUYER.electronic_address.identifier) == true)
                {
                    // An empty buyer electronic address only triggers
                    // cls_meldungen.p_v_hier_noch_mal_pruefen. No message is added to the list.
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                }


                #region "BR-12_Integritätsbedingung"

                //BR-12 Eine Rechnung(INVOICE) muss die Summe der Nettobeträge der Rechnungspositionen 
                //"Sum of Invoice line net amount" (BT-106) enthalten.
                if (string.IsNullOrEmpty(l_invoice.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount) == true)
                {
                    // BR-12 to BR-15 test only that the BG-22 amounts are non-empty text. Their
                    // values were already compared in the numeric stage.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-12 Eine Rechnung(INVOICE) muss die Summe der Nettobeträge der Rechnungspositionen \"Sum of Invoice line net amount\" (BT-106) enthalten.");
                }

                #endregion

                #region "BR-13_Integritätsbedingung"

                //BR-13 Eine Rechnung(INVOICE) muss den Gesamtbetrag der Rechnung ohne Umsatzsteuer
                //"Invoice total amount without VAT" (BT-109) enthalten.
                if (string.IsNullOrEmpty(l_invoice.BG_22_DOCUMENT_TOTALS.total_amount_without_vat) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-13 Eine Rechnung(INVOICE) muss den Gesamtbetrag der Rechnung ohne Umsatzsteuer \"Invoice total amount without VAT\" (BT-109) enthalten.");
                }

                #endregion

                #region "BR-14_Integritätsbedingung"

                //BR-14 Eine Rechnung(INVOICE) muss den Gesamtbetrag der Rechnung mit Umsatzsteuer
                //"Invoice total amount with VAT" (BT-112) enthalten.
                if (string.IsNullOrEmpty(l_invoice.BG_22_DOCUMENT_TOTALS.total_amount_with_vat) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-14 Eine Rechnung(INVOICE) muss den Gesamtbetrag der Rechnung mit Umsatzsteuer \"Invoice total amount with VAT\" (BT-112) enthalten.");
                }

                #endregion

                #region "BR-15_Integritätsbedingung"

                //BR-15 Eine Rechnung(INVOICE) muss den ausstehenden Betrag "Amount due for payment" (BT-115) enthalten.
                if (string.IsNullOrEmpty(l_invoice.BG_22_DOCUMENT_TOTALS.amount_due_for_payment) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-15 Eine Rechnung(INVOICE) muss den ausstehenden Betrag \"Amount due for payment\" (BT-115) enthalten.");
                }

                #endregion

                #region "BR-55_Integritätsbedingung"

                //BR-55 Jede Bezugnahme auf eine vorausgegangene Rechnung "PRECEDING INVOICE REFERENCE" (BG-3) muss 
                //die Kennung der vorausgegangenen Rechnung "Preceding Invoice reference" (BT-25) enthalten.
                if (l_invoice.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE != null)
                {
                    // Preceding invoice references: null entries and entries that were not
                    // analysed are skipped, so only analysed references with an empty reference
                    // text are reported.
                    foreach (cls_BG_03_PRECEDING_INVOICE_REFERENCE l_BG_03_PRECEDING_INVOICE_REFERENCE in l_invoice.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE)
                    {
                        if (l_BG_03_PRECEDING_INVOICE_REFERENCE != null)
                        {
                            if (l_BG_03_PRECEDING_INVOICE_REFERENCE.p_wurde_analysiert == true)
                            {
                                if (string.IsNullOrEmpty(l_BG_03_PRECEDING_INVOICE_REFERENCE.reference) == true)
                                {
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "BR-55 Jede Bezugnahme auf eine vorausgegangene Rechnung \"PRECEDING INVOICE REFERENCE\" (BG-3) " +
                                        "muss die Kennung der vorausgegangenen Rechnung \"Preceding Invoice reference\" (BT-25) enthalten.");
                                }

                            }
                        }
                    }
                }

                #endregion

                #region "BR-17_Integritätsbedingung"

                // Wenn das Element Payee vorhanden ist, dann muss Payee name vorhanden sein

                if (pr_pruefung_ausfuehren_BG_10_PAYEE == true)
                {
                    // When the flag is set, BG_10_PAYEE is dereferenced without a null test. A
                    // payee name equal to the seller name is reported with the same BR-17 text as
                    // an empty payee name.
                    if (l_invoice.BG_10_PAYEE.p_wurde_analysiert == true)
                    {
                        if (string.IsNullOrEmpty(l_invoice.BG_10_PAYEE.name) == true)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "BR-17 Eine Rechnung(INVOICE) muss den Namen "
                                + "des Zahlungsempfängers \"Payee name\" (BT-59) enthalten, "
                                + "wenn sich der Zahlungsempfänger \"PAYEE\" (BG-10) vom Verkäufer \"SELLER\" (BG-4) unterscheidet.");
                        }
                        else
                        {
                            if (l_invoice.BG_10_PAYEE.name == l_invoice.BG_04_SELLER.name)
                            {
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "BR-17 Eine Rechnung(INVOICE) muss den Namen "
                                + "des Zahlungsempfängers \"Payee name\" (BT-59) enthalten, "
                                + "wenn sich der Zahlungsempfänger \"PAYEE\" (BG-10) vom Verkäufer \"SELLER\" (BG-4) unterscheidet.");
                            }
                        }
                    }
                }

                #endregion

                #region "BR-18_Integritätsbedingung"

                // Wenn das Element SELLER_TAX_REPRESENTATIVE_PARTY vorhanden ist,
                // dann muss darin seller_tax_representative_name und 
                // SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS vorhanden sein.

                if (pr_pruefung_ausfuehren_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY == true)
                {
                    // For an analysed tax representative, BR-18 reports an empty name. BR-19
                    // reports an address that is null or not analysed, and BR-20 an empty country
                    // code in an analysed address.
                    if (l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY != null)
                    {
                        if (l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_wurde_analysiert == true)
                        {
                            if (string.IsNullOrEmpty(l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name) == true)
                            {
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                    "BR-18 Eine Rechnung(INVOICE) muss den Namen des Steuervertreters des Verkäufers \"Seller tax representative name\" (BT-62) enthalten, wenn der Verkäufer \"SELLER\" (BG-4) einen Steuervertreter \"SELLER TAX REPRESENTATIVE PARTY\" (BG-11) hat.");
                            }

                            if (l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS == null)
                            {
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                    "BR-19 Eine Rechnung(INVOICE) muss die postalische Anschrift des Steuervertreters \"SELLER TAX REPRESENTATIVE POSTAL ADDRESS\" (BG-12) enthalten, wenn der Verkäufer \"SELLER\" (BG-4) einen Steuervertreter \"SELLER TAX REPRESENTATIVE PARTY\" (BG-11) hat.");
                            }
                            else
                            {
                                if (l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.p_wurde_analysiert == false)
                                {
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "BR-19 Eine Rechnung(INVOICE) muss die postalische Anschrift des Steuervertreters \"SELLER TAX REPRESENTATIVE POSTAL ADDRESS\" (BG-12) enthalten, wenn der Verkäufer \"SELLER\" (BG-4) einen Steuervertreter \"SELLER TAX REPRESENTATIVE PARTY\" (BG-11) hat.");
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_code) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "BR-20 Die postalische Anschrift des Steuervertreters des Verkäufers \"SELLER TAX REPRESENTATIVE POSTAL ADDRESS\" (BG-12) muss einen Steuervertreter-Ländercode \"Tax representative country code\" (BT-69) enthalten, wenn der Verkäufer \"SELLER\" (BG-4) einen Steuervertreter \"SELLER TAX REPRESENTATIVE PARTY\" (BG-11) hat.");
                                    }
                                }
                            }
                            // BR-56 is tested only when the VAT identifier object exists. The
                            // detail line concatenates that object itself, so its text comes from
                            // the type's ToString.
                            if (l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident != null)
                            {
                                if (string.IsNullOrEmpty(l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident.identifier) == true)
                                {

                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "\"Seller tax representative VAT identifier\" (BT-63): " + l_invoice.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident);
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "- " + "BR-56 Jeder Steuervertreter des Verkäufers \"SELLER TAX REPRESENTATIVE PARTY\" (BG-11) muss eine Umsatzsteuer-Identifikationsnummer \"Seller tax representative VAT identifier\" (BT-63) haben.");
                                }
                            }
                        }
                    }
                }

                #endregion

                #region "BR-29_Integritätsbedingung"

                //BR-29 Wenn Start- und Enddatum des Abrechnungszeitraums gegeben sind, muss das Enddatum
                //"Invoicing period end date" (BT-74) nach dem Startdatum "Invoicing period start date"
                //(BT-73) liegen oder mit diesem identisch sein.
                //BR-57 Jede Lieferadresse "DELIVER TO ADDRESS" (BG-15) muss einen entsprechenden
                //Ländercode "Deliver to country code" (BT-80) enthalten.

                if (pr_pruefung_ausfuehren_BG_13_DELIVERY_INFORMATION == true)
                {
                    if (l_invoice.BG_13_DELIVERY_INFORMATION != null)
                    {
                        if (l_invoice.BG_13_DELIVERY_INFORMATION.p_wurde_analysiert == true)
                        {
                            if (l_invoice.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD != null)
                            {
                                if (l_invoice.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.p_wurde_analysiert == true)
                                {
                                    // BR-29 reports only a start date later than the end date.
                                    // Equal dates pass, and so does a period whose start is one
                                    // day before its end.
                                    if (l_invoice.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.bits_start_date_date
                                        > l_invoice.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.bits_end_date_date)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "BR-29 Wenn Start- und Enddatum des Abrechnungszeitraums gegeben sind, " +
                                            "muss das Enddatum \"Invoicing period end date\" (BT-74) nach " +
                                            "dem Startdatum \"Invoicing period start date\" (BT-73) liegen oder mit diesem identisch sein.");
                                    }
                                }
                            }

                            if (l_invoice.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS != null)
                            {
                                if (l_invoice.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.p_wurde_analysiert == true)
                                {
                                    // BR-57 applies only when the delivery address has a post code
                                    // or a city. An address with neither needs no country code.
                                    if (string.IsNullOrEmpty(l_invoice.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.post_code) == false
                                        || string.IsNullOrEmpty(l_invoice.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.city) == false)
                                    {
                                        if (string.IsNullOrEmpty(l_invoice.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code) == true)
                                        {
                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                "BR-57 Jede Lieferadresse \"DELIVER TO ADDRESS\" (BG-15) muss einen entsprechenden Ländercode \"Deliver to country code\" (BT-80) enthalten.");
                                        }
                                    }

                                }
                            }
                        }
                    }
                }

                #endregion
                #region BG-16_BR-49_BR-50_BR-51_BR-61

                // BR-49 Die Zahlungsinstruktionen "PAYMENT INSTRUCTIONS" (BG-16)
                //       müssen den Zahlungsart-Code "Payment means type code" (BT-81) enthalten.
                // BR-50 Die Kennung des Kontos, auf das die Zahlung erfolgen soll "Payment account identifier" (BT-84),
                //       muss angegeben werden, wenn Überweisungsinformationen "CREDIT TRANSFER" (BG-17)in der Rechnung angegeben werden.
                //       Hinweis: Im finalen Dokument EN 16931-1 wird an dieser Stelle auf Credit transfer(BG-16) verwiesen.
                //       Diese Kombination existiert nicht. Daher wurde hier eine Korrektur auf BG-17 vorgenommen.
                // BR-51 Die letzten vier bis sechs Ziffern der Kreditkartennummer "Payment card primary account number" (BT-87),
                //       müssen angegeben werden, wenn Informationen zur Kartenzahlung "PAYMENT CARD INFORMATION" (BG-18)
                //       übermittelt werden.
                // BR-61 Wenn der Zahlungsmittel-Typ "Payment means type code" (BT-81) SEPA, lokale Überweisung oder
                //       Nicht-SEPA-Überweisung ist, muss die Kennung des Kontos, auf das die Zahlung erfolgen soll "Payment account identifier" (BT-84)
                //       angegeben werden.

                if (pr_pruefung_ausfuehren_BG_16_PAYMENT_INSTRUCTION == true)
                {
                    if (l_invoice.BG_16_PAYMENT_INSTRUCTION != null)
                    {
                        if (l_invoice.BG_16_PAYMENT_INSTRUCTION.p_wurde_analysiert == true)
                        {
                            // BR-49: an empty code and the code "0" both count as absent. The
                            // detail line shows the empty or "0" value, followed by the rule text.
                            if (string.IsNullOrEmpty(l_invoice.BG_16_PAYMENT_INSTRUCTION.means_type_code) == true)
                            {
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                    "\"Payment means type code\" (BT-81): " + l_invoice.BG_16_PAYMENT_INSTRUCTION.means_type_code
                                );
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                    "- " + "BR-49 Die Zahlungsinstruktionen \"PAYMENT INSTRUCTIONS\" (BG-16) " +
                                    "müssen den Zahlungsart-Code \"Payment means type code\" (BT-81) enthalten.");
                            }
                            else if (l_invoice.BG_16_PAYMENT_INSTRUCTION.means_type_code == "0")
                            {
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                    "\"Payment means type code\" (BT-81): " + l_invoice.BG_16_PAYMENT_INSTRUCTION.means_type_code
                                );

                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                    "- " + "BR-49 Die Zahlungsinstruktionen \"PAYMENT INSTRUCTIONS\" (BG-16) " +
                                    "müssen den Zahlungsart-Code \"Payment means type code\" (BT-81) enthalten.");
                            }

                            if (l_invoice.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS != null)
                            {
                                foreach (cls_BG_17_CREDIT_TRANSFER BG_17_CREDIT_TRANSFER in l_invoice.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
                                {
                                    if (BG_17_CREDIT_TRANSFER != null)
                                    {
                                        if (BG_17_CREDIT_TRANSFER.p_wurde_analysiert == true)
                                        {
                                            // Each analysed credit transfer needs an account
                                            // identifier. Every violation adds three entries: the
                                            // detail, the BR-50 rule and the note on BG-16 versus
                                            // BG-17.
                                            if (string.IsNullOrEmpty(BG_17_CREDIT_TRANSFER.account_identifier.identifier) == true)
                                            {
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "\"Payment account identifier\" (BT-84): " + BG_17_CREDIT_TRANSFER.account_identifier
                                                );
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "- " + "BR-50 Die Kennung des Kontos, auf das die Zahlung erfolgen soll \"Payment account identifier\" (BT-84), " +
                                                    "muss angegeben werden, wenn Überweisungsinformationen \"CREDIT TRANSFER\" (BG-17)in der Rechnung angegeben werden.");
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "- " + "Hinweis: Im finalen Dokument EN 16931-1 wird an dieser Stelle auf Credit transfer(BG-16) verwiesen. " +
                                                    "Diese Kombination existiert nicht. Daher wurde hier eine Korrektur auf BG-17 vorgenommen.");
                                            }
                                        }
                                    }
                                }
                            }

                            if (l_invoice.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION != null)
                            {
                                if (l_invoice.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.p_wurde_analysiert == true)
                                {
                                    if (string.IsNullOrEmpty(l_invoice.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "\"Payment card primary account number\" (BT-87): " + l_invoice.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number
                                        );
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "- " + "BR-51 Die letzten vier bis sechs Ziffern der Kreditkartennummer \"Payment card primary account number\" (BT-87) " +
                                            "müssen angegeben werden, wenn Informationen zur Kartenzahlung \"PAYMENT CARD INFORMATION\" (BG-18) übermittelt werden.");
                                    }
                                    else
                                    {
                                        // BR-51: the code checks a minimum length of four
                                        // characters, so "123" is reported and "1234" passes. An
                                        // empty number is reported by the branch above.
                                        if (l_invoice.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number.Length < 4)
                                        {
                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                "\"Payment card primary account number\" (BT-87): " + l_invoice.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number
                                            );
                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                "- " + "BR-51 Die letzten vier bis sechs Ziffern der Kreditkartennummer \"Payment card primary account number\" (BT-87) " +
                                                "müssen angegeben werden, wenn Informationen zur Kartenzahlung \"PAYMENT CARD INFORMATION\" (BG-18) übermittelt werden.");
                                        }
                                    }
                                }
                            }

                            // BR-61 applies to CreditTransfer, SEPACreditTransfer and the value 45
                            // cast to the enum. Unlike the BR-50 loop, a null transfer entry is
                            // reported here too. Enum.GetName gives the code's name, or null for a
                            // value that has no name, which then concatenates as empty.
                            if (l_invoice.BG_16_PAYMENT_INSTRUCTION.bits_means_type_code == PaymentMeansTypeCodes.CreditTransfer
                                || l_invoice.BG_16_PAYMENT_INSTRUCTION.bits_means_type_code == PaymentMeansTypeCodes.SEPACreditTransfer
                                || l_invoice.BG_16_PAYMENT_INSTRUCTION.bits_means_type_code == (PaymentMeansTypeCodes)45)
                            {
                                if (l_invoice.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS != null)
                                {
                                    foreach (cls_BG_17_CREDIT_TRANSFER BG_17_CREDIT_TRANSFER in l_invoice.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
                                    {
                                        if (BG_17_CREDIT_TRANSFER == null)
                                        {
                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                "Zahlungsmittel-Typ \"Payment means type code\" (BT-81): " + System.Enum.GetName(typeof(PaymentMeansTypeCodes), l_invoice.BG_16_PAYMENT_INSTRUCTION.bits_means_type_code));
                                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                "- " + "BR-61 Wenn der Zahlungsmittel-Typ \"Payment means type code\" (BT-81) SEPA, lokale Überweisung oder Nicht-SEPA-Überweisung ist, " +
                                                "muss die Kennung des Kontos, auf das die Zahlung erfolgen soll \"Payment account identifier\" (BT-84) angegeben werden.");
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(BG_17_CREDIT_TRANSFER.account_identifier.identifier) == true)
                                            {
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "Zahlungsmittel-Typ \"Payment means type code\" (BT-81): " + System.Enum.GetName(typeof(PaymentMeansTypeCodes), l_invoice.BG_16_PAYMENT_INSTRUCTION.bits_means_type_code));
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "- " + "BR-61 Wenn der Zahlungsmittel-Typ \"Payment means type code\" (BT-81) SEPA, lokale Überweisung oder Nicht-SEPA-Überweisung ist, " +
                                                    "muss die Kennung des Kontos, auf das die Zahlung erfolgen soll \"Payment account identifier\" (BT-84) angegeben werden.");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
                #region BG-20_BG-21_"BR-31" ...

                // BR-31 Jeder Nachlass für die Rechnung als Ganzes "DOCUMENT LEVEL ALLOWANCES" (BG-20) muss 
                //       einen Betrag "Document level allowance amount" (BT-92) aufweisen.
                // BR-32 Jeder Nachlass für die Rechnung als Ganzes "DOCUMENT LEVEL ALLOWANCES" (BG-20) muss 
                //       einen Umsatzsteuer-Code "Document level allowance VAT category code" (BT-95) aufweisen.
                // BR-33 Jeder Nachlass für die Rechnung als Ganzes "DOCUMENT LEVEL ALLOWANCES" (BG-20) muss 
                //       einen Nachlassgrund "Document level allowance reason" (BT-97) 
                //       oder einen entsprechenden Code "Document level allowance reason code" (BT-98) aufweisen.
                // BR-36 Jede Abgabe auf Dokumentenebene "DOCUMENT LEVEL CHARGES" (BG-21) muss einen Betrag "Document level 
                //       charge amount" (BT-99) aufweisen.
                // BR-37 Jede Abgabe auf Dokumentenebene "DOCUMENT LEVEL CHARGES" (BG-21) muss einen Umsatzsteuer-Code "Document 
                //       level charge VAT category code" (BT-102) aufweisen.
                // BR-38 Jede Abgabe auf Dokumentenebene "DOCUMENT LEVEL CHARGES" (BG-21) muss einen Abgabegrund "Document level 
                //       charge reason" (BT-104) oder einen entsprechenden Code "Document level charge reason code" (BT-105) aufweisen.

                if (pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE == true)
                {
                    // Each analysed document-level allowance is checked. BR-33 fails only when
                    // both the reason and the reason code are empty; either one alone is enough.
                    if (l_invoice.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES != null)
                    {
                        if (l_invoice.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0)
                        {
                            foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCES in l_invoice.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
                            {
                                if (l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.p_wurde_analysiert == true)
                                {
                                    if (string.IsNullOrEmpty(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "BR-31 Jeder Nachlass für die Rechnung als Ganzes \"DOCUMENT LEVEL ALLOWANCES\" (BG-20) muss einen Betrag \"Document level allowance amount\" (BT-92) aufweisen."
                                        );
                                    }

                                    if (string.IsNullOrEmpty(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "BR-32 Jeder Nachlass für die Rechnung als Ganzes \"DOCUMENT LEVEL ALLOWANCES\" (BG-20) muss einen Umsatzsteuer-Code \"Document level allowance VAT category code\" (BT-95) aufweisen."
                                        );
                                    }

                                    if (string.IsNullOrEmpty(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason) == true && string.IsNullOrEmpty(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "BR-33 Jeder Nachlass für die Rechnung als Ganzes \"DOCUMENT LEVEL ALLOWANCES\" (BG-20) muss einen Nachlassgrund \"Document level allowance reason\" (BT-97) oder einen entsprechenden Code \"Document level allowance reason code\" (BT-98) aufweisen."
                                        );
                                    }
                                }
                            }
                        }
                    }
                }

                if (pr_pruefung_ausfuehren_BG_20_DOCUMENT_LEVEL_ALLOWANCE == true)
                {
                    // Charges use the same BG-20 flag as allowances. Each violation adds a detail
                    // line and a "- BR-…" line, and BR-38 again needs both the reason and the
                    // reason code to be empty.
                    if (l_invoice.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES != null)
                    {
                        if (l_invoice.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0)
                        {
                            foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGES in l_invoice.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
                            {
                                if (l_BG_21_DOCUMENT_LEVEL_CHARGES.p_wurde_analysiert == true)
                                {
                                    if (string.IsNullOrEmpty(l_BG_21_DOCUMENT_LEVEL_CHARGES.amount) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "\"Document level charge amount\" (BT-99): " + l_BG_21_DOCUMENT_LEVEL_CHARGES.amount
                                        );
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "- " + "BR-36 Jede Abgabe auf Dokumentenebene \"DOCUMENT LEVEL CHARGES\" (BG-21) muss einen Betrag \"Document level charge amount\" (BT-99) aufweisen."
                                        );
                                    }

                                    if (string.IsNullOrEmpty(l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "\"Document level charge VAT category code\" (BT-102): " + l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code
                                        );
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "- " + "BR-37 Jede Abgabe auf Dokumentenebene \"DOCUMENT LEVEL CHARGES\" (BG-21) muss einen Umsatzsteuer-Code \"Document level charge VAT category code\" (BT-102) aufweisen."
                                        );
                                    }

                                    if (string.IsNullOrEmpty(l_BG_21_DOCUMENT_LEVEL_CHARGES.reason) == true && string.IsNullOrEmpty(l_BG_21_DOCUMENT_LEVEL_CHARGES.reason_code) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "\"Document level charge reason\" (BT-104) und \"Document level charge reason code\" (BT-105)"
                                        );
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "- " + "BR-38 Jede Abgabe auf Dokumentenebene \"DOCUMENT LEVEL CHARGES\" (BG-21) muss einen Abgabegrund \"Document level charge reason\" (BT-104) oder einen entsprechenden Code \"Document level charge reason code\" (BT-105) aufweisen."
                                        );
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
                #region "BR-45_BR-46_BR-47_BR-48_Integritätsbedingungen"

                // BR-45 to BR-48 run on every analysed VAT breakdown, regardless of any flag. Each
                // tax subtotal is checked, and its CLASSIFIED_TAX_CATEGORY must exist because it
                // is dereferenced directly.
                if (l_invoice.p_liste_BG_23_VAT_BREAKDOWNS != null)
                {
                    if (l_invoice.p_liste_BG_23_VAT_BREAKDOWNS.Count > 0)
                    {
                        foreach (cls_BG_23_VAT_BREAKDOWN BG_23_VAT_BREAKDOWN in l_invoice.p_liste_BG_23_VAT_BREAKDOWNS)
                        {
                            if(BG_23_VAT_BREAKDOWN.p_wurde_analysiert == true)
                            {
                                if (BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS != null)
                                {
                                    if (BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count > 0)
                                    {
                                        foreach (cls_BG_99_TAX_SUB_TOTAL TAX_SUB_TOTAL in BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS)
                                        {

                                            if (string.IsNullOrEmpty(TAX_SUB_TOTAL.category_taxable_amount) == true)
                                            {
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "BR-45 Jede Umsatzsteueraufschlüsselung \"VAT BREAKDOWN\" (BG-23) muss die Summe aller nach dem jeweiligen Schlüssel zu versteuernden Beträge \"VAT category taxable amount\" (BT-116) aufweisen.");
                                            }

                                            if (string.IsNullOrEmpty(TAX_SUB_TOTAL.category_tax_amount) == true)
                                            {
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "BR-46 Jede Umsatzsteueraufschlüsselung \"VAT BREAKDOWN\" (BG-23) muss den für die betreffende Umsatzsteuerkategorie zu entrichtenden Gesamtbetrag \"VAT category tax amount\" (BT-117) aufweisen.");
                                            }

                                            if (string.IsNullOrEmpty(TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id) == true)
                                            {
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "BR-47 Jede Umsatzsteueraufschlüsselung \"VAT BREAKDOWN\" (BG-23) muss über eine codierte Bezeichnung einer Umsatzsteuerkategorie \"VAT category code\" (BT-118) definiert werden.");
                                            }

                                            if (string.IsNullOrEmpty(TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent) == true)
                                            {
                                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                                    "BR-48 Jede Umsatzsteueraufschlüsselung \"VAT BREAKDOWN\" (BG-23) muss einen Umsatzsteuersatz gemäß einer Kategorie \"VAT category rate\" (BT-119) haben. Sofern die Rechnung von der Umsatzsteuer ausgenommen ist, ist \"0\" zu übermitteln.");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region "BR-16_Integritätsbedingung"

                // BR-16 Eine Rechnung(INVOICE) muss mindestens eine Rechnungsposition "INVOICE LINE" (BG-25) enthalten.
                if (l_invoice.p_liste_BG_25_INVOICE_LINES.Count == 0)
                {
                    // BR-16 counts only the top-level lines. The list must not be null, because
                    // Count is read without a test.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "BR-16 Eine Rechnung(INVOICE) muss mindestens eine Rechnungsposition \"INVOICE LINE\" (BG-25) enthalten.");
                }


                // The line rules run for each top-level line and its direct sub-lines. Each result
                // is stored in l_bol_prueffehler and does not affect this method's return value.
                foreach (cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE in l_invoice.p_liste_BG_25_INVOICE_LINES)
                {
                    l_bol_prueffehler = false;
                    l_bol_prueffehler = pr_f_pruefung_vorschriften_invoice_line_item(l_BG_25_INVOICE_LINE);

                    if (l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES != null)
                    {
                        if (l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES.Count > 0)
                        {
                            foreach (cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE_sub in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                            {
                                l_bol_prueffehler = false;
                                l_bol_prueffehler = pr_f_pruefung_vorschriften_invoice_line_item(l_BG_25_INVOICE_LINE_sub);
                            }
                        }
                    }
                }
                #endregion

                #region "BR-52_Integritätsbedingung"

                //BR-52 Jede Rechnungsbegründende Unterlage "ADDITIONAL SUPPORTING DOCUMENTS" (BG-24) 
                //muss einen Dokumentenbezeichner "Supporting document reference" (BT-122) haben.

                if (pr_pruefung_ausfuehren_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT == true)
                {
                    // BR-52: only analysed supporting documents are checked, and an empty
                    // reference text is reported once per document.
                    if (l_invoice.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS != null)
                    {
                        if (l_invoice.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count > 0)
                        {
                            foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS in l_invoice.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
                            {
                                if (BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.p_wurde_analysiert == true)
                                {
                                    if (string.IsNullOrEmpty(BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference) == true)
                                    {
                                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                            "BR-52 Jede Rechnungsbegründende Unterlage \"ADDITIONAL SUPPORTING DOCUMENTS\" (BG-24) " +
                                            "muss einen Dokumentenbezeichner \"Supporting document reference\" (BT-122) haben.");
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion
                #region BR-53

                // BR-53: when a VAT accounting currency is given, the currency id attached to
                // BT-111 must equal it. The same test runs for both structures, and the detail
                // line shows the BT-111 amount next to the code.
                if (string.IsNullOrEmpty(l_invoice.vat_accounting_currency_code) == false)
                {
                    if (l_invoice.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                        if (l_invoice.BG_22_DOCUMENT_TOTALS.total_vat_amount_acc_curr_id != l_invoice.vat_accounting_currency_code)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "\"VAT accounting currency code\" (BT-6): " + l_invoice.vat_accounting_currency_code +
                                " ist ungleich \"Invoice total VAT amount in accounting currency\" (BT-111): " + l_invoice.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr);
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "- " + "BR-53 Wenn ein Währungscode für die Umsatzsteuerabrechnung \"VAT accounting currency code\" (BT-6) angegeben wurde, muss der Umsatzsteuergesamtbetrag in der Abrechnungswährung \"Invoice total VAT amount in accounting currency\" (BT-111) angegeben werden.");
                        }
                    }
                    else if (l_invoice.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                        if (l_invoice.BG_22_DOCUMENT_TOTALS.total_vat_amount_acc_curr_id != l_invoice.vat_accounting_currency_code)
                        {
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "\"VAT accounting currency code\" (BT-6): " + l_invoice.vat_accounting_currency_code +
                                " ist ungleich \"Invoice total VAT amount in accounting currency\" (BT-111): " + l_invoice.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr);
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "- " + "BR-53 Wenn ein Währungscode für die Umsatzsteuerabrechnung \"VAT accounting currency code\" (BT-6) angegeben wurde, muss der Umsatzsteuergesamtbetrag in der Abrechnungswährung \"Invoice total VAT amount in accounting currency\" (BT-111) angegeben werden.");
                        }
                    }
                }
                #endregion

                #endregion

                // True marks that the rule checks ran; how many violations were found does not
                // change it.
                l_bol_return = true;

                j = 0;
            }

            #region "Aufräumen"
            l_invoice = null;
            #endregion

            return l_bol_return;
        }

        /// <summary>
        /// pr_f_pruefung_Bedingungen_BR_CO
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_bedingungen_BR_CO()
        {
            // BR-CO stage: returns true without reading an invoice or adding messages.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_Umsatzsteuerregeln_BR_S
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_umsatzsteuerregeln_BR_S()
        {
            // BR-S stage: takes no invoice, adds no message and returns true.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_umsatzsteuersatz_0_BR_Z
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_umsatzsteuersatz_0_BR_Z()
        {
            // BR-Z stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_umsatzsteuersatz_keine_BR_E
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_umsatzsteuersatz_keine_BR_E()
        {
            // BR-E stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_reverse_charge_BR_AE
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_reverse_charge_BR_AE()
        {
            // BR-AE stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_innergemeinschaftliche_lieferung_BR_IC
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_innergemeinschaftliche_lieferung_BR_IC()
        {
            // BR-IC stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_export_BR_G
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_export_BR_G()
        {
            // BR-G stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_kein_anwendung_des_steuerrechts_BR_O
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_kein_anwendung_des_steuerrechts_BR_O()
        {
            // BR-O stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_kanarische_inseln_BR_IG
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_kanarische_inseln_BR_IG()
        {
            // BR-IG stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_ceuta_und_melilla_BR_IP
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_ceuta_und_melilla_BR_IP()
        {
            // BR-IP stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_peppol_PEPPOL
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_peppol_PEPPOL()
        {
            // PEPPOL stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_national_BR_DE
        /// </summary>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_national_BR_DE()
        {
            // BR-DE stage: returns true without any check.
            return true;
        }

        /// <summary>
        /// pr_f_pruefung_Vorschriften_invoice_line_item
        /// </summary>
        /// <param name="l_BG_25_INVOICE_LINE">cls_BG_25_INVOICE_LINE</param>
        /// <returns>bool</returns>
        private static bool pr_f_pruefung_vorschriften_invoice_line_item(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE)
        {
            // Checks the line rules BR-21 to BR-30, BR-41 to BR-44, BR-54 and BR-64 for one
            // invoice line. Each violation is reported as two entries: "Pos. <identifier>: "
            // followed by "- BR-…". A null line sets the stop flag through cls_stop.p_f_err and
            // returns false. Because the flag is global, the later lines in the caller's loop are
            // then skipped too.
            cls_startwerte.p_v_default();

            decimal l_dec = 0;
            bool l_bol_return = false;
            int l_vz_stop = 0;

            l_bol_return = false;

            byte i = 1;
            byte ei = 1;

            while (ei == i)
            {
                l_vz_stop++;

                if (l_BG_25_INVOICE_LINE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_vz_stop));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                ei = 0;
            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                i = 0;
            }
            byte j = 1;

            while (j == i)
            {
                #region "BR-21_Invoice-line-Bedingung"

                //BR-21 Jede Rechnungsposition "INVOICE LINE" (BG-25) muss eine Bezeichnung "Invoice line identifier" (BT-126) haben.

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_identifier.identifier) == true)
                {
                    // With an empty identifier the header entry reads "Pos. : ". The location is
                    // lost, but the rule text still shows.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "- " + "BR-21 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss eine Bezeichnung \"Invoice line identifier\" (BT-126) haben.");
                }

                #endregion

                #region "BR-22_Invoice-line-Bedingung"

                //BR-22 Jede Rechnungsposition "INVOICE LINE" (BG-25) muss die Menge der in der betreffenden
                //Position in Rechnung gestellten Waren oder Dienstleistungen als Einzelposten "Invoiced quantity" (BT-129) enthalten.

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity) == true)
                {
                    // BR-22 tests only that the quantity text is non-empty. A quantity of "0"
                    // passes.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "- " + "BR-22 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss die Menge der in der betreffenden " +
                        "Position in Rechnung gestellten Waren oder Dienstleistungen als Einzelposten \"Invoiced quantity\" (BT-129) enthalten.");
                }

                #endregion

                #region "BR-23_Invoice-line-Bedingung"

                //BR-23 Jede Rechnungsposition "INVOICE LINE" (BG-25) muss eine Einheit zur Mengenangabe "Invoiced quantity unit of measure code" (BT-130) enthalten.

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "- " + "BR-23 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss eine Einheit zur Mengenangabe \"Invoiced quantity unit of measure code\" (BT-130) enthalten.");
                }

                #endregion

                #region "BR-24_Invoice-line-Bedingung"

                //BR-24 Jede Rechnungsposition "INVOICE LINE" (BG-25) muss den Nettobetrag der Rechnungsposition "Invoice line net amount" (BT-131) enthalten.

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_net_amount) == true)
                {
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "- " + "BR-24 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Nettobetrag der Rechnungsposition \"Invoice line net amount\" (BT-131) enthalten.");
                }

                #endregion

                #region "BR-25_Invoice-line-Bedingung"

                //BR-25 Jede Rechnungsposition "INVOICE LINE" (BG-25) muss den Namen des Postens "Item name" (BT-153) enthalten.

                if (l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION == null)
                {
                    // A null item information object and an empty item name produce the same BR-25
                    // pair.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "- " + "BR-25 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Namen des Postens \"Item name\" (BT-153) enthalten.");
                }
                else
                {
                    if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name) == true)
                    {
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "- " + "BR-25 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Namen des Postens \"Item name\" (BT-153) enthalten.");
                    }
                }

                #endregion

                #region "BR-26_Invoice-line-Bedingung"

                //BR-26 Jede Rechnungsposition "INVOICE LINE" (BG-25) muss den Preis des Postens, ohne Umsatzsteuer, nach
                //Abzug des für diese Rechnungsposition geltenden Rabatts "Item net price" (BT-146) beinhalten.

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price) == true)
                {
                    // BG_29 must exist, because it is dereferenced without a null test here and in
                    // BR-27 and BR-28.
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "- " + "BR-26 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Preis des Postens, ohne Umsatzsteuer, nach Abzug des für diese Rechnungsposition geltenden Rabatts \"Item net price\" (BT-146) beinhalten.");
                }

                #endregion

                #region "BR-27_Invoice-line-Bedingung"

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price) == false)
                {
                    //BR-27 Der Artikel-Nettobetrag "Item net price" (BT-146) darf nicht negativ sein.
                    l_dec = 0;
                    // The net price is converted with the argument -1 and the gross price with 2.
                    // Any result below zero is reported, so "-0.50" is reported and "0" passes.
                    l_dec = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price, -1);

                    if (l_dec < Decimal.Zero)
                    {
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "- " + "BR-27 Der Artikel-Nettobetrag \"Item net price\" (BT-146) darf nicht negativ sein.");
                    }
                }

                #endregion

                #region "BR-28_Invoice-line-Bedingung"

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price) == false)
                {
                    //BR-28 Der Einheitspreis ohne Umsatzsteuer vor Abzug des Postenpreisrabatts
                    //einer Rechnungsposition "Item gross price" (BT-148) darf nicht negativ sein.
                    l_dec = 0;
                    l_dec = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price, 2);

                    if (l_dec < Decimal.Zero)
                    {
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "- " + "BR-28 Der Einheitspreis ohne Umsatzsteuer vor Abzug des Postenpreisrabatts einer Rechnungsposition \"Item gross price\" (BT-148) darf nicht negativ sein.");
                    }
                }

                #endregion

                #region "BR-30_Invoice-line-Bedingung"

                //BR-30 Wenn Start- und Enddatum des Abrechnungszeitraums einer Rechnungsposition gegeben sind,
                // muss das Enddatum "Invoice line period end date" (BT-135) nach dem Startdatum
                // "Invoice line period start date" (BT-134) liegen oder mit diesem identisch sein.

                if (l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD != null)
                {
                    // BR-30 compares whenever a line period object exists, without a
                    // p_wurde_analysiert test. Equal start and end dates pass.
                    if (l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.bits_start_date_date
                    > l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.bits_end_date_date)
                    {
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                        pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "- " + "BR-30 Wenn Start- und Enddatum des Abrechnungszeitraums einer Rechnungsposition gegeben sind, " +
                            "muss das Enddatum \"Invoice line period end date\" (BT-135) nach dem Startdatum \"Invoice line period start date\" (BT-134) liegen oder mit diesem identisch sein.");
                    }
                }

                #endregion

                #region "BR-41_BR-42_Invoice-line-Bedingung"

                if (l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE != null)
                {
                    foreach (cls_BG_27_INVOICE_LINE_ALLOWANCE BG_27_INVOICE_LINE_ALLOWANCE in l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
                    {
                        if (BG_27_INVOICE_LINE_ALLOWANCE != null)
                        {
                            if (BG_27_INVOICE_LINE_ALLOWANCE.p_wurde_analysiert == true)
                            {
                                #region "BR-41_Invoice-line-Bedingung"

                                //BR-41 Jeder Nachlass auf der Ebene der Rechnungsposition "INVOICE LINE ALLOWANCES" (BG-27)
                                //muss einen Betrag "Invoice line allowance amount" (BT-136) aufweisen.
                                if (string.IsNullOrEmpty(BG_27_INVOICE_LINE_ALLOWANCE.amount) == true)
                                {
                                    // Only analysed, non-null allowances are checked. BR-42 fails
                                    // only when both the reason and the reason code are empty.
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "- " + "BR-41 Jeder Nachlass auf der Ebene der Rechnungsposition \"INVOICE LINE ALLOWANCES\" (BG-27) muss einen Betrag \"Invoice line allowance amount\" (BT-136) aufweisen.");
                                }

                                #endregion

                                #region "BR-42_Invoice-line-Bedingung"

                                //BR-42 Jeder Nachlass auf der Ebene der Rechnungsposition "INVOICE LINE ALLOWANCES" (BG-27) muss einen Nachlassgrund
                                //"Invoice line allowance reason" (BT-139) oder einen entsprechenden Code "Invoice line allowance reason code" (BT-140) aufweisen.
                                if (string.IsNullOrEmpty(BG_27_INVOICE_LINE_ALLOWANCE.reason) == true && string.IsNullOrEmpty(BG_27_INVOICE_LINE_ALLOWANCE.reason_code) == true)
                                {
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "- " + "BR-42 Jeder Nachlass auf der Ebene der Rechnungsposition \"INVOICE LINE ALLOWANCES\" (BG-27) muss einen Nachlassgrund \"Invoice line allowance reason\" (BT-139) oder einen entsprechenden Code \"Invoice line allowance reason code\" (BT-140) aufweisen.");
                                }

                                #endregion
                            }
                        }
                    }
                }
                #endregion

                #region "BR-43_BR-44_Invoice-line-Bedingung"

                if (l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE != null)
                {
                    foreach (cls_BG_28_INVOICE_LINE_CHARGE BG_28_INVOICE_LINE_CHARGE in l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
                    {
                        if (BG_28_INVOICE_LINE_CHARGE != null)
                        {
                            if (BG_28_INVOICE_LINE_CHARGE.p_wurde_analysiert == true)
                            {
                                #region "BR-43_Invoice-line-Bedingung"

                                //BR-43 Jede Abgabe auf der Ebene der Rechnungsposition "INVOICE LINE CHARGES" (BG-28)
                                //muss einen Betrag "Invoice line charge amount" (BT-141) aufweisen.
                                if (string.IsNullOrEmpty(BG_28_INVOICE_LINE_CHARGE.amount) == true)
                                {
                                    // Charges mirror the allowance rules: BR-43 for an empty
                                    // amount, and BR-44 when both the reason and the reason code
                                    // are empty.
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "- " + "BR-43 Jede Abgabe auf der Ebene der Rechnungsposition \"INVOICE LINE CHARGES\" (BG-28) muss einen Betrag \"Invoice line charge amount\" (BT-141) aufweisen.");
                                }

                                #endregion

                                #region "BR-44"

                                //BR-44 Jede Abgabe auf der Ebene der Rechnungsposition "INVOICE LINE CHARGES" (BG-28)
                                //muss einen Abgabegrund "Invoice line charge reason" (BT-144)oder einen entsprechenden Code
                                //"Invoice line charge reason code" (BT-145) aufweisen.
                                if (string.IsNullOrEmpty(BG_28_INVOICE_LINE_CHARGE.reason) == true && string.IsNullOrEmpty(BG_28_INVOICE_LINE_CHARGE.reason_code) == true)
                                {
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                                    pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                        "- " + "BR-44 Jede Abgabe auf der Ebene der Rechnungsposition \"INVOICE LINE CHARGES\" (BG-28) muss einen Abgabegrund \"Invoice line charge reason\" (BT-144) oder einen entsprechenden Code \"Invoice line charge reason code\" (BT-145) aufweisen.");
                                }

                                #endregion
                            }
                        }
                    }
                }
                #endregion

                #region "BR-64_Invoice-line-Bedingung"

                if (l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION != null)
                {
                    if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.identifier) == false)
                    {
                        //BR-64 Im Element "Item standard identifier" (BT-157) muss die Komponente "Scheme Identifier" vorhanden sein.

                        if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.scheme_id) == true)
                        {
                            // BR-64 applies only when the item standard identifier has a value. An
                            // empty scheme id beside it is then reported.
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                            "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                            pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                "- " + "BR-64 Im Element \"Item standard identifier\" (BT-157) muss die Komponente \"Scheme Identifier\" vorhanden sein.");
                        }
                    }
                }
                #endregion

                #region "BR-54_Invoice-line-Bedingung"

                //BR-54 Jede Eigenschaft eines in Rechnung gestellten Postens "ITEM ATTRIBUTES" (BG-32)
                //muss eine Bezeichnung "Item attribute name" (BT-160) und einen Wert "Item attribute value" (BT-161) haben.

                if (l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION != null
                    && l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES != null)
                {
                    // The name and the value are checked separately, so an attribute with both
                    // empty yields two identical message pairs.
                    if (l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count > 0)
                    {
                        foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES BG_32_INVOICE_LINE_ITEM_ATTRIBUTES in l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
                        {
                            if (string.IsNullOrEmpty(BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_name) == true)
                            {
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                   "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                    "- " + "BR-54 Jede Eigenschaft eines in Rechnung gestellten Postens \"ITEM ATTRIBUTES\" (BG-32) muss eine Bezeichnung \"Item attribute name\" (BT-160) und einen Wert \"Item attribute value\" (BT-161) haben.");
                            }

                            if (string.IsNullOrEmpty(BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_value) == true)
                            {
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                   "Pos. " + l_BG_25_INVOICE_LINE.line_identifier.identifier + ": ");
                                pr_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(
                                    "- " + "BR-54 Jede Eigenschaft eines in Rechnung gestellten Postens \"ITEM ATTRIBUTES\" (BG-32) muss eine Bezeichnung \"Item attribute name\" (BT-160) und einen Wert \"Item attribute value\" (BT-161) haben.");
                            }
                        }
                    }
                }

                #endregion

                // True means the rules were checked. Violations go to the shared list only and do
                // not change this value.
                l_bol_return = true;

                j = 0;
            }

            return l_bol_return;
        }

        #endregion
    }
}

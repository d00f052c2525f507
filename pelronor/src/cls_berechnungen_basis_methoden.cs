/*
 * Flattens a parsed invoice into DataTables, recomputes line, tax-category and document totals
 * from them, and compares these figures with the amounts stated in the document, adding German
 * messages to a message list or a log. Most methods check their inputs in a one-pass loop and skip
 * their body when the global flag cls_statics.p_eigenschaften.p_stop is set. The tax-rate list on
 * p_rechnung_02 is shared: positions, allowances, charges and the VAT breakdown add entries to it,
 * and later steps fill and read their fields. Allowances, charges and totals sum the computed net
 * column that p_f_positionen_auswerten fills, so that method must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using System.Timers;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Holds only static methods and no fields. All state the methods read or write lives on the
    /// invoice objects, on the DataTables passed in and returned, and on the global stop flag.
    /// </summary>
    internal class cls_berechnungen_basis_methoden
    {


        /// <summary>
        /// Creates an empty table with the five columns that p_f_abschlage_auslesen and
        /// p_f_zuschlage_auslesen fill: the category code as text, rate and amount as decimal, and
        /// two booleans. The first boolean marks the row as an allowance or charge, and the second
        /// marks it as an allowance. The same layout serves both readers, so one table could hold
        /// both kinds and be split by the allowance column. The method does not check the stop flag
        /// and always returns a new table.
        /// </summary>
        internal static DataTable p_f_zu_bzw_abschlag_tabelle_ertstellen()
        {
            DataTable l_dt_ausgabetabelle_zu_bzw_abschlaege = null;
            List<string> l_liste_spalten;
            l_liste_spalten = null;
            l_liste_spalten = new List<string>();
            l_liste_spalten.Add("vat_category_code");
            l_liste_spalten.Add("vat_rate");
            l_liste_spalten.Add("amount");
            l_liste_spalten.Add("allowance_charge");
            l_liste_spalten.Add("allowance");
            l_dt_ausgabetabelle_zu_bzw_abschlaege = null;
            l_dt_ausgabetabelle_zu_bzw_abschlaege = new DataTable();
            // Every column is first created with the default type, string. The four typed columns
            // are retyped right after.
            foreach (string rpt_text in l_liste_spalten)
            {
                l_dt_ausgabetabelle_zu_bzw_abschlaege.Columns.Add(rpt_text);
            }
            // Retyping works here only because the table has no rows yet. A DataColumn refuses a
            // type change once it holds data, so these lines must stay before any row is added.
            // The decimal type lets filters compare vat_rate numerically.
            l_dt_ausgabetabelle_zu_bzw_abschlaege.Columns["vat_rate"].DataType = typeof(decimal);
            l_dt_ausgabetabelle_zu_bzw_abschlaege.Columns["amount"].DataType = typeof(decimal);
            l_dt_ausgabetabelle_zu_bzw_abschlaege.Columns["allowance_charge"].DataType = typeof(bool);
            l_dt_ausgabetabelle_zu_bzw_abschlaege.Columns["allowance"].DataType = typeof(bool);
            l_liste_spalten = null;
            return l_dt_ausgabetabelle_zu_bzw_abschlaege;
        }

        /// <summary>
        /// Builds the positions table: one row per invoice line, nested sub-lines included, each
        /// tagged with its nesting depth in ebene (0 for top-level lines). It returns null if the
        /// invoice is null or the stop flag is already set. The computed columns
        /// gesamt_netto_der_position_berechnet and mwst_betrag_der_position_berechnet are created
        /// empty here and are filled later by p_f_positionen_auswerten. The summing helpers in this
        /// class read only ebene 0 rows, so sub-lines are listed but not counted twice.
        /// </summary>
        internal static DataTable p_f_alle_positionen_auslesen(cls_BG_00_INVOICE l_BG_00_INVOICE)
        {
            cls_startwerte.p_v_default();
            DataTable l_dt_ausgabetabelle_positionen = null;
            List<string> l_liste_spalten;
            int l_ebene = 0;
            int l_schritt_try = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife_pruefung = 0;
            byte l_schleife = 0;
            l_weiter = 1;
            l_schleife_pruefung = 1;
            // Single-pass guard. l_schleife_pruefung starts equal to l_weiter and is incremented
            // at the end of the body, so the loop runs once, and each break leaves it early at the
            // first failing check. l_schritt numbers the checks, so the error handler can report
            // which one failed.
            while (l_schleife_pruefung == l_weiter)
            {
                l_schritt++;
                if (l_BG_00_INVOICE == null)
                {
                    // A null invoice is reported through cls_stop.p_f_err, whose return value
                    // becomes the global stop flag. The test below then uses that value to decide
                    // whether to abandon the checks.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                // This also breaks when the flag was already set by an earlier call. A stop flag
                // left set from before therefore makes the method return null without doing
                // anything.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            // Setting l_weiter to 0 makes the condition of the main loop false, so the method
            // falls through and returns the still-null table.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_weiter = 0;
            }
            l_schleife = 1;
            // Main body, run once while l_weiter is 1. Incrementing l_schleife at its end ends the
            // loop.
            while (l_schleife == l_weiter)
            {
                l_liste_spalten = null;
                l_liste_spalten = new List<string>();
                l_liste_spalten.Add("ebene");
                l_liste_spalten.Add("line_identifier");
                l_liste_spalten.Add("quantity");
                l_liste_spalten.Add("line_net_amount");
                l_liste_spalten.Add("net_price");
                l_liste_spalten.Add("price_discount");
                l_liste_spalten.Add("bits_price_discount_percent");
                l_liste_spalten.Add("gross_price");
                l_liste_spalten.Add("price_base_quantity");
                l_liste_spalten.Add("item_vat_rate");
                l_liste_spalten.Add("item_vat_category_code");
                l_liste_spalten.Add("price_amount_allowance");
                l_liste_spalten.Add("price_amount_charge");
                l_liste_spalten.Add("gesamt_netto_der_position_berechnet");
                l_liste_spalten.Add("mwst_betrag_der_position_berechnet");
                l_dt_ausgabetabelle_positionen = null;
                l_dt_ausgabetabelle_positionen = new DataTable();
                try
                {
                    l_schritt_try++;
                    foreach (string rpt_text in l_liste_spalten)
                    {
                        // All fifteen columns start as decimal, including ebene, so filters such
                        // as "ebene = 0" compare numbers. The two text columns are switched to
                        // string right after, which works because no row exists yet.
                        l_dt_ausgabetabelle_positionen.Columns.Add(rpt_text).DataType = typeof(decimal);
                    }
                    l_dt_ausgabetabelle_positionen.Columns["line_identifier"].DataType = typeof(string);
                    l_dt_ausgabetabelle_positionen.Columns["item_vat_category_code"].DataType = typeof(string);
                }
                catch (Exception ex)
                {
                    // A failure while defining columns goes to cls_try.p_f_err together with the
                    // try-step counter, and its return value is stored as the stop flag. The line
                    // loop below still runs.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }
                // Top-level lines start at depth 0, and the recursive call raises the depth one
                // step per nesting level. Example: a line with two sub-lines, the second of which
                // has its own sub-line, yields rows with ebene 0, 1, 1, 2 in that order.
                l_ebene = 0;
                foreach (cls_BG_25_INVOICE_LINE l_bg_25 in l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
                {
                    // The table is filled in place, so the returned reference is not needed here.
                    p_f_alle_positionen_auslesen_rekursiv(l_dt_ausgabetabelle_positionen, l_bg_25, l_ebene);
                }
                l_schleife++;
            }
            l_schleife = 0;
            l_liste_spalten = null;
            return l_dt_ausgabetabelle_positionen;
        }

        /// <summary>
        /// Appends one row for the given line and then, depth first, one row for every nested line
        /// under it, so a parent row always comes directly before its sub-lines. The row gets
        /// quantity, prices, price base quantity, VAT rate and category, and the line net amount as
        /// stated, plus the summed line allowances and line charges. It returns the table it was
        /// given, or null when the table or the line is null or the stop flag is set.
        /// </summary>
        internal static DataTable p_f_alle_positionen_auslesen_rekursiv(DataTable l_tabelle, cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, int l_ebene)
        {
            cls_startwerte.p_v_default();
            DataRow l_zeile = null;
            object l_dummy = null;
            decimal l_zuschlag = decimal.Zero;
            decimal l_zuschlag2 = decimal.Zero;
            decimal l_zuschlag_summe = decimal.Zero;
            decimal l_abschlag2 = decimal.Zero;
            decimal l_abschlag_summe = decimal.Zero;
            decimal l_netto_preis_berechnet = decimal.Zero;
            bool l_hochzaehlen = false;
            bool l_abschlag_hochzaehlen = false;
            DataTable l_ergebnis = null;
            int l_schritt_try = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife_pruefung = 0;
            byte l_schleife = 0;
            l_dummy = l_zuschlag_summe;
            l_dummy = l_hochzaehlen;
            l_dummy = l_abschlag_hochzaehlen;
            l_ergebnis = null;
            l_weiter = 1;
            l_schleife_pruefung = 1;
            // Same single-pass guard as in p_f_alle_positionen_auslesen: it checks the table first
            // and then the line, and the first null stops the method.
            while (l_schleife_pruefung == l_weiter)
            {
                l_schritt++;
                if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_BG_25_INVOICE_LINE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_weiter = 0;
            }
            l_schleife = 1;
            while (l_schleife == l_weiter)
            {
                try
                {
                    l_schritt_try++;
                    l_zeile = null;
                    // Rows.Add() with no arguments creates and appends a row whose columns all
                    // start as DBNull, so the row is part of the table before any field is set. If
                    // a later assignment throws, the partly filled row stays in the table.
                    l_zeile = l_tabelle.Rows.Add();
                    // ebene is a decimal column, so the int depth is stored as a decimal value and
                    // compares numerically in later filters.
                    l_zeile["ebene"] = l_ebene;
                    l_zeile["line_identifier"] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
                    l_zeile["quantity"] = l_BG_25_INVOICE_LINE.bits_quantity_dec;
                    // Price details come from the line's BG_29 group as the decimal values the
                    // line object exposes. Nothing here chooses between net and gross price;
                    // p_f_positionen_auswerten makes that choice when it recomputes the line.
                    l_zeile["net_price"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec;
                    l_zeile["price_discount"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec;
                    l_zeile["bits_price_discount_percent"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_percent_dec;
                    l_zeile["gross_price"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec;
                    l_zeile["price_base_quantity"] = l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec;
                    // The rate is rounded to two places, the same precision used when rows are
                    // read back and when tax entries are matched. Exact equality tests between a
                    // row and a tax entry can then succeed.
                    l_zeile["item_vat_rate"] = cls_zahlen.p_f_dec_gerundet(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_item_vat_rate_dec, 2);
                    l_zeile["item_vat_category_code"] = l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code;
                    // This is the line net amount as stated in the document. The recomputed value
                    // goes into gesamt_netto_der_position_berechnet later, and
                    // p_f_positionen_auswerten compares the two.
                    l_zeile["line_net_amount"] = l_BG_25_INVOICE_LINE.bits_line_net_amount_dec;
                    string p_kennung = string.Empty;
                    decimal p_betrag = decimal.Zero;
                    decimal p_menge = decimal.Zero;
                    decimal p_mwst_satz = decimal.Zero;
                    decimal p_abschlag = decimal.Zero;
                    decimal p_zuschlag = decimal.Zero;
                    l_abschlag_summe = decimal.Zero;
                    l_hochzaehlen = false;
                    l_abschlag_hochzaehlen = false;
                    // The amounts of all line allowances are added into one value. Example:
                    // allowances of 2.00 and 0.50 give 2.50, and a line without allowances gives
                    // 0.
                    foreach (cls_BG_27_INVOICE_LINE_ALLOWANCE l_a in l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
                    {
                        p_betrag = decimal.Zero;
                        p_betrag = l_a.bits_amount_dec;
                        p_menge = decimal.Zero;
                        p_menge = l_a.bits_base_amount_dec;
                        p_zuschlag = decimal.Zero;
                        p_zuschlag = l_a.bits_percentage_dec;
                        p_mwst_satz = decimal.Zero;
                        p_mwst_satz = l_a.bits_vat_rate_dec;
                        p_kennung = string.Empty;
                        p_kennung = l_a.vat_category_code;
                        l_hochzaehlen = true;
                        l_abschlag_hochzaehlen = true;
                        l_abschlag_summe += l_a.bits_amount_dec;
                    }
                    // The allowance sum is stored as a positive number and is subtracted later in
                    // the line net formula.
                    l_zeile["price_amount_allowance"] = l_abschlag_summe;
                    p_kennung = string.Empty;
                    p_betrag = decimal.Zero;
                    p_menge = decimal.Zero;
                    p_zuschlag = decimal.Zero;
                    p_mwst_satz = decimal.Zero;
                    l_zuschlag_summe = decimal.Zero;
                    l_hochzaehlen = false;
                    l_abschlag_hochzaehlen = false;
                    // Charges are summed the same way. Their total is added, not subtracted, in
                    // the line net formula.
                    foreach (cls_BG_28_INVOICE_LINE_CHARGE l_c in l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
                    {
                        p_betrag = decimal.Zero;
                        p_betrag = l_c.bits_amount_dec;
                        p_menge = decimal.Zero;
                        p_menge = l_c.bits_base_amount_dec;
                        p_zuschlag = decimal.Zero;
                        p_zuschlag = l_c.bits_percentage_dec;
                        p_mwst_satz = decimal.Zero;
                        p_mwst_satz = l_c.bits_vat_rate_dec;
                        p_kennung = string.Empty;
                        p_kennung = l_c.vat_category_code;
                        l_hochzaehlen = true;
                        l_abschlag_hochzaehlen = false;
                        l_zuschlag_summe += l_c.bits_amount_dec;
                    }
                    l_zeile["price_amount_charge"] = l_zuschlag_summe;
                    // The depth is raised once before the loop, so every direct sub-line gets the
                    // parent depth plus one. The int is passed by value, so the caller's depth for
                    // the next sibling is unaffected.
                    l_ebene++;
                    foreach (cls_BG_25_INVOICE_LINE l_l in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                    {
                        // The recursive call writes into the same table, so its return value is
                        // not needed.
                        p_f_alle_positionen_auslesen_rekursiv(l_tabelle, l_l, l_ebene);
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }
                // The table is returned whether or not the try block threw. The stop flag records
                // a failure.
                l_ergebnis = l_tabelle;
                l_schleife++;
            }
            l_schleife = 0;
            l_zeile = null;
            l_dummy = null;
            return l_ergebnis;
        }

        /// <summary>
        /// Checks and completes the positions table in several passes over the same data. First,
        /// for every row, it fills the recomputed line net amount and its VAT, reports lines whose
        /// stated net amount differs, and marks the invoice as reverse charge when any row has
        /// category AE. Then it registers one tax-rate entry per distinct category and rate.
        /// Finally, for each entry, it stores the summed stated and recomputed net of the top-level
        /// lines and the VAT on that recomputed sum. It returns the positions table it was given,
        /// or null when a check failed.
        /// </summary>
        internal static DataTable p_f_positionen_auswerten(cls_BG_00_INVOICE l_BG_00_INVOICE, DataTable l_dt_positionen, cls_liste_fehlermeldungen l_liste_fehlermeldungen, bool l_schreiben = false)
        {
            cls_startwerte.p_v_default();
            cls_rechnung l_rechnung_02 = null;
            cls_steuersatz l_steuersatz = null;
            DataTable l_dt_postionen_brutto = null;
            DataRow[] l_zeilen = null;
            DataRow l_zeile = null;
            SortedDictionary<int, string> l_dic_meldungen = null;
            string l_format = null;
            string l_line_identifier = null;
            string l_str_meldung = null;
            string l_kathegorie = null;
            decimal l_line_net_amount_ausgelesen = decimal.Zero;
            decimal l_rw_dec2 = decimal.Zero;
            decimal l_rw_dec1 = decimal.Zero;
            decimal l_preis = decimal.Zero;
            decimal l_summe_netto = decimal.Zero;
            decimal l_summe_netto_berechnet = decimal.Zero;
            decimal l_brutto_preis = decimal.Zero;
            decimal l_menge = decimal.Zero;
            decimal l_mwst_summe_1 = decimal.Zero;
            decimal l_p_mwst_satz = decimal.Zero;
            decimal l_line_net_amount = decimal.Zero;
            decimal l_netto_preis = decimal.Zero;
            decimal l_price_amount_allowance = decimal.Zero;
            decimal l_price_amount_charge = decimal.Zero;
            decimal l_item_price_base_quantity = decimal.Zero;
            decimal l_gesamt_netto_berechnet = decimal.Zero;
            int l_zaehler_positionen = 0;
            int l_zaehler = 0;
            int l_anzahl_erkannte_kathegorien = 0;
            int l_zaehler_line_net_amount_unterschied = 0;
            bool l_unterschied_gefunden = false;
            DataTable l_ergebnis = null;
            int l_z = 0;
            int l_z_stz = 0;
            int l_anzahl = 0;
            int l_anzahl_steuersaetze = 0;
            int l_schritt_try = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = null;
            l_weiter = 1;
            l_schleife_pruefung = 1;
            // Single-pass guard over the invoice, the positions table and the message list, in
            // that order. The first null sets the stop flag and ends the checks.
            while (l_schleife_pruefung == l_weiter)
            {
                l_schritt++;
                if (l_BG_00_INVOICE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_positionen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_liste_fehlermeldungen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_weiter = 0;
            }
            l_schleife = 1;
            // Main body, run once when no check failed.
            while (l_schleife == l_weiter)
            {
                // p_rechnung_02 carries the tax-rate list and the invoice structure (XRechnung or
                // ZUGFeRD) that the passes below read and fill.
                l_rechnung_02 = null;
                l_rechnung_02 = l_BG_00_INVOICE.p_rechnung_02;
                // Scratch table holding one copy of the relevant values per position row. The
                // grouping pass further down uses it up by deleting rows until it is empty.
                l_dt_postionen_brutto = null;
                l_dt_postionen_brutto = new DataTable();
                l_dt_postionen_brutto.Columns.Add("line_identifier");
                l_dt_postionen_brutto.Columns.Add("item_vat_category_code");
                l_dt_postionen_brutto.Columns.Add("item_vat_rate").DataType = typeof(decimal);
                l_dt_postionen_brutto.Columns.Add("net_price").DataType = typeof(decimal);
                l_dt_postionen_brutto.Columns.Add("gross_price").DataType = typeof(decimal);
                l_dt_postionen_brutto.Columns.Add("price_base_quantity").DataType = typeof(decimal);
                l_dt_postionen_brutto.Columns.Add("quantity").DataType = typeof(decimal);
                l_dt_postionen_brutto.Columns.Add("line_net_amount").DataType = typeof(decimal);
                l_dt_postionen_brutto.Columns.Add("price_amount_allowance").DataType = typeof(decimal);
                l_dt_postionen_brutto.Columns.Add("price_amount_charge").DataType = typeof(decimal);
                // The reverse-charge flag is reset before the scan, so it ends true only if a row
                // in this pass has category AE. p_f_totals_berechnen sets the total VAT to zero
                // when the flag is true.
                l_BG_00_INVOICE.p_rechnung_02.p_ist_reverse_charge = false;
                l_anzahl_erkannte_kathegorien = 0;
                l_unterschied_gefunden = false;
                l_zaehler_line_net_amount_unterschied = 0;
                try
                {
                    l_schritt_try++;
                    l_anzahl = 0;
                    l_anzahl = l_dt_positionen.Rows.Count;
                    // Walks every row by index, sub-lines included. Only the later sums restrict
                    // themselves to ebene 0.
                    for (l_z = 0; l_z < l_anzahl; l_z++)
                    {
                        l_zeile = null;
                        l_zeile = l_dt_positionen.Rows[l_z];
                        l_line_identifier = string.Empty;
                        l_line_identifier = Convert.ToString(l_zeile["line_identifier"]);
                        l_kathegorie = string.Empty;
                        l_kathegorie = Convert.ToString(l_zeile["item_vat_category_code"]);
                        // The category code is compared as text with the name of the AE member of
                        // the ZUGFeRD library's TaxCategoryCodes enum. Only the exact string "AE"
                        // counts; a lower-case or padded code does not.
                        if (l_kathegorie == Enum.GetName(typeof(s2industries.ZUGFeRD.TaxCategoryCodes), s2industries.ZUGFeRD.TaxCategoryCodes.AE))
                        {
                            l_BG_00_INVOICE.p_rechnung_02.p_ist_reverse_charge = true;
                            // AE rows are counted so that, after the loop, a mix of AE and other
                            // categories can be reported.
                            l_anzahl_erkannte_kathegorien++;
                        }
                        l_p_mwst_satz = decimal.Zero;
                        l_p_mwst_satz = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["item_vat_rate"], 2);
                        l_netto_preis = decimal.Zero;
                        l_netto_preis = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["net_price"], -1);
                        l_brutto_preis = decimal.Zero;
                        l_brutto_preis = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["gross_price"], -1);
                        l_menge = decimal.Zero;
                        l_menge = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["quantity"], -1);
                        l_line_net_amount = decimal.Zero;
                        l_line_net_amount = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["line_net_amount"], 2);
                        l_price_amount_allowance = decimal.Zero;
                        l_price_amount_allowance = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["price_amount_allowance"], 2);
                        l_price_amount_charge = decimal.Zero;
                        l_price_amount_charge = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["price_amount_charge"], 2);
                        l_item_price_base_quantity = decimal.Zero;
                        l_item_price_base_quantity = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["price_base_quantity"], -1);
                        // A missing or zero price base quantity becomes 1. This means price per
                        // single unit, and it keeps the divisions below from dividing by zero.
                        if (l_item_price_base_quantity == decimal.Zero)
                        {
                            l_item_price_base_quantity = decimal.One;
                        }
                        // When the base quantity equals the quantity, ZUGFeRD invoices have it
                        // reset to 1, so the price is multiplied by the full quantity. XRechnung
                        // invoices and other structures keep the value. Example: price 4, base
                        // quantity 5 and quantity 5 give 4 / 5 * 5 = 4 under XRechnung, but 4 / 1
                        // * 5 = 20 under ZUGFeRD.
                        if (l_item_price_base_quantity == l_menge)
                        {
                            if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                            {
                                cls_meldungen.p_v_todo();
                            }
                            else if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                            {
                                l_item_price_base_quantity = decimal.One;
                            }
                        }
                        // Values are added by position, so their order must match the column order
                        // defined above: identifier, category, rate, net price, gross price, base
                        // quantity, quantity, line net amount, allowance, charge.
                        l_dt_postionen_brutto.Rows.Add(l_line_identifier,
                                                       l_kathegorie
                                                       , l_p_mwst_satz
                                                       , l_netto_preis
                                                       , l_brutto_preis
                                                       , l_item_price_base_quantity
                                                       , l_menge
                                                       , l_line_net_amount
                                                       , l_price_amount_allowance
                                                       , l_price_amount_charge);

                        // The net price is used when it is non-zero, otherwise the gross price. If
                        // both are zero, the line computes to its charges minus its allowances
                        // only.
                        l_preis = decimal.Zero;
                        if (l_netto_preis != decimal.Zero)
                        {
                            l_preis = l_netto_preis;
                        }
                        else if (l_brutto_preis != decimal.Zero)
                        {
                            l_preis = l_brutto_preis;
                        }
                        l_gesamt_netto_berechnet = decimal.Zero;
                        // Line net = price / base quantity * quantity - line allowances + line
                        // charges, kept unrounded in the row. Example: price 10, base quantity 1,
                        // quantity 3, allowances 2 and charges 0.40 give 30 - 2 + 0.40 = 28.40.
                        // With a base quantity: price 25 per 100 units and quantity 40 give 10.
                        l_gesamt_netto_berechnet = l_preis / l_item_price_base_quantity * l_menge - l_price_amount_allowance + l_price_amount_charge;
                        l_zeile["gesamt_netto_der_position_berechnet"] = l_gesamt_netto_berechnet;

                        l_mwst_summe_1 = decimal.Zero;
                        l_mwst_summe_1 = l_gesamt_netto_berechnet;
                        // Line VAT = recomputed net / 100 * rate, rounded to two places and stored
                        // per row. p_f_kontrolle_fuer_neu_neu_von later adds up these per-line
                        // values. Example: 28.40 at 19 % gives 5.396, stored as 5.40.
                        l_mwst_summe_1 = l_mwst_summe_1 / 100 * l_p_mwst_satz;
                        l_mwst_summe_1 = cls_zahlen.p_f_dec_gerundet(l_mwst_summe_1, 2);
                        l_zeile["mwst_betrag_der_position_berechnet"] = l_mwst_summe_1;
                        // Lines with quantity zero skip the comparison with the stated net amount.
                        if (l_menge != decimal.Zero)
                        {
                            l_line_net_amount = decimal.Zero;
                            l_line_net_amount = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["line_net_amount"], 2);
                            l_rw_dec2 = decimal.Zero;
                            // Same formula as above, but rounded to two places so it can be
                            // compared exactly with the stated amount, which was also read with
                            // two places.
                            l_rw_dec2 = l_preis / l_item_price_base_quantity * l_menge - l_price_amount_allowance + l_price_amount_charge;
                            l_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_rw_dec2, 2);
                            l_rw_dec1 = decimal.Zero;
                            // The difference is stated minus recomputed. Any non-zero value, even
                            // one cent, adds a message with the line identifier, both amounts and
                            // the absolute difference.
                            l_rw_dec1 = l_line_net_amount - l_rw_dec2;
                            if (l_rw_dec1 != decimal.Zero)
                            {
                                l_format = string.Empty;
                                l_format = "Pos {0} - \"Netto Gesamtpreis\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                                l_str_meldung = string.Empty;
                                l_str_meldung = cls_texte.p_f_format_4_parameter(l_format, l_line_identifier, l_rw_dec2, l_line_net_amount, Math.Abs(l_rw_dec1));
                                l_liste_fehlermeldungen.Add(l_str_meldung);
                                // If the difference equals exactly the line VAT, the stated amount
                                // is taken to be a gross figure. Example: a recomputed net of
                                // 100.00 at 19 % gives VAT 19.00, and a stated amount of 119.00
                                // differs by 19.00, so the line is counted. A stated amount below
                                // the computed one gives a negative difference, which never equals
                                // a positive VAT.
                                if (l_rw_dec1 == l_mwst_summe_1)
                                {
                                    l_unterschied_gefunden = true;
                                    l_zaehler_line_net_amount_unterschied++;
                                }
                            }
                        }
                    }
                    l_z = 0;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }
                // One summary message is added after the loop. If every row of the table,
                // sub-lines included, matched the VAT pattern, the whole list is said to hold
                // gross prices; otherwise only part of it.
                if (l_unterschied_gefunden)
                {
                    l_str_meldung = string.Empty;
                    l_str_meldung += Environment.NewLine;
                    if (l_zaehler_line_net_amount_unterschied == l_dt_positionen.Rows.Count)
                    {
                        l_str_meldung += "Die Liste der Positionen enthält vermutlich die Bruttopreise der Artikel." + Environment.NewLine;
                        l_str_meldung += "Der Differenzbetrag entspricht dem Betrag der MwSt." + Environment.NewLine;
                    }
                    else
                    {
                        l_str_meldung += "Die Liste der Positionen enthält vermutlich teilweise Bruttopreise der Artikel." + Environment.NewLine;
                        l_str_meldung += "Teilweise entspricht der Differenzbetrag dem Betrag der MwSt." + Environment.NewLine;
                    }
                    l_liste_fehlermeldungen.Add(l_str_meldung);
                }

                // A reverse-charge invoice must use AE on every row. If the AE count is lower than
                // the row count, a message is added. l_anzahl still holds the row count of the
                // first pass here, because it is overwritten only in the grouping pass below.
                if (l_BG_00_INVOICE.p_rechnung_02.p_ist_reverse_charge)
                {
                    if (l_anzahl_erkannte_kathegorien != l_anzahl)
                    {
                        l_str_meldung = string.Empty;
                        l_str_meldung += "Es wurden unterschiedliche Steuerkathegorien festgestellt." + Environment.NewLine;
                        l_str_meldung += "Wenn eine Position mit der Steuerkathegorie \"AE\"" + Environment.NewLine;
                        l_str_meldung += "bzw \"Reverse Charge\" angegeben wurde, müssen alle Positionen" + Environment.NewLine;
                        l_str_meldung += "mit \"Reverse Charge\" angegeben werden." + Environment.NewLine;
                        l_liste_fehlermeldungen.Add(l_str_meldung);
                    }
                }

                l_dic_meldungen = null;
                l_dic_meldungen = new SortedDictionary<int, string>();
                try
                {
                    l_schritt_try++;
                    // Groups the scratch rows by category and rate. Each pass takes the first
                    // remaining row, selects all rows with the same pair, registers that pair in
                    // the tax-rate list through p_f_add, and then removes the selected rows.
                    // Example: rows (S, 19), (S, 7), (S, 19) lead to two passes, which register
                    // S/19 and then S/7. Rows are removed only after p_f_add has returned an
                    // entry.
                    while (l_dt_postionen_brutto.Rows.Count > 0)
                    {
                        l_kathegorie = string.Empty;
                        l_kathegorie = Convert.ToString(l_dt_postionen_brutto.Rows[0]["item_vat_category_code"]);
                        l_p_mwst_satz = decimal.Zero;
                        l_p_mwst_satz = cls_zahlen.p_f_convert_to_decimal_v1(l_dt_postionen_brutto.Rows[0]["item_vat_rate"], 2);
                        l_zeilen = null;
                        l_zeilen = cls_datatable.p_f_select(l_dt_postionen_brutto,
                                                 "item_vat_category_code",
                                                 "item_vat_rate",
                                                 l_kathegorie,
                                                 l_p_mwst_satz);
                        l_anzahl = 0;
                        l_anzahl = l_zeilen.Length;
                        if (l_anzahl == 0)
                        {
                            continue;
                        }
                        l_steuersatz = null;
                        // Positions register their pair with a zero amount and both flags false.
                        // The allowance reader passes true and true, and the charge reader passes
                        // true and false.
                        l_steuersatz = l_rechnung_02.p_liste_steuersaetze.p_f_add(l_kathegorie, l_p_mwst_satz, decimal.Zero, false, false);
                        if (l_steuersatz == null)
                        {
                            continue;
                        }
                        for (l_z = 0; l_z < l_anzahl; l_z++)
                        {
                            // The array from the select is separate from the table, so removing
                            // its rows from the table does not shift the loop index.
                            l_dt_postionen_brutto.Rows.Remove(l_zeilen[l_z]);
                        }
                        l_z = 0;
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }

                try
                {
                    l_schritt_try++;
                    l_zaehler_positionen = 0;
                    l_zaehler = 0;
                    l_anzahl_steuersaetze = 0;
                    // Second grouping, this time per registered tax entry. An entry with no
                    // matching top-level rows is skipped and keeps its previous net values.
                    l_anzahl_steuersaetze = l_rechnung_02.p_liste_steuersaetze.Count;
                    for (l_z_stz = 0; l_z_stz < l_anzahl_steuersaetze; l_z_stz++)
                    {
                        l_steuersatz = null;
                        l_steuersatz = l_rechnung_02.p_liste_steuersaetze[l_z_stz];
                        l_zaehler++;
                        l_zeilen = null;
                        // Only top-level rows (ebene 0) with the entry's category and rate are
                        // taken, so nested sub-lines do not add to the category sums.
                        l_zeilen = cls_datatable.p_f_select(l_dt_positionen,
                                                 "ebene",
                                                 "item_vat_category_code",
                                                 "item_vat_rate",
                                                 0,
                                                 l_steuersatz.p_tax_category_code_string,
                                                 l_steuersatz.p_mwst_satz);
                        l_anzahl = 0;
                        l_anzahl = l_zeilen.Length;
                        if (l_anzahl == 0)
                        {
                            continue;
                        }
                        l_summe_netto = decimal.Zero;
                        l_summe_netto_berechnet = decimal.Zero;
                        for (l_z = 0; l_z < l_anzahl; l_z++)
                        {
                            l_zeile = null;
                            l_zeile = l_zeilen[l_z];
                            // Counts the matched top-level rows across all entries. The count is
                            // checked against the invoice's top-level line count after the loop.
                            l_zaehler_positionen++;
                            l_preis = decimal.Zero;
                            // Price, base quantity and the ZUGFeRD adjustment are derived exactly
                            // as in the first pass, so the per-line values summed here match those
                            // written to the rows.
                            if (cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["net_price"], -1) != decimal.Zero)
                            {
                                l_preis = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["net_price"], -1);
                            }
                            else if (cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["gross_price"], -1) != decimal.Zero)
                            {
                                l_preis = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["gross_price"], -1);
                            }

                            l_menge = decimal.Zero;
                            l_menge = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["quantity"], -1);
                            l_price_amount_allowance = decimal.Zero;
                            l_price_amount_allowance = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["price_amount_allowance"], 2);
                            l_price_amount_charge = decimal.Zero;
                            l_price_amount_charge = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["price_amount_charge"], 2);

                            l_item_price_base_quantity = decimal.Zero;
                            l_item_price_base_quantity = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["price_base_quantity"], -1);
                            if (l_item_price_base_quantity == decimal.Zero)
                            {
                                l_item_price_base_quantity = decimal.One;
                            }
                            if (l_item_price_base_quantity == l_menge)
                            {
                                if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                                {

                                }
                                else if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                                {
                                    l_item_price_base_quantity = decimal.One;
                                }
                            }

                            // Stated line net amounts are added as read; recomputed ones are added
                            // after each line is rounded to two places. Example: lines recomputed
                            // as 10.004 and 5.004 add up to 10.00 + 5.00 = 15.00, not 15.01.
                            l_line_net_amount_ausgelesen = decimal.Zero;
                            l_line_net_amount_ausgelesen = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["line_net_amount"], 2);
                            l_summe_netto += l_line_net_amount_ausgelesen;
                            l_rw_dec2 = decimal.Zero;
                            l_rw_dec2 = l_preis / l_item_price_base_quantity * l_menge - l_price_amount_allowance + l_price_amount_charge;
                            l_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_rw_dec2, 2);
                            l_summe_netto_berechnet += l_rw_dec2;
                        }
                        l_z = 0;
                        l_rw_dec1 = decimal.Zero;
                        // A difference between the two category sums is only logged through
                        // cls_loggen; it is not added to the message list.
                        l_rw_dec1 = l_summe_netto_berechnet - l_summe_netto;
                        if (l_rw_dec1 != decimal.Zero)
                        {
                            l_format = string.Empty;
                            l_format = "\"Netto Gesamtpreis\" aller Positionen berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                            l_str_meldung = string.Empty;
                            l_str_meldung = cls_texte.p_f_format_4_parameter(l_format, l_line_identifier, l_summe_netto_berechnet, l_summe_netto, Math.Abs(l_rw_dec1));
                            cls_loggen.p_f_meldung_loggen(l_str_meldung);
                        }

                        // Both sums are stored on the entry.
                        // p_f_steuersaetze_korrigieren_mit_zu_und_abschlagen builds the category's
                        // taxable amount and VAT from the recomputed one.
                        l_steuersatz.p_gesamt_netto_summe_der_positionen_ausgelesen = decimal.Zero;
                        l_steuersatz.p_gesamt_netto_summe_der_positionen_ausgelesen = l_summe_netto;
                        l_steuersatz.p_gesamt_netto_summe_der_positionen_berechnet = decimal.Zero;
                        l_steuersatz.p_gesamt_netto_summe_der_positionen_berechnet = l_summe_netto_berechnet;
                        l_rw_dec2 = decimal.Zero;
                        // Category VAT is computed once on the summed net and then rounded, which
                        // can differ by cents from the sum of the rounded per-line VAT in the
                        // rows. Example: three lines of 0.08 at 19 % give 0.02 each per line, 0.06
                        // in total, but 0.24 * 19 % = 0.0456 is stored as 0.05.
                        l_rw_dec2 = l_summe_netto_berechnet / 100 * l_steuersatz.p_mwst_satz;
                        l_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_rw_dec2, 2);
                        l_steuersatz.p_mwst_betrag_der_positionen_berechnet = decimal.Zero;
                        l_steuersatz.p_mwst_betrag_der_positionen_berechnet = l_rw_dec2;
                    }
                    l_z_stz = 0;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }

                // l_zaehler counts every entry the loop visited, skipped ones included, so it
                // falls short of the list size only when the loop was left by an exception.
                // p_v_erreicht and an error-log entry then flag it.
                if (l_zaehler != l_rechnung_02.p_liste_steuersaetze.Count)
                {
                    cls_meldungen.p_v_erreicht();
                    cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_positionen_auswerten)
                                                         + " - es wurden nicht alle Steuersätze analysiert."
                                                         , true);
                }
                // Compares matched top-level rows with the invoice's top-level lines. A line whose
                // category and rate pair has no entry, or matches more than one entry, makes the
                // counts differ.
                if (l_zaehler_positionen != l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count)
                {
                    cls_meldungen.p_v_erreicht();
                    cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_positionen_auswerten)
                                                         + " - die Anzahl der analysierten Positionen stimmt nicht."
                                                         , true);
                }
                // The positions table is returned, now with the two computed columns filled.
                l_ergebnis = l_dt_positionen;
                l_schleife++;
            }
            l_schleife = 0;
            // Only the scratch table is disposed. The positions table returned to the caller stays
            // intact.
            l_dt_postionen_brutto = cls_dispose.p_f_dispose_datatable(l_dt_postionen_brutto);
            l_steuersatz = null;
            l_dt_postionen_brutto = null;
            l_zeilen = null;
            l_zeile = null;
            l_dic_meldungen = null;
            return l_ergebnis;
        }

        /// <summary>
        /// Reads every document-level allowance into a row of the given table and registers its
        /// category and rate in the tax-rate list. If the allowance is a percentage of a base that
        /// is flagged as the sum of the positions, the base is recomputed from the positions table
        /// and the amount follows from it. Otherwise the stated amount is taken, rounded to two
        /// places. Where the result differs from the allowance's own values, its base_amount or
        /// amount text is overwritten, so this method changes the invoice. Returns the filled
        /// table, or null after a failed check.
        /// </summary>
        internal static DataTable p_f_abschlage_auslesen(cls_BG_00_INVOICE l_BG_00_INVOICE, DataTable l_dt_abschlaege, DataTable l_dt_positionen)
        {
            cls_startwerte.p_v_default();
            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_ab = null;
            cls_rechnung l_rechnung_02 = null;
            cls_steuersatz l_steuersatz = null;
            DataRow l_zeile_abschlag = null;
            int p_länge = 0;
            decimal l_p_steuer_satz = decimal.Zero;
            decimal p_rw_dec1 = decimal.Zero;
            decimal p_rw_dec2 = decimal.Zero;
            bool tt = false;
            DataTable l_ergebnis = null;
            int l_zaehler = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = null;
            l_schleife = 1;
            l_schleife_pruefung = 1;
            // Single-pass guard as in the other methods, but l_schleife itself serves as the run
            // flag. It is set to 0 after a failed check, so the body below is skipped.
            while (l_schleife_pruefung == l_schleife)
            {
                l_schritt++;
                if (l_BG_00_INVOICE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_abschlaege == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_positionen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife = 0;
            }
            while (l_schleife == 1)
            {

                l_rechnung_02 = null;
                l_rechnung_02 = l_BG_00_INVOICE.p_rechnung_02;


                p_länge = 0;
                // The list count is taken once. The loop below only reads and updates list items;
                // it never adds or removes any.
                p_länge = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;

                for (int i = 0; i < p_länge; i++)
                {
                    l_BG_ab = null;
                    l_BG_ab = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES[i];
                    l_zeile_abschlag = null;
                    // NewRow creates a detached row with the table's columns. The row joins the
                    // table only when Rows.Add is called after all its fields are set.
                    l_zeile_abschlag = l_dt_abschlaege.NewRow();

                    tt = false;
                    tt = Convert.ToBoolean(l_BG_ab.bits_prozent_grundbetrag_ist_positionssumme);
                    l_p_steuer_satz = decimal.Zero;
                    // The rate is rounded to two places so that it matches the rates stored by the
                    // positions pass and held in the tax list.
                    l_p_steuer_satz = cls_zahlen.p_f_convert_to_decimal_v1(l_BG_ab.bits_vat_rate_dec, 2);
                    p_rw_dec1 = decimal.Zero;
                    // The recomputation needs all three: a non-zero percentage, a non-zero stated
                    // base, and the flag that the base is the positions total. A zero base in the
                    // document therefore keeps the stated amount even when the flag is set.
                    if ((l_BG_ab.bits_percentage_dec != decimal.Zero)
                        && (l_BG_ab.bits_base_amount_dec != decimal.Zero)
                        && (tt == true))
                    {
                        p_rw_dec2 = decimal.Zero;
                        // Base = sum of the recomputed net of top-level rows with this rate,
                        // across all categories. It reads gesamt_netto_der_position_berechnet, so
                        // p_f_positionen_auswerten must already have run on the same table.
                        p_rw_dec2 = p_f_netto_summe_alle_positionen_berechnen(l_dt_positionen, l_p_steuer_satz);
                        if (p_rw_dec2 != l_BG_ab.bits_base_amount_dec)
                        {
                            // When the recomputed base differs from the stated one, it is written
                            // back as text with a decimal point.
                            l_BG_ab.base_amount = cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt(p_rw_dec2);
                        }
                        p_rw_dec2 = decimal.Zero;
                        // Amount = base / 100 * percentage, rounded to two places. Example: base
                        // 200.00 and 3 % give 6.00; base 333.33 and 1.5 % give 4.99995, stored as
                        // 5.00.
                        p_rw_dec2 = l_BG_ab.bits_base_amount_dec / 100 * l_BG_ab.bits_percentage_dec;
                        p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(p_rw_dec2, 2);
                    }
                    else
                    {
                        // Without a usable percentage, the stated amount is taken and read with
                        // two places.
                        p_rw_dec1 = cls_zahlen.p_f_convert_to_decimal_v1(l_BG_ab.bits_amount_dec, 2);
                    }
                    // The amount text is replaced only when the value worked out above differs
                    // from the allowance's decimal amount.
                    if (p_rw_dec1 != l_BG_ab.bits_amount_dec)
                    {
                        l_BG_ab.amount = cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt(p_rw_dec1);
                    }
                    l_zeile_abschlag["vat_category_code"] = l_BG_ab.vat_category_code;
                    l_zeile_abschlag["vat_rate"] = l_p_steuer_satz;
                    l_zeile_abschlag["amount"] = p_rw_dec1;
                    // Both flags are set to true, which marks the row as an allowance. The charge
                    // reader writes the same columns with allowance set to false.
                    l_zeile_abschlag["allowance_charge"] = true;
                    l_zeile_abschlag["allowance"] = true;
                    l_dt_abschlaege.Rows.Add(l_zeile_abschlag);
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = p_rw_dec1 / 100 * l_p_steuer_satz;
                    p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(p_rw_dec2, 2);
                    l_steuersatz = null;
                    // Registers the allowance's category and rate with both flags true. The charge
                    // reader passes true and false, and the positions pass false and false.
                    l_steuersatz = l_rechnung_02.p_liste_steuersaetze.p_f_add(l_BG_ab.vat_category_code, l_p_steuer_satz, decimal.Zero, true, true);
                }
                l_zaehler = 0;
                l_ergebnis = l_dt_abschlaege;
                l_schleife++;
            }
            l_schleife = 0;
            l_BG_ab = null;
            l_steuersatz = null;
            l_dt_abschlaege = null;
            l_zeile_abschlag = null;
            return l_ergebnis;
        }

        /// <summary>
        /// Counterpart of p_f_abschlage_auslesen for document-level charges. It uses the same base
        /// and amount recomputation, the same write-back to the charge object and the same table
        /// layout, but sets the allowance column to false and calls p_f_add with the flags true and
        /// false.
        /// </summary>
        internal static DataTable p_f_zuschlage_auslesen(cls_BG_00_INVOICE l_BG_00_INVOICE, DataTable l_dt_zuschlaege, DataTable l_dt_positionen)
        {
            cls_startwerte.p_v_default();
            cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_zu = null;
            cls_rechnung l_rechnung_02 = null;
            cls_steuersatz l_steuersatz = null;
            DataRow p_str_zeile = null;
            int p_länge = 0;
            decimal l_p_steuer_satz = decimal.Zero;
            decimal p_rw_dec1 = decimal.Zero;
            decimal p_rw_dec2 = decimal.Zero;
            bool tt = false;
            DataTable l_ergebnis = null;
            int l_zaehler = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = null;
            l_schleife = 1;
            l_schleife_pruefung = 1;
            while (l_schleife_pruefung == l_schleife)
            {
                l_schritt++;
                if (l_BG_00_INVOICE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_zuschlaege == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_positionen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife = 0;
            }
            while (l_schleife == 1)
            {

                l_rechnung_02 = null;
                l_rechnung_02 = l_BG_00_INVOICE.p_rechnung_02;

                p_länge = 0;
                p_länge = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;

                for (int i = 0; i < p_länge; i++)
                {
                    l_BG_zu = null;
                    l_BG_zu = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES[i];
                    p_str_zeile = null;
                    p_str_zeile = l_dt_zuschlaege.NewRow();

                    tt = false;
                    tt = Convert.ToBoolean(l_BG_zu.bits_prozent_grundbetrag_ist_positionssumme);
                    l_p_steuer_satz = decimal.Zero;
                    l_p_steuer_satz = cls_zahlen.p_f_convert_to_decimal_v1(l_BG_zu.bits_vat_rate_dec, 2);
                    p_rw_dec1 = decimal.Zero;
                    // The same three conditions apply as for allowances: a non-zero percentage, a
                    // non-zero stated base, and the flag that the base is the positions total.
                    if ((l_BG_zu.bits_percentage_dec != decimal.Zero)
                        && (l_BG_zu.bits_base_amount_dec != decimal.Zero)
                        && (tt == true))
                    {
                        p_rw_dec2 = decimal.Zero;
                        // Depends on the computed net column of the positions table, as in the
                        // allowance reader. Example: top-level rows at 19 % with computed nets of
                        // 40.00 and 60.00 give a base of 100.00, and a 2 % charge on it is 2.00.
                        p_rw_dec2 = p_f_netto_summe_alle_positionen_berechnen(l_dt_positionen, l_p_steuer_satz);
                        if (p_rw_dec2 != l_BG_zu.bits_base_amount_dec)
                        {
                            l_BG_zu.base_amount = cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt(p_rw_dec2);
                        }
                        p_rw_dec2 = decimal.Zero;
                        p_rw_dec2 = l_BG_zu.bits_base_amount_dec / 100 * l_BG_zu.bits_percentage_dec;
                        p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(p_rw_dec2, 2);
                    }
                    else
                    {
                        p_rw_dec1 = cls_zahlen.p_f_convert_to_decimal_v1(l_BG_zu.bits_amount_dec, 2);
                    }
                    if (p_rw_dec1 != l_BG_zu.bits_amount_dec)
                    {
                        // When the two-place result differs from the charge's decimal amount, the
                        // charge's amount text is overwritten with it.
                        l_BG_zu.amount = cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt(p_rw_dec1);
                    }
                    p_str_zeile["vat_category_code"] = l_BG_zu.vat_category_code;
                    p_str_zeile["vat_rate"] = l_p_steuer_satz;
                    p_str_zeile["amount"] = p_rw_dec1;
                    p_str_zeile["allowance_charge"] = true;
                    // allowance set to false marks the row as a charge, while allowance_charge
                    // stays true as for allowances.
                    p_str_zeile["allowance"] = false;
                    l_dt_zuschlaege.Rows.Add(p_str_zeile);
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = p_rw_dec1 / 100 * l_p_steuer_satz;
                    p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(p_rw_dec2, 2);
                    l_steuersatz = null;
                    // Registers the charge's category and rate with the first flag true and the
                    // second false, which tells it apart from allowances and positions in the tax
                    // list.
                    l_steuersatz = l_rechnung_02.p_liste_steuersaetze.p_f_add(l_BG_zu.vat_category_code, l_p_steuer_satz, decimal.Zero, true, false);
                }
                l_zaehler = 0;
                l_ergebnis = l_dt_zuschlaege;
                l_schleife++;
            }
            l_schleife = 0;
            l_dt_zuschlaege = cls_dispose.p_f_dispose_datatable(l_dt_zuschlaege);
            l_BG_zu = null;
            l_steuersatz = null;
            l_dt_zuschlaege = null;
            p_str_zeile = null;
            return l_ergebnis;
        }

        /// <summary>
        /// Reads the document's VAT breakdown into a table, one row per tax sub-total in every
        /// BG_23 group, and aligns it with the tax-rate list. A sub-total whose category id and
        /// percent text match an existing entry attaches itself and its rounded taxable and tax
        /// amounts to that entry. Otherwise a new entry is built from id, percent and taxable
        /// amount and appended. Returns the table, or null after a failed check.
        /// </summary>
        internal static DataTable p_f_vat_breakdown_auslesen(cls_BG_00_INVOICE l_BG_00_INVOICE)
        {
            cls_startwerte.p_v_default();
            cls_steuersatz l_steuersatz = null;
            DataTable p_funk_datatable = null;
            DataRow p_funk_datarow = null;
            List<string> p_liste_funk_string = null;
            DataTable l_funk_rw = null;
            int l_schritt_try = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife_pruefung = 0;
            byte l_schleife = 0;
            l_funk_rw = null;
            l_weiter = 1;
            l_schleife_pruefung = 1;
            // Single-pass guard with the invoice as its only check.
            while (l_schleife_pruefung == l_weiter)
            {
                l_schritt++;
                if (l_BG_00_INVOICE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_weiter = 0;
            }
            l_schleife = 1;
            while (l_schleife == l_weiter)
            {
                // ebene and id stay text columns. The three numeric ones are retyped to decimal
                // while the table is still empty.
                p_liste_funk_string = null;
                p_liste_funk_string = new List<string>();
                p_liste_funk_string.Add("ebene");
                p_liste_funk_string.Add("id");
                p_liste_funk_string.Add("percent");
                p_liste_funk_string.Add("category_taxable_amount");
                p_liste_funk_string.Add("category_tax_amount");
                p_funk_datatable = null;
                p_funk_datatable = new DataTable();
                foreach (string rpt_text in p_liste_funk_string)
                {
                    p_funk_datatable.Columns.Add(rpt_text);
                }
                p_funk_datatable.Columns["percent"].DataType = typeof(decimal);
                p_funk_datatable.Columns["category_taxable_amount"].DataType = typeof(decimal);
                p_funk_datatable.Columns["category_tax_amount"].DataType = typeof(decimal);
                try
                {
                    l_schritt_try++;
                    foreach (cls_BG_23_VAT_BREAKDOWN l_BG_23 in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
                    {
                        foreach (cls_BG_99_TAX_SUB_TOTAL l_BG_99 in l_BG_23.p_liste_TAX_SUB_TOTALS)
                        {
                            p_funk_datarow = null;
                            p_funk_datarow = p_funk_datatable.NewRow();
                            // ebene is always 1 for breakdown rows.
                            p_funk_datarow["ebene"] = 1;
                            p_funk_datarow["id"] = l_BG_99.CLASSIFIED_TAX_CATEGORY.id;
                            p_funk_datarow["percent"] = l_BG_99.CLASSIFIED_TAX_CATEGORY.bits_percent_dec;
                            p_funk_datarow["category_taxable_amount"] = l_BG_99.bits_category_taxable_amount_dec;
                            p_funk_datarow["category_tax_amount"] = l_BG_99.bits_category_tax_amount_dec;
                            p_funk_datatable.Rows.Add(p_funk_datarow);
                            l_steuersatz = null;
                            // The lookup uses the category id and the percent text from the
                            // sub-total, which are the same pair the new entry would be built
                            // from.
                            l_steuersatz = l_BG_00_INVOICE.p_rechnung_02.p_liste_steuersaetze.p_f_steuersatz(l_BG_99.CLASSIFIED_TAX_CATEGORY.id,
                                                                       l_BG_99.CLASSIFIED_TAX_CATEGORY.percent,
                                                                       string.Empty);
                            // When no entry exists yet for this pair, the constructor gets the raw
                            // text values, the sub-total is attached, and the entry is appended.
                            // Later loops over the list therefore also visit rates that appear
                            // only in the breakdown.
                            if (l_steuersatz == null)
                            {
                                l_steuersatz = new cls_steuersatz(l_BG_99.CLASSIFIED_TAX_CATEGORY.id,
                                                                       l_BG_99.CLASSIFIED_TAX_CATEGORY.percent,
                                                                       l_BG_99.category_taxable_amount);
                                l_steuersatz.p_BG_99_TAX_SUB_TOTAL = l_BG_99;
                                l_BG_00_INVOICE.p_rechnung_02.p_liste_steuersaetze.Add(l_steuersatz);
                            }
                            else
                            {
                                // For an existing entry, the sub-total replaces any earlier one,
                                // and the read taxable and tax amounts are stored rounded to two
                                // places. If two sub-totals share a pair, the last one wins here,
                                // whereas p_f_steuersaetze_korrigieren_mit_vat_breakdown sums
                                // them.
                                l_steuersatz.p_BG_99_TAX_SUB_TOTAL = l_BG_99;
                                l_steuersatz.p_category_taxable_amount_aus_vat_breakdown_ausgelesen = cls_zahlen.p_f_dec_gerundet(l_BG_99.bits_category_taxable_amount_dec, 2);
                                l_steuersatz.p_category_tax_amount_ausgelesen = cls_zahlen.p_f_dec_gerundet(l_BG_99.bits_category_tax_amount_dec, 2);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }
                // The filled breakdown table is the return value.
                l_funk_rw = p_funk_datatable;
                l_schleife++;
            }
            l_schleife = 0;
            p_funk_datatable = cls_dispose.p_f_dispose_datatable(p_funk_datatable);
            l_steuersatz = null;
            p_funk_datatable = null;
            p_funk_datarow = null;
            p_liste_funk_string = null;
            return l_funk_rw;
        }

        /// <summary>
        /// Sets on every tax-rate entry the taxable and tax amounts read from the breakdown table,
        /// summed over all rows with the entry's category id and rate. Entries without a matching
        /// row keep their previous values. It logs when the numbers of rows and entries differ.
        /// Returns true whenever the body ran, even after an exception inside it, and false when a
        /// check failed.
        /// </summary>
        internal static bool p_f_steuersaetze_korrigieren_mit_vat_breakdown(cls_rechnung l_rechnung_02, DataTable l_dt_vat_breakdown)
        {
            cls_startwerte.p_v_default();
            DataRow[] l_zeilen = null;
            string l_kategorie = null;
            decimal l_p_steuer_satz = decimal.Zero;
            decimal p_rw_dec1 = decimal.Zero;
            decimal p_rw_dec2 = decimal.Zero;
            decimal p_rw_dec3 = decimal.Zero;
            decimal p_rw_dec4 = decimal.Zero;
            bool l_ergebnis = false;
            int l_schritt_try = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = false;
            l_schleife = 1;
            l_schleife_pruefung = 1;
            while (l_schleife_pruefung == l_schleife)
            {
                l_schritt++;
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_vat_breakdown == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife = 0;
            }
            while (l_schleife == 1)
            {

                // A count mismatch is only logged. The matching below still runs entry by entry,
                // on category and rate.
                if (l_dt_vat_breakdown.Rows.Count != l_rechnung_02.p_liste_steuersaetze.Count)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_steuersaetze_korrigieren_mit_vat_breakdown)
                                                         + " - die Anzahl von erkannten Steuersätzen und ausgelesenen 'BG_23_VAT_BREAKDOWN - BG_99_TAX_SUB_TOTAL' ist unterschiedlich"
                                                         , true);
                }

                try
                {
                    l_schritt_try++;
                    foreach (cls_steuersatz l_steuersatz in l_rechnung_02.p_liste_steuersaetze)
                    {
                        l_kategorie = string.Empty;
                        l_kategorie = l_steuersatz.p_tax_category_code_string;
                        l_p_steuer_satz = decimal.Zero;
                        l_p_steuer_satz = l_steuersatz.p_mwst_satz;
                        l_zeilen = null;
                        // Rows match when id equals the entry's category code and percent equals
                        // its rate, the same pair the tax list is keyed on.
                        l_zeilen = cls_datatable.p_f_select(l_dt_vat_breakdown,
                                                "id",
                                                "percent",
                                                l_kategorie,
                                                l_p_steuer_satz);
                        if (l_zeilen.Length == 0)
                        {
                            continue;
                        }
                        p_rw_dec1 = decimal.Zero;
                        p_rw_dec2 = decimal.Zero;
                        // Amounts are summed over every matching row, each read with two places.
                        // Example: two rows S/19 with 100.00/19.00 and 50.00/9.50 give 150.00
                        // taxable and 28.50 tax.
                        foreach (DataRow l_zeile in l_zeilen)
                        {
                            p_rw_dec3 = decimal.Zero;
                            p_rw_dec3 = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["category_taxable_amount"], 2);
                            p_rw_dec2 += p_rw_dec3;
                            p_rw_dec3 = decimal.Zero;
                            p_rw_dec3 = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["category_tax_amount"], 2);
                            p_rw_dec1 += p_rw_dec3;
                        }
                        // These are the read values that
                        // p_f_steuersaetze_korrigieren_mit_zu_und_abschlagen compares its own
                        // results with.
                        l_steuersatz.p_category_taxable_amount_aus_vat_breakdown_ausgelesen = p_rw_dec2;
                        l_steuersatz.p_category_tax_amount_aus_vat_breakdown_ausgelesen = p_rw_dec1;
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }
                l_ergebnis = true;
                l_schleife++;
            }
            l_schleife = 0;
            l_zeilen = null;
            return l_ergebnis;
        }

        /// <summary>
        /// For each tax-rate entry, adds the document-level allowances and charges of the same
        /// category and rate to the recomputed positions net. This gives the category's taxable
        /// amount and VAT, which are stored and logged where they differ from the breakdown values.
        /// It needs p_gesamt_netto_summe_der_positionen_berechnet from p_f_positionen_auswerten and
        /// the breakdown fields from p_f_steuersaetze_korrigieren_mit_vat_breakdown. Returns true
        /// whenever the body ran.
        /// </summary>
        internal static bool p_f_steuersaetze_korrigieren_mit_zu_und_abschlagen(cls_rechnung l_rechnung_02, DataTable l_dt_abschlaege, DataTable l_dt_zuschlaege)
        {
            cls_startwerte.p_v_default();
            DataRow[] l_zeilen = null;
            string l_meldung = null;
            string l_mwst_kathegorie = null;
            string l_ausgabe = null;
            decimal l_p_steuer_satz = decimal.Zero;
            decimal l_rw_dec1 = decimal.Zero;
            decimal l_rw_dec2 = decimal.Zero;
            decimal l_rw_dec3 = decimal.Zero;
            decimal l_rw_dec4 = decimal.Zero;
            decimal l_rw_dec5 = decimal.Zero;
            decimal l_rw_dec6 = decimal.Zero;
            decimal l_rw_dec7 = decimal.Zero;
            decimal l_rw_dec8 = decimal.Zero;
            decimal l_rw_dec9 = decimal.Zero;
            decimal l_mwst_betrag = decimal.Zero;
            bool l_ergebnis = false;
            bool t_w5 = false;
            int l_schritt_try = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = false;
            l_schleife = 1;
            l_schleife_pruefung = 1;
            while (l_schleife_pruefung == l_schleife)
            {
                l_schritt++;
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_abschlaege == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_zuschlaege == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife = 0;
            }
            while (l_schleife == 1)
            {

                try
                {
                    l_schritt_try++;
                    // Each tax entry is handled on its own. Allowance or charge rows whose
                    // category and rate match no entry are not counted anywhere here.
                    foreach (cls_steuersatz l_steuersatz in l_rechnung_02.p_liste_steuersaetze)
                    {
                        l_mwst_kathegorie = string.Empty;
                        l_mwst_kathegorie = l_steuersatz.p_tax_category_code_string;
                        l_p_steuer_satz = decimal.Zero;
                        l_p_steuer_satz = l_steuersatz.p_mwst_satz;
                        l_rw_dec1 = decimal.Zero;
                        l_zeilen = null;
                        l_zeilen = cls_datatable.p_f_select(l_dt_abschlaege,
                                                "vat_category_code",
                                                "vat_rate",
                                                l_mwst_kathegorie,
                                                l_p_steuer_satz);
                        l_rw_dec2 = decimal.Zero;
                        l_rw_dec3 = decimal.Zero;
                        // For allowances, l_rw_dec1 collects the net change for the category
                        // (allowances subtract), l_rw_dec3 the allowance total as a negative
                        // number, and l_rw_dec2 their VAT, unrounded and positive.
                        foreach (DataRow l_zeile in l_zeilen)
                        {
                            l_rw_dec4 = decimal.Zero;
                            l_rw_dec4 = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["amount"], 2);
                            l_rw_dec1 -= l_rw_dec4;
                            l_rw_dec3 -= l_rw_dec4;
                            l_rw_dec4 = l_rw_dec4 / 100 * l_p_steuer_satz;
                            l_rw_dec2 += l_rw_dec4;
                        }
                        l_zeilen = null;
                        l_zeilen = cls_datatable.p_f_select(l_dt_zuschlaege,
                                                "vat_category_code",
                                                "vat_rate",
                                                l_mwst_kathegorie,
                                                l_p_steuer_satz);
                        l_rw_dec5 = decimal.Zero;
                        l_rw_dec6 = decimal.Zero;
                        // Charges mirror this: they add to l_rw_dec1, l_rw_dec6 holds their total,
                        // and l_rw_dec5 their unrounded VAT.
                        foreach (DataRow l_zeile in l_zeilen)
                        {
                            l_rw_dec7 = decimal.Zero;
                            l_rw_dec7 = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["amount"], 2);
                            l_rw_dec1 += l_rw_dec7;
                            l_rw_dec6 += l_rw_dec7;
                            l_rw_dec7 = l_rw_dec7 / 100 * l_p_steuer_satz;
                            l_rw_dec5 += l_rw_dec7;
                        }
                        // Allowances are stored as a negative sum and charges as a positive one.
                        // All four values are rounded to two places only here.
                        l_steuersatz.p_summe_der_abschlaege_berechnet = cls_zahlen.p_f_dec_gerundet(l_rw_dec3, 2);
                        l_steuersatz.p_summe_der_zuschlaege_berechnet = cls_zahlen.p_f_dec_gerundet(l_rw_dec6, 2);
                        l_steuersatz.p_mwst_betrag_der_abschlaege_berechnet = cls_zahlen.p_f_dec_gerundet(l_rw_dec2, 2);
                        l_steuersatz.p_mwst_betrag_der_zuschlaege_berechnet = cls_zahlen.p_f_dec_gerundet(l_rw_dec5, 2);
                        // Taxable amount = recomputed positions net + net change. Example:
                        // positions 1000.00, allowances 50.00 and charges 10.00 give 1000 - 50 +
                        // 10 = 960.00.
                        l_rw_dec8 = decimal.Zero;
                        l_rw_dec8 = l_steuersatz.p_gesamt_netto_summe_der_positionen_berechnet;
                        l_rw_dec8 += l_rw_dec1;
                        l_steuersatz.p_category_taxable_amount_berechnet = l_rw_dec8;
                        // The comparison is skipped when the read taxable amount is zero and the
                        // invoice has no breakdown group at all. A zero read value is still
                        // compared when a breakdown is present.
                        t_w5 = true;
                        if (l_steuersatz.p_category_taxable_amount_aus_vat_breakdown_ausgelesen == decimal.Zero)
                        {
                            if (l_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count == 0)
                            {
                                t_w5 = false;
                            }
                        }
                        if (t_w5)
                        {
                            l_rw_dec9 = decimal.Zero;
                            // Any non-zero difference is logged through cls_loggen. The difference
                            // shown in the message is read minus computed.
                            l_rw_dec9 = l_steuersatz.p_category_taxable_amount_berechnet - l_steuersatz.p_category_taxable_amount_aus_vat_breakdown_ausgelesen;
                            if (l_rw_dec9 != decimal.Zero)
                            {
                                l_ausgabe = string.Empty;
                                l_ausgabe = "\"MwSt {0}%\" - der Grundbetrag berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                                l_meldung = string.Empty;
                                l_meldung = cls_texte.p_f_format_4_parameter(l_ausgabe,
                                                                                 l_p_steuer_satz,
                                                                                 l_steuersatz.p_category_taxable_amount_berechnet,
                                                                                 l_steuersatz.p_category_taxable_amount_aus_vat_breakdown_ausgelesen,
                                                                                 l_steuersatz.p_category_taxable_amount_aus_vat_breakdown_ausgelesen - l_steuersatz.p_category_taxable_amount_berechnet);
                                cls_loggen.p_f_meldung_loggen(l_meldung);
                            }
                        }
                        l_mwst_betrag = decimal.Zero;
                        // Category VAT = positions net / 100 * rate, minus allowance VAT, plus
                        // charge VAT, rounded to two places only when it is stored. Example:
                        // 1000.00 at 19 % is 190.00; minus 9.50 for a 50.00 allowance and plus
                        // 1.90 for a 10.00 charge gives 182.40.
                        l_mwst_betrag = l_steuersatz.p_gesamt_netto_summe_der_positionen_berechnet / 100 * l_p_steuer_satz;
                        l_mwst_betrag -= l_rw_dec2;
                        l_mwst_betrag += l_rw_dec5;
                        l_steuersatz.p_category_tax_amount_berechnet = cls_zahlen.p_f_dec_gerundet(l_mwst_betrag, 2);
                        // Same skip rule as for the taxable amount: a zero read value is only
                        // ignored when the invoice has no breakdown group.
                        t_w5 = true;
                        if (l_steuersatz.p_category_tax_amount_aus_vat_breakdown_ausgelesen == decimal.Zero)
                        {
                            if (l_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count == 0)
                            {
                                t_w5 = false;
                            }
                        }
                        if (t_w5)
                        {
                            l_rw_dec9 = decimal.Zero;
                            // The test uses the unrounded VAT, so a value such as 182.405 counts
                            // as different from 182.41 read from the breakdown.
                            l_rw_dec9 = l_mwst_betrag - l_steuersatz.p_category_tax_amount_aus_vat_breakdown_ausgelesen;
                            if (l_rw_dec9 != decimal.Zero)
                            {
                                l_ausgabe = string.Empty;
                                l_ausgabe = "\"MwSt Betrag {0}%\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                                l_meldung = string.Empty;
                                l_meldung = cls_texte.p_f_format_4_parameter(l_ausgabe,
                                                                                  l_p_steuer_satz,
                                                                                  l_mwst_betrag,
                                                                                  l_steuersatz.p_category_tax_amount_aus_vat_breakdown_ausgelesen,
                                                                                  l_steuersatz.p_category_tax_amount_aus_vat_breakdown_ausgelesen - l_mwst_betrag);
                                cls_loggen.p_f_meldung_loggen(l_meldung);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }
                l_ergebnis = true;
                l_schleife++;
            }
            l_schleife = 0;
            l_zeilen = null;
            return l_ergebnis;
        }

        /// <summary>
        /// Cross-checks, for each tax rate, a VAT total built from rounded per-line VAT of the
        /// top-level positions, plus rounded VAT of each charge, minus rounded VAT of each
        /// allowance. It compares that total with every breakdown row of the same rate. Differences
        /// go to the error log, not to the message list. Matching is by rate only, so categories
        /// that share a rate are added together. Returns true whenever the body ran.
        /// </summary>
        internal static bool p_f_kontrolle_fuer_neu_neu_von(cls_rechnung l_rechnung_02, DataTable l_dt_positionen, DataTable l_dt_abschlaege, DataTable l_dt_zuschlaege, DataTable l_dt_vat_breakdown, cls_liste_fehlermeldungen l_liste_fehlermeldungen)
        {
            cls_startwerte.p_v_default();
            DataRow[] l_zeilen = null;
            object l_wert = null;
            string l_zeile = null;
            string l_ausgabe = null;
            decimal l_summe_abschlaege = decimal.Zero;
            decimal l_steuersatz_abschlag = decimal.Zero;
            decimal l_mwst_betrag_ausgelesen = decimal.Zero;
            decimal l_steuersatz_breakdown = decimal.Zero;
            decimal l_mwst_summe_abschlaege = decimal.Zero;
            decimal l_mwst_summe_gesamt = decimal.Zero;
            decimal l_mwst_summe_zuschlaege = decimal.Zero;
            decimal l_rw_dec2 = decimal.Zero;
            decimal l_steuersatz_position = decimal.Zero;
            decimal l_mwst_satz = decimal.Zero;
            decimal l_mwst_summe_positionen = decimal.Zero;
            decimal l_summe_zuschlaege = decimal.Zero;
            decimal l_steuersatz_zuschlag = decimal.Zero;
            bool l_ergebnis = false;
            int l_schritt_try = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = false;
            l_schleife = 1;
            l_schleife_pruefung = 1;
            while (l_schleife_pruefung == l_schleife)
            {
                l_schritt++;
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_positionen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_abschlaege == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_zuschlaege == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_vat_breakdown == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife = 0;
            }
            while (l_schleife == 1)
            {

                try
                {
                    l_schritt_try++;
                    // The positions, charges and allowances are scanned again for every tax entry,
                    // so their sums are rebuilt from zero per rate.
                    foreach (cls_steuersatz l_steuersatz in l_rechnung_02.p_liste_steuersaetze)
                    {
                        l_mwst_satz = decimal.Zero;
                        l_mwst_satz = l_steuersatz.p_mwst_satz;
                        l_zeile = string.Empty;
                        // Builds the filter "ebene = 0" for DataTable.Select, which selects only
                        // top-level rows.
                        l_zeile = l_zeile + "ebene" + " = 0";
                        l_zeilen = null;
                        l_zeilen = l_dt_positionen.Select(l_zeile);
                        l_mwst_summe_positionen = decimal.Zero;
                        foreach (DataRow l_zeile1 in l_zeilen)
                        {
                            l_steuersatz_position = decimal.Zero;
                            l_steuersatz_position = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile1["item_vat_rate"], 2);
                            // Rows are taken by rate alone, whatever their category.
                            if (l_steuersatz_position == l_mwst_satz)
                            {
                                l_wert = null;
                                l_wert = l_zeile1["mwst_betrag_der_position_berechnet"];
                                // Rows whose per-line VAT was never computed hold DBNull and are
                                // skipped rather than converted.
                                if (l_wert != DBNull.Value)
                                {
                                    l_rw_dec2 = decimal.Zero;
                                    l_rw_dec2 = cls_zahlen.p_f_convert_to_decimal_v1(l_wert, 2);
                                    l_mwst_summe_positionen += l_rw_dec2;
                                }
                            }
                        }
                        l_summe_zuschlaege = decimal.Zero;
                        l_mwst_summe_zuschlaege = decimal.Zero;
                        foreach (DataRow l_zeile1 in l_dt_zuschlaege.Rows)
                        {
                            l_steuersatz_zuschlag = decimal.Zero;
                            l_steuersatz_zuschlag = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile1["vat_rate"], 2);
                            if (l_steuersatz_zuschlag == l_mwst_satz)
                            {
                                l_rw_dec2 = decimal.Zero;
                                l_rw_dec2 = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile1["amount"], 2);
                                l_summe_zuschlaege += l_rw_dec2;
                                // Each charge's VAT is rounded on its own before it is added, like
                                // the per-line VAT of the positions.
                                l_rw_dec2 = l_rw_dec2 / 100 * l_steuersatz_zuschlag;
                                l_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_rw_dec2, 2);
                                l_mwst_summe_zuschlaege += l_rw_dec2;
                            }
                        }
                        l_summe_abschlaege = decimal.Zero;
                        l_mwst_summe_abschlaege = decimal.Zero;
                        foreach (DataRow l_zeile1 in l_dt_abschlaege.Rows)
                        {
                            l_steuersatz_abschlag = decimal.Zero;
                            l_steuersatz_abschlag = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile1["vat_rate"], 2);
                            if (l_steuersatz_abschlag == l_mwst_satz)
                            {
                                l_rw_dec2 = decimal.Zero;
                                l_rw_dec2 = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile1["amount"], 2);
                                l_summe_abschlaege += l_rw_dec2;
                                l_rw_dec2 = l_rw_dec2 / 100 * l_steuersatz_abschlag;
                                l_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_rw_dec2, 2);
                                l_mwst_summe_abschlaege += l_rw_dec2;
                            }
                        }

                        l_mwst_summe_gesamt = decimal.Zero;
                        // Total = per-line position VAT + charge VAT - allowance VAT. Example:
                        // lines with VAT 1.90 and 3.80, plus a 10.00 charge (1.90) and minus a
                        // 5.00 allowance (0.95) at 19 %, give 5.70 + 1.90 - 0.95 = 6.65.
                        l_mwst_summe_gesamt = l_mwst_summe_positionen + l_mwst_summe_zuschlaege - l_mwst_summe_abschlaege;
                        l_mwst_summe_gesamt = cls_zahlen.p_f_dec_gerundet(l_mwst_summe_gesamt, 2);
                        foreach (DataRow l_zeile1 in l_dt_vat_breakdown.Rows)
                        {
                            l_wert = null;
                            l_wert = l_zeile1["percent"];
                            // Breakdown rows without a percent cannot be matched, so p_v_erreicht
                            // marks the case and the row is skipped.
                            if (l_wert == DBNull.Value)
                            {
                                cls_meldungen.p_v_erreicht();
                                continue;
                            }
                            l_steuersatz_breakdown = decimal.Zero;
                            l_steuersatz_breakdown = cls_zahlen.p_f_convert_to_decimal_v1(l_wert, 2);
                            if (l_steuersatz_breakdown == l_mwst_satz)
                            {
                                l_mwst_betrag_ausgelesen = decimal.Zero;
                                l_mwst_betrag_ausgelesen = cls_zahlen.p_f_convert_to_decimal_v1(l_zeile1["category_tax_amount"], 2);
                                // Every breakdown row with this rate is compared on its own, so
                                // two rows with the same rate are each held against the full
                                // total.
                                if (l_mwst_betrag_ausgelesen != l_mwst_summe_gesamt)
                                {
                                    l_ausgabe = string.Empty;
                                    l_ausgabe = "\"MwSt gesamt {0}%\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                                    l_zeile = string.Empty;
                                    l_zeile = cls_texte.p_f_format_4_parameter(l_ausgabe,
                                                                                l_steuersatz_breakdown,
                                                                                l_mwst_summe_gesamt,
                                                                                l_mwst_betrag_ausgelesen,
                                                                                l_mwst_betrag_ausgelesen - l_mwst_summe_gesamt);
                                    cls_fehler_loggen.p_f_meldung_loggen(l_zeile, true);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                }
                l_ergebnis = true;
                l_schleife++;
            }
            l_schleife = 0;
            l_zeilen = null;
            l_wert = null;
            return l_ergebnis;
        }

        /// <summary>
        /// Computes the document totals BT-106 to BT-115 from the positions table and the
        /// document-level allowances and charges, and returns them in a new cls_totals. With
        /// l_schreiben true, each computed value is also written as text into the invoice's BG_22
        /// totals. Paid amount and rounding amount are taken from the document as stated. Returns
        /// null after a failed check.
        /// </summary>
        internal static cls_totals p_f_totals_berechnen(cls_BG_00_INVOICE l_BG_00_INVOICE, DataTable l_dt_positionen, DataTable l_dt_abschlaege, DataTable l_dt_zuschlaege, bool l_schreiben = false)
        {
            cls_startwerte.p_v_default();
            cls_rechnung l_rechnung_02 = null;
            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_ab = null;
            cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_zu = null;
            cls_totals l_totals = null;
            cls_steuersatz l_steuersatz = null;
            decimal p_rw_dec = decimal.Zero;
            decimal p_rw_dec2 = decimal.Zero;
            cls_totals l_ergebnis = null;
            int p_länge = 0;
            int l_zaehler = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = null;
            l_schleife = 1;
            l_schleife_pruefung = 1;
            while (l_schleife_pruefung == l_schleife)
            {
                l_schritt++;
                if (l_BG_00_INVOICE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_positionen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_abschlaege == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_zuschlaege == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife = 0;
            }
            while (l_schleife == 1)
            {

                l_totals = null;
                l_totals = new cls_totals();
                l_rechnung_02 = null;
                l_rechnung_02 = l_BG_00_INVOICE.p_rechnung_02;
                p_rw_dec = decimal.Zero;
                p_länge = 0;
                p_länge = l_rechnung_02.p_liste_steuersaetze.Count;
                // BT-106 sums, for each tax-rate entry, the recomputed net of the top-level rows
                // with that entry's category and rate. A row whose pair has no entry is not
                // counted.
                for (int i = 0; i < p_länge; i++)
                {
                    l_steuersatz = null;
                    l_steuersatz = l_rechnung_02.p_liste_steuersaetze[i];
                    p_rw_dec += p_f_netto_summe_positionen_der_kategorie_berechnen(l_dt_positionen, l_steuersatz.p_tax_category_code_string, l_steuersatz.p_mwst_satz);
                }
                p_länge = 0;
                l_totals.p_BT_106_Summe_aller_Positionen = decimal.Zero;
                l_totals.p_BT_106_Summe_aller_Positionen = p_rw_dec;
                // With l_schreiben false, the method only computes and leaves the invoice
                // untouched.
                if (l_schreiben)
                {
                    l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_106_Summe_aller_Positionen);
                }
                p_rw_dec = decimal.Zero;
                p_länge = 0;
                p_länge = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
                for (int i = 0; i < p_länge; i++)
                {
                    l_BG_ab = null;
                    l_BG_ab = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES[i];
                    // BT-107 and BT-108 use each allowance's or charge's amount text, read with
                    // two places. p_f_abschlage_auslesen and p_f_zuschlage_auslesen may already
                    // have rewritten that text.
                    p_rw_dec += cls_zahlen.p_f_convert_to_decimal_v1(l_BG_ab.amount, 2);
                }
                p_länge = 0;
                l_totals.p_BT_107_Summe_Nachlaesse = decimal.Zero;
                l_totals.p_BT_107_Summe_Nachlaesse = p_rw_dec;
                if (l_schreiben)
                {
                    l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_107_Summe_Nachlaesse);
                }
                p_rw_dec = decimal.Zero;
                p_länge = 0;
                p_länge = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
                for (int i = 0; i < p_länge; i++)
                {
                    l_BG_zu = null;
                    l_BG_zu = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES[i];
                    p_rw_dec += cls_zahlen.p_f_convert_to_decimal_v1(l_BG_zu.amount, 2);
                }
                p_länge = 0;
                l_totals.p_BT_108_Summe_Zuschlaege = decimal.Zero;
                l_totals.p_BT_108_Summe_Zuschlaege = p_rw_dec;
                if (l_schreiben)
                {
                    l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_108_Summe_Zuschlaege);
                }
                l_totals.p_BT_109_Gesamtsumme = decimal.Zero;
                // BT-109 = positions + charges - allowances. Example: 1000.00 + 10.00 - 50.00 =
                // 960.00.
                l_totals.p_BT_109_Gesamtsumme = l_totals.p_BT_106_Summe_aller_Positionen + l_totals.p_BT_108_Summe_Zuschlaege - l_totals.p_BT_107_Summe_Nachlaesse;
                if (l_schreiben)
                {
                    l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_109_Gesamtsumme);
                }
                // Reverse-charge invoices get zero VAT. The flag comes from the AE scan in
                // p_f_positionen_auswerten.
                if (!l_rechnung_02.p_ist_reverse_charge)
                {
                    p_rw_dec = decimal.Zero;
                    p_länge = 0;
                    p_länge = l_rechnung_02.p_liste_steuersaetze.Count;
                    for (int i = 0; i < p_länge; i++)
                    {
                        l_steuersatz = null;
                        l_steuersatz = l_rechnung_02.p_liste_steuersaetze[i];
                        p_rw_dec2 = decimal.Zero;
                        // For each entry, the category net is the positions net minus allowances
                        // plus charges with the same category and rate. Allowance and charge rates
                        // are compared unrounded with the entry's rate.
                        p_rw_dec2 = p_f_netto_summe_positionen_der_kategorie_berechnen(l_dt_positionen, l_steuersatz.p_tax_category_code_string, l_steuersatz.p_mwst_satz);
                        foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_abschlag in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
                        {
                            if ((l_abschlag.vat_category_code == l_steuersatz.p_tax_category_code_string)
                                && (l_abschlag.bits_vat_rate_dec == l_steuersatz.p_mwst_satz))
                            {
                                p_rw_dec2 -= l_abschlag.bits_amount_dec;
                            }
                        }
                        foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES l_zuschlag in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
                        {
                            if ((l_zuschlag.vat_category_code == l_steuersatz.p_tax_category_code_string)
                                && (l_zuschlag.bits_vat_rate_dec == l_steuersatz.p_mwst_satz))
                            {
                                p_rw_dec2 += l_zuschlag.bits_amount_dec;
                            }
                        }
                        // VAT is accumulated unrounded across all entries and rounded once at the
                        // end. Example: 960.00 at 19 % and 100.00 at 7 % give 182.40 + 7.00 =
                        // 189.40.
                        p_rw_dec += p_rw_dec2 / 100 * l_steuersatz.p_mwst_satz;
                    }
                    p_länge = 0;
                    l_totals.p_BT_110_Summe_Umsatzsteuer = decimal.Zero;
                    l_totals.p_BT_110_Summe_Umsatzsteuer = cls_zahlen.p_f_dec_gerundet(p_rw_dec, 2);
                    if (l_schreiben)
                    {
                        l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_110_Summe_Umsatzsteuer);
                    }
                }
                else
                {
                    l_totals.p_BT_110_Summe_Umsatzsteuer = decimal.Zero;
                    if (l_schreiben)
                    {
                        l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_110_Summe_Umsatzsteuer);
                    }
                }
                // BT-111 is filled only when an accounting currency code is present, and then it
                // equals BT-110 with no conversion.
                if (!string.IsNullOrEmpty(l_BG_00_INVOICE.vat_accounting_currency_code))
                {
                    l_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung = decimal.Zero;
                    l_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung = l_totals.p_BT_110_Summe_Umsatzsteuer;
                    if (l_schreiben)
                    {
                        l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung);
                    }
                }
                l_totals.p_BT_112_Gesamtsumme = decimal.Zero;
                // BT-112 = BT-109 + BT-110. Example: 960.00 + 182.40 = 1142.40.
                l_totals.p_BT_112_Gesamtsumme = l_totals.p_BT_109_Gesamtsumme + l_totals.p_BT_110_Summe_Umsatzsteuer;
                if (l_schreiben)
                {
                    l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_112_Gesamtsumme);
                }
                l_totals.p_BT_113_Gezahlter_Betrag = decimal.Zero;
                // Paid and rounding amounts are read from the document with two places and are not
                // written back.
                l_totals.p_BT_113_Gezahlter_Betrag = cls_zahlen.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount, 2);
                l_totals.p_BT_114_Rundungsbetrag = decimal.Zero;
                l_totals.p_BT_114_Rundungsbetrag = cls_zahlen.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount, 2);
                l_totals.p_BT_115_Faelliger_Betrag = decimal.Zero;
                // BT-115 = BT-112 - paid + rounding. Example: 1142.40 - 100.00 + 0.00 = 1042.40.
                l_totals.p_BT_115_Faelliger_Betrag = l_totals.p_BT_112_Gesamtsumme - l_totals.p_BT_113_Gezahlter_Betrag + l_totals.p_BT_114_Rundungsbetrag;
                if (l_schreiben)
                {
                    l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment = cls_zahlen.p_f_decimal_to_string_v1(l_totals.p_BT_115_Faelliger_Betrag);
                }
                l_ergebnis = l_totals;
                l_schleife++;
            }
            l_schleife = 0;
            l_BG_ab = null;
            l_BG_zu = null;
            l_totals = null;
            l_steuersatz = null;
            return l_ergebnis;
        }

        /// <summary>
        /// Compares each computed total in l_totals with the matching value stated in the invoice's
        /// BG_22 totals, and each tax entry's computed VAT with the VAT read from the breakdown,
        /// rounding both sides to two places. Every non-zero difference adds a message with the
        /// absolute difference. Allowance and charge totals are compared only when the BG_20 check
        /// is enabled. Returns true whenever the body ran, false after a failed check.
        /// </summary>
        internal static bool p_f_betraege_kontrollieren(cls_BG_00_INVOICE l_BG_00_INVOICE, cls_totals l_totals, DataTable l_dt_vat_breakdown, cls_liste_fehlermeldungen l_liste_fehlermeldungen)
        {            cls_startwerte.p_v_default();
            cls_rechnung l_rechnung_02 = null;
            string l_ausgabe = null;
            string l_text_meldung = null;
            decimal p_rw_dec1 = decimal.Zero;
            decimal p_rw_dec2 = decimal.Zero;
            decimal p_rw_dec3 = decimal.Zero;
            bool l_ergebnis = false;
            bool kontrolle_objekt_kennung = false;
            bool kontrolle_BG_01_zahlungsanmerkung = false;
            bool kontrolle_BG_10_abweichender_zahlungsempfaenger = false;
            bool kontrolle_BG_13_3_position_des_BG_15 = false;
            bool kontrolle_BG_16_zahlungsanweisungen = false;
            bool kontrolle_BG_15_lieferadresse = false;
            bool kontrolle_BG_20_dokumentenzu_oder_abschlaege = false;
            bool kontrolle_BG_00_verzugszuschlag = false;
            bool kontrolle_BG_24_zusatzdokumente = false;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = false;
            l_schleife = 1;
            l_schleife_pruefung = 1;
            while (l_schleife_pruefung == l_schleife)
            {
                l_schritt++;
                if (l_BG_00_INVOICE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_totals == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_dt_vat_breakdown == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schritt++;
                if (l_liste_fehlermeldungen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife = 0;
            }
            while (l_schleife == 1)
            {

                l_rechnung_02 = null;
                l_rechnung_02 = l_BG_00_INVOICE.p_rechnung_02;

                kontrolle_objekt_kennung = false;
                kontrolle_BG_01_zahlungsanmerkung = false;
                kontrolle_BG_10_abweichender_zahlungsempfaenger = false;
                kontrolle_BG_13_3_position_des_BG_15 = false;
                kontrolle_BG_15_lieferadresse = false;
                kontrolle_BG_20_dokumentenzu_oder_abschlaege = false;
                kontrolle_BG_00_verzugszuschlag = false;
                kontrolle_BG_24_zusatzdokumente = false;

                // Each element name is passed to p_f_pruefung_ausfuehren, and its answer is kept
                // in a flag. The BG_20 flag gates the allowance and charge comparisons below.
                kontrolle_objekt_kennung = l_rechnung_02.p_f_pruefung_ausfuehren("invoiced_object_identifier");
                kontrolle_BG_01_zahlungsanmerkung = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_01_INVOICE_NOTE");
                kontrolle_BG_10_abweichender_zahlungsempfaenger = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_10_PAYEE");
                kontrolle_BG_15_lieferadresse = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY");
                kontrolle_BG_13_3_position_des_BG_15 = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_13_DELIVERY_INFORMATION");
                kontrolle_BG_16_zahlungsanweisungen = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_16_PAYMENT_INSTRUCTIONS");
                kontrolle_BG_20_dokumentenzu_oder_abschlaege = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES");
                kontrolle_BG_00_verzugszuschlag = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_00_ZAHLUNGSBEDINGUNG");
                kontrolle_BG_24_zusatzdokumente = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS");


                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_106_Summe_aller_Positionen, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_invoice_line_net_amount_dec, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                if (p_rw_dec3 != decimal.Zero)
                {
                    // The label depends on the document-level amounts. When allowances and charges
                    // add up to zero, the message calls the position sum "Gesamt netto"; otherwise
                    // it calls it "Positionssumme".
                    if ((l_totals.p_BT_107_Summe_Nachlaesse + l_totals.p_BT_108_Summe_Zuschlaege) == decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_text_meldung = string.Empty;
                        l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                    }
                    else
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"Positionssumme\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_text_meldung = string.Empty;
                        l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                    }
                }
                // The same BG_20 flag gates both the allowance comparison and the charge
                // comparison.
                if (kontrolle_BG_20_dokumentenzu_oder_abschlaege)
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_107_Summe_Nachlaesse, 2);
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"Abschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_text_meldung = string.Empty;
                        l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                    }
                }
                if (kontrolle_BG_20_dokumentenzu_oder_abschlaege)
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_108_Summe_Zuschlaege, 2);
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"Zuschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_text_meldung = string.Empty;
                        l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                    }
                }
                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_109_Gesamtsumme, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_without_vat_dec, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                if (p_rw_dec3 != decimal.Zero)
                {
                    l_ausgabe = string.Empty;
                    l_ausgabe = "\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                    l_text_meldung = string.Empty;
                    l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                    l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                }

                foreach (cls_steuersatz l_steuersatz in l_rechnung_02.p_liste_steuersaetze)
                {
                    // Entries with rate zero are skipped.
                    if (l_steuersatz.p_mwst_satz == decimal.Zero)
                    {
                        continue;
                    }
                    p_rw_dec1 = decimal.Zero;
                    // The read value is the one p_f_vat_breakdown_auslesen stored from the
                    // breakdown sub-total attached to this entry.
                    p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_steuersatz.p_category_tax_amount_berechnet, 2);
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_steuersatz.p_category_tax_amount_ausgelesen, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"MwSt {0}%\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                        l_text_meldung = string.Empty;
                        l_text_meldung = cls_texte.p_f_format_4_parameter(l_ausgabe,
                                                                              l_steuersatz.p_mwst_satz,
                                                                              p_rw_dec1,
                                                                              p_rw_dec2,
                                                                              Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                    }
                }

                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_110_Summe_Umsatzsteuer, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                if (p_rw_dec3 != decimal.Zero)
                {
                    l_ausgabe = string.Empty;
                    l_ausgabe = "\"MwST gesamt\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                    l_text_meldung = string.Empty;
                    l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                    l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                }
                // The VAT in accounting currency is compared only when the invoice currency code
                // and the VAT accounting currency code differ.
                if (l_BG_00_INVOICE.invoice_currency_code != l_BG_00_INVOICE.vat_accounting_currency_code)
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung, 2);
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_in_accounting_currency_dec, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"MwSt in Abrechnungswährung\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_text_meldung = string.Empty;
                        l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                    }
                }
                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_112_Gesamtsumme, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_amount_with_vat_dec, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                if (p_rw_dec3 != decimal.Zero)
                {
                    l_ausgabe = string.Empty;
                    l_ausgabe = "\"Gesamtbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                    l_text_meldung = string.Empty;
                    l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                    l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                }
                // BT-113 was read from the same paid_amount field in p_f_totals_berechnen, so this
                // compares two readings of one stated value. p_v_erreicht marks a mismatch.
                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_113_Gezahlter_Betrag, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                if (p_rw_dec3 != decimal.Zero)
                {
                    cls_meldungen.p_v_erreicht();
                    l_ausgabe = string.Empty;
                    l_ausgabe = "\"Vorrauszahlung\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                    l_text_meldung = string.Empty;
                    l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                    l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                }
                // As with the paid amount, BT-114 came from the stated rounding_amount, so a
                // mismatch means the two readings disagree.
                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_114_Rundungsbetrag, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                if (p_rw_dec3 != decimal.Zero)
                {
                    cls_meldungen.p_v_erreicht();
                    l_ausgabe = string.Empty;
                    l_ausgabe = "\"Rundungsbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                    l_text_meldung = string.Empty;
                    l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                    l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                }
                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_115_Faelliger_Betrag, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_amount_due_for_payment_dec, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = p_rw_dec1 - p_rw_dec2;
                if (p_rw_dec3 != decimal.Zero)
                {
                    l_ausgabe = string.Empty;
                    l_ausgabe = "\"Zu zahlender Betrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                    l_text_meldung = string.Empty;
                    l_text_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                    l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_text_meldung);
                }
                l_ergebnis = true;
                l_schleife++;
            }
            l_schleife = 0;
            l_rechnung_02 = null;
            return l_ergebnis;
        }



        /// <summary>
        /// Second, broader plausibility check. It first compares the stated BG_22 texts with the
        /// computed totals formatted by cls_konvertierung, and works out a decimal difference only
        /// when the texts differ. Then, if the calculation object holds a tax table, it compares
        /// each tax entry's computed VAT with its single breakdown row. Finally it reads the output
        /// tables for allowances, charges and totals from p_rechnung_02 and compares their values
        /// with the computed ones.
        /// </summary>
        internal static bool p_f_kontrollen_plausibilitaet(cls_BG_00_INVOICE l_BG_00_INVOICE, cls_plausibilitaet_berechnungen l_berechnungen_betraege, cls_totals l_totals, DataTable l_dt_vat_breakdown, cls_liste_fehlermeldungen l_liste_fehlermeldungen)
        {
            cls_startwerte.p_v_default();
            cls_rechnung l_rechnung_02 = null;
            DataRow[] l_zeilen = null;
            DataRow l_zeile = null;
            string l_meldung = null;
            string l_mwst_kathegorie = null;
            string l_format = null;
            string l_ausgabe = null;
            decimal p_rw_dec1 = decimal.Zero;
            decimal p_rw_dec2 = decimal.Zero;
            decimal p_rw_dec3 = decimal.Zero;
            decimal p_rw_dec4 = decimal.Zero;
            decimal p_rw_dec5 = decimal.Zero;
            decimal p_rw_dec6 = decimal.Zero;
            decimal p_rw_dec7 = decimal.Zero;
            decimal p_rw_dec8 = decimal.Zero;
            decimal p_rw_dec9 = decimal.Zero;
            decimal p_rw_dec10 = decimal.Zero;
            decimal p_rw_dec11 = decimal.Zero;
            decimal p_rw_dec12 = decimal.Zero;
            decimal p_rw_dec13 = decimal.Zero;
            decimal p_rw_dec14 = decimal.Zero;
            decimal p_rw_dec15 = decimal.Zero;
            decimal p_rw_dec16 = decimal.Zero;
            decimal p_rw_dec17 = decimal.Zero;
            int l_anzahl = 0;
            int l_zaehler = 0;
            bool l_ergebnis = false;
            bool t_w6 = false;
            bool kontrolle_BG_20_dokumentenzu_oder_abschlaege = false;
            int l_schritt_try = 0;
            int l_schritt = 0;
            byte l_weiter = 0;
            byte l_schleife = 0;
            byte l_schleife_pruefung = 0;
            l_ergebnis = false;
            l_schleife = 1;
            l_schleife_pruefung = 1;
            // This guard runs once and checks nothing. Only a stop flag that is already set skips
            // the body.
            while (l_schleife_pruefung == l_schleife)
            {
                l_schleife_pruefung++;
            }
            l_schleife_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_schleife = 0;
            }
            while (l_schleife == 1)
            {
                // p_rechnung_02 supplies the check switches, the tax list and the output tables
                // used below.
                l_rechnung_02 = null;
                l_rechnung_02 = l_BG_00_INVOICE.p_rechnung_02;

                kontrolle_BG_20_dokumentenzu_oder_abschlaege = false;
                kontrolle_BG_20_dokumentenzu_oder_abschlaege = l_rechnung_02.p_f_pruefung_ausfuehren("cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES");

                // Text comparison first: the computed value is turned into text and compared with
                // the stated text. Only when the texts differ does the numeric test run, and it
                // reports only a non-zero two-place difference, so a difference in formatting
                // alone adds no message.
                if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount != cls_konvertierung.p_f_decimal_to_string_v1(l_totals.p_BT_106_Summe_aller_Positionen))
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = l_totals.p_BT_106_Summe_aller_Positionen;
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        if (l_totals.p_BT_107_Summe_Nachlaesse + l_totals.p_BT_108_Summe_Zuschlaege == decimal.Zero)
                        {
                            l_ausgabe = string.Empty;
                            l_ausgabe = "\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                        else
                        {
                            l_ausgabe = string.Empty;
                            l_ausgabe = "\"Positionssumme\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                    }
                }
                // Allowances and charges are compared only when the BG_20 check is enabled.
                if (kontrolle_BG_20_dokumentenzu_oder_abschlaege == true)
                {
                    p_rw_dec1 = decimal.Zero;
                    // The computed allowance total is negated before the first test, so a stated
                    // negative total equal to it passes. A stated positive total falls through to
                    // the unnegated comparison below, where it also passes when equal.
                    p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_107_Summe_Nachlaesse * -1, 2);
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level, 2);
                    p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(p_rw_dec2, 2);
                    if (p_rw_dec1 != p_rw_dec2)
                    {
                        p_rw_dec1 = decimal.Zero;
                        p_rw_dec1 = l_totals.p_BT_107_Summe_Nachlaesse;
                        p_rw_dec2 = decimal.Zero;
                        p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level, 2);
                        p_rw_dec3 = decimal.Zero;
                        p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                        if (p_rw_dec3 != decimal.Zero)
                        {
                            l_ausgabe = string.Empty;
                            l_ausgabe = "\"Abschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                    }
                }
                if (kontrolle_BG_20_dokumentenzu_oder_abschlaege == true)
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_108_Summe_Zuschlaege, 2);
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec, 2);
                    p_rw_dec3 = decimal.Zero;
                    // For charges the difference is read minus computed. It is tested once rounded
                    // and then again with the two-place conversion before a message is added.
                    p_rw_dec3 = cls_zahlen.p_f_dec_gerundet(p_rw_dec2 - p_rw_dec1, 2);
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        p_rw_dec1 = decimal.Zero;
                        p_rw_dec1 = l_totals.p_BT_108_Summe_Zuschlaege;
                        p_rw_dec2 = decimal.Zero;
                        p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level, 2);
                        p_rw_dec3 = decimal.Zero;
                        p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                        if (p_rw_dec3 != decimal.Zero)
                        {
                            l_ausgabe = string.Empty;
                            l_ausgabe = "\"Zuschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                    }
                }
                if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat != cls_konvertierung.p_f_decimal_to_string_v1(l_totals.p_BT_109_Gesamtsumme))
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = l_totals.p_BT_109_Gesamtsumme;
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_meldung = string.Empty;
                        l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }
                // The per-rate VAT check runs only when the calculation object holds a
                // tax-calculation table. Each entry needs exactly one breakdown row with its
                // category and rate; otherwise the mismatch is logged and the entry is skipped.
                if (l_berechnungen_betraege.p_dt_steuerberechnungen_nach_steuersaetzen != null)
                {
                    foreach (cls_steuersatz l_steuersatz in l_rechnung_02.p_liste_steuersaetze)
                    {
                        l_mwst_kathegorie = l_steuersatz.p_tax_category_code_string;
                        l_zeilen = null;
                        l_zeilen = cls_datatable.p_f_select(l_dt_vat_breakdown, "id", "percent", l_mwst_kathegorie, l_steuersatz.p_mwst_satz);
                        if (l_zeilen.Length != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_kontrollen_plausibilitaet)
                                                                 + "Keinen passenden Steuersatz gefunden: Kathegorie "
                                                                 + l_mwst_kathegorie + " und " + l_steuersatz.p_mwst_satz + "%"
                                                                 , true);
                            continue;
                        }
                        p_rw_dec1 = decimal.Zero;
                        p_rw_dec1 = cls_zahlen.p_f_convert_to_decimal_v1(l_zeilen[0]["category_tax_amount"], 2);
                        p_rw_dec2 = decimal.Zero;
                        p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_steuersatz.p_category_tax_amount_berechnet, 2);
                        p_rw_dec3 = decimal.Zero;
                        // The difference is read minus computed, and the message lists the
                        // computed value first, then the read one.
                        p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec1 - p_rw_dec2, 2);
                        if (p_rw_dec3 != decimal.Zero)
                        {
                            l_ausgabe = string.Empty;
                            l_ausgabe = "\"MwSt {0}%\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_4_parameter(l_ausgabe, l_steuersatz.p_mwst_satz, p_rw_dec2, p_rw_dec1, Math.Abs(p_rw_dec3));
                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                    }
                }
                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_110_Summe_Umsatzsteuer, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = cls_zahlen.p_f_dec_gerundet(p_rw_dec2 - p_rw_dec1, 2);
                if (p_rw_dec3 != decimal.Zero)
                {
                    l_ausgabe = string.Empty;
                    l_ausgabe = "\"MwST gesamt\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                    l_meldung = string.Empty;
                    l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                    l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                }
                // The accounting-currency VAT is compared only when the invoice currency code and
                // the VAT accounting currency code differ.
                if (l_BG_00_INVOICE.invoice_currency_code != l_BG_00_INVOICE.vat_accounting_currency_code)
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_in_accounting_currency_dec;
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = l_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung;
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = cls_zahlen.p_f_dec_gerundet(p_rw_dec1 - p_rw_dec2, 2);
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        p_rw_dec1 = decimal.Zero;
                        p_rw_dec1 = l_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung;
                        p_rw_dec2 = decimal.Zero;
                        p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr, 2);
                        p_rw_dec3 = decimal.Zero;
                        p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                        if (p_rw_dec3 != decimal.Zero)
                        {
                            l_ausgabe = string.Empty;
                            l_ausgabe = "\"MwSt in Abrechnungswährung\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        }
                    }
                }
                if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat != cls_konvertierung.p_f_decimal_to_string_v1(l_totals.p_BT_112_Gesamtsumme))
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = l_totals.p_BT_112_Gesamtsumme;
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"Gesamtbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_meldung = string.Empty;
                        l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }
                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_113_Gezahlter_Betrag, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = cls_zahlen.p_f_dec_gerundet(p_rw_dec1 - p_rw_dec2, 2);
                if (p_rw_dec3 != decimal.Zero)
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = l_totals.p_BT_113_Gezahlter_Betrag;
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"Vorrauszahlung\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_meldung = string.Empty;
                        l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }
                p_rw_dec1 = decimal.Zero;
                p_rw_dec1 = cls_zahlen.p_f_dec_gerundet(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);
                p_rw_dec2 = decimal.Zero;
                p_rw_dec2 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_114_Rundungsbetrag, 2);
                p_rw_dec3 = decimal.Zero;
                p_rw_dec3 = cls_zahlen.p_f_dec_gerundet(p_rw_dec1 - p_rw_dec2, 2);
                if (p_rw_dec3 != decimal.Zero)
                {
                    p_rw_dec1 = decimal.Zero;
                    p_rw_dec1 = l_totals.p_BT_114_Rundungsbetrag;
                    p_rw_dec2 = decimal.Zero;
                    p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount, 2);
                    p_rw_dec3 = decimal.Zero;
                    p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                    if (p_rw_dec3 != decimal.Zero)
                    {
                        l_ausgabe = string.Empty;
                        l_ausgabe = "\"Rundungsbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                        l_meldung = string.Empty;
                        l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                    }
                }
                if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment != cls_konvertierung.p_f_decimal_to_string_v1(l_totals.p_BT_115_Faelliger_Betrag))
                {
                    // The amount-due comparison is skipped when the computed paid amount formats
                    // to the text "0".
                    if (cls_konvertierung.p_f_decimal_to_string_v1(l_totals.p_BT_113_Gezahlter_Betrag) != "0")
                    {
                        p_rw_dec1 = decimal.Zero;
                        p_rw_dec1 = l_totals.p_BT_115_Faelliger_Betrag;
                        p_rw_dec2 = decimal.Zero;
                        p_rw_dec2 = cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment, 2);
                        p_rw_dec3 = decimal.Zero;
                        p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec2 - p_rw_dec1, 2);
                        if (p_rw_dec3 != decimal.Zero)
                        {
                            l_ausgabe = string.Empty;
                            l_ausgabe = "\"Zu zahlender Betrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                            l_meldung = string.Empty;
                            l_meldung = cls_texte.p_f_format_3_parameter(l_ausgabe, p_rw_dec1, p_rw_dec2, Math.Abs(p_rw_dec3));
                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                        }
                    }
                }

                // p_rw_dec9 and p_rw_dec10 will hold the allowance and charge totals read from the
                // allowances and charges output table. They are compared later with the Abschläge
                // and Zuschläge rows of the totals table.
                p_rw_dec9 = decimal.Zero;
                p_rw_dec10 = decimal.Zero;
                if (kontrolle_BG_20_dokumentenzu_oder_abschlaege)
                {
                    if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege) != null)
                    {
                        if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows.Count > 0)
                        {
                            l_anzahl = 0;
                            l_meldung = string.Empty;
                            l_meldung = Convert.ToString(l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows[0].ItemArray.GetValue(0));
                            // The first row is treated as a header and skipped when its first cell
                            // is Art, or "Art" or "Kategorie" including the quotes.
                            if ((l_meldung == "Art") || (l_meldung == "\"Art\"") || (l_meldung == "\"Kategorie\""))
                            {
                                l_anzahl = 1;
                            }
                            l_zaehler = 0;
                            l_zaehler = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows.Count;
                            for (int i = l_anzahl; i < l_zaehler; i++)
                            {
                                l_zeile = null;
                                l_zeile = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows[i];
                                // A row without Betrag that is not completely empty is reported by
                                // its Art value. Fully empty rows are ignored.
                                if (l_zeile["Betrag"] == DBNull.Value)
                                {
                                    t_w6 = false;
                                    t_w6 = cls_allgemeine.p_f_datarow_ist_leer(l_zeile);
                                    if (t_w6 == false)
                                    {
                                        cls_meldungen.p_v_erreicht();
                                        l_meldung = string.Empty;
                                        l_meldung = cls_texte.p_f_format_1_parameter("Pos {0} enthält für Menge bzw. Einzelpreis keine gueltigen Werte.",
                                                                                      l_zeile["Art"]);
                                        // If the stop flag is already set, cls_stop.p_f_err is
                                        // called and its result decides whether the row loop ends
                                        // here. The message is added only when the loop goes on.
                                        l_schritt++;
                                        if (cls_statics.p_eigenschaften.p_stop)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop)
                                        {
                                            break;
                                        }
                                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                    }
                                }
                                else
                                {
                                    l_meldung = string.Empty;
                                    l_meldung = Convert.ToString(l_zeile["Betrag"]);
                                    p_rw_dec16 = decimal.Zero;
                                    p_rw_dec16 = cls_konvertierung.p_f_convert_to_decimal_v1(l_meldung, 2);
                                    // Positive amounts count as charges; zero and negative ones
                                    // count as allowances. Example: amounts 10.00, -5.00 and 3.00
                                    // give charges of 13.00 and allowances of -5.00.
                                    if (p_rw_dec16 > 0)
                                    {
                                        p_rw_dec10 += p_rw_dec16;
                                    }
                                    else
                                    {
                                        p_rw_dec9 += p_rw_dec16;
                                    }
                                    l_meldung = string.Empty;
                                    p_rw_dec11 = decimal.Zero;
                                    try
                                    {
                                        l_schritt_try++;
                                        l_meldung = Convert.ToString(l_zeile["MwSt"]);
                                        p_rw_dec11 = cls_konvertierung.p_f_convert_to_decimal_v1(l_meldung, 2);
                                    }
                                    catch (Exception ex)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                                    }
                                    try
                                    {
                                        l_schritt_try++;
                                    }
                                    catch (Exception ex)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
                p_rw_dec8 = decimal.Zero;
                // The totals output table is read twice. The first pass picks the position sum,
                // total VAT and grand total by a substring of the first cell. The second pass
                // compares each named row with the computed figures.
                if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege) != null)
                {
                    if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count > 0)
                    {
                        p_rw_dec6 = decimal.Zero;
                        p_rw_dec4 = decimal.Zero;
                        p_rw_dec3 = decimal.Zero;
                        l_anzahl = 0;
                        l_zaehler = 0;
                        l_zaehler = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count;
                        // First pass over the totals table; a later row whose label contains the
                        // same text overwrites an earlier one.
                        for (int i = l_anzahl; i < l_zaehler; i++)
                        {
                            l_zeile = null;
                            l_zeile = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows[i];
                            l_meldung = string.Empty;
                            l_meldung = Convert.ToString(l_zeile[0]);
                            // Contains matches labels with or without quotes. The second pass
                            // below compares Name exactly, quotes included.
                            if (l_meldung.Contains("Positionssumme") == true)
                            {
                                p_rw_dec6 = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(l_zeile[1]), 2);
                            }
                            else if (l_meldung.Contains("MwSt gesamt") == true)
                            {
                                p_rw_dec4 = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(l_zeile[1]), 2);

                            }
                            else if (l_meldung.Contains("Gesamtbetrag") == true)
                            {
                                p_rw_dec3 = cls_konvertierung.p_f_convert_to_decimal_v1(Convert.ToString(l_zeile[1]), 2);
                            }
                        }

                        l_anzahl = 0;
                        l_zaehler = 0;
                        l_zaehler = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count;
                        // Second pass over the totals table: each row's Wert is converted once,
                        // and its Name decides which computed figure it is held against.
                        for (int i = l_anzahl; i < l_zaehler; i++)
                        {
                            l_zeile = null;
                            l_zeile = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows[i];
                            l_meldung = string.Empty;
                            // Each totals row is read through its Wert and Name columns. Names are
                            // compared including the surrounding quotes.
                            l_meldung = Convert.ToString(l_zeile["Wert"]);
                            p_rw_dec16 = decimal.Zero;
                            p_rw_dec16 = cls_konvertierung.p_f_convert_to_decimal_v1(l_meldung, 2);
                            l_format = string.Empty;
                            l_format = Convert.ToString(l_zeile["Name"]);
                            if (l_format == "\"Positionssumme\"")
                            {
                                p_rw_dec5 = decimal.Zero;
                                p_rw_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec7, 2);
                                // The computed position sum BT-106 is the reference for the
                                // "Positionssumme" row.
                                p_rw_dec5 = l_totals.p_BT_106_Summe_aller_Positionen;
                                if (p_rw_dec16 != p_rw_dec5)
                                {
                                    cls_meldungen.p_v_erreicht();
                                    l_meldung = string.Empty;
                                    l_meldung = cls_texte.p_f_format_3_parameter("\"Positionssumme\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.",
                                                                                          p_rw_dec5,
                                                                                          p_rw_dec16,
                                                                                          cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec5 - p_rw_dec16, 2));
                                    l_schritt++;
                                    if (cls_statics.p_eigenschaften.p_stop)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                                    }
                                    if (cls_statics.p_eigenschaften.p_stop)
                                    {
                                        break;
                                    }
                                    // If the difference equals the total VAT read from the same
                                    // table, the positions are said to hold gross prices. This is
                                    // stated as a fact when p_dt_positionen_enthaelt_brutto_preise
                                    // is true and as a guess otherwise. Example: computed 119.00
                                    // and read 100.00 differ by 19.00, and with a total VAT of
                                    // 19.00 in the table the notice is added.
                                    if ((cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec5 - p_rw_dec16, 2)) == p_rw_dec4)
                                    {
                                        cls_meldungen.p_v_erreicht();
                                        if (l_rechnung_02.p_dt_positionen_enthaelt_brutto_preise == true)
                                        {
                                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen("Die Liste der Positionen enthält die Bruttopreise der Artikel.");
                                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen("Der Differenzbetrag entspricht der MwSt.");
                                        }
                                        else
                                        {
                                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen("Die Liste der Positionen enthält vermutlich die Bruttopreise der Artikel, da der Differenzbetrag der MwSt entspricht.");
                                        }
                                    }
                                }
                            }
                            else if (l_format == "\"Zuschläge\"")
                            {
                                if (kontrolle_BG_20_dokumentenzu_oder_abschlaege == true)
                                {
                                    // The charges read from the allowances and charges output
                                    // table are compared with the Zuschläge row, and a mismatch
                                    // adds a message.
                                    if (p_rw_dec16 != cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec10, 2))
                                    {
                                        cls_meldungen.p_v_erreicht();
                                        l_meldung = string.Empty;
                                        l_meldung = cls_texte.p_f_format_3_parameter("\"Zuschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.",
                                                                                      p_rw_dec10,
                                                                                      p_rw_dec16,
                                                                                      cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec10 - p_rw_dec16, 2));
                                        l_schritt++;
                                        if (cls_statics.p_eigenschaften.p_stop)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop)
                                        {
                                            break;
                                        }
                                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                    }
                                }
                            }
                            else if (l_format == "\"Abschläge\"")
                            {
                                if (kontrolle_BG_20_dokumentenzu_oder_abschlaege == true)
                                {
                                    // Allowances, kept as a negative sum, are compared with the
                                    // Abschläge row, so that row must be stated with a negative
                                    // sign to match.
                                    if (p_rw_dec16 != cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec9, 2))
                                    {
                                        l_meldung = string.Empty;
                                        l_meldung = cls_texte.p_f_format_3_parameter("\"Abschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.",
                                                                                      p_rw_dec9,
                                                                                      p_rw_dec16,
                                                                                      cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec9 - p_rw_dec16, 2));
                                        l_schritt++;
                                        if (cls_statics.p_eigenschaften.p_stop)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop)
                                        {
                                            break;
                                        }
                                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                    }
                                }
                            }
                            else if (l_format == "\"Gesamt netto\"")
                            {
                                if (p_rw_dec9 != decimal.Zero)
                                {
                                    p_rw_dec7 += p_rw_dec9;
                                }
                                if (p_rw_dec10 != decimal.Zero)
                                {
                                    p_rw_dec7 += p_rw_dec10;
                                }
                                p_rw_dec5 = decimal.Zero;
                                p_rw_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec7, 2);
                                // The "Gesamt netto" row is compared with BT-109 from the computed
                                // totals.
                                p_rw_dec5 = l_totals.p_BT_109_Gesamtsumme;
                                if (p_rw_dec16 != p_rw_dec5)
                                {
                                    cls_meldungen.p_v_erreicht();
                                    l_meldung = string.Empty;
                                    l_meldung = cls_texte.p_f_format_3_parameter("\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.",
                                                                                  p_rw_dec5,
                                                                                  p_rw_dec16,
                                                                                  cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec5 - p_rw_dec16, 2));
                                    l_schritt++;
                                    if (cls_statics.p_eigenschaften.p_stop)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                                    }
                                    if (cls_statics.p_eigenschaften.p_stop)
                                    {
                                        break;
                                    }
                                    l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                }
                            }
                            else if (l_format == "\"MwSt gesamt\"")
                            {
                                p_rw_dec5 = decimal.Zero;
                                p_rw_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec13, 2);
                                // The "MwSt gesamt" row is compared with BT-110 from the computed
                                // totals.
                                p_rw_dec5 = l_totals.p_BT_110_Summe_Umsatzsteuer;
                                if (p_rw_dec16 != p_rw_dec5)
                                {
                                    cls_meldungen.p_v_erreicht();
                                    l_meldung = string.Empty;
                                    l_meldung = "Die \"MwSt gesamt\" wurde vermutlich speziell berechnet (siehe \"Umsatzsteueraufschlüsselung\").";
                                    p_rw_dec8 = decimal.Zero;
                                    p_rw_dec5 = decimal.Zero;
                                    p_rw_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec8, 2);
                                    p_rw_dec5 = l_totals.p_BT_106_Summe_aller_Positionen;
                                    if (p_rw_dec16 != p_rw_dec5)
                                    {
                                        l_meldung = string.Empty;
                                        l_meldung = cls_texte.p_f_format_3_parameter("\"MwSt gesamt\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.",
                                                                                      p_rw_dec5,
                                                                                      p_rw_dec16,
                                                                                      cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec5 - p_rw_dec16, 2));
                                        l_schritt++;
                                        if (cls_statics.p_eigenschaften.p_stop)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop)
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (l_format == "\"Gesamtbetrag\"")
                            {
                                p_rw_dec5 = decimal.Zero;
                                p_rw_dec5 = p_rw_dec7 + cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec13, 2);
                                if (p_rw_dec16 != p_rw_dec5)
                                {
                                    if (p_rw_dec8 != decimal.Zero)
                                    {
                                        cls_meldungen.p_v_erreicht();
                                        l_meldung = string.Empty;
                                        l_meldung = "Der \"Gesamtbetrag\" berechnet sich mit einer speziellen \"MwSt gesamt\" (siehe \"Umsatzsteueraufschlüsselung\").";
                                        l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                        p_rw_dec5 = decimal.Zero;
                                        p_rw_dec5 = cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec7 + p_rw_dec8, 2);
                                        if (p_rw_dec16 != p_rw_dec5)
                                        {
                                            cls_meldungen.p_v_erreicht();
                                            l_meldung = string.Empty;
                                            l_meldung = cls_texte.p_f_format_3_parameter("\"Gesamtbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.",
                                                                                          p_rw_dec5,
                                                                                          p_rw_dec16,
                                                                                          cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec5 - p_rw_dec16, 2));
                                            l_schritt++;
                                            if (cls_statics.p_eigenschaften.p_stop)
                                            {
                                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                                            }
                                            if (cls_statics.p_eigenschaften.p_stop)
                                            {
                                                break;
                                            }
                                            l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                        }
                                    }
                                }
                            }
                            else if (l_format == "\"Vorauszahlung\"")
                            {
                                // The Vorauszahlung branch scans the whole totals table again for
                                // the prepayment and amount-due rows, and checks amount due =
                                // grand total - prepayment. Example: a grand total of 1190.00 and
                                // a prepayment of 190.00 give 1000.00, so a stated 1000.00 adds no
                                // message. The check runs only when prepayment, amount due and the
                                // grand total from the first pass are all non-zero.
                                p_rw_dec15 = decimal.Zero;
                                p_rw_dec17 = decimal.Zero;
                                try
                                {
                                    l_schritt_try++;
                                    foreach (DataRow l_zeile1 in l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows)
                                    {
                                        if (Convert.ToString(l_zeile1[0]).Contains("Vorauszahlung") == true)
                                        {
                                            p_rw_dec15 = cls_konvertierung.p_f_convert_to_decimal_v1(l_zeile1[1], 2);
                                        }
                                        else if (Convert.ToString(l_zeile1[0]).Contains("Zu zahlender Betrag") == true)
                                        {
                                            p_rw_dec17 = cls_konvertierung.p_f_convert_to_decimal_v1(l_zeile1[1], 2);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_schritt_try.ToString());
                                }
                                if (p_rw_dec15 != decimal.Zero)
                                {
                                    if (p_rw_dec17 != decimal.Zero)
                                    {
                                        if (p_rw_dec3 != decimal.Zero)
                                        {
                                            p_rw_dec14 = decimal.Zero;
                                            p_rw_dec14 = p_rw_dec3 - p_rw_dec15;
                                            p_rw_dec12 = decimal.Zero;
                                            p_rw_dec12 = p_rw_dec17 - p_rw_dec14;
                                            if (p_rw_dec12 != decimal.Zero)
                                            {
                                                cls_meldungen.p_v_erreicht();
                                                l_meldung = string.Empty;
                                                l_meldung = cls_texte.p_f_format_3_parameter("\"Zu zahlender Betrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.",
                                                                                              p_rw_dec14,
                                                                                              p_rw_dec17,
                                                                                              cls_konvertierung.p_f_convert_to_decimal_v1(p_rw_dec12, 2));
                                                l_schritt++;
                                                if (cls_statics.p_eigenschaften.p_stop)
                                                {
                                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_schritt.ToString());
                                                }
                                                if (cls_statics.p_eigenschaften.p_stop)
                                                {
                                                    break;
                                                }
                                                l_liste_fehlermeldungen.p_v_fehlermeldungen_hinzufuegen(l_meldung);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                l_ergebnis = true;
                l_schleife++;
            }
            l_schleife = 0;
            l_rechnung_02 = null;
            return l_ergebnis;
        }

        /// <summary>
        /// Sums the recomputed net of all top-level rows with the given rate, across categories.
        /// The allowance and charge readers use this sum as the base of percentage amounts. Column
        /// names in a DataTable filter are matched without regard to case here, so Ebene finds
        /// ebene. Example: rows at 19 % with 28.40 and 71.60 give 100.00.
        /// </summary>
        internal static decimal p_f_netto_summe_alle_positionen_berechnen(DataTable l_dt_positionen, decimal l_mwst_satz)
        {
            DataRow[] l_zeilen = null;
            DataRow l_zeile = null;
            string l_aufruf = null;
            decimal l_summe_netto = 0;
            int p_länge = 0;
            int l_zaehler = 0;
            l_aufruf = string.Empty;
            // The rate goes into the filter as text, so cls_zahlen.p_f_decimal_to_string_v1 must
            // produce a number the DataTable expression parser accepts, with a point as decimal
            // separator.
            l_aufruf = "Ebene" + " = 0  AND "
                      + "item_vat_rate" + " = " + cls_zahlen.p_f_decimal_to_string_v1(l_mwst_satz);
            l_zeilen = null;
            l_zeilen = l_dt_positionen.Select(l_aufruf);
            l_summe_netto = decimal.Zero;
            p_länge = 0;
            p_länge = l_zeilen.Length;
            for (int i = 0; i < p_länge; i++)
            {
                l_zeile = null;
                l_zeile = l_zeilen[i];
                // Each row's computed net is converted with two places before it is added.
                l_summe_netto += cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["gesamt_netto_der_position_berechnet"], 2);
            }
            l_zaehler = 0;
            l_zeilen = null;
            l_zeile = null;
            return l_summe_netto;
        }

        /// <summary>
        /// Like p_f_netto_summe_alle_positionen_berechnen, but also restricted to one category.
        /// p_f_totals_berechnen calls it once per tax entry.
        /// </summary>
        private static decimal p_f_netto_summe_positionen_der_kategorie_berechnen(DataTable l_dt_positionen, string l_kategorie, decimal l_mwst_satz)
        {
            decimal l_summe_netto = decimal.Zero;
            // Single quotes in the category are doubled, so the category text cannot end the
            // string literal in the filter early. ISNULL maps a missing row category to an empty
            // string, so a null or empty category matches rows whose code is null or empty.
            string l_aufruf = "Ebene" + " = 0  AND "
                      + "item_vat_rate" + " = " + cls_zahlen.p_f_decimal_to_string_v1(l_mwst_satz)
                      + " AND ISNULL(item_vat_category_code, '') = '" + (l_kategorie ?? string.Empty).Replace("'", "''") + "'";
            foreach (DataRow l_zeile in l_dt_positionen.Select(l_aufruf))
            {
                l_summe_netto += cls_zahlen.p_f_convert_to_decimal_v1(l_zeile["gesamt_netto_der_position_berechnet"], 2);
            }
            return l_summe_netto;
        }


    }
}

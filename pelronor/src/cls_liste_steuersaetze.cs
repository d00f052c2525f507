/*
 * Keeps the list of VAT category entries for an invoice and finds or creates entries by category
 * code, rate, computed taxable amount and the allowance flags. The text-input p_f_add parses its
 * arguments and searches in two passes. If nothing matches, it creates the entry through the
 * enum-based creator, which also records a row in a private DataTable. The decimal-input overloads
 * create entries through string-based creators, which set a name and write no row. The
 * p_f_steuersatz lookups and p_f_tax_category_code_zu_prozentsatz only read the list and never
 * add.
 */
using System;
using System.Collections.Generic;
using s2industries.ZUGFeRD;

using System.Data;

namespace pelronor
{
    /// <summary>
    /// Because the class derives from List, callers can also add, remove or reorder entries
    /// directly, and such changes never reach the DataTable.
    /// </summary>
    internal class cls_liste_steuersaetze : List<cls_steuersatz>
    {
        #region Deklarationen

        /// <summary>
        /// Built once in the constructor; rows are added only by the enum-based creator, so entries
        /// made by the other creators or by direct List calls have no row here.
        /// </summary>
        DataTable pr_tabelle { get; set; } = null;

        #endregion Deklarationen

        #region Konstruktoren

        internal cls_liste_steuersaetze() : base()
        {
            // The table has to exist before the first p_f_add, because the enum-based creator
            // writes into it without checking.
            pr_v_tabelle_anlegen();
        }

        #endregion Konstruktoren

        #region interne Methoden

        /// <summary>
        /// Finds or creates the entry for a code, rate and taxable amount given as text and returns
        /// it. The rate is converted to two places through cls_zahlen, and a missing amount counts
        /// as 0.
        /// </summary>
        internal cls_steuersatz p_f_add(string l_category_code, string l_percent, string l_category_taxable_amount, bool l_allowance_charge = false, bool l_allowance = false)
        {
            cls_steuersatz mo_steuersatz = null;

            TaxCategoryCodes lEn_tax_category_code = 0;

            decimal ldec_percent = 0;
            decimal ldec_category_taxable_amount = 0;

            bool b_convert;

            b_convert = false;
            // On failure TryParse leaves the code at its default 0 and processing goes on, so an
            // empty or unknown code is matched as 0.
            b_convert = Enum.TryParse(l_category_code, out lEn_tax_category_code);
            if (!b_convert)
            {
                cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_add) + " - Fehler beim Erkennen eines 'TaxCategoryCodes'", false);
            }

            ldec_percent = 0;
            ldec_percent = cls_zahlen.p_f_convert_to_decimal_v1(l_percent, 2);
            ldec_category_taxable_amount = 0;
            if (!String.IsNullOrEmpty(l_category_taxable_amount))
            {
                ldec_category_taxable_amount = cls_zahlen.p_f_convert_to_decimal_v1(l_category_taxable_amount, 2);
            }

            // With an empty list both searches are skipped and the entry is created at once,
            // including its table row.
            if (this.Count == 0)
            {
                mo_steuersatz = null;
                mo_steuersatz = pr_v_steuersatz_hinzufuegen(lEn_tax_category_code, ldec_percent, ldec_category_taxable_amount, l_allowance_charge, l_allowance);
                return mo_steuersatz;
            }

            #region '1. Suche nach vorhandenem Element bei LEER TaxCategoryCode bzw. "-1"

            // The first pass runs only for an empty or null code. It ignores the category and
            // matches on rate and computed taxable amount, so an entry without a code attaches to
            // any existing category with the same rate and base.
            if (String.IsNullOrEmpty(l_category_code))
            {
                mo_steuersatz = null;
                foreach (cls_steuersatz l_steuersatz in this)
                {
                    //LH240308 nach nun vorhandenen Elementen suchen
                    if (l_steuersatz.p_mwst_satz != ldec_percent)
                    {
                        continue;
                    }

                    // For an allowance the compared base is forced negative; for example, amount
                    // '100,00' with l_allowance true is compared as -100.00. The variable itself
                    // changes, so the negative value is also what gets filled in or stored later.
                    // Repeating this on each entry yields the same value every time.
                    if (l_allowance)
                    {
                        //Bei CAT_O (Abschlag/Umlage auf Rechnungsebene)
                        ldec_category_taxable_amount = Math.Abs(ldec_category_taxable_amount) * -1.0M;
                    }

                    if (l_steuersatz.p_category_taxable_amount_berechnet != ldec_category_taxable_amount)
                    {
                        continue;
                    }

                    mo_steuersatz = l_steuersatz;

                    // A found entry takes over the caller's allowance flags, so later searches see
                    // the new flags.
                    l_steuersatz.p_allowance_charge = l_allowance_charge;
                    l_steuersatz.p_allowance = l_allowance;
                    break;
                }
            }

            #endregion '1. Suche nach vorhandenem Element bei LEER TaxCategoryCode bzw. "-1"

            #region '2. Suche nach vorhandenem Element unter allen

            // The second pass runs when the first found nothing or did not run. It requires equal
            // enum code, rate and both flags, and it ignores the taxable amount. For an empty code
            // the enum is 0 here, so it can match only entries whose enum is also 0.
            if (mo_steuersatz == null)
            {
                mo_steuersatz = null;

                foreach (cls_steuersatz l_steuersatz in this)
                {
                    //LH240308 nach nun vorhandenen Elementen suchen

                    if (l_steuersatz.p_tax_category_code_enum != lEn_tax_category_code)
                    {
                        continue;
                    }

                    if (l_steuersatz.p_mwst_satz != ldec_percent)
                    {
                        continue;
                    }

                    //LH240381 Unterscheidung Abschlag bzw
                    if (l_steuersatz.p_allowance_charge != l_allowance_charge)
                    {
                        continue;
                    }

                    if (l_steuersatz.p_allowance != l_allowance)
                    {
                        continue;
                    }

                    mo_steuersatz = l_steuersatz;
                    break;
                }
            }

            #endregion '2. Suche nach vorhandenem Element unter allen

            if (mo_steuersatz != null)
            {
                //Objekt vorhanden
                if (mo_steuersatz.p_category_taxable_amount_berechnet == 0)
                {
                    mo_steuersatz.p_category_taxable_amount_berechnet = ldec_category_taxable_amount;
                }
                return mo_steuersatz;
            }

            //Kein Objekt vorhanden -> neu anlegen

            mo_steuersatz = null;
            mo_steuersatz = pr_v_steuersatz_hinzufuegen(lEn_tax_category_code, ldec_percent, ldec_category_taxable_amount, l_allowance_charge, l_allowance);

            return mo_steuersatz;
        }

        /// <summary>
        /// Decimal-input variant. It matches only on the code text and the rate, ignoring amount
        /// and flags, and returns the first hit unchanged. With no hit it creates an entry through
        /// the string-based creator, which stores the net sum but leaves the computed taxable
        /// amount at 0.
        /// </summary>
        internal cls_steuersatz p_f_add(string l_category_code, decimal l_mwst_prozent, decimal l_summe_der_positionen_berechnet,
                    bool l_allowance_charge, bool l_allowance)
        {
            cls_steuersatz mo_steuersatz = null;
            bool lb_exit = false;
            int li_anz_arr = 0;
            int li_i = 0;

            if (this.Count == 0)
            {
                mo_steuersatz = null;
                mo_steuersatz = pr_v_steuersatz_hinzufuegen(l_category_code, l_mwst_prozent, l_summe_der_positionen_berechnet,
                    l_allowance_charge, l_allowance);
                return mo_steuersatz;
            }

            lb_exit = false;
            li_anz_arr = 0;
            li_anz_arr = this.Count;

            li_i = 0;
            // mo_steuersatz holds the last entry examined even when nothing matched, so lb_exit,
            // not mo_steuersatz, tells whether the loop ended on a match.
            while (li_i < li_anz_arr)
            {
                mo_steuersatz = null;
                mo_steuersatz = this[li_i];

                // The index moves on before the checks, so each continue advances to the next
                // entry.
                ++li_i;

                // The string comparison is exact and case-sensitive, so 's' does not match 'S'.
                if (mo_steuersatz.p_tax_category_code_string != l_category_code)
                {
                    continue;
                }
                if (mo_steuersatz.p_mwst_satz != l_mwst_prozent)
                {
                    continue;
                }

                lb_exit = true;
                break;
            }

            li_i = 0;

            if (lb_exit == true)
            {
                return mo_steuersatz;
            }

            mo_steuersatz = null;
            mo_steuersatz = pr_v_steuersatz_hinzufuegen(l_category_code, l_mwst_prozent, l_summe_der_positionen_berechnet,
                    l_allowance_charge, l_allowance);
            return mo_steuersatz;
        }

        /// <summary>
        /// Always appends a new entry, with or without existing ones, and does no lookup. Repeated
        /// calls with the same values therefore give separate entries. l_amount becomes the
        /// computed taxable amount and l_summe_der_positionen_berechnet the net sum.
        /// </summary>
        internal cls_steuersatz p_f_add(string l_category_code, decimal l_mwst_prozent, decimal l_summe_der_positionen_berechnet, decimal l_amount,
                    bool l_allowance_charge, bool l_allowance)
        {
            cls_steuersatz mo_steuersatz = null;

            if (this.Count == 0)
            {
                mo_steuersatz = null;
                mo_steuersatz = pr_v_steuersatz_hinzufuegen(l_category_code, l_mwst_prozent, l_summe_der_positionen_berechnet,
                    l_amount,
                    l_allowance_charge, l_allowance);
                return mo_steuersatz;
            }

            mo_steuersatz = null;

            //LH240425
            mo_steuersatz = pr_v_steuersatz_hinzufuegen(l_category_code, l_mwst_prozent, l_summe_der_positionen_berechnet,
                    l_amount,
                    l_allowance_charge, l_allowance);
            return mo_steuersatz;
        }

        /// <summary>
        /// Returns the enum name of the first entry whose rate and computed taxable amount match
        /// the text values, or null if none match. Unlike p_f_add, the sign for the comparison
        /// follows each entry's own p_allowance flag. For example, text '100' matches an allowance
        /// entry holding -100.00 or a normal entry holding 100.00, whichever comes first. Parsing
        /// goes through cls_konvertierung here.
        /// </summary>
        internal string p_f_tax_category_code_zu_prozentsatz(string l_mwst_prozent, string l_category_taxable_amount)
        {
            cls_steuersatz mo_steuersatz = null;
            decimal ldec_prozent = 0;
            decimal ldec_category_taxable_amount = 0;

            ldec_prozent = 0;
            ldec_prozent = cls_konvertierung.p_f_convert_to_decimal_v1(l_mwst_prozent, 2);

            ldec_category_taxable_amount = 0;
            if (!String.IsNullOrEmpty(l_category_taxable_amount))
            {
                ldec_category_taxable_amount = cls_konvertierung.p_f_convert_to_decimal_v1(l_category_taxable_amount, 2);
            }

            #region '1. Suche nach vorhandenem Element bei LEER TaxCategoryCode bzw. "-1"

            mo_steuersatz = null;

            foreach (cls_steuersatz l_steuersatz in this)
            {
                //LH240308 nach nun vorhandenen Elementen suchen
                if (l_steuersatz.p_mwst_satz != ldec_prozent)
                {
                    continue;
                }

                // Copied per entry so that the sign flip for one allowance entry does not carry
                // over to the entries after it.
                decimal ldec_vergleichsbetrag = ldec_category_taxable_amount;
                if (l_steuersatz.p_allowance)
                {
                    //Bei CAT_O (Abschlag/Umlage auf Rechnungsebene)
                    ldec_vergleichsbetrag = Math.Abs(ldec_category_taxable_amount) * -1.0M;
                }

                if (l_steuersatz.p_category_taxable_amount_berechnet != ldec_vergleichsbetrag)
                {
                    continue;
                }

                mo_steuersatz = l_steuersatz;
                break;
            }

            #endregion '1. Suche nach vorhandenem Element bei LEER TaxCategoryCode bzw. "-1"

            #region '2. Suche nach vorhandenem Element unter allen

            if (mo_steuersatz == null)
            {
                mo_steuersatz = null;

                foreach (cls_steuersatz l_steuersatz in this)
                {
                    if (l_steuersatz.p_mwst_satz != ldec_prozent)
                    {
                        continue;
                    }

                    decimal ldec_vergleichsbetrag = ldec_category_taxable_amount;
                    if (l_steuersatz.p_allowance)
                    {
                        //Bei CAT_O (Abschlag/Umlage auf Rechnungsebene)
                        ldec_vergleichsbetrag = Math.Abs(ldec_category_taxable_amount) * -1.0M;
                    }

                    if (l_steuersatz.p_category_taxable_amount_berechnet != ldec_vergleichsbetrag)
                    {
                        continue;
                    }

                    mo_steuersatz = l_steuersatz;
                    break;
                }
            }

            #endregion '2. Suche nach vorhandenem Element unter allen

            if (mo_steuersatz != null)
            {
                // The name is derived from p_tax_category_code_enum, not from the stored code
                // text.
                return Enum.GetName(typeof(TaxCategoryCodes), mo_steuersatz.p_tax_category_code_enum);
            }

            return null;
        }

        /// <summary>
        /// Looks up without creating. It parses the inputs like the text-input p_f_add and filters
        /// on enum code and rate, and on the computed taxable amount only when amount text is
        /// given. The whole list is scanned and the last match is returned; more than one match is
        /// logged but the last one is still returned. Returns null when nothing matches.
        /// </summary>
        internal cls_steuersatz p_f_steuersatz(string l_category_code, string l_percent, string l_category_taxable_amount)
        {
            cls_steuersatz mo_steuersatz = null;

            TaxCategoryCodes lEn_tax_category_code = 0;

            int li_anzahl = 0;

            bool b_convert;

            decimal ldec_percent = 0;
            decimal ldec_category_taxable_amount = 0;

            b_convert = false;
            b_convert = Enum.TryParse(l_category_code, out lEn_tax_category_code);
            if (!b_convert)
            {
                cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_add) + " - Fehler beim Erkennen eines 'TaxCategoryCodes'", false);
            }

            ldec_percent = 0;
            ldec_percent = cls_zahlen.p_f_convert_to_decimal_v1(l_percent, 2);
            ldec_category_taxable_amount = 0;
            if (!String.IsNullOrEmpty(l_category_taxable_amount))
            {
                ldec_category_taxable_amount = cls_zahlen.p_f_convert_to_decimal_v1(l_category_taxable_amount, 2);
            }

            mo_steuersatz = null;
            li_anzahl = 0;
            foreach (cls_steuersatz z in this)
            {

                if (z.p_tax_category_code_enum != lEn_tax_category_code)
                {
                    continue;
                }

                if (z.p_mwst_satz != ldec_percent)
                {
                    continue;
                }

                if (!String.IsNullOrEmpty(l_category_taxable_amount))
                {
                    if (z.p_category_taxable_amount_berechnet != ldec_category_taxable_amount)
                    {
                        continue;
                    }
                }

                mo_steuersatz = z;
                ++li_anzahl;
            }

            if (li_anzahl > 1)
            {
                cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_add) + " - Zu viele 'cls_steuersaetze' gefunden", false);
            }

            return mo_steuersatz;

        }

        /// <summary>
        /// Returns the first entry whose attached subtotal has a category id equal both to
        /// l_category_code_alt and to the given subtotal's id, and the same taxable amount. If
        /// those two ids differ, nothing can match and the result is null. Entries without an
        /// attached subtotal are logged and skipped.
        /// </summary>
        internal cls_steuersatz p_f_steuersatz(cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_SUB_TOTAL, string l_category_code_alt)
        {
            cls_steuersatz l_steuersatz_vorhanden = null;

            foreach (cls_steuersatz o_ste in this)
            {
                if (o_ste.p_BG_99_TAX_SUB_TOTAL == null)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_steuersatz) + " - Es ist kein 'BG_99_TAX_SUB_TOTAL' angegeben",true);
                    continue;
                }

                cls_statics.p_eigenschaften.p_dummy = "TODO";

                if (o_ste.p_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id != l_category_code_alt)
                {
                    continue;
                }


                cls_statics.p_eigenschaften.p_dummy = "TODO";

                if (o_ste.p_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id != l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id)
                {
                    continue;
                }

                if (o_ste.p_BG_99_TAX_SUB_TOTAL.category_taxable_amount != l_BG_99_TAX_SUB_TOTAL.category_taxable_amount)
                {
                    continue;
                }

                l_steuersatz_vorhanden = o_ste;
                break;
            }

            return l_steuersatz_vorhanden;
        }

        #endregion interne Methoden

        #region private Methoden

        /// <summary>
        /// Setting DataType straight after Columns.Add is accepted because the table has no rows
        /// yet. The only row writer leaves name, tax_scheme and tax_exemption_reason as DBNull.
        /// </summary>
        private void pr_v_tabelle_anlegen()
        {
            pr_tabelle = null;
            pr_tabelle = new DataTable();

            pr_tabelle.Columns.Add("name").DataType = typeof(String);

            pr_tabelle.Columns.Add("category_code").DataType = typeof(String);
            pr_tabelle.Columns.Add("percent").DataType = typeof(decimal);
            pr_tabelle.Columns.Add("category_taxable_amount").DataType = typeof(decimal);
            pr_tabelle.Columns.Add("tax_scheme").DataType = typeof(String);
            pr_tabelle.Columns.Add("tax_exemption_reason").DataType = typeof(String);

            //LH240308
            pr_tabelle.Columns.Add("allowance_charge").DataType = typeof(bool);
            pr_tabelle.Columns.Add("allowance").DataType = typeof(bool);

        }

        /// <summary>
        /// Setting p_tax_category_code_string also parses it into the enum while that is still 0.
        /// The name joins code and rate; for example, 'S' with 19.00 gives 'S_19.00', with the
        /// decimal mark of the current culture. No table row is written.
        /// </summary>
        private cls_steuersatz pr_v_steuersatz_hinzufuegen(string l_category_code, decimal l_mwst_prozent, decimal l_summe_der_positionen_berechnet,
                            bool l_allowance_charge, bool l_allowance)
        {
            cls_steuersatz mo_steuersatz = null;

            mo_steuersatz = null;
            mo_steuersatz = new cls_steuersatz();

            mo_steuersatz.p_name = String.Empty;
            mo_steuersatz.p_tax_category_code_string = l_category_code;
            mo_steuersatz.p_mwst_satz = l_mwst_prozent;
            mo_steuersatz.p_gesamt_netto_summe_der_positionen_berechnet = l_summe_der_positionen_berechnet;

            mo_steuersatz.p_allowance_charge = l_allowance_charge;
            mo_steuersatz.p_allowance = l_allowance;

            mo_steuersatz.p_name = l_category_code + '_' + l_mwst_prozent;

            this.Add(mo_steuersatz);

            return mo_steuersatz;
        }

        /// <summary>
        /// Same as the other string-based creator, but l_amount is also stored as the computed
        /// taxable amount.
        /// </summary>
        private cls_steuersatz pr_v_steuersatz_hinzufuegen(string l_category_code, decimal l_mwst_prozent, decimal l_summe_der_positionen_berechnet, decimal l_amount,
                            bool l_allowance_charge, bool l_allowance)
        {
            cls_steuersatz mo_steuersatz = null;

            mo_steuersatz = null;
            mo_steuersatz = new cls_steuersatz();

            mo_steuersatz.p_name = String.Empty;
            mo_steuersatz.p_tax_category_code_string = l_category_code;
            mo_steuersatz.p_mwst_satz = l_mwst_prozent;
            mo_steuersatz.p_gesamt_netto_summe_der_positionen_berechnet = l_summe_der_positionen_berechnet;
            mo_steuersatz.p_category_taxable_amount_berechnet = l_amount;

            mo_steuersatz.p_allowance_charge = l_allowance_charge;
            mo_steuersatz.p_allowance = l_allowance;

            mo_steuersatz.p_name = l_category_code + '_' + l_mwst_prozent;

            this.Add(mo_steuersatz);

            return mo_steuersatz;
        }

        /// <summary>
        /// Used by the text-input p_f_add. Setting the enum also fills the code text from the enum
        /// name while the text is empty, and p_name stays null. After the list add it writes the
        /// matching DataTable row, so list and table grow together only for entries made here.
        /// </summary>
        private cls_steuersatz pr_v_steuersatz_hinzufuegen(TaxCategoryCodes l_category_code, decimal l_percent, decimal l_category_taxable_amount,
                            bool l_allowance_charge, bool l_allowance)
        {
            cls_steuersatz mo_steuersatz = null;
            DataRow datarow = null;

            mo_steuersatz = null;
            mo_steuersatz = new cls_steuersatz();

            mo_steuersatz.p_tax_category_code_enum = l_category_code;
            mo_steuersatz.p_mwst_satz = l_percent;
            mo_steuersatz.p_category_taxable_amount_berechnet = l_category_taxable_amount;

            mo_steuersatz.p_allowance_charge = l_allowance_charge;
            mo_steuersatz.p_allowance = l_allowance;

            this.Add(mo_steuersatz);

            datarow = null;
            datarow = pr_tabelle.NewRow();

            datarow["category_code"] = l_category_code;
            datarow["percent"] = l_percent;
            datarow["category_taxable_amount"] = l_category_taxable_amount;

            datarow["allowance_charge"] = l_allowance_charge;
            datarow["allowance"] = l_allowance;

            pr_tabelle.Rows.Add(datarow);

            datarow = null;

            return mo_steuersatz;
        }

        #endregion private Methoden   

    }
}

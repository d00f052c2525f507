/*
 * Holds one VAT category of an invoice: the category code in enum and text form, the rate, amounts
 * read from the document and amounts computed by the program, and two flags for allowance and
 * charge entries. The enum setter and the text setter each fill the other only while it is still
 * empty or 0. Whichever is set first therefore fixes both, and a later change to one does not
 * update the other. The list class in this document searches on the code, rate, computed taxable
 * amount and the two flags.
 */
using s2industries.ZUGFeRD;
using System;
using System.Diagnostics;

namespace pelronor
{
    internal class cls_steuersatz
    {
        #region privte Variablen

        /// <summary>
        /// 0 marks the enum as not yet set; both code setters depend on this to decide whether to
        /// fill the other form.
        /// </summary>
        TaxCategoryCodes pr_tax_category_code_enum = 0;

        // 'Besteuerungscode aus dem XML
        String pr_tax_category_code_string = null;

        decimal pr_mwst_satz = 0;

        #endregion privte Variablen

        #region öffentliche Eigenschaften

        internal TaxCategoryCodes p_tax_category_code_enum
        {
            get
            {
                return pr_tax_category_code_enum;
            }
            // Copies the enum name into the text only when the text is empty. Setting the enum
            // first on a fresh object therefore fills both, while a text set earlier is kept even
            // if it names another category.
            set
            {
                pr_tax_category_code_enum = value;
                if (String.IsNullOrEmpty(pr_tax_category_code_string))
                {
                    pr_tax_category_code_string = Enum.GetName(typeof(TaxCategoryCodes), value);
                }
            }
        }

        /// <summary>
        ///    (BT-95 bzw BT-151(Typ: code)
        ///    Zu überwachen C55 bzw R308
        ///    BG-23 VAT BREAKDOWN
        ///    Richtet sich die Mehrwertsteuer nach den Bezeichnungen auf das Bruttogehalt oder die im Leistungsnachweis zu erstattenden Ausgaben, wird der Code "E" angewandt.
        ///    Wird die Mehrwertsteuersatz auf den Nettobetrag unter BG-27 oder BG-28 erhoben, dar der Code "S" auf den Rechnungsausdruck angedruckt werden.
        /// </summary>
        internal string p_tax_category_code_string
        {
            get
            {
                return pr_tax_category_code_string;
            }
            set
            {
                pr_tax_category_code_string = value;

                // Empty text leaves the enum untouched. Parsing happens only while the enum is 0,
                // so after that the text and the enum can disagree.
                if (!String.IsNullOrEmpty(value))
                {
                    if (pr_tax_category_code_enum == 0)
                    {
                        bool b_convert = false;
                        // On failure TryParse writes 0 into the field, so the enum counts as unset
                        // again and a later non-empty text is parsed anew.
                        b_convert = Enum.TryParse(value, out pr_tax_category_code_enum);
                        if (!b_convert)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen(nameof(cls_steuersatz) + " - Fehler beim Erkennen eines 'TaxCategoryCodes'", false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// CAT_Z
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal TaxRegistrationSchemeID p_tax_scheme { get; set; } = TaxRegistrationSchemeID.VA;

        /// <summary>
        /// CAT_O
        /// </summary>

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal cls_BG_99_TAX_SUB_TOTAL p_BG_99_TAX_SUB_TOTAL { get; set; } = null;

        /// <summary>
        /// The string-based creators in the list class set this to code and rate, such as
        /// 'S_19.00'. The enum-based creator does not set it.
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal String p_name { get; set; } = null;

        /// <summary>
        /// CAT_AE, CAT_O
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal String p_tax_exemption_reason { get; set; } = null;

        #endregion öffentliche Eigenschaften

        #region öffentliche Variablen

        /// <summary>
        /// The list class compares this with decimal equality, which ignores scale: 19 and 19.00
        /// match, but 19.004 and 19.00 do not.
        /// </summary>
        internal decimal p_mwst_satz
        {
            get { return this.pr_mwst_satz; }
            set { this.pr_mwst_satz = value; }
        }

        /// <summary>
        /// The field: target puts the attribute on the property's backing field, hiding that field
        /// in debugger windows while the property itself stays visible.
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_mwst_betrag_der_positionen_berechnet { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_gesamt_netto_summe_der_positionen_ausgelesen { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_gesamt_netto_summe_der_positionen_berechnet { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_grundbetrag { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_category_tax_amount_ausgelesen { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_category_tax_amount_berechnet { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_category_tax_amount_aus_vat_breakdown_ausgelesen { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_category_taxable_amount_aus_vat_breakdown_ausgelesen { get; set; } = 0;

        /// <summary>
        /// The list class searches on this value and treats 0 as not yet filled, writing a new
        /// amount into it only in that case.
        /// </summary>
        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_category_taxable_amount_berechnet { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_summe_der_abschlaege_ausgelesen { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_summe_der_abschlaege_berechnet { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_summe_der_zuschlaege_ausgelesen { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_summe_der_zuschlaege_berechnet { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_mwst_betrag_der_abschlaege_ausgelesen { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_mwst_betrag_der_abschlaege_berechnet { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_mwst_betrag_der_zuschlaege_ausgelesen { get; set; } = 0;

        [field: DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal decimal p_mwst_betrag_der_zuschlaege_berechnet { get; set; } = 0;

        /// <summary>
        /// LH240425
        /// </summary>
        internal bool p_allowance_charge { get; set; } = false;

        /// <summary>
        /// LH240425
        /// </summary>
        internal bool p_allowance { get; set; } = false;

        #endregion öffentliche Variablen

        #region Konstruktoren

        /// <summary>
        /// Leaves every member at its default; the list class's creators fill the entry afterwards.
        /// </summary>
        internal cls_steuersatz()
        {
        }

        /// <summary>
        /// cls_rechnungseingang_xml_suche_zu_datagrid.pr_v_tabelle_steuersatz_fuellen_Tabelle_SteuersargHandlungsbedarf()
        /// </summary>
        /// <param name="l_category_code"></param>
        /// <param name="l_percent"></param>
        /// <param name="l_category_taxable_amount"></param>
        internal cls_steuersatz(string l_category_code, string l_percent, string l_category_taxable_amount)
        {
            // Builds an entry from text values the way the text-input p_f_add does. An unknown
            // code is logged and gives 0, the rate is converted to two places, and an empty amount
            // gives 0. Conversion goes through cls_konvertierung.
            TaxCategoryCodes ol_tax_category_code = 0;

            decimal ldec_percent = 0;
            decimal ldec_category_taxable_amount = 0;

            bool b_convert;

            b_convert = false;
            b_convert = Enum.TryParse(l_category_code, out ol_tax_category_code);
            if (!b_convert)
            {
                cls_fehler_loggen.p_f_meldung_loggen(nameof(cls_steuersatz) + " - Fehler beim Erkennen eines 'TaxCategoryCodes'", false);
            }

            ldec_percent = 0;
            ldec_percent = cls_konvertierung.p_f_convert_to_decimal_v1(l_percent, 2);
            ldec_category_taxable_amount = 0;
            if (!String.IsNullOrEmpty(l_category_taxable_amount))
            {
                ldec_category_taxable_amount = cls_konvertierung.p_f_convert_to_decimal_v1(l_category_taxable_amount, 2);
            }

            // Assigned through the property rather than the field so that the code text is filled
            // from the enum name as well.
            this.p_tax_category_code_enum = ol_tax_category_code;
            this.p_mwst_satz = ldec_percent;
            this.p_category_taxable_amount_berechnet = ldec_category_taxable_amount;
        }

        #endregion Konstruktoren
    }
}

/*
 * Holds one tax subtotal of an invoice: a taxable amount and a tax amount, each stored as
 * normalized text and as a decimal, plus a tax category that belongs to the same invoice. The
 * constructor stores the invoice and creates that category. p_f_analysieren takes an XML node and
 * halts through the shared stop flag when the node is null. Otherwise it lists the node's
 * children, branches on the invoice structure, and passes the list to the unprocessed-node report.
 * It returns true only when the tax amount text is non-empty.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
    internal class cls_BG_99_TAX_SUB_TOTAL
    {
        /// <summary>
        /// Starts at the enum's zero value until something assigns it.
        /// </summary>
        internal TaxExemptionReasonCodes bits_exemption_reason_code { get; set; } = default(TaxExemptionReasonCodes);
        /// <summary>
        /// The constructor replaces this null with a category bound to the same invoice.
        /// </summary>
        internal cls_BG_99_TAX_CATEGORY CLASSIFIED_TAX_CATEGORY { get; set; } = null;
        #region mappings
        #region UBL




        #endregion


        #endregion

        /// <summary>
        /// Set to true only when the main loop runs, which requires a non-null node and a clear
        /// stop flag.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;
        /// <summary>
        /// The main loop reads this invoice's structure, so it must be non-null by the time
        /// p_f_analysieren gets past the null check.
        /// </summary>
        private cls_rechnung pr_rechnung_02 { get; set; } = null;
        #region BT-116
        private string pr_category_taxable_amount = null;
        private protected string zz_bt_116 = "Summe aller zu versteuernden Beträge, für die ein bestimmter Code der Umsatzsteuerkategorie und ein bestimmter Umsatzsteuersatz gelten (falls ein kategoriespezifischer Umsatzsteuersatz gilt).";
        public string category_taxable_amount
        {
            get
            {
                return pr_category_taxable_amount;
            }
            set
            {
                // The text is normalized to a decimal point, while the decimal is parsed from the
                // raw value. The two copies agree only when set through this setter, because the
                // decimal property also has its own public setter.
                pr_category_taxable_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
                bits_category_taxable_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);
                cls_typ_amount typ_amount = null;
                typ_amount = new cls_typ_amount(value);
            }
        }
        public decimal bits_category_taxable_amount_dec { get; set; } = default(decimal);
        #endregion
        #region BT-117
        private string pr_category_tax_amount = null;
        private protected string zz_bt_117 = "Der für die betreffende Umsatzsteuerkategorie zu entrichtende Gesamtbetrag. Anmerkung: Die Berechnung erfolgt durch Multiplikation des VAT category taxable amount mit der VAT category rate der jeweiligen VAT category.";
        public string category_tax_amount
        {
            get
            {
                return pr_category_tax_amount;
            }
            set
            {
                // This works the same way as the taxable-amount setter: normalized text plus a
                // decimal parsed from the raw value.
                pr_category_tax_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
                bits_category_tax_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value, -1);
                cls_typ_amount typ_amount = null;
                typ_amount = new cls_typ_amount(value);
            }
        }
        public decimal bits_category_tax_amount_dec { get; set; } = default(decimal);
        #endregion
        /// <summary>
        /// Stores the invoice first so that the new tax category and later analysis refer to the
        /// same invoice.
        /// </summary>
        internal cls_BG_99_TAX_SUB_TOTAL(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            CLASSIFIED_TAX_CATEGORY = null;
            CLASSIFIED_TAX_CATEGORY = new cls_BG_99_TAX_CATEGORY(l_rechnung_02);
            p_wurde_analysiert = false;
        }

        #region p_f_analysieren
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index, int l_parent_index)
        {
            // Resets the shared start values before any check runs.
            cls_startwerte.p_v_default();

            List<XmlNode> liste_xml_nodes = null;
            bool wurde_bearbeitet = false;

            #region AOP
            {
                {
                    #region AOP
                    int zeilennr = 0;
                    int rep = 1; int rep_int = 1;
                    // rep starts equal to rep_int, so this loop runs at most once, and break can
                    // leave it early. zeilennr is 1 on that pass and goes into the error text.
                    for (rep = 1; rep == rep_int; rep++)
                    {
                        zeilennr++;

                        if (l_xml_node == null)
                        {
                            // A null node turns on the shared stop flag.
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{zeilennr}");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                    }
                    rep = 0;
                    // When the stop flag is on, whether from the null check or already set,
                    // rep_int becomes 0, so the main loop starting at rep = 1 never runs.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        rep_int = 0;
                    }
                    #endregion
                    #region hauptschleife
                    for (rep = 1; rep == rep_int; rep++)
                    {
                        p_wurde_analysiert = true;

                        liste_xml_nodes = null;
                        liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                        // The invoice structure picks the branch; structures other than these two
                        // take neither.
                        if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                        {
                            #region Schleife 0
                            #endregion
                        }
                        else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                        {
                            #region Schleife 0
                            #endregion
                        }

                        #region BT-116
                        // The result depends only on category_tax_amount already holding text. For
                        // example, after a caller sets it to "3.05", this sets the result to true.
                        if (
                             !string.IsNullOrEmpty(category_tax_amount)
                             )
                        {
                            wurde_bearbeitet = true;
                        }
                        #endregion
                    }
                    rep = 0;
                    // This call also runs when the main loop was skipped; in that case it receives
                    // the still-null list.
                    cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(liste_xml_nodes);
                    liste_xml_nodes = null;
                    #endregion
                }
            }
            #endregion
            // False when the node was null, when the stop flag was on, or when no tax amount had
            // been set.
            return wurde_bearbeitet;
        }
        #endregion
        #region Metadata
        /*
                <ram:ApplicableTradeTax>
                  <ram:CalculatedAmount>3.05</ram:CalculatedAmount>
                  <ram:TypeCode>VAT</ram:TypeCode>
                  <ram:ExemptionReason>Liefergegenstand nach § 4 Nr. 1 .. UStG/Auftrag gemäß § ..</ram:ExemptionReason>
                  <ram:BasisAmount>17.00</ram:BasisAmount>
                  <ram:CategoryCode>AE</ram:CategoryCode>
                  <ram:ExemptionReasonCode>VATEX-EU-AE</ram:ExemptionReasonCode>
                  <ram:RateApplicablePercent>0.00</ram:RateApplicablePercent>
                </ram:ApplicableTradeTax>
        <cac:TaxSubtotal>
            <cbc:TaxableAmount currencyID=""EUR"">17.00</cbc:TaxableAmount>
            <cbc:TaxAmount currencyID=""EUR"">3.05</cbc:TaxAmount>
            <cac:TaxCategory>
              <cbc:ID>AE</cbc:ID>
              <cbc:TaxExemptionReasonCode>VATEX-EU-AE</cbc:TaxExemptionReasonCode>
              <cac:TaxScheme>
                <cbc:ID>VAT</cbc:ID>
              </cac:TaxScheme>
            </cac:TaxCategory>
          </cac:TaxSubtotal>
        */
        #endregion
    }
}

/*
 * Reads one VAT breakdown group from an XML node. Its taxsubtotal children become
 * cls_BG_99_TAX_SUB_TOTAL entries, and the group's basis amounts and type code are filled from
 * tags. The type code setter keeps the raw text and also maps it to the ZUGFeRD library's TaxTypes
 * enum, while the amount setters keep normalized text and a decimal copy. Analysis uses the same
 * single-pass loop, stop flag and fill-only-if-empty checks as the document-totals reader, and
 * reports the remaining nodes at the end.
 */
using System.Collections.Generic;
using System.Xml;
using s2industries.ZUGFeRD;

namespace pelronor
{
    internal class cls_BG_23_VAT_BREAKDOWN
    {
        #region Properties

        private cls_rechnung pr_rechnung_02 { get; set; } = null;

        /// <summary>
        /// Collects every sub-total that parsed successfully. It is created empty by the
        /// constructor and only appended to, so it grows across repeated p_f_analysieren calls on
        /// one instance.
        /// </summary>
        internal List<cls_BG_99_TAX_SUB_TOTAL> p_liste_TAX_SUB_TOTALS { get; set; } = null;

        // 20020: BT-118 --- überschrieben
        public string zgf_tax_type_code
        {
          get
          {
            return pr_zgf_tax_type_code;
          }
          set
          {
            pr_zgf_tax_type_code = value;

            bits_zgf_tax_type_code_en = (TaxTypes)0;

            int l_int = 0;
            bool l_b2 = false;

            l_b2 = false;

            // Numeric codes take the v2 conversion and update the integer copy. Any other text
            // takes p_f_text_in_enum and leaves bits_zgf_tax_type_code_int at its previous value.
            // Example: assigning "10" sets the int to 10, and a later non-numeric code still
            // leaves 10 there.
            l_b2 = int.TryParse(value, out l_int);

            if (l_b2 == true)
            {
              bits_zgf_tax_type_code_int = 0;
              bits_zgf_tax_type_code_int = l_int;

              bits_zgf_tax_type_code_en = cls_enum_code.p_f_text_in_enum_v2<TaxTypes>(value);
            }

            else
              bits_zgf_tax_type_code_en = cls_enum_code.p_f_text_in_enum<TaxTypes>(value);
          }
        }
        private string pr_zgf_tax_type_code = null;

        internal int bits_zgf_tax_type_code_int { get; set; } = 0;
        internal TaxTypes bits_zgf_tax_type_code_en = (TaxTypes)0;

        // 20050: BT-116 --- überschrieben
        public string zgf_line_total_basis_amount 
        { 
          get
          {
            return pr_zgf_line_total_basis_amount;
          }
          set
          {
            pr_zgf_line_total_basis_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            // As in the document totals, the decimal is converted from the raw value and the text
            // holds the normalized form.
            bits_zgf_line_total_basis_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
          }
        }
        private string pr_zgf_line_total_basis_amount = null;

        internal decimal bits_zgf_line_total_basis_amount_dec { get; set; } = 0;

        // 20060: BT-117 --- überschrieben
        public string zgf_allow_charge_basis_amount 
        { 
          get
          {
            return pr_zgf_allow_charge_basis_amount;
          }
          set
          {
            pr_zgf_allow_charge_basis_amount = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
            bits_zgf_allowance_charge_basis_amount_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value);
          }
        }
        private string pr_zgf_allow_charge_basis_amount = null;

        internal decimal bits_zgf_allowance_charge_basis_amount_dec { get; set; } = 0;

        internal bool p_wurde_analysiert { get; set; } = false;

        #endregion Properties

        // Konstruktor
        internal cls_BG_23_VAT_BREAKDOWN(cls_rechnung l_rechnung_02)
        {
          pr_rechnung_02 = null;
          pr_rechnung_02 = l_rechnung_02;

          p_liste_TAX_SUB_TOTALS = null;
          p_liste_TAX_SUB_TOTALS = new List<cls_BG_99_TAX_SUB_TOTAL>();

          p_wurde_analysiert = false;
        }

        // jetzt lesen
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
        {
          cls_startwerte.p_v_default();

          cls_BG_99_TAX_SUB_TOTAL l_TAX_SUB_TOTAL_analysieren = null;

          List<XmlNode> pr_liste_zu_analysieren_nodes = null;
          List<XmlNode> pr_liste_zu_analysieren_nodes2 = null;
          List<XmlNode> pr_liste_zu_entfernende_nodes = null;
          bool pr_is_tax_subtotal = false;
          int l_anz_tax_subtotal = 0;
          bool l_ret = false;
          int l_count = 0;

          l_ret = false;

          // Single-pass loop: every path breaks, so the null-node and stop-flag exits still reach
          // the reporting step after it.
          for (; ; )
          {
            l_count++;
            if (l_xml_node == null)
            {
              cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                  true,
                  true,
                  false,
                  string.Format("{0}", l_count));
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
              break;
            }

            p_wurde_analysiert = true;

            pr_liste_zu_analysieren_nodes = null;
            pr_liste_zu_analysieren_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

            if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
            {
            }
            else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
            {
            }

            pr_liste_zu_analysieren_nodes2 = null;
            pr_liste_zu_analysieren_nodes2 =
              cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pr_liste_zu_analysieren_nodes, "taxsubtotal", "");

            l_anz_tax_subtotal = 0;
            l_anz_tax_subtotal = pr_liste_zu_analysieren_nodes2.Count;

            if (l_anz_tax_subtotal > 0)
            {
              pr_liste_zu_entfernende_nodes = null;
              pr_liste_zu_entfernende_nodes = new List<XmlNode>();

              foreach (XmlNode l_xml_node_taxsubtotal in pr_liste_zu_analysieren_nodes2)
              {
                l_TAX_SUB_TOTAL_analysieren = null;
                // A fresh sub-total object per node, built with the same invoice; only those whose
                // own analysis returns true are kept.
                l_TAX_SUB_TOTAL_analysieren = new cls_BG_99_TAX_SUB_TOTAL(pr_rechnung_02);

                pr_is_tax_subtotal = false;
                pr_is_tax_subtotal = l_TAX_SUB_TOTAL_analysieren.p_f_analysieren(l_xml_node_taxsubtotal, 0, 0);

                if (pr_is_tax_subtotal == true)
                {
                  p_liste_TAX_SUB_TOTALS.Add(l_TAX_SUB_TOTAL_analysieren);

                  // Parsed nodes are only collected here and removed after the foreach. Removing
                  // from pr_liste_zu_analysieren_nodes2 while it is being enumerated would make
                  // the enumerator throw InvalidOperationException.
                  pr_liste_zu_entfernende_nodes.Add(l_xml_node_taxsubtotal);
                }
              }

              foreach (XmlNode l_xml_node_loeschen in pr_liste_zu_entfernende_nodes)
              {
                cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, pr_liste_zu_analysieren_nodes2, l_xml_node_loeschen);
              }
            }

            // 20050: line total amount
            if (string.IsNullOrEmpty(zgf_line_total_basis_amount))
            {
              zgf_line_total_basis_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysieren_nodes, "totalbasisamount", true);
              // Group fields are recorded under 999 with the caller's l_index rather than a term
              // number. Like the document totals, each is looked up only while it is still empty.
              cls_code_spez.p_v_listen_eintrag(999, l_index, "zgf_line_total_basis_amount", zgf_line_total_basis_amount, "totalbasisamount", false);
            }

            // 20060: Allowance line total amount
            if (string.IsNullOrEmpty(zgf_allow_charge_basis_amount))
            {
              zgf_allow_charge_basis_amount =
                cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysieren_nodes, "allowancechargebasisamount", true);
              cls_code_spez.p_v_listen_eintrag(999, l_index, "zgf_allow_charge_basis_amount", zgf_allow_charge_basis_amount, "allowancechargebasisamount", false);
            }

            // 20070: VAT category code
            if (string.IsNullOrEmpty(zgf_tax_type_code))
            {
              zgf_tax_type_code =
                cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pr_liste_zu_analysieren_nodes, "typecode", true);
              // The typecode result goes through the zgf_tax_type_code setter, so the enum copy,
              // and for numeric codes the int copy, are updated at once.
              cls_code_spez.p_v_listen_eintrag(999, l_index, "zgf_tax_type_code", zgf_tax_type_code, "typecode", false);
            }

            // Success means the sub-total list holds at least one entry, including entries added
            // by earlier calls. The basis amounts and type code do not affect the result.
            if (p_liste_TAX_SUB_TOTALS.Count > 0)
            {
              l_ret = true;
            }

            break;
          }

          // Runs on every exit path; after an early stop the list passed in is still null.
          cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pr_liste_zu_analysieren_nodes);
          pr_liste_zu_analysieren_nodes = null;

          if (l_TAX_SUB_TOTAL_analysieren != null)
          {
            l_TAX_SUB_TOTAL_analysieren = null;
          }

          pr_liste_zu_analysieren_nodes2 = null;

          return l_ret;
        }
    }
}

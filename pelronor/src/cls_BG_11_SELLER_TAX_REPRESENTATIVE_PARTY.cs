/*
 * Reads a seller's tax representative party from an XML element: its name, postal address, VAT
 * identifier and a description. p_f_analysieren follows the same guard pattern as the payee
 * reader, using the global stop flag to skip work for a null node. It then flattens the children
 * and descends one level when the only child is a party element. The postal address is delegated
 * to a cls_BG_99_POSTAL_ADDRESS built in the constructor with the same invoice. The result is true
 * when either the name or the VAT identifier was found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace pelronor
{
    class cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY
    {
        /// <summary>
        /// Owning invoice from the constructor; p_f_analysieren reads its p_en_rechnungsstruktur,
        /// so it must not be null.
        /// </summary>
        cls_rechnung pr_rechnung_02 { get; set; } = null;
        string pr_tax_representative_name = null;      
        public string tax_representative_name { get { return pr_tax_representative_name; } set { pr_tax_representative_name = value; } }
        private protected string zz_bt_62 = "Der vollständige Name des Steuervertreters des Verkäufers.";
        /// <summary>
        /// Not null from construction on. It is replaced only when a tax registration id node is
        /// found, so the result check can read its identifier without a null test.
        /// </summary>
        public cls_BG_99_IDENTIFIER tax_rep_vat_ident { get; set; } = null;
        private protected string zz_bt_63 = "Die Umsatzsteuer-Identifikationsnummer des Steuervertreters des Verkäufers.";
        /// <summary>
        /// Created in the constructor and filled through its own p_f_analysieren from a
        /// postaladdress or address child.
        /// </summary>
        internal cls_BG_99_POSTAL_ADDRESS SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS { get; set; } = null;
        string pr_zgf_description = null;
        public string zgf_description { get { return pr_zgf_description; } set { pr_zgf_description = value; } }
        public cls_BG_99_IDENTIFIER zgf_spec_tax_reg { get; set; } = null;
        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            tax_rep_vat_ident = null;
            tax_rep_vat_ident = new cls_BG_99_IDENTIFIER("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_rep_vat_ident", 0);
            SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS = null;
            SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS = new cls_BG_99_POSTAL_ADDRESS(l_rechnung_02);
            zgf_spec_tax_reg = null;
            zgf_spec_tax_reg = new cls_BG_99_IDENTIFIER("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "zgf_spec_tax_reg", 0);
            p_wurde_analysiert = false;
        }// cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY


        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            // <ram:SellerTaxRepresentativeTradeParty>
            cls_startwerte.p_v_default();
            List<XmlNode> l_liste_nodes = null;
            XmlNode l_node_1 = null;
            bool l_b_ret = false;
            bool l_b_erg = false;
            int l_ii = 0;
            byte l_bb = 0;
            byte l_xx = 0;
            byte l_yy = 0;
            /* 
              <ram:SellerTaxRepresentativeTradeParty>        BT-63 BT-62 BG-11 MUSSTE IN ZUGFeRD 2.0.3 neu eingebaut werden.
                <ram:SpecifiedTaxRegistration>               CHECK-OK
                 <ram:ID schemeID="VA">FR13420354785</ram:ID>  CHECK-OK
                </ram:SpecifiedTaxRegistration>
              </ram:SellerTaxRepresentativeTradeParty>
            */
            // <ram:Name> bei <ram:SellerTaxRepresentativeTradeParty> 
            l_b_ret = false;
            // With l_bb at 1, each for loop below runs at most once; break leaves it early.
            l_bb = 1;
            for (l_xx = 1; l_xx == l_bb; l_xx++)
            {
                l_ii++;
                if (l_xml_node == null)
                {
                    // A null node stores an error result from cls_stop in the global stop flag,
                    // and a flag that is already set also blocks the analysis loop.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ii));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }// l_xx
            l_xx = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_bb = 0; }
            for (l_yy = 1; l_yy == l_bb; l_yy++)
            {
                p_wurde_analysiert = true;
                l_liste_nodes = null;
                l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);


                if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                }

                // A list of exactly one node whose name ends in party marks a wrapper, so that
                // party's own children are analysed instead. With two or more children, or with
                // one child of another name, the list stays as it is.
                if (l_liste_nodes.Count == 1)
                {
                    l_node_1 = null;
                    l_node_1 = l_liste_nodes[0];
                    if (l_node_1.Name.ToLower().EndsWith("party"))
                    {
                        l_liste_nodes = null;
                        l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_node_1);
                    }
                }
                if (string.IsNullOrEmpty(tax_representative_name))
                {
                    tax_representative_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "name");
                    cls_code_spez.p_v_listen_eintrag(62, 1, "tax_representative_name", tax_representative_name, "name");
                }

                l_node_1 = null;
                // The postaladdress fragment is tried first and address only when that fails. A
                // node the address object accepts goes to the removal helper with the list before
                // the leftover report runs.
                l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "postaladdress");
                if (l_node_1 != null)
                {
                    l_b_erg = false;
                    l_b_erg = SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.p_f_analysieren(l_node_1);
                    if (l_b_erg) { cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_b_erg, l_liste_nodes, l_node_1); }
                }
                // address                  // habe ich spezifisch ergänzt
                else
                {
                    l_node_1 = null;
                    l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "address");
                    if (l_node_1 != null)
                    {
                        l_b_erg = false;
                        l_b_erg = SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.p_f_analysieren(l_node_1);
                        if (l_b_erg) { cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_b_erg, l_liste_nodes, l_node_1); }
                    }
                }

                // tax_rep_vat_ident: CII SpecifiedTaxRegistration, UBL PartyTaxScheme
                l_node_1 = null;
                // The taxregistration fragment is tried before partytaxscheme, and the id is then
                // searched at any depth below the match. The placeholder is replaced only when
                // both lookups succeed.
                l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "taxregistration");
                if (l_node_1 == null) { l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "partytaxscheme"); }
                if (l_node_1 != null) { l_node_1 = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(l_node_1, "id"); }
                if (l_node_1 != null) { tax_rep_vat_ident = new cls_BG_99_IDENTIFIER("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_rep_vat_ident", 0, l_node_1); }

                // zgf_description
                if (string.IsNullOrEmpty(zgf_description))
                {
                    zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "description");
                    cls_code_spez.p_v_listen_eintrag(999, 1, "zgf_description", zgf_description, "description");
                }


                // Either the name or the VAT identifier's text is enough for success; an address
                // or description alone gives false.
                if (!string.IsNullOrEmpty(tax_representative_name) || !string.IsNullOrEmpty(tax_rep_vat_ident.identifier)) { l_b_ret = true; }
                break;
            }// l_yy
            l_yy = 0;
            // Receives the list after descent and removals, or null when the stop flag skipped the
            // analysis.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_nodes);
            l_liste_nodes = null;
            l_node_1 = null;
            return l_b_ret;
        }// p_f_analysieren

    }// ENDE Klasse
}// Ende namespace

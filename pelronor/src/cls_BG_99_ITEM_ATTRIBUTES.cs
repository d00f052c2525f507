/*
 * Reads one item attribute, a name and a value, from an XML node. The node is turned into a list.
 * The name is looked up under description and then under name, and the value under value, each
 * only while still empty. Every lookup is recorded with its BT number and the caller's l_index.
 * The result is true only when a name was found or had already been set.
 */
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
    // ============================================
    // ITEM ATTRIBUTES - Artikeleigenschaften
    // ============================================
    internal class cls_BG_99_ITEM_ATTRIBUTES
    {
        public string attribute_name { get { return pr_attribute_name; }
            set { this.pr_attribute_name = value; }
        }
        private string pr_attribute_name = null;
        private protected string zz_bt_160 = "Der Name der Eigenschaft des Postens, wie z. B. «Farbe».";

        //THE PROPERTY
        //name of a property that applies to the item, 
        //such as "Colour".

        //XPath schematron expression:
        //rsm:CrossIndustryInvoice/rsm:SupplyChainTradeTransaction/ram:IncludedSupplyChainTradeLineItem/ram:SpecifiedTradeProduct/ram:ApplicableProductCharacteristic/ram:Description

        //THE PROPERTY VALUE
        //value of a property that applies to the item, 
        //such as "Red".

        //XPath schematron expression:
        //(/rsm:CrossIndustryInvoice/rsm:SupplyChainTradeTransaction/ram:IncludedSupplyChainTradeLineItem/ram:SpecifiedTradeProduct/ram:ApplicableProductCharacteristic/ram:Value

        public string attribute_value { get { return pr_attribute_value; }
            set { this.pr_attribute_value = value; }
        }
        private string pr_attribute_value = null;
        private protected string zz_bt_161 = "Der Wert der Eigenschaft des Postens, wie z. B. «rot».";
        // ======================== P R I V A T E =======================
        public cls_rechnung p_rechnung_02 { get; set; } = null;
        /// <summary>
        /// Set true whenever the analysis body runs, whatever the result.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;
        // ---------
        internal cls_BG_99_ITEM_ATTRIBUTES(cls_rechnung l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        // ******************** A N A L Y S I E R E N ******************
        internal bool p_f_analysieren
          (XmlNode l_xml_node, int l_index, int l_parent_index)
        {
            // l_index numbers the list entries written below, so callers handling several
            // attributes keep them apart.
            cls_startwerte.p_v_default();

            List<XmlNode> xml_node_list = null;

            // ---------
            bool ok = false;

            byte l_weiter = 1;
            int l_loop_index = 0;
            // Run-once loop pattern: a null node, or a stop flag already set, makes l_weiter 0.
            // The second loop body then never runs and false is returned.
            for (byte xx = 1; xx == 1; xx++)
            {
                l_loop_index++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err
                      (true, true, false, string.Format("{0}", l_loop_index));
                }

                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            if (cls_statics.p_eigenschaften.p_stop) l_weiter = 0;
            for (byte xx = 1; xx == l_weiter; xx++)
            {
                p_wurde_analysiert = true;

                xml_node_list = null;
                xml_node_list = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (p_rechnung_02.p_en_rechnungsstruktur ==
                  pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                // ====================================================================
                else if (p_rechnung_02.p_en_rechnungsstruktur ==
                  pc_enum.rechnungsstruktur.zugferd)
                {
                }
                // ====================================================================

                if (string.IsNullOrEmpty(attribute_name))
                {
                    // description is tried before name. For a node holding both, description wins
                    // and the name search is skipped because the field is no longer empty.
                    attribute_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                      (ref xml_node_list, "description", true);
                    cls_code_spez.p_v_listen_eintrag
                      (160, l_index, "attribute_name", attribute_name, "description", false);
                }
                if (string.IsNullOrEmpty(attribute_name))
                {
                    // Fallback search; its list entry is written even when this search also finds
                    // nothing.
                    attribute_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                      (ref xml_node_list, "name", true);
                    cls_code_spez.p_v_listen_eintrag
                      (160, l_index, "attribute_name", attribute_name, "name", false);
                }
                if (string.IsNullOrEmpty(attribute_value))
                {
                    // The value has a single search, and a missing value does not change the
                    // result.
                    attribute_value = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                      (ref xml_node_list, "value", true);
                    cls_code_spez.p_v_listen_eintrag
                      (161, l_index, "attribute_value", attribute_value, "value", false);
                }

                if (!string.IsNullOrEmpty(attribute_name))
                {
                    ok = true;
                }
            }

            // Receives the list as it stands after the lookups, or null when the body was skipped.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(xml_node_list);
            xml_node_list = null;

            return ok;
        }
    }
}

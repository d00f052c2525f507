/*
 * Reads an XML node into tax representative fields. The node is first turned into one list, and
 * each field is then looked up by a tag text in a fixed order, only while it is still empty, so
 * values set before the call are kept. The VAT identifier falls back through four searches, a
 * postal address node is handed to INVOICEE_POSTAL_ADDRESS, and a description is read last. Each
 * lookup is recorded through cls_code_spez.p_v_listen_eintrag. The list left at the end goes to
 * cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet. The result reports only whether a
 * representative name is present.
 */
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
    internal class cls_BG_11_INVOICEE
    {
        public  string tax_representative_name { get { return pr_tax_representative_name; } set { pr_tax_representative_name = value; } }
        private string pr_tax_representative_name = null;
        private protected string zz_bt_62 = "Der vollständige Name des Steuervertreters des Verkäufers.";

        public string tax_representative_vat_identifier { get { return pr_tax_representative_vat_identifier; } set { pr_tax_representative_vat_identifier = value; } }
        private string pr_tax_representative_vat_identifier = null;
        private protected string zz_bt_63 = "Die Umsatzsteuer-Identifikationsnummer des Steuervertreters des Verkäufers.";

        public string tax_representative_vat_identifier_id { get; set; } = null;
        public string tax_representative_vat_identifier_scheme_id { get; set; } = null;
        /// <summary>
        /// Created in the constructor with the same invoice, so p_f_analysieren calls into it
        /// without a null check; it is typed as the base postal address class.
        /// </summary>
        internal cls_BG_99_POSTAL_ADDRESS INVOICEE_POSTAL_ADDRESS { get; set; } = null;

        public string zgf_description { get { return pr_zgf_description; } set { pr_zgf_description = value;  } }
        private string pr_zgf_description = null;
        public string zgf_specified_tax_registration { get { return pr_zgf_specifiedtaxregistration; } set { pr_zgf_specifiedtaxregistration = value; } }
        private string pr_zgf_specifiedtaxregistration = null;
        public string zgf_specified_tax_registration_id { get; set; } = null;
        public string zgf_specified_tax_registration_scheme_id { get; set; } = null;

        private cls_rechnung pr_rechnung_02 { get; set; } = null;
        /// <summary>
        /// False after construction. It is set true as soon as the analysis body runs, even when
        /// nothing is found, and stays false when the stop flag skips the body.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_11_INVOICEE(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            // The invoice's p_en_rechnungsstruktur is read during analysis, so this must hold an
            // invoice by the time p_f_analysieren runs.
            pr_rechnung_02 = l_rechnung_02;

            INVOICEE_POSTAL_ADDRESS = null;
            INVOICEE_POSTAL_ADDRESS = new cls_BG_99_POSTAL_ADDRESS(l_rechnung_02);

            p_wurde_analysiert = false;
        }


        /// <summary>
        /// Returns true only if tax_representative_name is non-empty at the end, and a name set
        /// before the call counts. A null node leaves every field untouched and returns false.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> xml_node_list = null;
            List<XmlNode> sub_node_list = null;
            XmlNode l_sub_node = null;

            string wert = null;
            bool ok = false;
            bool l_ok = false;

            // The first loop runs exactly once so the null check can break out of it. If the
            // shared stop flag is true afterwards, whether set here by cls_stop.p_f_err for a null
            // node or already set before the call, l_weiter becomes 0. The second loop, whose
            // condition is xx == l_weiter, then runs zero times instead of once.
            byte l_weiter = 1;
            int l_loop_index = 0;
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
                // Every later search runs on this list built from the node. It is passed by ref,
                // so a lookup may replace the list the next lookup sees.
                xml_node_list = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (pr_rechnung_02.p_en_rechnungsstruktur ==
                  pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                // ====================================================================
                else if (pr_rechnung_02.p_en_rechnungsstruktur ==
                  pc_enum.rechnungsstruktur.zugferd)
                {
                }
                // ====================================================================

                // ==================================================
                // BT-62 - Tax Representative Name - Steuervertreter-Name
                // ==================================================
                if (string.IsNullOrEmpty(this.tax_representative_name))
                {
                    // Searched only when empty, so a name set earlier survives. The entry below is
                    // recorded with number 62 and index 1 even when the search found nothing.
                    this.tax_representative_name =
                      cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                      (ref xml_node_list, "name", true);
                    wert = tax_representative_name;
                    cls_code_spez.p_v_listen_eintrag
                      (62, 1, "tax_representative_name", wert, "name", false);
                }

                // ==================================================
                // BT-63 - Tax Representative VAT Identifier
                //      - Steuervertreter Umsatzst-ID
                // ==================================================
                if (string.IsNullOrEmpty(this.tax_representative_vat_identifier))
                {
                    cls_meldungen.p_v_erreicht();
                    // This is the first of four VAT identifier searches, each run only while the
                    // value is still empty: companyid, then partytaxscheme, then the id under a
                    // taxregistration node, then the id under a specifiedlegalorganization node.
                    // For example, with no companyid but a partytaxscheme value present, the last
                    // two searches never run.
                    this.tax_representative_vat_identifier =
                      cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                      (ref xml_node_list, "companyid", true);
                    wert = tax_representative_vat_identifier;
                    cls_code_spez.p_v_listen_eintrag
                      (63, 1, "tax_representative_vat_identifier", wert, "companyid", true);
                }
                if (string.IsNullOrEmpty(this.tax_representative_vat_identifier))
                {
                    cls_meldungen.p_v_erreicht();
                    this.tax_representative_vat_identifier =
                      cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                      (ref xml_node_list, "partytaxscheme", true);
                    wert = tax_representative_vat_identifier;
                    cls_code_spez.p_v_listen_eintrag
                      (63, 1, "tax_representative_vat_identifier", wert,
                      "partytaxscheme", true);
                }
                if (string.IsNullOrEmpty(this.tax_representative_vat_identifier))
                {
                    cls_meldungen.p_v_erreicht();
                    XmlNode xml_node = null;
                    // Here the id is read from a second list built from the taxregistration node,
                    // not from the main list. If that node is missing, nothing is recorded.
                    xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1
                      (ref xml_node_list, "taxregistration", false);
                    if (xml_node != null)
                    {
                        cls_meldungen.p_v_hier_noch_mal_pruefen();
                        sub_node_list = null;
                        sub_node_list = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node);
                        this.tax_representative_vat_identifier =
                          cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                          (ref sub_node_list, "id", true);
                        wert = tax_representative_vat_identifier;
                        cls_code_spez.p_v_listen_eintrag
                          (63, 1, "tax_representative_vat_identifier", wert, "id", false);
                    }
                }
                if (string.IsNullOrEmpty(this.tax_representative_vat_identifier))
                {
                    XmlNode xml_node = null;
                    // Last fallback: the same two-step search, this time under a
                    // specifiedlegalorganization node.
                    xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1
                      (ref xml_node_list, "specifiedlegalorganization", false);
                    if (xml_node != null)
                    {
                        sub_node_list = null;
                        sub_node_list = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node);
                        if (string.IsNullOrEmpty(this.tax_representative_vat_identifier))
                        {
                            this.tax_representative_vat_identifier =
                              cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                              (ref sub_node_list, "id", true);
                            wert = tax_representative_vat_identifier;
                            cls_code_spez.p_v_listen_eintrag
                              (63, 1, "tax_representative_vat_identifier", wert, "id", false);
                        }
                    }
                }
                // ==================================================
                // BG-12 - Seller tax representative postal address
                // TAX REPRESENTATIVE POSTAL ADDRESS - Steuervertreter Postanschrift
                // ==================================================
                l_sub_node = null;
                // A postaladdress node is preferred. The address search below runs only when no
                // such node exists, not when analysing a found postaladdress node fails.
                l_sub_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1
                  (ref xml_node_list, "postaladdress", false);
                if (l_sub_node != null)
                {
                    l_ok = false;
                    // Only when the address analysis returns true is the node passed with the list
                    // to cls_xml_code.p_v_xml_node_aus_liste_loeschen; a node that failed analysis
                    // is never passed to it.
                    l_ok = this.INVOICEE_POSTAL_ADDRESS.p_f_analysieren(l_sub_node);
                    if (l_ok)
                    {
                        cls_meldungen.p_v_erreicht();
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen
                          (l_ok, xml_node_list, l_sub_node);
                    }
                }
                else
                {
                    l_sub_node = null;
                    l_sub_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1
                      (ref xml_node_list, "address", false);
                    if (l_sub_node != null)
                    {
                        l_ok = false;
                        l_ok = this.INVOICEE_POSTAL_ADDRESS.p_f_analysieren(l_sub_node);
                        if (l_ok)
                        {
                            cls_meldungen.p_v_erreicht();
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen
                              (l_ok, xml_node_list, l_sub_node);
                        }
                    }
                }

                // ==================================================
                // zugferd
                // ==================================================
                // ============================================================
                // zugferd - description
                // ============================================================
                if (string.IsNullOrEmpty(this.zgf_description))
                {
                    // Read last and only when empty. It is recorded with number 999 instead of a
                    // BT number.
                    this.zgf_description =
                      cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                        (ref xml_node_list, "description", true);
                    wert = this.zgf_description;
                    cls_code_spez.p_v_listen_eintrag
                      (999, 1, "zgf_description", wert, "description", false);
                }

                // Only the name decides the result: a VAT identifier or address found without a
                // name still returns false.
                if (!string.IsNullOrEmpty(tax_representative_name))
                {
                    ok = true;
                }
            }

            // Also called when the body was skipped, in which case the list is still null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(xml_node_list);

            xml_node_list = null;
            sub_node_list = null;
            l_sub_node = null;


            return ok;
        }


    }
}

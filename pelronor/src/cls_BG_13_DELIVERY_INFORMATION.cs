/*
 * Reads an invoice's delivery information from an XML element: the recipient's name, the actual
 * delivery date, a delivery-to address, an invoicing period and some extra text fields.
 * p_f_analysieren guards against a null node through the global stop flag and flattens the node's
 * children. It fills each field only while it is still empty, trying alternative element-name
 * fragments in a fixed order. The address and the period are delegated to sub-objects created in
 * the constructor; if the period object still lacks dates afterwards, start and end dates are also
 * looked up at this level. Accepted child nodes are handed to the list-removal helper before the
 * remaining list goes to the leftover report.
 */
using System;
using System.Collections.Generic;
using System.Xml;
// Die cls_BG_14_INVOICING_PERIOD hängt in der Gruppe BG_13_DELIVERY_INFORMATION
// <ram:ActualDeliverySupplyChainEvent>  BT-72

namespace pelronor
{
    class cls_BG_13_DELIVERY_INFORMATION
    {
        /// <summary>
        /// Owning invoice from the constructor, also passed to the period and address objects;
        /// p_f_analysieren reads its p_en_rechnungsstruktur, so it must not be null.
        /// </summary>
        cls_rechnung pr_rechnung_02 { get; set; } = null;
        string pr_party_name = null;
        /// <summary>
        /// Filled from partyname, then name, and finally deliveryparty after the address and period
        /// are handled. A non-empty value makes the analysis succeed.
        /// </summary>
        public string party_name { get { return pr_party_name; } set { pr_party_name = value; } }
        private protected string zz_bt_70 = "Der Name des Empfängers, an den die Waren geliefert bzw. für den die Dienstleistungen erbracht werden. Das Informationselement ist zu verwenden, wenn der Empfänger vom Erwerber abweicht.";
        public cls_BG_99_IDENTIFIER location_identifier { get; set; } = null;
        private protected string zz_bt_71 = "Ein Bezeichner für den Ort, an den die Waren geliefert oder an dem die Dienstleistungen erbracht werden.";
        string pr_actual_delivery_date = null;
        /// <summary>
        /// The setter runs each value through cls_typ_date and stores only its p_value, so the
        /// getter returns that form rather than the raw input. The same call also updates
        /// bits_actual_delivery_date_date from p_datetime.
        /// </summary>
        public string actual_delivery_date { get { return pr_actual_delivery_date; } set { cls_typ_date l_typ_date = null; l_typ_date = new cls_typ_date(value); value = l_typ_date.p_value; pr_actual_delivery_date = l_typ_date.p_value; bits_actual_delivery_date_date = l_typ_date.p_datetime; } }
        private protected string zz_bt_72 = "Datum, an dem die Lieferung tatsächlich erfolgt bzw. die Dienstleistung tatsächlich erbracht wird.";
        /// <summary>
        /// DateTime form of the delivery date; it stays DateTime.MinValue until the setter first
        /// runs and follows each later assignment.
        /// </summary>
        internal DateTime bits_actual_delivery_date_date = DateTime.MinValue;
        /// <summary>
        /// Filled from a period child, from the passed element itself when that is a period, or
        /// from startdate and enddate matches at this level.
        /// </summary>
        public cls_BG_14_INVOICING_PERIOD BG_14_INVOICING_PERIOD { get; set; } = null;
        private protected string zz_bg_14 = "Eine Gruppe von Informationselementen, die Informationen über den Rechnungszeitraum liefern.";
        /// <summary>
        /// Filled only through its own p_f_analysieren, from an address child directly below the
        /// delivery node or from one inside a location child.
        /// </summary>
        public cls_BG_99_POSTAL_ADDRESS BG_15_DELIVER_TO_ADDRESS { get; set; } = null;
        private protected string zz_bg_15 = "Eine Gruppe von Informationselementen, die Informationen über die Anschrift liefern, an die die Waren geliefert oder an der die Dienstleistungen erbracht werden. Die Gruppe ist nur zu verwenden, wenn die Lieferanschrift von der Erwerberanschrift abweicht. Wenn die Waren abgeholt werden, ist die Abholadresse die Lieferadresse. Eine vollständige gültige Anschrift ist anzugeben.";
        string pr_zgf_defined_trade_contact = null;
        public string zgf_defined_trade_contact { get { return pr_zgf_defined_trade_contact; } set { pr_zgf_defined_trade_contact = value; } }
        string pr_zgf_delivery_note_ref_doc = null;
        public string zgf_delivery_note_ref_doc { get { return pr_zgf_delivery_note_ref_doc; } set { pr_zgf_delivery_note_ref_doc = value; } }
        string pr_zgf_universal_communication = null;
        public string zgf_universal_communication { get { return pr_zgf_universal_communication; } set { pr_zgf_universal_communication = value; } }
        public cls_BG_99_IDENTIFIER zgf_uri { get; set; } = null;
        string pr_zgf_description = null;
        public string zgf_description { get { return pr_zgf_description; } set { pr_zgf_description = value; } }
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Each sub-object gets the same invoice, and each identifier starts as an empty
        /// placeholder tagged with this class and property name, so no reference property is null
        /// after construction.
        /// </summary>
        internal cls_BG_13_DELIVERY_INFORMATION(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            location_identifier = null;
            location_identifier = new cls_BG_99_IDENTIFIER("cls_BG_13_DELIVERY_INFORMATION", "location_identifier", 0);
            BG_14_INVOICING_PERIOD = null;
            BG_14_INVOICING_PERIOD = new cls_BG_14_INVOICING_PERIOD(l_rechnung_02);
            BG_15_DELIVER_TO_ADDRESS = null;
            BG_15_DELIVER_TO_ADDRESS = new cls_BG_99_POSTAL_ADDRESS(l_rechnung_02);
            zgf_uri = null;
            zgf_uri = new cls_BG_99_IDENTIFIER("cls_BG_13_DELIVERY_INFORMATION", "zgf_uri", 0);
            p_wurde_analysiert = false;
        }// cls_BG_13_DELIVERY_INFORMATION


        /// <summary>
        /// Returns true only when party_name or actual_delivery_date ends up non-empty. An address
        /// or period alone does not count: a node holding just a postal address fills
        /// BG_15_DELIVER_TO_ADDRESS yet returns false.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            // <ram:ApplicableSupplyChainTradeDelivery>    
            // <ram:ActualDeliverySupplyChainEvent>  BT-72
            cls_startwerte.p_v_default();
            List<XmlNode> l_liste_nodes = null;
            // Holds the children of a location element, used only when no address sits directly
            // below the delivery node.
            List<XmlNode> l_liste_nodes_2 = null;
            XmlNode l_node_1 = null;
            XmlNode l_node_2 = null;
            string l_value = null;
            bool l_b_ret = false;
            bool l_b_erg = false;
            int l_ii = 0;
            byte l_bb = 0;
            byte l_xx = 0;
            byte l_yy = 0;
            /* 
              <ram:ApplicableSupplyChainTradeDelivery>
                <ram:DeliveryNoteReferencedDocument> <!-- Lieferschein-Referenz типа /rsm:CrossIndustryInvoice/rsm:SupplyChainTradeTransaction/ram:ApplicableSupplyChainTradeDelivery/ram:DeliveryNoteReferencedDocument -->
                  <ram:IssueDateTime>
                    <udt:DateTimeString format="102">20170522</udt:DateTimeString>
                  </ram:IssueDateTime>
                  <ram:ID>DespatchAdviceID1234-123</ram:ID>
                </ram:DeliveryNoteReferencedDocument>
                <ram:ActualDeliverySupplyChainEvent>          BT-72
                  <ram:OccurrenceDateTime>
                    <udt:DateTimeString format="102">20170524</udt:DateTimeString>
                  </ram:OccurrenceDateTime>
                </ram:ActualDeliverySupplyChainEvent>
                <ram:DeliveryNoteReferencedDocument>  BT-16 BT-17
                  <ram:IssueDateTime>
                    <udt:DateTimeString format="102">20170523</udt:DateTimeString>
                  </ram:IssueDateTime>
                  <ram:ID>DELNOTE2017001</ram:ID>      BT-16
                  <ram:GlobalID schemeID="0160">07320192892</ram:GlobalID>  BT-17
                  <ram:LineID>1</ram:LineID>
                </ram:DeliveryNoteReferencedDocument>
                <ram:DespatchAdviceReferencedDocument>
                  <ram:ID>DespatchAdviceID1234-123</ram:ID>
                </ram:DespatchAdviceReferencedDocument>
                <ram:RecevingAdviceReferencedDocument>
                  <ram:ID>ReceivingAdviceID1234-123</ram:ID>
                </ram:RecevingAdviceReferencedDocument>
                <ram:ActualDeliverySupplyChainEvent> BT-72
                  <ram:OccurrenceDateTime>
                    <udt:DateTimeString format="102">20170524</udt:DateTimeString>
                  </ram:OccurrenceDateTime>
                </ram:ActualDeliverySupplyChainEvent>
                <ram:DeliveryNoteReferencedDocument>  BT-16 BT-17
                  <ram:IssueDateTime>
                    <udt:DateTimeString format="102">20170523</udt:DateTimeString>
                  </ram:IssueDateTime>
                  <ram:ID>DELNOTE2017001</ram:ID>      BT-16
                  <ram:GlobalID schemeID="0160">07320192892</ram:GlobalID>  BT-17
                  <ram:LineID>2</ram:LineID>
                </ram:DeliveryNoteReferencedDocument>
                <ram:DeliveryNoteReferencedDocument>  BT-16 BT-17
                  <ram:IssueDateTime>
                    <udt:DateTimeString format="102">20170523</udt:DateTimeString>
                  </ram:IssueDateTime>
                  <ram:ID>DespatchAdviceID1234-123</ram:ID>           BT-16
                  <ram:GlobalID schemeID="0160">07320192893</ram:GlobalID>  BT-17
                  <ram:LineID>7</ram:LineID>
                </ram:DeliveryNoteReferencedDocument>
              </ram:ApplicableSupplyChainTradeDelivery>

            <ram:ActualDeliverySupplyChainEvent>          BT-72
             <ram:OccurrenceDateTime>
              <udt:DateTimeString format="102">20201231</udt:DateTimeString>    CHECK-OK
             </ram:OccurrenceDateTime>
            </ram:ActualDeliverySupplyChainEvent>

            <ram:ShipToTradeParty>
             <ram:GlobalID schemeID="0088">9000001321028</ram:GlobalID>   CHECK-OK
             <ram:PostalTradeAddress>
              <ram:PostcodeCode>66666</ram:PostcodeCode>             CHECK-OK
              <ram:LineOne>Abladestelle 1</ram:LineOne>              CHECK-OK
              <ram:LineTwo>Geschoss 1</ram:LineTwo>                  CHECK-OK
              <ram:CityName>Lieferort</ram:CityName>                 CHECK-OK
              <ram:CountryID>DE</ram:CountryID>                      CHECK-OK
             </ram:PostalTradeAddress>
            </ram:ShipToTradeParty>

            <ram:UltimateShipToTradeParty>
             <ram:ID>DE321654987</ram:ID>
            </ram:UltimateShipToTradeParty>

            */
            // <ram:Name> bei <ram:ApplicableSupplyChainTradeDelivery>
            // zgf_defined_trade_contact

            l_b_ret = false;
            // With l_bb at 1, each for loop below runs at most once, and break leaves it early.
            l_bb = 1;
            for (l_xx = 1; l_xx == l_bb; l_xx++)
            {
                l_ii++;
                if (l_xml_node == null)
                {
                    // A null node stores an error result from cls_stop in the global stop flag.
                    // That flag, even if set by an earlier analysis, clears l_bb so the analysis
                    // loop does not run.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ii));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }// l_xx
            l_xx = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_bb = 0; }
            for (l_yy = 1; l_yy == l_bb; l_yy++)
            {
                // Set before any lookup, so it is true even when nothing is found afterwards.
                p_wurde_analysiert = true;
                l_liste_nodes = null;
                l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);


                if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                }

                // The partyname fragment is tried before the broader name fragment. Both attempts
                // are logged under the same number even when they find nothing.
                if (string.IsNullOrEmpty(party_name))
                {
                    cls_meldungen.p_v_erreicht();
                    party_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "partyname");
                    cls_code_spez.p_v_listen_eintrag(70, 1, "party_name", party_name, "partyname", true);
                }

                if (string.IsNullOrEmpty(party_name))
                {
                    party_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "name");
                    cls_code_spez.p_v_listen_eintrag(70, 1, "party_name", party_name, "name");
                }

                // Filled once from the definedtradecontact fragment and logged under the same
                // number as party_name.
                if (string.IsNullOrEmpty(zgf_defined_trade_contact))
                {
                    zgf_defined_trade_contact = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "definedtradecontact");
                    cls_code_spez.p_v_listen_eintrag(70, 1, "zgf_defined_trade_contact", zgf_defined_trade_contact, "definedtradecontact");
                }

                // The date is taken from an actualdeliverydate match first and an occurrencedate
                // match second. In both cases cls_texte converts the node to a date string, which
                // the setter then passes through cls_typ_date. The node goes to the removal helper
                // with that date string where other calls pass a success flag.
                if (string.IsNullOrEmpty(actual_delivery_date))
                {
                    l_node_1 = null;
                    l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "actualdeliverydate");    // <ActualDeliverySupplyChainEvent />   BT-72
                    if (l_node_1 != null)
                    {
                        l_value = cls_texte.p_f_xml_node_datum_umwandeln(l_node_1);
                        actual_delivery_date = l_value;
                        cls_code_spez.p_v_listen_eintrag(72, 1, "actual_delivery_date", actual_delivery_date, "actualdeliverydate");
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(actual_delivery_date, l_liste_nodes, l_node_1);
                    }
                }
                if (string.IsNullOrEmpty(actual_delivery_date))
                {
                    l_node_1 = null;
                    l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "occurrencedate");
                    if (l_node_1 != null)
                    {
                        cls_meldungen.p_v_erreicht();
                        l_value = cls_texte.p_f_xml_node_datum_umwandeln(l_node_1);
                        actual_delivery_date = l_value;
                        cls_code_spez.p_v_listen_eintrag(72, 1, "actual_delivery_date", actual_delivery_date, "occurrencedate", true);
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(actual_delivery_date, l_liste_nodes, l_node_1);
                    }
                }

                l_node_1 = null;
                // The address lookup uses the ends_with helper instead of the contains one used
                // elsewhere. A match is parsed by BG_15_DELIVER_TO_ADDRESS and, if accepted,
                // handed to the removal helper.
                l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_nodes, "address", false, "");
                if (l_node_1 != null)
                {
                    l_b_erg = false;
                    l_b_erg = BG_15_DELIVER_TO_ADDRESS.p_f_analysieren(l_node_1);
                    if (l_b_erg)
                    {
                        cls_meldungen.p_v_erreicht();
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_b_erg, l_liste_nodes, l_node_1);
                    }
                }
                else
                {
                    // <location>
                    l_node_1 = null;
                    // Without a direct address child, a location child is flattened and searched
                    // the same way. On success, the address goes to the removal helper with the
                    // inner list and the location node with the outer one.
                    l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "location");
                    if (l_node_1 != null)
                    {
                        l_liste_nodes_2 = null;
                        l_liste_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_node_1);
                        l_node_2 = null;
                        l_node_2 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_nodes_2, "address", false, "");
                        if (l_node_2 != null)
                        {
                            l_b_erg = false;
                            l_b_erg = BG_15_DELIVER_TO_ADDRESS.p_f_analysieren(l_node_2);
                            if (l_b_erg)
                            {
                                cls_meldungen.p_v_erreicht();
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_b_erg, l_liste_nodes_2, l_node_2);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_b_erg, l_liste_nodes, l_node_1);
                            }
                        }
                    }
                }


                l_node_1 = null;
                // A child matching period is parsed by BG_14_INVOICING_PERIOD with both extra
                // arguments set to 0, and an accepted node goes to the removal helper.
                l_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "period");  // <ram:BillingSpecifiedPeriod>
                if (l_node_1 != null)
                {
                    l_b_erg = false;
                    l_b_erg = BG_14_INVOICING_PERIOD.p_f_analysieren(l_node_1, 0, 0);
                    if (l_b_erg)
                    {
                        cls_meldungen.p_v_erreicht();
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_b_erg, l_liste_nodes, l_node_1);
                    }
                }
                else
                {
                    // If there is no such child but the passed element's own local name contains
                    // period, that element itself is parsed. l_xml_node is not null here because
                    // the guard already stopped null nodes.
                    if (l_xml_node.LocalName.ToLower().Contains("period"))
                    {
                        l_b_erg = false;
                        l_b_erg = BG_14_INVOICING_PERIOD.p_f_analysieren(l_xml_node, 0, 0);
                        if (l_b_erg)
                        {
                            cls_meldungen.p_v_erreicht();
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_b_erg, l_liste_nodes, l_xml_node);
                        }
                    }
                }


                // zgf_description
                if (string.IsNullOrEmpty(zgf_description))
                {
                    zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "description");
                    cls_code_spez.p_v_listen_eintrag(999, 1, "zgf_description", zgf_description, "description");
                }

                // Last fallback for party_name, tried only after the address and period nodes were
                // handled.
                if (string.IsNullOrEmpty(party_name))
                {
                    party_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "deliveryparty");    // BT-70   
                    cls_code_spez.p_v_listen_eintrag(70, 1, "party_name", party_name, "deliveryparty");
                }
                // If the period object has no start date, a startdate match at this level is
                // written straight into it. The assignment happens even when the lookup returns
                // nothing, and the end date below works the same way.
                if (string.IsNullOrEmpty(BG_14_INVOICING_PERIOD.start_date))
                {
                    cls_meldungen.p_v_erreicht();
                    BG_14_INVOICING_PERIOD.start_date = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "startdate");
                    cls_code_spez.p_v_listen_eintrag(73, 1, "start_date", BG_14_INVOICING_PERIOD.start_date, "startdate", true);
                }
                if (string.IsNullOrEmpty(BG_14_INVOICING_PERIOD.end_date))
                {
                    cls_meldungen.p_v_erreicht();
                    BG_14_INVOICING_PERIOD.end_date = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "enddate");
                    cls_code_spez.p_v_listen_eintrag(74, 1, "end_date", BG_14_INVOICING_PERIOD.end_date, "enddate", true);
                }

                // The delivery date alone is enough for success, as is the recipient name alone.
                if (!string.IsNullOrEmpty(party_name) || !string.IsNullOrEmpty(actual_delivery_date)) { l_b_ret = true; }
                break;
            }// l_yy
            l_yy = 0;
            // Receives the outer list after removals, or null when the stop flag skipped the
            // analysis; l_liste_nodes_2 is not reported.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_nodes);
            l_liste_nodes = null;
            l_liste_nodes_2 = null;
            l_node_1 = null;
            l_node_2 = null;
            return l_b_ret;
        }// p_f_analysieren

    }// ENDE Klasse
}// Ende namespace

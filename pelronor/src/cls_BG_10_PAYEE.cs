/*
 * Reads the payee party of an invoice from an XML element into string properties. p_f_analysieren
 * checks the node through the shared stop flag and flattens its children. It hands the list to
 * pr_v_analyse, which fills name and zgf_description only while they are still empty. If no name
 * turns up, it repeats the pass on the recursive contents of a nested party child. The owning
 * cls_rechnung is kept for its invoice-structure value, and the return value reports only whether
 * a name was found.
 */
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
    class cls_BG_10_PAYEE
    {
        /// <summary>
        /// Owning invoice from the constructor; both analysis methods read its
        /// p_en_rechnungsstruktur, so it must not be null when they run.
        /// </summary>
        cls_rechnung pr_rechnung_02 { get; set; } = null;
        string pr_name = null;
        /// <summary>
        /// pr_v_analyse writes this only while it is empty, so the first non-empty value found
        /// stays, and p_f_analysieren's result depends on this property alone.
        /// </summary>
        public string name { get { return pr_name; } set { pr_name = value; } }
        private protected string zz_bt_59 = "Der Name des Zahlungsempfängers. Anmerkung: Wird verwendet, wenn der Zahlungsempfänger nicht mit dem Verkäufer identisch ist. Gleichwohl kann der Name des Zahlungsempfänger identisch sein mit dem Namen des Verkäufers.";
        public string identifier { get; set; } = null;      // als einfacher Wert
        public List<cls_BG_99_IDENTIFIER> p_liste_identifier { get; set; } = null; // Instanz mit der einen Eigenschaft Value
        private protected string zz_bt_60 = "Eine Kennung für den Zahlungsempfänger. Anmerkung: Wenn kein Schema verwendet wird, sollte die Kennung Erwerber und Verkäufer bekannt sein, z. B. eine von Verkäufer oder Erwerber zugewiesene Kennung.";
        public cls_BG_99_IDENTIFIER legal_registration_identifier { get; set; } = null;
        private protected string zz_bt_61 = "Eine von einer offiziellen Registrierstelle ausgegebene Kennung, die den Zahlungsempfänger als einen Rechtsträger oder eine juristische Person identifiziert.";
        string pr_zgf_description = null;
        /// <summary>
        /// Filled from a description match first and a companylegalform match second, never
        /// overwriting a value that is already set.
        /// </summary>
        public string zgf_description { get { return pr_zgf_description; } set { pr_zgf_description = value; } }
        /// <summary>
        /// Set to true once p_f_analysieren gets past the stop check, whether or not a name is then
        /// found.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_10_PAYEE(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            p_liste_identifier = null;
            p_liste_identifier = new List<cls_BG_99_IDENTIFIER>();
            legal_registration_identifier = null;
            // Starts as an empty identifier tagged with this class and property name, so the
            // property is not null after construction.
            legal_registration_identifier = new cls_BG_99_IDENTIFIER("cls_BG_10_PAYEE", "legal_registration_identifier", 0);
            p_wurde_analysiert = false;
        }// cls_BG_10_PAYEE


        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            // <ram:PayeeTradeParty>
            cls_startwerte.p_v_default();
            List<XmlNode> l_liste_nodes = null;
            List<XmlNode> l_liste_xml_nodes = null;
            XmlNode l_xml_node_ng = null;
            bool l_b_ret = false;
            int l_ii = 0;
            byte l_bb = 0;
            byte l_xx = 0;
            byte l_yy = 0;
            /*
             <ram:PayeeTradeParty>
              <ram:ID>111222333</ram:ID>
              <ram:GlobalID schemeID="0060">4000001123452</ram:GlobalID>
              <ram:SpecifiedLegalOrganization>
               <ram:ID schemeID="0208">1090.322.234.2</ram:ID>    CHECK-OK
              </ram:SpecifiedLegalOrganization>
              <ram:DefinedTradeContact>
               <ram:DepartmentName>Raumakustik DFT</ram:DepartmentName>   CHECK-OK
              </ram:DefinedTradeContact>
             </ram:PayeeTradeParty>

            */
            // <ram:Name> bei <ram:PayeeTradeParty>
            // <ram:ID> bei <ram:PayeeTradeParty> CHECK-OK
            // <ram:GlobalID schemeID="0088"> bei ZUGFeRD bei <ram:PayeeTradeParty>  ergänzt am 29.04.2021  - CHECK-OK
            // <ram:SpecifiedLegalOrganization>  bei ZUGFeRD bei <ram:PayeeTradeParty>
            l_b_ret = false;
            // With l_bb at 1, each of the two for loops below runs at most once; they serve as
            // blocks that break can leave early.
            l_bb = 1;
            for (l_xx = 1; l_xx == l_bb; l_xx++)
            {
                l_ii++;
                // A null node raises an error through cls_stop and stores the outcome in the
                // shared stop flag, which is global and seen by later analyses too.
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_ii));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }// l_xx
            l_xx = 0;
            // If the stop flag is set, by this call or an earlier one, clearing l_bb makes the
            // second loop's condition false, so nothing is analysed and false is returned.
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
                pr_v_analyse(l_liste_nodes);

                if (string.IsNullOrEmpty(name))
                {
                    l_xml_node_ng = null;
                    // Fallback when the direct children give no name: the child matched by the
                    // fragment party is flattened recursively into a new list, and the same lookup
                    // runs again on it.
                    l_xml_node_ng = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "party");
                    if (l_xml_node_ng != null)
                    {
                        l_liste_xml_nodes = null;
                        l_liste_xml_nodes = new List<XmlNode>();
                        cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(l_liste_xml_nodes, l_xml_node_ng);
                        pr_v_analyse(l_liste_xml_nodes);
                    }
                }


                if (!string.IsNullOrEmpty(name)) { l_b_ret = true; }
                break;
            }// l_yy
            l_yy = 0;
            // Only the top-level list is passed on here, and it is null when the stop flag skipped
            // the analysis; the list from the fallback is not included.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_nodes);
            l_liste_nodes = null;
            l_xml_node_ng = null;
            return l_b_ret;
        }// p_f_analysieren

        /// <summary>
        /// Serves both the direct children and the flattened nested party. Each field tries a
        /// narrower fragment first and a broader one only while the field is still empty, and each
        /// attempt is passed to p_v_listen_eintrag even when nothing was found.
        /// </summary>
        private void pr_v_analyse(List<XmlNode> l_liste_xml_nodes)
        {

            XmlNode l_xml_node = null;
            if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
            {
            }
            else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
            {
            }
            // <ram:Name> bei <ram:PayeeTradeParty> 
            if (string.IsNullOrEmpty(name))
            {
                name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "partyname");
                // The number 59 matches the zz_bt_59 text describing this field; the last argument
                // is the fragment that was used.
                cls_code_spez.p_v_listen_eintrag(59, 1, "name", name, "partyname");
            }

            if (string.IsNullOrEmpty(name))
            {
                name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "name");
                cls_code_spez.p_v_listen_eintrag(59, 1, "name", name, "name");
            }

            // <ram:SpecifiedLegalOrganization>               - CONTROL - DONE - CHECK OK
            l_xml_node = null;
            l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "specifiedlegalorganization");
            if (l_xml_node != null)
            {
                cls_meldungen.p_v_hier_noch_mal_pruefen();
            }


            // zgf_description
            if (string.IsNullOrEmpty(zgf_description))
            {
                zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "description");
                cls_code_spez.p_v_listen_eintrag(999, 1, "zgf_description", zgf_description, "description");
            }

            if (string.IsNullOrEmpty(zgf_description))
            {
                zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_xml_nodes, "companylegalform");
                cls_code_spez.p_v_listen_eintrag(999, 1, "zgf_description", zgf_description, "companylegalform");
            }


        }// pr_v_analyse



    }// ENDE Klasse
}// Ende namespace

/*
 * Holds one invoice party, keeping seller and buyer descriptions side by side, and fills it from
 * that party's XML node. The constructor creates empty identifier objects, plus postal address and
 * contact sub-objects for the same invoice. p_f_analysieren then takes the node's child list,
 * reads names, legal information and the electronic address scheme from it, and hands address and
 * contact child nodes to those sub-objects. Most fields are filled only while still null or empty,
 * so candidates are tried in a fixed order and the first value found wins. Whether address and
 * contact are analysed depends on the role read from the node's local name, and success means a
 * name was found.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace pelronor
    {
    internal class cls_BG_99_COMPANY
        {
        /// <summary>
        /// Invoice passed on to the address and contact sub-objects. p_f_analysieren reads its
        /// p_en_rechnungsstruktur, so it must not be null when analysing.
        /// </summary>
        internal cls_rechnung p_rechnung_02 { get; set; } = null;

        /// <summary>
        /// Plain wrapper over pr_name. Because p_f_analysieren tests it with String.IsNullOrEmpty,
        /// a value set beforehand stops every name lookup and makes the method return true.
        /// </summary>
        public string name { get { return pr_name; } set {  pr_name = value; } }
        private string pr_name = null;
        private protected string zz_bt_27 = "Der vollständige Name, unter dem der Verkäufer im nationalen Register für juristische Personen oder als steuerpflichtige Person eingetragen ist oder anderweitig als Person(en) handelt(Firma).";
        private protected string zz_bt_44 = "Der vollständige Name des Erwerbers.";

        public string trading_name { get { return pr_trading_name; } set {  pr_trading_name = value; } }
        private string pr_trading_name = null;
        private protected string zz_bt_28 = "Ein Name, unter dem der Verkäufer bekannt ist, sofern abweichend vom Namen des Verkäufers.";
        private protected string zz_bt_45 = "Ein Name, unter dem der Erwerber bekannt ist, sofern abweichend vom Namen des Erwerbers.";

        /// <summary>
        /// Eine (i. d. R. vom Erwerber vergebene) Kennung des Verkäufers, wie z. B. die Kreditorennummer für das Mittelbewirtschaftungsverfahren oder die Lieferantennummer für das Bestellsystem.
        /// </summary>
        public string identifier { get; set; } = null;
        /// <summary>
        /// Created empty by the constructor, so it is not null right after construction.
        /// </summary>
        public List<cls_BG_99_IDENTIFIER> p_liste_identifier { get; set; } = null;
        private protected string zz_bt_29 = "Eine (i. d. R. vom Erwerber vergebene) Kennung des Verkäufers, wie z. B. die Kreditorennummer für das Mittelbewirtschaftungsverfahren oder die Lieferantennummer für das Bestellsystem.";
        private protected string zz_bt_46 = "Eine (i. d. R. vom Verkäufer vergebene) Kennung des Erwerbers, wie z. B. die Debitorennummer für die Buchhaltung oder die Kundennnummer für die Auftragsverwaltung. Anmerkung: Für die Bildung des Buyer Identifier ist kein einheitliches Schema erforderlich.";

        public cls_BG_99_IDENTIFIER legal_registration_identifier { get; set; } = null;
        private protected string zz_bt_30 = "Eine von einer offiziellen Registrierstelle ausgegebene Kennung, die den Verkäufer als Rechtsträger oder juristische Person identifiziert.";
        private protected string zz_bt_47 = "Ein von einer offiziellen Registrierstelle ausgegebener Bezeichner, der den Erwerber als Rechtsträger oder juristische Person identifiziert. Z. B. Handelsregister-Eintrag, Vereinsregister etc.";

        public cls_BG_99_IDENTIFIER vat_identifier { get; set; } = null;
        private protected string zz_bt_31 = "Die Umsatzsteuer-Identifikationsnummer des Verkäufers. Verfügt der Verkäufer über eine solche, ist sie hier anzugeben, sofern nicht Angaben zum Seller tax representative gemacht werden.";
        private protected string zz_bt_48 = "Die Umsatzsteuer-Identifikationsnummer des Erwerbers.";


        public cls_BG_99_IDENTIFIER tax_registration_identifier { get; set; } = null;
        private protected string zz_bt_32 = "Eine örtliche steuerrechtliche Kennung des Verkäufers (bestimmt durch dessen Adresse) oder ein Verweis auf seinen eingetragenen Steuerstatus. (Hier ist ggf. die Angabe «Steuerschuldnerschaft des Leistungsempfängers» oder die USt-Befreiung des Rechnungsstellers einzutragen.)";

        public string additional_legal_information { get { return pr_additional_legal_information; } set {  pr_additional_legal_information = value; } }
        private string pr_additional_legal_information = null;
        private protected string zz_bt_33 = "Weitere rechtliche Informationen, die für den Verkäufer maßgeblich sind (wie z. B. Grundkapital).";

        public cls_BG_99_IDENTIFIER electronic_address { get; set; } = null;
        private protected string zz_bt_34 = "Gibt die elektronische Adresse des Verkäufers an, an die die Antwort der Anwendungsebene auf eine Rechnung gesendet werden kann.";
        private protected string zz_bt_49 = "Gibt eine elektronische Adresse des Erwerbers an, an die eine Rechnung gesendet werden sollte.";

        public cls_BG_99_POSTAL_ADDRESS BG_POSTAL_ADDRESS { get; set; } = null;
        private protected string zz_bg_05 = "Eine Gruppe von Informationselementen, die Informationen über die Verkäuferanschrift liefern.";
        private protected string zz_bg_08 = "Eine Gruppe von Informationselementen, die Informationen über die Anschrift des Erwerbers liefern. Anmerkung: Es ist eine gültige vollständige Anschrift anzugeben.";

        public cls_BG_99_CONTACT BG_CONTACT { get; set; } = null;
        private protected string zz_bg_06 = "Eine Gruppe von Informationselementen, die Kontaktinformationen des Verkäufers enthalten.";
        private protected string zz_bg_09 = "Eine Gruppe von Informationselementen, die Angaben zum Ansprechpartner oder der Kontaktstelle beim Erwerber liefern.";


        private string pr_zgf_name = null;
        private string pr_zgf_description = null;
        private string pr_zgf_uri_universal_communication = null;


        public string zgf_name { get { return pr_zgf_name; } set { pr_zgf_name = value; } }
        public string zgf_description { get { return pr_zgf_description; } set { pr_zgf_description = value; } }
        public string zgf_uri_universal_communication { get { return pr_zgf_uri_universal_communication; } set { pr_zgf_uri_universal_communication = value; } }
        public cls_BG_99_IDENTIFIER zgf_uri { get; set; } = null;
        public cls_BG_99_IDENTIFIER zgf_tax_registration { get; set; } = null;
        /// <summary>
        /// Scheme for the tax registration, starting as VA; the parsing in this class does not
        /// assign it.
        /// </summary>
        internal TaxRegistrationSchemeID bits_zgf_tax_registration_scheme_id_en = TaxRegistrationSchemeID.VA;
        /// <summary>
        /// Electronic address scheme, starting as EM. It is replaced only when a uriid schemeID
        /// attribute is found under uriuniversalcommunication, and the current value is also the
        /// default handed to that conversion.
        /// </summary>
        public ElectronicAddressSchemeIdentifiers bits_zgf_electronic_address_schemeid { get; set; } = ElectronicAddressSchemeIdentifiers.EM;
        internal LegalOrganization bits_zgf_legalOrganization { get; set; } = null;
        internal string zgf_org_unit { get; set; } = null;
        internal string zgf_fax_no { get; set; } = null;
        internal bool p_wurde_analysiert { get; set; } = false;

        #region constructor
        /// <summary>
        /// Replaces every identifier field with an object carrying an empty value and its own field
        /// name, so callers can read those objects without null checks. The string fields such as
        /// identifier and name stay null until analysed.
        /// </summary>
        internal cls_BG_99_COMPANY(cls_rechnung l_rechnung_02)
            {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_liste_identifier = null;
            p_liste_identifier = new List<cls_BG_99_IDENTIFIER>();

            legal_registration_identifier = null;
            legal_registration_identifier = new cls_BG_99_IDENTIFIER(String.Empty, "legal_registration_identifier", 0);

            vat_identifier = null;
            vat_identifier = new cls_BG_99_IDENTIFIER(String.Empty, "vat_identifier", 0);

            tax_registration_identifier = null;
            tax_registration_identifier = new cls_BG_99_IDENTIFIER(String.Empty, "tax_registration_identifier", 0);

            electronic_address = null;
            electronic_address = new cls_BG_99_IDENTIFIER(String.Empty, "electronic_address", 0);

            BG_POSTAL_ADDRESS = null;
            BG_POSTAL_ADDRESS = new cls_BG_99_POSTAL_ADDRESS(l_rechnung_02);

            BG_CONTACT = null;
            BG_CONTACT = new cls_BG_99_CONTACT(l_rechnung_02);

            zgf_uri = null;
            zgf_uri = new cls_BG_99_IDENTIFIER(string.Empty, "zgf_uri", 0);

            zgf_tax_registration = null;
            zgf_tax_registration = new cls_BG_99_IDENTIFIER(string.Empty, "zgf_tax_registration", 0);

            p_wurde_analysiert = false;
            }
        #endregion constructor

        #region cls_BG_99_COMPANY
        /// <param name="l_xml_node"></param>
        internal bool p_f_analysieren(XmlNode l_xml_node)
            {
            // p_f_analysieren returns true when name is non-empty as the analysis loop ends, or
            // when the lone-text-node fallback sets it. It returns false when the loop is skipped.
            cls_startwerte.p_v_default();

            List<XmlNode> l_liste_nodes = null;
            List<XmlNode> l_liste_nodes_02 = null;
            List<XmlNode> l_liste_nodes_03 = null;
            XmlNode l_xml_node_child = null;
            string l_temp = null;
            string l_compare = null;

            int lw_i = 0;
            int l_pos = 0;
            int lw_durchlauf = 0;

            bool l_erfolgreich = false;
            bool l_analyse_erfolgt = false;
            bool l_supplier = false;
            bool l_customer = false;

            byte lb_weiter = 0;
            byte lb_durchlauf_schnittstelle = 0;
            byte lb_durchlauf_analyse = 0;

            l_erfolgreich = false;

            lb_weiter = 1;
            // Breakable block that runs at most once, because lb_durchlauf_schnittstelle starts
            // equal to lb_weiter. A null node asks cls_stop.p_f_err for the global stop flag.
            for (lb_durchlauf_schnittstelle = 1; lb_durchlauf_schnittstelle == lb_weiter; lb_durchlauf_schnittstelle++)
                {
                #region schnittstelle
                lw_durchlauf++;
                if (l_xml_node == null)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", lw_durchlauf)); }
                if (cls_statics.p_eigenschaften.p_stop)
                    { break; }
                #endregion schnittstelle
                }
            lb_durchlauf_schnittstelle = 0;
            // With the stop flag set, lb_weiter becomes 0, so the analysis loop below never runs;
            // nothing is read and false is returned.
            if (cls_statics.p_eigenschaften.p_stop)
                { lb_weiter = 0; }

            // Also runs at most once. The break in the lone-text-node fallback ends it early and
            // skips everything after that point.
            for (lb_durchlauf_analyse = 1; lb_durchlauf_analyse == lb_weiter; lb_durchlauf_analyse++)
                {
                #region datentrenner
                p_wurde_analysiert = true;

                l_liste_nodes = null;
                // l_liste_nodes is the working list for every top-level lookup and is later handed
                // to cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet.
                l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_xml_node);

                if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                    {
                    }
                else if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                    {
                    }
                // The role is read from the node's local name with case-sensitive Contains,
                // leaving out the first letter so both capitalisations match. "Supplier" or
                // "Seller" marks a supplier, and "Customer" or "Buyer" a customer, tested in that
                // order. If none matches, both flags stay false and the postal address and contact
                // below are not analysed.
                l_supplier = false;
                l_customer = false;
                if (l_xml_node.LocalName.Contains("upplier"))
                    { l_supplier = true; }
                else if (l_xml_node.LocalName.Contains("ustomer"))
                    { l_customer = true; }
                else if (l_xml_node.LocalName.Contains("eller"))
                    { l_supplier = true; }
                else if (l_xml_node.LocalName.Contains("uyer"))
                    { l_customer = true; }
                #endregion datentrenner

                #region name
                // Name candidates are tried in this order: registrationname at the top level,
                // registrationname inside partylegalentity, partyname, name, and finally a lone
                // text node. Each step runs only if every earlier one left name empty.
                if (String.IsNullOrEmpty(name))
                    {
                    name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "registrationname", true);
                    cls_code_spez.p_v_listen_eintrag(27, 1, "name", name, "registrationname", true);

                    }//if (String.IsNullOrEmpty(name))
                #endregion name

                #region trading_name
                if (String.IsNullOrEmpty(trading_name))
                    {
                    trading_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "tradingbusinessname", true);
                    cls_code_spez.p_v_listen_eintrag(28, 1, "trading_name", trading_name, "tradingbusinessname", true);

                    }//if (String.IsNullOrEmpty(trading_name))
                #endregion trading_name

                #region zgf_name
                if (String.IsNullOrEmpty(zgf_name))
                    {
                    // zgf_name is read for "id" with p_f_string_aus_nodes_identisch_v1, unlike the
                    // contains lookups around it.
                    zgf_name = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref l_liste_nodes, "id", true);
                    cls_code_spez.p_v_listen_eintrag(27, 1, "zgf_name", zgf_name, "id", false);
                    }//if (String.IsNullOrEmpty(zgf_name))
                #endregion zgf_name

                #region partylegalentity
                l_xml_node_child = null;
                // partylegalentity gets its own child list from the _v2 helper. Its
                // companylegalform and registrationname are read from there before the top-level
                // fallbacks for the same fields.
                l_xml_node_child = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "partylegalentity", false);
                if (l_xml_node_child != null)
                    {
                    l_liste_nodes_02 = null;
                    l_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v2(l_xml_node_child);

                    #region additional_legal_information
                    if (String.IsNullOrEmpty(additional_legal_information))
                        {
                        additional_legal_information = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes_02, "companylegalform", true);
                        cls_code_spez.p_v_listen_eintrag(33, 1, "additional_legal_information", additional_legal_information, "companylegalform", false);
                        }//if (String.IsNullOrEmpty(additional_legal_information))
                    #endregion additional_legal_information

                    #region name
                    if (String.IsNullOrEmpty(name))
                        {
                        // Inside partylegalentity, registrationname is matched with the identisch
                        // helper, whereas the top-level lookup above used the contains helper.
                        name = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref l_liste_nodes_02, "registrationname", true);
                        cls_code_spez.p_v_listen_eintrag(27, 1, "name", name, "registrationname", false);
                        }//if (String.IsNullOrEmpty(name))
                    #endregion name

                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(trading_name, l_liste_nodes, l_xml_node_child);
                    }//if (l_xml_node_child != null)
                #endregion partylegalentity

                #region name
                if (String.IsNullOrEmpty(name))
                    {
                    name = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref l_liste_nodes, "partyname", true);
                    cls_code_spez.p_v_listen_eintrag(27, 1, "name", name, "partyname", true);
                    }//if (String.IsNullOrEmpty(name))

                if (String.IsNullOrEmpty(name))
                    {
                    name = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref l_liste_nodes, "name", true);
                    cls_code_spez.p_v_listen_eintrag(27, 1, "name", name, "name", false);
                    }//if (String.IsNullOrEmpty(name))
                #endregion name

                #region tax scheme
                cls_xml_code.p_f_tax_scheme_auslesen(ref l_liste_nodes, this);
                #endregion tax scheme

                #region additional_legal_information
                // Top-level fallback for companylegalform, used when partylegalentity was missing
                // or had none; description is tried later as a further fallback.
                if (String.IsNullOrEmpty(additional_legal_information))
                    {
                    additional_legal_information = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "companylegalform", true);
                    cls_code_spez.p_v_listen_eintrag(33, 1, "additional_legal_information", additional_legal_information, "companylegalform", true);
                    }//if (String.IsNullOrEmpty(additional_legal_information))
                #endregion additional_legal_information

                #region zgf_uri_universal_communication
                if (String.IsNullOrEmpty(zgf_uri_universal_communication))
                    {
                    l_xml_node_child = null;
                    l_xml_node_child = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "uriuniversalcommunication", false);
                    if (l_xml_node_child != null)
                        {
                        // The address text is the child's InnerText, while its scheme is cut from
                        // OuterXml. The lower-cased copy only locates the marker, and the offsets
                        // are applied to the original text, so the value keeps its case.
                        zgf_uri_universal_communication = l_xml_node_child.InnerText;
                        cls_code_spez.p_v_listen_eintrag(34, 1, "zgf_uri_universal_communication", zgf_uri_universal_communication, "uriuniversalcommunication", false);

                        l_temp = String.Empty;
                        l_temp = l_xml_node_child.OuterXml;

                        l_compare = String.Empty;
                        l_compare = l_temp.ToLower();

                        // For OuterXml such as <ram:URIUniversalCommunication><ram:URIID
                        // schemeID="EM">x</ram:URIID>..., the text after "uriid schemeid" is
                        // ="EM">x... Its first quote is at 1, so l_pos becomes 2 and the rest
                        // starts with EM">. The next quote is at 2, which leaves "EM".
                        if (l_compare.Contains("uriid schemeid"))
                            {
                            l_pos = 0;
                            l_pos = l_compare.IndexOf("uriid schemeid");
                            l_pos += "uriid schemeid".Length;
                            l_temp = l_temp.Substring(l_pos);

                            l_pos = 0;
                            l_pos = l_temp.IndexOf("\"");
                            l_pos++;
                            // IndexOf returns -1 when no quote follows, and the increment turns
                            // that into 0, so this test skips the cut. The unquoted remainder then
                            // goes to the enum conversion, with the current scheme given as
                            // default.
                            if (l_pos > 0)
                                {
                                l_temp = l_temp.Substring(l_pos);
                                l_pos = 0;
                                l_pos = l_temp.IndexOf("\"");
                                if (l_pos > 0)
                                    {
                                    l_temp = l_temp.Substring(0, l_pos);
                                    }
                                }
                            bits_zgf_electronic_address_schemeid = cls_enum_code.p_f_text_in_enum<ElectronicAddressSchemeIdentifiers>(l_temp, bits_zgf_electronic_address_schemeid);
                            }//if (l_compare.Contains("uriid schemeid"))

                        // The child is handed to the removal helper only when some address text
                        // was found.
                        if (!String.IsNullOrEmpty(zgf_uri_universal_communication))
                            { cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_nodes, l_xml_node_child); }

                        }//if (l_xml_node_child != null)
                    }//if (String.IsNullOrEmpty(zgf_uri_universal_communication))
                #endregion zgf_uri_universal_communication

                #region rest
                l_xml_node_child = null;
                // postaladdress is preferred. Only when it is absent is a node searched through
                // p_f_xml_node_aus_nodes_contains_ends_with_v1 with "address".
                l_xml_node_child = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "postaladdress", false);
                if (l_xml_node_child != null)
                    {
                    l_analyse_erfolgt = false;
                    // Supplier and customer both call the same BG_POSTAL_ADDRESS.p_f_analysieren,
                    // so the role only decides whether the address is analysed at all. The node is
                    // passed to the removal helper only on success.
                    if (l_supplier)
                        {
                        cls_meldungen.p_v_erreicht();
                        l_analyse_erfolgt = BG_POSTAL_ADDRESS.p_f_analysieren(l_xml_node_child);
                        }//if (l_supplier)
                    else if (l_customer)
                        {
                        cls_meldungen.p_v_erreicht();
                        l_analyse_erfolgt = BG_POSTAL_ADDRESS.p_f_analysieren(l_xml_node_child);
                        }//else if

                    if (l_analyse_erfolgt)
                        {
                        cls_meldungen.p_v_erreicht();
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_analyse_erfolgt, l_liste_nodes, l_xml_node_child);
                        }
                    }//if (l_xml_node_child != null)
                else
                    {
                    l_xml_node_child = null;
                    l_xml_node_child = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_nodes, "address", false, "");
                    if (l_xml_node_child != null)
                        {
                        l_analyse_erfolgt = false;
                        if (l_supplier)
                            {
                            cls_meldungen.p_v_erreicht();
                            l_analyse_erfolgt = BG_POSTAL_ADDRESS.p_f_analysieren(l_xml_node_child);
                            }//if (l_supplier)
                        else if (l_customer)
                            {
                            cls_meldungen.p_v_erreicht();
                            l_analyse_erfolgt = BG_POSTAL_ADDRESS.p_f_analysieren(l_xml_node_child);
                            }//else if

                        if (l_analyse_erfolgt)
                            {
                            cls_meldungen.p_v_erreicht();
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_analyse_erfolgt, l_liste_nodes, l_xml_node_child);
                            }
                        }//if (l_xml_node_child != null)
                    }
                #endregion rest

                #region contact
                l_xml_node_child = null;
                // Contact follows the same rule as the address: it is analysed only for a known
                // role, and passed to the removal helper only when BG_CONTACT.p_f_analysieren
                // succeeds.
                l_xml_node_child = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "contact", false);
                if (l_xml_node_child != null)
                    {
                    l_analyse_erfolgt = false;
                    if (l_supplier)
                        {
                        cls_meldungen.p_v_erreicht();
                        l_analyse_erfolgt = BG_CONTACT.p_f_analysieren(l_xml_node_child);
                        }
                    else if (l_customer)
                        {
                        l_analyse_erfolgt = BG_CONTACT.p_f_analysieren(l_xml_node_child);
                        }//else if (l_customer)

                    if (l_analyse_erfolgt)
                        { cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_analyse_erfolgt, l_liste_nodes, l_xml_node_child); }
                    }//if (l_xml_node_child != null)
                #endregion contact

                #region zusätzliche informationen
                #region additional_legal_information
                // description is the last fallback for additional_legal_information, after both
                // companylegalform lookups.
                if (String.IsNullOrEmpty(additional_legal_information))
                    {
                    additional_legal_information = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "description", true);
                    cls_code_spez.p_v_listen_eintrag(33, 1, "additional_legal_information", additional_legal_information, "description", false);
                    }//if (String.IsNullOrEmpty(additional_legal_information))
                #endregion additional_legal_information

                #region zgf_uri_universal_communication
                // Reached when no uriuniversalcommunication child gave a value. This string lookup
                // leaves bits_zgf_electronic_address_schemeid untouched.
                if (String.IsNullOrEmpty(zgf_uri_universal_communication))
                    {
                    zgf_uri_universal_communication = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_liste_nodes, "universalcommunication", true);
                    cls_code_spez.p_v_listen_eintrag(27, 1, "zgf_uri_universal_communication", zgf_uri_universal_communication, "universalcommunication", true);
                    }//if (String.IsNullOrEmpty(zgf_uri_universal_communication))
                #endregion zgf_uri_universal_communication
                #endregion zusätzliche informationen

                #region name 2
                if (String.IsNullOrEmpty(name))
                    {
                    // When name is still empty and exactly one text node is left, such as a party
                    // element whose only content is its name text, that text becomes the name. A
                    // non-empty name removes the node and marks success.
                    if (l_liste_nodes.Count == 1)
                        {
                        if (l_liste_nodes[0].NodeType == XmlNodeType.Text)
                            {
                            name = l_liste_nodes[0].InnerText;
                            cls_code_spez.p_v_listen_eintrag(27, 1, "name", name, "nur eine xmlnode", false);
                            if (!String.IsNullOrEmpty(name))
                                { l_liste_nodes.RemoveAt(0); l_erfolgreich = true; }

                            // This break leaves the analysis loop whether or not a name was found.
                            // trading_name 2, specifiedlegalorganization and the final name check
                            // are then skipped.
                            break;
                            }//if (l_liste_nodes[0].NodeType == XmlNodeType.Text)
                        }//if (l_liste_nodes.Count == 1)
                    }//if (String.IsNullOrEmpty(name))
                #endregion name 2

                #region trading_name 2
                // partyname serves as a trading-name fallback after the name lookups and runs only
                // while trading_name is empty.
                if (String.IsNullOrEmpty(trading_name))
                    {
                    trading_name = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref l_liste_nodes, "partyname", true);
                    cls_code_spez.p_v_listen_eintrag(28, 1, "trading_name", trading_name, "partyname", false);

                    }//if (String.IsNullOrEmpty(trading_name))
                #endregion trading_name 2

                #region aber das gibt es ja auch noch
                l_xml_node_child = null;
                // specifiedlegalorganization is searched through a recursive list of all its
                // descendants, so tradingbusinessname is found at any depth.
                l_xml_node_child = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_nodes, "specifiedlegalorganization", false);
                if (l_xml_node_child != null)
                    {
                    l_liste_nodes_02 = null;
                    l_liste_nodes_02 = new List<XmlNode>();
                    cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(l_liste_nodes_02, l_xml_node_child);

                    lw_i = 0;
                    lw_i = l_liste_nodes_02.Count;
                    // With no descendants, the node stays in the top-level list and trading_name
                    // is untouched.
                    if (lw_i > 0)
                        {
                        #region trading_name
                        if (String.IsNullOrEmpty(trading_name))
                            {
                            trading_name = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref l_liste_nodes_02, "tradingbusinessname", true);
                            cls_code_spez.p_v_listen_eintrag(28, 1, "trading_name", trading_name, "specifiedlegalorganization - tradingbusinessname", false);
                            }//if (String.IsNullOrEmpty(trading_name))
                        #endregion trading_name

                        // The node is dropped from the top-level list whenever trading_name is
                        // non-empty, including when that value was set earlier from another
                        // source.
                        if (!String.IsNullOrEmpty(trading_name))
                            { l_liste_nodes.Remove(l_xml_node_child); }
                        }//if (lw_i > 0)

                    }//if (l_xml_node_child != null)
                #endregion aber das gibt es ja auch noch

                // Success is measured only by name; trading name and the other fields do not
                // count.
                if (!String.IsNullOrEmpty(name))
                    { l_erfolgreich = true; }
                }
            lb_durchlauf_analyse = 0;

            #region Ende
            // After a break or a full pass, the remaining list goes to
            // cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet; when the loop was skipped, the list
            // is still null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_nodes);
            l_liste_nodes = null;

            l_liste_nodes_02 = null;
            l_liste_nodes_03 = null;
            l_xml_node_child = null;
            #endregion Ende

            return l_erfolgreich;
            }//internal bool p_f_analysieren(XmlNode l_xml_node)
        #endregion cls_BG_99_COMPANY
        }//internal class cls_BG_99_COMPANY
    }//namespace pelronor

/*
 * Holds one postal address (three address lines, city, post code, subdivision, country) and fills
 * it from an invoice XML node. The constructor binds the owning cls_rechnung and clears the
 * analysed flag. p_f_analysieren then checks the node, turns it into a list, and fills each empty
 * property by trying tag fragments in a fixed order, logging each attempt with a numbered entry.
 * Setting country_code also converts it to the library's CountryCodes enum, so the raw text and
 * the parsed value stay together. A null node or an already raised shared stop flag makes the call
 * do nothing and return false.
 */
using System;
using System.Xml;
using s2industries.ZUGFeRD;

using System.Collections.Generic;
using System.Windows.Forms;


namespace pelronor
{
    /// <summary>
    /// Seller and buyer each create one of these. The four description texts per field carry the
    /// numbers of each use, and the city texts name the seller, buyer and tax representative
    /// addresses.
    /// </summary>
    internal class cls_BG_99_POSTAL_ADDRESS
    {
        /// <summary>
        /// Owning invoice. It must be set before p_f_analysieren, which reads its structure enum.
        /// </summary>
        public cls_rechnung p_rechnung_02 { get; set; } = null;



        public string address_line_1
        {
            get { return pr_address_line_1; }
            set { pr_address_line_1 = value; }
        }
        private string pr_address_line_1 = null;
        /// <summary>
        /// Description texts 35, 50, 64 and 75 for the main line; only 35 is used as the log
        /// number.
        /// </summary>
        private protected string zz_bt_35 = "Die Hauptzeile in einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
        private protected string zz_bt_50 = "Die Hauptzeile einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
        private protected string zz_bt_64 = "Die Hauptzeile in einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
        private protected string zz_bt_75 = "Die Hauptzeile einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";

        public string address_line_2 { get { return pr_address_line_2; } set { pr_address_line_2 = value; } }
        private string pr_address_line_2 = null;
        private protected string zz_bt_36 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        private protected string zz_bt_51 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        private protected string zz_bt_65 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        private protected string zz_bt_76 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";


        /// <summary>
        /// Stays null unless "addressline" or "linethree" is found, and it plays no part in the
        /// success result.
        /// </summary>
        public string address_line_3 { get { return pr_address_line_3; } set { pr_address_line_3 = value; } }
        private string pr_address_line_3 = null;
        /// <summary>
        /// The third line's numbers run from 162 to 165 instead of following the other fields; 162
        /// is the one logged.
        /// </summary>
        private protected string zz_bt_162 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        private protected string zz_bt_163 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        private protected string zz_bt_164 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        private protected string zz_bt_165 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";

        public string city { get { return pr_city; } set { pr_city = value; } }
        private string pr_city = null;
        private protected string zz_bt_37 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Verkäuferanschrift befindet.";
        private protected string zz_bt_52 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Erwerberanschrift befindet.";
        private protected string zz_bt_66 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Anschrift des Steuervertreters befindet.";
        private protected string zz_bt_77 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Erwerberanschrift befindet.";

        public string post_code { get { return pr_post_code; } set { pr_post_code = value; } }
        private string pr_post_code = null;
        private protected string zz_bt_38 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
        private protected string zz_bt_53 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
        private protected string zz_bt_67 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
        private protected string zz_bt_78 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";

        public string country_subdivision { get { return pr_country_subdivision; } set { pr_country_subdivision = value; } }
        private string pr_country_subdivision = null;
        private protected string zz_bt_39 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";
        private protected string zz_bt_54 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";
        private protected string zz_bt_68 = "Die Unterteilung eines Landes.";
        private protected string zz_bt_79 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";

        /// <summary>
        /// The setter keeps the raw string and recomputes the parsed enum on every assignment,
        /// including the assignment made during analysis.
        /// </summary>
        public string country_code
        {
            get { return pr_country_code; }
            set
            {
                pr_country_code = value;


                bits_country_code = 0;
                int int1 = 0;
                bool l_f_int = false;

                l_f_int = false;
                //  Test, ist der Code numerisch
                l_f_int = int.TryParse(value, out int1);
                if (l_f_int)  //  der Code ist Z.B. 276
                {
                    bits_country_code_int = int1;
                    bits_country_code = cls_enum_code.p_f_int_in_enum<CountryCodes>(bits_country_code_int, 0);
                }   //  if (l_f_int)
                else
                {
                    // bits_country_code_int is not touched here, so after a numeric code followed
                    // by a text code it still holds the old number.
                    bits_country_code = cls_enum_code.p_f_text_in_enum<CountryCodes>(value, 0);
                }   //  if (l_f_int), else..

            }   //  set    
        }
        private string pr_country_code = null;
        private protected string zz_bt_40 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        private protected string zz_bt_55 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        private protected string zz_bt_69 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        private protected string zz_bt_80 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";

        /// <summary>
        /// Last numeric country code seen by the setter; it stays 0 until one is assigned.
        /// </summary>
        internal int bits_country_code_int { get; set; } = 0;
        /// <summary>
        /// Enum form of country_code, using the s2industries.ZUGFeRD CountryCodes type; it is 0
        /// until the setter runs.
        /// </summary>
        internal CountryCodes bits_country_code = 0;



        /// <summary>
        /// True once a call passes the null check, regardless of what was found.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;



        /// <summary>
        /// Only binds the invoice. All address properties start null until analysis or a setter
        /// fills them.
        /// </summary>
        internal cls_BG_99_POSTAL_ADDRESS(cls_rechnung l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;

        }   //  internal cls_BG_99_POSTAL_ADDRESS(cls_rechnung l_rechnung_02)


        /// <summary>
        /// Returns true only when city is non-empty at the end, so an address with a street but no
        /// city counts as failed.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();
            List<XmlNode> l_xml_nodes = null;
            bool f_ok = false;

            int z = 0;
            byte byFor1 = 0;
            byte byFor2 = 0;
            byte by_do_2 = 0;

            f_ok = false;

            // Single-pass block: both counters are 1, so the body runs once. On a null node the
            // result of cls_stop.p_f_err, with z formatted as "1", is stored in the shared stop
            // flag.
            byFor1 = 1;
            byFor2 = 1;
            for (; byFor2 == byFor1; byFor2++)
            {
                z++;
                //  l_xml_node darf natürlich nicht == null sein
                if (l_xml_node == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            byFor2 = 0;
            // Any raised stop, from this call or left from earlier, sets byFor1 to 0, so the
            // extraction block below (by_do_2 1 against 0) never runs.
            if (cls_statics.p_eigenschaften.p_stop) { byFor1 = 0; }

            by_do_2 = 1;
            for (; by_do_2 == byFor1; by_do_2++)
            {

                p_wurde_analysiert = true;


                l_xml_nodes = null;
                // The node list is shared by reference with every lookup, and whatever remains is
                // reported at the end.
                l_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);




                // Neither structure branch changes anything, so XRechnung and ZUGFeRD input go
                // through the same lookups below.
                if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {

                }   //  if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                else if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {

                }   //  if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd),



                // Properties that already hold text are left alone, so a second call only fills
                // gaps. Each field tries its fragments in order and stops at the first non-empty
                // result.
                if (String.IsNullOrEmpty(address_line_1))
                {
                    // "streetname" is also part of "additionalstreetname", which address_line_2
                    // searches below. This first lookup uses the _identisch_v1 helper instead of
                    // _contains_v1.
                    address_line_1 = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref l_xml_nodes, "streetname", true);
                    cls_code_spez.p_v_listen_eintrag(35, 1, "address_line_1", address_line_1, "streetname", false);
                }   //  if (String.IsNullOrEmpty(address_line_1))

                if (String.IsNullOrEmpty(address_line_1))
                {
                    address_line_1 = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "lineone", true);
                    cls_code_spez.p_v_listen_eintrag(35, 1, "address_line_1", address_line_1, "lineone", false);
                }   //  if (String.IsNullOrEmpty(address_line_1))







                if (String.IsNullOrEmpty(address_line_2))
                {
                    address_line_2 = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "additionalstreetname", true);
                    cls_code_spez.p_v_listen_eintrag(36, 1, "address_line_2", address_line_2, "additionalstreetname", false);
                }   //  if (String.IsNullOrEmpty(address_line_2))

                if (String.IsNullOrEmpty(address_line_2))
                {
                    address_line_2 = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "linetwo", true);
                    cls_code_spez.p_v_listen_eintrag(36, 1, "address_line_2", address_line_2, "linetwo", false);
                }   //  if (String.IsNullOrEmpty(address_line_2))






                if (String.IsNullOrEmpty(address_line_3))
                {
                    address_line_3 = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "addressline", true);
                    cls_code_spez.p_v_listen_eintrag(162, 1, "address_line_3", address_line_3, "addressline", false);
                }   //  if (String.IsNullOrEmpty(address_line_3))

                if (String.IsNullOrEmpty(address_line_3))
                {
                    address_line_3 = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "linethree", true);
                    cls_code_spez.p_v_listen_eintrag(162, 1, "address_line_3", address_line_3, "linethree", false);
                }   //  if (String.IsNullOrEmpty(address_line_3))






                // City has a single source tag; if "cityname" is missing, the method returns false
                // below.
                if (String.IsNullOrEmpty(city))
                {
                    city = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "cityname", true);
                    cls_code_spez.p_v_listen_eintrag(37, 1, "city", city, "cityname", false);
                }   //  if (String.IsNullOrEmpty(city))






                // The post code tries "postalzone" and, if that yields nothing, "postcode" through
                // the _contains_v2 helper, the only v2 lookup in this class.
                if (String.IsNullOrEmpty(post_code))
                {
                    post_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "postalzone", true);
                    cls_code_spez.p_v_listen_eintrag(38, 1, "post_code", post_code, "postalzone", false);
                }   //  if (String.IsNullOrEmpty(post_code))

                if (String.IsNullOrEmpty(post_code))
                {
                    post_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v2(ref l_xml_nodes, "postcode", true);
                    cls_code_spez.p_v_listen_eintrag(38, 1, "post_code", post_code, "postcode", false);
                }   //  if (String.IsNullOrEmpty(post_code))





                // The subdivision is read before the country code, and the fragment "country" used
                // below also occurs inside "countrysub" tags.
                if (String.IsNullOrEmpty(country_subdivision))
                {
                    country_subdivision = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "countrysub", true);
                    cls_code_spez.p_v_listen_eintrag(39, 1, "country_subdivision", country_subdivision, "countrysub", false);
                }   //  if (String.IsNullOrEmpty(country_subdivision))




                if (String.IsNullOrEmpty(country_code))
                {
                    // This goes through the country_code setter, so the enum fields are refreshed
                    // here too, also when the lookup returns nothing.
                    country_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "country", true);
                    cls_code_spez.p_v_listen_eintrag(40, 1, "country_code", country_code, "country", false);
                }   //  if (String.IsNullOrEmpty(country_code))






                // City alone decides success; lines, post code and country do not affect f_ok.
                if (!String.IsNullOrEmpty(city))
                {
                    f_ok = true;
                }   //  if (!String.IsNullOrEmpty(city))

            }   //  for (; by_do_2 == byFor1; by_do_2++)
            by_do_2 = 0;

            // Called even when the block was skipped, with the list then still null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_xml_nodes);
            l_xml_nodes = null;

            // Returns false on a null node, an earlier stop, or a missing city.
            return f_ok;

        }   //  internal bool p_f_analysieren(XmlNode l_xml_node)

    }   //  internal class cls_BG_99_POSTAL_ADDRESS
}   //  namespace pelronor

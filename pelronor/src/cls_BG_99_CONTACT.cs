/*
 * Holds one party's contact details (person or office name, telephone, e-mail, department) and
 * fills them from an invoice XML node. The constructor only binds the owning cls_rechnung and
 * clears the analysed flag. p_f_analysieren then turns the contact node into a node list and fills
 * each still-empty property by trying one or two tag fragments in a fixed order, logging every
 * attempt. The shared stop flag in cls_statics.p_eigenschaften ends the call on a null node, and
 * it also skips all work if it was already set before the call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Runtime.CompilerServices;
using FirebirdSql.Data.FirebirdClient;


using System.Collections.Generic;
using System.Windows.Forms;


namespace pelronor
{
    internal class cls_BG_99_CONTACT
    {
        /// <summary>
        /// Owning invoice. p_f_analysieren reads its p_en_rechnungsstruktur, so it must not be null
        /// when analysis runs.
        /// </summary>
        public cls_rechnung p_rechnung_02 { get; set; } = null;

        public string point { get { return pr_point; } set { pr_point = value; } }
        private string pr_point = null;
        /// <summary>
        /// Description texts for the contact point; 41 is also the number logged for it below.
        /// </summary>
        private protected string zz_bt_41 = "Angaben zu Ansprechpartner oder Kontaktstelle (wie z. B. Name einer Person, Abteilungs- oder Bürobezeichnung).";
        private protected string zz_bt_56 = "Ansprechpartner oder Kontaktstelle beim Erwerber (wie z. B. Name einer Person, Abteilungs- oder Bürobezeichnung).";


        public string telephone_number { get { return pr_telephone_number; } set { pr_telephone_number = value; } }
        private string pr_telephone_number = null;
        private protected string zz_bt_42 = "Telefonnummer des Ansprechpartners oder der Kontaktstelle";
        private protected string zz_bt_57 = "Eine Telefonnummer der Kontaktstelle.";

        public string email_address { get { return pr_email_address; } set { pr_email_address = value; } }
        private string pr_email_address = null;
        private protected string zz_bt_43 = "Eine E-Mail-Adresse des Ansprechpartners oder der Kontaktstelle.";
        private protected string zz_bt_58 = "Eine E-Mail-Adresse der Kontaktstelle.";


        public string zgf_department_name { get { return pr_zgf_department_name; } set { pr_zgf_department_name = value; } }
        private string pr_zgf_department_name = null;

        public string zgf_uri_universal_communication { get; set; } = null;
        public string zgf_uri { get; set; } = null;



        /// <summary>
        /// Becomes true as soon as the null check passes, even if no value is found, and
        /// p_f_analysieren never resets it.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;




        internal cls_BG_99_CONTACT(cls_rechnung l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;

        }   //  internal cls_BG_99_CONTACT(cls_rechnung l_rechnung_02)



        /// <summary>
        /// Returns true only when an e-mail address is known after the call, whether it was found
        /// now or set before. A null node or a raised stop flag returns false.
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

            // Runs the body once as a breakable block: with byFor1 and byFor2 both 1 the condition
            // holds once, and the increment to 2 ends the loop. On a null node the result of
            // cls_stop.p_f_err, given z formatted as "1", is stored in the shared stop flag.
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
            // The flag is read here whatever set it, so a stop left from an earlier call also
            // zeroes byFor1, and the main block below (1 against 0) is skipped.
            if (cls_statics.p_eigenschaften.p_stop) { byFor1 = 0; }

            by_do_2 = 1;
            for (; by_do_2 == byFor1; by_do_2++)
            {

                p_wurde_analysiert = true;

                l_xml_nodes = null;
                // The list is passed by ref to every lookup below, so the helpers may change it.
                l_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);


                if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {

                }   //  if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                else if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {

                }   //  if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd),




                // Existing values are kept: if point already holds "Sales", the lookup is skipped.
                // Otherwise "personname" is tried before the broader "name".
                if (String.IsNullOrEmpty(point))
                {
                    point = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "personname", true);
                    cls_code_spez.p_v_listen_eintrag(41, 1, "point", point, "personname", false);
                }   //  if (String.IsNullOrEmpty(point))

                if (String.IsNullOrEmpty(point))
                {
                    point = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "name", true);
                    cls_code_spez.p_v_listen_eintrag(41, 1, "point", point, "name", false);
                }   //  if (String.IsNullOrEmpty(point)),



                if (String.IsNullOrEmpty(telephone_number))
                {
                    telephone_number = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "telephone", true);
                    cls_code_spez.p_v_listen_eintrag(42, 1, "telephone_number", telephone_number, "telephone", false);
                }   //  if (String.IsNullOrEmpty(telephone_number))



                if (String.IsNullOrEmpty(email_address))
                {
                    email_address = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "electronicmail", true);
                    cls_code_spez.p_v_listen_eintrag(43, 1, "email_address", email_address, "electronicmail", false);
                }   //  if (String.IsNullOrEmpty(email_address))


                if (String.IsNullOrEmpty(email_address))
                {
                    email_address = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "email", true);
                    cls_code_spez.p_v_listen_eintrag(43, 1, "email_address", email_address, "email", false);
                }   //  if (String.IsNullOrEmpty(email_address))



                if (String.IsNullOrEmpty(zgf_department_name))
                {
                    zgf_department_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref l_xml_nodes, "departmentname", true);
                    // The department is logged under 41 as well, the same number as the contact
                    // point.
                    cls_code_spez.p_v_listen_eintrag(41, 1, "zgf_department_name", zgf_department_name, "departmentname", false);
                }   //  if (String.IsNullOrEmpty(zgf_department_name))






                // Only the e-mail decides success; a name or telephone alone leaves f_ok false.
                if (!String.IsNullOrEmpty(email_address))
                {
                    f_ok = true;
                }   //  if (!String.IsNullOrEmpty(email_address))



            }   //  for (; by_do_2 == byFor1; by_do_2++)
            by_do_2 = 0;


            // This runs even when the block was skipped, in which case the list is still null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_xml_nodes);
            l_xml_nodes = null;

            return f_ok;

        }   //  internal bool p_f_analysieren(XmlNode l_xml_node)

    }   //  internal class cls_BG_99_CONTACT
}   //  namespace pelronor

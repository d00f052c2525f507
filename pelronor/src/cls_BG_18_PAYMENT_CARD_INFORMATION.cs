/*
 * Reads the payment card part of an invoice from an XML node: the card's account number and the
 * holder name. A shared stop flag controls the work. A null node sets the flag through the error
 * helper, and once the flag is set the extraction pass is skipped. Otherwise the nodes taken from
 * the given node are listed, and the two fields are looked up and logged under business term
 * numbers 87 and 88. Whatever list is left is handed to the leftover-node report at the end.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace pelronor
{
    internal class cls_BG_18_PAYMENT_CARD_INFORMATION
    {
        /// <summary>
        /// Owning invoice whose structure setting is read during analysis, so it must be non-null
        /// by the time p_f_analysieren reaches that check.
        /// </summary>
        private cls_rechnung pr_rechnung_02 { get; set; } = null;

        private string pr_primary_account_number = null;
        public string primary_account_number
        {
            get
            {
                return pr_primary_account_number;
            }
            set
            {
                pr_primary_account_number = value;
            }
        }
        /// <summary>
        /// Description text for business term 87, the same number used when the card number is
        /// logged.
        /// </summary>
        private protected string zz_bt_87 = "Die Nummer der Kreditkarte, die für die Zahlung genutzt wurde. Anmerkung: In Übereinstimmung mit den für Kreditkarten geltenden Sicherheitsstandards darf eine Rechnung nicht die vollständige Kartennummer enthalten.";

        private string pr_holder_name = null;
        public string holder_name
        {
            get
            {
                return pr_holder_name;
            }
            set
            {
                pr_holder_name = value;
            }
        }
        private protected string zz_bt_88 = "Name des Karteninhabers.";

        /// <summary>
        /// Becomes true as soon as the extraction pass starts, whether or not any value is found.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_18_PAYMENT_CARD_INFORMATION(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert            = false;
        }

        internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> h_liste_nodes = null;
            bool h_bt_found = false;
            int h_durchlauf = 0;

            h_bt_found = false;

            byte h_byte = 1;
            // Runs at most once: b starts at 1 and equals h_byte, b++ then makes it 2 and the test
            // fails, so break only serves as an early exit.
            for (byte b = 1; b == h_byte; b++)
            {
                h_durchlauf++;

                if (l_xml_node == null)
                {
                    // h_durchlauf is always 1 at this point, so the error receives the text "1",
                    // and the returned value becomes the shared stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", h_durchlauf));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }

            // The flag may also have been set by earlier code; either way, h_byte = 0 turns the
            // next loop's test into 1 == 0, so nothing is read.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                h_byte = 0;
            }

            for (byte b = 1; b == h_byte; b++)
            {
                p_wurde_analysiert = true;
                h_liste_nodes = null;
                h_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // Both structure branches are empty, so XRechnung and ZUGFeRD input are read the
                // same way below.
                if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    //XRechnung
                }
                else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    //Zugferd
                }

                // Values already set on this object are kept; only empty ones are looked up.
                if (string.IsNullOrEmpty(primary_account_number) == true)
                {
                    // The list is passed by ref, so the lookup may change it; what remains is
                    // handed to the report at the end.
                    primary_account_number = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref h_liste_nodes, "id", true);
                    cls_code_spez.p_v_listen_eintrag(87, 1, nameof(primary_account_number), primary_account_number, "id", true);
                }

                if (string.IsNullOrEmpty(holder_name) == true)
                {
                    holder_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref h_liste_nodes, "holdername", true);
                    cls_code_spez.p_v_listen_eintrag(88, 1, nameof(holder_name), holder_name, "holdername", true);
                }

                // Success depends on the card number alone, so a holder name without a number
                // yields false.
                if (string.IsNullOrEmpty(primary_account_number) == false)
                {
                    h_bt_found = true;
                    break;
                }                
            }
            h_byte = 0;

            // Runs even when the pass was skipped, in which case the list it receives is still
            // null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(h_liste_nodes);
            h_liste_nodes = null;

            return h_bt_found;
        }
    }
}

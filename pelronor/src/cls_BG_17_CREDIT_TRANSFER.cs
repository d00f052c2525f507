/*
 * Reads one credit transfer group (BG-17) from an XML node: the account name (BT-85) and the IBAN,
 * which is kept in zgf_iban_id and recorded under BT 84. cls_BG_16_PAYMENT_INSTRUCTIONS creates
 * one object per account node, calls p_f_analysieren once and keeps the object only when that
 * returns true. The identifier objects for BT-84 and BT-86 are created in the constructor, and the
 * analysis does not write to them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace pelronor
{
    internal class cls_BG_17_CREDIT_TRANSFER
    {
        private cls_rechnung pr_rechnung_02 { get; set; } = null;

        public cls_BG_99_IDENTIFIER account_identifier { get; set; } = null;
        private protected string zz_bt_84 = "Die Kennung des Kontos, auf das die Zahlung erfolgen soll: IBAN für Zahlungen im SEPA-Raum, Kontonummer oder IBAN im Falle von Auslandszahlungen.";

        private string pr_account_name = null;
        public string account_name
        {
            get
            {
                return pr_account_name;
            }
            set
            {
                pr_account_name = value;
            }
        }
        private protected string zz_bt_85 = "Name des Kontos bei einem Zahlungsdienstleister, auf das die Zahlung erfolgen soll. (z. B. Kontoinhaber)";

        public cls_BG_99_IDENTIFIER service_provider_identifier { get; set; } = null;
        private protected string zz_bt_86 = "Die Kennung des Konto führenden Kreditinstitutes, ergibt sich bei Zahlungen im SEPA-Raum im Regelfall aus IBAN; für Auslandszahlungen, bei denen um BIC ergänzt werden muss: -für alle Zahlungen an Bankverbindungen des SEPA-Raumes als SCT(Code 58 des Payment_means_type_code-BT-81;) oder SDD(Code 59 des Payment_means_type_code-BT-81;) mit Ausnahme der nachstehenden Ausnahmen, reicht die Angabe der IBAN, die in der Länge variiert; BIC nicht erforderlich.Ausnahmen: z.B.San Marino, Monaco, Schweiz, Saint Pierre und Miquelon, wobei die Länge der IBAN variiert, aber immer 1. und 2. Stelle = Ländercode nach ISO, 3. und 4. Stelle = Prüfziffer; Angabe des BIC ist neben der Angabe der IBAN zwingend erforderlich. - für alle Zahlungen an Bankverbindungen außerhalb des SEPA-Raumes(Code 30 (Credit transfer (non-SEPA)) bzw. (Code 49 Direct debit(non-SEPA)) des Payment_means_type_code-BT-81;) sind, abhängig vom empfangenden Institut, IBAN bzw.Kontonummer und BIC nötig";

        private string pr_zgf_ibanid= null;
        public string zgf_iban_id
        {
            get
            {
                return pr_zgf_ibanid;
            }
            set
            {
                pr_zgf_ibanid = value;
            }
        }

        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Both identifiers are built with this class name and their own property name, so neither
        /// is null after construction.
        /// </summary>
        internal cls_BG_17_CREDIT_TRANSFER(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            account_identifier          = null;
            account_identifier          = new cls_BG_99_IDENTIFIER(nameof(cls_BG_17_CREDIT_TRANSFER), nameof(account_identifier), 0);

            service_provider_identifier = null;
            service_provider_identifier = new cls_BG_99_IDENTIFIER(nameof(cls_BG_17_CREDIT_TRANSFER), nameof(service_provider_identifier), 0);

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Uses the same once-only loops as the BG-16 analysis: the first checks for a null node
        /// and the global stop flag, and the second runs only when neither has stopped it.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> h_liste_nodes = null;
            bool h_bt_found = false;
            int h_durchlauf = 0;

            h_bt_found = false;

            byte h_byte = 1;
            for (byte b = 1; b == h_byte; b++)
            {
                h_durchlauf++;

                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", h_durchlauf));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                h_byte = 0;
            }

            for (byte b = 1; b == h_byte; b++)
            {
                p_wurde_analysiert = true;
                h_liste_nodes = null;
                h_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    //XRechnung
                }
                else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    //Zugferd
                }

                // Fields are read only while still empty. The name comes from the "contains"
                // search for "name", the IBAN from the "identisch" search for "ibanid"; each read
                // is recorded whether or not a value came back.
                if (string.IsNullOrEmpty(account_name) == true)
                {
                    account_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref h_liste_nodes, "name", true);
                    cls_code_spez.p_v_listen_eintrag(85, 1, nameof(account_name), account_name, "name", false);
                }

                if (string.IsNullOrEmpty(zgf_iban_id) == true)
                {
                    zgf_iban_id = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref h_liste_nodes, "ibanid", true);
                    cls_code_spez.p_v_listen_eintrag(84, 1, nameof(zgf_iban_id), zgf_iban_id, "ibanid", false);
                }

                // True when the name or the IBAN is non-empty, which also counts values set before
                // the call; an account node with neither is dropped by the caller.
                h_bt_found = string.IsNullOrEmpty(account_name) == false || string.IsNullOrEmpty(zgf_iban_id) == false;
            }
            h_byte = 0;

            // Called on every path, with a null list when the node was null or the stop flag was
            // set.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(h_liste_nodes);
            h_liste_nodes = null;

            return h_bt_found;
        }
    }
}

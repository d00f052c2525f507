/*
 * Reads the payment instructions group BG-16 of an invoice from one XML node: the payment means
 * code (BT-81), its text (BT-82) and the remittance information (BT-83). Sub-nodes for credit
 * transfer, payment card and direct debit go to cls_BG_17_CREDIT_TRANSFER,
 * cls_BG_18_PAYMENT_CARD_INFORMATION and cls_BG_19_DIRECT_DEBIT. The constructor creates the card
 * and debit objects and an empty credit transfer list, and p_f_analysieren then fills all of them
 * from the node. Setting means_type_code also derives the code's enum value and its German text.
 * The analysis reads and sets the global stop flag in cls_statics.p_eigenschaften, and every
 * sub-group object gets the same invoice.
 */
using s2industries.ZUGFeRD;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System;
using System.Xml;

namespace pelronor
{
    internal class cls_BG_16_PAYMENT_INSTRUCTIONS
    {
        /// <summary>
        /// Invoice this group belongs to; every cls_BG_17_CREDIT_TRANSFER created during analysis
        /// gets it too.
        /// </summary>
        private cls_rechnung pr_rechnung_02 { get; set; } = null;

        private string pr_means_type_code = null;
        /// <summary>
        /// The setter keeps the stored text and its derived fields in step: each set first resets
        /// bits_means_type_code and bits_means_type_code_de, then derives them again from the new
        /// value.
        /// </summary>
        public string means_type_code
        {
            get
            {
                return pr_means_type_code;
            }
            set
            {
                pr_means_type_code = value;

                //Initial
                bits_means_type_code = 0;
                bits_means_type_code_de    = "Unbekannt";

                if (value == null)
                {
                    return;
                }

                // A code given with a label in parentheses is cut down to the text between the
                // first "(" and the next ")", so "SEPA credit transfer (58)" becomes "58". That
                // shorter text is also what the getter returns afterwards.
                if (value.Contains("("))
                {
                    if (value.Contains(")"))
                    {
                        int s = value.IndexOf("(");
                        s++;
                        string t = value.Substring(s);
                        s = t.IndexOf(")");
                        t = t.Substring(0, s);
                        value = t;
                        pr_means_type_code = value;
                    }
                }


                // h_fehler holds the TryParse result, so true here means the text is a number. A
                // number such as 58 is turned into the enum by value, and any other text by name.
                // The German text comes from a dictionary keyed by the English member name, so
                // that dictionary needs an entry for every member these calls can return.
                int h_int = 0;
                bool h_fehler = false;
                h_fehler = false;
                h_fehler = int.TryParse(value, out h_int);
                if (h_fehler == true)
                {
                    // bits_means_type_code_int is written only on this numeric path; null or
                    // non-numeric input leaves its earlier value in place.
                    bits_means_type_code_int = 0;
                    bits_means_type_code_int = h_int;
                    bits_means_type_code = cls_enum_code.p_f_int_in_enum<PaymentMeansTypeCodes>(bits_means_type_code_int, 0);
                    bits_means_type_code_de = cls_statics.p_eigenschaften.p_dic_payment_means_type_codes_eng_deu[Enum.GetName(typeof(PaymentMeansTypeCodes), bits_means_type_code)];
                }
                else
                {
                    bits_means_type_code = cls_enum_code.p_f_text_in_enum<PaymentMeansTypeCodes>(value, 0);
                    bits_means_type_code_de = cls_statics.p_eigenschaften.p_dic_payment_means_type_codes_eng_deu[Enum.GetName(typeof(PaymentMeansTypeCodes), bits_means_type_code)];                    
                }
            }
        }
        /// <summary>
        /// Description of BT-81 kept beside the element; the zz_ strings in this class hold such
        /// descriptions and are not read by its code.
        /// </summary>
        private protected string zz_bt_81 = "Das als Code ausgedrückte erwartete oder genutzte Zahlungsmittel. Hierzu wird auf die Codeliste UN/ECE 4461 verwiesen.";
        /// <summary>
        /// Values derived by the means_type_code setter; "Unbekannt" stays as the text while no
        /// code has been set or the value is null.
        /// </summary>
        internal int bits_means_type_code_int { get; set; } = 0;
        internal PaymentMeansTypeCodes bits_means_type_code { get; set; } = 0;
        internal string bits_means_type_code_de { get; set; } = "Unbekannt";

        private string pr_means_text = null;
        public string means_text
        {
            get
            {
                return pr_means_text;
            }
            set
            {
                pr_means_text = value;
            }
        }
        private protected string zz_bt_82 = "Das in Textform ausgedrückte erwartete oder genutzte Zahlungsmittel.";

        private string pr_remittance_information = null;
        public string remittance_information
        {
            get
            {
                return pr_remittance_information;
            }
            set
            {
                pr_remittance_information = value;
            }
        }
        private protected string zz_bt_83 = "Ein Textwert, der zur Verknüpfung der Zahlung mit der vom Verkäufer ausgestellten Rechnung verwendet wird. Anmerkung: Die Angabe eines Verwendungszwecks hilft dem Verkäufer bei der Zuweisung einer eingehenden Zahlung zum jeweiligen Zahlungsprozess. Wenn  Remittance information in der Rechnung übermittelt wurde, sollte diese daher bei der Zahlung genutzt werden.";
        /// <summary>
        /// Card (BG-18) and direct debit (BG-19) are single objects created in the constructor,
        /// while credit transfers are a list that gets one entry per accepted account node.
        /// </summary>
        public cls_BG_18_PAYMENT_CARD_INFORMATION BG_18_PAYMENT_CARD_INFORMATION { get; set; } = null;
        private protected string zz_bg_18 = "Eine Gruppe von Informationselementen, die Informationen über die für die Zahlung genutzte Karte liefern. Die Gruppe ist alternativ zu DIRECT_DEBIT-BG-19; (Lastschrift mit Vorliegen einer Mandatsreferenz) oder zu CREDIT_TRANSFER-BG-17; (Überweisung) anzugeben, wenn eine Zahlung per Zahlungskarte/Kreditkarte erfolgte.";
        public cls_BG_19_DIRECT_DEBIT BG_19_DIRECT_DEBIT { get; set; } = null;
        private protected string zz_bg_19 = "Eine Gruppe von Informationselementen, die spezifische Informationen über die vorgesehene Lastschrift geben. Die Gruppe ist alternativ zu CREDIT_TRANSFER-BG-17; oder zu PAYMENT_CARD_INFORMATION-BG-18; anzugeben, wenn ein Mandat erteilt wurde und der Rechnungsbetrag per Lastschrift beglichen werden soll.";

        private List< cls_BG_17_CREDIT_TRANSFER> pr_liste_BG_17_CREDIT_TRANSFERS = null;
        public List<cls_BG_17_CREDIT_TRANSFER> p_liste_BG_17_CREDIT_TRANSFERS
        {
            get
            {
                return pr_liste_BG_17_CREDIT_TRANSFERS;
            }
            set
            {
                pr_liste_BG_17_CREDIT_TRANSFERS = value;
            }
        }
        private protected string zz_bg_17 = "Eine Gruppe von Informationselementen, die Informationen über das Bankkonto geben, auf das die Überweisung zu leisten ist. Die Gruppe ist alternativ zu PAYMENT_CARD_INFORMATION-BG-18; oder zu DIRECT_DEBIT-BG-19; anzugeben, wenn eine Zahlung per Überweisung erfolgen soll.";

        /// <summary>
        /// Set to true once p_f_analysieren gets past its null and stop checks, even if no value is
        /// found afterwards.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Creating the sub-group objects and the empty list here lets p_f_analysieren call them
        /// and add to the list without null checks.
        /// </summary>
        internal cls_BG_16_PAYMENT_INSTRUCTIONS(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;


            BG_18_PAYMENT_CARD_INFORMATION     = null;
            BG_18_PAYMENT_CARD_INFORMATION     = new cls_BG_18_PAYMENT_CARD_INFORMATION(l_rechnung_02);

            BG_19_DIRECT_DEBIT                 = null;
            BG_19_DIRECT_DEBIT                 = new cls_BG_19_DIRECT_DEBIT(l_rechnung_02);
            
            p_liste_BG_17_CREDIT_TRANSFERS     = null;
            p_liste_BG_17_CREDIT_TRANSFERS     = new List<cls_BG_17_CREDIT_TRANSFER>();

            p_wurde_analysiert               = false;
        }

        /// <summary>
        /// Returns true only when BT-81 (means_type_code) is non-empty at the end; card, debit or
        /// credit transfer data alone does not make the result true. l_index is passed unchanged to
        /// each sub-group analysis.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
        {
            cls_startwerte.p_v_default();
            
            cls_BG_17_CREDIT_TRANSFER h_bg_credit_transfer = null;           
            List<XmlNode> h_liste_nodes = null;
            List<XmlNode> h_liste_nodes_bg_17 = null;
            XmlNode h_node = null;       
            int h_anz = 0;
            bool h_bt_found = false;
            bool h_analyse_bg = false;

            //Initial
            int h_durchlauf = 0;
            byte h_byte = 0;

            h_bt_found = false;

            h_byte = 1;
            // Runs exactly once, since b goes from 1 to 2. A null node sets the global stop flag
            // with the pass count as text; if the flag was already set by earlier work, the
            // analysis below is skipped as well.
            for (byte b = 1; b == h_byte; b++)
            {
                h_durchlauf++;

                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}",h_durchlauf));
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

            // Runs once when h_byte is 1 and not at all when it is 0, so a break inside acts as an
            // early exit.
            for (byte b = 1; b == h_byte; b++)
            {
                p_wurde_analysiert = true;
                h_liste_nodes = null;
                // Sub-nodes of the group node; the searches below get this list by ref, so any of
                // them may replace it.
                h_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    //XRechnung
                }
                else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    //Zugferd
                }
 
                //paymentmeanscode
                //<cbc:PaymentMeansCode name="SEPA credit transfer">58</cbc:PaymentMeansCode>
                if (string.IsNullOrEmpty(means_type_code) == true)
                {
                    // Each value is read only while its property is still empty, so a value set
                    // before the call is kept, and the "typecode" search below is the fallback
                    // when "paymentmeanscode" yields nothing. The assignment runs the setter,
                    // which strips a parenthesised label and derives the enum value.
                    means_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref h_liste_nodes, "paymentmeanscode", true);
                    // Records the read under BT number 81 with the property name, value and search
                    // text; it is called whether or not a value was found.
                    cls_code_spez.p_v_listen_eintrag(81, 1, nameof(means_type_code), means_type_code, "paymentmeanscode", false);
                }

                if (string.IsNullOrEmpty(means_type_code) == true)
                {
                    means_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref h_liste_nodes, "typecode", true);
                    cls_code_spez.p_v_listen_eintrag(81, 1, nameof(means_type_code), means_type_code, "typecode", false);
                }

                //information
                if (string.IsNullOrEmpty(means_text) == true)
                {
                    means_text = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref h_liste_nodes, "information", true);
                    cls_code_spez.p_v_listen_eintrag(82, 1, nameof(means_text), means_text, "information", false);
                }

                //paymentid
                if (string.IsNullOrEmpty(remittance_information) == true)
                {
                    // Remittance information (BT-83) is tried as "paymentid" first and
                    // "paymentreference" second; both are recorded under 83, the second with true
                    // as the last argument.
                    remittance_information = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref h_liste_nodes, "paymentid", true);
                    cls_code_spez.p_v_listen_eintrag(83, 1, nameof(remittance_information), remittance_information, "paymentid", false);
                }

                //paymentreference
                if (string.IsNullOrEmpty(remittance_information) == true)
                {
                    cls_meldungen.p_v_erreicht();
                    remittance_information = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref h_liste_nodes, "paymentreference", true);
                    cls_code_spez.p_v_listen_eintrag(83, 1, nameof(remittance_information), remittance_information, "paymentreference", true);
                }

                h_liste_nodes_bg_17 = null;
                // Every "payeefinancialaccount" node gets its own cls_BG_17_CREDIT_TRANSFER; those
                // whose analysis returns true are kept and their node is taken out of
                // h_liste_nodes. The result is read with Count, so the search has to return a list
                // rather than null.
                h_liste_nodes_bg_17 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(h_liste_nodes, "payeefinancialaccount");

                h_anz = 0;
                h_anz = h_liste_nodes_bg_17.Count;

                if (h_anz > 0)
                {
                    foreach (XmlNode h_node_7 in h_liste_nodes_bg_17)
                    {
                        h_bg_credit_transfer = null;
                        h_bg_credit_transfer = new cls_BG_17_CREDIT_TRANSFER(pr_rechnung_02);
                        h_analyse_bg = false;
                        h_analyse_bg = h_bg_credit_transfer.p_f_analysieren(h_node_7, l_index);

                        if (h_analyse_bg == true)
                        {
                            p_liste_BG_17_CREDIT_TRANSFERS.Add(h_bg_credit_transfer);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(h_analyse_bg, h_liste_nodes, h_node_7);
                        }
                    }
                }
                else
                {
                    h_liste_nodes_bg_17 = null;
                    // Only when no "payeefinancialaccount" node exists is the "financialaccount"
                    // search used, with the same per-node handling.
                    h_liste_nodes_bg_17 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(h_liste_nodes, "financialaccount");

                    h_anz = 0;
                    h_anz = h_liste_nodes_bg_17.Count;

                    if (h_anz > 0)
                    {
                        foreach (XmlNode h_node_7 in h_liste_nodes_bg_17)
                        {
                            h_bg_credit_transfer = null;
                            h_bg_credit_transfer = new cls_BG_17_CREDIT_TRANSFER(pr_rechnung_02);
                            h_analyse_bg = false;
                            h_analyse_bg = h_bg_credit_transfer.p_f_analysieren(h_node_7, l_index);

                            if (h_analyse_bg == true)
                            {
                                p_liste_BG_17_CREDIT_TRANSFERS.Add(h_bg_credit_transfer);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(h_analyse_bg, h_liste_nodes, h_node_7);
                            }
                        }
                    }
                }

                h_node = null;
                // The "paymentmeans" node goes to the card object, and "cardaccount" is tried only
                // when no such node is found. Either node leaves the list only when the card
                // analysis returns true.
                h_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref h_liste_nodes, "paymentmeans",false);

                if (h_node != null)
                {
                    h_analyse_bg = false;
                    h_analyse_bg = BG_18_PAYMENT_CARD_INFORMATION.p_f_analysieren(h_node, l_index); 

                    if (h_analyse_bg == true)
                    {
                        cls_meldungen.p_v_erreicht();
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(h_analyse_bg, h_liste_nodes, h_node);
                    }                        
                }
                else
                {
                    h_node = null;
                    h_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref h_liste_nodes, "cardaccount", false);

                    if (h_node != null)
                    {
                        h_analyse_bg = false;
                        h_analyse_bg = BG_18_PAYMENT_CARD_INFORMATION.p_f_analysieren(h_node, l_index);

                        if (h_analyse_bg == true)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(h_analyse_bg, h_liste_nodes, h_node);
                        }
                    }
                }

                //paymentmandate
                h_node = null;
                // Direct debit comes from the "paymentmandate" node, which leaves the list only
                // when the debit analysis returns true.
                h_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref h_liste_nodes, "paymentmandate", false);

                if (h_node != null)
                {
                    h_analyse_bg = false;
                    h_analyse_bg = BG_19_DIRECT_DEBIT.p_f_analysieren(h_node, l_index); 

                    if (h_analyse_bg == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(h_analyse_bg, h_liste_nodes, h_node);
                    }                        
                }

                // The break ends the single pass; h_bt_found stays false when no payment means
                // code was found by now.
                if (string.IsNullOrEmpty(means_type_code) == false)
                {
                    h_bt_found = true;
                    break;
                }
            }
            h_byte = 0;

            // Runs on every path, after the accepted sub-group nodes were taken out of the list;
            // when the analysis was skipped, h_liste_nodes is still null here.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(h_liste_nodes);
                        
            h_bg_credit_transfer = null;
            h_liste_nodes = null;
            h_liste_nodes_bg_17 = null;
            h_node = null;

            return h_bt_found;
        }
    }
}

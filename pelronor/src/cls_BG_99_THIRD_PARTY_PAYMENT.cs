/*
 * Holds a third party payment type, amount and description, with the amount also kept as a
 * decimal. p_f_analysieren checks the node, marks the object analysed and builds a node list, but
 * assigns none of the three fields. Its result therefore reports only whether payment_amount was
 * already set before the call.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
    // =============================
    // THIRD PARTY PAYMENT
    // =============================
    internal class cls_BG_99_THIRD_PARTY_PAYMENT
    {
        public string payment_type 
        { get { return pr_third_party_payment_type; } 
            set { this.pr_third_party_payment_type = value; }
        }
        private string pr_third_party_payment_type = null;
        private protected string zz_bt_dex_001 = "Die Art der Fremdforderung.";

        //Art des/der Drittforderung/-en

        //XPath schematron expression:
        //rsm:CrossIndustryInvoice/rsm:SupplyChainTradeTransaction/ram:ApplicableHeaderTradeSettlement/ram:SpecifiedTradeSettlementPaymentMeans/ram:TypeCode = '59'


        public string payment_amount 
        { get { return pr_third_party_payment_amount; }
                // The text is stored through cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt
                // and the decimal through cls_konvertierung.p_f_convert_to_decimal_v1. Both
                // receive the assigned value, so the decimal comes from the raw text, not from the
                // converted text.
                set { this.pr_third_party_payment_amount =
                  cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
                this.bits_third_party_payment_amount_dec =
                  cls_konvertierung.p_f_convert_to_decimal_v1(value, -1); }
        }
        private string pr_third_party_payment_amount = null;
        private protected string zz_bt_dex_002 = "Der Betrag der Fremdforderung.";

        //Drittforderungsbetrag

        internal decimal bits_third_party_payment_amount_dec { get; set; } = 0;

        public string payment_description 
        { get { return pr_third_party_payment_description; }
            set { this.pr_third_party_payment_description = value; }
        }
        private string pr_third_party_payment_description = null;
        private protected string zz_bt_dex_003 = "Eine innerhalb der Rechnung eindeutige Beschreibung der Fremdforderung.";

        //Kurzbeschreibung des/der Drittforderung/-en

        //XPath schematron expression:
        //rsm:CrossIndustryInvoice/rsm:SupplyChainTradeTransaction/ram:ApplicableHeaderTradeSettlement/ram:SpecifiedTradeSettlementPaymentMeans/ram:TypeCode = '59'



        // ======================== P R I V A T E =======================
        private cls_rechnung pr_rechnung_02 { get; set; } = null;
        /// <summary>
        /// Set true when the analysis body runs, whatever the result.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;
        // ---------
        internal cls_BG_99_THIRD_PARTY_PAYMENT(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            // The invoice's p_en_rechnungsstruktur is read during analysis, so this must hold an
            // invoice by then.
            pr_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }
        // ******************** A N A L Y S I E R E N ******************
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> xml_node_list = null;

            // ---------
            bool ok = false;

            byte l_weiter = 1;
            int l_loop_index = 0;
            // Run-once loop pattern: a null node, or a stop flag already set, makes l_weiter 0.
            // The second loop is then skipped and false is returned.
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
                // No lookup runs on this list here; it is passed on as built to
                // p_v_nicht_alle_nodes_abgearbeitet.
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


                if (!string.IsNullOrEmpty(payment_amount))
                {
                    ok = true;
                }
            }

            // Also called when the body was skipped, and then receives a null list.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(xml_node_list);
            xml_node_list = null;

            return ok;
        }
    }
}

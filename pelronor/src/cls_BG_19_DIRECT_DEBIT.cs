/*
 * Holds the direct debit part of an invoice: mandate reference, creditor id and debited account,
 * each an identifier object created in the constructor. Analysis follows the same guarded pattern
 * as the payment card group. A null node, or a shared stop flag that is already set, skips the
 * pass. Otherwise the nodes under the given node are listed, and the list is handed to the
 * leftover-node report.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace pelronor
{
    internal class cls_BG_19_DIRECT_DEBIT
    {
        /// <summary>
        /// Owning invoice, read for its structure setting; a null value would fail once analysis
        /// reaches that check.
        /// </summary>
        private cls_rechnung pr_rechnung_02 { get; set; } = null;

        public cls_BG_99_IDENTIFIER mandate_reference_identifier { get; set; } = null;
        private protected string zz_bt_89 = "Eindeutige Kennung, die vom Zahlungsempfänger zur Referenzierung der Einzugsermächtigung zugewiesen wird (Mandatsreferenznummer).";

        public cls_BG_99_IDENTIFIER bank_assigned_creditor_id { get; set; } = null;
        private protected string zz_bt_90 = "Die eindeutige Kennung des Verkäufers  (Seller) oder des Zahlungsempfängers (Payee), um am SEPA-Lastschriftverfahren teilnehmen zu können (Gläubiger-ID).";

        public cls_BG_99_IDENTIFIER debited_account_identifier { get; set; } = null;
        private protected string zz_bt_91 = "Die Kennung des Kontos, von dem die Lastschrift erfolgen soll: IBAN für Zahlungen im SEPA-Raum, Kontonummer oder IBAN im Falle von Auslandszahlungen.";

        /// <summary>
        /// Set true when the extraction pass starts, not when a value is found.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_19_DIRECT_DEBIT(cls_rechnung l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            mandate_reference_identifier             = null;
            // Each identifier is built from this class's name, its own property name and 0, so all
            // three are non-null right after construction.
            mandate_reference_identifier             = new cls_BG_99_IDENTIFIER(nameof(cls_BG_19_DIRECT_DEBIT), nameof(mandate_reference_identifier), 0);

            bank_assigned_creditor_id                = null;
            bank_assigned_creditor_id                = new cls_BG_99_IDENTIFIER(nameof(cls_BG_19_DIRECT_DEBIT), nameof(bank_assigned_creditor_id), 0);

            debited_account_identifier               = null;
            debited_account_identifier               = new cls_BG_99_IDENTIFIER(nameof(cls_BG_19_DIRECT_DEBIT), nameof(debited_account_identifier), 0);

            p_wurde_analysiert                       = false;
        }

        internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> h_liste_nodes = null;
            bool h_bt_found = false;
            int h_durchlauf = 0;

            h_bt_found = false;

            byte h_byte = 1;
            // Single pass: b is 1 on entry and becomes 2 after b++, so the test 2 == h_byte fails;
            // break only leaves the loop early.
            for (byte b = 1; b == h_byte; b++)
            {
                h_durchlauf++;

                if (l_xml_node == null)
                {
                    // With h_durchlauf at 1 the error text is "1", and the result is stored as the
                    // shared stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", h_durchlauf));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                // Zeroing h_byte makes the next loop's test 1 == 0 false, so no nodes are listed.
                h_byte = 0;
            }

            for (byte b = 1; b == h_byte; b++)
            {
                p_wurde_analysiert = true;
                h_liste_nodes = null;
                h_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // Both branches are empty, so the structure setting has no effect on this pass.
                if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    //XRechnung
                }
                else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    //Zugferd
                }
            }
            h_byte = 0;

            // Called on every path; after a skipped pass the list it receives is null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(h_liste_nodes);
            h_liste_nodes = null;

            return h_bt_found;
        }
    }
}

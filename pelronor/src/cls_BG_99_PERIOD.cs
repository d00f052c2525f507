/*
 * Holds a start and an end date, each as normalised text and as a DateTime, for either the whole
 * invoice or one invoice line; for a line, the line is kept in p_parent. p_f_analysieren lists the
 * given node and looks for startdate and enddate entries, but only while those fields are empty.
 * Each found node is converted through cls_texte.p_f_xml_node_datum_umwandeln and assigned through
 * the setters, which parse it again with cls_typ_date. The result depends on the start date alone.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace pelronor
{
    // ********************************************
    /// <summary>
    ///  BG-14 - Periode
    /// -> INVOICING PERIOD
    /// </summary>
    internal class cls_BG_99_PERIOD
    {
        // ======================== startdate ==========================
        public string start_date { get { return pr_start_date; }
            // The stored text is cls_typ_date's p_value, not the assigned string, and p_datetime
            // goes to bits_start_date_date. Text and DateTime are therefore written together on
            // every assignment.
            set { cls_typ_date ptdate = null;
                ptdate = new cls_typ_date(value);
                value = ptdate.p_value;
                this.pr_start_date = ptdate.p_value;
                this.bits_start_date_date = ptdate.p_datetime; }
        }
        private string pr_start_date = null;
        private protected string zz_bt_73 = "Das Datum, an dem der Rechnungszeitraum beginnt.";
        private protected string zz_bt_134 = "Das Datum, an dem der Rechnungszeitraum der betreffenden Rechnungsposition beginnt.";

        /// <summary>
        /// Written by the start_date setter. It also has a public setter of its own, so assigning
        /// it directly leaves start_date unchanged.
        /// </summary>
        public DateTime bits_start_date_date { get; set; }
        // ======================== enddate ==========================
        public string end_date { get { return pr_end_date; }
            // Same pairing as start_date: the normalised text and the DateTime are written in one
            // assignment.
            set { cls_typ_date ptdate = null;
                ptdate = new cls_typ_date(value);
                value = ptdate.p_value;
                this.pr_end_date = ptdate.p_value;
                this.bits_end_date_date = ptdate.p_datetime; }
        }
        private string pr_end_date = null;
        private protected string zz_bt_74 = "Das Datum, an dem der Rechnungszeitraum endet.";
        private protected string zz_bt_135 = "Das Datum, an dem der Rechnungszeitraum der betreffenden Rechnungsposition endet.";

        public DateTime bits_end_date_date { get; set; }
        // ======================== P R I V A T E =======================
        public cls_rechnung p_rechnung_02 { get; set; } = null;
        internal bool p_wurde_analysiert { get; set; } = false;
        /// <summary>
        /// Left null by the one-argument constructor for invoice-level periods; set to the owning
        /// line by the two-argument constructor.
        /// </summary>
        public cls_BG_25_INVOICE_LINE p_parent { get; set; } = null;

        internal cls_BG_99_PERIOD(cls_rechnung l_rechnung_02)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        internal cls_BG_99_PERIOD
          (cls_rechnung l_rechnung_02,
          cls_BG_25_INVOICE_LINE l_parent)
        {
            p_rechnung_02 = null;
            p_rechnung_02 = l_rechnung_02;

            p_parent = null;
            p_parent = l_parent;

            p_wurde_analysiert = false;
        }

        // ******************** A N A L Y S I E R E N ******************
        // invoiceperiod 
        /// <summary>
        /// Im Objekt ram:IncludedSupplyChainTradeLineItem steht auf gleicher Stufe.
        /// dieses ram:SpecifiedTradeSettlementLineMonetarySummation
        /// EN16931: invoicing_period
        /// Section 8.2, Table 5, No. 1.6.1, Semantic Code: BG-14
        /// XPath select:
        /// ram:SpecifiedLineTradeSettlement/ram:BillingSpecifiedPeriod 
        /// </summary>
        internal bool p_f_analysieren
          (XmlNode l_xml_node, int l_index, int l_parent_index)
        {
            // Returns true only when start_date is non-empty after the searches. l_index is
            // written into each list entry.
            cls_startwerte.p_v_default();

            List<XmlNode> xml_node_list = null;
            XmlNode xml_node;

            // ---------
            string wert = null;
            bool ok = false;

            byte l_weiter = 1;
            int l_loop_index = 0;
            // Run-once loop pattern: a null node, or a stop flag already set, makes l_weiter 0.
            // The second loop then never runs, and neither date is touched.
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
                xml_node_list = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (p_rechnung_02.p_en_rechnungsstruktur ==
                  pc_enum.rechnungsstruktur.xrechnung)
                {
                }
                // ====================================================================
                else if (p_rechnung_02.p_en_rechnungsstruktur ==
                  pc_enum.rechnungsstruktur.zugferd)
                {
                }
                // ====================================================================

                // ==================================================
                // BG-14 - INVOICING PERIOD - Rechnungszeitraum
                //         - INVOICE LINE PERIOD - Rechnungsposition Zeitraum
                // ==================================================
                // ==================================================
                // BT-73 - Invoicing perid start date
                // ==================================================
                if (string.IsNullOrEmpty(this.start_date))
                {
                    // Only one startdate node is taken. Its date text is converted, assigned and
                    // recorded as number 73 with l_index. The node is then passed with the list to
                    // p_v_xml_node_aus_liste_loeschen, whose first argument here is the stored
                    // start_date string rather than a bool.
                    xml_node = null;
                    xml_node =
                      cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1
                        (ref xml_node_list, "startdate", false);
                    if (xml_node != null)
                    {
                        wert = cls_texte.p_f_xml_node_datum_umwandeln(xml_node);
                        this.start_date = wert;
                        cls_code_spez.p_v_listen_eintrag
                         (73, l_index, "start_date", start_date, "startdate", false);
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen
                          (start_date, xml_node_list, xml_node);
                    }
                }


                // ==================================================
                // BT-74 - Invoicing period end date
                // ==================================================
                if (string.IsNullOrEmpty(this.end_date))
                {
                    // Mirrors the start date steps for enddate, recorded as number 74. A value set
                    // before the call is kept and no search runs.
                    xml_node = null;
                    xml_node =
                      cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1
                        (ref xml_node_list, "enddate", false);
                    if (xml_node != null)
                    {
                        wert = cls_texte.p_f_xml_node_datum_umwandeln(xml_node);
                        this.end_date = wert;
                        cls_code_spez.p_v_listen_eintrag
                         (74, l_index, "end_date", end_date, "enddate", false);
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen
                          (end_date, xml_node_list, xml_node);
                    }
                }

                // Only the start date decides the result: a period with an enddate but no
                // startdate returns false even though end_date was filled.
                if (!string.IsNullOrEmpty(this.start_date))
                {
                    ok = true;
                }
            }

            // Also called when the body was skipped, and then receives a null list.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(xml_node_list);
            xml_node_list = null;
            xml_node = null;

            return ok;
        }

    }
}

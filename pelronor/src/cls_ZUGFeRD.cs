/*
 * Reads an invoice XML file that uses the rsm/ram element set of ZUGFeRD and fills the
 * cls_BG_00_INVOICE model that belongs to a cls_rechnung source invoice. Call p_f_initialisieren
 * first: it stores the source invoice and creates the model that p_f_analysieren fills. The caller
 * must also set p_xml_document and p_zugferd_descriptor. p_f_analysieren checks its inputs, runs
 * the schema check, reloads the file and fills most groups with namespace-qualified XPath queries.
 * It then passes the root's top-level nodes to the private pr_f_analyse_* methods, which work on
 * node lists. Each step reports failure through the shared stop flag in
 * cls_statics.p_eigenschaften and leaves its single-pass loop with break.
 */
using System;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using s2industries.ZUGFeRD;
using System.Xml;
using System.Xml.Schema;

namespace pelronor {
    /// <summary>
    /// Holds the state of one analysis: the source invoice, the loaded document, the model being
    /// filled and the descriptor. Only p_f_initialisieren replaces the model. If an instance is
    /// reused for a second file without calling it again, the new entries are appended to the lists
    /// of the previous model.
    /// </summary>
    internal class cls_zugferd {

        //▼▼▼#########################################################################################################

        internal InvoiceDescriptor p_zugferd_descriptor {
            get {
                return pr_zugferd_descriptor;
            }
            set {
                pr_zugferd_descriptor = value;
            }
        }
        /// <summary>
        /// Source invoice handed to p_f_initialisieren. Every group object created during analysis
        /// receives it in its constructor, so it must be set before p_f_analysieren runs; a null
        /// here leads to null references there.
        /// </summary>
        internal cls_rechnung p_rechnung_02 { get; set; } = null;
        /// <summary>
        /// Backing field for p_zugferd_descriptor. It starts null, and p_f_analysieren refuses to
        /// run while it is still null, so the caller has to assign a descriptor before every
        /// analysis.
        /// </summary>
        private InvoiceDescriptor pr_zugferd_descriptor = null;
        /// <summary>
        /// Document supplied by the caller. p_f_analysieren first runs the schema check and the
        /// root-element test against it. It then loads the file into this same instance, which
        /// replaces its content, and every later XPath query and node-list step works on the
        /// reloaded tree.
        /// </summary>
        internal XmlDocument p_xml_document { get; set; } = null;
        /// <summary>
        /// Model that the analysis fills. p_f_initialisieren replaces it with a fresh instance
        /// built from the source invoice. Every parsed group, identifier and list entry ends up
        /// somewhere below this object, which is how callers get the result.
        /// </summary>
        internal cls_BG_00_INVOICE p_BG_00_INVOICE { get; set; } = null;
        internal s2industries.ZUGFeRD.Profile profil { get; set; } = s2industries.ZUGFeRD.Profile.Unknown;

        internal TaxRegistrationSchemeID Seller_TaxRegistration_SchemeID { get; set; } = TaxRegistrationSchemeID.Unknown;
        internal TaxRegistrationSchemeID Buyer_TaxRegistration_SchemeID { get; set; } = TaxRegistrationSchemeID.Unknown;

        internal ElectronicAddressSchemeIdentifiers Seller_ElectronicAddressSchemeID { get; set; } = ElectronicAddressSchemeIdentifiers.Unknown;
        internal ElectronicAddressSchemeIdentifiers Buyer_ElectronicAddressSchemeID { get; set; } = ElectronicAddressSchemeIdentifiers.Unknown;

        /// <summary>
        /// p_f_initialisieren sets this to false. p_f_analysieren sets it to true as soon as the
        /// input checks pass, before the schema check, so true means an analysis was attempted, not
        /// that it succeeded.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;


        // ------------------

        internal cls_zugferd() {
        }

        // ------------------

        internal bool p_f_initialisieren(cls_rechnung l_rechnung_02) {

            // ------------------------------------------
            // INITIALISIEREN DER DATENKLASSEN v1.1.0
            // ------------------------------------------

            bool pl_return = false;
            // Counters for the single-pass loop pattern used throughout the file. The body runs
            // while the two bytes are equal. Both start at 1, and the increment after the first
            // pass makes them differ, so the body runs at most once and break can leave it early.
            byte pl_initialisieren = 0;
            byte ip_endekennung_01 = 0;

            pl_return = false;

            pl_initialisieren = 1;
            ip_endekennung_01 = 1;

            // Runs exactly once because both counters are 1. Nothing inside breaks, so the method
            // returns true unless a constructor throws.
            for (; ip_endekennung_01 == pl_initialisieren; ip_endekennung_01++) {

                // Quelldaten der Rechnung
                this.p_rechnung_02 = null;
                // The source invoice is kept so that every group object created later can receive
                // it through its constructor.
                this.p_rechnung_02 = l_rechnung_02;

                // Datenklasse, in die die Daten nach ZUGFeRD gewandelt werden

                this.p_BG_00_INVOICE = null;
                // A new model discards whatever a previous analysis put into the old one,
                // including all the lists that p_f_analysieren appends to. Without this, entries
                // from two files would mix.
                this.p_BG_00_INVOICE = new cls_BG_00_INVOICE(l_rechnung_02);

                // Cleared so that a fresh model is never reported as analysed before
                // p_f_analysieren has run on it.
                this.p_wurde_analysiert = false;

                pl_return = true;
            }

            ip_endekennung_01 = 0;

            return pl_return;
        }


        // --------------------------

        internal bool p_f_analysieren(string l_xml_datei) {

            // ------------
            // DATEN LESEN  v1.0.0 - Alternative 01
            // ------------
            cls_startwerte.p_v_default();

            // One local per group type. Each is reassigned to a new object for every XML entry it
            // represents, and the model's list keeps that object. Reusing the local in the next
            // iteration therefore never overwrites earlier entries.
            cls_BG_01_INVOICE_NOTE pl_BG_01_INVOICE_NOTE = null;
            cls_BG_03_PRECEDING_INVOICE_REFERENCE pl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
            cls_BG_17_CREDIT_TRANSFER pl_BG_17_CREDIT_TRANSFER = null;
            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
            cls_BG_21_DOCUMENT_LEVEL_CHARGES pl_BG_21_DOCUMENT_LEVEL_CHARGES = null;
            cls_BG_23_VAT_BREAKDOWN pl_BG_23_VAT_BREAKDOWN = null;
            cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
            cls_BG_99_IDENTIFIER pl_BG_99_IDENTIFIER = null;
            cls_BG_99_TAX_SUB_TOTAL pl_BG_99_TAX_SUB_TOTAL = null;

            // XPath helper, built once the namespace manager exists. All single-value and
            // node-list lookups of the XPath pass go through it, so it must be created after the
            // reload and after the prefixes are registered.
            cls_xml_analyse_neu pl_xml_analyse = null;
            System.IO.Stream pl_input_stream = null;
            XmlNamespaceManager pl_xml_namespace_manager = null;
            XmlNodeList pl_xml_node_list = null;
            // Scratch lists with changing roles. 01 keeps the invoice root from the root test,
            // which the node-by-node pass starts from. 02 holds due-date nodes. 03 first holds the
            // document's element children and later the TaxTotalAmount nodes. 04 holds tax
            // registrations. 05 holds party identifiers and later the root's top-level children.
            List<XmlNode> pl_xml_liste_nodes_01 = null;
            List<XmlNode> pl_xml_liste_nodes_02 = null;
            List<XmlNode> pl_xml_liste_nodes_03 = null;
            List<XmlNode> pl_xml_liste_nodes_04 = null;
            List<XmlNode> pl_xml_liste_nodes_05 = null;

            XmlNode pl_xml_node = null;

            // Receives the schema check's messages. A non-empty list stops the analysis even when
            // the check itself reports success.
            List<string> pl_liste_fehler = null;

            string pl_nodetext_01 = null;
            string pl_nodetext_02 = null;
            string pl_nodetext_03 = null;
            string pl_nodetext_04 = null;
            string pl_nodetext_05 = null;
            string pl_nodetext_06 = null;
            string pl_nodetext_07 = null;
            string pl_nodetext_08 = null;
            string pl_nodetext_09 = null;
            string pl_nodetext_10 = null;

            string pl_nodetext_bit_01 = null;
            string pl_nodetext_bit_02 = null;

            // Used only by the BT-9 fallback. 01 holds the earliest due date found so far; 02
            // holds the value just parsed.
            DateTime pl_datetime_01;
            DateTime pl_datetime_02;

            // pl_return is reused as the success flag of each try block and is set true only by
            // the block's last statement, so an exception anywhere inside leaves it false.
            // pl_zugferd_analyse_ok_01 is the method's result and becomes true only at the end of
            // the last pass.
            bool pl_return = false;
            bool pl_ok = false;
            bool pl_zugferd_analyse_ok_01 = false;
            bool pl_zugferd_schema_pruefung_ok = false;

            // il_fehler numbers each check and il_try numbers each try block entered. The running
            // number is the text handed to the error routines, so every report identifies the step
            // that produced it.
            int ib_nummer = 0;
            int il_try = 0;
            int il_fehler = 0;

            // pl_schleife also gates the later passes. It is set to 0 after a stop, and each
            // following loop compares against it, so a failure in one pass skips all the passes
            // after it.
            byte pl_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            pl_schleife = 1;
            ip_endekennung = 1;

            // Input checks. Each step increments il_fehler, calls the error routine on failure and
            // then reads the shared stop flag rather than only its own result, so a flag that is
            // already set also ends the pass here.
            for (; ip_endekennung == pl_schleife; ip_endekennung++) {

                il_fehler++;
                // Required because the schema check and the root test below read this document
                // before the file is reloaded into it.
                if (this.p_xml_document == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
                    
                il_fehler++;
                if (this.p_zugferd_descriptor == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                il_fehler++;
                // An empty path is rejected before it reaches the schema check and the FileStream
                // constructor.
                if (String.IsNullOrEmpty(l_xml_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            // With pl_schleife at 0, the next loop's condition (1 == 0) is false from the start,
            // so a failed input check skips the whole analysis. The third pass is chained the same
            // way after the XPath pass.
            if (cls_statics.p_eigenschaften.p_stop) {
                pl_schleife = 0; 
            }

            // --------------------------------------------
            // Einlesen und Analyse der Datei
            // --------------------------------------------

            ip_endekennung = 1;

            // Main pass: schema check, root test, reload, namespace setup and the XPath-based
            // filling of all groups. Each step is followed by the same stop check, so the first
            // failure ends the pass and, through pl_schleife, the node-by-node pass too.
            for (; ip_endekennung == pl_schleife; ip_endekennung++) {

                this.p_wurde_analysiert = true;

                // -------
                // SCHEMA PRÜFUNG
                // -------

                pl_liste_fehler = null;
                // A new list on every run keeps messages from an earlier call out of this one. The
                // check receives both the document and the file path and may add messages, whose
                // count is read right after.
                pl_liste_fehler = new List<string>();

                pl_zugferd_schema_pruefung_ok = false;
                pl_zugferd_schema_pruefung_ok = cls_xml_pruefung.p_f_xml_schema_pruefung_zugferd(this.p_xml_document, l_xml_datei, pl_liste_fehler);

                il_fehler++;
                // A false result from the check stops the run on its own, before its message list
                // is examined.
                if (!pl_zugferd_schema_pruefung_ok) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                ib_nummer = 0;

                ib_nummer = pl_liste_fehler.Count;
                // Messages are first shown as a warning and then, through the next check, also
                // stop the run. Any schema message therefore blocks the import; none is treated as
                // merely informational.
                if (ib_nummer != 0) {
                    cls_meldungen.p_v_meldung_warnung("Bei der Schema Prüfung wurde folgender Fehler festgestellt:", pl_liste_fehler);
                }

                il_fehler++;
                if (ib_nummer != 0) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                // -------------------
                // WURZEL "INVOICE" v1.0.0
                // -------------------

                pl_xml_liste_nodes_03 = null;
                pl_xml_liste_nodes_03 = new List<XmlNode>();

                ib_nummer = 0;
                ib_nummer = this.p_xml_document.ChildNodes.Count;

                // XmlDocument.ChildNodes also contains the XML declaration, comments and
                // processing instructions. Only element nodes are kept, and a well-formed document
                // has exactly one of them, its root.
                if (ib_nummer > 0) {
                    foreach (XmlNode pl_xml_node_01 in this.p_xml_document.ChildNodes) {
                        if (pl_xml_node_01.NodeType == System.Xml.XmlNodeType.Element) {
                            pl_xml_liste_nodes_03.Add(pl_xml_node_01);
                        }
                    }
                }

                ib_nummer = 0;
                ib_nummer = pl_xml_liste_nodes_03.Count;

                il_fehler++;
                // No element child means there is no root element and nothing to analyse, so the
                // run stops.
                if (ib_nummer == 0) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                pl_xml_liste_nodes_01 = null;
                // The root is matched by the name part industryinvoice. Exactly one match is
                // required. That node stays in pl_xml_liste_nodes_01 because the node-by-node pass
                // after the XPath pass starts from its first entry.
                pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes_03, "industryinvoice", "");

                ib_nummer = 0;
                ib_nummer = pl_xml_liste_nodes_01.Count;

                il_fehler++;
                // Zero matches, or several, stop the run before the file is read again.
                if (!(ib_nummer == 1)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                // Reloads the file into p_xml_document from a read-only stream. The using block
                // closes the stream once Load has finished, and pl_input_stream is just a second
                // reference to that same stream.
                try {
                    il_try++;
                    pl_return = false;

                    pl_input_stream = null;
                    var file_stream = new System.IO.FileStream(l_xml_datei, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    pl_input_stream = file_stream;
                    using (file_stream) {
                        // Without a resolver, Load does not fetch the external DTDs or entities
                        // that the file refers to.
                        this.p_xml_document.XmlResolver = null;
                        this.p_xml_document.Load(pl_input_stream);
                    }

                    pl_return = true;
                } catch (Exception ex) {
                    // A missing or unreadable file, or malformed XML, ends up here. pl_return
                    // stays false, so the following check stops the run as well.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, String.Format("{0}", il_try));
                }

                il_fehler++;
                // Reached with pl_return false only after the catch ran. The step number is then
                // passed to the second error routine, so a load failure goes through both
                // routines.
                if (!pl_return) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                // Builds the namespace manager from the root element's own declarations. An
                // xmlns:p attribute registers prefix p, and a plain xmlns attribute registers the
                // empty prefix.
                try {
                    il_try++;
                    pl_return = false;

                    pl_xml_namespace_manager = null;
                    // DocumentElement.OwnerDocument is p_xml_document itself, so the manager
                    // shares the document's name table.
                    pl_xml_namespace_manager = new XmlNamespaceManager(this.p_xml_document.DocumentElement.OwnerDocument.NameTable);

                    // Only declarations on the root element are read. The queries below use the
                    // rsm, ram, udt and qdt prefixes, and an XPath step with an unregistered
                    // prefix makes SelectNodes throw. The catch of the large try block turns that
                    // into a stop.
                    foreach (XmlAttribute pl_xml_attribute in this.p_xml_document.DocumentElement.Attributes) {
                        if (pl_xml_attribute.Prefix == "xmlns") {
                            pl_xml_namespace_manager.AddNamespace(pl_xml_attribute.LocalName, pl_xml_attribute.Value);
                        } else if (pl_xml_attribute.Name == "xmlns") {
                            // In XPath 1.0 an unprefixed step never uses the default namespace, so
                            // this mapping does not let unprefixed names match namespaced
                            // elements. Every query in this pass therefore carries a prefix.
                            pl_xml_namespace_manager.AddNamespace(String.Empty, pl_xml_attribute.Value);
                        }
                    }

                    pl_return = true;
                } catch (Exception ex) {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, String.Format("{0}", il_try));
                }

                il_fehler++;
                // A failure while building the manager is reported under its own step number and
                // stops the run before any field is read.
                if (!pl_return) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                pl_xml_analyse = null;
                // Every later single-value and node-list lookup of this pass goes through this
                // object. It works with the reloaded document and the manager just built.
                pl_xml_analyse = new cls_xml_analyse_neu(this.p_xml_document, pl_xml_namespace_manager);

                // ----------------------
                // Standard + Extensions
                // ----------------------

                p_rechnung_02.p_ist_credit_note = false;
                // Both flags on the source invoice are cleared at the start of every analysis.
                p_rechnung_02.p_ist_reverse_charge = false;

                // One try block covers the whole XPath pass. pl_return becomes true only after the
                // VAT breakdown, so an exception in any group abandons the rest of the pass and
                // the run stops. The groups read before the exception stay in the model.
                try {
                    il_try++;
                    pl_return = false;

                    // BT-10 Buyer Reference  ZGF:LEVEL VERFÜGBAR, ZGF:LEVEL 1

                    // BT-11 Project Reference ZGF:LEVEL VERFÜGBAR, ZGF:LEVEL 1

                    // BT-12 Contract Reference ZGF:LEVEL VERFÜGBAR, ZGF:LEVEL 1

                    // BT-13 Purchase Order Reference ZGF:LEVEL VERFÜGBAR, ZGF:LEVEL 1

                    // BT-14 Sales Order Reference ZGF:LEVEL VERFÜGBAR, ZGF:LEVEL 1

                    // BT-15 Receiving Advice Reference ZGF:LEVEL VERFÜGBAR, ZGF:LEVEL 1

                    // BT-16 Despatch Advice Reference ZGF:LEVEL VERFÜGBAR, ZGF:LEVEL 1

                    // BT-17 Tender or Lot reference ZGF:LEVEL 1



                    p_BG_00_INVOICE.invoice_number.identifier = pl_xml_analyse.p_f_analyse("//rsm:ExchangedDocument//ram:ID", 1, false);
                    // Header fields of the exchanged document and its settlement currencies. Each
                    // path starts with //, so the whole document is searched, not only the part
                    // below the first named element.
                    p_BG_00_INVOICE.invoice_issue_date = pl_xml_analyse.p_f_analyse("//rsm:ExchangedDocument//ram:IssueDateTime//udt:DateTimeString", 1, false);
                    p_BG_00_INVOICE.invoice_type_code = pl_xml_analyse.p_f_analyse("//rsm:ExchangedDocument//ram:TypeCode", 1, false);
                    p_BG_00_INVOICE.invoice_currency_code = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:InvoiceCurrencyCode", 1, false);
                    p_BG_00_INVOICE.vat_accounting_currency_code = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:TaxCurrencyCode", 1, false);
                    
                    // BT-7
                    pl_xml_node_list = null;

                    // BT-7 can appear once per header ApplicableTradeTax, so every occurrence is
                    // collected and all of them must agree.
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:ApplicableTradeTax//ram:TaxPointDate", pl_xml_namespace_manager);

                    pl_nodetext_01 = String.Empty;

                    pl_ok = false;

                    // The first non-empty date is kept. A later, different date sets pl_ok and
                    // ends the loop. Example: three tax nodes holding A, empty, A give A. With A
                    // followed by B, the loop stops at B and no date is stored. Here pl_ok marks
                    // the conflict, not success.
                    foreach (XmlNode pl_xml_node_01 in pl_xml_node_list) {

                        pl_xml_node = null;
                        pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node("//udt:DateString", pl_xml_node_01, false);

                        // A missing DateString node and an empty one are both skipped without
                        // changing the kept value.
                        if (pl_xml_node == null) {
                            cls_meldungen.p_v_erreicht();

                        } else if (String.IsNullOrEmpty(pl_xml_node.InnerText)) {
                            cls_meldungen.p_v_erreicht();

                        } else if (String.IsNullOrEmpty(pl_nodetext_01)) {
                            pl_nodetext_01 = pl_xml_node.InnerText;

                        } else if (pl_nodetext_01 != pl_xml_node.InnerText) {
                            cls_meldungen.p_v_erreicht();
                            pl_ok = true;
                            break;
                        }
                    }

                    // No usable date at all is only logged. The field keeps whatever value the
                    // model already held.
                    if (String.IsNullOrEmpty(pl_nodetext_01)) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - die gefundene Anzahl 'ApplicableHeaderTradeSettlement - ApplicableTradeTax - TaxPointDate' stimmt nicht", true);

                    } else {
                        if (pl_ok) {
                            cls_meldungen.p_v_erreicht();
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - unterschiedliche Werte für 'ApplicableHeaderTradeSettlement - ApplicableTradeTax - TaxPointDate' gefunden", true);

                        } else {
                            // Every non-empty value matched, so the single agreed value becomes
                            // the tax point date.
                            p_BG_00_INVOICE.value_added_tax_point_date = pl_nodetext_01;
                        }
                    }

                    // The date code is cleared whichever branch above ran.
                    p_BG_00_INVOICE.value_added_tax_point_date_code = null;

                    // BT-9
                    pl_nodetext_01 = String.Empty;
                    // BT-9: the direct lookup is used whenever it yields text. Only an empty
                    // result leads to the node-by-node fallback below.
                    pl_nodetext_01 = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradePaymentTerms//ram:DueDateDateTime//udt:DateTimeString", 1, false);

                    if (!String.IsNullOrEmpty(pl_nodetext_01)) {
                        p_BG_00_INVOICE.payment_due_date = pl_nodetext_01;

                    } else {
                        pl_xml_liste_nodes_02 = null;
                        // Same path as the direct lookup, but fetched as a node list so that
                        // several due dates can be compared.
                        pl_xml_liste_nodes_02 = pl_xml_analyse.p_f_analyse_node_list("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradePaymentTerms//ram:DueDateDateTime//udt:DateTimeString");

                        if (pl_xml_liste_nodes_02.Count > 0) {

                            // More than one due date is logged and still processed; the earliest
                            // value that parses is kept.
                            if (pl_xml_liste_nodes_02.Count > 1) {
                                cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - es wurden zu viele Angaben für BT-9 'payment_due_date' gefunden.", true);
                            }

                            // new DateTime() equals DateTime.MinValue and serves as the marker for
                            // "nothing kept yet" in the search for the minimum.
                            pl_datetime_01 = new DateTime();

                            foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_02) {

                                pl_nodetext_bit_01 = null;
                                pl_nodetext_bit_01 = pl_xml_node_01.InnerText;

                                pl_datetime_02 = new DateTime();

                                pl_ok = false;
                                // DateTime.TryParse follows the current culture, so a compact
                                // eight-digit value normally fails there. The exact yyyyMMdd form
                                // with the invariant culture is tried next.
                                pl_ok = DateTime.TryParse(pl_nodetext_bit_01, out pl_datetime_02);

                                if (!pl_ok) {
                                    pl_ok = false;
                                    pl_ok = DateTime.TryParseExact(pl_nodetext_bit_01, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out pl_datetime_02);
                                }

                                if (!pl_ok) {
                                    pl_nodetext_bit_02 = null;

                                    if (pl_xml_node_01.Attributes.Count > 0) {
                                        foreach (XmlAttribute pl_xml_attribute in pl_xml_node_01.Attributes) {
                                            if (pl_xml_attribute.Name == "format") {
                                                pl_nodetext_bit_02 = pl_xml_attribute.Value;
                                            }
                                        }
                                    }

                                    if (pl_nodetext_bit_02 == "102") {
                                        cls_statics.p_eigenschaften.p_dummy = "TODO";
                                    }

                                } else {
                                    // The first parsed value replaces the marker. After that a
                                    // value is taken only if it is earlier, so two parsable due
                                    // dates yield the earlier one.
                                    if (pl_datetime_01 == new DateTime()) {
                                        pl_datetime_01 = pl_datetime_02;

                                    } else if (pl_datetime_02 < pl_datetime_01) {
                                        pl_datetime_01 = pl_datetime_02;
                                    }
                                }
                            }

                            // Written back in yyyyMMdd form whatever form the source used, and
                            // only if at least one value parsed.
                            if (pl_datetime_01 != new DateTime()) {
                                p_BG_00_INVOICE.payment_due_date = String.Format("{0:yyyyMMdd}", pl_datetime_01);
                            }
                        }

                        // Still empty after both attempts: the missing BT-9 is logged and the run
                        // continues without a due date.
                        if (String.IsNullOrEmpty(p_BG_00_INVOICE.payment_due_date)) {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - es wurde keine Angabe für BT-9 'payment_due_date' gefunden.", true);
                        }
                    }

                    p_BG_00_INVOICE.buyer_reference = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:BuyerReference", 1, false);
                    p_BG_00_INVOICE.project_reference = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SpecifiedProcuringProject//ram:ID", 1, false);
                    p_BG_00_INVOICE.contract_reference = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:ContractReferencedDocument//ram:IssuerAssignedID", 1, false);
                    p_BG_00_INVOICE.purchase_order_reference = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:BuyerOrderReferencedDocument//ram:IssuerAssignedID", 1, false);
                    p_BG_00_INVOICE.sales_order_reference = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerOrderReferencedDocument//ram:IssuerAssignedID", 1, false);
                    p_BG_00_INVOICE.receiving_advice_reference = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeDelivery//ram:ReceivingAdviceReferencedDocument//ram:IssuerAssignedID", 1, false);
                    p_BG_00_INVOICE.despatch_advice_reference = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeDelivery//ram:DespatchAdviceReferencedDocument//ram:IssuerAssignedID", 1, false);

                    // Dateien
                    pl_nodetext_02 = String.Empty;
                    // AdditionalReferencedDocument entries feed three targets, chosen by TypeCode
                    // and by whether the entry embeds content: the invoiced object identifier for
                    // code 130, the tender or lot reference for code 50, or a BG-24 supporting
                    // document.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:AdditionalReferencedDocument";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    // Collects one line for each embedded attachment that could not be decoded.
                    // All lines are shown together after the loop.
                    pl_nodetext_10 = String.Empty;

                    // Finding no reference is only logged; the supporting-document list stays as
                    // it is.
                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'ApplicableHeaderTradeAgreement - AdditionalReferencedDocument' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count > 0) {
                        foreach (XmlNode pl_xml_node_01 in pl_xml_node_list) {

                            pl_xml_node = null;
                            // The attachment node itself is kept because its filename and mimeCode
                            // attributes are read from its markup further down.
                            pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:AttachmentBinaryObject", pl_xml_node_01, false);

                            pl_nodetext_03 = String.Empty;
                            pl_nodetext_03 = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:TypeCode", pl_xml_node_01, false);

                            pl_nodetext_04 = String.Empty;
                            // Text of the attachment element. When it is empty, the reference
                            // counts as carrying no embedded file, and the TypeCode branch below
                            // decides what it means.
                            pl_nodetext_04 = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:AttachmentBinaryObject", pl_xml_node_01, false);

                            pl_nodetext_05 = String.Empty;
                            pl_nodetext_05 = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:IssuerAssignedID", pl_xml_node_01, false);

                            pl_nodetext_06 = String.Empty;
                            pl_nodetext_06 = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:Name", pl_xml_node_01, false);

                            pl_nodetext_07 = String.Empty;
                            pl_nodetext_07 = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:URIID", pl_xml_node_01, false);

                            // Filename and MIME code start empty for each reference and stay empty
                            // when there is no attachment element.
                            pl_nodetext_08 = String.Empty;
                            pl_nodetext_09 = String.Empty;
                            pl_nodetext_01 = String.Empty;
                            if (pl_xml_node != null) {
                                pl_nodetext_01 = pl_xml_node.OuterXml;

                                // The search string includes the leading space and the opening
                                // quote, so it matches the attribute form filename="..." in the
                                // element's outer XML. An attribute that is present but empty is
                                // logged.
                                if (pl_nodetext_01.Contains(" filename=\"")) {
                                    pl_nodetext_08 = cls_texte.p_f_attribut_aus_innerxml(pl_nodetext_01, " filename=\"");
                                    if (String.IsNullOrEmpty(pl_nodetext_08)) {
                                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'AdditionalDocumentReference - filename' wurde nicht gefunden", true);
                                    }
                                }

                                // Same pattern for the MIME code. An empty value is logged, and
                                // the entry is still created further down.
                                if (pl_nodetext_01.Contains(" mimeCode=\"")) {
                                    pl_nodetext_09 = cls_texte.p_f_attribut_aus_innerxml(pl_nodetext_01, " mimeCode=\"");
                                    if (String.IsNullOrEmpty(pl_nodetext_09)) {
                                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'AdditionalDocumentReference - mimeCode' wurde nicht gefunden", true);
                                    }
                                }
                            }

                            if (String.IsNullOrEmpty(pl_nodetext_04)) {

                                // Code 130 without content identifies the invoiced object through
                                // its IssuerAssignedID node. A later reference with the same code
                                // overwrites the one stored before.
                                if (pl_nodetext_03 == "130") {
                                    // invoiced_object_identifier
                                    pl_xml_node = null;
                                    pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node("//ram:IssuerAssignedID", pl_xml_node_01, false);

                                    if (pl_xml_node == null) {
                                        // Without an IssuerAssignedID node the reference is
                                        // skipped entirely and nothing is recorded for it.
                                        continue;
                                    }

                                    p_BG_00_INVOICE.invoiced_object_identifier = new cls_BG_99_IDENTIFIER(
                                        "cls_BG_00_INVOICE",
                                        "invoiced_object_identifier",
                                        0,
                                        pl_xml_node);

                                } else if (pl_nodetext_03 == "50") {
                                    // tender_or_lot_reference
                                    pl_xml_node = null;
                                    pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node("//ram:IssuerAssignedID", pl_xml_node_01, false);

                                    if (pl_xml_node == null) {
                                        continue;
                                    }

                                    // Code 50 keeps only the IssuerAssignedID text as the tender
                                    // or lot reference. A later reference with the same code
                                    // overwrites it.
                                    p_BG_00_INVOICE.tender_or_lot_reference = pl_xml_node.InnerText;

                                } else {
                                    // Any other code without content becomes a supporting document
                                    // holding only the reference, the description and the external
                                    // location. The attachment fields hold the empty values
                                    // collected above.
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(p_rechnung_02);
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference = pl_nodetext_05;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description = pl_nodetext_06;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location = pl_nodetext_07;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document = pl_nodetext_04;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename = pl_nodetext_08;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code = pl_nodetext_09;

                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_issuer_assigned_id = null;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code = null;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code = null;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name = null;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_doc_mime_format = null;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname = null;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_uri = null;
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_formatted_issue_date_time = null;

                                    p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS);
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.p_wurde_analysiert = true;
                                }

                            } else {
                                // With embedded content, the entry keeps the Base64 text and,
                                // further down, the decoded bytes.
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(p_rechnung_02);
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference = pl_nodetext_05;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description = pl_nodetext_06;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location = pl_nodetext_07;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document = pl_nodetext_04;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename = pl_nodetext_08;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code = pl_nodetext_09;

                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_issuer_assigned_id = null;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code = null;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code = null;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name = null;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_doc_mime_format = null;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname = null;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_uri = null;
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_formatted_issue_date_time = null;

                                try {
                                    il_try++;
                                    pl_return = false;

                                    // Invalid Base64 throws FormatException. The catch reports it
                                    // and leaves bits_bytes untouched, so the checks below see the
                                    // value the constructor left.
                                    pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_bytes = Convert.FromBase64String(pl_nodetext_04);

                                    pl_return = true;
                                } catch (Exception ex) {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, String.Format("{0}", il_try));
                                }

                                // Null or zero-length bytes count as a failed decode even without
                                // an exception, for example when the content held only whitespace.
                                if (pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_bytes == null) {
                                    pl_return = false;
                                } else {
                                    if (pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.bits_bytes.Length == 0) {
                                        pl_return = false;
                                    }
                                }

                                // Each failed attachment is named in the summary by its filename,
                                // or as Unbekannt when it has none. Example: a failing a.pdf and a
                                // failing unnamed file give the lines "- a.pdf" and "- Unbekannt".
                                if (!pl_return) {
                                    if (!String.IsNullOrEmpty(pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename)) {
                                        pl_nodetext_10 = pl_nodetext_10 + "- " + pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename + Environment.NewLine;
                                    } else {
                                        pl_nodetext_10 = pl_nodetext_10 + "- Unbekannt" + Environment.NewLine;
                                    }
                                }

                                // A failed attachment is still added, so the model records it even
                                // though its bytes are not usable.
                                p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS);
                                pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.p_wurde_analysiert = true;
                            }
                        }
                    }

                    // One error box lists every failed attachment after all references are
                    // processed, instead of one box per file. A decode failure does not end the
                    // pass; the stop flag set by its error routine is read only after the try
                    // block.
                    if (!String.IsNullOrEmpty(pl_nodetext_10)) {
                        pl_nodetext_01 = String.Empty;
                        pl_nodetext_01 = pl_nodetext_01 + "Diese enthaltene(n) Datei(en): " + Environment.NewLine;
                        pl_nodetext_01 += Environment.NewLine;
                        pl_nodetext_01 += pl_nodetext_10;
                        pl_nodetext_01 += Environment.NewLine;
                        pl_nodetext_01 += "konnte(n) nicht korrekt eingelesen werden.";
                        cls_msgbox.p_f_frm_msgbox_error_ok(pl_nodetext_01, false, null, true);
                    }

                    // BT-19 Buyer Accounting Reference
                    p_BG_00_INVOICE.buyer_accounting_reference = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:ReceivableSpecifiedTradeAccountingAccount//ram:ID", 1, false);
                
                    // BT-20 Payment Terms
                    p_BG_00_INVOICE.payment_terms = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradePaymentTerms//ram:Description", 1, false);

                    // zgf_name comes from the ExchangedDocument Name. The other zgf_* fields and
                    // p_invoice_id are cleared for this pass.
                    p_BG_00_INVOICE.zgf_name = pl_xml_analyse.p_f_analyse("//rsm:ExchangedDocument//ram:Name", 1, false);
                    p_BG_00_INVOICE.zgf_specified_procuring_project = null;
                    p_BG_00_INVOICE.zgf_seller_order_ref_doc = null;
                    p_BG_00_INVOICE.p_invoice_id = null;

                    // The invoice is flagged as analysed in the middle of the pass, so groups read
                    // afterwards can still fail while the flag stays true.
                    p_BG_00_INVOICE.p_wurde_analysiert = true;

                    // Anmerkungen
                    pl_nodetext_02 = String.Empty;
                    // Every IncludedNote becomes one BG-1 note with its subject code and content.
                    // Finding none is only logged.
                    pl_nodetext_02 = "//rsm:ExchangedDocument//ram:IncludedNote";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'IncludedNote' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count > 0) {
                        foreach (XmlNode pl_xml_node_01 in pl_xml_node_list) {

                            pl_BG_01_INVOICE_NOTE = null;
                            pl_BG_01_INVOICE_NOTE = new cls_BG_01_INVOICE_NOTE(p_rechnung_02);

                            // BT-21 Invoice Note Subject Code
                            pl_BG_01_INVOICE_NOTE.subject_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:SubjectCode", pl_xml_node_01, false);
                            
                            // BT-22 Invoice Note
                            pl_BG_01_INVOICE_NOTE.note = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:Content", pl_xml_node_01, false);

                            pl_BG_01_INVOICE_NOTE.zgf_contentcode = null;

                            p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Add(pl_BG_01_INVOICE_NOTE);
                            pl_BG_01_INVOICE_NOTE.p_wurde_analysiert = true;
                        }
                    }

                    // BG-2 PROZESS STEUERUNG
                    p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.business_process_type = pl_xml_analyse.p_f_analyse("//rsm:ExchangedDocumentContext//ram:BusinessProcessSpecifiedDocumentContextParameter//ram:ID", 1, false);
                    // Business process type and specification identifier are single lookups in the
                    // document context. An empty result leaves the fields empty without any log
                    // entry.
                    p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier.identifier = pl_xml_analyse.p_f_analyse("//rsm:ExchangedDocumentContext//ram:GuidelineSpecifiedDocumentContextParameter//ram:ID", 1, false);

                    p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.p_wurde_analysiert = true;

                    // BG-3 VORHERGEHENDE RECHNUNG
                    pl_nodetext_02 = String.Empty;
                    // Unlike the other paths, this one has no leading //. SelectNodes on the root
                    // element therefore only matches a SupplyChainTradeTransaction that is a
                    // direct child of the root.
                    pl_nodetext_02 = "rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:InvoiceReferencedDocument";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'InvoiceReferencedDocument' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count > 0) {
                        // One BG-3 entry per referenced invoice, with its number and, when a
                        // FormattedIssueDateTime exists, its date.
                        foreach (XmlNode pl_xml_node_01 in pl_xml_node_list) {

                            pl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
                            pl_BG_03_PRECEDING_INVOICE_REFERENCE = new cls_BG_03_PRECEDING_INVOICE_REFERENCE(p_rechnung_02);

                            // BT-25 Referenzierte Invoice Nummer
                            pl_BG_03_PRECEDING_INVOICE_REFERENCE.reference = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:IssuerAssignedID", pl_xml_node_01, false);

                            // BT-26 Referenzierter Rechnungsdatum
                            pl_xml_node = null;
                            // The date is read below the FormattedIssueDateTime node found here.
                            // When that node is missing, the date stays unset and the absence is
                            // logged, but the entry is still added.
                            pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:FormattedIssueDateTime", pl_xml_node_01, false);
                            if (pl_xml_node == null) {
                                cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'InvoiceReferencedDocument - FormattedIssueDateTime' wurde nicht gefunden", true);
                            } else {
                                pl_BG_03_PRECEDING_INVOICE_REFERENCE.issue_date = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:FormattedIssueDateTime//qdt:DateTimeString", pl_xml_node, false);
                            }

                            p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Add(pl_BG_03_PRECEDING_INVOICE_REFERENCE);
                            // Entries of this group are added with their analysed flag set to
                            // false, unlike the other groups of this pass.
                            pl_BG_03_PRECEDING_INVOICE_REFERENCE.p_wurde_analysiert = false;
                        }
                    }

                    // BG-4 SELLER
                    pl_nodetext_02 = String.Empty;
                    // BG-4 seller: fields are read only when exactly one SellerTradeParty exists.
                    // Zero parties and several parties log the same message and leave the seller
                    // group untouched.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTradeParty";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count != 1) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'SellerTradeParty' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 1) {

                        // BT-27 Name des Verkäufers
                        p_BG_00_INVOICE.BG_04_SELLER.name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Name", 1, false);

                        // BT-28 Seller Handelsname
                        p_BG_00_INVOICE.BG_04_SELLER.trading_name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:SpecifiedLegalOrganization//ram:TradingBusinessName", 1, false);

                        // BT-29 Seller Identifier
                        pl_xml_liste_nodes_05 = null;
                        // Every ID node under the seller node becomes a BT-29 identifier, in
                        // document order. The null check covers the case where no list comes back.
                        pl_xml_liste_nodes_05 = pl_xml_analyse.p_f_analyse_parent_node_list(pl_nodetext_02 + "//ram:ID", pl_xml_node_list[0], 1, false);

                        if (pl_xml_liste_nodes_05 != null) {
                            foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_05) {
                                pl_BG_99_IDENTIFIER = null;
                                pl_BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER(
                                    "cls_BG_04_SELLER",
                                    "identifier",
                                    0,
                                    pl_xml_node_01);

                                p_BG_00_INVOICE.BG_04_SELLER.p_liste_identifier.Add(pl_BG_99_IDENTIFIER);
                            }
                        }

                        // BT-30 Seller Legal Registration Identifier
                        pl_xml_node = null;
                        // The legal registration identifier is replaced only when its node exists;
                        // otherwise the field keeps what the constructor created.
                        pl_xml_node = pl_xml_analyse.p_f_analyse_node(pl_nodetext_02 + "//ram:SpecifiedLegalOrganization//ram:ID", 1, false);

                        if (pl_xml_node != null) {
                            p_BG_00_INVOICE.BG_04_SELLER.legal_registration_identifier = new cls_BG_99_IDENTIFIER(
                                "cls_BG_04_SELLER",
                                "legal_registration_identifier",
                                0,
                                pl_xml_node);
                        }

                        // BT-31 Verkäufer USt-IdNr.
                        pl_xml_liste_nodes_04 = null;
                        // Tax registrations are sorted by their schemeID attribute: VA fills the
                        // VAT identifier and FC fills the tax registration identifier. Other
                        // schemes and nodes without attributes are ignored. A later node with the
                        // same scheme overwrites the earlier one.
                        pl_xml_liste_nodes_04 = pl_xml_analyse.p_f_analyse_node_list(pl_nodetext_02 + "//ram:SpecifiedTaxRegistration//ram:ID");

                        ib_nummer = 0;
                        ib_nummer = pl_xml_liste_nodes_04.Count;

                        foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_04) {

                            if (pl_xml_node_01.Attributes.Count == 0) {
                                continue;
                            }

                            foreach (XmlAttribute pl_xml_attribute in pl_xml_node_01.Attributes) {
                                if (pl_xml_attribute.Name == "schemeID") {

                                    if (pl_xml_attribute.Value == "VA") {
                                        p_BG_00_INVOICE.BG_04_SELLER.vat_identifier = new cls_BG_99_IDENTIFIER(
                                            "cls_BG_04_SELLER",
                                            "vat_identifier",
                                            0,
                                            pl_xml_node_01);

                                    } else if (pl_xml_attribute.Value == "FC") {
                                        p_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier = new cls_BG_99_IDENTIFIER(
                                            "cls_BG_04_SELLER",
                                            "tax_registration_identifier",
                                            0,
                                            pl_xml_node_01);
                                    }
                                }
                            }
                        }

                        // BT-33 Verkäufer Zusatzinformationen
                        p_BG_00_INVOICE.BG_04_SELLER.additional_legal_information = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Description", 1, false);

                        // BT-34 E-Mail Verkäufer
                        pl_xml_node = null;
                        // BT-34 is taken from URIUniversalCommunication only when its text
                        // contains @, so a URI that is not an e-mail address is dropped. The
                        // identifier is built from the node, not only its text.
                        pl_xml_node = pl_xml_analyse.p_f_analyse_node(pl_nodetext_02 + "//ram:URIUniversalCommunication//ram:URIID", 1, false);

                        if (pl_xml_node != null) {
                            pl_nodetext_01 = String.Empty;
                            pl_nodetext_01 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:URIUniversalCommunication//ram:URIID", 1, false);

                            if (pl_nodetext_01.Contains("@")) {
                                p_BG_00_INVOICE.BG_04_SELLER.electronic_address = new cls_BG_99_IDENTIFIER(
                                    "cls_BG_04_SELLER",
                                    "electronic_address",
                                    0,
                                    pl_xml_node);
                            }
                        }

                        // Verkäufer ZGF Felder
                        p_BG_00_INVOICE.BG_04_SELLER.zgf_name = null;
                        p_BG_00_INVOICE.BG_04_SELLER.zgf_description = null;
                        p_BG_00_INVOICE.BG_04_SELLER.zgf_uri_universal_communication = null;

                        // zgf_uri and zgf_tax_registration receive empty identifiers built without
                        // a node. Both are non-null after this branch but carry no value from the
                        // XML.
                        p_BG_00_INVOICE.BG_04_SELLER.zgf_uri = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "zgf_uri", 0);
                        p_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "zgf_tax_registration", 0);

                        p_BG_00_INVOICE.BG_04_SELLER.zgf_org_unit = null;
                        p_BG_00_INVOICE.BG_04_SELLER.zgf_fax_no = null;

                        p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_1 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineOne", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_2 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineTwo", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_3 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineThree", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.city = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CityName", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.post_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:PostcodeCode", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_subdivision = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountrySubDivisionName", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountryID", 1, false);

                        p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.point = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DefinedTradeContact//ram:PersonName", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.telephone_number = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DefinedTradeContact//ram:TelephoneUniversalCommunication//ram:CompleteNumber", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.email_address = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DefinedTradeContact//ram:EmailURIUniversalCommunication//ram:URIID", 1, false);
                        p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.zgf_department_name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DefinedTradeContact//ram:DepartmentName", 1, false);

                        p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.zgf_uri_universal_communication = null;
                        p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.zgf_uri = null;

                        // Seller, address and contact are flagged together, and only in the
                        // exactly-one branch.
                        p_BG_00_INVOICE.BG_04_SELLER.p_wurde_analysiert = true;

                        p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.p_wurde_analysiert = true;
                        p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.p_wurde_analysiert = true;
                    }

                    // BG-7 BUYER
                    pl_nodetext_02 = String.Empty;
                    // BG-7 buyer follows the seller block: exactly one BuyerTradeParty is
                    // required, identifiers come from all ID nodes, and tax registrations are
                    // split by VA and FC.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:BuyerTradeParty";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count != 1) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'BuyerTradeParty' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 1) {

                        // BT-44 BUYER Name
                        p_BG_00_INVOICE.BG_07_BUYER.name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Name", 1, false);

                        // BT-45 BUYER Handelsname
                        p_BG_00_INVOICE.BG_07_BUYER.trading_name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:SpecifiedLegalOrganization//ram:TradingBusinessName", 1, false);

                        // BT-46 BUYER Identifier
                        pl_xml_liste_nodes_05 = null;
                        pl_xml_liste_nodes_05 = pl_xml_analyse.p_f_analyse_parent_node_list(pl_nodetext_02 + "//ram:ID", pl_xml_node_list[0], 1, false);

                        if (pl_xml_liste_nodes_05 != null) {

                            foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_05) {
                                pl_BG_99_IDENTIFIER = null;
                                pl_BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER(
                                    "cls_BG_07_BUYER",
                                    "identifier",
                                    0,
                                    pl_xml_node_01);

                                p_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier.Add(pl_BG_99_IDENTIFIER);
                            }
                        }

                        // BT-47 BUYER Legal Registration Identifier
                        pl_xml_node = null;
                        pl_xml_node = pl_xml_analyse.p_f_analyse_node(pl_nodetext_02 + "//ram:SpecifiedLegalOrganization//ram:ID", 1, false);

                        if (pl_xml_node != null) {
                            p_BG_00_INVOICE.BG_07_BUYER.legal_registration_identifier = new cls_BG_99_IDENTIFIER(
                                "cls_BG_07_BUYER",
                                "legal_registration_identifier",
                                0,
                                pl_xml_node);
                        }

                        // BT-48 BUYER USt-IdNr.
                        pl_xml_liste_nodes_04 = null;
                        pl_xml_liste_nodes_04 = pl_xml_analyse.p_f_analyse_node_list(pl_nodetext_02 + "//ram:SpecifiedTaxRegistration//ram:ID");

                        ib_nummer = 0;
                        ib_nummer = pl_xml_liste_nodes_04.Count;

                        foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_04) {

                            if (pl_xml_node_01.Attributes.Count == 0) {
                                continue;
                            }

                            foreach (XmlAttribute pl_xml_attribute in pl_xml_node_01.Attributes) {
                                if (pl_xml_attribute.Name == "schemeID") {

                                    if (pl_xml_attribute.Value == "VA") {
                                        p_BG_00_INVOICE.BG_07_BUYER.vat_identifier = new cls_BG_99_IDENTIFIER(
                                            "cls_BG_07_BUYER",
                                            "vat_identifier",
                                            0,
                                            pl_xml_node_01);

                                    } else if (pl_xml_attribute.Value == "FC") {
                                        p_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier = new cls_BG_99_IDENTIFIER(
                                            "cls_BG_07_BUYER",
                                            "tax_registration_identifier",
                                            0,
                                            pl_xml_node_01);
                                    }
                                }
                            }
                        }

                        // BT-51 BUYER Zusatzinformationen
                        p_BG_00_INVOICE.BG_07_BUYER.additional_legal_information = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Description", 1, false);

                        // BT-49 BUYER E-Mail
                        pl_xml_node = null;
                        pl_xml_node = pl_xml_analyse.p_f_analyse_node(pl_nodetext_02 + "//ram:URIUniversalCommunication//ram:URIID", 1, false);

                        if (pl_xml_node != null) {
                            pl_nodetext_01 = String.Empty;
                            pl_nodetext_01 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:URIUniversalCommunication//ram:URIID", 1, false);

                            if (pl_nodetext_01.Contains("@")) {
                                p_BG_00_INVOICE.BG_07_BUYER.electronic_address = new cls_BG_99_IDENTIFIER(
                                    "cls_BG_07_BUYER",
                                    "electronic_address",
                                    0,
                                    pl_xml_node);
                            }
                        }

                        // BUYER ZGF Felder
                        p_BG_00_INVOICE.BG_07_BUYER.zgf_name = null;
                        // Unlike the seller, the buyer's zgf_description is filled, with the same
                        // Description text as BT-51.
                        p_BG_00_INVOICE.BG_07_BUYER.zgf_description = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Description", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.zgf_uri_universal_communication = null;

                        p_BG_00_INVOICE.BG_07_BUYER.zgf_uri = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "zgf_uri", 0);
                        p_BG_00_INVOICE.BG_07_BUYER.zgf_tax_registration = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "zgf_tax_registration", 0);

                        p_BG_00_INVOICE.BG_07_BUYER.zgf_org_unit = null;
                        p_BG_00_INVOICE.BG_07_BUYER.zgf_fax_no = null;

                        p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_1 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineOne", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_2 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineTwo", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_3 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineThree", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.city = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CityName", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.post_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:PostcodeCode", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_subdivision = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountrySubDivisionName", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountryID", 1, false);

                        p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.point = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DefinedTradeContact//ram:PersonName", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.telephone_number = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DefinedTradeContact//ram:TelephoneUniversalCommunication//ram:CompleteNumber", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.email_address = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DefinedTradeContact//ram:EmailURIUniversalCommunication//ram:URIID", 1, false);
                        p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.zgf_department_name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DefinedTradeContact//ram:DepartmentName", 1, false);

                        p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.zgf_uri_universal_communication = null;
                        p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.zgf_uri = null;

                        p_BG_00_INVOICE.BG_07_BUYER.p_wurde_analysiert = true;

                        p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.p_wurde_analysiert = true;
                        p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.p_wurde_analysiert = true;
                    }

                    // BG-10 PAYEE
                    pl_nodetext_02 = String.Empty;
                    // BG-10 payee sits under the settlement, not the agreement. Exactly one
                    // PayeeTradeParty is required; otherwise the payee group stays untouched.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:PayeeTradeParty";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count != 1) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'PayeeTradeParty' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 1) {

                        // BT-59
                        p_BG_00_INVOICE.BG_10_PAYEE.name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Name", 1, false);

                        // BT-60
                        pl_xml_node = null;
                        // Only one payee identifier is taken, looked up with the single payee node
                        // as context, whereas seller and buyer collect all their ID nodes.
                        pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:ID", pl_xml_node_list[0], false);
                        if (pl_xml_node != null) {
                            pl_BG_99_IDENTIFIER = null;
                            pl_BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER(
                                "cls_BG_10_PAYEE",
                                "identifier",
                                0,
                                pl_xml_node);

                            p_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier.Add(pl_BG_99_IDENTIFIER);
                        }

                        // BT-61
                        pl_xml_node = null;
                        pl_xml_node = pl_xml_analyse.p_f_analyse_node(pl_nodetext_02 + "//ram:SpecifiedLegalOrganization//ram:ID", 1, false);

                        if (pl_xml_node != null) {
                            p_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier = new cls_BG_99_IDENTIFIER(
                                "cls_BG_10_PAYEE",
                                "legal_registration_identifier",
                                0,
                                pl_xml_node);
                        }

                        // ZGF
                        p_BG_00_INVOICE.BG_10_PAYEE.zgf_description = null;

                        p_BG_00_INVOICE.BG_10_PAYEE.p_wurde_analysiert = true;
                    }

                    // BG-11 SELLER TAX REPRESENTATIVE PARTY
                    pl_nodetext_02 = String.Empty;
                    // BG-11 tax representative: exactly one node is required, and only tax
                    // registrations with schemeID VA are kept; an FC registration is ignored here.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeAgreement//ram:SellerTaxRepresentativeTradeParty";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count != 1) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'SellerTaxRepresentativeTradeParty' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 1) {

                        // BT-62
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Name", 1, false);

                        // BT-63
                        pl_xml_liste_nodes_04 = null;
                        pl_xml_liste_nodes_04 = pl_xml_analyse.p_f_analyse_node_list(pl_nodetext_02 + "//ram:SpecifiedTaxRegistration//ram:ID");

                        ib_nummer = 0;
                        ib_nummer = pl_xml_liste_nodes_04.Count;

                        foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_04) {

                            if (pl_xml_node_01.Attributes.Count == 0) {
                                continue;
                            }

                            foreach (XmlAttribute pl_xml_attribute in pl_xml_node_01.Attributes) {
                                if (pl_xml_attribute.Name == "schemeID") {

                                    if (pl_xml_attribute.Value == "VA") {
                                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident = new cls_BG_99_IDENTIFIER(
                                            "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY",
                                            "tax_rep_vat_ident",
                                            0,
                                            pl_xml_node_01);
                                    }
                                }
                            }
                        }

                        // BT-64
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_1 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineOne", 1, false);
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_2 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineTwo", 1, false);
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_3 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineThree", 1, false);
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.city = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CityName", 1, false);
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.post_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:PostcodeCode", 1, false);
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_subdivision = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountrySubDivisionName", 1, false);
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountryID", 1, false);

                        // ZGF
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_description = null;

                        // zgf_spec_tax_reg receives an empty identifier with no node, so it is
                        // non-null after this branch.
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_spec_tax_reg = new cls_BG_99_IDENTIFIER(
                            "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY",
                            "zgf_spec_tax_reg",
                            0);

                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_wurde_analysiert = true;

                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.p_wurde_analysiert = true;
                    }

                    // INVOICEE
                    pl_nodetext_02 = String.Empty;
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:InvoiceeTradeParty";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count != 1) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'InvoiceeTradeParty' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 1) {

                        // The invoicee is stored in BG_11_INVOICEE, whose name field is
                        // tax_representative_name. Its VAT fields and zgf tax registration fields
                        // are cleared, not read from the XML.
                        p_BG_00_INVOICE.BG_11_INVOICEE.tax_representative_name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Name", 1, false); 
                        p_BG_00_INVOICE.BG_11_INVOICEE.tax_representative_vat_identifier = null;
                        p_BG_00_INVOICE.BG_11_INVOICEE.tax_representative_vat_identifier_id = null;
                        p_BG_00_INVOICE.BG_11_INVOICEE.tax_representative_vat_identifier_scheme_id = null;

                        p_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS.address_line_1 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineOne", 1, false);
                        p_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS.address_line_2 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineTwo", 1, false);
                        p_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS.address_line_3 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineThree", 1, false);
                        p_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS.city = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CityName", 1, false);
                        p_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS.post_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:PostcodeCode", 1, false);
                        p_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS.country_subdivision = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountrySubDivisionName", 1, false);
                        p_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS.country_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountryID", 1, false);

                        p_BG_00_INVOICE.BG_11_INVOICEE.zgf_description = null;

                        p_BG_00_INVOICE.BG_11_INVOICEE.zgf_specified_tax_registration = null;
                        p_BG_00_INVOICE.BG_11_INVOICEE.zgf_specified_tax_registration_id = null;
                        p_BG_00_INVOICE.BG_11_INVOICEE.zgf_specified_tax_registration_scheme_id = null;

                        p_BG_00_INVOICE.BG_11_INVOICEE.p_wurde_analysiert = true;

                        p_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS.p_wurde_analysiert = true;
                    }

                    // BG-13 Delivery Information

                    // BT-72
                    p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date = pl_xml_analyse.p_f_analyse("//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeDelivery//ram:ActualDeliverySupplyChainEvent//ram:OccurrenceDateTime//udt:DateTimeString", 1, false);

                    // BT-70
                    pl_nodetext_02 = String.Empty;
                    // The delivery date above is read in any case. The ship-to party, its location
                    // identifier and its address need exactly one ShipToTradeParty.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeDelivery//ram:ShipToTradeParty";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count != 1) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'ShipToTradeParty' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 1) {

                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Name", 1, false);

                        // BT-71
                        pl_xml_node = null;
                        pl_xml_node = pl_xml_analyse.p_f_analyse_node(pl_nodetext_02 + "//ram:ID", 1, false);

                        if (pl_xml_node != null) {
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.location_identifier = new cls_BG_99_IDENTIFIER(
                                "cls_BG_13_DELIVERY_INFORMATION",
                                "location_identifier",
                                0,
                                pl_xml_node);
                        }

                        // BG-15
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_1 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineOne", 1, false);
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_2 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineTwo", 1, false);
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_3 = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:LineThree", 1, false);
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.city = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CityName", 1, false);
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.post_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:PostcodeCode", 1, false);
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_subdivision = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountrySubDivisionName", 1, false);
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PostalTradeAddress//ram:CountryID", 1, false);

                        // SHIP TO ZGF
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_defined_trade_contact = null;
                        // The delivery note reference is looked up with an absolute path, outside
                        // the ship-to node, but it is stored only when this branch runs.
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc = pl_xml_analyse.p_f_analyse(
                            "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeDelivery//ram:DeliveryNoteReferencedDocument//ram:IssuerAssignedID", 
                            1, 
                            false);

                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_universal_communication = null;
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_uri = new cls_BG_99_IDENTIFIER("cls_BG_13_DELIVERY_INFORMATION", "zgf_uri", 0);
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_description = null;

                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.p_wurde_analysiert = true;

                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.p_wurde_analysiert = true;
                    }

                    // BG-14 INVOICE PERIOD
                   
                    // BT-73
                    pl_nodetext_02 = String.Empty;
                    // BG-14 period: start and end dates are stored only when exactly one header
                    // BillingSpecifiedPeriod exists.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:BillingSpecifiedPeriod";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count != 1) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'BillingSpecifiedPeriod' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 1) {

                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:StartDateTime//udt:DateTimeString", 1, false);
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:EndDateTime//udt:DateTimeString", 1, false);

                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.p_wurde_analysiert = true;
                    }

                    // BG-16 PAYMENT INSTRUCTIONS
                    pl_nodetext_02 = String.Empty;
                    // BG-16 means: when at least one SpecifiedTradeSettlementPaymentMeans exists,
                    // the type code and the text come from single lookups over the whole document.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementPaymentMeans";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'SpecifiedTradeSettlementPaymentMeans' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count > 0) {

                        // BT-81
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:TypeCode", 1, false);

                        // BT-82
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:Information", 1, false);

                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_wurde_analysiert = true;
                    }

                    // BT-83
                    pl_nodetext_02 = String.Empty;
                    // BT-83 remittance information: PaymentReference is searched under the
                    // settlement. The BG-16 flag is set again here, even when the means block
                    // above did not run.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'ApplicableHeaderTradeSettlement' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count > 0) {

                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:PaymentReference", 1, false);

                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_wurde_analysiert = true;
                    }

                    // BT-84, BT-85
                    pl_nodetext_02 = String.Empty;
                    // BT-84/85: one BG-17 credit transfer is built, with the first creditor
                    // account node as context. Further accounts do not become entries.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementPaymentMeans//ram:PayeePartyCreditorFinancialAccount";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'PayeePartyCreditorFinancialAccount' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count > 0) {
                        pl_BG_17_CREDIT_TRANSFER = null;
                        pl_BG_17_CREDIT_TRANSFER = new cls_BG_17_CREDIT_TRANSFER(p_rechnung_02);

                        pl_BG_17_CREDIT_TRANSFER.account_identifier.identifier = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:IBANID", pl_xml_node_list[0], false);
                        pl_BG_17_CREDIT_TRANSFER.account_name = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:AccountName", pl_xml_node_list[0], false);
                        pl_BG_17_CREDIT_TRANSFER.zgf_iban_id = null;

                        // BT-86

                        pl_nodetext_02 = String.Empty;
                        // pl_nodetext_02 is reused for the institution path. BT-86 is filled only
                        // when such a node exists; otherwise the transfer is kept without it.
                        pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementPaymentMeans//ram:PayeeSpecifiedCreditorFinancialInstitution";

                        pl_xml_node_list = null;
                        pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                        if (pl_xml_node_list.Count == 0) {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'PayeeSpecifiedCreditorFinancialInstitution' wurde nicht gefunden", true);

                        } else if (pl_xml_node_list.Count > 0) {
                            pl_BG_17_CREDIT_TRANSFER.service_provider_identifier.identifier = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:BICID", 1, false);
                        }

                        // The transfer is added whether or not the institution was found.
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Add(pl_BG_17_CREDIT_TRANSFER);
                        pl_BG_17_CREDIT_TRANSFER.p_wurde_analysiert = true;
                    }

                    // BG-18 PAYMENT CARD INFORMATION
                    pl_nodetext_02 = String.Empty;
                    // BG-18 card data: account number and holder name come from
                    // ApplicableTradeSettlementFinancialCard when at least one exists.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementPaymentMeans//ram:ApplicableTradeSettlementFinancialCard";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'ApplicableTradeSettlementFinancialCard' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count > 0) {
                        // BT-87, BT-88

                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:ID", 1, false);
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.holder_name = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:CardholderName", 1, false);

                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.p_wurde_analysiert = true;
                    }

                    // BG-19 DIRECT DEBIT
                    pl_nodetext_02 = String.Empty;
                    // BG-19 direct debit is assembled from three places: the mandate from the
                    // payment terms, the creditor ID from the settlement and the debited IBAN from
                    // the payer account. Each container that is found sets the group's flag, even
                    // if its value is empty.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradePaymentTerms";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'SpecifiedTradePaymentTerms' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count > 0) {

                        // BT-89
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DirectDebitMandateID", 1, false);
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.p_wurde_analysiert = true;
                    }

                    // BT-90
                    pl_nodetext_02 = String.Empty;
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'ApplicableHeaderTradeSettlement' wurde nicht gefunden", true);
                    } else if (pl_xml_node_list.Count > 0) {
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.bank_assigned_creditor_id.identifier = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:CreditorReferenceID", 1, false);
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.p_wurde_analysiert = true;
                    }

                    // BT-91
                    pl_nodetext_02 = String.Empty;
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementPaymentMeans//ram:PayerPartyDebtorFinancialAccount";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'PayerPartyDebtorFinancialAccount' wurde nicht gefunden", true);
                    } else if (pl_xml_node_list.Count > 0) {
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier.identifier = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:IBANID", 1, false);
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.p_wurde_analysiert = true;
                    }

                    // BG-20, BG-21
                    pl_nodetext_02 = String.Empty;
                    // BG-20/21 from SpecifiedTradeAllowanceCharge: a ChargeIndicator of false
                    // makes an allowance and true makes a charge. A missing indicator gives an
                    // empty string, and every value other than these two is skipped.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeAllowanceCharge";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'SpecifiedTradeAllowanceCharge' wurde nicht gefunden", true);
                    } else if (pl_xml_node_list.Count > 0) {

                        foreach (XmlNode pl_xml_node_01 in pl_xml_node_list) {
                            pl_xml_node = null;
                            // The ChargeIndicator node is found first, and the Indicator text is
                            // read beneath it.
                            pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:ChargeIndicator", pl_xml_node_01, false);

                            pl_nodetext_01 = String.Empty;
                            if (pl_xml_node == null) {
                                pl_nodetext_01 = String.Empty;
                            } else {
                                pl_nodetext_01 = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ChargeIndicator//udt:Indicator", pl_xml_node, false);
                            }

                            // The comparison is exact and case-sensitive, so text such as FALSE or
                            // a padded value falls into neither branch, and no entry is created
                            // for it.
                            if (pl_nodetext_01 == "false") {
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES(p_rechnung_02);

                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ActualAmount", pl_xml_node_01, false);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:BasisAmount", pl_xml_node_01, false);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CalculationPercent", pl_xml_node_01, false);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:Reason", pl_xml_node_01, false);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ReasonCode", pl_xml_node_01, false);

                                pl_xml_node = null;
                                // VAT category and rate are read below CategoryTradeTax. Without
                                // it both stay unset and the absence is logged, but the allowance
                                // is still kept.
                                pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:CategoryTradeTax", pl_xml_node_01, false);

                                if (pl_xml_node == null) {
                                    cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'CategoryTradeTax' wurde nicht gefunden", true);
                                } else {
                                    pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CategoryTradeTax//ram:CategoryCode", pl_xml_node, false);
                                    pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CategoryTradeTax//ram:RateApplicablePercent", pl_xml_node, false);
                                }

                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_description = null;
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_tax_type_code = null;
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_charge_indicator = null;

                                p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.p_wurde_analysiert = true;

                            } else if (pl_nodetext_01 == "true") {
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES = null;
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES = new cls_BG_21_DOCUMENT_LEVEL_CHARGES(p_rechnung_02);

                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ActualAmount", pl_xml_node_01, false);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.base_amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:BasisAmount", pl_xml_node_01, false);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.percentage = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CalculationPercent", pl_xml_node_01, false);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.reason = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:Reason", pl_xml_node_01, false);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.reason_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ReasonCode", pl_xml_node_01, false);

                                pl_xml_node = null;
                                pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:CategoryTradeTax", pl_xml_node_01, false);

                                if (pl_xml_node == null) {
                                    cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'CategoryTradeTax' wurde nicht gefunden", true);
                                } else {
                                    pl_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CategoryTradeTax//ram:CategoryCode", pl_xml_node, false);
                                    pl_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CategoryTradeTax//ram:RateApplicablePercent", pl_xml_node, false);
                                }

                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_description = null;
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_tax_type_code = null;
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_charge_indicator = null;

                                p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(pl_BG_21_DOCUMENT_LEVEL_CHARGES);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.p_wurde_analysiert = true;
                            }
                        }
                    }

                    // BG-20, BG-21 ZF 2.4 
                    pl_nodetext_02 = String.Empty;
                    // Logistics service charges are split the same way, but a missing
                    // ChargeIndicator defaults to true, so such an entry is recorded as a charge.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedLogisticsServiceCharge";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'SpecifiedLogisticsServiceCharge' wurde nicht gefunden", true);
                    } else if (pl_xml_node_list.Count > 0) {

                        foreach (XmlNode pl_xml_node_01 in pl_xml_node_list) {
                            pl_xml_node = null;
                            pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:ChargeIndicator", pl_xml_node_01, false);

                            pl_nodetext_01 = String.Empty;
                            if (pl_xml_node == null) {
                                pl_nodetext_01 = "true";
                            } else {
                                pl_nodetext_01 = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ChargeIndicator//udt:Indicator", pl_xml_node, false);
                            }

                            if (pl_nodetext_01 == "false") {
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES(p_rechnung_02);

                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:AppliedAmount", pl_xml_node_01, false);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:BasisAmount", pl_xml_node_01, false);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CalculationPercent", pl_xml_node_01, false);
                                // Here AppliedAmount fills the amount and Description fills the
                                // reason, where the block above uses ActualAmount and Reason. Tax
                                // data comes from AppliedTradeTax instead of CategoryTradeTax.
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:Description", pl_xml_node_01, false);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ReasonCode", pl_xml_node_01, false);

                                pl_xml_node = null;
                                pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:AppliedTradeTax", pl_xml_node_01, false);

                                if (pl_xml_node == null) {
                                    cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'AppliedTradeTax' wurde nicht gefunden", true);
                                } else {
                                    pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:AppliedTradeTax//ram:CategoryCode", pl_xml_node, false);
                                    pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:AppliedTradeTax//ram:RateApplicablePercent", pl_xml_node, false);
                                }

                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_description = null;
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_tax_type_code = null;
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_charge_indicator = null;

                                p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES);
                                pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.p_wurde_analysiert = true;

                            } else if (pl_nodetext_01 == "true") {
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES = null;
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES = new cls_BG_21_DOCUMENT_LEVEL_CHARGES(p_rechnung_02);

                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:AppliedAmount", pl_xml_node_01, false);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.base_amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:BasisAmount", pl_xml_node_01, false);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.percentage = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CalculationPercent", pl_xml_node_01, false);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.reason = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:Description", pl_xml_node_01, false);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.reason_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ReasonCode", pl_xml_node_01, false);

                                pl_xml_node = null;
                                pl_xml_node = pl_xml_analyse.p_f_analyse_parent_node(pl_nodetext_02 + "//ram:AppliedTradeTax", pl_xml_node_01, false);

                                if (pl_xml_node == null) {
                                    cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'AppliedTradeTax' wurde nicht gefunden", true);
                                } else {
                                    pl_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:AppliedTradeTax//ram:CategoryCode", pl_xml_node, false);
                                    pl_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:AppliedTradeTax//ram:RateApplicablePercent", pl_xml_node, false);
                                }

                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_description = null;
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_tax_type_code = null;
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_charge_indicator = null;

                                p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(pl_BG_21_DOCUMENT_LEVEL_CHARGES);
                                pl_BG_21_DOCUMENT_LEVEL_CHARGES.p_wurde_analysiert = true;
                            }
                        }
                    }

                    // BG-22 TOTALS

                    // BT-106
                    pl_nodetext_02 = String.Empty;
                    // BG-22 totals are read only when exactly one header monetary summation
                    // exists.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:SpecifiedTradeSettlementHeaderMonetarySummation";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    if (pl_xml_node_list.Count != 1) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'SpecifiedTradeSettlementHeaderMonetarySummation' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 1) {

                        // BT-106
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:LineTotalAmount", 1, false);

                        // BT-107
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:AllowanceTotalAmount", 1, false);

                        // BT-108
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:ChargeTotalAmount", 1, false);

                        // BT-109
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:TaxBasisTotalAmount", 1, false);

                        // BT-110, BT-111
                        pl_xml_liste_nodes_03 = null;
                        // TaxTotalAmount can appear twice, once per currency; its currencyID
                        // attribute decides which total it fills.
                        pl_xml_liste_nodes_03 = pl_xml_analyse.p_f_analyse_node_list(pl_nodetext_02 + "//ram:TaxTotalAmount");

                        foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_03) {

                            if (pl_xml_node_01.Attributes.Count == 0) {
                                continue;
                            }

                            foreach (XmlAttribute pl_xml_attribute in pl_xml_node_01.Attributes) {
                                // Attributes other than currencyID are skipped, so a node without
                                // currencyID contributes nothing.
                                if (pl_xml_attribute.Name != "currencyID") {
                                    continue;
                                }

                                // Example: invoice currency EUR, VAT accounting currency CHF and
                                // two TaxTotalAmount nodes. The EUR node fills total_vat_amount;
                                // the CHF node fills the accounting-currency amount and its
                                // currency code. If both codes are equal, the first branch takes
                                // every node and the accounting amount is not set here.
                                if (pl_xml_attribute.Value == this.p_BG_00_INVOICE.invoice_currency_code) {
                                    p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount = pl_xml_node_01.InnerText;

                                } else if (pl_xml_attribute.Value == this.p_BG_00_INVOICE.vat_accounting_currency_code) {
                                    p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr = pl_xml_node_01.InnerText;
                                    p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_acc_curr_id = this.p_BG_00_INVOICE.vat_accounting_currency_code;
                                }
                            }
                        }

                        // BT-112
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:GrandTotalAmount", 1, false);

                        // BT-113
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:TotalPrepaidAmount", 1, false);

                        // BT-114
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:RoundingAmount", 1, false);

                        // BT-115
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment = pl_xml_analyse.p_f_analyse(pl_nodetext_02 + "//ram:DuePayableAmount", 1, false);

                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.p_wurde_analysiert = true;
                    }

                    // BG-23 VAT BREAKDOWN
                    pl_nodetext_02 = String.Empty;
                    // BG-23: one breakdown object collects every header ApplicableTradeTax as a
                    // tax sub-total.
                    pl_nodetext_02 = "//rsm:SupplyChainTradeTransaction//ram:ApplicableHeaderTradeSettlement//ram:ApplicableTradeTax";

                    pl_xml_node_list = null;
                    pl_xml_node_list = p_xml_document.DocumentElement.SelectNodes(pl_nodetext_02, pl_xml_namespace_manager);

                    // This test reads pl_xml_liste_nodes_03 as last assigned: the TaxTotalAmount
                    // list when the totals block ran, otherwise the element list built for the
                    // root test.
                    if (pl_xml_liste_nodes_03 == null) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'ApplicableTradeTax' wurde nicht gefunden", true);

                    } else if (pl_xml_node_list.Count == 0) {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - 'ApplicableTradeTax' wurde nicht gefunden", true);
                        
                    } else if (pl_xml_node_list.Count > 0) {
                        // The breakdown is added to the invoice list before the loop. The list
                        // holds the object itself, so sub-totals added afterwards still appear in
                        // the model.
                        pl_BG_23_VAT_BREAKDOWN = null;
                        pl_BG_23_VAT_BREAKDOWN = new cls_BG_23_VAT_BREAKDOWN(p_rechnung_02);

                        pl_BG_23_VAT_BREAKDOWN.zgf_tax_type_code = null;
                        pl_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount = null;
                        pl_BG_23_VAT_BREAKDOWN.zgf_allow_charge_basis_amount = null;
                        pl_BG_23_VAT_BREAKDOWN.p_wurde_analysiert = true;

                        p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(pl_BG_23_VAT_BREAKDOWN);

                        foreach (XmlNode pl_xml_node_01 in pl_xml_node_list) {

                            pl_BG_99_TAX_SUB_TOTAL = null;
                            // Each tax node gives one sub-total with basis amount, tax amount,
                            // category, rate, exemption reason and code, and the TypeCode as the
                            // tax scheme.
                            pl_BG_99_TAX_SUB_TOTAL = new cls_BG_99_TAX_SUB_TOTAL(p_rechnung_02);
                            pl_BG_99_TAX_SUB_TOTAL.category_taxable_amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:BasisAmount", pl_xml_node_01, false);
                            pl_BG_99_TAX_SUB_TOTAL.category_tax_amount = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CalculatedAmount", pl_xml_node_01, false);
                            pl_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:CategoryCode", pl_xml_node_01, false);
                            pl_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:RateApplicablePercent", pl_xml_node_01, false);
                            pl_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ExemptionReasonCode", pl_xml_node_01, false);
                            pl_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:ExemptionReason", pl_xml_node_01, false);
                            pl_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.TAXSCHEME.scheme_id = pl_xml_analyse.p_f_analyse_parent(pl_nodetext_02 + "//ram:TypeCode", pl_xml_node_01, false);
                            pl_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Add(pl_BG_99_TAX_SUB_TOTAL);
                            pl_BG_99_TAX_SUB_TOTAL.p_wurde_analysiert = true;
                        }
                    }

                    // Reached only when no exception occurred anywhere in the XPath pass.
                    pl_return = true;
                } catch (Exception ex) {
                    // The exception is reported with the running il_try value. It counts every try
                    // entered in this call, including the per-attachment decode attempts.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, String.Format("{0}", il_try));
                }

                il_fehler++;
                if (!pl_return) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                // A failed XPath pass stops the run here, so the node-by-node pass never runs
                // after an exception.
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            // Chains the third pass to the result of this one, the same way as after the input
            // checks.
            if (cls_statics.p_eigenschaften.p_stop) {
                pl_schleife = 0;
            }

            // ------------------------------------
            // ANALYSE DER NACHFOLGENDEN NODE 
            // ------------------------------------

            ip_endekennung = 1;

            // Node-by-node pass. It starts from the top-level children of the root found by the
            // root test, and completing it is the only way for the method to return true.
            for (; ip_endekennung == pl_schleife; ip_endekennung++) {

                // --------------------------------------------------
                // Abarbeitung aller nachfolgenden Nodes v1.0
                // --------------------------------------------------

                pl_xml_liste_nodes_05 = null;
                // pl_xml_liste_nodes_01 still holds the root from the root test here, because
                // nothing has reassigned it since.
                pl_xml_liste_nodes_05 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(pl_xml_liste_nodes_01[0]);

                ib_nummer = 0;
                ib_nummer = pl_xml_liste_nodes_05.Count;

                // A root without child elements stops the run, and the method returns false.
                il_fehler++;
                if (ib_nummer == 0) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                byte ip_endekennung02 = 0;
                if (ip_endekennung02 == 1) {
                    p_rechnung_02.p_v_processcontrol(this.p_BG_00_INVOICE, pl_xml_liste_nodes_05, "exchangeddocumentcontext");
                }

                // EXCHANGED DOCUMENT v1.0.0
                pl_xml_liste_nodes_01 = null;
                // ExchangedDocument is analysed only when exactly one top-level child matches.
                // Zero or several matches are passed over without a message.
                pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_05, "exchangeddocument", "");

                ib_nummer = 0;
                ib_nummer = pl_xml_liste_nodes_01.Count;

                if (ib_nummer == 1) {
                    pl_return = false;
                    pl_return = pr_f_analyse_exchanged_document(pl_xml_liste_nodes_01[0]);
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_05, pl_xml_liste_nodes_01[0]);
                }

                // SUPPLY CHAIN TRADE TRANSACTION v1.0.0
                pl_xml_liste_nodes_01 = null;
                pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_05, "supplychaintradetransaction", "");

                ib_nummer = 0;
                ib_nummer = pl_xml_liste_nodes_01.Count;

                // SupplyChainTradeTransaction is handled the same way. It carries the line items,
                // which pr_f_analyse_supply_chain_trade_transaction passes on to
                // pr_f_analyse_line_item.
                if (ib_nummer == 1) {
                    pl_return = false;
                    pl_return = pr_f_analyse_supply_chain_trade_transaction(pl_xml_liste_nodes_01[0]);
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_05, pl_xml_liste_nodes_01[0]);
                }

                // Set even when the sub-analyses return false. Only a stop earlier in this pass,
                // or before it, produces false.
                pl_zugferd_analyse_ok_01 = true;
            }

            ip_endekennung = 0;

            // -----------------------
            // Aufräumen
            // -----------------------

            pl_BG_01_INVOICE_NOTE = null;
            // The locals are cleared before returning. The model keeps its own references to
            // everything created, so nothing parsed is lost.
            pl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
            pl_BG_17_CREDIT_TRANSFER = null;
            pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
            pl_BG_21_DOCUMENT_LEVEL_CHARGES = null;
            pl_BG_23_VAT_BREAKDOWN = null;
            pl_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
            pl_BG_99_IDENTIFIER = null;
            pl_BG_99_TAX_SUB_TOTAL = null;

            pl_xml_analyse = null;
            pl_input_stream = null;
            pl_xml_namespace_manager = null;
            pl_xml_node_list = null;
            pl_xml_liste_nodes_01 = null;
            pl_xml_liste_nodes_02 = null;
            pl_xml_liste_nodes_03 = null;
            pl_xml_liste_nodes_04 = null;
            pl_xml_liste_nodes_05 = null;

            pl_xml_node = null;

            pl_liste_fehler = null;

            // True only when all three passes ran to the end. Input, schema, load and XPath
            // failures return false after their error has been passed to the error routines.
            return pl_zugferd_analyse_ok_01;
        }


        // -------------

        private bool pr_f_analyse_exchanged_document(XmlNode l_xml_node) {

            // Called with the single ExchangedDocument node. It checks the node, lists its
            // children and fills zgf_name from them when the XPath pass left it empty.
            cls_startwerte.p_v_default();

            List<XmlNode> pl_xml_liste_nodes = null;

            int ip_anzahl = 0;

            bool pl_return = false;

            int il_fehler = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            // Same null check and pass chaining as in p_f_analysieren. A null node sets the stop
            // flag, which remains set in the shared state.
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                if (l_xml_node == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                pl_xml_liste_nodes = null;
                pl_xml_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_xml_node);

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes.Count;

                // A node without children returns false immediately and skips the leftover report
                // at the end.
                if (ip_anzahl == 0) {
                    return pl_return;
                }

                byte ib_daten_aus_jonas = 0;
                if (ib_daten_aus_jonas == 1) {
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_number.identifier)) {
                        p_BG_00_INVOICE.invoice_number.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "id", true);
                        cls_code_spez.p_v_listen_eintrag(1, 1, "invoice_number", p_BG_00_INVOICE.invoice_number.identifier, "id", false);
                    }
                }

                // The XPath pass already set zgf_name from the ExchangedDocument Name. This lookup
                // runs only when that produced nothing, so the XPath value takes precedence.
                if (String.IsNullOrEmpty(p_BG_00_INVOICE.zgf_name)) {
                    p_BG_00_INVOICE.zgf_name = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "name", true);
                    cls_code_spez.p_v_listen_eintrag(1, 1, "zgf_name", p_BG_00_INVOICE.zgf_name, "name", false);
                }

                if (ib_daten_aus_jonas == 1) {
                    p_rechnung_02.p_v_issuedate(p_BG_00_INVOICE, pl_xml_liste_nodes, "issuedate");
                }
                
                if (ib_daten_aus_jonas == 1) {
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_type_code)) {
                        p_BG_00_INVOICE.invoice_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "typecode", true);
                        cls_code_spez.p_v_listen_eintrag(3, 1, "invoice_type_code", p_BG_00_INVOICE.invoice_type_code, "typecode", false);
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    // #1 invoice_currency_code
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_currency_code)) {
                        p_BG_00_INVOICE.invoice_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "documentcurrencycode", true);
                        cls_code_spez.p_v_listen_eintrag(5, 1, "invoice_currency_code", p_BG_00_INVOICE.invoice_currency_code, "documentcurrencycode", true);
                    }

                    // #2 BT-5 invoice_currency_code NORMAL

                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_currency_code)) {
                        p_BG_00_INVOICE.invoice_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "invoicecurrencycode", true);
                        cls_code_spez.p_v_listen_eintrag(5, 1, "invoice_currency_code", p_BG_00_INVOICE.invoice_currency_code, "documentcurrencycode", true);
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.vat_accounting_currency_code)) {
                        p_BG_00_INVOICE.vat_accounting_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "taxcurrencycode", true);
                        cls_code_spez.p_v_listen_eintrag(6, 1, "vat_accounting_currency_code", p_BG_00_INVOICE.vat_accounting_currency_code, "taxcurrencycode", true);
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    p_rechnung_02.p_v_note(p_BG_00_INVOICE, pl_xml_liste_nodes, "note");
                }

                // True once the children were listed, whether or not a name was found.
                pl_return = true;
            }

            // The leftover report below also runs when the null check stopped the pass; the list
            // is null in that case.
            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pl_xml_liste_nodes);

            pl_xml_liste_nodes = null;

            return pl_return;
        }


        // ------------

        private bool pr_f_analyse_supply_chain_trade_transaction(XmlNode l_xml_node) {

            // Routes the SupplyChainTradeTransaction children: a single agreement node goes to
            // pr_f_analyse_agreement, and all line item nodes go together to
            // pr_f_analyse_line_item.
            cls_startwerte.p_v_default();

            List<XmlNode> pl_xml_liste_nodes_01 = null;
            List<XmlNode> pl_xml_liste_nodes_02 = null;

            int ip_anzahl = 0;

            bool pl_return = false;
            bool pl_analyse_return = false;

            int il_fehler = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                if (l_xml_node == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                pl_xml_liste_nodes_01 = null;
                pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_xml_node);

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_01.Count;

                // No children: returns false immediately, without the leftover report.
                if (ip_anzahl == 0) {
                    return pl_return;
                }

                pl_xml_liste_nodes_02 = null;
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "agreement", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                // The agreement is analysed only when exactly one child matches. Zero or several
                // matches stay in the child list for the leftover report.
                if (ip_anzahl == 1) {
                    pl_analyse_return = false;
                    pl_analyse_return = pr_f_analyse_agreement(pl_xml_liste_nodes_02[0]);
                    if (pl_analyse_return) {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_analyse_return, pl_xml_liste_nodes_01, pl_xml_liste_nodes_02[0]);
                    }
                }


                pl_xml_liste_nodes_02 = null;
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "delivery", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                byte ib_dummy = 0;

                if (ib_dummy == 1) {
                    if (ip_anzahl == 1) {
                        pl_analyse_return = false;
                        pl_analyse_return = pr_f_analyse_delivery(pl_xml_liste_nodes_02[0]);
                        if (pl_analyse_return) {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_analyse_return, pl_xml_liste_nodes_01, pl_xml_liste_nodes_02[0]);
                        }
                    }
                }

                pl_xml_liste_nodes_02 = null;
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "settlement", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                if (ib_dummy == 1) {
                    if (ip_anzahl == 1) {
                        pl_analyse_return = false;
                        pl_analyse_return = pr_f_analyse_settlement(pl_xml_liste_nodes_02[0]);
                        if (pl_analyse_return) {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_analyse_return, pl_xml_liste_nodes_01, pl_xml_liste_nodes_02[0]);
                        }
                    }
                }

                pl_xml_liste_nodes_02 = null;
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "lineitem", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                // All matching line items are handed over in one call. pl_xml_liste_nodes_01 is
                // passed by reference because the line method also removes each processed line
                // node from it.
                if (ip_anzahl > 0) {
                    pl_analyse_return = false;
                    pl_analyse_return = pr_f_analyse_line_item(pl_xml_liste_nodes_02, ref pl_xml_liste_nodes_01);
                }

                // True once the children were listed. The results of the agreement and line
                // analyses do not change it.
                pl_return = true;
            }

            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pl_xml_liste_nodes_01);

            pl_xml_liste_nodes_01 = null;
            pl_xml_liste_nodes_02 = null;

            return pl_return;
        }


        // ------------

        private bool pr_f_analyse_agreement(XmlNode l_xml_node) {

            // Lists the agreement node's children and returns true when there are any. Every field
            // step below runs only when ib_daten_aus_jonas is 1.
            cls_startwerte.p_v_default();

            List<XmlNode> pl_xml_liste_nodes = null;

            string pl_dummy = null;

            int ip_anzahl = 0;

            bool pl_return = false;

            int il_fehler = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;
            byte ib_daten_aus_jonas = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                if (l_xml_node == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                pl_xml_liste_nodes = null;
                pl_xml_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_xml_node);

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes.Count;

                // No children: returns false immediately, without the leftover report.
                if (ip_anzahl == 0) {
                    return pl_return;
                }

                if (ib_daten_aus_jonas == 1) {
                    // BT-13
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.purchase_order_reference)) {
                        pl_dummy = String.Empty;
                        pl_xml_liste_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(pl_xml_liste_nodes, "buyerorderreferenceddocument", "issuerassignedid", 13, 1, out pl_dummy);
                        p_BG_00_INVOICE.purchase_order_reference = pl_dummy;
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    p_rechnung_02.p_v_supplier(p_BG_00_INVOICE, pl_xml_liste_nodes, "sellertradeparty");
                }

                if (ib_daten_aus_jonas == 1) {
                    p_rechnung_02.p_v_customer(p_BG_00_INVOICE, pl_xml_liste_nodes, "buyertradeparty");
                }

                if (ib_daten_aus_jonas == 1) {
                    p_rechnung_02.p_v_buyerreference(p_BG_00_INVOICE, pl_xml_liste_nodes, "buyerreference");
                }

                if (ib_daten_aus_jonas == 1) {
                    p_rechnung_02.p_v_taxrepresentativeparty(p_BG_00_INVOICE, pl_xml_liste_nodes);
                }

                if (ib_daten_aus_jonas == 1) {
                    p_rechnung_02.p_v_orderreference(p_BG_00_INVOICE, pl_xml_liste_nodes);
                }

                if (ib_daten_aus_jonas == 1) {
                    // BT-11
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.project_reference)) {
                        cls_meldungen.p_v_erreicht();
                        pl_dummy = String.Empty;
                        pl_xml_liste_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(pl_xml_liste_nodes, "specifiedprocuringproject", "id", 11, 0, out pl_dummy);
                        p_BG_00_INVOICE.project_reference = pl_dummy;
                    }
                }
                
                if (ib_daten_aus_jonas == 1) {
                    // BT-12
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.contract_reference)) {
                        cls_meldungen.p_v_erreicht();
                        pl_dummy = String.Empty;
                        pl_xml_liste_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(pl_xml_liste_nodes, "contractreferenceddocument", "issuerassignedid", 12, 0, out pl_dummy);
                        p_BG_00_INVOICE.contract_reference = pl_dummy;
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    // BT-13 Bestellung
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.purchase_order_reference)) {
                        cls_meldungen.p_v_erreicht();
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.sales_order_reference)) {
                        cls_meldungen.p_v_erreicht();
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    // BT-15 Wareneingangsmeldung
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.receiving_advice_reference)) {
                        cls_meldungen.p_v_erreicht();
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.zgf_seller_order_ref_doc)) {
                        cls_meldungen.p_v_erreicht();
                        p_BG_00_INVOICE.zgf_seller_order_ref_doc = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "sellerorderreferenceddocument", true);
                        cls_code_spez.p_v_listen_eintrag(1, 1, "zgf_seller_order_ref_doc", p_BG_00_INVOICE.zgf_seller_order_ref_doc, "sellerorderreferenceddocument", true);
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.zgf_specified_procuring_project)) {
                        p_BG_00_INVOICE.zgf_specified_procuring_project = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "specifiedprocuringproject", true);
                        cls_code_spez.p_v_listen_eintrag(1, 1, "zgf_specified_procuring_project", p_BG_00_INVOICE.zgf_specified_procuring_project, "specifiedprocuringproject", false);
                    }
                }

                if (ib_daten_aus_jonas == 1) {
                    p_rechnung_02.p_v_additionaldocumentreference(p_BG_00_INVOICE, pl_xml_liste_nodes, "additionalreferenceddocument");
                }

                pl_return = true;
            }

            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pl_xml_liste_nodes);

            pl_xml_liste_nodes = null;

            return pl_return;
        }


        // ------------

        private bool pr_f_analyse_delivery(XmlNode l_xml_node) {

            // Fills delivery data from a delivery node's listed nodes: the BT-72 date from the
            // actual delivery event, the ship-to party through the source invoice, and the
            // delivery note and despatch advice references when they are still empty.
            cls_startwerte.p_v_default();

            List<XmlNode> pl_xml_liste_nodes_01 = null;
            List<XmlNode> pl_xml_liste_nodes_02 = null;

            XmlNode pl_xml_node_01 = null;
            XmlNode pl_xml_node_02 = null;

            string pl_dummy = null;
            string pl_text_01 = null;

            int ip_anzahl = 0;

            bool pl_return = false;

            int il_fehler = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                if (l_xml_node == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                pl_xml_liste_nodes_01 = null;
                pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_01.Count;

                if (ip_anzahl == 0) {
                    return pl_return;
                }

                // BT-72
                pl_xml_node_01 = null;
                // The event node is searched among the listed nodes, then a datetime node among
                // the nodes listed for the event.
                pl_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref pl_xml_liste_nodes_01, "actualdeliverysupplychainevent", false, "");

                if (pl_xml_node_01 != null) {
                    pl_xml_liste_nodes_02 = null;
                    pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(pl_xml_node_01);

                    ip_anzahl = 0;
                    ip_anzahl = pl_xml_liste_nodes_02.Count;

                    if (ip_anzahl != 0) {
                        pl_xml_node_02 = null;
                        pl_xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref pl_xml_liste_nodes_02, "datetime", false);
                        if (pl_xml_node_02 != null) {

                            pl_text_01 = String.Empty;
                            pl_text_01 = cls_texte.p_f_xml_node_datum_umwandeln(pl_xml_node_02);

                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date = pl_text_01;
                            cls_code_spez.p_v_listen_eintrag(72, 1, "actual_delivery_date", p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date, "datetime", false);

                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date, pl_xml_liste_nodes_02, pl_xml_node_02);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date, pl_xml_liste_nodes_01, pl_xml_node_01);
                        }
                    }
                }

                // The ship-to party is handled by the source invoice object, which receives the
                // whole list and the name to look for.
                p_rechnung_02.p_v_delivery(p_BG_00_INVOICE, pl_xml_liste_nodes_01, "shiptotradeparty");

                // Filled only when the XPath pass left it empty, so an XPath value takes
                // precedence. The list returned by the call replaces pl_xml_liste_nodes_01 for the
                // steps after it.
                if (String.IsNullOrEmpty(p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc)) {
                    pl_dummy = String.Empty;
                    pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(pl_xml_liste_nodes_01, "deliverynotereferenceddocument", "issuerassignedid", 49, 1, out pl_dummy);
                    p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc = pl_dummy;
                }

                // BT-16 Referenz auf eine Lieferung
                if (String.IsNullOrEmpty(p_BG_00_INVOICE.despatch_advice_reference)) {
                    pl_dummy = String.Empty;
                    // The same fill-only-if-empty rule applies to BT-16, and the returned list
                    // again replaces the working list.
                    pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(pl_xml_liste_nodes_01, "despatchadvicereferenceddocument", "issuerassignedid", 16, 0, out pl_dummy);
                    p_BG_00_INVOICE.despatch_advice_reference = pl_dummy;
                }

                pl_return = true;
            }

            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pl_xml_liste_nodes_01);

            pl_xml_liste_nodes_01 = null;
            pl_xml_liste_nodes_02 = null;

            pl_xml_node_01 = null;
            pl_xml_node_02 = null;

            return pl_return;
        }


        // ------------

        private bool pr_f_analyse_settlement(XmlNode l_xml_node) {

            // Reads settlement children by name: payee and invoicee into their groups, the billing
            // period, preceding invoice references, and the payment reference, which goes into
            // both BT-83 and the descriptor.
            cls_startwerte.p_v_default();

            cls_BG_03_PRECEDING_INVOICE_REFERENCE pl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
            cls_BG_21_DOCUMENT_LEVEL_CHARGES pl_BG_21_DOCUMENT_LEVEL_CHARGES = null;
            cls_BG_23_VAT_BREAKDOWN pl_BG_23_VAT_BREAKDOWN = null;

            List<XmlNode> pl_xml_liste_nodes = null;
            List<XmlNode> pl_xml_liste_nodes_soll = null;

            XmlNode pl_xml_node = null;

            int ip_anzahl = 0;

            bool pl_return = false;
            bool pl_ok = false;

            int il_fehler = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                if (l_xml_node == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                pl_xml_liste_nodes = null;
                pl_xml_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes.Count;

                if (ip_anzahl == 0) {
                    return pl_return;
                }

                byte ib_dummy = 0;

                if (ib_dummy == 1) {
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_currency_code)) {
                        p_BG_00_INVOICE.invoice_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes, "invoicecurrencycode", true);
                        cls_code_spez.p_v_listen_eintrag(5, 1, "invoice_currency_code", p_BG_00_INVOICE.invoice_currency_code, "invoicecurrencycode", false);
                    }
                }

                if (ib_dummy == 1) {
                    p_rechnung_02.p_v_paymentmeans(p_BG_00_INVOICE, pl_xml_liste_nodes, "paymentmeans");
                }

                // Transaktionsbedingungen
                pl_xml_liste_nodes_soll = null;
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "paymentterms", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                if (ib_dummy == 1) {
                    if (ip_anzahl == 1) {
                        pl_ok = false;
                        pl_ok = pr_f_analyse_payment_terms(pl_xml_liste_nodes_soll[0]);
                        if (pl_ok) {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_liste_nodes_soll[0]);
                        }
                    }
                }

                if (ib_dummy == 1) {
                    p_rechnung_02.p_v_legalmonetarytotal(p_BG_00_INVOICE, pl_xml_liste_nodes, "monetarysummation");
                }

                // BG-23 VAT BREAKDOWN
                pl_xml_liste_nodes_soll = null;
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes, "tradetax", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                if (ib_dummy == 1) {
                    if (ip_anzahl > 0) {
                        foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_soll) {
                            pl_BG_23_VAT_BREAKDOWN = null;
                            pl_BG_23_VAT_BREAKDOWN = new cls_BG_23_VAT_BREAKDOWN(p_rechnung_02);

                            pl_ok = false;
                            pl_ok = pl_BG_23_VAT_BREAKDOWN.p_f_analysieren(pl_xml_node_01, p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count);

                            if (pl_ok) {
                                p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(pl_BG_23_VAT_BREAKDOWN);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_node_01);
                            }
                        }
                    }
                }

                // BG-20, BG-21
                pl_xml_liste_nodes_soll = null;
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "tradeallowancecharge", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                if (ib_dummy == 1) {

                    if (ip_anzahl > 0) {
                        foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_soll) {
                            pl_xml_node = null;
                            pl_xml_node = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(pl_xml_node_01, "indicator");

                            if (pl_xml_node != null) {
                                if (pl_xml_node.InnerText == "false") {
                                    pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
                                    pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES(p_rechnung_02, null);

                                    pl_ok = false;
                                    pl_ok = pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.p_f_analysieren(pl_xml_node_01, p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count);

                                    if (pl_ok) {
                                        p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES);
                                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_node_01);
                                    }

                                } else if (pl_xml_node.InnerText == "true") {
                                    pl_BG_21_DOCUMENT_LEVEL_CHARGES = null;
                                    pl_BG_21_DOCUMENT_LEVEL_CHARGES = new cls_BG_21_DOCUMENT_LEVEL_CHARGES(p_rechnung_02, null);

                                    pl_ok = false;
                                    pl_ok = pl_BG_21_DOCUMENT_LEVEL_CHARGES.p_f_analysieren(pl_xml_node_01, p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count);

                                    if (pl_ok) {
                                        p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(pl_BG_21_DOCUMENT_LEVEL_CHARGES);
                                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_node_01);
                                    }
                                }
                            }
                        }
                    }

                    pl_xml_liste_nodes_soll = null;
                    pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "allowance", "");

                    ip_anzahl = 0;
                    ip_anzahl = pl_xml_liste_nodes_soll.Count;

                    if (ip_anzahl > 0) {
                        foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_soll) {
                            pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
                            pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES(p_rechnung_02, null);

                            pl_ok = false;
                            pl_ok = pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES.p_f_analysieren(pl_xml_node_01, p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count);

                            if (pl_ok) {
                                cls_meldungen.p_v_erreicht();
                                p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_node_01);
                            }
                        }
                    }

                    pl_xml_liste_nodes_soll = null;
                    pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "charge", "");

                    ip_anzahl = 0;
                    ip_anzahl = pl_xml_liste_nodes_soll.Count;

                    if (ip_anzahl > 0) {
                        foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_soll) {
                            pl_BG_21_DOCUMENT_LEVEL_CHARGES = null;
                            pl_BG_21_DOCUMENT_LEVEL_CHARGES = new cls_BG_21_DOCUMENT_LEVEL_CHARGES(p_rechnung_02, null);

                            pl_ok = false;
                            pl_ok = pl_BG_21_DOCUMENT_LEVEL_CHARGES.p_f_analysieren(pl_xml_node_01, p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count);

                            if (pl_ok) {
                                p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(pl_BG_21_DOCUMENT_LEVEL_CHARGES);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_node_01);
                            }
                        }
                    }
                }

                // --------------------------
                // Zahlungsempfänger Informationen
                // --------------------------

                pl_xml_liste_nodes_soll = null;
                // Only the first payee match is analysed, on the BG_10_PAYEE object that the XPath
                // pass may already have filled.
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "payee", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                if (ip_anzahl > 0) {
                    pl_ok = false;
                    pl_ok = p_BG_00_INVOICE.BG_10_PAYEE.p_f_analysieren(pl_xml_liste_nodes_soll[0]);
                    if (pl_ok) {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_liste_nodes_soll[0]);
                    }
                }

                pl_xml_liste_nodes_soll = null;
                // The invoicee group is analysed from its first match.
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "invoicee", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                if (ip_anzahl > 0) {
                    pl_ok = false;
                    pl_ok = p_BG_00_INVOICE.BG_11_INVOICEE.p_f_analysieren(pl_xml_liste_nodes_soll[0]);
                    if (pl_ok) {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_liste_nodes_soll[0]);
                    }
                }

                pl_xml_liste_nodes_soll = null;
                // A second, identical lookup retries the invoicee only while the group is not
                // flagged as analysed, whether that flag came from the call above or from the
                // XPath pass.
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "invoicee", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                if (ip_anzahl > 0) {
                    if (!p_BG_00_INVOICE.BG_11_INVOICEE.p_wurde_analysiert) {
                        pl_ok = false;
                        pl_ok = p_BG_00_INVOICE.BG_11_INVOICEE.p_f_analysieren(pl_xml_liste_nodes_soll[0]);
                        if (pl_ok) {
                            cls_meldungen.p_v_erreicht();
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_liste_nodes_soll[0]);
                        }
                    }
                }

                // BG-14 INVOICE PERIOD

                pl_xml_liste_nodes_soll = null;
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "billingspecifiedperiod", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                if (ip_anzahl > 0) {
                    pl_ok = false;
                    // The invoicing period object is analysed from the first
                    // BillingSpecifiedPeriod match, with both index arguments 0.
                    pl_ok = p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.p_f_analysieren(pl_xml_liste_nodes_soll[0], 0, 0);

                    if (pl_ok) {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_liste_nodes_soll[0]);
                    }
                }
               
                // BG-03 PRECEDING INVOICE REFERENCE
                pl_xml_liste_nodes_soll = null;
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "invoicereferenceddocument", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                if (ip_anzahl > 0) {
                    // Every preceding invoice reference becomes its own BG-3 entry, added only
                    // when its analysis succeeds. These are appended to the same list that the
                    // XPath pass filled.
                    foreach (XmlNode pl_xml_node_01 in pl_xml_liste_nodes_soll) {
                        pl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
                        pl_BG_03_PRECEDING_INVOICE_REFERENCE = new cls_BG_03_PRECEDING_INVOICE_REFERENCE(p_rechnung_02);

                        pl_ok = false;
                        pl_ok = pl_BG_03_PRECEDING_INVOICE_REFERENCE.p_f_analysieren(pl_xml_node_01);

                        if (pl_ok) {
                            p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Add(pl_BG_03_PRECEDING_INVOICE_REFERENCE);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_ok, pl_xml_liste_nodes, pl_xml_node_01);
                        }
                    }
                }

                // ZGF: BT-83, Zahlungsgrund, aus dem  Node <ram:PaymentReference>
                pl_xml_liste_nodes_soll = null;
                pl_xml_liste_nodes_soll = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes, "paymentreference", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_soll.Count;

                // Exactly one PaymentReference is required. BT-83 is filled only when still empty,
                // so the XPath value wins, while the descriptor's PaymentReference is overwritten
                // every time.
                if (ip_anzahl == 1) {
                    if (String.IsNullOrEmpty(p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information)) {
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information = pl_xml_liste_nodes_soll[0].InnerText;
                    }

                    // p_f_analysieren checked p_zugferd_descriptor for null before any pass, so
                    // this write relies on that earlier check.
                    p_zugferd_descriptor.PaymentReference = pl_xml_liste_nodes_soll[0].InnerText;
                }

                pl_return = true;
            }

            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pl_xml_liste_nodes);

            pl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
            pl_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
            pl_BG_21_DOCUMENT_LEVEL_CHARGES = null;
            pl_BG_23_VAT_BREAKDOWN = null;

            pl_xml_liste_nodes = null;
            pl_xml_liste_nodes_soll = null;

            pl_xml_node = null;

            return pl_return;
        }


        // ------------

        private bool pr_f_analyse_line_item(List<XmlNode> l_liste_xml_nodes, ref List<XmlNode> l_liste_xml_nodes_org) {

            // Turns each line item node into a cls_BG_25_INVOICE_LINE and fills it from the node's
            // parts. It then arranges the lines into a tree by parent line id and finally removes
            // every processed node from both the given list and the caller's list.
            cls_startwerte.p_v_default();

            // origin holds lines still waiting to be placed. The second list collects lines whose
            // parent was not yet placed in the current round.
            List<cls_BG_25_INVOICE_LINE> pl_liste_cls_BG_25_INVOICE_LINE_origin = null;
            List<cls_BG_25_INVOICE_LINE> pl_liste_cls_BG_25_INVOICE_LINE = null;

            cls_BG_25_INVOICE_LINE pl_BG_25_INVOICE_LINE = null;
            cls_BG_25_INVOICE_LINE pl_BG_25_INVOICE_LINE_founded = null;

            List<XmlNode> pl_xml_liste_nodes_01 = null;
            List<XmlNode> pl_xml_liste_nodes_02 = null;
            // Line nodes that produced a line object. Only these are removed at the end, so nodes
            // without children stay in the lists for the leftover report.
            List<XmlNode> pl_xml_nodes_move = null;

            XmlNode pl_xml_node_01 = null;

            string[] pl_textarray = null;
            string pl_dummy = null;
            int ip_anzahl = 0;

            bool pl_return = false;

            int il_fehler = 0;
            int il_anzahl_vorher = 0;
            int il_nummer = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                // Both lists are required; the second because processed nodes are removed from it
                // as well.
                if (l_liste_xml_nodes == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }

                il_fehler++;
                if (l_liste_xml_nodes_org == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {
                pl_liste_cls_BG_25_INVOICE_LINE_origin = null;
                pl_liste_cls_BG_25_INVOICE_LINE_origin = new List<cls_BG_25_INVOICE_LINE>();

                pl_xml_nodes_move = null;
                pl_xml_nodes_move = new List<XmlNode>();

                ip_anzahl = 0;
                ip_anzahl = l_liste_xml_nodes.Count;

                if (ip_anzahl > 0) {
                    foreach (XmlNode pl_xml_node_soll in l_liste_xml_nodes) {
                        pl_xml_liste_nodes_01 = null;
                        // Each line node's own nodes are listed. A line with none is skipped and
                        // never becomes a line object.
                        pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(pl_xml_node_soll);

                        ip_anzahl = 0;
                        ip_anzahl = pl_xml_liste_nodes_01.Count;

                        if (ip_anzahl == 0) {
                            continue;
                        }

                        pl_BG_25_INVOICE_LINE = null;
                        pl_BG_25_INVOICE_LINE = new cls_BG_25_INVOICE_LINE(p_rechnung_02);
                        // The line joins the waiting list before any field is read, so it is
                        // placed in the tree even if some parts below fail.
                        pl_liste_cls_BG_25_INVOICE_LINE_origin.Add(pl_BG_25_INVOICE_LINE);

                        pl_textarray = null;
                        // lineid and includednote are read from associateddocumentlinedocument in
                        // one call. The result array holds the line id first and the note second,
                        // and the list the call returns replaces the working list.
                        pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_xml_sub_nodes_einer_xml_node_auslesen_contains(
                            pl_xml_liste_nodes_01, "associateddocumentlinedocument", new string[] { "lineid", "includednote" }, new int[] { 126, 127 }, new int[] { 0, 0 }, out pl_textarray);

                        if (pl_textarray != null) {

                            // Index 0 is read only from a non-empty array and index 1 only when a
                            // second value exists, so a missing note leaves line_note unset.
                            if (pl_textarray.Length != 0) {
                                pl_BG_25_INVOICE_LINE.line_identifier.identifier = pl_textarray[0];
                            }

                            if (pl_textarray.Length > 1) {
                                // BT-127
                                pl_BG_25_INVOICE_LINE.line_note = pl_textarray[1];
                            }
                        }
                        
                        // Übergeordnete Position
                        pl_textarray = null;
                        // parentlineid is read in a separate call. A value here makes the line a
                        // child in the placement step below.
                        pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_xml_sub_nodes_einer_xml_node_auslesen_contains(
                            pl_xml_liste_nodes_01, "associateddocumentlinedocument", new string[] { "parentlineid" }, new int[] { 999 }, new int[] { 0 }, out pl_textarray);

                        if (pl_textarray != null) {
                            if (pl_textarray.Length != 0) {
                                pl_BG_25_INVOICE_LINE.zgf_parent_line_id = pl_textarray[0]; 
                            }
                        }

                        pl_xml_liste_nodes_02 = null;
                        pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(pl_xml_liste_nodes_01, "tradeproduct", "");

                        ip_anzahl = 0;
                        ip_anzahl = pl_xml_liste_nodes_02.Count;

                        // Product data needs exactly one tradeproduct node; zero or several leave
                        // the item information unread.
                        if (ip_anzahl == 1) {
                            pl_return = false;
                            pl_return = pl_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_f_analysieren(pl_xml_liste_nodes_02[0], 0);

                            if (pl_return) {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_01, pl_xml_liste_nodes_02[0]);
                            }
                        }

                        pl_xml_node_01 = null;
                        // Price details come from the trade agreement node. Delivery quantities
                        // and settlement amounts come from their own nodes. Each part is handled
                        // by its own method with index 0 and is removed from the working list on
                        // success.
                        pl_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "tradeagreement", false);

                        if (pl_xml_node_01 != null) {
                            pl_return = false;
                            pl_return = pl_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.p_f_analysieren(pl_xml_node_01, 0);

                            if (pl_return) {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_01, pl_xml_node_01);
                            }
                        }

                        // ----------------------
                        // TRADE DELIVERY
                        // ---------------------

                        pl_xml_node_01 = null;
                        pl_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "tradedelivery", false);

                        if (pl_xml_node_01 != null) {
                            pl_return = false;
                            pl_return = pr_f_analyse_trade_delivery(pl_BG_25_INVOICE_LINE, pl_xml_node_01, 0);

                            if (pl_return) {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_01, pl_xml_node_01);
                            }
                        }

                        pl_xml_node_01 = null;
                        pl_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "tradesettlement", false);

                        if (pl_xml_node_01 != null) {
                            pl_return = false;
                            pl_return = pr_f_analyse_trade_settlement(pl_BG_25_INVOICE_LINE, pl_xml_node_01, 0);

                            if (pl_return) {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_01, pl_xml_node_01);
                            }
                        }

                        // The node is recorded for removal whether or not the parts above
                        // succeeded.
                        pl_xml_nodes_move.Add(pl_xml_node_soll);
                    }
                }

                // ---------------------------
                // POSITIONEN IN DIE HIERARCHIE EINORDNEN
                // ---------------------------

                while (pl_liste_cls_BG_25_INVOICE_LINE_origin.Count > 0) {
                    il_anzahl_vorher = 0;
                    // Placement runs in rounds, and each round tries every waiting line once.
                    // Example: L1 without a parent, L3 with parent L2, L2 with parent L1. Round
                    // one puts L1 at the top level, defers L3 because L2 is not placed yet, and
                    // puts L2 under L1. Round two finds L2 and puts L3 under it at level 3.
                    il_anzahl_vorher = pl_liste_cls_BG_25_INVOICE_LINE_origin.Count;

                    pl_liste_cls_BG_25_INVOICE_LINE = null;
                    pl_liste_cls_BG_25_INVOICE_LINE = new List<cls_BG_25_INVOICE_LINE>();

                    il_nummer = 0;
                    while (il_nummer < il_anzahl_vorher) {
                        pl_BG_25_INVOICE_LINE = null;
                        pl_BG_25_INVOICE_LINE = pl_liste_cls_BG_25_INVOICE_LINE_origin[il_nummer];

                        pl_dummy = string.Empty;
                        pl_dummy = pl_BG_25_INVOICE_LINE.zgf_parent_line_id;

                        // A line without a parent id goes to the top level. Its index is its
                        // position among the top-level lines, starting at 1.
                        if (string.IsNullOrEmpty(pl_dummy)) {
                            pl_BG_25_INVOICE_LINE.bits_index = p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count + 1;
                            pl_BG_25_INVOICE_LINE.bits_parent_index = 0;
                            pl_BG_25_INVOICE_LINE.bits_ebene = 1;
                            p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Add(pl_BG_25_INVOICE_LINE);

                        } else {
                            pl_BG_25_INVOICE_LINE_founded = null;
                            // The parent is searched depth-first in the whole tree built so far.
                            // With duplicate line ids, the first line found wins.
                            pl_BG_25_INVOICE_LINE_founded = this.pr_f_BG_25_INVOICE_LINE_aus_BG_00_INVOICE_nach_lineid(p_BG_00_INVOICE, pl_dummy);
                            if (pl_BG_25_INVOICE_LINE_founded != null) {
                                // A child's level is one more than its parent's, and its index
                                // counts among the parent's children from 1. bits_parent_index
                                // holds the parent's own index, which is unique only among the
                                // parent's siblings. Example: the third child of the second
                                // top-level line gets index 3, parent index 2 and level 2.
                                pl_BG_25_INVOICE_LINE.bits_ebene = pl_BG_25_INVOICE_LINE_founded.bits_ebene + 1;

                                pl_BG_25_INVOICE_LINE.bits_index = pl_BG_25_INVOICE_LINE_founded.p_liste_BG_25_INVOICE_LINES.Count + 1;
                                pl_BG_25_INVOICE_LINE.bits_parent_index = pl_BG_25_INVOICE_LINE_founded.bits_index;

                                pl_BG_25_INVOICE_LINE_founded.p_liste_BG_25_INVOICE_LINES.Add(pl_BG_25_INVOICE_LINE);

                            } else {
                                cls_meldungen.p_v_erreicht();
                                // The parent is not in the tree yet, for example because it comes
                                // later in the document, so the line waits for the next round.
                                pl_liste_cls_BG_25_INVOICE_LINE.Add(pl_BG_25_INVOICE_LINE);
                            }
                        }

                        il_nummer++;
                    }

                    il_nummer = 0;
                    // A new empty list ends the outer loop unless the deferred lines replace it
                    // below.
                    pl_liste_cls_BG_25_INVOICE_LINE_origin = null;
                    pl_liste_cls_BG_25_INVOICE_LINE_origin = new List<cls_BG_25_INVOICE_LINE>();

                    // If no line was placed in this round, the remaining parents will never
                    // appear, for example because an id is missing or two lines name each other as
                    // parent. They are logged and all placed at the top level, which also
                    // guarantees that the loop ends.
                    if (pl_liste_cls_BG_25_INVOICE_LINE.Count == il_anzahl_vorher) {
                        cls_fehler_loggen.p_f_meldung_loggen("pr_f_analyse_line_item" + " - übergeordnete Position (parentlineid) wurde nicht gefunden", true);

                        foreach (cls_BG_25_INVOICE_LINE pl_BG_25_INVOICE_LINE_ohne_parent in pl_liste_cls_BG_25_INVOICE_LINE) {
                            // Each line gets the next top-level index, so these lines follow the
                            // ones placed before them.
                            pl_BG_25_INVOICE_LINE_ohne_parent.bits_index = p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count + 1;
                            pl_BG_25_INVOICE_LINE_ohne_parent.bits_parent_index = 0;
                            pl_BG_25_INVOICE_LINE_ohne_parent.bits_ebene = 1;
                            p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Add(pl_BG_25_INVOICE_LINE_ohne_parent);
                        }

                    } else if (pl_liste_cls_BG_25_INVOICE_LINE.Count > 0) {
                        cls_meldungen.p_v_erreicht();
                        // At least one line was placed, so the deferred ones get another round.
                        // Each round either shrinks the waiting list or ends the loop, so the loop
                        // always terminates.
                        pl_liste_cls_BG_25_INVOICE_LINE_origin = pl_liste_cls_BG_25_INVOICE_LINE;
                    }
                }

                ip_anzahl = 0;
                ip_anzahl = pl_xml_nodes_move.Count;

                // Removal happens only after all lines are built, so the foreach over
                // l_liste_xml_nodes above never sees its list change.
                if (ip_anzahl > 0) {
                    foreach (XmlNode pl_xml_node_soll in pl_xml_nodes_move) {
                        l_liste_xml_nodes.Remove(pl_xml_node_soll);
                        // This also removes the node from the supply chain method's child list,
                        // which keeps processed line items out of that method's leftover report.
                        l_liste_xml_nodes_org.Remove(pl_xml_node_soll);
                    }
                }

                // True after the pass, however the individual parts fared.
                pl_return = true;
            }

            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);

            pl_liste_cls_BG_25_INVOICE_LINE_origin = null;
            pl_liste_cls_BG_25_INVOICE_LINE = null;

            pl_BG_25_INVOICE_LINE = null;
            pl_BG_25_INVOICE_LINE_founded = null;

            pl_xml_liste_nodes_01 = null;
            pl_xml_liste_nodes_02 = null;
            pl_xml_nodes_move = null;

            pl_xml_node_01 = null;

            pl_textarray = null;

            return pl_return;
        }


        // ------------

        private bool pr_f_analyse_trade_delivery(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, XmlNode l_xml_node, int l_index) {

            // Reads the line quantity and unit code from the delivery node, trying
            // invoicedquantity, then quantity, then billedquantity. The first name found decides,
            // and the later ones are not examined.
            cls_startwerte.p_v_default();

            List<XmlNode> pl_xml_liste_nodes_01 = null;

            XmlNode pl_xml_node_01 = null;

            bool pl_return = false;

            int il_fehler = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                if (l_xml_node == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                pl_xml_liste_nodes_01 = null;
                pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                pl_xml_node_01 = null;
                pl_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "invoicedquantity", false);

                if (pl_xml_node_01 != null) {

                    // Quantity is filled only when still empty, so a value already on the line is
                    // kept.
                    if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity)) {
                        cls_meldungen.p_v_erreicht();
                        l_BG_25_INVOICE_LINE.quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "invoicedquantity", false);
                        cls_code_spez.p_v_listen_eintrag(129, l_index, "quantity", l_BG_25_INVOICE_LINE.quantity, "invoicedquantity", true);
                    }

                    if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code)) {
                        cls_meldungen.p_v_erreicht();
                        l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(pl_xml_node_01);
                        // Double quotes are stripped from the unit code read from the node.
                        l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code.Replace("\"", String.Empty);
                        cls_code_spez.p_v_listen_eintrag(130, l_index, "quantity_unit_of_measure_code", l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code, "unitcode", true);
                    }

                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_25_INVOICE_LINE.quantity, pl_xml_liste_nodes_01, pl_xml_node_01);

                } else {
                    pl_xml_node_01 = null;
                    // The generic quantity search runs only when invoicedquantity is absent.
                    // Unlike the other two branches, it overwrites quantity and unit code
                    // unconditionally.
                    pl_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "quantity", false);

                    if (pl_xml_node_01 != null) {
                        l_BG_25_INVOICE_LINE.quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "quantity", false);
                        cls_code_spez.p_v_listen_eintrag(129, l_index, "quantity", l_BG_25_INVOICE_LINE.quantity, "quantity", false);

                        l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(pl_xml_node_01);
                        l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code.Replace("\"", String.Empty);
                        cls_code_spez.p_v_listen_eintrag(130, l_index, "quantity_unit_of_measure_code", l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code, "unitcode", false);

                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_25_INVOICE_LINE.quantity, pl_xml_liste_nodes_01, pl_xml_node_01);

                    } else {
                        pl_xml_node_01 = null;
                        // Last fallback, with the same fill-only-if-empty rule as the first
                        // branch.
                        pl_xml_node_01 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "billedquantity", false);

                        if (pl_xml_node_01 != null) {
                            if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity)) {
                                cls_meldungen.p_v_erreicht();
                                l_BG_25_INVOICE_LINE.quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "billedquantity", false);
                                cls_code_spez.p_v_listen_eintrag(129, l_index, "quantity", l_BG_25_INVOICE_LINE.quantity, "billedquantity", true);
                            }

                            if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code)) {
                                cls_meldungen.p_v_erreicht();
                                l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(pl_xml_node_01);
                                l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code.Replace("\"", String.Empty);
                                cls_code_spez.p_v_listen_eintrag(130, l_index, "quantity_unit_of_measure_code", l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code, "unitcode", true);
                            }

                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_25_INVOICE_LINE.quantity, pl_xml_liste_nodes_01, pl_xml_node_01);
                        }
                    }
                }

                // True whenever the node was not null, even if no quantity was found.
                pl_return = true;
            }

            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pl_xml_liste_nodes_01);

            pl_xml_liste_nodes_01 = null;
            pl_xml_node_01 = null;

            return pl_return;
        }


        // ------------

        private bool pr_f_analyse_trade_settlement(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, XmlNode l_xml_node, int l_index) {

            // Reads line-level settlement data: net amount, VAT information, line allowances and
            // charges, the line period and the buyer accounting reference.
            cls_startwerte.p_v_default();

            cls_BG_27_INVOICE_LINE_ALLOWANCE pl_BG_27_INVOICE_LINE_ALLOWANCE = null;
            cls_BG_28_INVOICE_LINE_CHARGE pl_BG_28_INVOICE_LINE_CHARGE = null;

            List<XmlNode> pl_xml_liste_nodes_01 = null;
            List<XmlNode> pl_xml_liste_nodes_02 = null;
            List<XmlNode> pl_xml_liste_nodes_03 = null;

            XmlNode pl_xml_node = null;
            XmlNode pl_xml_node_second = null;

            int ip_anzahl = 0;

            bool pl_return = false;

            int il_fehler = 0;
            int il_anzahl_allowance = 0;
            int il_anzahl_charge = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                if (l_xml_node == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                pl_xml_liste_nodes_01 = null;
                pl_xml_liste_nodes_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // The net amount comes from lineextensionamount. linemonetarysummation is used
                // only when the first lookup gives nothing.
                if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_net_amount)) {
                    l_BG_25_INVOICE_LINE.line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "lineextensionamount", true);
                    cls_code_spez.p_v_listen_eintrag(131, l_index, "line_net_amount", l_BG_25_INVOICE_LINE.line_net_amount, "lineextensionamount", true);
                }

                if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_net_amount)) {
                    l_BG_25_INVOICE_LINE.line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "linemonetarysummation", true);
                    cls_code_spez.p_v_listen_eintrag(131, l_index, "line_net_amount", l_BG_25_INVOICE_LINE.line_net_amount, "linemonetarysummation", false);
                }

                // BG-30 INVOICE LINE VAT INFORMATION
                pl_xml_node = null;
                // BG-30 VAT data comes from the first tradetax node, analysed with the caller's
                // index.
                pl_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref pl_xml_liste_nodes_01, "tradetax", false);

                if (pl_xml_node != null) {
                    pl_return = false;
                    pl_return = l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.p_f_analysieren(pl_xml_node, l_index);

                    if (pl_return) {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_01, pl_xml_node);
                    }
                }

                // BG-27/28 INVOICE LINE ALLOWANCE/CHARGE
                pl_xml_liste_nodes_02 = null;
                // Each allowance/charge node is classified by an indicator element found at any
                // depth below it: false gives a BG-27 allowance and true a BG-28 charge. Nodes
                // without an indicator, or with other text, are skipped.
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "allowancecharge", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                if (ip_anzahl > 0) {
                    il_anzahl_allowance = 0;
                    il_anzahl_charge = 0;

                    foreach (XmlNode pl_xml_node_soll in pl_xml_liste_nodes_02) {
                        pl_xml_node_second = null;
                        pl_xml_node_second = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(pl_xml_node_soll, "indicator");

                        if (pl_xml_node_second != null) {
                            if (pl_xml_node_second.InnerText == "false") {
                                il_anzahl_allowance++;

                                pl_BG_27_INVOICE_LINE_ALLOWANCE = null;
                                pl_BG_27_INVOICE_LINE_ALLOWANCE = new cls_BG_27_INVOICE_LINE_ALLOWANCE(p_rechnung_02, l_BG_25_INVOICE_LINE);

                                pl_return = false;
                                // Each allowance or charge is linked to its line through the
                                // constructor and added only when its own analysis succeeds.
                                pl_return = pl_BG_27_INVOICE_LINE_ALLOWANCE.p_f_analysieren(pl_xml_node_soll, 0);

                                if (pl_return) {
                                    l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Add(pl_BG_27_INVOICE_LINE_ALLOWANCE);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_01, pl_xml_node_soll);
                                }

                            } else if (pl_xml_node_second.InnerText == "true") {
                                il_anzahl_charge++;

                                pl_BG_28_INVOICE_LINE_CHARGE = null;
                                pl_BG_28_INVOICE_LINE_CHARGE = new cls_BG_28_INVOICE_LINE_CHARGE(p_rechnung_02, l_BG_25_INVOICE_LINE);

                                pl_return = false;
                                pl_return = pl_BG_28_INVOICE_LINE_CHARGE.p_f_analysieren(pl_xml_node_soll, 0);

                                if (pl_return) {
                                    l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE.Add(pl_BG_28_INVOICE_LINE_CHARGE);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_01, pl_xml_node_soll);
                                }
                            }
                        }
                    }
                }

                // BG-26 INVOICE LINE PERIOD
                pl_xml_liste_nodes_02 = null;
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "billingspecifiedperiod", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                if (ip_anzahl > 0) {
                    // Every period node found is analysed into the same BG_26 object.
                    foreach (XmlNode pl_xml_node_soll in pl_xml_liste_nodes_02) {
                        pl_return = false;
                        pl_return = l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.p_f_analysieren(pl_xml_node_soll, 0, 0);

                        if (pl_return) {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(pl_return, pl_xml_liste_nodes_01, pl_xml_node_soll);
                        }
                    }
                }

                pl_xml_liste_nodes_02 = null;
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "specifiedtradeallowancecharge", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                if (ip_anzahl > 0) {
                    foreach (XmlNode pl_xml_node_soll in pl_xml_liste_nodes_02) {
                        pl_xml_liste_nodes_03 = null;
                        pl_xml_liste_nodes_03 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(pl_xml_node_soll);

                        pl_return = false;

                        if (pl_return) {
                            cls_meldungen.p_v_erreicht();
                        }
                    }
                }

                pl_xml_liste_nodes_02 = null;
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "additionalreferenceddocument", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                if (ip_anzahl > 0) {
                    foreach (XmlNode pl_xml_node_soll in pl_xml_liste_nodes_02) {
                        pl_xml_liste_nodes_03 = null;
                        pl_xml_liste_nodes_03 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(pl_xml_node_soll);

                        pl_return = false;
                    }
                }

                pl_xml_liste_nodes_02 = null;
                pl_xml_liste_nodes_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(pl_xml_liste_nodes_01, "receivablespecifiedtradeaccountingaccount", "");

                ip_anzahl = 0;
                ip_anzahl = pl_xml_liste_nodes_02.Count;

                if (ip_anzahl > 0) {
                    foreach (XmlNode pl_xml_node_soll in pl_xml_liste_nodes_02) {
                        pl_xml_liste_nodes_03 = null;
                        pl_xml_liste_nodes_03 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(pl_xml_node_soll);

                        // ZGF BT-133 Buyer Accounting Bookingcode Buchungsschlüssel
                        if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.buyer_accounting_reference)) {
                            // BT-133: the first accounting account with an id fills the buyer
                            // accounting reference; later accounts do not overwrite it.
                            l_BG_25_INVOICE_LINE.buyer_accounting_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref pl_xml_liste_nodes_03, "id", true);
                            cls_code_spez.p_v_listen_eintrag(133, 1, "buyer_accounting_reference", l_BG_25_INVOICE_LINE.buyer_accounting_reference, "id", false);
                        }

                        pl_return = false;

                        if (pl_return) {
                            cls_meldungen.p_v_erreicht();
                        }
                    }
                }

                // True whenever the node was not null; failures in individual parts do not change
                // it.
                pl_return = true;
            }

            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pl_xml_liste_nodes_01);

            pl_BG_27_INVOICE_LINE_ALLOWANCE = null;
            pl_BG_28_INVOICE_LINE_CHARGE = null;

            pl_xml_liste_nodes_01 = null;
            pl_xml_liste_nodes_02 = null;
            pl_xml_liste_nodes_03 = null;

            pl_xml_node = null;
            pl_xml_node_second = null;

            return pl_return;
        }


        // ------------

        private bool pr_f_analyse_payment_terms(XmlNode l_xml_node) {

            cls_startwerte.p_v_default();

            List<XmlNode> pl_xml_liste_nodes = null;

            bool pl_return = false;

            int il_fehler = 0;

            byte ip_schleife = 0;
            byte ip_endekennung = 0;

            pl_return = false;

            ip_schleife = 1;
            ip_endekennung = 1;

            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                il_fehler++;
                if (l_xml_node == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", il_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) {
                    break;
                }
            }

            ip_endekennung = 0;

            if (cls_statics.p_eigenschaften.p_stop) {
                ip_schleife = 0;
            }

            // ------------------------------
            // NODES IN LISTE AUSLESEN v1.0.0
            // ------------------------------

            ip_endekennung = 1;
            for (; ip_endekennung == ip_schleife; ip_endekennung++) {

                pl_xml_liste_nodes = null;
                pl_xml_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                cls_statics.p_eigenschaften.p_dummy = "TODO";

                pl_return = true;
            }

            ip_endekennung = 0;


            // -------------------------------------------
            // AUFRÄUMEN, NICHT BEARBEITETE PROTOKOLLIEREN
            // -------------------------------------------

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(pl_xml_liste_nodes);

            pl_xml_liste_nodes = null;

            return pl_return;
        }


        // ------------

        private cls_BG_25_INVOICE_LINE pr_f_BG_25_INVOICE_LINE_aus_BG_00_INVOICE_nach_lineid(cls_BG_00_INVOICE l_BG_00_INVOICE, string l_lineid) {

            // Searches the line tree built so far for a line id. It takes each top-level line in
            // list order and searches its subtree before moving to the next. The first match is
            // returned, and null when there is none.
            cls_BG_25_INVOICE_LINE pl_cls_BG_25_INVOICE_LINE = null;
            foreach (cls_BG_25_INVOICE_LINE pl_cls_BG_25_INVOICE_LINE_Soll in l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES) {
                pl_cls_BG_25_INVOICE_LINE = null;
                pl_cls_BG_25_INVOICE_LINE = this.pr_f_BG_25_INVOICE_LINE_aus_BG_00_INVOICE_nach_lineid_rekursis(pl_cls_BG_25_INVOICE_LINE_Soll, l_lineid);
                if (pl_cls_BG_25_INVOICE_LINE != null) {
                    return pl_cls_BG_25_INVOICE_LINE;
                }
            }

            return null;
        }


        // ------------

        private cls_BG_25_INVOICE_LINE pr_f_BG_25_INVOICE_LINE_aus_BG_00_INVOICE_nach_lineid_rekursis(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, string l_lineid) {

            cls_BG_25_INVOICE_LINE pl_cls_BG_25_INVOICE_LINE = null;
            // A line matches when its identifier equals the id exactly. Otherwise its children are
            // searched in order, depth first.
            if (l_BG_25_INVOICE_LINE.line_identifier.identifier == l_lineid) {
                return l_BG_25_INVOICE_LINE;

            } else {
                foreach (cls_BG_25_INVOICE_LINE pl_cls_BG_25_INVOICE_LINE_Soll in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES) {
                    pl_cls_BG_25_INVOICE_LINE = null;
                    pl_cls_BG_25_INVOICE_LINE = this.pr_f_BG_25_INVOICE_LINE_aus_BG_00_INVOICE_nach_lineid_rekursis(pl_cls_BG_25_INVOICE_LINE_Soll, l_lineid);
                    if (pl_cls_BG_25_INVOICE_LINE != null) {
                        return pl_cls_BG_25_INVOICE_LINE;
                    }
                }

                // No match in this subtree, so the caller continues with the next sibling.
                return null;
            }
        }
    }
}

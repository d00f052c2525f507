/*
 * Reads an electronic invoice or credit note in UBL form (cac and cbc prefixes) from an XML file
 * into an invoice object tree. p_f_initialisieren binds a cls_rechnung and creates a fresh
 * cls_BG_00_INVOICE for it; p_f_analysieren then fills that tree in three once-through stages. The
 * first stage checks inputs. The second schema-checks, reloads p_xml_document from the file,
 * builds a namespace manager and copies header fields, parties, payment data, allowances and
 * charges, totals and the VAT breakdown by XPath through a cls_xml_analyse_neu helper. The third
 * hands the invoice element's children to p_rechnung_02 for the lines. Failures are signalled
 * through the shared cls_statics.p_eigenschaften.p_stop flag, which is tested after each step to
 * leave a stage early and to skip the stages after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ns_bits_controls;


namespace pelronor
{
    // https://github.com/itplr-kosit/validator/releases
    // https://itplr-kosit.github.io/tutorials/eRechnung/tutorial-xrechnung

    // https://www.ibm.com/docs/de/sdk-java-technology/8?topic=psqlfi-creating-lookups-pair-schema-documents-xmlpackageschemamap
    // https://www.cloudconvert.com/xsl-to-xml

    internal class cls_xrechnung
    {
        /// <summary>
        /// The invoice this reader works for; only p_f_initialisieren assigns it. p_f_analysieren
        /// resets its credit-note and reverse-charge flags, passes it to the constructor of every
        /// group object it creates (notes, references, attachments, allowances, charges, credit
        /// transfers, VAT breakdown, tax subtotals) and finally hands it the invoice-line nodes. It
        /// must therefore be non-null before p_f_analysieren reaches its second stage.
        /// </summary>
        internal cls_rechnung p_rechnung_02
        {
            get; set;
        } = null;

        /// <summary>
        /// Result tree that p_f_analysieren fills. p_f_initialisieren replaces it with a new
        /// object, so any earlier results are dropped there. p_f_analysieren only sets fields and
        /// appends to the tree's lists and never empties them, so a second analysis without
        /// re-initialising appends that document's notes, attachments, allowances, charges and
        /// breakdowns after the first one's.
        /// </summary>
        internal cls_BG_00_INVOICE p_BG_00_INVOICE
        {
            get; set;
        } = null;

        /// <summary>
        /// Document the analysis works on. It must be assigned before p_f_analysieren, because a
        /// null value fails the first check. The schema check and the element test before loading
        /// see its content at entry. It is then reloaded from the file passed to p_f_analysieren,
        /// so every XPath query of the header stage runs on the tree read from disk.
        /// </summary>
        internal XmlDocument p_xml_document
        {
            get; set;
        } = null;

        /// <summary>
        /// Only tested for null at the start of p_f_analysieren; no other code in this class reads
        /// it, but the analysis refuses to start without it.
        /// </summary>
        internal s2industries.ZUGFeRD.InvoiceDescriptor p_zugferd_descriptor
        {
            get; set;
        } = null;

        /// <summary>
        /// Set false by p_f_initialisieren and true as soon as p_f_analysieren has passed its input
        /// checks, before the schema check. A true value therefore only means an analysis was
        /// attempted; whether it succeeded is told by the return value of p_f_analysieren.
        /// </summary>
        internal bool p_wurde_analysiert
        {
            get; set;
        } = false;

        /// <summary>
        /// Leaves every property at its initialiser value (all null, flag false);
        /// p_f_initialisieren has to be called before p_f_analysieren can do anything useful.
        /// </summary>
        internal cls_xrechnung() 
        {
        }

        /// <summary>
        /// Binds the reader to the given invoice, builds a new empty result tree for it and clears
        /// the analysed flag. The guard condition is constant, so the block runs on every call and
        /// the method returns true whenever it completes. The argument is not checked here; a null
        /// invoice is stored as it is and only surfaces once p_f_analysieren uses p_rechnung_02.
        /// </summary>
        internal bool p_f_initialisieren(cls_rechnung l_rechnung_02)
        {
            cls_startwerte.p_v_default();

            var erg = false;

            if (true == true)
            {
                p_rechnung_02 = null;
                {
                    // The invoice has to be stored before the tree is built on the next lines, so
                    // the new tree receives the same invoice object that the later parsing steps
                    // pass to every group they create.
                    p_rechnung_02 = l_rechnung_02;
                }

                p_BG_00_INVOICE = null;
                {
                    // A fresh tree on each call means the lists and fields filled by an earlier
                    // p_f_analysieren are gone after re-initialising; keeping the old object would
                    // make the next analysis append to its lists.
                    p_BG_00_INVOICE = new cls_BG_00_INVOICE(p_rechnung_02);
                }

                // Cleared here so that the flag describes only analyses run after this
                // initialisation.
                p_wurde_analysiert = false;
                erg = true;
            }

            return erg;
        }

        /// <summary>
        /// Parses the file l_xml_datei into p_BG_00_INVOICE and returns true only when all three
        /// stages (input checks, header parsing, invoice lines) run to their last statement. Any
        /// failed step sets the shared stop flag and leaves the current stage with break; ib is
        /// then set to 0 so the later stages do not run at all. Missing optional blocks inside the
        /// header stage only write log entries and do not change the result. p_f_initialisieren
        /// must have been called first, and p_xml_document and p_zugferd_descriptor must be set.
        /// </summary>
        internal bool p_f_analysieren(string l_xml_datei)
        {
            cls_startwerte.p_v_default();

            cls_BG_01_INVOICE_NOTE BG_01 = null;
            cls_BG_03_PRECEDING_INVOICE_REFERENCE BG_03 = null;
            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES BG_20 = null;
            cls_BG_21_DOCUMENT_LEVEL_CHARGES BG_21 = null;
            cls_BG_23_VAT_BREAKDOWN BG_23 = null;
            cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS BG_24 = null;
            cls_BG_99_IDENTIFIER BG_99_IDENTIFIER = null;
            cls_BG_99_TAX_SUB_TOTAL BG_99_TAX_SUB_TOTAL = null;
            // Helper that holds the document and namespace manager; it is created only after both
            // exist and then answers every p_f_analyse* query in the header stage.
            cls_xml_analyse_neu xml_analyse = null;

            System.IO.Stream z = null;

            XmlNamespaceManager XmlNamespaceManagerXX = null;
            XmlNodeList xml_node_list = null;
            XmlNodeList xml_node_listYY = null;

            // Node lists shared between the stages. xml_node_list_YY in particular carries the
            // invoice or credit note element found in the second stage into the invoice-line
            // stage, so the variable has to outlive the loop it is set in.
            List<XmlNode> xml_node_list_alle = null;
            List<XmlNode> xml_node_list_XX = null;
            List<XmlNode> xml_node_list_YY = null;
            List<XmlNode> xml_node_list_identifier = null;
            List<XmlNode> xml_node_list_invoice = null;

            XmlNode xml_node = null;
            XmlNode xml_node_node = null;

            XmlNode xml_node_reference = null;

            string invoice = null;
            string l_name = null;
            string attachment_content = null;
            string attachment_inner_xml = null;

            string document_reference = null;
            string supporting_document_reference = null;
            string supporting_document_description = null;
            string external_document_location = null;
            string attached_document = null;
            string attached_document_mime_code = null;
            string attached_document_filename = null;

            // Collects one line per attachment whose embedded content could not be decoded; it is
            // shown once, in a single message, after all attachments are processed.
            string l_txt_invalid_xml = null;

            // Node count reused across stages. After the root-element search it holds the number
            // of invoice or credit note elements found, and the invoice-line stage reads that
            // value again, so nothing between the two may overwrite it.
            int l_count_nodes = 0;

            bool erg = false;
            bool l_ok2 = false;
            bool l_ok3 = false;
            // Numbers try-blocks independently of the step counter; each catch passes the current
            // value, so the report shows which try-block raised. Example: 1 for loading the file,
            // 2 for the namespace manager, 3 for the root search, 4 for the header parse, and 5, 6
            // and so on for each Base64 decoding attempt.
            int count_try = 0;
            int count_schritte = 0;

            byte ib = 0;
            byte ia = 0;

            BG_01 = null;
            BG_03 = null;
            BG_20 = null;
            BG_21 = null;
            BG_23 = null;
            BG_24 = null;
            BG_99_IDENTIFIER = null;
            BG_99_TAX_SUB_TOTAL = null;
            xml_analyse = null;
            z = null;

            XmlNamespaceManagerXX = null;
            xml_node_list = null;
            xml_node_listYY = null;

            xml_node_list_alle = null;
            xml_node_list_XX = null;
            xml_node_list_YY = null;
            xml_node_list_identifier = null;
            xml_node_list_invoice = null;

            xml_node = null;
            xml_node_node = null;

            xml_node_reference = null;

            invoice = null;
            l_name = null;
            attachment_content = null;
            attachment_inner_xml = null;

            document_reference = null;
            supporting_document_reference = null;
            supporting_document_description = null;
            external_document_location = null;
            attached_document = null;
            attached_document_mime_code = null;
            attached_document_filename = null;
            l_txt_invalid_xml = null;

            l_count_nodes = 0;

            erg = false;
            l_ok2 = false;
            l_ok3 = false;
            count_try = 0;
            count_schritte = 0;
            ia = 0;
            // ia and ib drive the stage loops: for (ia = 1; ia == ib; ia++) runs its body once
            // while ib is 1, because after one pass ia becomes 2 and the test fails, and not at
            // all once ib is 0. A break inside the body thus acts as an early exit from the stage.
            ib = 1;

            erg = false;

            // First stage: input checks. Each check that fails reports its step number and sets
            // the stop flag, and the following test ends the stage at the first failure, so later
            // checks are not reached.
            for (ia = 1; ia == ib; ia++)
            {
                // The step counter is incremented before each check and passed as text to
                // cls_stop.p_f_err, so the reported number names the failed check. Example:
                // document set but p_zugferd_descriptor null gives step 1 for the document check
                // and step 2 for the descriptor check, so the report carries "2". The counter
                // keeps rising across all three stages.
                count_schritte++;

                if (true == true)
                {
                    if (p_xml_document == null)
                    {
                        // The return value of cls_stop.p_f_err becomes the global stop flag, and
                        // the test on the next line decides from it whether to leave the stage. A
                        // flag that is already true when the test runs ends the stage as well,
                        // even if every input is present.
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    count_schritte++;

                    if (p_zugferd_descriptor == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    count_schritte++;

                    // The file name is only tested for null or empty; whether the file exists or
                    // can be read first shows up when it is opened in the second stage.
                    if (string.IsNullOrEmpty(l_xml_datei) == true)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
            }

            // ia is reset before the next stage loop; the loop header sets it to 1 again, and only
            // ib decides whether the body runs.
            ia = 0;

            // A failed input check sets ib to 0, so the header loop's test 1 == 0 is false, the
            // header stage is skipped entirely and erg stays false.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                ib = 0;
            }

            // Second stage: schema check, reloading, namespace setup, root search and the header
            // parse. Each step ends with the same pattern of incrementing the step counter,
            // reporting a failure and breaking out when the stop flag is set.
            for (ia = 1; ia == ib; ia++)
            {
                // Set before any parsing, so the flag is also true when the schema check or a
                // later step fails.
                p_wurde_analysiert = true;

                l_ok3 = false;

                // The schema check receives the document as it is at entry together with the file
                // name; a false result is a failed step and ends the stage before the file is
                // loaded.
                l_ok3 = cls_xml_pruefung.p_f_xml_schema_pruefung_ubl(p_xml_document, l_xml_datei);

                count_schritte++;

                if (l_ok3 == false)
                {
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                xml_node_list_alle = null;

                xml_node_list_alle = new System.Collections.Generic.List<XmlNode>();

                {
                    if (p_xml_document.ChildNodes.Count == 1)
                    {
                        {
                            cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(xml_node_list_alle, p_xml_document.ChildNodes[0]);
                        }
                    }
                    else if (p_xml_document.ChildNodes.Count == 2)
                    {
                        {
                            cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(xml_node_list_alle, p_xml_document.ChildNodes[1]);
                        }
                    }
                }

                xml_node_list_XX = null;

                xml_node_list_XX = new System.Collections.Generic.List<XmlNode>();

                l_count_nodes = 0;

                // The document's own children are counted here, not the root's: the XML
                // declaration, comments and whitespace nodes count here and are filtered out
                // below.
                l_count_nodes = p_xml_document.ChildNodes.Count;

                if (l_count_nodes > 0)
                {
                    // Only element-type children are collected, so normally just the root element
                    // remains. Example: a document with an XML declaration and one root element
                    // has two children, and the list ends up with one entry.
                    foreach (XmlNode element in p_xml_document.ChildNodes)
                    {
                        if (element.NodeType != XmlNodeType.Element)
                        {
                            continue;
                        }

                        xml_node_list_XX.Add(element);
                    }
                }

                l_count_nodes = 0;

                l_count_nodes = xml_node_list_XX.Count;

                count_schritte++;

                // No element child means no root element, which counts as a failed step and ends
                // the stage.
                if (l_count_nodes == 0)
                {
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                xml_node_list_YY = null;

                xml_node_list_YY = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(xml_node_list_XX, "invoice", "");

                l_count_nodes = 0;

                l_count_nodes = xml_node_list_YY.Count;

                if (l_count_nodes == 0)
                {
                    {
                        xml_node_list_YY = null;

                        xml_node_list_YY = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(xml_node_list_XX, "creditnote", "");

                        l_count_nodes = 0;

                        l_count_nodes = xml_node_list_YY.Count;
                    }
                }

                count_schritte++;

                // Neither an invoice nor a credit note element was found among the root
                // candidates, so the step fails.
                if (l_count_nodes == 0)
                {
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                try
                {
                    count_try++;

                    l_ok2 = false;

                    z = null;

                    // The file is opened read-only, and the using block disposes the stream after
                    // Load even when Load throws. Load replaces the whole content of
                    // p_xml_document with the file's, so the namespace manager, the root search
                    // and all header queries below work on the tree from disk. A missing file,
                    // missing access rights or malformed XML raise here and are passed to
                    // cls_try.p_f_err.
                    z = new System.IO.FileStream(l_xml_datei, System.IO.FileMode.Open, System.IO.FileAccess.Read);

                    using (z)
                    {
                        p_xml_document.Load(z);
                    }

                    l_ok2 = true;
                }
                catch (Exception ex) 
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", count_try));
                }

                count_schritte++;

                // l_ok2 only becomes true when Load returned, so an exception is reported twice:
                // once by the catch with the try number and once here as a failed step.
                if (l_ok2 == false)
                {
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                try
                {
                    count_try++;

                    l_ok2 = false;

                    XmlNamespaceManagerXX = null;

                    // The manager uses the loaded document's name table; SelectNodes needs it to
                    // resolve the cac: and cbc: prefixes in every query below.
                    XmlNamespaceManagerXX = new XmlNamespaceManager(p_xml_document.DocumentElement.OwnerDocument.NameTable);

                    // Only declarations on the root element are copied. Example: xmlns:cbc="..."
                    // on the root registers prefix cbc. All queries below use cac and cbc, so both
                    // must be declared on the root under exactly these names; a prefix the manager
                    // does not know makes SelectNodes throw an XPathException, which the header
                    // try-block catches, so the rest of the header parse is skipped.
                    foreach (XmlAttribute element in p_xml_document.DocumentElement.Attributes)
                    {
                        if (element.Prefix == "xmlns")
                        {
                            XmlNamespaceManagerXX.AddNamespace(element.LocalName, element.Value);
                        }
                        else if (element.Name == "xmlns")
                        {
                            // The default namespace declaration (plain xmlns) is registered under
                            // the empty prefix.
                            XmlNamespaceManagerXX.AddNamespace(string.Empty, element.Value);
                        }
                    }

                    l_ok2 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", count_try));
                }

                count_schritte++;

                if (l_ok2 == false)
                {
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                xml_analyse = null;
                {
                    // Created after the manager is complete, because every p_f_analyse* call below
                    // resolves its prefixes through the manager given here.
                    xml_analyse = new cls_xml_analyse_neu(p_xml_document, XmlNamespaceManagerXX);
                }

                // Both flags are reset before the root search so that a value left on the invoice
                // by an earlier analysis does not survive. The credit-note flag may be set again
                // below; the reverse-charge flag is not set anywhere else in this method.
                p_rechnung_02.p_ist_credit_note = false;
                p_rechnung_02.p_ist_reverse_charge = false;

                try
                {
                    count_try++;

                    l_ok2 = false;

                    xml_node = null;

                    // Picks the first document child whose lower-cased qualified name ends with
                    // "invoice" or "creditnote". Example: "Invoice" becomes "invoice" and matches;
                    // "ubl:CreditNote" becomes "ubl:creditnote", matches and marks the invoice as
                    // a credit note. The XML declaration ("xml") or a comment ("#comment") match
                    // neither and are passed over.
                    foreach (XmlNode element in p_xml_document.ChildNodes)
                    {
                        invoice = string.Empty;

                        invoice = element.Name;

                        l_name = string.Empty;

                        l_name = invoice.ToLower();

                        if (l_name.EndsWith("invoice") == true)
                        {
                            xml_node = element;

                            break;
                        }
                        else if (l_name.EndsWith("creditnote") == true)
                        {
                            xml_node = element;

                            p_rechnung_02.p_ist_credit_note = true;

                            break;
                        }
                    }

                    l_ok2 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", count_try));
                }

                count_schritte++;

                if (l_ok2 == false)
                {
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // If no root element was found, it is only logged and the stage is left without
                // setting the stop flag. ib then stays 1 and the invoice-line stage still runs,
                // using the element list found before loading.
                if (xml_node == null)
                {
                    cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "Invoice" + "' wurde nicht gefunden", true);
                }
                if (xml_node == null)
                {
                    break;
                }

                // https://www.xrechnung-generator.de/#/

                try
                {
                    // The whole header parse is one try-block. An exception at any point, for
                    // example an unknown prefix in a query, skips all remaining fields and groups;
                    // l_ok2 then stays false, the step fails and the invoice-line stage is
                    // skipped.
                    count_try++;

                    l_ok2 = false;

                    // eine Leerzeile in der Nachricht darf keinerlei Zeichen wie z.B. Leer- und Tabulatorzeichen enthalten

                    // if BT-1 invoice_number.identifier 
                    // nodes_parent("//cbc:ID")
                    // datentype: identifier
                    // regel: 1 = je Rechnung genau einmal (Pflicht)
                    // default: CII = ExchangedDocument - ID //rsm:ExchangedDocument - ram:ID
                    {
                        // Header fields read with p_f_analyse_parent get the root element found
                        // above as their context node; the XPath strings are passed exactly as
                        // written.
                        p_BG_00_INVOICE.invoice_number.identifier = xml_analyse.p_f_analyse_parent("//cbc:ID", xml_node, false);
                    }

                    // if BT-2 invoice_issue_date
                    // nodes_parent("//cbc:IssueDate")
                    // datentype: date
                    // regel: 1
                    // default: CII = ExchangedDocument - IssueDateTime - DateTimeString //rsm:ExchangedDocument - ram:IssueDateTime - //udt:DateTimeString
                    {
                        p_BG_00_INVOICE.invoice_issue_date = xml_analyse.p_f_analyse_parent("//cbc:IssueDate", xml_node, false);
                    }

                    // The type code sits in a differently named element for invoices and for
                    // credit notes. The flag set during the root search selects which one is read,
                    // and both land in the same field.
                    if (p_rechnung_02.p_ist_credit_note == false)
                    {
                        // if BT-3 invoice_type_code
                        // nodes_parent("//cbc:InvoiceTypeCode")
                        // datentype: code
                        // regel: 1 
                        // default: CII = ExchangedDocument - TypeCode //rsm:ExchangedDocument - ram:TypeCode
                        {
                            p_BG_00_INVOICE.invoice_type_code = xml_analyse.p_f_analyse_parent("//cbc:InvoiceTypeCode", xml_node, false);
                        }
                    }
                    else
                    {
                        {
                            p_BG_00_INVOICE.invoice_type_code = xml_analyse.p_f_analyse_parent("//cbc:CreditNoteTypeCode", xml_node, false);
                        }
                    }

                    // if BT-5 invoice_currency_code
                    // nodes_parent("//cbc:DocumentCurrencyCode")
                    // datentype: code
                    // regel: 1
                    // default: CII = ApplicableHeaderTradeSettlement - InvoiceCurrencyCode //rsm:ApplicableHeaderTradeSettlement - ram:InvoiceCurrencyCode
                    {
                        p_BG_00_INVOICE.invoice_currency_code = xml_analyse.p_f_analyse_parent("//cbc:DocumentCurrencyCode", xml_node, false);
                    }

                    // if BT-6 vat_accounting_currency_code
                    // nodes_parent("//cbc:TaxCurrencyCode")
                    // datentype: code
                    // regel: 0..1 
                    // default: CII = ApplicableHeaderTradeSettlement - TaxCurrencyCode //rsm:ApplicableHeaderTradeSettlement - ram:TaxCurrencyCode
                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation //rsm:ApplicableHeaderTradeSettlement - ram:AccountingCurrencyCode
                    {
                        p_BG_00_INVOICE.vat_accounting_currency_code = xml_analyse.p_f_analyse_parent("//cbc:TaxCurrencyCode", xml_node, false);
                    }

                    // if BT-7 value_added_tax_point_date
                    // nodes_parent("//cbc:TaxPointDate")
                    // datentype: date
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeSettlement - ProfessionalChargingPeriod - SchedulePeriodEndDateTime
                    {
                        p_BG_00_INVOICE.value_added_tax_point_date = xml_analyse.p_f_analyse_parent("//cbc:TaxPointDate", xml_node, false);
                    }

                    // if BT-8 value_added_tax_point_date_code
                    // nodes_parent(//cac:InvoicePeriod//cbc:DescriptionCode)
                    // datentype: code
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeSettlement - ProfessionalChargingPeriod - TimeBased - //TimeBasedTypeCode
                    {
                        // Unlike the fields above, these references use p_f_analyse with the path
                        // alone and no context node, so they are not tied to the root element
                        // found above.
                        p_BG_00_INVOICE.value_added_tax_point_date_code = xml_analyse.p_f_analyse("//cac:InvoicePeriod//cbc:DescriptionCode", 1, false);
                    }

                    // if BT-9 payment_due_date
                    // nodes_parent("//cbc:DueDate")
                    // datentype: date
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradePaymentTerms - DueDateDateTime
                    {
                        p_BG_00_INVOICE.payment_due_date = xml_analyse.p_f_analyse_parent("//cbc:DueDate", xml_node, false);
                    }

                    // if BT-10 buyer_reference
                    // nodes_parent(//cbc:BuyerReference)
                    // datentype: text
                    // regel: 1 
                    // default: CII = ApplicableHeaderTradeDelivery - BuyerOrderReferencedDocument - IssuerAssignedID
                    {
                        p_BG_00_INVOICE.buyer_reference = xml_analyse.p_f_analyse_parent("//cbc:BuyerReference", xml_node, false);
                    }

                    // if BT-11 project_reference
                    // nodes_parent(//cac:ProjectReference//cbc:ID)
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeAgreement - ProcuringProject - Name
                    {
                        p_BG_00_INVOICE.project_reference = xml_analyse.p_f_analyse("//cac:ProjectReference//cbc:ID", 1, false);
                    }

                    // if BT-12 contract_reference
                    // nodes_parent("//cac:ContractDocumentReference//cbc:ID")
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeAgreement - ContractReferencedDocument - IssuerAssignedID
                    {
                        p_BG_00_INVOICE.contract_reference = xml_analyse.p_f_analyse("//cac:ContractDocumentReference//cbc:ID", 1, false);
                    }

                    // if BT-13 purchase_order_reference
                    // nodes_parent("//cac:OrderReference//cbc:ID", //md
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeAgreement - BuyerOrderReferencedDocument - IssuerAssignedID
                    {
                        p_BG_00_INVOICE.purchase_order_reference = xml_analyse.p_f_analyse("//cac:OrderReference//cbc:ID", 1, false);
                    }

                    // if BT-14 sales_order_reference
                    // nodes_parent("//cac:OrderReference//cbc:SalesOrderID"
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeAgreement - SellerOrderReferencedDocument - IssuerAssignedID
                    {
                        p_BG_00_INVOICE.sales_order_reference = xml_analyse.p_f_analyse("//cac:OrderReference//cbc:SalesOrderID", 1, false);
                    }

                    // if BT-15 receiving_advice_reference
                    // nodes_parent("//cac:ReceiptDocumentReference//cbc:ID")
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeDelivery - DeliveryNoteReferencedDocument - IssuerAssignedID
                    {
                        p_BG_00_INVOICE.receiving_advice_reference = xml_analyse.p_f_analyse("//cac:ReceiptDocumentReference//cbc:ID", 1, false);
                    }

                    // if BT-16 despatch_advice_reference
                    // nodes_parent("//cac:DespatchDocumentReference//cbc:ID")
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeDelivery - DespatchAdviceReferencedDocument - IssuerAssignedID
                    {
                        p_BG_00_INVOICE.despatch_advice_reference = xml_analyse.p_f_analyse("//cac:DespatchDocumentReference//cbc:ID", 1, false);
                    }

                    // if BT-17 tender_or_lot_reference
                    // nodes_parent("//cac:OriginatorDocumentReference//cbc:ID")
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeAgreement - SpecifiedProcuringProject - ID
                    {
                        p_BG_00_INVOICE.tender_or_lot_reference = xml_analyse.p_f_analyse("//cac:OriginatorDocumentReference//cbc:ID", 1, false);
                    }

                    // if BG-24 invoice_attachment
                    // " - 'EmbeddedDocumentBinaryObject' is available.");
                    // regel: 0..1
                    // https://stackoverflow.com/questions/75185522/is-it-possible-to-add-more-than-one-attachment-to-a-e-invoice?noredirect=1&lq=1
                    // https://erechnung.gov.at/erechnung/b2g-zuferror/rechnungen-vorbereiten/c-anhaenge/#c6
                    {
                        // Cleared before the attachment loop, so the message after the loop lists
                        // only failures from this document.
                        l_txt_invalid_xml = string.Empty;

                        document_reference = string.Empty;

                        document_reference = "//cac:AdditionalDocumentReference";

                        xml_node_list = null;

                        // SelectNodes with a leading // from the root finds every
                        // AdditionalDocumentReference element anywhere in the document; several
                        // attachments give one entry each. Having none is normal and is only
                        // logged.
                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        attachment_content = string.Empty;

                        if (xml_node_list.Count == 0)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AdditionalDocumentReference" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count > 0)
                        {
                            // mehrere Attachments möglich
                            foreach (XmlNode node in xml_node_list)
                            {
                                xml_node_node = null;

                                // The Attachment element is looked up with the reference node as
                                // context. When it is missing, it is logged, and the content, URI,
                                // file name and MIME code of this entry stay empty.
                                xml_node_node = xml_analyse.p_f_analyse_parent_node(document_reference + "//cac:Attachment", node, false);

                                // Reset on every pass, so content from the previous reference
                                // cannot leak into an entry that has no attachment.
                                attachment_content = string.Empty;

                                if (xml_node_node == null)
                                {
                                    cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AdditionalDocumentReference - Attachment" + "' wurde nicht gefunden", true);
                                }
                                else
                                {
                                    attachment_content = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:EmbeddedDocumentBinaryObject", xml_node_node, false);
                                }

                                attached_document = string.Empty;

                                // The DocumentTypeCode read here decides below how an entry
                                // without embedded content is stored.
                                attached_document = xml_analyse.p_f_analyse_parent("//cbc:DocumentTypeCode", node, false);

                                supporting_document_reference = string.Empty;

                                // The ID and the description are read with the reference node as
                                // context, so each entry takes its own values rather than those of
                                // the first reference in the document.
                                supporting_document_reference = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:ID", node, false);

                                supporting_document_description = string.Empty;

                                supporting_document_description = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:DocumentDescription", node, false);

                                external_document_location = string.Empty;

                                // The external URI is only looked for below the Attachment element
                                // and with it as context; without an Attachment the location stays
                                // empty.
                                if (xml_node_node != null)
                                {
                                    xml_node_reference = null;

                                    xml_node_reference = xml_analyse.p_f_analyse_parent_node(document_reference + "//cac:ExternalReference", xml_node_node, false);

                                    if (xml_node_reference == null)
                                    {
                                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AdditionalDocumentReference - ExternalReference" + "' wurde nicht gefunden", true);
                                    }
                                    else
                                    {
                                        external_document_location = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:URI", xml_node_reference, false);
                                    }
                                }

                                // Both values are reset on every pass, so a reference without
                                // these attributes cannot inherit them from the previous one.
                                attached_document_filename = string.Empty;
                                attached_document_mime_code = string.Empty;

                                attachment_inner_xml = string.Empty;

                                if (xml_node_node != null)
                                {
                                    // File name and MIME code are taken from the Attachment
                                    // element's InnerXml as text rather than through XmlAttribute
                                    // objects. (char)34 is the double quote, so the marker
                                    // searched is a space, the attribute name, an equals sign and
                                    // a quote. Example: InnerXml containing
                                    // mimeCode="application/pdf" matches the mimeCode marker, and
                                    // the helper receives the whole InnerXml and the marker. An
                                    // empty result is logged.
                                    attachment_inner_xml = xml_node_node.InnerXml;

                                    if (attachment_inner_xml.Contains(" filename=" + (char)34) == true)
                                    {
                                        attached_document_filename = cls_texte.p_f_attribut_aus_innerxml(attachment_inner_xml, " filename=" + (char)34);

                                        if (string.IsNullOrEmpty(attached_document_filename) == true)
                                        {
                                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AdditionalDocumentReference - filename" + "' wurde nicht gefunden", true);
                                        }
                                    }

                                    if (attachment_inner_xml.Contains(" mimeCode=" + (char)34) == true)
                                    {
                                        attached_document_mime_code = cls_texte.p_f_attribut_aus_innerxml(attachment_inner_xml, " mimeCode=" + (char)34);

                                        if (string.IsNullOrEmpty(attached_document_mime_code) == true)
                                        {
                                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AdditionalDocumentReference - mimeCode" + "' wurde nicht gefunden", true);
                                        }
                                    }
                                }

                                // Entries without embedded content are sorted by type code: "0"
                                // and "50" are not stored at all; "130" fills
                                // invoiced_object_identifier, built from the whole reference node
                                // and not just its ID; any other code, an empty one included,
                                // becomes a BG_24 entry without bytes. With several "130"
                                // references, the last one processed is kept.
                                if (string.IsNullOrEmpty(attachment_content) == true)
                                {
                                    if (attached_document == "0")
                                    {
                                    }
                                    else if (attached_document == "50")
                                    {
                                    }
                                    else if (attached_document == "130")
                                    {
                                        p_BG_00_INVOICE.invoiced_object_identifier = new cls_BG_99_IDENTIFIER("cls_BG_00_INVOICE", "invoiced_object_identifier", 0, node);
                                    }
                                    else
                                    {
                                        // A link-only entry keeps its reference, description and
                                        // external location. bits_bytes is set to null explicitly,
                                        // and because nothing is decoded, the entry is never
                                        // listed as unreadable.
                                        BG_24 = null;
                                        {
                                            BG_24 = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(p_rechnung_02);

                                            BG_24.supporting_document_reference = supporting_document_reference;
                                            BG_24.supporting_document_description = supporting_document_description;
                                            BG_24.external_document_location = external_document_location;
                                            BG_24.attached_document = attachment_content;
                                            BG_24.bits_bytes = null;
                                            BG_24.attached_document_filename = attached_document_filename;
                                            BG_24.attached_document_mime_code = attached_document_mime_code;

                                            // The zgf_ members of an attachment are set to null
                                            // for every entry created here; this reader fills none
                                            // of them.
                                            BG_24.zgf_issuer_assigned_id = null;
                                            BG_24.zgf_type_code = null;
                                            BG_24.zgf_reference_type_code = null;
                                            BG_24.zgf_name = null;
                                            BG_24.zgf_attached_doc_mime_format = null;
                                            BG_24.zgf_attached_document_dateiname = null;
                                            BG_24.zgf_uri = null;
                                            BG_24.zgf_formatted_issue_date_time = null;

                                            p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(BG_24);

                                            BG_24.p_wurde_analysiert = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Non-empty content always produces a BG_24 entry, even when
                                    // decoding fails below; such an entry stays in the list with
                                    // bits_bytes null and its name is added to the error message.
                                    BG_24 = null;
                                    {
                                        BG_24 = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(p_rechnung_02);

                                        BG_24.supporting_document_reference = supporting_document_reference;
                                        BG_24.supporting_document_description = supporting_document_description;
                                        BG_24.external_document_location = external_document_location;
                                        BG_24.attached_document = attachment_content;
                                        BG_24.attached_document_filename = attached_document_filename;
                                        BG_24.attached_document_mime_code = attached_document_mime_code;

                                        BG_24.zgf_issuer_assigned_id = null;
                                        BG_24.zgf_type_code = null;
                                        BG_24.zgf_reference_type_code = null;
                                        BG_24.zgf_name = null;
                                        BG_24.zgf_attached_doc_mime_format = null;
                                        BG_24.zgf_attached_document_dateiname = null;
                                        BG_24.zgf_uri = null;
                                        BG_24.zgf_formatted_issue_date_time = null;

                                        try
                                        {
                                            count_try++;

                                            l_ok2 = false;

                                            // Convert.FromBase64String ignores whitespace, so
                                            // content split over several lines decodes normally.
                                            // Characters outside the Base64 alphabet or a wrong
                                            // length throw a FormatException, which is caught and
                                            // reported with the current try number. The catch also
                                            // assigns the global stop flag. That flag is only
                                            // tested after the whole header try-block, so the
                                            // header parse still runs to its end, and if the flag
                                            // is set, the invoice-line stage is skipped.
                                            BG_24.bits_bytes = System.Convert.FromBase64String(attachment_content);

                                            l_ok2 = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", count_try));
                                        }

                                        // Two results count as failure: bits_bytes still null
                                        // after an exception, and a decoded array of length 0.
                                        // Example: content made only of spaces and line breaks is
                                        // not empty for IsNullOrEmpty, yet decodes to zero bytes
                                        // and is therefore listed.
                                        if (BG_24.bits_bytes == null)
                                        {
                                            l_ok2 = false;
                                        }
                                        else if (BG_24.bits_bytes.Length == 0)
                                        {
                                            l_ok2 = false;
                                        }

                                        // The list names the attachment by its file name, or by
                                        // the word "Unbekannt" when no file name could be read.
                                        if (l_ok2 == false)
                                        {
                                            if (string.IsNullOrEmpty(BG_24.attached_document_filename) == false)
                                            {
                                                l_txt_invalid_xml = l_txt_invalid_xml + "- " + BG_24.attached_document_filename + System.Environment.NewLine;
                                            }
                                            else
                                            {
                                                l_txt_invalid_xml = l_txt_invalid_xml + "- " + "Unbekannt" + System.Environment.NewLine;
                                            }
                                        }

                                        p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(BG_24);

                                        BG_24.p_wurde_analysiert = true;
                                    }
                                }
                            }
                        }

                        // One error box is shown after every reference has been processed, listing
                        // all unreadable attachments at once rather than one box per attachment.
                        // The variable invoice is reused here only as a text buffer.
                        if (string.IsNullOrEmpty(l_txt_invalid_xml) == false)
                        {
                            invoice = string.Empty;

                            invoice = invoice + "Diese enthaltene(n) Datei(en): " + System.Environment.NewLine;
                            invoice += System.Environment.NewLine;
                            invoice += l_txt_invalid_xml;
                            invoice += System.Environment.NewLine;
                            invoice += "konnte(n) nicht korrekt eingelesen werden.";

                            cls_msgbox.p_f_frm_msgbox_error_ok(invoice, false, null, true);
                        }
                    }

                    // if BT-19 buyer_accounting_reference
                    // nodes_parent("//cbc:AccountingCost")
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeSettlement - ReceivableSpecifiedTradeAccountingAccount - ID
                    {
                        p_BG_00_INVOICE.buyer_accounting_reference = xml_analyse.p_f_analyse_parent("//cbc:AccountingCost", xml_node, false);
                    }

                    // if BT-20 payment_terms
                    // nodes_parent((//cac:PaymentTerms//cbc:Note"))
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradePaymentTerms - Description
                    {
                        // Payment terms use p_f_analyse with the path alone, so the note is not
                        // looked up relative to the root element.
                        p_BG_00_INVOICE.payment_terms = xml_analyse.p_f_analyse("//cac:PaymentTerms//cbc:Note", 1, false);
                    }

                    {
                        // These members are cleared, and this reader fills none of them. The
                        // header group is marked as analysed even when optional fields remained
                        // empty.
                        p_BG_00_INVOICE.zgf_name = null;
                        p_BG_00_INVOICE.zgf_specified_procuring_project = null;
                        p_BG_00_INVOICE.zgf_seller_order_ref_doc = null;
                        p_BG_00_INVOICE.p_invoice_id = null;
                        p_BG_00_INVOICE.p_wurde_analysiert = true;
                    }

                    // if BG-1 invoice_notes(OPTIONS)
                    // " - 'Note' is available.");
                    // datentype: code
                    // regel: 0..1
                    // default: CII = ExchangedDocument - IncludedNote - SubjectCode
                    document_reference = string.Empty;

                    document_reference = "//cbc:Note";

                    xml_node_list = null;

                    // //cbc:Note finds every Note element in the document, including the one under
                    // PaymentTerms read above and any notes on invoice lines.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count == 0)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "Note" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count > 0)
                    {
                        foreach (XmlNode node in xml_node_list)
                        {
                            // Only notes whose parent is the root element count as document notes.
                            // The reference comparison works because the query result and xml_node
                            // come from the same loaded tree. Example: a Note inside
                            // cac:PaymentTerms has PaymentTerms as its parent and is skipped.
                            if (node.ParentNode != xml_node)
                            {
                                continue;
                            }

                            BG_01 = null;
                            {
                                BG_01 = new cls_BG_01_INVOICE_NOTE(p_rechnung_02);

                                BG_01.subject_code = null;
                                // The note text is taken as InnerXml, so markup and entities stay
                                // in XML form. Example: text containing an ampersand is stored as
                                // &amp;.
                                BG_01.note = node.InnerXml;
                                BG_01.zgf_contentcode = null;

                                p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Add(BG_01);

                                BG_01.p_wurde_analysiert = true;
                            }
                        }
                    }

                    // processcontrol
                    // if BT-23 business_process_type
                    // nodes_parent("//cbc:CustomizationID", //md
                    // datentype: identifier
                    // regel: 0..1
                    // default: CII = ExchangedDocumentContext - BusinessProcessSpecifiedDocumentContextParameter - ID
                    {
                        // Both process-control values are read with the root element as context;
                        // the group is marked as analysed right after, even if both stay empty.
                        p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.business_process_type = xml_analyse.p_f_analyse_parent("//cbc:CustomizationID", xml_node, false);
                    }

                    // nodes_parent("cbc:ProfileID", //md
                    // datentype: identifier
                    // regel: 1
                    // default: CII = ExchangedDocumentContext - GuidelineSpecifiedDocumentContextParameter - ID
                    {
                        p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier.identifier = xml_analyse.p_f_analyse_parent("cbc:ProfileID", xml_node, false);
                    }

                    {
                        p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.p_wurde_analysiert = true;
                    }

                    // BILLING_REFERENCE
                    // BT-25 preceding_invoice_reference
                    // " - 'InvoiceDocumentReference' is available.");
                    // nodes_parent("//cac:BillingReference//cac:InvoiceDocumentReference", //md
                    // datentype: text
                    // regel: 0..1
                    // default: CII = ApplicableHeaderTradeSettlement - InvoiceReferencedDocument - IssuerAssignedID
                    document_reference = string.Empty;

                    document_reference = "//cac:BillingReference//cac:InvoiceDocumentReference";

                    xml_node_list = null;

                    // Every InvoiceDocumentReference below any BillingReference becomes its own
                    // entry; having none is normal and is only logged.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count == 0)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "InvoiceDocumentReference" + "' wurde nicht gefunden", true);
                    }
                    else
                    {
                        foreach (XmlNode node in xml_node_list)
                        {
                            BG_03 = null;
                            {
                                BG_03 = new cls_BG_03_PRECEDING_INVOICE_REFERENCE(p_rechnung_02);

                                // ID and issue date are read with the reference node as context,
                                // so each entry gets its own pair of values.
                                BG_03.reference = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:ID", node, false);
                                BG_03.issue_date = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:IssueDate", node, false);

                                p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Add(BG_03);

                                BG_03.p_wurde_analysiert = false;
                            }
                        }
                    }

                    // node_Party
                    // " - 'PartyIdentification' is available.");
                    // " - 'PartyLegalEntity - CompanyID' is available.");
                    // " - 'PartyTaxScheme - TaxScheme - ID' is available.");
                    // " - 'PartyLegalEntity - CompanyLegalForm' is available.");
                    // " - 'EndpointID' is available.");
                    // "//cac:AccountingSupplierParty//cac:Party"
                    document_reference = string.Empty;

                    document_reference = "//cac:AccountingSupplierParty//cac:Party";

                    xml_node_list = null;

                    // The seller block runs only when exactly one AccountingSupplierParty/Party
                    // matches. With zero or several matches, the whole seller, including address
                    // and contact, is skipped with a log entry, and the seller group is not marked
                    // as analysed.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count != 1)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AccountingSupplierParty - Party" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count == 1)
                    {
                        // BT-27 nodes_parent(//cac:PartyLegalEntity//cbc:RegistrationName")
                        // datentype: text
                        // regel: 1
                        // default: CII = SellerTradeParty - Name
                        p_BG_00_INVOICE.BG_04_SELLER.name = xml_analyse.p_f_analyse(document_reference + "//cac:PartyLegalEntity//cbc:RegistrationName", 1, false);

                        // BT-28 nodes_parent(//cac:PartyName//cbc:Name")
                        // datentype: text
                        // regel: 0..1
                        // default: CII = SellerTradeParty - SpecifiedLegalOrganization - TradingBusinessName
                        p_BG_00_INVOICE.BG_04_SELLER.trading_name = xml_analyse.p_f_analyse(document_reference + "//cac:PartyName//cbc:Name", 1, false);

                        
                        xml_node_list_identifier = null;

                        // Party identifiers are collected with the single matched party node as
                        // context. A null list skips the loop; otherwise each ID node becomes one
                        // identifier entry, in document order.
                        xml_node_list_identifier = xml_analyse.p_f_analyse_parent_node_list(document_reference + "//cac:PartyIdentification//cbc:ID", xml_node_list[0], 2, false);

                        if (xml_node_list_identifier != null)
                        {
                            foreach (XmlNode element in xml_node_list_identifier)
                            {
                                // BT-29 identifier
                                // nodes_parent(document_reference + "//cac:PartyIdentification//cbc:ID")
                                // datentype: identifier
                                // regel: 0..1
                                // default: CII = SellerTradeParty - ID
                                BG_99_IDENTIFIER = null;

                                BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "identifier", 0, element);

                                p_BG_00_INVOICE.BG_04_SELLER.p_liste_identifier.Add(BG_99_IDENTIFIER);
                            }
                        }

                        // BT-30 legal_registration_identifier
                        // nodes_parent(document_reference + PartyLegalEntity//cbc:CompanyID")
                        // datentype: identifier
                        // regel: 0..1
                        // default: CII = SellerTradeParty - SpecifiedLegalOrganization - ID
                        xml_node_node = null;

                        // The CompanyID is stored as an identifier object built from the node
                        // rather than as plain text; when the node is missing, the field keeps its
                        // previous value.
                        xml_node_node = xml_analyse.p_f_analyse_node(document_reference + "//cac:PartyLegalEntity//cbc:CompanyID", 1, false);

                        if (xml_node_node != null)
                        {
                            p_BG_00_INVOICE.BG_04_SELLER.legal_registration_identifier = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "legal_registration_identifier", 0, xml_node_node);
                        }

                        xml_node_list = null;

                        // xml_node_list is reused for the tax schemes; the party list is no longer
                        // needed because its single node was already used above.
                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference + "//cac:PartyTaxScheme//cac:TaxScheme//cbc:ID", XmlNamespaceManagerXX);

                        if (xml_node_list.Count == 0)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "PartyTaxScheme - TaxScheme - ID" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count > 0)
                        {
                            foreach (XmlNode node in xml_node_list)
                            {
                                // Schemes are classified by substring, with "VAT" tested first.
                                // Example: scheme "VAT" fills vat_identifier, "FC" fills
                                // tax_registration_identifier, and any other value is ignored.
                                // With several matching schemes of the same kind, the last one
                                // processed wins.
                                if (node.InnerText.Contains("VAT") == true)
                                {
                                    // BT-31 vat_identifier
                                    // nodes_parent("//cac:PartyTaxScheme//cbc:CompanyID")
                                    // datentype: identifier
                                    // regel: 0..1
                                    // default: CII = SellerTradeParty - SpecifiedTaxRegistration - ID
                                    xml_node_node = null;

                                    // node.ParentNode.ParentNode goes from the scheme ID through
                                    // TaxScheme up to PartyTaxScheme. The CompanyID is therefore
                                    // taken from the same PartyTaxScheme as the scheme code that
                                    // was tested.
                                    xml_node_node = xml_analyse.p_f_analyse_parent_node("//cac:PartyTaxScheme//cbc:CompanyID", node.ParentNode.ParentNode, false);

                                    if (xml_node_node != null)
                                    {
                                        p_BG_00_INVOICE.BG_04_SELLER.vat_identifier = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "vat_identifier", 0, xml_node_node);
                                    }
                                }
                                else if (node.InnerText.Contains("FC") == true)
                                {
                                    // BT-31 vat_identifier
                                    // nodes_parent("//cac:PartyTaxScheme//cbc:CompanyID")
                                    // datentype: identifier
                                    // regel: 0..1
                                    // default: CII = SellerTradeParty - SpecifiedTaxRegistration - ID
                                    xml_node_node = null;

                                    xml_node_node = xml_analyse.p_f_analyse_parent_node("//cac:PartyTaxScheme//cbc:CompanyID", node.ParentNode.ParentNode, false);

                                    if (xml_node_node != null)
                                    {
                                        p_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "tax_registration_identifier", 0, xml_node_node);
                                    }
                                }
                            }
                        }

                        // BT-33 additional_legal_information
                        // nodes_parent(document_reference + "//cac:PartyLegalEntity//cbc:CompanyLegalForm")
                        // datentype: text
                        // regel: 0..1
                        // default: CII = SellerTradeParty - Description
                        p_BG_00_INVOICE.BG_04_SELLER.additional_legal_information = xml_analyse.p_f_analyse(document_reference + "//cac:PartyLegalEntity//cbc:CompanyLegalForm", 1, false);

                        // BT-34 electronic_address
                        // nodes_parent(document_reference + "//cbc:EndpointID")
                        // datentype: identifier
                        // regel: 0..1
                        // default: CII = SellerTradeParty - URIUniversalCommunication - URIID
                        xml_node_node = null;

                        // The electronic address is kept as a node-based identifier; with no
                        // EndpointID, the field is left unchanged.
                        xml_node_node = xml_analyse.p_f_analyse_node(document_reference + "//cbc:EndpointID", 1, false);

                        if (xml_node_node != null)
                        {
                            p_BG_00_INVOICE.BG_04_SELLER.electronic_address = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "electronic_address", 0, xml_node_node);
                        }

                        {
                            p_BG_00_INVOICE.BG_04_SELLER.zgf_name = null;
                            p_BG_00_INVOICE.BG_04_SELLER.zgf_description = null;
                            p_BG_00_INVOICE.BG_04_SELLER.zgf_uri_universal_communication = null;
                            // The seller's zgf_ members are not filled from this document. Two of
                            // them get new empty identifier objects (built without a node), and
                            // the rest are set to null.
                            p_BG_00_INVOICE.BG_04_SELLER.zgf_uri = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "zgf_uri", 0);
                            p_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "zgf_tax_registration", 0);
                            p_BG_00_INVOICE.BG_04_SELLER.zgf_org_unit = null;
                            p_BG_00_INVOICE.BG_04_SELLER.zgf_fax_no = null;
                        }

                        // PostalAddress
                        // " - 'PostalAddress' is available.");
                        // "//cac:AccountingSupplierParty//cac:Party//cac:PostalAddress"
                        document_reference = string.Empty;

                        document_reference = "//cac:AccountingSupplierParty//cac:Party//cac:PostalAddress";

                        xml_node_list = null;

                        // Address fields are read only when exactly one PostalAddress matches; in
                        // every other case they stay empty and only a log entry is written.
                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AccountingSupplierParty - Party - PostalAddress" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // nodes_parent(//cbc:StreetName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTradeParty - PostalTradeAddress - LineOne
                            p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_1 = xml_analyse.p_f_analyse(document_reference + "//cbc:StreetName", 1, false);

                            // nodes_parent(//cbc:AdditionalStreetName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTradeParty - PostalTradeAddress - LineTwo
                            p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_2 = xml_analyse.p_f_analyse(document_reference + "//cbc:AdditionalStreetName", 1, false);

                            // nodes_parent(//cac:AddressLine//cbc:Line")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTradeParty - PostalTradeAddress - LineThree
                            p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_3 = xml_analyse.p_f_analyse(document_reference + "//cac:AddressLine//cbc:Line", 1, false);

                            // nodes_parent(//cbc:CityName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTradeParty - PostalTradeAddress - CityName
                            p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.city = xml_analyse.p_f_analyse(document_reference + "//cbc:CityName", 1, false);

                            // nodes_parent(//cbc:PostalZone")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTradeParty - PostalTradeAddress - PostcodeCode
                            p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.post_code = xml_analyse.p_f_analyse(document_reference + "//cbc:PostalZone", 1, false);

                            // nodes_parent(//cbc:CountrySubentity")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTradeParty - PostalTradeAddress - CountrySubDivisionName
                            p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_subdivision = xml_analyse.p_f_analyse(document_reference + "//cbc:CountrySubentity", 1, false);

                            // nodes_parent(//cac:Country//cbc:IdentificationCode")
                            // datentype: code
                            // regel: 1
                            // default: CII = SellerTradeParty - PostalTradeAddress - CountryID
                            p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_code = xml_analyse.p_f_analyse(document_reference + "//cac:Country//cbc:IdentificationCode", 1, false);

                            // Marked as analysed only inside the exactly-one branch, so a missing
                            // address leaves the flag unset.
                            p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.p_wurde_analysiert = true;
                        }

                        // BG_CONTACT
                        // //cac:AccountingSupplierParty//cac:Party//cac:Contact
                        // point
                        // " - 'Contact' is available.");
                        document_reference = string.Empty;

                        document_reference = "//cac:AccountingSupplierParty//cac:Party//cac:Contact";

                        xml_node_list = null;

                        // The contact follows the same exactly-one rule as the address; its zgf_
                        // members are cleared, and the flag is set only when it was found.
                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AccountingSupplierParty - Party - Contact" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // nodes_parent(//cbc:Name")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTradeParty - DefinedTradeContact - PersonName
                            p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.point = xml_analyse.p_f_analyse(document_reference + "//cbc:Name", 1, false);

                            // nodes_parent(//cbc:Telephone")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTradeParty - DefinedTradeContact - TelephoneUniversalCommunication
                            p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.telephone_number = xml_analyse.p_f_analyse(document_reference + "//cbc:Telephone", 1, false);

                            // nodes_parent(//cbc:ElectronicMail")
                            // datentype: identifier
                            // regel: 0..1
                            // default: CII = SellerTradeParty - DefinedTradeContact - EmailURIUniversalCommunication
                            p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.email_address = xml_analyse.p_f_analyse(document_reference + "//cbc:ElectronicMail", 1, false);

                            {
                                p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.zgf_department_name = null;
                                p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.zgf_uri_universal_communication = null;
                                p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.zgf_uri = null;
                                p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.p_wurde_analysiert = true;
                            }
                        }

                        {
                            // The seller is marked as analysed once the party itself was found,
                            // even if its address or contact block was missing.
                            p_BG_00_INVOICE.BG_04_SELLER.p_wurde_analysiert = true;
                        }
                    }

                    // node_customer
                    // " - 'AccountingCustomerParty' is available.");
                    // " - 'PartyIdentification' is available.");
                    // " - 'PartyLegalEntity - CompanyID' is available.");
                    // " - 'PartyTaxScheme - TaxScheme - ID' is available.");
                    // " - 'PartyLegalEntity - CompanyLegalForm' is available.");
                    // " - 'EndpointID' is available.");
                    // "//cac:AccountingCustomerParty//cac:Party"
                    document_reference = string.Empty;

                    document_reference = "//cac:AccountingCustomerParty//cac:Party";

                    xml_node_list = null;

                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    // The buyer block mirrors the seller block: it runs only when exactly one
                    // AccountingCustomerParty/Party exists, and otherwise everything under it,
                    // address and contact included, is skipped with a log entry.
                    if (xml_node_list.Count != 1)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AccountingCustomerParty - Party" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count == 1)
                    {
                        // BT-44 nodes_parent(//cac:PartyLegalEntity//cbc:RegistrationName")
                        // datentype: text
                        // regel: 1
                        // default: CII = ApplicableHeaderTradeAgreement - BuyerTradeParty - Name
                        p_BG_00_INVOICE.BG_07_BUYER.name = xml_analyse.p_f_analyse(document_reference + "//cac:PartyLegalEntity//cbc:RegistrationName", 1, false);

                        // BT-45 nodes_parent(//cac:PartyName//cbc:Name")
                        // datentype: text
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeAgreement - BuyerTradeParty - SpecifiedLegalOrganization - TradingBusinessName
                        p_BG_00_INVOICE.BG_07_BUYER.trading_name = xml_analyse.p_f_analyse(document_reference + "//cac:PartyName//cbc:Name", 1, false);

                        xml_node_list_identifier = null;

                        // Buyer identifiers are collected relative to the single buyer party node;
                        // each found ID node becomes one entry in the buyer's identifier list.
                        xml_node_list_identifier = xml_analyse.p_f_analyse_parent_node_list(document_reference + "//cac:PartyIdentification//cbc:ID", xml_node_list[0], 2, false);

                        if (xml_node_list_identifier != null)
                        {
                            // BT-46 identifier
                            // nodes_parent(document_reference + "//cac:PartyIdentification//cbc:ID")
                            // datentype: identifier
                            // regel: 0..1
                            // default: CII = SellerTradeParty - ID
                            // default: CII = SellerTradeParty - GlobalID
                            // default: CII = SellerTradeParty - SpecifiedTaxRegistration

                            foreach (XmlNode element in xml_node_list_identifier)
                            {
                                BG_99_IDENTIFIER = null;

                                BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "identifier", 0, element);

                                p_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier.Add(BG_99_IDENTIFIER);
                            }
                        }

                        // BT-47 legal_registration_identifier
                        // nodes_parent(document_reference + PartyLegalEntity//cbc:CompanyID")
                        // datentype: identifier
                        // regel: 0..1
                        // default: CII = BuyerTradeParty - SpecifiedLegalOrganization - ID
                        xml_node_node = null;

                        xml_node_node = xml_analyse.p_f_analyse_node(document_reference + "//cac:PartyLegalEntity//cbc:CompanyID", 1, false);

                        if (xml_node_node != null)
                        {
                            p_BG_00_INVOICE.BG_07_BUYER.legal_registration_identifier = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "legal_registration_identifier", 0, xml_node_node);
                        }

                        xml_node_list = null;

                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference + "//cac:PartyTaxScheme//cac:TaxScheme//cbc:ID", XmlNamespaceManagerXX);

                        if (xml_node_list.Count == 0)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "PartyTaxScheme - TaxScheme - ID" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count > 0)
                        {
                            foreach (XmlNode node in xml_node_list)
                            {
                                // The same substring rule as for the seller: "VAT" is tested
                                // before "FC", other schemes are ignored, and the CompanyID comes
                                // from the PartyTaxScheme two levels above the scheme ID.
                                if (node.InnerText.Contains("VAT") == true)
                                {
                                    // BT-48 vat_identifier
                                    // nodes_parent("//cac:PartyTaxScheme//cbc:CompanyID")
                                    // datentype: identifier
                                    // regel: 0..1
                                    // default: CII = BuyerTaxRegistration - ID (mit Scheme VA??)
                                    xml_node_node = null;

                                    xml_node_node = xml_analyse.p_f_analyse_parent_node("//cac:PartyTaxScheme//cbc:CompanyID", node.ParentNode.ParentNode, false);

                                    if (xml_node_node != null)
                                    {
                                        p_BG_00_INVOICE.BG_07_BUYER.vat_identifier = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "vat_identifier", 0, xml_node_node);
                                    }
                                }
                                else if (node.InnerText.Contains("FC") == true)
                                {
                                    // BT-48 vat_identifier
                                    // nodes_parent("//cac:PartyTaxScheme//cbc:CompanyID")
                                    // datentype: identifier
                                    // regel: 0..1
                                    // default: CII = BuyerTaxRegistration - ID (mit Scheme VA??)
                                    xml_node_node = null;

                                    xml_node_node = xml_analyse.p_f_analyse_parent_node("//cac:PartyTaxScheme//cbc:CompanyID", node.ParentNode.ParentNode, false);

                                    if (xml_node_node != null)
                                    {
                                        p_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "tax_registration_identifier", 0, xml_node_node);
                                    }
                                }
                            }
                        }

                        // BT-50 additional_legal_information
                        // nodes_parent(document_reference + "//cac:PartyLegalEntity//cbc:CompanyLegalForm")
                        // datentype: text
                        // regel: 0..1
                        // default: CII = BuyerTradeParty - Description
                        p_BG_00_INVOICE.BG_07_BUYER.additional_legal_information = xml_analyse.p_f_analyse(document_reference + "//cac:PartyLegalEntity//cbc:CompanyLegalForm", 1, false);

                        // BT-49 electronic_address
                        // nodes_parent(document_reference + "//cbc:EndpointID")
                        // datentype: identifier
                        // regel: 0..1
                        // default: CII = BuyerTradeParty - URIUniversalCommunication - URIID
                        xml_node_node = null;

                        xml_node_node = xml_analyse.p_f_analyse_node(document_reference + "//cbc:EndpointID", 1, false);

                        if (xml_node_node != null)
                        {
                            p_BG_00_INVOICE.BG_07_BUYER.electronic_address = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "electronic_address", 0, xml_node_node);
                        }

                        {
                            p_BG_00_INVOICE.BG_07_BUYER.zgf_name = null;
                            p_BG_00_INVOICE.BG_07_BUYER.zgf_description = null;
                            p_BG_00_INVOICE.BG_07_BUYER.zgf_uri_universal_communication = null;
                            // As for the seller, two zgf_ identifiers get empty objects and the
                            // other zgf_ members are set to null, because this reader fills none
                            // of them.
                            p_BG_00_INVOICE.BG_07_BUYER.zgf_uri = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "zgf_uri", 0);
                            p_BG_00_INVOICE.BG_07_BUYER.zgf_tax_registration = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "zgf_tax_registration", 0);
                            p_BG_00_INVOICE.BG_07_BUYER.zgf_org_unit = null;
                            p_BG_00_INVOICE.BG_07_BUYER.zgf_fax_no = null;
                        }

                        // node_PostalAddress
                        // " - 'PostalAddress' is available.");
                        // "//cac:AccountingCustomerParty//cac:Party//cac:PostalAddress"
                        document_reference = string.Empty;

                        document_reference = "//cac:AccountingCustomerParty//cac:Party//cac:PostalAddress";

                        xml_node_list = null;

                        // Buyer address fields are read only when exactly one PostalAddress
                        // matches below the buyer party; otherwise they stay empty.
                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AccountingCustomerParty - Party - PostalAddress" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // nodes_parent(//cbc:StreetName")
                            // datentype: text
                            // regel: 1
                            // default: CII = BuyerTradeParty - PostalTradeAddress - LineOne
                            p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_1 = xml_analyse.p_f_analyse(document_reference + "//cbc:StreetName", 1, false);

                            // nodes_parent(//cbc:AdditionalStreetName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = BuyerTradeParty - PostalTradeAddress - LineTwo
                            p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_2 = xml_analyse.p_f_analyse(document_reference + "//cbc:AdditionalStreetName", 1, false);

                            // nodes_parent(//cac:AddressLine//cbc:Line")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = BuyerTradeParty - PostalTradeAddress - LineThree
                            p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_3 = xml_analyse.p_f_analyse(document_reference + "//cac:AddressLine//cbc:Line", 1, false);

                            // nodes_parent(//cbc:CityName")
                            // datentype: text
                            // regel: 1
                            // default: CII = BuyerTradeParty - PostalTradeAddress - CityName
                            p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.city = xml_analyse.p_f_analyse(document_reference + "//cbc:CityName", 1, false);

                            // nodes_parent(//cbc:PostalZone")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = BuyerTradeParty - PostalTradeAddress - PostcodeCode
                            p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.post_code = xml_analyse.p_f_analyse(document_reference + "//cbc:PostalZone", 1, false);

                            // nodes_parent(//cbc:CountrySubentity")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = BuyerTradeParty - PostalTradeAddress - CountrySubDivisionName
                            p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_subdivision = xml_analyse.p_f_analyse(document_reference + "//cbc:CountrySubentity", 1, false);

                            // nodes_parent(//cac:Country//cbc:IdentificationCode")
                            // datentype: code
                            // regel: 1
                            // default: CII = BuyerTradeParty - PostalTradeAddress - CountryID
                            p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_code = xml_analyse.p_f_analyse(document_reference + "//cac:Country//cbc:IdentificationCode", 1, false);

                            p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.p_wurde_analysiert = true;
                        }

                        // BG_CONTACT
                        // //cac:AccountingCustomerParty//cac:Party//cac:Contact
                        // point
                        // " - 'Contact' is available.");
                        document_reference = string.Empty;

                        document_reference = "//cac:AccountingCustomerParty//cac:Party//cac:Contact";

                        xml_node_list = null;

                        // Buyer contact follows the exactly-one rule; its flag is set only when it
                        // was found.
                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AccountingCustomerParty - Party - Contact" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // nodes_parent(//cbc:Name")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = BuyerTradeParty - DefinedTradeContact - PersonName
                            p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.point = xml_analyse.p_f_analyse(document_reference + "//cbc:Name", 1, false);

                            // nodes_parent(//cbc:Telephone")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = BuyerTradeParty - DefinedTradeContact - TelephoneUniversalCommunication 
                            p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.telephone_number = xml_analyse.p_f_analyse(document_reference + "//cbc:Telephone", 1, false);

                            // nodes_parent(//cbc:ElectronicMail")
                            // datentype: identifier
                            // regel: 0..1
                            // default: CII = BuyerTradeParty - DefinedTradeContact - EmailURIUniversalCommunication
                            p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.email_address = xml_analyse.p_f_analyse(document_reference + "//cbc:ElectronicMail", 1, false);

                            {
                                p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.zgf_department_name = null;
                                p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.zgf_uri_universal_communication = null;
                                p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.zgf_uri = null;
                                p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.p_wurde_analysiert = true;
                            }
                        }

                        {
                            p_BG_00_INVOICE.BG_07_BUYER.p_wurde_analysiert = true;
                        }
                    }

                    // node_payee_party
                    // " - 'PayeeParty' is available.");
                    // " - 'PartyIdentification' is available.");
                    // " - 'PartyLegalEntity - CompanyID' is available.");
                    // "//cac:PayeeParty");
                    document_reference = string.Empty;

                    document_reference = "//cac:PayeeParty";

                    xml_node_list = null;

                    // A payee is optional, so a count other than one is only logged and the payee
                    // group stays unmarked.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count != 1)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "PayeeParty" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count == 1)
                    {
                        // nodes_parent(//cac:PartyName//cbc:Name")
                        p_BG_00_INVOICE.BG_10_PAYEE.name = xml_analyse.p_f_analyse(document_reference + "//cac:PartyName//cbc:Name", 1, false);

                        xml_node_listYY = null;

                        // All PartyIdentification elements under the payee are collected; the
                        // count is only used for the log entry, and the branch for a non-empty
                        // list does nothing.
                        xml_node_listYY = p_xml_document.DocumentElement.SelectNodes(document_reference + "//cac:PartyIdentification", XmlNamespaceManagerXX);

                        if (xml_node_listYY.Count == 0)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "PayeeParty - PartyIdentification" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_listYY.Count > 0)
                        {
                        }

                        // nodes_parent(//cac:PartyIdentification//cbc:ID")
                        // datentype: identifier
                        // regel: 0..1
                        // default: CII = PayeeTradeParty - GlobalID
                        xml_node_node = null;

                        // Only the first PartyIdentification is used as context, so the payee gets
                        // at most one identifier. With an empty list, the XmlNodeList indexer
                        // returns null, and null is passed on as the context node.
                        xml_node_node = xml_analyse.p_f_analyse_parent_node(document_reference + "//cac:PartyIdentification//cbc:ID", xml_node_listYY[0], false);

                        if (xml_node_node != null)
                        {
                            // BT-59 identifier
                            // nodes_parent(//cac:PartyIdentification//cbc:ID")
                            // datentype: identifier
                            // regel: 0..1
                            // default: CII = PayeeTradeParty - ID
                            // default: CII = PayeeTradeParty - GlobalID
                            BG_99_IDENTIFIER = null;

                            BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER("cls_BG_10_PAYEE", "identifier", 0, xml_node_node);

                            p_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier.Add(BG_99_IDENTIFIER);
                        }

                        // nodes_parent(//cac:PartyLegalEntity//cbc:CompanyID")
                        // default: CII = PayeeTradeParty - SpecifiedLegalOrganization - ID
                        xml_node_node = null;

                        xml_node_node = xml_analyse.p_f_analyse_node(document_reference + "//cac:PartyLegalEntity//cbc:CompanyID", 1, false);

                        if (xml_node_node != null)
                        {
                            p_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier = new cls_BG_99_IDENTIFIER("cls_BG_10_PAYEE", "legal_registration_identifier", 0, xml_node_node);
                        }

                        {
                            p_BG_00_INVOICE.BG_10_PAYEE.zgf_description = null;
                            p_BG_00_INVOICE.BG_10_PAYEE.p_wurde_analysiert = true;
                        }
                    }

                    // node_tax_representative_party
                    // " - 'TaxRepresentativeParty' is available.");
                    document_reference = string.Empty;

                    document_reference = "//cac:TaxRepresentativeParty";

                    xml_node_list = null;

                    // The tax representative is optional; fields are read only when exactly one
                    // TaxRepresentativeParty exists.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count != 1)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "TaxRepresentativeParty" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count == 1)
                    {
                        // nodes_parent(//cac:PartyName//cbc:Name")
                        // datentype: text
                        // regel: 0..1
                        // default: CII = SellerTaxRepresentativeTradeParty - Name
                        p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name = xml_analyse.p_f_analyse(document_reference + "//cac:PartyName//cbc:Name", 1, false);

                        // nodes_parent(//cac:PartyTaxScheme//cbc:CompanyID")
                        // datentype: identifier
                        // regel: 0..1
                        // default: CII = SellerTaxRepresentativeTradeParty - SpecifiedTaxRegistration - ID
                        xml_node_node = null;

                        // The representative's VAT ID is kept as a node-based identifier and stays
                        // unchanged when it is absent.
                        xml_node_node = xml_analyse.p_f_analyse_node(document_reference + "//cac:PartyTaxScheme//cbc:CompanyID", 1, false);

                        if (xml_node_node != null)
                        {
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident = new cls_BG_99_IDENTIFIER("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_rep_vat_ident", 0, xml_node_node);
                        }

                        // seller_tax_rep node_PostalAddress
                        // " - 'PostalAddress' is available.");
                        // "//cac:TaxRepresentativeParty//cac:PostalAddress");
                        document_reference = string.Empty;

                        // document_reference is switched to the representative's address path, so
                        // the address queries below search inside TaxRepresentativeParty only.
                        document_reference = "//cac:TaxRepresentativeParty//cac:PostalAddress";

                        xml_node_list = null;

                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "TaxRepresentativeParty - PostalAddress" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // nodes_parent(//cbc:StreetName")
                            // datentype: text 
                            // regel: 0..1
                            // default: CII = SellerTaxRepresentativeTradeParty - PostalTradeAddress - LineOne
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_1 = xml_analyse.p_f_analyse(document_reference + "//cbc:StreetName", 1, false);

                            // nodes_parent(//cbc:AdditionalStreetName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTaxRepresentativeTradeParty - PostalTradeAddress - LineTwo
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_2 = xml_analyse.p_f_analyse(document_reference + "//cbc:AdditionalStreetName", 1, false);

                            // nodes_parent(//cac:AddressLine//cbc:Line")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTaxRepresentativeTradeParty - PostalTradeAddress - LineThree
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_3 = xml_analyse.p_f_analyse(document_reference + "//cac:AddressLine//cbc:Line", 1, false);

                            // nodes_parent(//cbc:CityName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTaxRepresentativeTradeParty - PostalTradeAddress - CityName
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.city = xml_analyse.p_f_analyse(document_reference + "//cbc:CityName", 1, false);

                            // nodes_parent(//cbc:PostalZone")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTaxRepresentativeTradeParty - PostalTradeAddress - PostcodeCode
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.post_code = xml_analyse.p_f_analyse(document_reference + "//cbc:PostalZone", 1, false);

                            // nodes_parent(//cbc:CountrySubentity")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = SellerTaxRepresentativeTradeParty - PostalTradeAddress - CountrySubDivisionName
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_subdivision = xml_analyse.p_f_analyse(document_reference + "//cbc:CountrySubentity", 1, false);

                            // nodes_parent(//cac:Country//cbc:IdentificationCode")
                            // datentype: code
                            // regel: 1
                            // default: CII = SellerTaxRepresentativeTradeParty - PostalTradeAddress - CountryID
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_code = xml_analyse.p_f_analyse(document_reference + "//cac:Country//cbc:IdentificationCode", 1, false);

                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.p_wurde_analysiert = true;
                        }

                        {
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_description = null;
                            // zgf_spec_tax_reg gets an empty identifier object, and the group is
                            // marked as analysed once the party was found, whether or not its
                            // address was.
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_spec_tax_reg = new cls_BG_99_IDENTIFIER("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "zgf_spec_tax_reg", 0);
                            p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_wurde_analysiert = true;
                        }
                    }

                    //node_delivery
                    // " - 'Delivery' is available.");
                    // "//cac:Delivery");
                    document_reference = string.Empty;

                    document_reference = "//cac:Delivery";

                    xml_node_list = null;

                    // Header delivery fields are read only when exactly one Delivery element
                    // exists anywhere in the document; with zero or several, only a log entry is
                    // written.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count != 1)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "Delivery" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count == 1)
                    {
                        // nodes_parent(//cac:PartyName//cbc:Name")
                        // datentype: text
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - Name
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name = xml_analyse.p_f_analyse(document_reference + "//cac:PartyName//cbc:Name", 1, false);

                        // nodes_parent(//cac:DeliveryLocation//cbc:ID")
                        // datentype: identifier
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - GlobalID
                        xml_node_node = null;

                        // The delivery location ID is stored as an identifier built from the node;
                        // it stays unchanged when absent.
                        xml_node_node = xml_analyse.p_f_analyse_node(document_reference + "//cac:DeliveryLocation//cbc:ID", 1, false);

                        if (xml_node_node != null)
                        {
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.location_identifier = new cls_BG_99_IDENTIFIER("cls_BG_13_DELIVERY_INFORMATION", "location_identifier", 0, xml_node_node);
                        }

                        // nodes_parent(//cbc:ActualDeliveryDate")
                        // datentype: date
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeDelivery - ActualDeliverySupplyChainEvent - OccurrenceDateTime
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date = xml_analyse.p_f_analyse(document_reference + "//cbc:ActualDeliveryDate", 1, false);

                        // deliver_to node_Address
                        // " - 'Delivery - DeliveryLocation Address- ' is available.");
                        // "//cac:Delivery//cac:DeliveryLocation//cac:Address"
                        document_reference = string.Empty;

                        // The address path sits below DeliveryLocation, and again exactly one
                        // match is needed.
                        document_reference = "//cac:Delivery//cac:DeliveryLocation//cac:Address";

                        xml_node_list = null;

                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "Delivery - DeliveryLocation Address- " + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // nodes_parent(//cbc:StreetName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - PostalTradeAddress - LineOne
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_1 = xml_analyse.p_f_analyse(document_reference + "//cbc:StreetName", 1, false);

                            // nodes_parent(//cbc:AdditionalStreetName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - PostalTradeAddress - LineTwo
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_2 = xml_analyse.p_f_analyse(document_reference + "//cbc:AdditionalStreetName", 1, false);

                            // nodes_parent(//cac:AddressLine//cbc:Line")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - PostalTradeAddress - LineThree
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_3 = xml_analyse.p_f_analyse(document_reference + "//cac:AddressLine//cbc:Line", 1, false);

                            // nodes_parent(//cbc:CityName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - PostalTradeAddress - CityName
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.city = xml_analyse.p_f_analyse(document_reference + "//cbc:CityName", 1, false);

                            // nodes_parent(//cbc:PostalZone")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - PostalTradeAddress - PostcodeCode
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.post_code = xml_analyse.p_f_analyse(document_reference + "//cbc:PostalZone", 1, false);

                            // nodes_parent(//cbc:CountrySubentity")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - PostalTradeAddress - CountrySubDivisionName
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_subdivision = xml_analyse.p_f_analyse(document_reference + "//cbc:CountrySubentity", 1, false);

                            // nodes_parent(//cac:Country//cbc:IdentificationCode")
                            // datentype: code
                            // regel: 1
                            // default: CII = ApplicableHeaderTradeDelivery - ShipToTradeParty - PostalTradeAddress - CountryID
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code = xml_analyse.p_f_analyse(document_reference + "//cac:Country//cbc:IdentificationCode", 1, false);

                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.p_wurde_analysiert = true;
                        }

                        {
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_defined_trade_contact = null;
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc = null;
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_universal_communication = null;
                            // The delivery group's zgf_ members are not filled here; zgf_uri gets
                            // an empty identifier object and the rest are set to null.
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_uri = new cls_BG_99_IDENTIFIER("cls_BG_13_DELIVERY_INFORMATION", "zgf_uri", 0);
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_description = null;
                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.p_wurde_analysiert = true;
                        }
                    }

                    // node_period
                    // " - 'InvoicePeriod' is available.");
                    // "//cac:InvoicePeriod");
                    document_reference = string.Empty;

                    document_reference = "//cac:InvoicePeriod";

                    xml_node_node = null;

                    // The invoice period is looked up with the root element as context, not
                    // through the Delivery block, so it is read even when no Delivery exists; its
                    // dates are stored in the delivery information's invoicing-period group.
                    xml_node_node = xml_analyse.p_f_analyse_parent_node(document_reference, xml_node, false);

                    if (xml_node_node == null)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "InvoicePeriod" + "' wurde nicht gefunden", true);
                    }
                    else
                    {
                        // nodes_parent(document_reference + "//cbc:StartDate")
                        // datentype: date
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeSettlement - BillingSpecifiedPeriod - StartDateTime
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:StartDate", xml_node_node, false);

                        // nodes_parent(document_reference + "//cbc:EndDate")
                        // datentype: date
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeSettlement - BillingSpecifiedPeriod - EndDateTime
                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:EndDate", xml_node_node, false);

                        p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.p_wurde_analysiert = true;
                    }

                    // node_payment_instructions
                    // " - 'PaymentMeans' is available.");
                    // "//cac:PaymentMeans")
                    document_reference = string.Empty;

                    document_reference = "//cac:PaymentMeans";

                    xml_node_list = null;

                    // Payment data is read only when exactly one PaymentMeans exists. With
                    // several, for example one for transfer and one for card, the whole payment
                    // block including card, account and mandate is skipped with a log entry.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count != 1)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "PaymentMeans" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count == 1)
                    {
                        // nodes_parent(document_reference + "//cbc:PaymentMeansCode")
                        // datentype: code
                        // regel: 1
                        // default: CII = SpecifiedTradeSettlementPaymentMeans - TypeCode
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code = xml_analyse.p_f_analyse(document_reference + "//cbc:PaymentMeansCode", 1, false);

                        // nodes_parent(document_reference + "//cbc:InstructionNote")
                        // datentype: text
                        // regel: 0..1
                        // default: CII = SpecifiedTradeSettlementPaymentMeans - Information
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text = xml_analyse.p_f_analyse(document_reference + "//cbc:InstructionNote", 1, false);

                        // nodes_parent(document_reference + "//cbc:PaymentID")
                        // datentype: text
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeSettlement - PaymentReference
                        p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information = xml_analyse.p_f_analyse(document_reference + "//cbc:PaymentID", 1, false);

                        // node CARD_ACCOUNT
                        // " - 'CardAccount' is available.");
                        // "//cac:CardAccount")
                        document_reference = string.Empty;

                        // The card query starts from the root with //, so it searches the whole
                        // document, not only inside the PaymentMeans found above; the same holds
                        // for the account and mandate queries below.
                        document_reference += "//cac:CardAccount";

                        xml_node_list = null;

                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "CardAccount" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // nodes_parent(//cbc:PrimaryAccountNumberID")
                            // datentype: identifier
                            // regel: 1
                            // default: CII = ApplicableHeaderTradeSettlement - ApplicableTradeSettlementFinanceTerm - AccountName
                            p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number = xml_analyse.p_f_analyse(document_reference + "//cbc:PrimaryAccountNumberID", 1, false);

                            // nodes_parent(//cbc:HolderName")
                            // datentype: text
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementPaymentMeans - SpecifiedCreditCardAccount - HolderName
                            p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.holder_name = xml_analyse.p_f_analyse(document_reference + "//cbc:HolderName", 1, false);

                            p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.p_wurde_analysiert = true;
                        }

                        //node BG_17_CREDIT_TRANSFERS
                        // " - 'PayeeFinancialAccount' is available.");
                        // "//cac:PayeeFinancialAccount");
                        document_reference = string.Empty;

                        document_reference += "//cac:PayeeFinancialAccount";

                        xml_node_list = null;

                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "PayeeFinancialAccount" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // At most one credit transfer is created, and only when exactly one
                            // PayeeFinancialAccount exists in the document.
                            cls_BG_17_CREDIT_TRANSFER BG_17 = null;
                            {
                                BG_17 = null;

                                BG_17 = new cls_BG_17_CREDIT_TRANSFER(p_rechnung_02);

                                // nodes_parent(//cbc:ID")
                                // datentype: identifier
                                // regel: 1
                                // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementPaymentMeans - PayeePartyCreditorFinancialAccount - IBANID
                                // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementPaymentMeans - PayeePartyCreditorFinancialAccount - ProprietaryID (das darf nur Wert 1:1 sein - eindeutige Angabe)
                                BG_17.account_identifier.identifier = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:ID", xml_node_list[0], false);

                                // nodes_parent(//cbc:Name")
                                // datentype: text
                                // regel: 0..1
                                // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementPaymentMeans - PayeePartyCreditorFinancialAccount - AccountName
                                BG_17.account_name = xml_analyse.p_f_analyse(document_reference + "//cbc:Name", 1, false);

                                // nodes_parent(//cac:FinancialInstitutionBranch//cbc:ID")
                                // datentype: identifier
                                // regel: 0..1
                                // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementPaymentMeans - PayeeSpecifiedCreditorFinancialInstitution - BICID
                                BG_17.service_provider_identifier.identifier = xml_analyse.p_f_analyse(document_reference + "//cac:FinancialInstitutionBranch//cbc:ID", 1, false);

                                BG_17.zgf_iban_id = null;

                                p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Add(BG_17);

                                BG_17.p_wurde_analysiert = true;
                            }
                        }

                        //node BG_19_DIRECT_DEBIT
                        // " - 'PaymentMandate' is available.");
                        // "//cac:PaymentMandate");
                        document_reference = string.Empty;

                        document_reference += "//cac:PaymentMandate";

                        xml_node_list = null;

                        xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                        if (xml_node_list.Count != 1)
                        {
                            cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "PaymentMandate" + "' wurde nicht gefunden", true);
                        }
                        else if (xml_node_list.Count == 1)
                        {
                            // nodes_parent(//cbc:ID")
                            // datentype: identifier
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementPaymentMeans - ApplicableTradeSettlementMandate - ID
                            p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:ID", xml_node_list[0], false);

                            // nodes_parent(//cac:PayerFinancialAccount//cbc:ID")
                            // datentype: identifier
                            // regel: 0..1
                            // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementPaymentMeans - PayerPartyDebtorFinancialAccount - ProprietaryID
                            p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier.identifier = xml_analyse.p_f_analyse(document_reference + "//cac:PayerFinancialAccount//cbc:ID", 1, false);

                            p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.p_wurde_analysiert = true;
                        }

                        {
                            // The payment group is marked as analysed once a single PaymentMeans
                            // was found, even if card, account or mandate were missing.
                            p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_wurde_analysiert = true;
                        }
                    }

                    // node_document_level_allowance_node_allow_charge
                    // BT-92 - BT-103
                    // " - 'AllowanceCharge' is available.");
                    // "cac:AllowanceCharge"
                    document_reference = string.Empty;

                    // Unlike the other queries, this path has no leading //, so SelectNodes on the
                    // root element returns only AllowanceCharge elements that are direct children
                    // of the root. Those inside invoice lines or prices are not taken.
                    document_reference = "cac:AllowanceCharge";

                    xml_node_list = null;

                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count == 0)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "AllowanceCharge" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count > 0)
                    {
                        foreach (XmlNode node in xml_node_list)
                        {
                            // nodes_parent(document_reference + "//cbc:ChargeIndicator")
                            xml_node_node = null;

                            // The ChargeIndicator is looked up with the AllowanceCharge node as
                            // context; when it is missing, the text stays empty.
                            xml_node_node = xml_analyse.p_f_analyse_parent_node(document_reference + "//cbc:ChargeIndicator", node, false);

                            l_name = string.Empty;

                            if (xml_node_node == null)
                            {
                                l_name = string.Empty;
                            }
                            else
                            {
                                l_name = xml_node_node.InnerText;
                            }

                            // The text is compared exactly: "false" makes an allowance and "true"
                            // a charge. A missing indicator, "False" or a value with surrounding
                            // spaces matches neither, and that AllowanceCharge is skipped without
                            // a log entry.
                            if (l_name == "false")
                            {
                                BG_20 = null;
                                {
                                    BG_20 = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES(p_rechnung_02);

                                    // nodes_parent(document_reference + "//cbc:Amount")
                                    // datentype: amount
                                    // regel: 1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - ActualAmount
                                    BG_20.amount = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:Amount", node, false);

                                    // nodes_parent(document_reference + "//cbc:BaseAmount")
                                    // datentype: amount
                                    // regel: 0..1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - BasisAmount
                                    BG_20.base_amount = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:BaseAmount", node, false);

                                    // nodes_parent(document_reference + "//cbc:MultiplierFactorNumeric")
                                    // datentype: amount
                                    // regel: 0..1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - CalculationPercent
                                    BG_20.percentage = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:MultiplierFactorNumeric", node, false);

                                    // nodes_parent(document_reference + "//cbc:AllowanceChargeReason")
                                    // datentype: text
                                    // regel: 0..1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - Reason 
                                    BG_20.reason = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:AllowanceChargeReason", node, false);

                                    // nodes_parent(document_reference + "//cbc:AllowanceChargeReasonCode")
                                    // datentype: code
                                    // regel: 0..1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - ReasonCode
                                    BG_20.reason_code = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:AllowanceChargeReasonCode", node, false);

                                    // VAT breakdown
                                    xml_node_node = null;

                                    // When the TaxCategory is missing, it is logged, but the
                                    // allowance is still added with empty category code and rate.
                                    xml_node_node = xml_analyse.p_f_analyse_parent_node(document_reference + "//cac:TaxCategory", node, false);

                                    if (xml_node_node == null)
                                    {
                                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "TaxCategory" + "' wurde nicht gefunden", true);
                                    }
                                    else
                                    {
                                        // BT-95 vat_category_code
                                        // nodes_parent(//cac:TaxCategory//cbc:ID")
                                        // datentype: code
                                        // regel: 1
                                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - CategoryTradeTax
                                        BG_20.vat_category_code = xml_analyse.p_f_analyse_parent(document_reference + "//cac:TaxCategory//cbc:ID", xml_node_node, false);

                                        // BT-96 vat_rate
                                        // nodes_parent(//cac:TaxCategory//cbc:Percent")
                                        // datentype: amount
                                        // regel: 1
                                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - ApplicableTradeTax
                                        BG_20.vat_rate = xml_analyse.p_f_analyse_parent(document_reference + "//cac:TaxCategory//cbc:Percent", xml_node_node, false);
                                    }

                                    {
                                        BG_20.zgf_description = null;
                                        BG_20.zgf_tax_type_code = null;
                                        BG_20.zgf_charge_indicator = null;

                                        // Each allowance is appended in document order and marked
                                        // as analysed, whether or not its tax category was found.
                                        p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(BG_20);

                                        BG_20.p_wurde_analysiert = true;
                                    }
                                }
                            }
                            else if (l_name == "true")
                            {
                                BG_21 = null;
                                {
                                    BG_21 = new cls_BG_21_DOCUMENT_LEVEL_CHARGES(p_rechnung_02);

                                    // nodes_parent(document_reference + "//cbc:Amount")
                                    // datentype: amount
                                    // regel: 1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedLogisticsServiceCharge - AppliedAmount
                                    BG_21.amount = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:Amount", node, false);

                                    // nodes_parent(document_reference + "//cbc:BaseAmount")
                                    // datentype: amount
                                    // regel: 0..1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - BasisAmount
                                    BG_21.base_amount = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:BaseAmount", node, false);

                                    // nodes_parent(document_reference + "//cbc:MultiplierFactorNumeric")
                                    // datentype: amount
                                    // regel: 0..1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - CalculationPercent
                                    BG_21.percentage = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:MultiplierFactorNumeric", node, false);

                                    // nodes_parent(document_reference + "//cbc:AllowanceChargeReason")
                                    // datentype: text
                                    // regel: 0..1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - Reason 
                                    BG_21.reason = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:AllowanceChargeReason", node, false);

                                    // nodes_parent(document_reference + "//cbc:AllowanceChargeReasonCode")
                                    // datentype: code
                                    // regel: 0..1
                                    // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeAllowanceCharge - ReasonCode
                                    BG_21.reason_code = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:AllowanceChargeReasonCode", node, false);

                                    // VAT breakdown
                                    xml_node_node = null;

                                    // As for allowances, a missing TaxCategory is only logged and
                                    // the charge is still added without category code and rate.
                                    xml_node_node = xml_analyse.p_f_analyse_parent_node(document_reference + "//cac:TaxCategory", node, false);

                                    if (xml_node_node == null)
                                    {
                                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "TaxCategory" + "' wurde nicht gefunden", true);
                                    }
                                    else
                                    {
                                        // BT-102 vat_category_code
                                        // nodes_parent(//cac:AllowanceCharge//cac:TaxCategory//cbc:ID")
                                        // datentype: code
                                        // regel: 1
                                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedLogisticsServiceCharge - CategoryTradeTax
                                        BG_21.vat_category_code = xml_analyse.p_f_analyse_parent(document_reference + "//cac:TaxCategory//cbc:ID", xml_node_node, false);

                                        // BT-103 vat_rate
                                        // nodes_parent(//cac:AllowanceCharge//cac:TaxCategory//cbc:Percent")
                                        // datentype: amount
                                        // regel: 1
                                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedLogisticsServiceCharge - ApplicableTradeTax
                                        BG_21.vat_rate = xml_analyse.p_f_analyse_parent(document_reference + "//cac:TaxCategory//cbc:Percent", xml_node_node, false);
                                    }

                                    {
                                        BG_21.zgf_description = null;
                                        BG_21.zgf_tax_type_code = null;
                                        BG_21.zgf_charge_indicator = null;
                                        BG_21.zgf_description = null;
                                        BG_21.zgf_tax_type_code = null;
                                        BG_21.zgf_charge_indicator = null;

                                        // Each charge is appended in document order and marked as
                                        // analysed.
                                        p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(BG_21);

                                        BG_21.p_wurde_analysiert = true;
                                    }
                                }
                            }
                        }
                    }

                    // node_document_totals
                    // " - 'LegalMonetaryTotal' is available.");
                    // "//cac:LegalMonetaryTotal")
                    document_reference = string.Empty;

                    document_reference = "//cac:LegalMonetaryTotal";

                    xml_node_list = null;

                    // Totals are read only when exactly one LegalMonetaryTotal exists; otherwise
                    // all total fields stay empty.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count != 1)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "LegalMonetaryTotal" + "' wurde nicht gefunden", true);
                    }
                    else if (xml_node_list.Count == 1)
                    {
                        // nodes_parent(//cbc:LineExtensionAmount")
                        // datentype: amount
                        // regel: 1
                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation - LineTotalAmount
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount = xml_analyse.p_f_analyse(document_reference + "//cbc:LineExtensionAmount", 1, false);

                        // nodes_parent(//cbc:AllowanceTotalAmount")
                        // datentype: amount
                        // regel: bedingt 1
                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation - AllowanceTotalAmount
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level = xml_analyse.p_f_analyse(document_reference + "//cbc:AllowanceTotalAmount", 1, false);

                        // nodes_parent(//cbc:ChargeTotalAmount")
                        // datentype: amount
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation - ChargeTotalAmount
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level = xml_analyse.p_f_analyse(document_reference + "//cbc:ChargeTotalAmount", 1, false);

                        // nodes_parent(//cbc:TaxExclusiveAmount")
                        // datentype: amount
                        // regel: +
                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation - TaxBasisTotalAmount 
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat = xml_analyse.p_f_analyse(document_reference + "//cbc:TaxExclusiveAmount", 1, false);

                        // nodes_parent(//cbc:TaxInclusiveAmount")
                        // datentype: amount
                        // regel: +
                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation - GrandTotalAmount
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat = xml_analyse.p_f_analyse(document_reference + "//cbc:TaxInclusiveAmount", 1, false);

                        // nodes_parent(//cbc:PrepaidAmount")
                        // datentype: amount
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation - TotalPrepaidAmount
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount = xml_analyse.p_f_analyse(document_reference + "//cbc:PrepaidAmount", 1, false);

                        // nodes_parent(//cbc:PayableRoundingAmount")
                        // datentype: amount
                        // regel: 0..1
                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation - RoundingAmount
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount = xml_analyse.p_f_analyse(document_reference + "//cbc:PayableRoundingAmount", 1, false);

                        // nodes_parent(//cbc:PayableAmount")
                        // datentype: amount
                        // regel: +
                        // default: CII = ApplicableHeaderTradeSettlement - SpecifiedTradeSettlementHeaderMonetarySummation - DuePayableAmount
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment = xml_analyse.p_f_analyse(document_reference + "//cbc:PayableAmount", 1, false);

                        // Marked as analysed only inside the exactly-one branch.
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.p_wurde_analysiert = true;
                    }

                    // node_document_totals_node_tax_total
                    // " - 'TaxTotal' is available.");
                    // "//cac:TaxTotal//cbc:TaxAmount"
                    document_reference = string.Empty;

                    document_reference = "//cac:TaxTotal//cbc:TaxAmount";

                    xml_node_list_XX = null;

                    // All TaxAmount nodes below any TaxTotal are fetched, including those inside
                    // TaxSubtotal; the loop filters them.
                    xml_node_list_XX = xml_analyse.p_f_analyse_node_list(document_reference);

                    if (xml_node_list_XX.Count == 0)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "TaxTotal" + "' wurde nicht gefunden", true);
                    }
                    else
                    {
                        foreach (var node in xml_node_list_XX)
                        {
                            // Only nodes whose parent's qualified name contains "cac:TaxTotal" are
                            // kept. Example: a TaxAmount inside cac:TaxSubtotal has a parent named
                            // "cac:TaxSubtotal", which does not contain that text, and is skipped.
                            // The test depends on the prefix being cac.
                            if (node.ParentNode.Name.Contains("cac:TaxTotal") == false)
                            {
                                continue;
                            }

                            // A TaxAmount without any attribute cannot be assigned to a currency
                            // and is skipped.
                            if (node.Attributes.Count == 0)
                            {
                                continue;
                            }

                            foreach (XmlAttribute element in node.Attributes)
                            {
                                if (element.Name != "currencyID")
                                {
                                    continue;
                                }

                                // The currencyID attribute decides where the amount goes. Example:
                                // with invoice currency EUR and accounting currency USD, the
                                // amount tagged EUR becomes total_vat_amount and the one tagged
                                // USD becomes the accounting-currency amount. If both codes are
                                // equal, the first branch wins; a currency matching neither is
                                // ignored; several amounts in the same currency leave the last
                                // one.
                                if (element.Value == p_BG_00_INVOICE.invoice_currency_code)
                                {
                                    p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount = node.InnerText;
                                }
                                else if (element.Value == p_BG_00_INVOICE.vat_accounting_currency_code)
                                {
                                    p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr = node.InnerText;
                                    p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_acc_curr_id = p_BG_00_INVOICE.vat_accounting_currency_code;
                                }
                            }
                        }
                    }

                    // VAT breakdown
                    // node_tax_breakdown
                    // " - 'TaxSubtotal' is available.");
                    // "//cac:TaxTotal//cac:TaxSubtotal"
                    document_reference = string.Empty;

                    document_reference = "//cac:TaxTotal//cac:TaxSubtotal";

                    xml_node_list = null;

                    // Every TaxSubtotal under any TaxTotal is taken; having none is only logged.
                    xml_node_list = p_xml_document.DocumentElement.SelectNodes(document_reference, XmlNamespaceManagerXX);

                    if (xml_node_list.Count == 0)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "TaxSubtotal" + "' wurde nicht gefunden", true);
                    }
                    else
                    {
                        BG_23 = null;
                        {
                            // A single VAT breakdown object holds all subtotals. It is added to
                            // the invoice before it is filled, so it is already in the list if a
                            // later subtotal throws.
                            BG_23 = new cls_BG_23_VAT_BREAKDOWN(p_rechnung_02);

                            BG_23.zgf_tax_type_code = null;
                            BG_23.zgf_line_total_basis_amount = null;
                            BG_23.zgf_allow_charge_basis_amount = null;

                            p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(BG_23);

                            foreach (XmlNode node in xml_node_list)
                            {
                                BG_99_TAX_SUB_TOTAL = null;
                                {
                                    BG_99_TAX_SUB_TOTAL = new cls_BG_99_TAX_SUB_TOTAL(p_rechnung_02);

                                    // Taxable and tax amount are read with the subtotal node as
                                    // context, so each subtotal gets its own values.
                                    BG_99_TAX_SUB_TOTAL.category_taxable_amount = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:TaxableAmount", node, false);
                                    BG_99_TAX_SUB_TOTAL.category_tax_amount = xml_analyse.p_f_analyse_parent(document_reference + "//cbc:TaxAmount", node, false);

                                    xml_node_node = null;

                                    xml_node_node = xml_analyse.p_f_analyse_parent_node(document_reference + "//cac:TaxCategory", node, false);

                                    // A missing TaxCategory is logged, but the subtotal is still
                                    // added with an empty category.
                                    if (xml_node_node == null)
                                    {
                                        cls_fehler_loggen.p_f_meldung_loggen("p_f_analysieren" + " - '" + "TaxCategory" + "' wurde nicht gefunden", true);
                                    }
                                    else
                                    {
                                        BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id = xml_analyse.p_f_analyse_parent(document_reference + "//cac:TaxCategory//cbc:ID", xml_node_node, false);
                                        BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent = xml_analyse.p_f_analyse_parent(document_reference + "//cac:TaxCategory//cbc:Percent", xml_node_node, false);
                                        BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason = xml_analyse.p_f_analyse_parent(document_reference + "//cac:TaxCategory//cbc:TaxExemptionReason", xml_node_node, false);
                                        BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code = xml_analyse.p_f_analyse_parent(document_reference + "//cac:TaxCategory//cbc:TaxExemptionReasonCode", xml_node_node, false);
                                    }

                                    BG_23.p_liste_TAX_SUB_TOTALS.Add(BG_99_TAX_SUB_TOTAL);

                                    BG_99_TAX_SUB_TOTAL.p_wurde_analysiert = true;
                                }
                            }

                            // The breakdown is marked as analysed after all subtotals have been
                            // added.
                            BG_23.p_wurde_analysiert = true;
                        }
                    }

                    // Reached only when the whole header parse ran without an exception; it turns
                    // the step below into a success.
                    l_ok2 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", count_try));
                }

                count_schritte++;

                if (l_ok2 == false)
                {
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                }
                // This test also catches a stop flag set by a failed Base64 decoding during the
                // header parse, which ends the stage before the invoice lines.
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }

            ia = 0;

            // If any earlier step set the stop flag, ib becomes 0 and the invoice-line stage is
            // skipped, so erg stays false.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                ib = 0;
            }

            // Auswertung der Invoice invoice_line
            for (ia = 1; ia == ib; ia++)
            {
                // Third stage: invoice lines. A new list is made on each run, so lines from an
                // earlier analysis are not passed on.
                xml_node_list_invoice = null;

                xml_node_list_invoice = new System.Collections.Generic.List<XmlNode>();

                // l_count_nodes still holds the count from the invoice or credit note search.
                // Children are copied only when exactly one such element was found; otherwise the
                // list stays empty and the step fails. All child nodes are copied, not only line
                // elements, and the parent element is the one found in the check before the file
                // was loaded.
                if (l_count_nodes == 1)
                {
                    foreach (XmlNode element in xml_node_list_YY[0].ChildNodes)
                    {
                        xml_node_list_invoice.Add(element);
                    }
                }

                l_count_nodes = 0;

                l_count_nodes = xml_node_list_invoice.Count;

                count_schritte++;

                // An empty child list means there is nothing to read lines from, which fails the
                // step and leaves erg false.
                if (l_count_nodes == 0)
                {
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", count_schritte));
                    }
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                {
                    // Line parsing is delegated to the invoice together with the result tree; it
                    // may set the stop flag, which is tested right after.
                    p_rechnung_02.p_v_invoiceline(p_BG_00_INVOICE, xml_node_list_invoice);
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // The only place erg becomes true, so the method returns true only when all three
                // stages ran to the end without a stop.
                erg = true;
            }

            ia = 0;

            xml_node_list_XX = new System.Collections.Generic.List<XmlNode>();

            if (p_xml_document != null && p_xml_document.ChildNodes.Count == 1)
            {
                {
                    cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(xml_node_list_XX, p_xml_document.ChildNodes[0]);
                }
            }
            else if (p_xml_document != null && p_xml_document.ChildNodes.Count == 2)
            {
                {
                    cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(xml_node_list_XX, p_xml_document.ChildNodes[1]);
                }
            }

            BG_01 = null;
            BG_03 = null;
            BG_20 = null;
            BG_21 = null;
            BG_23 = null;
            BG_24 = null;
            BG_99_IDENTIFIER = null;
            BG_99_TAX_SUB_TOTAL = null;
            xml_analyse = null;
            z = null;

            XmlNamespaceManagerXX = null;
            xml_node_list = null;
            xml_node_listYY = null;

            xml_node_list_alle = null;
            xml_node_list_XX = null;
            xml_node_list_YY = null;
            xml_node_list_identifier = null;
            xml_node_list_invoice = null;

            xml_node = null;
            xml_node_node = null;

            xml_node_reference = null;

            invoice = null;
            l_name = null;
            attachment_content = null;
            attachment_inner_xml = null;

            document_reference = null;
            supporting_document_reference = null;
            supporting_document_description = null;
            external_document_location = null;
            attached_document = null;
            attached_document_mime_code = null;
            attached_document_filename = null;
            l_txt_invalid_xml = null;

            l_count_nodes = 0;

            count_schritte = 0;
            ia = 0;
            ib = 0;

            // false means a stage ended early; the details were already reported through the stop,
            // try and log helpers.
            return erg;
        }
    }
}

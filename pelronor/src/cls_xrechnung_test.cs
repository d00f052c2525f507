/*
 * Reads a UBL invoice file into an XmlDocument and copies its header values into the
 * cls_BG_00_INVOICE the caller passes in. It then parses the root-level notes and the supplier
 * party into a local xrechnung object. Every value lookup goes through the NodeAsXxx helpers,
 * which run one XPath against a context node and return a default value instead of failing when
 * the node is missing. All queries share one XmlNamespaceManager with fixed ubl, cac and cbc
 * prefixes, so that manager must exist before the first lookup. The party reader calls the address
 * reader and the legal-organisation reader in turn, and those build ZUGFeRD types such as GlobalID
 * and LegalOrganization.
 */
using System;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using s2industries.ZUGFeRD;

namespace pelronor
{
    /// <summary>
    /// Static reader with no instance state: the entry method works only on its parameters and
    /// locals, and the private helpers below are pure functions of their arguments.
    /// </summary>
    class cls_xrechnung_test
    {
        /// <summary>
        /// Fills l_BG_00_INVOICE in place and returns nothing, so the caller must pass in an object
        /// whose BG_07_BUYER and BG_04_SELLER members, with their BG_POSTAL_ADDRESS and BG_CONTACT
        /// parts, are already created; every assignment below dereferences them directly.
        /// </summary>
        internal static void p_v_auslesen_test(cls_BG_00_INVOICE l_BG_00_INVOICE, string l_xml_datei)
        {
            #region Initialisierung
            // Counter that is increased before each guarded step and passed to the error handler
            // as text: 1 means the load failed and 2 means the namespace scan failed.
            int l_err_code = 0;

            // FileMode.Open requires the file to exist; a missing path throws here, before any of
            // the guarded blocks below.
            var l_Stream = new System.IO.FileStream(l_xml_datei, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            #endregion

            #region Root

            XmlDocument l_doc = null;

            try
            {
                l_err_code++;
                l_doc = new XmlDocument();
                // Parses the whole stream into memory; a malformed XML file throws inside this try
                // and goes to the handler with code 1.
                l_doc.Load(l_Stream);
            }
            catch (Exception f_err)
            {
                // The handler's result is stored in p_stop and the method returns, since there is no document to read.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(f_err, false, true, false, string.Format("{0}", l_err_code));
                return;
            }
            finally
            {
                l_Stream.Dispose();
            }

            XmlNamespaceManager l_nsmgr = null;

            try
            {
                l_err_code++;
                // The manager is bound to the document's NameTable so that prefix lookups match
                // the atomised names the parser already created.
                l_nsmgr = new XmlNamespaceManager(l_doc.DocumentElement.OwnerDocument.NameTable);

                // Check default namespace
                foreach (XmlAttribute xmlAttribute in l_doc.DocumentElement.Attributes)
                {
                    // An attribute such as xmlns:cbc="…" has the prefix xmlns and the local name
                    // cbc, so its namespace is registered under cbc.
                    if (xmlAttribute.Prefix == "xmlns")
                    {
                        l_nsmgr.AddNamespace(xmlAttribute.LocalName, xmlAttribute.Value);
                    }
                    else if (xmlAttribute.Name == "xmlns")
                    {
                        // A bare xmlns="…" attribute declares the default namespace, which is
                        // registered under the empty prefix.
                        l_nsmgr.AddNamespace(string.Empty, xmlAttribute.Value);
                    }
                }
            }
            catch (Exception f_err)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(f_err, false, true, false, string.Format("{0}", l_err_code));
            }

            l_nsmgr = null;
            // A fresh manager is built, so every XPath below resolves only the fixed prefixes
            // registered next, whatever prefixes the file itself declares; a file that binds cbc
            // to another URI still matches these queries.
            l_nsmgr = new XmlNamespaceManager(l_doc.DocumentElement.OwnerDocument.NameTable);

            l_nsmgr.AddNamespace("ubl", "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2");
            l_nsmgr.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            l_nsmgr.AddNamespace("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            l_nsmgr.AddNamespace("cec", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
            l_nsmgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            l_nsmgr.AddNamespace("qdt", "urn:oasis:names:specification:ubl:schema:xsd:QualifiedDataTypes-2");
            l_nsmgr.AddNamespace("udt", "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2");

            // NodeAsBool with default false: a missing or empty TestIndicator gives false, "true"
            // in any case or "1" gives true, and any other text gives false.
            bool l_boolean_wert = NodeAsBool(l_doc.DocumentElement, "//cbc:TestIndicator", l_nsmgr, false);
            string l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:ProfileID", l_nsmgr, "");
            // With a leading "//", SelectSingleNode returns the first cbc:ID in document order
            // anywhere in the invoice, so this reads the invoice number only when that element
            // comes before any nested ID.
            l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:ID", l_nsmgr, "");

                // IssueDate in the usual UBL form YYYY-MM-DD has length 10 with dashes at
                // positions 4 and 7, so it takes the dash branch of the auto-detect in
                // NodeAsDateTime.
                var l_DateTimeISO = NodeAsDateTime(l_doc.DocumentElement, "//cbc:IssueDate", l_nsmgr);

                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:ID", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:IssueDate", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:InvoiceTypeCode", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:DocumentCurrencyCode", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:TaxCurrencyCode", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:TaxPointDate", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:InvoicePeriod/cbc:DescriptionCode", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:InvoicePeriod/cbc:StartDate", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:InvoicePeriod/cbc:EndDate", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:DueDate", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:BuyerReference", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:ProjectReference/cbc:ID", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:ContractDocumentReference/cbc:ID", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:OrderReference/cbc:ID", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:OrderReference/cbc:SalesOrderID", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:ReceiptDocumentReference/cbc:ID", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:DespatchDocumentReference/cbc:ID", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:OriginatorDocumentReference/cbc:ID", l_nsmgr);
                // The predicate keeps only an AdditionalDocumentReference ID whose later sibling
                // DocumentTypeCode has exactly the text '130'; an ID whose type code comes before
                // it in the element order does not match.
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:AdditionalDocumentReference/cbc:ID[following-sibling::cbc:DocumentTypeCode = '130']", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cbc:AccountingCost", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:PaymentTerms/cbc:Note", l_nsmgr);
                XmlNode l_node = null;
                XmlNodeList l_nodeList1 = null;
                XmlNodeList l_nodeList = null;
                l_node = l_doc.DocumentElement.SelectSingleNode("//cac:PaymentMeans/cac:PayeeFinancialAccount", l_nsmgr);
                l_wert = NodeAsString(l_doc.DocumentElement, "//cac:PaymentMeans/cac:PayeeFinancialAccount/cbc:ID", l_nsmgr);

                // eingebaut ur Überprüfung direkte parent --> child -->  Subchild
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:InvoicePeriod", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:OrderReference", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:BillingReference", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:AccountingSupplierParty", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:AccountingCustomerParty", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:PaymentMeans", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:PaymentTerms", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:AllowanceCharge", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:TaxTotal", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:LegalMonetaryTotal", l_nsmgr);
                l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cac:InvoiceLine", l_nsmgr);

                // The loop adds one SubInvoiceLine step per pass until a level has no nodes, so
                // l_nodeList1 ends up holding the deepest non-empty level of nesting.
                string l_xpath = "/ubl:Invoice/cac:InvoiceLine";
                // Worked example: if lines nest one SubInvoiceLine deep, pass 1 keeps the
                // InvoiceLine nodes and queries the sub-lines, pass 2 keeps those and queries the
                // next level, which is empty, so the loop stops; with no InvoiceLine at all the
                // loop body never runs and l_nodeList1 stays null.
                while (l_nodeList.Count > 0)
                {
                    l_nodeList1 = l_nodeList;
                    l_xpath += "/cac:SubInvoiceLine";
                    l_nodeList = l_doc.SelectNodes(l_xpath, l_nsmgr);
                }

                // eingebaut von der Grundschleife mit // als Schleifenbeginn

                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:InvoicePeriod", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:OrderReference", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:BillingReference", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:AccountingSupplierParty", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:AccountingCustomerParty", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:PaymentMeans", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:PaymentTerms", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:AllowanceCharge", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:TaxTotal", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:LegalMonetaryTotal", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:InvoiceLine", l_nsmgr);

                // NodeAsString is called without an explicit default, so a missing element sets
                // the field to an empty string, never to null; the date is stored as the raw text,
                // not as the parsed value.
                l_BG_00_INVOICE.invoice_issue_date = NodeAsString(l_doc.DocumentElement, "//cbc:IssueDate", l_nsmgr);                                   // //Invoice/cbc:IssueDate
                l_BG_00_INVOICE.invoice_type_code = NodeAsString(l_doc.DocumentElement, "//cbc:InvoiceTypeCode", l_nsmgr);                              // //Invoice/cbc:InvoiceTypeCode
                l_BG_00_INVOICE.invoice_currency_code = NodeAsString(l_doc.DocumentElement, "//cbc:DocumentCurrencyCode", l_nsmgr);                     // //Invoice/cbc:DocumentCurrencyCode
                l_BG_00_INVOICE.vat_accounting_currency_code = NodeAsString(l_doc.DocumentElement, "//cbc:TaxCurrencyCode", l_nsmgr);                   // //Invoice/cbc:TaxCurrencyCode
                l_BG_00_INVOICE.value_added_tax_point_date = NodeAsString(l_doc.DocumentElement, "//cbc:TaxPointDate", l_nsmgr);                        // //Invoice/cbc:TaxPointDate
                // The tax point date code is taken from the DescriptionCode of the first
                // InvoicePeriod element.
                l_BG_00_INVOICE.value_added_tax_point_date_code = NodeAsString(l_doc.DocumentElement, "//cac:InvoicePeriod/cbc:DescriptionCode", l_nsmgr);
                //  //Invoice/cac:InvoicePeriod/cbc:DescriptionCode

                l_BG_00_INVOICE.payment_due_date = NodeAsString(l_doc.DocumentElement, "//cbc:DueDate", l_nsmgr);                                      // //Invoice/cbc:DueDate
                l_BG_00_INVOICE.buyer_reference = NodeAsString(l_doc.DocumentElement, "//cbc:BuyerReference", l_nsmgr);                                 // //Invoice/cbc:BuyerReference
                l_BG_00_INVOICE.project_reference = NodeAsString(l_doc.DocumentElement, "//cac:ProjectReference/cbc:ID", l_nsmgr);                     // //Invoice/cac:ProjectReference/cbc:ID
                l_BG_00_INVOICE.contract_reference = NodeAsString(l_doc.DocumentElement, "//cac:ContractDocumentReference/cbc:ID", l_nsmgr);           // //Invoice/cac:ContractDocumentReference/cbc:ID
                l_BG_00_INVOICE.purchase_order_reference = NodeAsString(l_doc.DocumentElement, "//cac:OrderReference/cbc:ID", l_nsmgr);                // //Invoice/cac:OrderReference/cbc:ID
                l_BG_00_INVOICE.sales_order_reference = NodeAsString(l_doc.DocumentElement, "//cac:OrderReference/cbc:SalesOrderID", l_nsmgr);         // //Invoice/cac:OrderReference/cbc:SalesOrderID
                l_BG_00_INVOICE.receiving_advice_reference = NodeAsString(l_doc.DocumentElement, "//cac:ReceiptDocumentReference/cbc:ID", l_nsmgr);    // //Invoice/cac:ReceiptDocumentReference/cbc:ID
                l_BG_00_INVOICE.despatch_advice_reference = NodeAsString(l_doc.DocumentElement, "//cac:DespatchDocumentReference/cbc:ID", l_nsmgr);    // //Invoice/cac:DespatchDocumentReference/cbc:ID
                l_BG_00_INVOICE.tender_or_lot_reference = NodeAsString(l_doc.DocumentElement, "//cac:OriginatorDocumentReference/cbc:ID", l_nsmgr);     // //Invoice/cac:OriginatorDocumentReference/cbc:ID
                l_BG_00_INVOICE.buyer_accounting_reference = NodeAsString(l_doc.DocumentElement, "//cbc:AccountingCost", l_nsmgr);                     // //Invoice/cbc:AccountingCost
                // Only the first PaymentTerms/Note is read; further notes or PaymentTerms blocks
                // are not collected.
                l_BG_00_INVOICE.payment_terms = NodeAsString(l_doc.DocumentElement, "//cac:PaymentTerms/cbc:Note", l_nsmgr);

                // BG-7
                string l_Xpath_BG_04_oder_BG_07;
                // One string variable is reused for the buyer and the seller sections; each block
                // sets its base path first and then appends a relative suffix for every field.
                l_Xpath_BG_04_oder_BG_07 = "//cac:AccountingCustomerParty";     // BG-7 BUYER
                l_nodeList = l_doc.DocumentElement.SelectNodes(l_Xpath_BG_04_oder_BG_07, l_nsmgr);
                l_Xpath_BG_04_oder_BG_07 = "//cac:AccountingCustomerParty/cac:Party";     // BG-7 BUYER

                // The legal name comes from PartyLegalEntity/RegistrationName and the trading name
                // from PartyName/Name; these are two separate elements, and either may be empty.
                l_BG_00_INVOICE.BG_07_BUYER.name = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:PartyLegalEntity/cbc:RegistrationName", l_nsmgr);                       // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName
                l_BG_00_INVOICE.BG_07_BUYER.trading_name = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:PartyName/cbc:Name", l_nsmgr);                               // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PartyName/cbc:Name
                l_BG_00_INVOICE.BG_07_BUYER.additional_legal_information = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:PartyLegalEntity/cbc:CompanyLegalForm", l_nsmgr); // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PartyLegalEntity/cbc:CompanyLegalForm

                // PostalAdress - BG-7
                l_Xpath_BG_04_oder_BG_07 = "//cac:AccountingCustomerParty/cac:Party/cac:PostalAddress";
                l_nodeList = l_doc.DocumentElement.SelectNodes(l_Xpath_BG_04_oder_BG_07, l_nsmgr);
                l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_1 = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:StreetName", l_nsmgr);                                     // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cbc:StreetName
                l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_2 = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:AdditionalStreetName", l_nsmgr);                           // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cbc:AdditionalStreetName
                // Only the first AddressLine/Line under the address becomes address_line_3;
                // additional lines are not read.
                l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_3 = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:AddressLine/cbc:Line", l_nsmgr);                           // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cac:AddressLine/cbc:Line
                l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.city = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:CityName", l_nsmgr);                                           // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cbc:CityName
                l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.post_code = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:PostalZone", l_nsmgr);                                     // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cbc:PostalZone
                l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_subdivision = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:CountrySubentity", l_nsmgr);                    // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:PostalAddress/cbc:CountrySubentity
                l_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_code = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:Country/cbc:IdentificationCode", l_nsmgr);                 // cac:Country/cbc:IdentificationCode

                // Contact - BG-7
                l_Xpath_BG_04_oder_BG_07 = "//cac:AccountingCustomerParty/cac:Party/cac:Contact";
                l_nodeList = l_doc.DocumentElement.SelectNodes(l_Xpath_BG_04_oder_BG_07, l_nsmgr);
                l_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.point = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:Name", l_nsmgr);                                            // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:Contact/cbc:Name
                l_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.telephone_number = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:Telephone", l_nsmgr);                       // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:Contact/cbc:Telephone
                l_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.email_address = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:ElectronicMail", l_nsmgr);                       // //Invoice/cac:AccountingCustomerParty/cac:Party/cac:Contact/cbc:ElectronicMail

                // The seller block repeats the buyer block field for field with
                // AccountingSupplierParty as its base, so any change to one mapping usually needs
                // the same change in the other.
                l_Xpath_BG_04_oder_BG_07 = "//cac:AccountingSupplierParty";     // BG-4 SELLER
                l_nodeList = l_doc.DocumentElement.SelectNodes(l_Xpath_BG_04_oder_BG_07, l_nsmgr);
                l_Xpath_BG_04_oder_BG_07 = "//cac:AccountingSupplierParty/cac:Party";     // BG-4 SELLER
                l_BG_00_INVOICE.BG_04_SELLER.name = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:PartyLegalEntity/cbc:RegistrationName", l_nsmgr);                       // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PartyLegalEntity/cbc:RegistrationName
                l_BG_00_INVOICE.BG_04_SELLER.trading_name = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:PartyName/cbc:Name", l_nsmgr);                               // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PartyName/cbc:Name
                l_BG_00_INVOICE.BG_04_SELLER.additional_legal_information = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:PartyLegalEntity/cbc:CompanyLegalForm", l_nsmgr); // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PartyLegalEntity/cbc:CompanyLegalForm

                // PostalAdress BG-4
                l_Xpath_BG_04_oder_BG_07 = "//cac:AccountingSupplierParty/cac:Party/cac:PostalAddress";
                l_nodeList = l_doc.DocumentElement.SelectNodes(l_Xpath_BG_04_oder_BG_07, l_nsmgr);
                l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_1 = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:StreetName", l_nsmgr);                                     // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:StreetName
                l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_2 = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:AdditionalStreetName", l_nsmgr);                           // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:AdditionalStreetName
                l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_3 = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:AddressLine/cbc:Line", l_nsmgr);                           // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cac:AddressLine/cbc:Line
                l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.city = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:CityName", l_nsmgr);                                           // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:CityName
                l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.post_code = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:PostalZone", l_nsmgr);                                     // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:PostalZone
                l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_subdivision = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:CountrySubentity", l_nsmgr);                    // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:PostalAddress/cbc:CountrySubentity
                l_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_code = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cac:Country/cbc:IdentificationCode", l_nsmgr);                 // cac:Country/cbc:IdentificationCode

                // Contact - BG-4
                l_Xpath_BG_04_oder_BG_07 = "//cac:AccountingSupplierParty/cac:Party/cac:Contact";
                l_nodeList = l_doc.DocumentElement.SelectNodes(l_Xpath_BG_04_oder_BG_07, l_nsmgr);
                l_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.point = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:Name", l_nsmgr);                                            // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:Contact/cbc:Name
                l_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.telephone_number = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:Telephone", l_nsmgr);                       // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:Contact/cbc:Telephone
                l_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.email_address = NodeAsString(l_doc.DocumentElement, l_Xpath_BG_04_oder_BG_07 + "/cbc:ElectronicMail", l_nsmgr);                       // //Invoice/cac:AccountingSupplierParty/cac:Party/cac:Contact/cbc:ElectronicMail

                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:AdditionalDocumentReference", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:AdditionalItemProperty", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:AllowanceCharge", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:AllowanceCharge[cbc:ChargeIndicator = 'false']", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:AllowanceCharge[cbc:ChargeIndicator = 'true']", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:BillingReference", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:BillingReference/cac:InvoiceDocumentReference", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:Delivery", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:DeliveryLocation/cac:Address", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:InvoiceLine", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:InvoicePeriod", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:Item", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:Item/cac:ClassifiedTaxCategory", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:LegalMonetaryTotal", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:OrderReference", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:Party/cac:Contact", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:Party/cac:PostalAddress", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:PayeeParty", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:PaymentMeans", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:PaymentTerms", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:PostalAddress", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:Price", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:TaxRepresentativeParty", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:TaxTotal", l_nsmgr);
                l_nodeList = l_doc.DocumentElement.SelectNodes("//cac:TaxTotal/cac:TaxSubtotal", l_nsmgr);
                #endregion
            #region alles in das neue Objekt übernehmen
            // BG-00 INVOICE

            xrechnung l_xrechnung;
            l_xrechnung = new xrechnung();

            // Mehrere BG-24 --> name prefix "#DOC-BG00017#" --   "#SKOSTO#"
            l_nodeList = l_doc.SelectNodes("/ubl:Invoice/cbc:Note", l_nsmgr);

            foreach (XmlNode noteSingle in l_nodeList)
            {
                // The XPath "." selects the note element itself, so the result is its full
                // InnerText.
                string text = NodeAsString(noteSingle, ".", l_nsmgr);
                if (string.IsNullOrWhiteSpace(text))
                    continue;

                // Splitting on '#' and dropping empty entries turns "#ABC#Some text" into the two
                // sections "ABC" and "Some text"; the leading '#' leaves no empty first entry.
                string[] _section = text.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                string _subject = string.Empty;

                // A subject is taken only when there are at least two sections and the first has
                // exactly three characters. "#ABC#Some text" gives subject ABC and text "Some
                // text". "Ab#cd" keeps an empty subject and the full text "Ab#cd". Any sections
                // after the second are not kept in the text.
                if (_section.Length > 1 && _section[0].Length == 3)
                {
                    _subject = _section[0];
                    text = _section[1];
                }

                // SubjectCodes.Invalid and the three-character subject, or an empty string when
                // none was found, are passed to SubjectCodesExtensions.FromString; a note is added
                // for every non-blank note, whether or not a subject was recognised.
                SubjectCodes l_SubjectCodes = SubjectCodesExtensions.FromString(SubjectCodes.Invalid, _subject);
                l_xrechnung.p_list_nodes.Add(new node(text, l_SubjectCodes));
            }

            #endregion

            // The XmlDocument itself is passed as the context node, which works because
            // XmlDocument derives from XmlNode, and "//" searches the whole document from its
            // root.
            string l_BuyerReferenz = NodeAsString(l_doc, "//cbc:BuyerReference", l_nsmgr);

            #region Seller

            // The leading "//" must stay: pr_f_nodeAsParty appends "/cac:PostalAddress" to this
            // same path and evaluates it against the Party node. A relative path would then look
            // for AccountingSupplierParty beneath Party and find nothing, while "//" searches from
            // the document root and still finds the supplier address.
            l_xrechnung.Seller = pr_f_nodeAsParty(l_doc.DocumentElement, "//cac:AccountingSupplierParty/cac:Party", l_nsmgr);          // "/" stehen lassen

            #endregion

        }

        #region NodeAsXxx aus XPath-Helper.cs  nicht in C# Suchen


        /// <summary>
        /// A null context node returns defaultValue at once, and so does a missing or empty
        /// element, because NodeAsString returns an empty string in both cases.
        /// </summary>
        private static bool NodeAsBool(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, bool defaultValue = true)
        {
            if (node == null)
                return defaultValue;

            var v = NodeAsString(node, xpath, nsmgr);

            // The comparison is against String.Empty only, so whitespace-only text is not treated
            // as empty: it fails the "true" and "1" checks and returns false rather than the
            // default.
            if (v == String.Empty)
                return defaultValue;

            // XML-Schema spec defines two valid values for the boolean primitive type: "1" and "0".
            // In addition to those two values, XML-Schema also establishes "true" and "false" as the only recommended values.
            if (v.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || v.Trim() == "1")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the InnerText of the first node the XPath selects relative to node, which joins
        /// the text of all descendants; a missing node gives defaultValue, which callers may set to
        /// null.
        /// </summary>
        private static string NodeAsString(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, string defaultValue = "")
        {
            if (node == null)
                return defaultValue;

            try
            {
                XmlNode x = node.SelectSingleNode(xpath, nsmgr);
                if (x == null)
                    return defaultValue;

                return x.InnerText;
            }
            catch (System.Xml.XPath.XPathException)
            { 
                return defaultValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parses with int.TryParse under the current culture; a missing node (empty string),
        /// surrounding text or a value beyond Int32 range all give defaultValue, for example "42"
        /// gives 42 and "4.2" gives 0.
        /// </summary>
        private static int NodeAsInt(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, int defaultValue = 0)
        {
            if (node == null)
                return defaultValue;

            var v = NodeAsString(node, xpath, nsmgr);

            int value;
            if (int.TryParse(v, out value))
                return value;
            else
                return defaultValue;
        }

        /// <summary>
        /// NumberStyles.Any with the invariant culture accepts a point as the decimal separator and
        /// a comma as a thousands separator, so "1,234.50" gives 1234.50; unparsable or empty text
        /// gives defaultValue, which is null unless the caller sets one.
        /// </summary>
        private static decimal? NodeAsDecimal(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, decimal? defaultValue = null)
        {
            if (node == null)
                return defaultValue;

            var v = NodeAsString(node, xpath, nsmgr);

            decimal value;
            if (decimal.TryParse(v, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                return value;
            else
                return defaultValue;
        }

        /// <summary>
        /// A missing node gives defaultValue, but a node with empty or whitespace-only text gives
        /// null even when a default was supplied; the optional format attribute on the element
        /// picks the parsing rule.
        /// </summary>
        private static DateTime? NodeAsDateTime(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, DateTime? defaultValue = null)
        {
            if (node == null)
                return defaultValue;

            string strFormat = string.Empty;
            var xmlNode = node.SelectSingleNode(xpath, nsmgr);
            if (xmlNode == null)
                return defaultValue;

            // The selected node is cast to XmlElement to read its attributes, so the XPath is
            // expected to select an element.
            if (((XmlElement)xmlNode).HasAttribute("format"))
            {
                strFormat = xmlNode.Attributes["format"].InnerText;
            }

            string textValue = xmlNode.InnerText;
            if (string.IsNullOrWhiteSpace(textValue))
                return null;
            textValue = textValue.Trim();

            // see "Format" here: https://www.stylusstudio.com/eedatamodel/46.html
            switch (strFormat)
            {
                case "102":
                    // this is basic ISO format; see https://www.w3schools.com/xml/schema_dtypes_date.asp
                    if (textValue.Length != 8) { throw new Exception("Wrong length of datetime element (format 102)"); }
                    // Format 102 is YYYYMMDD: the characters at 0–3, 4–5 and 6–7 become year,
                    // month and day, and text that is not exactly 8 characters long throws.
                    return pr_f_safeParseDateTime(textValue.Substring(0, 4), textValue.Substring(4, 2), textValue.Substring(6, 2));

                case "610":
                    // Year and month in the format YYYYMM
                    if (textValue.Length != 6) { throw new Exception("Wrong length of datetime element (format 610)"); }
                    // Format 610 is YYYYMM, and the day is fixed to the first of the month.
                    return pr_f_safeParseDateTime(textValue.Substring(0, 4), textValue.Substring(4, 2), "1");

                case "616":
                    // Year and week number in the format YYYYWW
                    if (textValue.Length != 6) { throw new Exception("Wrong length of datetime element (format 616)"); }
                    // Format 616 starts from 4 January of the given year, adds (week − 1) × 7
                    // days, then steps back to the Monday of that week. For week 10 that is 63
                    // days; if the result falls on a Wednesday, (3 + 6) % 7 = 2 days are
                    // subtracted, and a Sunday gives (0 + 6) % 7 = 6.
                    DateTime dt = new DateTime(int.Parse((string)textValue.Substring(0, 4).Clone()), 1, 4);
                    DateTime targetDate = dt.AddDays((int.Parse((string)textValue.Substring(4, 2).Clone()) - 1) * 7);
                    int dayOfWeek = ((int)targetDate.DayOfWeek + 6) % 7;
                    return targetDate.AddDays(-dayOfWeek);
                default:
                    // auto-detect
                    if (textValue.Length == 8)
                    {
                        string year = textValue.Substring(0, 4);
                        string month = textValue.Substring(4, 2);
                        string day = textValue.Substring(6, 2);
                        return pr_f_safeParseDateTime(year, month, day);
                    }
                    else if (textValue.Length == 10 && textValue[4] == '-' && textValue[7] == '-')
                    {
                        string year = textValue.Substring(0, 4);
                        string month = textValue.Substring(5, 2);
                        string day = textValue.Substring(8, 2);
                        return pr_f_safeParseDateTime(year, month, day);
                    }
                    else if (textValue.Length == 19)
                    {
                        string year = textValue.Substring(0, 4);
                        string month = textValue.Substring(5, 2);
                        string day = textValue.Substring(8, 2);
                        string hour = textValue.Substring(11, 2);
                        string minute = textValue.Substring(14, 2);
                        string seconds = textValue.Substring(17, 2);
                        return pr_f_safeParseDateTime(year, month, day, hour, minute, seconds);
                    }
                    else { throw new UnsupportedException("Invalid length of datetime value"); }
            }
        }

        /// <summary>
        /// Reads the node as an int through NodeAsInt and returns the enum member with that
        /// underlying value when Enum.IsDefined accepts it, otherwise defaultValue; names such as
        /// "Monday" are not parsed, only numbers.
        /// </summary>
        private static T NodeAsEnum<T>(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, T defaultValue = default(T)) where T : Enum
        {
            var v = NodeAsInt(node, xpath, nsmgr);
            if (Enum.IsDefined(typeof(T), v))
                return (T)(object)v;
            else
                return defaultValue;
        }

        /// <summary>
        /// Returns null when any part is not an integer. Parts that parse but are out of range,
        /// such as month 13 or day 31 in a 30-day month, reach the DateTime constructor, which
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        private static DateTime? pr_f_safeParseDateTime(string year, string month, string day, string hour = "0", string minute = "0", string second = "0")
        {
            int y = 0, m = 0, d = 0;
            int h = 0, i = 0, s = 0;
            if (!int.TryParse(year, out y)) { return null; }
            if (!int.TryParse(month, out m)) { return null; }
            if (!int.TryParse(day, out d)) { return null; }
            if (!int.TryParse(hour, out h)) { return null; }
            if (!int.TryParse(minute, out i)) { return null; }
            if (!int.TryParse(second, out s)) { return null; }
            return new DateTime(y, m, d, h, i, s);
        }
        #endregion











        #region alte Übertragung von der XRechnung in das Sender-Indtermes  -- "nicht" getestet jetzt isses richtig

        /// <summary>
        /// Selects the PartyLegalEntity below the party by a relative path and builds a
        /// LegalOrganization. Its GlobalID takes the scheme from the CompanyID schemeID attribute,
        /// converted with StringToEnum, and the identifier from the CompanyID text;
        /// RegistrationName becomes the trading business name.
        /// </summary>
        private static LegalOrganization pr_f_nodeAsLegalOrganization(XmlNode baseNode, string xpath, XmlNamespaceManager nsmgr = null)
        {
            if (baseNode == null)
                return null;

            var seller = baseNode.SelectSingleNode(xpath, nsmgr);
            if (seller == null)
                return null;

            var party = new LegalOrganization()
            {
                ID = new GlobalID((GlobalIDSchemeIdentifiers?)XmlUtils.NodeAsString(seller, "cbc:CompanyID/@schemeID", nsmgr).StringToEnum<GlobalIDSchemeIdentifiers>(), XmlUtils.NodeAsString(seller, "cbc:CompanyID", nsmgr)),
                TradingBusinessName = NodeAsString(seller, "cbc:RegistrationName", nsmgr)
            };
            return party;
        }


        /// <summary>
        /// Builds the party in three steps: the address fields from PostalAddress, then the
        /// identifier and names, then normalising blank address fields to empty strings. Without a
        /// PostalAddress an empty cls_Party_test is still created, so the identifier and name are
        /// kept.
        /// </summary>
        private static cls_Party_test pr_f_nodeAsParty(XmlNode baseNode, string xpath, XmlNamespaceManager nsmgr = null)
        {
            if (baseNode == null)
                return null;

            var seller = baseNode.SelectSingleNode(xpath, nsmgr);
            if (seller == null)
                return null;

            var party = pr_f_nodeAsAddressParty(seller, xpath + "/cac:PostalAddress", nsmgr) ?? new cls_Party_test();

            // The scheme comes from the schemeID attribute of the first PartyIdentification/ID,
            // converted with StringToEnum, and the value from that element's text.
            GlobalID _globalID = new GlobalID((GlobalIDSchemeIdentifiers?)XmlUtils.NodeAsString(seller, "cac:PartyIdentification/cbc:ID/@schemeID", nsmgr).StringToEnum<GlobalIDSchemeIdentifiers>(), XmlUtils.NodeAsString(seller, "cac:PartyIdentification/cbc:ID", nsmgr));

            // The identifier is put in exactly one of the two slots: with scheme Noscheme it goes
            // into GlobalID and ID gets an empty GlobalID; with any other scheme it goes into ID
            // and GlobalID is left empty.
            if (_globalID.SchemeID == GlobalIDSchemeIdentifiers.Noscheme)
            {
                party.ID = new GlobalID();
                party.GlobalID = _globalID;
            }
            else
            {
                party.ID = _globalID;
                party.GlobalID = new GlobalID();
            }

            party.Name = NodeAsString(seller, "cac:PartyName/cbc:Name", nsmgr);
            party.SpecifiedLegalOrganization = pr_f_nodeAsLegalOrganization(seller, "cac:PartyLegalEntity", nsmgr);

            // When PartyName/Name is missing or blank, the legal RegistrationName is used as the
            // display name.
            if (string.IsNullOrWhiteSpace(party.Name))
                party.Name = NodeAsString(seller, "cac:PartyLegalEntity/cbc:RegistrationName", nsmgr);

            // A blank contact name becomes null, while the blank address fields below become empty
            // strings, so later code sees null only for ContactName.
            if (string.IsNullOrWhiteSpace(party.ContactName))
                party.ContactName = null;

            // Check Adresse
            if (string.IsNullOrWhiteSpace(party.AddressLine3))
                party.AddressLine3 = string.Empty;

            // Check Lan
            if (string.IsNullOrWhiteSpace(party.CountrySubdivisionName))
                party.CountrySubdivisionName = string.Empty;

            // Check Ort
            if (string.IsNullOrWhiteSpace(party.City))
                party.City = string.Empty;

            // Check PLZ
            if (string.IsNullOrWhiteSpace(party.Postcode))
                party.Postcode = string.Empty;

            // Check Strasse
            if (string.IsNullOrWhiteSpace(party.Street))
                party.Street = string.Empty;

            return party;
        }

        /// <summary>
        /// Reads one PostalAddress into a new cls_Party_test. AdditionalStreetName goes into
        /// AddressLine3, and the country code text is converted to CountryCodes with StringToEnum.
        /// </summary>
        private static cls_Party_test pr_f_nodeAsAddressParty(XmlNode baseNode, string xpath, XmlNamespaceManager nsmgr = null)
        {
            if (baseNode == null)
                return null;

            var party = baseNode.SelectSingleNode(xpath, nsmgr);
            if (party == null)
                return null;

            var ret = new cls_Party_test()
            {
                Street = NodeAsString(party, "cbc:StreetName", nsmgr),                                  // "cbc:StreetName", //RA
                AddressLine3 = NodeAsString(party, "cbc:AdditionalStreetName", nsmgr),                  // "cbc:AdditionalStreetName", //RA
                City = NodeAsString(party, "cbc:CityName", nsmgr),
                Postcode = NodeAsString(party, "cbc:PostalZone", nsmgr),
                CountrySubdivisionName = NodeAsString(party, "cbc:CountrySubentity", nsmgr),
                Country = XmlUtils.NodeAsString(party, "cac:Country/cbc:IdentificationCode", nsmgr).StringToEnum<CountryCodes>()
            };

            // The free AddressLine/Line fills AddressLine3 when AdditionalStreetName was empty.
            // Otherwise it goes into ContactName, provided that is still empty. For example, with
            // AdditionalStreetName "Building B" and Line "Floor 2", AddressLine3 stays "Building
            // B" and ContactName becomes "Floor 2".
            var additionalLine = NodeAsString(party, "cac:AddressLine/cbc:Line", nsmgr);
            if (!string.IsNullOrWhiteSpace(additionalLine))
            {
                if (string.IsNullOrWhiteSpace(ret.AddressLine3))
                    ret.AddressLine3 = additionalLine;
                else if (!string.IsNullOrWhiteSpace(additionalLine) && string.IsNullOrWhiteSpace(ret.ContactName))
                    ret.ContactName = additionalLine;
            }

            return ret;
        }

        /// <summary>
        /// Maps one financial account node to a BankAccount: cbc:ID becomes the IBAN and the
        /// FinancialInstitutionBranch ID and Name become BIC and BankName. These two use a null
        /// default, so a missing branch leaves them null, while a missing account name gives an
        /// empty string.
        /// </summary>
        private static BankAccount pr_f_nodeAsBankAccount(XmlNode baseNode, string xpath, XmlNamespaceManager nsmgr = null)
        {
            if (baseNode == null)
                return null;

            var paymentAccount = baseNode.SelectSingleNode(xpath, nsmgr);
            if (paymentAccount == null)
                return null;

            var account = new BankAccount()
            {
                Name = NodeAsString(paymentAccount, "cbc:Name", nsmgr),
                IBAN = NodeAsString(paymentAccount, "cbc:ID", nsmgr),
                BIC = NodeAsString(paymentAccount, "cac:FinancialInstitutionBranch/cbc:ID", nsmgr, null),
                BankName = NodeAsString(paymentAccount, "cac:FinancialInstitutionBranch/cbc:Name", nsmgr, null),
                ID = string.Empty
            };

            return account;
        }

        #endregion
    }
}

// Replacement for s2industries.ZUGFeRD written from the program's callers: reads UN/CEFACT CII and UBL 2.1 invoices into the descriptor.
using System;
using System.IO;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    internal static class InvoiceReader
    {
        internal const string NsRsm = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100";
        internal const string NsRam = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100";
        internal const string NsUdt = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100";
        internal const string NsQdt = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100";
        internal const string NsUblInvoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        internal const string NsUblCreditNote = "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2";
        internal const string NsCac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        internal const string NsCbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        internal static InvoiceDescriptor Read(Stream stream)
        {
            XmlDocument l_doc = new XmlDocument();
            l_doc.XmlResolver = null;
            XmlReaderSettings l_settings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            using (XmlReader l_reader = XmlReader.Create(stream, l_settings))
            {
                l_doc.Load(l_reader);
            }
            XmlElement l_root = l_doc.DocumentElement;
            if (l_root == null) { throw new UnsupportedException("Die Datei enthält kein XML-Element."); }
            if (l_root.LocalName == "CrossIndustryInvoice" && l_root.NamespaceURI == NsRsm)
            {
                return new CiiReader(l_doc).Read();
            }
            if ((l_root.LocalName == "Invoice" && l_root.NamespaceURI == NsUblInvoice) ||
                (l_root.LocalName == "CreditNote" && l_root.NamespaceURI == NsUblCreditNote))
            {
                return new UblReader(l_doc).Read();
            }
            // In this stub, a ZUGFeRD 1.x document (root element CrossIndustryDocument) falls
            // through to this UnsupportedException, unlike the library, which also reads version 1
            // invoices.
            throw new UnsupportedException(string.Format("Die Datei ist keine elektronische Rechnung im Format UN/CEFACT CII oder UBL 2.1 (Wurzelelement '{0}', Namensraum '{1}').",
                                                         l_root.LocalName, l_root.NamespaceURI));
        }
    }

    /// <summary>What the CII and UBL readers share: the document, its namespaces (prefix, uri, ...) and the XPath helpers.</summary>
    internal abstract class XmlInvoiceReaderBase
    {
        protected readonly XmlDocument pr_doc;
        protected readonly XmlNamespaceManager namespaceManager;

        protected XmlInvoiceReaderBase(XmlDocument doc, params string[] namespaces)
        {
            pr_doc = doc;
            namespaceManager = new XmlNamespaceManager(doc.NameTable);
            for (int i = 0; i + 1 < namespaces.Length; i += 2) { namespaceManager.AddNamespace(namespaces[i], namespaces[i + 1]); }
        }

        protected string Text(XmlNode n, string x) { return XmlUtils.Text(n, x, namespaceManager); }
        protected decimal? Decimal(XmlNode n, string x) { return XmlUtils.Decimal(n, x, namespaceManager); }
        protected DateTime? Date(XmlNode n, string x) { return XmlUtils.Date(n, x, namespaceManager); }
        protected XmlNode Node(XmlNode n, string x) { return n == null ? null : n.SelectSingleNode(x, namespaceManager); }
        protected XmlNodeList Nodes(XmlNode n, string x) { return n.SelectNodes(x, namespaceManager); }
    }

    /// <summary>Reads rsm:CrossIndustryInvoice (ZUGFeRD 2.x, Factur-X, XRechnung CII).</summary>
    internal class CiiReader : XmlInvoiceReaderBase
    {
        internal CiiReader(XmlDocument doc) : base(doc, "rsm", InvoiceReader.NsRsm, "ram", InvoiceReader.NsRam,
                                                   "udt", InvoiceReader.NsUdt, "qdt", InvoiceReader.NsQdt) { }

        internal InvoiceDescriptor Read()
        {
            InvoiceDescriptor d = new InvoiceDescriptor();
            XmlNode root = pr_doc.DocumentElement;
            XmlNode ctx = Node(root, "rsm:ExchangedDocumentContext");
            d.BusinessProcess = Text(ctx, "ram:BusinessProcessSpecifiedDocumentContextParameter/ram:ID");
            d.SpecificationIdentifier = Text(ctx, "ram:GuidelineSpecifiedDocumentContextParameter/ram:ID");
            d.Profile = Profiles.FromIdentifier(d.SpecificationIdentifier);

            XmlNode doc = Node(root, "rsm:ExchangedDocument");
            d.InvoiceNo = Text(doc, "ram:ID");
            d.Name = Text(doc, "ram:Name");
            d.Type = EnumCodes.FromCode(Text(doc, "ram:TypeCode"), InvoiceType.Unknown);
            d.InvoiceDate = Date(doc, "ram:IssueDateTime/udt:DateTimeString");
            if (doc != null)
            {
                foreach (XmlNode l_note in Nodes(doc, "ram:IncludedNote"))
                {
                    d.Notes.Add(pr_f_note(l_note));
                }
            }

            XmlNode tr = Node(root, "rsm:SupplyChainTradeTransaction");
            XmlNode agr = Node(tr, "ram:ApplicableHeaderTradeAgreement");
            XmlNode dlv = Node(tr, "ram:ApplicableHeaderTradeDelivery");
            XmlNode stl = Node(tr, "ram:ApplicableHeaderTradeSettlement");

            // agreement
            d.ReferenceOrderNo = Text(agr, "ram:BuyerReference");
            d.Seller = pr_f_party(Node(agr, "ram:SellerTradeParty"));
            d.SellerContact = pr_f_contact(Node(agr, "ram:SellerTradeParty/ram:DefinedTradeContact"));
            d.SellerElectronicAddress = pr_f_electronic_address(Node(agr, "ram:SellerTradeParty/ram:URIUniversalCommunication/ram:URIID"));
            pr_v_tax_registrations(Node(agr, "ram:SellerTradeParty"), d.SellerTaxRegistration);
            d.Buyer = pr_f_party(Node(agr, "ram:BuyerTradeParty"));
            d.BuyerContact = pr_f_contact(Node(agr, "ram:BuyerTradeParty/ram:DefinedTradeContact"));
            d.BuyerElectronicAddress = pr_f_electronic_address(Node(agr, "ram:BuyerTradeParty/ram:URIUniversalCommunication/ram:URIID"));
            pr_v_tax_registrations(Node(agr, "ram:BuyerTradeParty"), d.BuyerTaxRegistration);
            d.SellerTaxRepresentative = pr_f_party(Node(agr, "ram:SellerTaxRepresentativeTradeParty"));
            pr_v_tax_registrations(Node(agr, "ram:SellerTaxRepresentativeTradeParty"), d.SellerTaxRepresentativeTaxRegistration);
            string l_id = Text(agr, "ram:SellerOrderReferencedDocument/ram:IssuerAssignedID");
            if (l_id != null) { d.SellerOrderReferencedDocument = new SellerOrderReferencedDocument() { ID = l_id }; }
            d.OrderNo = Text(agr, "ram:BuyerOrderReferencedDocument/ram:IssuerAssignedID");
            d.OrderDate = Date(agr, "ram:BuyerOrderReferencedDocument/ram:FormattedIssueDateTime/qdt:DateTimeString");
            l_id = Text(agr, "ram:ContractReferencedDocument/ram:IssuerAssignedID");
            if (l_id != null) { d.ContractReferencedDocument = new ContractReferencedDocument() { ID = l_id, IssueDateTime = Date(agr, "ram:ContractReferencedDocument/ram:FormattedIssueDateTime/qdt:DateTimeString") }; }
            if (agr != null)
            {
                foreach (XmlNode l_ard in Nodes(agr, "ram:AdditionalReferencedDocument"))
                {
                    d.AdditionalReferencedDocuments.Add(pr_f_additional_document(l_ard));
                }
            }
            XmlNode l_project = Node(agr, "ram:SpecifiedProcuringProject");
            if (l_project != null) { d.SpecifiedProcuringProject = new SpecifiedProcuringProject() { ID = Text(l_project, "ram:ID"), Name = Text(l_project, "ram:Name") }; }

            // delivery
            d.ShipTo = pr_f_party(Node(dlv, "ram:ShipToTradeParty"));
            d.ActualDeliveryDate = Date(dlv, "ram:ActualDeliverySupplyChainEvent/ram:OccurrenceDateTime/udt:DateTimeString");
            l_id = Text(dlv, "ram:DespatchAdviceReferencedDocument/ram:IssuerAssignedID") ?? Text(dlv, "ram:DeliveryNoteReferencedDocument/ram:IssuerAssignedID");
            if (l_id != null) { d.DeliveryNoteReferencedDocument = new DeliveryNoteReferencedDocument() { ID = l_id }; }

            // settlement
            d.Currency = EnumCodes.FromCode(Text(stl, "ram:InvoiceCurrencyCode"), CurrencyCodes.Unknown);
            string l_tax_currency = Text(stl, "ram:TaxCurrencyCode");
            if (l_tax_currency != null) { d.TaxCurrency = EnumCodes.FromCode(l_tax_currency, CurrencyCodes.Unknown); }
            d.PaymentReference = Text(stl, "ram:PaymentReference");
            d.Payee = pr_f_party(Node(stl, "ram:PayeeTradeParty"));
            if (stl != null)
            {
                pr_v_payment_means(stl, d);
                foreach (XmlNode l_tax in Nodes(stl, "ram:ApplicableTradeTax"))
                {
                    d.Taxes.Add(pr_f_tax(l_tax));
                }
                d.BillingPeriodStart = Date(stl, "ram:BillingSpecifiedPeriod/ram:StartDateTime/udt:DateTimeString");
                d.BillingPeriodEnd = Date(stl, "ram:BillingSpecifiedPeriod/ram:EndDateTime/udt:DateTimeString");
                foreach (XmlNode l_ac in Nodes(stl, "ram:SpecifiedTradeAllowanceCharge"))
                {
                    d.TradeAllowanceCharges.Add(pr_f_allowance_charge(l_ac, d.Currency, true));
                }
                foreach (XmlNode l_pt in Nodes(stl, "ram:SpecifiedTradePaymentTerms"))
                {
                    d.PaymentTermsList.Add(new PaymentTerms()
                    {
                        Description = Text(l_pt, "ram:Description"),
                        DueDate = Date(l_pt, "ram:DueDateDateTime/udt:DateTimeString"),
                        Percentage = Decimal(l_pt, "ram:ApplicableTradePaymentDiscountTerms/ram:CalculationPercent"),
                        BaseAmount = Decimal(l_pt, "ram:ApplicableTradePaymentDiscountTerms/ram:BasisAmount")
                    });
                    string l_mandate = Text(l_pt, "ram:DirectDebitMandateID");
                    if (l_mandate != null) { d.PaymentMeans.SEPAMandateReference = l_mandate; }
                }
                XmlNode sum = Node(stl, "ram:SpecifiedTradeSettlementHeaderMonetarySummation");
                d.LineTotalAmount = Decimal(sum, "ram:LineTotalAmount");
                d.ChargeTotalAmount = Decimal(sum, "ram:ChargeTotalAmount");
                d.AllowanceTotalAmount = Decimal(sum, "ram:AllowanceTotalAmount");
                d.TaxBasisAmount = Decimal(sum, "ram:TaxBasisTotalAmount");
                string l_cur = EnumCodes.ToCode(d.Currency);
                XmlNode l_taxtotal = l_cur == null ? null : Node(sum, "ram:TaxTotalAmount[@currencyID='" + l_cur + "']");
                if (l_taxtotal == null) { l_taxtotal = Node(sum, "ram:TaxTotalAmount"); }
                d.TaxTotalAmount = l_taxtotal == null ? null : XmlUtils.Decimal(l_taxtotal, ".", namespaceManager);
                d.RoundingAmount = Decimal(sum, "ram:RoundingAmount");
                d.GrandTotalAmount = Decimal(sum, "ram:GrandTotalAmount");
                d.TotalPrepaidAmount = Decimal(sum, "ram:TotalPrepaidAmount");
                d.DuePayableAmount = Decimal(sum, "ram:DuePayableAmount");
                d.InvoiceReferencedDocumentID = Text(stl, "ram:InvoiceReferencedDocument/ram:IssuerAssignedID");
                d.InvoiceReferencedDocumentDate = Date(stl, "ram:InvoiceReferencedDocument/ram:FormattedIssueDateTime/qdt:DateTimeString");
                foreach (XmlNode l_acc in Nodes(stl, "ram:ReceivableSpecifiedTradeAccountingAccount"))
                {
                    string l_type = Text(l_acc, "ram:TypeCode");
                    d.ReceivableSpecifiedTradeAccountingAccounts.Add(new ReceivableSpecifiedTradeAccountingAccount()
                    {
                        TradeAccountID = Text(l_acc, "ram:ID"),
                        TradeAccountTypeCode = l_type == null ? (AccountingAccountTypeCodes?)null : EnumCodes.FromCode(l_type, AccountingAccountTypeCodes.Unknown)
                    });
                }
            }

            // lines
            if (tr != null)
            {
                foreach (XmlNode l_line in Nodes(tr, "ram:IncludedSupplyChainTradeLineItem"))
                {
                    d.TradeLineItems.Add(pr_f_line(l_line, d.Currency));
                }
            }
            return d;
        }

        private Note pr_f_note(XmlNode n)
        {
            string l_subject = Text(n, "ram:SubjectCode");
            string l_content_code = Text(n, "ram:ContentCode");
            return new Note(Text(n, "ram:Content"),
                            l_subject == null ? (SubjectCodes?)null : EnumCodes.FromCode(l_subject, SubjectCodes.Unknown),
                            l_content_code == null ? (ContentCodes?)null : EnumCodes.FromCode(l_content_code, ContentCodes.Unknown));
        }

        private GlobalID pr_f_global_id(XmlNode n)
        {
            if (n == null) { return null; }
            XmlAttribute l_scheme = n.Attributes == null ? null : n.Attributes["schemeID"];
            GlobalIDSchemeIdentifiers? l_scheme_id = null;
            if (l_scheme != null) { l_scheme_id = EnumCodes.FromCode(l_scheme.Value, GlobalIDSchemeIdentifiers.Unknown); }
            return new GlobalID(l_scheme_id, n.InnerText.Trim());
        }

        private Party pr_f_party(XmlNode n)
        {
            if (n == null) { return null; }
            Party p = new Party();
            p.ID = pr_f_global_id(Node(n, "ram:ID"));
            p.GlobalID = pr_f_global_id(Node(n, "ram:GlobalID"));
            p.Name = Text(n, "ram:Name");
            p.Description = Text(n, "ram:Description");
            XmlNode l_legal = Node(n, "ram:SpecifiedLegalOrganization");
            if (l_legal != null)
            {
                p.SpecifiedLegalOrganization = new LegalOrganization()
                {
                    ID = pr_f_global_id(Node(l_legal, "ram:ID")),
                    TradingBusinessName = Text(l_legal, "ram:TradingBusinessName")
                };
            }
            XmlNode a = Node(n, "ram:PostalTradeAddress");
            if (a != null)
            {
                string l_line1 = Text(a, "ram:LineOne");
                string l_line2 = Text(a, "ram:LineTwo");
                if (l_line2 != null) { p.ContactName = l_line1; p.Street = l_line2; }
                else { p.Street = l_line1; }
                p.AddressLine3 = Text(a, "ram:LineThree");
                p.Postcode = Text(a, "ram:PostcodeCode");
                p.City = Text(a, "ram:CityName");
                p.Country = EnumCodes.FromCode(Text(a, "ram:CountryID"), CountryCodes.Unknown);
                p.CountrySubdivisionName = Text(a, "ram:CountrySubDivisionName");
            }
            p.URIID = Text(n, "ram:URIUniversalCommunication/ram:URIID");
            return p;
        }

        private Contact pr_f_contact(XmlNode n)
        {
            if (n == null) { return null; }
            return new Contact()
            {
                Name = Text(n, "ram:PersonName"),
                OrgUnit = Text(n, "ram:DepartmentName"),
                PhoneNo = Text(n, "ram:TelephoneUniversalCommunication/ram:CompleteNumber"),
                FaxNo = Text(n, "ram:FaxUniversalCommunication/ram:CompleteNumber"),
                EmailAddress = Text(n, "ram:EmailURIUniversalCommunication/ram:URIID")
            };
        }

        private ElectronicAddress pr_f_electronic_address(XmlNode n)
        {
            if (n == null) { return null; }
            XmlAttribute l_scheme = n.Attributes["schemeID"];
            return new ElectronicAddress(n.InnerText.Trim(),
                                         EnumCodes.FromCode(l_scheme == null ? null : l_scheme.Value, ElectronicAddressSchemeIdentifiers.Unknown));
        }

        private void pr_v_tax_registrations(XmlNode party, System.Collections.Generic.List<TaxRegistration> list)
        {
            if (party == null) { return; }
            foreach (XmlNode l_id in Nodes(party, "ram:SpecifiedTaxRegistration/ram:ID"))
            {
                XmlAttribute l_scheme = l_id.Attributes["schemeID"];
                list.Add(new TaxRegistration()
                {
                    No = l_id.InnerText.Trim(),
                    SchemeID = EnumCodes.FromCode(l_scheme == null ? null : l_scheme.Value, TaxRegistrationSchemeID.Unknown)
                });
            }
        }

        private void pr_v_payment_means(XmlNode stl, InvoiceDescriptor d)
        {
            string l_creditor = Text(stl, "ram:CreditorReferenceID");
            if (l_creditor != null) { d.PaymentMeans.SEPACreditorIdentifier = l_creditor; }
            bool l_first = true;
            foreach (XmlNode pm in Nodes(stl, "ram:SpecifiedTradeSettlementPaymentMeans"))
            {
                if (l_first)
                {
                    d.PaymentMeans.TypeCode = EnumCodes.FromCode(Text(pm, "ram:TypeCode"), PaymentMeansTypeCodes.Unknown);
                    d.PaymentMeans.Information = Text(pm, "ram:Information");
                    XmlNode l_card = Node(pm, "ram:ApplicableTradeSettlementFinancialCard");
                    if (l_card != null)
                    {
                        d.PaymentMeans.FinancialCard = new FinancialCard() { Id = Text(l_card, "ram:ID"), CardholderName = Text(l_card, "ram:CardholderName") };
                    }
                    l_first = false;
                }
                string l_debitor = Text(pm, "ram:PayerPartyDebtorFinancialAccount/ram:IBANID");
                if (l_debitor != null)
                {
                    d.DebitorBankAccounts.Add(new BankAccount() { IBAN = l_debitor, BIC = Text(pm, "ram:PayerSpecifiedDebtorFinancialInstitution/ram:BICID") });
                }
                XmlNode l_acc = Node(pm, "ram:PayeePartyCreditorFinancialAccount");
                if (l_acc != null)
                {
                    d.CreditorBankAccounts.Add(new BankAccount()
                    {
                        IBAN = Text(l_acc, "ram:IBANID"),
                        ID = Text(l_acc, "ram:ProprietaryID"),
                        Name = Text(l_acc, "ram:AccountName"),
                        BIC = Text(pm, "ram:PayeeSpecifiedCreditorFinancialInstitution/ram:BICID")
                    });
                }
            }
        }

        private Tax pr_f_tax(XmlNode n)
        {
            string l_reason_code = Text(n, "ram:ExemptionReasonCode");
            string l_category = Text(n, "ram:CategoryCode");
            return new Tax()
            {
                TaxAmount = Decimal(n, "ram:CalculatedAmount") ?? 0m,
                TypeCode = EnumCodes.FromCode(Text(n, "ram:TypeCode"), TaxTypes.Undefined),
                ExemptionReason = Text(n, "ram:ExemptionReason"),
                BasisAmount = Decimal(n, "ram:BasisAmount") ?? 0m,
                LineTotalBasisAmount = Decimal(n, "ram:LineTotalBasisAmount"),
                AllowanceChargeBasisAmount = Decimal(n, "ram:AllowanceChargeBasisAmount"),
                CategoryCode = l_category == null ? (TaxCategoryCodes?)null : EnumCodes.FromCode(l_category, TaxCategoryCodes.Undefined),
                ExemptionReasonCode = l_reason_code == null ? (TaxExemptionReasonCodes?)null : EnumCodes.FromCode(l_reason_code, TaxExemptionReasonCodes.Unknown),
                TaxPointDate = Date(n, "ram:TaxPointDate/udt:DateString"),
                Percent = Decimal(n, "ram:RateApplicablePercent") ?? 0m
            };
        }

        private TradeAllowanceCharge pr_f_allowance_charge(XmlNode n, CurrencyCodes currency, bool withTax)
        {
            string l_indicator = Text(n, "ram:ChargeIndicator/udt:Indicator");
            bool l_charge = string.Equals(l_indicator, "true", StringComparison.OrdinalIgnoreCase);
            string l_code = Text(n, "ram:ReasonCode");
            TradeAllowanceCharge ac = new TradeAllowanceCharge()
            {
                ChargeIndicator = l_charge,
                Currency = currency,
                ChargePercentage = Decimal(n, "ram:CalculationPercent"),
                BasisAmount = Decimal(n, "ram:BasisAmount"),
                ActualAmount = Decimal(n, "ram:ActualAmount") ?? 0m,
                Reason = Text(n, "ram:Reason")
            };
            if (l_code != null)
            {
                if (l_charge) { ac.ReasonCodeCharge = EnumCodes.FromCode(l_code, ChargeReasonCodes.Unknown); }
                else { ac.ReasonCodeAllowance = EnumCodes.FromCode(l_code, AllowanceReasonCodes.Unknown); }
            }
            XmlNode l_tax = Node(n, "ram:CategoryTradeTax");
            if (withTax && l_tax != null) { ac.Tax = pr_f_tax(l_tax); }
            return ac;
        }

        private TradeLineItem pr_f_line(XmlNode n, CurrencyCodes currency)
        {
            XmlNode doc = Node(n, "ram:AssociatedDocumentLineDocument");
            TradeLineItem li = new TradeLineItem(Text(doc, "ram:LineID"));
            li.AssociatedDocument.ParentLineID = Text(doc, "ram:ParentLineID");
            li.AssociatedDocument.LineStatusCode = Text(doc, "ram:LineStatusCode");
            li.AssociatedDocument.LineStatusReasonCode = Text(doc, "ram:LineStatusReasonCode");
            if (doc != null)
            {
                foreach (XmlNode l_note in Nodes(doc, "ram:IncludedNote")) { li.AssociatedDocument.Notes.Add(pr_f_note(l_note)); }
            }

            XmlNode prod = Node(n, "ram:SpecifiedTradeProduct");
            GlobalID l_gid = pr_f_global_id(Node(prod, "ram:GlobalID"));
            if (l_gid != null) { li.GlobalID = l_gid; }
            li.SellerAssignedID = Text(prod, "ram:SellerAssignedID");
            li.BuyerAssignedID = Text(prod, "ram:BuyerAssignedID");
            li.Name = Text(prod, "ram:Name");
            li.Description = Text(prod, "ram:Description");
            if (prod != null)
            {
                foreach (XmlNode l_char in Nodes(prod, "ram:ApplicableProductCharacteristic"))
                {
                    li.ApplicableProductCharacteristics.Add(new ApplicableProductCharacteristic() { Description = Text(l_char, "ram:Description"), Value = Text(l_char, "ram:Value") });
                }
                foreach (XmlNode l_cls in Nodes(prod, "ram:DesignatedProductClassification"))
                {
                    XmlNode l_code = Node(l_cls, "ram:ClassCode");
                    DesignatedProductClassification l_dpc = new DesignatedProductClassification() { ClassCode = Text(l_cls, "ram:ClassCode"), ClassName = Text(l_cls, "ram:ClassName") };
                    if (l_code != null && l_code.Attributes["listID"] != null)
                    {
                        l_dpc.ListID = EnumCodes.FromCode(l_code.Attributes["listID"].Value, DesignatedProductClassificationClassCodes.Unknown);
                    }
                    if (l_code != null && l_code.Attributes["listVersionID"] != null) { l_dpc.ListVersionID = l_code.Attributes["listVersionID"].Value; }
                    li.DesignatedProductClassifications.Add(l_dpc);
                }
                string l_origin = Text(prod, "ram:OriginTradeCountry/ram:ID");
                if (l_origin != null) { li.OriginTradeCountry = EnumCodes.FromCode(l_origin, CountryCodes.Unknown); }
            }

            XmlNode agr = Node(n, "ram:SpecifiedLineTradeAgreement");
            string l_order_line = Text(agr, "ram:BuyerOrderReferencedDocument/ram:LineID");
            string l_order_id = Text(agr, "ram:BuyerOrderReferencedDocument/ram:IssuerAssignedID");
            if (l_order_line != null || l_order_id != null) { li.BuyerOrderReferencedDocument = new BuyerOrderReferencedDocument() { ID = l_order_id, LineID = l_order_line }; }
            string l_contract = Text(agr, "ram:ContractReferencedDocument/ram:IssuerAssignedID");
            if (l_contract != null) { li.ContractReferencedDocument = new ContractReferencedDocument() { ID = l_contract }; }
            XmlNode gross = Node(agr, "ram:GrossPriceProductTradePrice");
            if (gross != null)
            {
                li.GrossUnitPrice = Decimal(gross, "ram:ChargeAmount");
                li.GrossQuantity = Decimal(gross, "ram:BasisQuantity");
                foreach (XmlNode l_ac in Nodes(gross, "ram:AppliedTradeAllowanceCharge"))
                {
                    li.GetTradeAllowanceCharges().Add(pr_f_allowance_charge(l_ac, currency, false));
                }
            }
            XmlNode net = Node(agr, "ram:NetPriceProductTradePrice");
            li.NetUnitPrice = Decimal(net, "ram:ChargeAmount");
            li.NetQuantity = Decimal(net, "ram:BasisQuantity");

            XmlNode dlv = Node(n, "ram:SpecifiedLineTradeDelivery");
            XmlNode l_qty = Node(dlv, "ram:BilledQuantity");
            if (l_qty != null)
            {
                li.BilledQuantity = XmlUtils.Decimal(l_qty, ".", namespaceManager) ?? 0m;
                li.UnitCode = EnumCodes.FromCode(l_qty.Attributes["unitCode"] == null ? null : l_qty.Attributes["unitCode"].Value, QuantityCodes.Unknown);
            }
            li.ShipTo = pr_f_party(Node(dlv, "ram:ShipToTradeParty"));
            li.ActualDeliveryDate = Date(dlv, "ram:ActualDeliverySupplyChainEvent/ram:OccurrenceDateTime/udt:DateTimeString");
            string l_delivery_note = Text(dlv, "ram:DeliveryNoteReferencedDocument/ram:IssuerAssignedID");
            if (l_delivery_note != null) { li.DeliveryNoteReferencedDocument = new DeliveryNoteReferencedDocument() { ID = l_delivery_note }; }

            XmlNode stl = Node(n, "ram:SpecifiedLineTradeSettlement");
            XmlNode tax = Node(stl, "ram:ApplicableTradeTax");
            if (tax != null)
            {
                li.TaxType = EnumCodes.FromCode(Text(tax, "ram:TypeCode"), TaxTypes.Undefined);
                li.TaxCategoryCode = EnumCodes.FromCode(Text(tax, "ram:CategoryCode"), TaxCategoryCodes.Undefined);
                li.TaxPercent = Decimal(tax, "ram:RateApplicablePercent") ?? 0m;
                li.TaxExemptionReason = Text(tax, "ram:ExemptionReason");
                string l_code = Text(tax, "ram:ExemptionReasonCode");
                if (l_code != null) { li.TaxExemptionReasonCode = EnumCodes.FromCode(l_code, TaxExemptionReasonCodes.Unknown); }
            }
            li.BillingPeriodStart = Date(stl, "ram:BillingSpecifiedPeriod/ram:StartDateTime/udt:DateTimeString");
            li.BillingPeriodEnd = Date(stl, "ram:BillingSpecifiedPeriod/ram:EndDateTime/udt:DateTimeString");
            if (stl != null)
            {
                foreach (XmlNode l_ac in Nodes(stl, "ram:SpecifiedTradeAllowanceCharge"))
                {
                    TradeAllowanceCharge ac = pr_f_allowance_charge(l_ac, currency, false);
                    if (ac.ChargeIndicator) { li.GetSpecifiedTradeCharges().Add(ac); }
                    else { li.GetSpecifiedTradeAllowances().Add(ac); }
                }
                li.LineTotalAmount = Decimal(stl, "ram:SpecifiedTradeSettlementLineMonetarySummation/ram:LineTotalAmount");
                foreach (XmlNode l_ard in Nodes(stl, "ram:AdditionalReferencedDocument"))
                {
                    li.AdditionalReferencedDocuments.Add(pr_f_additional_document(l_ard));
                }
                foreach (XmlNode l_acc in Nodes(stl, "ram:ReceivableSpecifiedTradeAccountingAccount"))
                {
                    li.ReceivableSpecifiedTradeAccountingAccounts.Add(new ReceivableSpecifiedTradeAccountingAccount() { TradeAccountID = Text(l_acc, "ram:ID") });
                }
            }
            return li;
        }

        private AdditionalReferencedDocument pr_f_additional_document(XmlNode n)
        {
            AdditionalReferencedDocument a = new AdditionalReferencedDocument();
            a.ID = Text(n, "ram:IssuerAssignedID");
            a.URIID = Text(n, "ram:URIID");
            string l_type = Text(n, "ram:TypeCode");
            if (l_type != null) { a.TypeCode = EnumCodes.FromCode(l_type, AdditionalReferencedDocumentTypeCode.Unknown); }
            a.Name = Text(n, "ram:Name");
            XmlNode l_bin = Node(n, "ram:AttachmentBinaryObject");
            if (l_bin != null)
            {
                a.AttachmentBinaryObject = Convert.FromBase64String(l_bin.InnerText.Trim());
                a.MimeType = l_bin.Attributes["mimeCode"] == null ? null : l_bin.Attributes["mimeCode"].Value;
                a.Filename = l_bin.Attributes["filename"] == null ? null : l_bin.Attributes["filename"].Value;
            }
            string l_ref = Text(n, "ram:ReferenceTypeCode");
            if (l_ref != null) { a.ReferenceTypeCode = EnumCodes.FromCode(l_ref, ReferenceTypeCodes.Unknown); }
            a.IssueDateTime = Date(n, "ram:FormattedIssueDateTime/qdt:DateTimeString");
            return a;
        }
    }
}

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
            throw new UnsupportedException(string.Format("Die Datei ist keine elektronische Rechnung im Format UN/CEFACT CII oder UBL 2.1 (Wurzelelement '{0}', Namensraum '{1}').",
                                                         l_root.LocalName, l_root.NamespaceURI));
        }
    }

    /// <summary>What the CII and UBL readers share: the document, its namespaces (prefix, uri, ...) and the XPath helpers.</summary>
    internal abstract class XmlInvoiceReaderBase
    {
        protected readonly XmlDocument pr_doc;
        protected readonly XmlNamespaceManager ns;

        protected XmlInvoiceReaderBase(XmlDocument doc, params string[] namespaces)
        {
            pr_doc = doc;
            ns = new XmlNamespaceManager(doc.NameTable);
            for (int i = 0; i + 1 < namespaces.Length; i += 2) { ns.AddNamespace(namespaces[i], namespaces[i + 1]); }
        }

        protected string T(XmlNode n, string x) { return XmlUtils.Text(n, x, ns); }
        protected decimal? D(XmlNode n, string x) { return XmlUtils.Decimal(n, x, ns); }
        protected DateTime? Dt(XmlNode n, string x) { return XmlUtils.Date(n, x, ns); }
        protected XmlNode N(XmlNode n, string x) { return n == null ? null : n.SelectSingleNode(x, ns); }
        protected XmlNodeList L(XmlNode n, string x) { return n.SelectNodes(x, ns); }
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
            XmlNode ctx = N(root, "rsm:ExchangedDocumentContext");
            d.BusinessProcess = T(ctx, "ram:BusinessProcessSpecifiedDocumentContextParameter/ram:ID");
            d.SpecificationIdentifier = T(ctx, "ram:GuidelineSpecifiedDocumentContextParameter/ram:ID");
            d.Profile = Profiles.FromIdentifier(d.SpecificationIdentifier);

            XmlNode doc = N(root, "rsm:ExchangedDocument");
            d.InvoiceNo = T(doc, "ram:ID");
            d.Name = T(doc, "ram:Name");
            d.Type = EnumCodes.FromCode(T(doc, "ram:TypeCode"), InvoiceType.Unknown);
            d.InvoiceDate = Dt(doc, "ram:IssueDateTime/udt:DateTimeString");
            if (doc != null)
            {
                foreach (XmlNode l_note in L(doc, "ram:IncludedNote"))
                {
                    d.Notes.Add(pr_f_note(l_note));
                }
            }

            XmlNode tr = N(root, "rsm:SupplyChainTradeTransaction");
            XmlNode agr = N(tr, "ram:ApplicableHeaderTradeAgreement");
            XmlNode dlv = N(tr, "ram:ApplicableHeaderTradeDelivery");
            XmlNode stl = N(tr, "ram:ApplicableHeaderTradeSettlement");

            // agreement
            d.ReferenceOrderNo = T(agr, "ram:BuyerReference");
            d.Seller = pr_f_party(N(agr, "ram:SellerTradeParty"));
            d.SellerContact = pr_f_contact(N(agr, "ram:SellerTradeParty/ram:DefinedTradeContact"));
            d.SellerElectronicAddress = pr_f_electronic_address(N(agr, "ram:SellerTradeParty/ram:URIUniversalCommunication/ram:URIID"));
            pr_v_tax_registrations(N(agr, "ram:SellerTradeParty"), d.SellerTaxRegistration);
            d.Buyer = pr_f_party(N(agr, "ram:BuyerTradeParty"));
            d.BuyerContact = pr_f_contact(N(agr, "ram:BuyerTradeParty/ram:DefinedTradeContact"));
            d.BuyerElectronicAddress = pr_f_electronic_address(N(agr, "ram:BuyerTradeParty/ram:URIUniversalCommunication/ram:URIID"));
            pr_v_tax_registrations(N(agr, "ram:BuyerTradeParty"), d.BuyerTaxRegistration);
            d.SellerTaxRepresentative = pr_f_party(N(agr, "ram:SellerTaxRepresentativeTradeParty"));
            pr_v_tax_registrations(N(agr, "ram:SellerTaxRepresentativeTradeParty"), d.SellerTaxRepresentativeTaxRegistration);
            string l_id = T(agr, "ram:SellerOrderReferencedDocument/ram:IssuerAssignedID");
            if (l_id != null) { d.SellerOrderReferencedDocument = new SellerOrderReferencedDocument() { ID = l_id }; }
            d.OrderNo = T(agr, "ram:BuyerOrderReferencedDocument/ram:IssuerAssignedID");
            d.OrderDate = Dt(agr, "ram:BuyerOrderReferencedDocument/ram:FormattedIssueDateTime/qdt:DateTimeString");
            l_id = T(agr, "ram:ContractReferencedDocument/ram:IssuerAssignedID");
            if (l_id != null) { d.ContractReferencedDocument = new ContractReferencedDocument() { ID = l_id, IssueDateTime = Dt(agr, "ram:ContractReferencedDocument/ram:FormattedIssueDateTime/qdt:DateTimeString") }; }
            if (agr != null)
            {
                foreach (XmlNode l_ard in L(agr, "ram:AdditionalReferencedDocument"))
                {
                    d.AdditionalReferencedDocuments.Add(pr_f_additional_document(l_ard));
                }
            }
            XmlNode l_project = N(agr, "ram:SpecifiedProcuringProject");
            if (l_project != null) { d.SpecifiedProcuringProject = new SpecifiedProcuringProject() { ID = T(l_project, "ram:ID"), Name = T(l_project, "ram:Name") }; }

            // delivery
            d.ShipTo = pr_f_party(N(dlv, "ram:ShipToTradeParty"));
            d.ActualDeliveryDate = Dt(dlv, "ram:ActualDeliverySupplyChainEvent/ram:OccurrenceDateTime/udt:DateTimeString");
            l_id = T(dlv, "ram:DespatchAdviceReferencedDocument/ram:IssuerAssignedID") ?? T(dlv, "ram:DeliveryNoteReferencedDocument/ram:IssuerAssignedID");
            if (l_id != null) { d.DeliveryNoteReferencedDocument = new DeliveryNoteReferencedDocument() { ID = l_id }; }

            // settlement
            d.Currency = EnumCodes.FromCode(T(stl, "ram:InvoiceCurrencyCode"), CurrencyCodes.Unknown);
            string l_tax_currency = T(stl, "ram:TaxCurrencyCode");
            if (l_tax_currency != null) { d.TaxCurrency = EnumCodes.FromCode(l_tax_currency, CurrencyCodes.Unknown); }
            d.PaymentReference = T(stl, "ram:PaymentReference");
            d.Payee = pr_f_party(N(stl, "ram:PayeeTradeParty"));
            if (stl != null)
            {
                pr_v_payment_means(stl, d);
                foreach (XmlNode l_tax in L(stl, "ram:ApplicableTradeTax"))
                {
                    d.Taxes.Add(pr_f_tax(l_tax));
                }
                d.BillingPeriodStart = Dt(stl, "ram:BillingSpecifiedPeriod/ram:StartDateTime/udt:DateTimeString");
                d.BillingPeriodEnd = Dt(stl, "ram:BillingSpecifiedPeriod/ram:EndDateTime/udt:DateTimeString");
                foreach (XmlNode l_ac in L(stl, "ram:SpecifiedTradeAllowanceCharge"))
                {
                    d.TradeAllowanceCharges.Add(pr_f_allowance_charge(l_ac, d.Currency, true));
                }
                foreach (XmlNode l_pt in L(stl, "ram:SpecifiedTradePaymentTerms"))
                {
                    d.PaymentTermsList.Add(new PaymentTerms()
                    {
                        Description = T(l_pt, "ram:Description"),
                        DueDate = Dt(l_pt, "ram:DueDateDateTime/udt:DateTimeString"),
                        Percentage = D(l_pt, "ram:ApplicableTradePaymentDiscountTerms/ram:CalculationPercent"),
                        BaseAmount = D(l_pt, "ram:ApplicableTradePaymentDiscountTerms/ram:BasisAmount")
                    });
                    string l_mandate = T(l_pt, "ram:DirectDebitMandateID");
                    if (l_mandate != null) { d.PaymentMeans.SEPAMandateReference = l_mandate; }
                }
                XmlNode sum = N(stl, "ram:SpecifiedTradeSettlementHeaderMonetarySummation");
                d.LineTotalAmount = D(sum, "ram:LineTotalAmount");
                d.ChargeTotalAmount = D(sum, "ram:ChargeTotalAmount");
                d.AllowanceTotalAmount = D(sum, "ram:AllowanceTotalAmount");
                d.TaxBasisAmount = D(sum, "ram:TaxBasisTotalAmount");
                string l_cur = EnumCodes.ToCode(d.Currency);
                XmlNode l_taxtotal = l_cur == null ? null : N(sum, "ram:TaxTotalAmount[@currencyID='" + l_cur + "']");
                if (l_taxtotal == null) { l_taxtotal = N(sum, "ram:TaxTotalAmount"); }
                d.TaxTotalAmount = l_taxtotal == null ? null : XmlUtils.Decimal(l_taxtotal, ".", ns);
                d.RoundingAmount = D(sum, "ram:RoundingAmount");
                d.GrandTotalAmount = D(sum, "ram:GrandTotalAmount");
                d.TotalPrepaidAmount = D(sum, "ram:TotalPrepaidAmount");
                d.DuePayableAmount = D(sum, "ram:DuePayableAmount");
                d.InvoiceReferencedDocumentID = T(stl, "ram:InvoiceReferencedDocument/ram:IssuerAssignedID");
                d.InvoiceReferencedDocumentDate = Dt(stl, "ram:InvoiceReferencedDocument/ram:FormattedIssueDateTime/qdt:DateTimeString");
                foreach (XmlNode l_acc in L(stl, "ram:ReceivableSpecifiedTradeAccountingAccount"))
                {
                    string l_type = T(l_acc, "ram:TypeCode");
                    d.ReceivableSpecifiedTradeAccountingAccounts.Add(new ReceivableSpecifiedTradeAccountingAccount()
                    {
                        TradeAccountID = T(l_acc, "ram:ID"),
                        TradeAccountTypeCode = l_type == null ? (AccountingAccountTypeCodes?)null : EnumCodes.FromCode(l_type, AccountingAccountTypeCodes.Unknown)
                    });
                }
            }

            // lines
            if (tr != null)
            {
                foreach (XmlNode l_line in L(tr, "ram:IncludedSupplyChainTradeLineItem"))
                {
                    d.TradeLineItems.Add(pr_f_line(l_line, d.Currency));
                }
            }
            return d;
        }

        private Note pr_f_note(XmlNode n)
        {
            string l_subject = T(n, "ram:SubjectCode");
            string l_content_code = T(n, "ram:ContentCode");
            return new Note(T(n, "ram:Content"),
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
            p.ID = pr_f_global_id(N(n, "ram:ID"));
            p.GlobalID = pr_f_global_id(N(n, "ram:GlobalID"));
            p.Name = T(n, "ram:Name");
            p.Description = T(n, "ram:Description");
            XmlNode l_legal = N(n, "ram:SpecifiedLegalOrganization");
            if (l_legal != null)
            {
                p.SpecifiedLegalOrganization = new LegalOrganization()
                {
                    ID = pr_f_global_id(N(l_legal, "ram:ID")),
                    TradingBusinessName = T(l_legal, "ram:TradingBusinessName")
                };
            }
            XmlNode a = N(n, "ram:PostalTradeAddress");
            if (a != null)
            {
                string l_line1 = T(a, "ram:LineOne");
                string l_line2 = T(a, "ram:LineTwo");
                if (l_line2 != null) { p.ContactName = l_line1; p.Street = l_line2; }
                else { p.Street = l_line1; }
                p.AddressLine3 = T(a, "ram:LineThree");
                p.Postcode = T(a, "ram:PostcodeCode");
                p.City = T(a, "ram:CityName");
                p.Country = EnumCodes.FromCode(T(a, "ram:CountryID"), CountryCodes.Unknown);
                p.CountrySubdivisionName = T(a, "ram:CountrySubDivisionName");
            }
            p.URIID = T(n, "ram:URIUniversalCommunication/ram:URIID");
            return p;
        }

        private Contact pr_f_contact(XmlNode n)
        {
            if (n == null) { return null; }
            return new Contact()
            {
                Name = T(n, "ram:PersonName"),
                OrgUnit = T(n, "ram:DepartmentName"),
                PhoneNo = T(n, "ram:TelephoneUniversalCommunication/ram:CompleteNumber"),
                FaxNo = T(n, "ram:FaxUniversalCommunication/ram:CompleteNumber"),
                EmailAddress = T(n, "ram:EmailURIUniversalCommunication/ram:URIID")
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
            foreach (XmlNode l_id in L(party, "ram:SpecifiedTaxRegistration/ram:ID"))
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
            string l_creditor = T(stl, "ram:CreditorReferenceID");
            if (l_creditor != null) { d.PaymentMeans.SEPACreditorIdentifier = l_creditor; }
            bool l_first = true;
            foreach (XmlNode pm in L(stl, "ram:SpecifiedTradeSettlementPaymentMeans"))
            {
                if (l_first)
                {
                    d.PaymentMeans.TypeCode = EnumCodes.FromCode(T(pm, "ram:TypeCode"), PaymentMeansTypeCodes.Unknown);
                    d.PaymentMeans.Information = T(pm, "ram:Information");
                    XmlNode l_card = N(pm, "ram:ApplicableTradeSettlementFinancialCard");
                    if (l_card != null)
                    {
                        d.PaymentMeans.FinancialCard = new FinancialCard() { Id = T(l_card, "ram:ID"), CardholderName = T(l_card, "ram:CardholderName") };
                    }
                    l_first = false;
                }
                string l_debitor = T(pm, "ram:PayerPartyDebtorFinancialAccount/ram:IBANID");
                if (l_debitor != null)
                {
                    d.DebitorBankAccounts.Add(new BankAccount() { IBAN = l_debitor, BIC = T(pm, "ram:PayerSpecifiedDebtorFinancialInstitution/ram:BICID") });
                }
                XmlNode l_acc = N(pm, "ram:PayeePartyCreditorFinancialAccount");
                if (l_acc != null)
                {
                    d.CreditorBankAccounts.Add(new BankAccount()
                    {
                        IBAN = T(l_acc, "ram:IBANID"),
                        ID = T(l_acc, "ram:ProprietaryID"),
                        Name = T(l_acc, "ram:AccountName"),
                        BIC = T(pm, "ram:PayeeSpecifiedCreditorFinancialInstitution/ram:BICID")
                    });
                }
            }
        }

        private Tax pr_f_tax(XmlNode n)
        {
            string l_reason_code = T(n, "ram:ExemptionReasonCode");
            string l_category = T(n, "ram:CategoryCode");
            return new Tax()
            {
                TaxAmount = D(n, "ram:CalculatedAmount") ?? 0m,
                TypeCode = EnumCodes.FromCode(T(n, "ram:TypeCode"), TaxTypes.Undefined),
                ExemptionReason = T(n, "ram:ExemptionReason"),
                BasisAmount = D(n, "ram:BasisAmount") ?? 0m,
                LineTotalBasisAmount = D(n, "ram:LineTotalBasisAmount"),
                AllowanceChargeBasisAmount = D(n, "ram:AllowanceChargeBasisAmount"),
                CategoryCode = l_category == null ? (TaxCategoryCodes?)null : EnumCodes.FromCode(l_category, TaxCategoryCodes.Undefined),
                ExemptionReasonCode = l_reason_code == null ? (TaxExemptionReasonCodes?)null : EnumCodes.FromCode(l_reason_code, TaxExemptionReasonCodes.Unknown),
                TaxPointDate = Dt(n, "ram:TaxPointDate/udt:DateString"),
                Percent = D(n, "ram:RateApplicablePercent") ?? 0m
            };
        }

        private TradeAllowanceCharge pr_f_allowance_charge(XmlNode n, CurrencyCodes currency, bool withTax)
        {
            string l_indicator = T(n, "ram:ChargeIndicator/udt:Indicator");
            bool l_charge = string.Equals(l_indicator, "true", StringComparison.OrdinalIgnoreCase);
            string l_code = T(n, "ram:ReasonCode");
            TradeAllowanceCharge ac = new TradeAllowanceCharge()
            {
                ChargeIndicator = l_charge,
                Currency = currency,
                ChargePercentage = D(n, "ram:CalculationPercent"),
                BasisAmount = D(n, "ram:BasisAmount"),
                ActualAmount = D(n, "ram:ActualAmount") ?? 0m,
                Reason = T(n, "ram:Reason")
            };
            if (l_code != null)
            {
                if (l_charge) { ac.ReasonCodeCharge = EnumCodes.FromCode(l_code, ChargeReasonCodes.Unknown); }
                else { ac.ReasonCodeAllowance = EnumCodes.FromCode(l_code, AllowanceReasonCodes.Unknown); }
            }
            XmlNode l_tax = N(n, "ram:CategoryTradeTax");
            if (withTax && l_tax != null) { ac.Tax = pr_f_tax(l_tax); }
            return ac;
        }

        private TradeLineItem pr_f_line(XmlNode n, CurrencyCodes currency)
        {
            XmlNode doc = N(n, "ram:AssociatedDocumentLineDocument");
            TradeLineItem li = new TradeLineItem(T(doc, "ram:LineID"));
            li.AssociatedDocument.ParentLineID = T(doc, "ram:ParentLineID");
            li.AssociatedDocument.LineStatusCode = T(doc, "ram:LineStatusCode");
            li.AssociatedDocument.LineStatusReasonCode = T(doc, "ram:LineStatusReasonCode");
            if (doc != null)
            {
                foreach (XmlNode l_note in L(doc, "ram:IncludedNote")) { li.AssociatedDocument.Notes.Add(pr_f_note(l_note)); }
            }

            XmlNode prod = N(n, "ram:SpecifiedTradeProduct");
            GlobalID l_gid = pr_f_global_id(N(prod, "ram:GlobalID"));
            if (l_gid != null) { li.GlobalID = l_gid; }
            li.SellerAssignedID = T(prod, "ram:SellerAssignedID");
            li.BuyerAssignedID = T(prod, "ram:BuyerAssignedID");
            li.Name = T(prod, "ram:Name");
            li.Description = T(prod, "ram:Description");
            if (prod != null)
            {
                foreach (XmlNode l_char in L(prod, "ram:ApplicableProductCharacteristic"))
                {
                    li.ApplicableProductCharacteristics.Add(new ApplicableProductCharacteristic() { Description = T(l_char, "ram:Description"), Value = T(l_char, "ram:Value") });
                }
                foreach (XmlNode l_cls in L(prod, "ram:DesignatedProductClassification"))
                {
                    XmlNode l_code = N(l_cls, "ram:ClassCode");
                    DesignatedProductClassification l_dpc = new DesignatedProductClassification() { ClassCode = T(l_cls, "ram:ClassCode"), ClassName = T(l_cls, "ram:ClassName") };
                    if (l_code != null && l_code.Attributes["listID"] != null)
                    {
                        l_dpc.ListID = EnumCodes.FromCode(l_code.Attributes["listID"].Value, DesignatedProductClassificationClassCodes.Unknown);
                    }
                    if (l_code != null && l_code.Attributes["listVersionID"] != null) { l_dpc.ListVersionID = l_code.Attributes["listVersionID"].Value; }
                    li.DesignatedProductClassifications.Add(l_dpc);
                }
                string l_origin = T(prod, "ram:OriginTradeCountry/ram:ID");
                if (l_origin != null) { li.OriginTradeCountry = EnumCodes.FromCode(l_origin, CountryCodes.Unknown); }
            }

            XmlNode agr = N(n, "ram:SpecifiedLineTradeAgreement");
            string l_order_line = T(agr, "ram:BuyerOrderReferencedDocument/ram:LineID");
            string l_order_id = T(agr, "ram:BuyerOrderReferencedDocument/ram:IssuerAssignedID");
            if (l_order_line != null || l_order_id != null) { li.BuyerOrderReferencedDocument = new BuyerOrderReferencedDocument() { ID = l_order_id, LineID = l_order_line }; }
            string l_contract = T(agr, "ram:ContractReferencedDocument/ram:IssuerAssignedID");
            if (l_contract != null) { li.ContractReferencedDocument = new ContractReferencedDocument() { ID = l_contract }; }
            XmlNode gross = N(agr, "ram:GrossPriceProductTradePrice");
            if (gross != null)
            {
                li.GrossUnitPrice = D(gross, "ram:ChargeAmount");
                li.GrossQuantity = D(gross, "ram:BasisQuantity");
                foreach (XmlNode l_ac in L(gross, "ram:AppliedTradeAllowanceCharge"))
                {
                    li.GetTradeAllowanceCharges().Add(pr_f_allowance_charge(l_ac, currency, false));
                }
            }
            XmlNode net = N(agr, "ram:NetPriceProductTradePrice");
            li.NetUnitPrice = D(net, "ram:ChargeAmount");
            li.NetQuantity = D(net, "ram:BasisQuantity");

            XmlNode dlv = N(n, "ram:SpecifiedLineTradeDelivery");
            XmlNode l_qty = N(dlv, "ram:BilledQuantity");
            if (l_qty != null)
            {
                li.BilledQuantity = XmlUtils.Decimal(l_qty, ".", ns) ?? 0m;
                li.UnitCode = EnumCodes.FromCode(l_qty.Attributes["unitCode"] == null ? null : l_qty.Attributes["unitCode"].Value, QuantityCodes.Unknown);
            }
            li.ShipTo = pr_f_party(N(dlv, "ram:ShipToTradeParty"));
            li.ActualDeliveryDate = Dt(dlv, "ram:ActualDeliverySupplyChainEvent/ram:OccurrenceDateTime/udt:DateTimeString");
            string l_delivery_note = T(dlv, "ram:DeliveryNoteReferencedDocument/ram:IssuerAssignedID");
            if (l_delivery_note != null) { li.DeliveryNoteReferencedDocument = new DeliveryNoteReferencedDocument() { ID = l_delivery_note }; }

            XmlNode stl = N(n, "ram:SpecifiedLineTradeSettlement");
            XmlNode tax = N(stl, "ram:ApplicableTradeTax");
            if (tax != null)
            {
                li.TaxType = EnumCodes.FromCode(T(tax, "ram:TypeCode"), TaxTypes.Undefined);
                li.TaxCategoryCode = EnumCodes.FromCode(T(tax, "ram:CategoryCode"), TaxCategoryCodes.Undefined);
                li.TaxPercent = D(tax, "ram:RateApplicablePercent") ?? 0m;
                li.TaxExemptionReason = T(tax, "ram:ExemptionReason");
                string l_code = T(tax, "ram:ExemptionReasonCode");
                if (l_code != null) { li.TaxExemptionReasonCode = EnumCodes.FromCode(l_code, TaxExemptionReasonCodes.Unknown); }
            }
            li.BillingPeriodStart = Dt(stl, "ram:BillingSpecifiedPeriod/ram:StartDateTime/udt:DateTimeString");
            li.BillingPeriodEnd = Dt(stl, "ram:BillingSpecifiedPeriod/ram:EndDateTime/udt:DateTimeString");
            if (stl != null)
            {
                foreach (XmlNode l_ac in L(stl, "ram:SpecifiedTradeAllowanceCharge"))
                {
                    TradeAllowanceCharge ac = pr_f_allowance_charge(l_ac, currency, false);
                    if (ac.ChargeIndicator) { li.GetSpecifiedTradeCharges().Add(ac); }
                    else { li.GetSpecifiedTradeAllowances().Add(ac); }
                }
                li.LineTotalAmount = D(stl, "ram:SpecifiedTradeSettlementLineMonetarySummation/ram:LineTotalAmount");
                foreach (XmlNode l_ard in L(stl, "ram:AdditionalReferencedDocument"))
                {
                    li.AdditionalReferencedDocuments.Add(pr_f_additional_document(l_ard));
                }
                foreach (XmlNode l_acc in L(stl, "ram:ReceivableSpecifiedTradeAccountingAccount"))
                {
                    li.ReceivableSpecifiedTradeAccountingAccounts.Add(new ReceivableSpecifiedTradeAccountingAccount() { TradeAccountID = T(l_acc, "ram:ID") });
                }
            }
            return li;
        }

        private AdditionalReferencedDocument pr_f_additional_document(XmlNode n)
        {
            AdditionalReferencedDocument a = new AdditionalReferencedDocument();
            a.ID = T(n, "ram:IssuerAssignedID");
            a.URIID = T(n, "ram:URIID");
            string l_type = T(n, "ram:TypeCode");
            if (l_type != null) { a.TypeCode = EnumCodes.FromCode(l_type, AdditionalReferencedDocumentTypeCode.Unknown); }
            a.Name = T(n, "ram:Name");
            XmlNode l_bin = N(n, "ram:AttachmentBinaryObject");
            if (l_bin != null)
            {
                a.AttachmentBinaryObject = Convert.FromBase64String(l_bin.InnerText.Trim());
                a.MimeType = l_bin.Attributes["mimeCode"] == null ? null : l_bin.Attributes["mimeCode"].Value;
                a.Filename = l_bin.Attributes["filename"] == null ? null : l_bin.Attributes["filename"].Value;
            }
            string l_ref = T(n, "ram:ReferenceTypeCode");
            if (l_ref != null) { a.ReferenceTypeCode = EnumCodes.FromCode(l_ref, ReferenceTypeCodes.Unknown); }
            a.IssueDateTime = Dt(n, "ram:FormattedIssueDateTime/qdt:DateTimeString");
            return a;
        }
    }
}

// Replacement for s2industries.ZUGFeRD written from the program's callers: reads UBL 2.1 Invoice and CreditNote (XRechnung UBL).
using System;
using System.Collections.Generic;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    internal class UblReader : XmlInvoiceReaderBase
    {
        internal UblReader(XmlDocument doc) : base(doc, "cac", InvoiceReader.NsCac, "cbc", InvoiceReader.NsCbc) { }

        private static string AttributeValue(XmlNode n, string attribute) { return n == null || n.Attributes == null || n.Attributes[attribute] == null ? null : n.Attributes[attribute].Value; }

        internal InvoiceDescriptor Read()
        {
            InvoiceDescriptor d = new InvoiceDescriptor();
            XmlNode r = pr_doc.DocumentElement;
            bool l_credit_note = r.LocalName == "CreditNote";
            d.SpecificationIdentifier = Text(r, "cbc:CustomizationID");
            d.Profile = Profiles.FromIdentifier(d.SpecificationIdentifier);
            d.BusinessProcess = Text(r, "cbc:ProfileID");
            d.InvoiceNo = Text(r, "cbc:ID");
            d.InvoiceDate = Date(r, "cbc:IssueDate");
            d.Type = EnumCodes.FromCode(Text(r, l_credit_note ? "cbc:CreditNoteTypeCode" : "cbc:InvoiceTypeCode"), InvoiceType.Unknown);
            foreach (XmlNode l_note in Nodes(r, "cbc:Note"))
            {
                d.Notes.Add(pr_f_note(l_note.InnerText));
            }
            d.Currency = EnumCodes.FromCode(Text(r, "cbc:DocumentCurrencyCode"), CurrencyCodes.Unknown);
            string l_tax_currency = Text(r, "cbc:TaxCurrencyCode");
            if (l_tax_currency != null) { d.TaxCurrency = EnumCodes.FromCode(l_tax_currency, CurrencyCodes.Unknown); }
            string l_accounting_cost = Text(r, "cbc:AccountingCost");
            if (l_accounting_cost != null) { d.AddReceivableSpecifiedTradeAccountingAccount(l_accounting_cost); }
            d.ReferenceOrderNo = Text(r, "cbc:BuyerReference");
            d.BillingPeriodStart = Date(r, "cac:InvoicePeriod/cbc:StartDate");
            d.BillingPeriodEnd = Date(r, "cac:InvoicePeriod/cbc:EndDate");
            d.OrderNo = Text(r, "cac:OrderReference/cbc:ID");
            string l_id = Text(r, "cac:OrderReference/cbc:SalesOrderID");
            if (l_id != null) { d.SellerOrderReferencedDocument = new SellerOrderReferencedDocument() { ID = l_id }; }
            d.InvoiceReferencedDocumentID = Text(r, "cac:BillingReference/cac:InvoiceDocumentReference/cbc:ID");
            d.InvoiceReferencedDocumentDate = Date(r, "cac:BillingReference/cac:InvoiceDocumentReference/cbc:IssueDate");
            l_id = Text(r, "cac:DespatchDocumentReference/cbc:ID");
            if (l_id != null) { d.DeliveryNoteReferencedDocument = new DeliveryNoteReferencedDocument() { ID = l_id }; }
            l_id = Text(r, "cac:ContractDocumentReference/cbc:ID");
            if (l_id != null) { d.ContractReferencedDocument = new ContractReferencedDocument() { ID = l_id }; }
            l_id = Text(r, "cac:OriginatorDocumentReference/cbc:ID");
            if (l_id != null) { d.AdditionalReferencedDocuments.Add(new AdditionalReferencedDocument() { ID = l_id, TypeCode = AdditionalReferencedDocumentTypeCode.ValidatedPricedTender }); }
            foreach (XmlNode l_ref in Nodes(r, "cac:AdditionalDocumentReference"))
            {
                d.AdditionalReferencedDocuments.Add(pr_f_document(l_ref));
            }
            l_id = Text(r, "cac:ProjectReference/cbc:ID");
            if (l_id != null) { d.SpecifiedProcuringProject = new SpecifiedProcuringProject() { ID = l_id }; }

            XmlNode l_seller = Node(r, "cac:AccountingSupplierParty/cac:Party");
            d.Seller = pr_f_party(l_seller);
            d.SellerContact = pr_f_contact(Node(l_seller, "cac:Contact"));
            d.SellerElectronicAddress = pr_f_endpoint(Node(l_seller, "cbc:EndpointID"));
            pr_v_tax_schemes(l_seller, d.SellerTaxRegistration);
            XmlNode l_buyer = Node(r, "cac:AccountingCustomerParty/cac:Party");
            d.Buyer = pr_f_party(l_buyer);
            d.BuyerContact = pr_f_contact(Node(l_buyer, "cac:Contact"));
            d.BuyerElectronicAddress = pr_f_endpoint(Node(l_buyer, "cbc:EndpointID"));
            pr_v_tax_schemes(l_buyer, d.BuyerTaxRegistration);
            XmlNode l_payee = Node(r, "cac:PayeeParty");
            if (l_payee != null)
            {
                d.Payee = pr_f_party(l_payee);
                d.Payee.Name = Text(l_payee, "cac:PartyName/cbc:Name");
                if (d.Payee.SpecifiedLegalOrganization != null) { d.Payee.SpecifiedLegalOrganization.TradingBusinessName = null; }
            }
            XmlNode l_representative = Node(r, "cac:TaxRepresentativeParty");
            if (l_representative != null)
            {
                d.SellerTaxRepresentative = pr_f_party(l_representative);
                d.SellerTaxRepresentative.Name = Text(l_representative, "cac:PartyName/cbc:Name");
                d.SellerTaxRepresentative.SpecifiedLegalOrganization = null;
                pr_v_tax_schemes(l_representative, d.SellerTaxRepresentativeTaxRegistration);
            }
            XmlNode l_delivery = Node(r, "cac:Delivery");
            if (l_delivery != null)
            {
                d.ActualDeliveryDate = Date(l_delivery, "cbc:ActualDeliveryDate");
                XmlNode l_location = Node(l_delivery, "cac:DeliveryLocation");
                string l_name = Text(l_delivery, "cac:DeliveryParty/cac:PartyName/cbc:Name");
                if (l_location != null || l_name != null)
                {
                    d.ShipTo = new Party() { Name = l_name };
                    XmlNode l_loc_id = Node(l_location, "cbc:ID");
                    if (l_loc_id != null)
                    {
                        GlobalID l_gid = pr_f_global_id(l_loc_id);
                        if (l_gid.SchemeID.HasValue) { d.ShipTo.GlobalID = l_gid; } else { d.ShipTo.ID = l_gid; }
                    }
                    pr_v_address(Node(l_location, "cac:Address"), d.ShipTo);
                }
            }

            bool l_first = true;
            foreach (XmlNode pm in Nodes(r, "cac:PaymentMeans"))
            {
                if (l_first)
                {
                    d.PaymentMeans.TypeCode = EnumCodes.FromCode(Text(pm, "cbc:PaymentMeansCode"), PaymentMeansTypeCodes.Unknown);
                    d.PaymentMeans.Information = AttributeValue(Node(pm, "cbc:PaymentMeansCode"), "name");
                    d.PaymentReference = Text(pm, "cbc:PaymentID");
                    XmlNode l_card = Node(pm, "cac:CardAccount");
                    if (l_card != null)
                    {
                        d.PaymentMeans.FinancialCard = new FinancialCard() { Id = Text(l_card, "cbc:PrimaryAccountNumberID"), CardholderName = Text(l_card, "cbc:HolderName") };
                    }
                    l_first = false;
                }
                XmlNode l_account = Node(pm, "cac:PayeeFinancialAccount");
                if (l_account != null)
                {
                    string l_account_id = Text(l_account, "cbc:ID");
                    BankAccount l_ba = new BankAccount() { Name = Text(l_account, "cbc:Name"), BIC = Text(l_account, "cac:FinancialInstitutionBranch/cbc:ID") };
                    if (pr_f_ist_iban(l_account_id)) { l_ba.IBAN = l_account_id; } else { l_ba.ID = l_account_id; }
                    d.CreditorBankAccounts.Add(l_ba);
                }
                XmlNode l_mandate = Node(pm, "cac:PaymentMandate");
                if (l_mandate != null)
                {
                    d.PaymentMeans.SEPAMandateReference = Text(l_mandate, "cbc:ID");
                    string l_debited = Text(l_mandate, "cac:PayerFinancialAccount/cbc:ID");
                    if (l_debited != null) { d.DebitorBankAccounts.Add(new BankAccount() { IBAN = l_debited }); }
                }
            }
            // creditor identifier (BT-90): seller or payee PartyIdentification with schemeID SEPA
            string l_creditor = Text(r, "cac:PayeeParty/cac:PartyIdentification/cbc:ID[@schemeID='SEPA']") ??
                                Text(r, "cac:AccountingSupplierParty/cac:Party/cac:PartyIdentification/cbc:ID[@schemeID='SEPA']");
            if (l_creditor != null) { d.PaymentMeans.SEPACreditorIdentifier = l_creditor; }

            DateTime? l_due = Date(r, "cbc:DueDate") ?? Date(r, "cac:PaymentMeans/cbc:PaymentDueDate");
            string l_terms = Text(r, "cac:PaymentTerms/cbc:Note");
            if (l_due.HasValue || l_terms != null) { d.PaymentTermsList.Add(new PaymentTerms() { Description = l_terms, DueDate = l_due }); }

            foreach (XmlNode l_ac in Nodes(r, "cac:AllowanceCharge"))
            {
                d.TradeAllowanceCharges.Add(pr_f_allowance_charge(l_ac, d.Currency, true));
            }
            string l_cur = EnumCodes.ToCode(d.Currency);
            foreach (XmlNode l_total in Nodes(r, "cac:TaxTotal"))
            {
                XmlNode l_amount = Node(l_total, "cbc:TaxAmount");
                string l_amount_cur = AttributeValue(l_amount, "currencyID");
                if (l_amount_cur != null && l_cur != null && l_amount_cur != l_cur) { continue; }
                d.TaxTotalAmount = XmlUtils.Decimal(l_total, "cbc:TaxAmount", namespaceManager);
                foreach (XmlNode l_sub in Nodes(l_total, "cac:TaxSubtotal"))
                {
                    XmlNode l_cat = Node(l_sub, "cac:TaxCategory");
                    Tax l_tax = pr_f_tax_category(l_cat);
                    l_tax.BasisAmount = Decimal(l_sub, "cbc:TaxableAmount") ?? 0m;
                    l_tax.TaxAmount = Decimal(l_sub, "cbc:TaxAmount") ?? 0m;
                    d.Taxes.Add(l_tax);
                }
            }
            XmlNode sum = Node(r, "cac:LegalMonetaryTotal");
            d.LineTotalAmount = Decimal(sum, "cbc:LineExtensionAmount");
            d.TaxBasisAmount = Decimal(sum, "cbc:TaxExclusiveAmount");
            d.GrandTotalAmount = Decimal(sum, "cbc:TaxInclusiveAmount");
            d.AllowanceTotalAmount = Decimal(sum, "cbc:AllowanceTotalAmount");
            d.ChargeTotalAmount = Decimal(sum, "cbc:ChargeTotalAmount");
            d.TotalPrepaidAmount = Decimal(sum, "cbc:PrepaidAmount");
            d.RoundingAmount = Decimal(sum, "cbc:PayableRoundingAmount");
            d.DuePayableAmount = Decimal(sum, "cbc:PayableAmount");

            foreach (XmlNode l_line in Nodes(r, l_credit_note ? "cac:CreditNoteLine" : "cac:InvoiceLine"))
            {
                pr_v_line(l_line, d, null, l_credit_note);
            }
            return d;
        }

        private static bool pr_f_ist_iban(string id)
        {
            if (string.IsNullOrEmpty(id) || id.Length < 15) { return false; }
            string l_id = id.Replace(" ", "");
            return char.IsLetter(l_id[0]) && char.IsLetter(l_id[1]) && char.IsDigit(l_id[2]) && char.IsDigit(l_id[3]);
        }

        /// <summary>A UBL note may start with "#SUBJECTCODE#" (XRechnung).</summary>
        private static Note pr_f_note(string text)
        {
            string l_text = text ?? string.Empty;
            if (l_text.Length > 5 && l_text[0] == '#' && l_text[4] == '#')
            {
                SubjectCodes l_subject = EnumCodes.FromCode(l_text.Substring(1, 3), SubjectCodes.Unknown);
                if (l_subject != SubjectCodes.Unknown) { return new Note(l_text.Substring(5), l_subject, null); }
            }
            return new Note(l_text);
        }

        private GlobalID pr_f_global_id(XmlNode n)
        {
            if (n == null) { return null; }
            string l_scheme = AttributeValue(n, "schemeID");
            return new GlobalID(l_scheme == null ? (GlobalIDSchemeIdentifiers?)null : EnumCodes.FromCode(l_scheme, GlobalIDSchemeIdentifiers.Unknown), n.InnerText.Trim());
        }

        private Party pr_f_party(XmlNode n)
        {
            if (n == null) { return null; }
            Party p = new Party();
            foreach (XmlNode l_pid in Nodes(n, "cac:PartyIdentification/cbc:ID"))
            {
                if (AttributeValue(l_pid, "schemeID") == "SEPA") { continue; }
                GlobalID l_gid = pr_f_global_id(l_pid);
                if (l_gid.SchemeID.HasValue) { if (p.GlobalID == null) { p.GlobalID = l_gid; } }
                else if (p.ID == null) { p.ID = l_gid; }
            }
            string l_trading = Text(n, "cac:PartyName/cbc:Name");
            p.Name = Text(n, "cac:PartyLegalEntity/cbc:RegistrationName") ?? l_trading;
            p.Description = Text(n, "cac:PartyLegalEntity/cbc:CompanyLegalForm");
            XmlNode l_company = Node(n, "cac:PartyLegalEntity/cbc:CompanyID");
            if (l_company != null || (l_trading != null && l_trading != p.Name))
            {
                p.SpecifiedLegalOrganization = new LegalOrganization() { ID = pr_f_global_id(l_company), TradingBusinessName = l_trading };
            }
            pr_v_address(Node(n, "cac:PostalAddress"), p);
            p.URIID = Text(n, "cbc:EndpointID");
            return p;
        }

        private void pr_v_address(XmlNode a, Party p)
        {
            if (a == null) { return; }
            string l_line1 = Text(a, "cbc:StreetName");
            string l_line2 = Text(a, "cbc:AdditionalStreetName");
            if (l_line2 != null) { p.ContactName = l_line1; p.Street = l_line2; }
            else { p.Street = l_line1; }
            p.AddressLine3 = Text(a, "cac:AddressLine/cbc:Line");
            p.City = Text(a, "cbc:CityName");
            p.Postcode = Text(a, "cbc:PostalZone");
            p.CountrySubdivisionName = Text(a, "cbc:CountrySubentity");
            p.Country = EnumCodes.FromCode(Text(a, "cac:Country/cbc:IdentificationCode"), CountryCodes.Unknown);
        }

        private Contact pr_f_contact(XmlNode n)
        {
            if (n == null) { return null; }
            return new Contact() { Name = Text(n, "cbc:Name"), PhoneNo = Text(n, "cbc:Telephone"), EmailAddress = Text(n, "cbc:ElectronicMail") };
        }

        private ElectronicAddress pr_f_endpoint(XmlNode n)
        {
            if (n == null) { return null; }
            return new ElectronicAddress(n.InnerText.Trim(), EnumCodes.FromCode(AttributeValue(n, "schemeID"), ElectronicAddressSchemeIdentifiers.Unknown));
        }

        private void pr_v_tax_schemes(XmlNode party, List<TaxRegistration> list)
        {
            if (party == null) { return; }
            foreach (XmlNode l_ts in Nodes(party, "cac:PartyTaxScheme"))
            {
                string l_scheme = Text(l_ts, "cac:TaxScheme/cbc:ID");
                list.Add(new TaxRegistration()
                {
                    No = Text(l_ts, "cbc:CompanyID"),
                    SchemeID = string.Equals(l_scheme, "VAT", StringComparison.OrdinalIgnoreCase) ? TaxRegistrationSchemeID.VA : TaxRegistrationSchemeID.FC
                });
            }
        }

        private AdditionalReferencedDocument pr_f_document(XmlNode n)
        {
            AdditionalReferencedDocument a = new AdditionalReferencedDocument();
            a.ID = Text(n, "cbc:ID");
            string l_scheme = AttributeValue(Node(n, "cbc:ID"), "schemeID");
            if (l_scheme != null) { a.ReferenceTypeCode = EnumCodes.FromCode(l_scheme, ReferenceTypeCodes.Unknown); }
            string l_type = Text(n, "cbc:DocumentTypeCode");
            a.TypeCode = l_type == null ? AdditionalReferencedDocumentTypeCode.ReferenceDocument : EnumCodes.FromCode(l_type, AdditionalReferencedDocumentTypeCode.Unknown);
            a.Name = Text(n, "cbc:DocumentDescription");
            XmlNode l_bin = Node(n, "cac:Attachment/cbc:EmbeddedDocumentBinaryObject");
            if (l_bin != null)
            {
                a.AttachmentBinaryObject = Convert.FromBase64String(l_bin.InnerText.Trim());
                a.MimeType = AttributeValue(l_bin, "mimeCode");
                a.Filename = AttributeValue(l_bin, "filename");
            }
            a.URIID = Text(n, "cac:Attachment/cac:ExternalReference/cbc:URI");
            return a;
        }

        private Tax pr_f_tax_category(XmlNode cat)
        {
            Tax l_tax = new Tax();
            if (cat == null) { return l_tax; }
            string l_category = Text(cat, "cbc:ID");
            if (l_category != null) { l_tax.CategoryCode = EnumCodes.FromCode(l_category, TaxCategoryCodes.Undefined); }
            l_tax.Percent = Decimal(cat, "cbc:Percent") ?? 0m;
            string l_code = Text(cat, "cbc:TaxExemptionReasonCode");
            if (l_code != null) { l_tax.ExemptionReasonCode = EnumCodes.FromCode(l_code, TaxExemptionReasonCodes.Unknown); }
            l_tax.ExemptionReason = Text(cat, "cbc:TaxExemptionReason");
            l_tax.TypeCode = EnumCodes.FromCode(Text(cat, "cac:TaxScheme/cbc:ID"), TaxTypes.Undefined);
            return l_tax;
        }

        private TradeAllowanceCharge pr_f_allowance_charge(XmlNode n, CurrencyCodes currency, bool withTax)
        {
            bool l_charge = string.Equals(Text(n, "cbc:ChargeIndicator"), "true", StringComparison.OrdinalIgnoreCase);
            string l_code = Text(n, "cbc:AllowanceChargeReasonCode");
            TradeAllowanceCharge ac = new TradeAllowanceCharge()
            {
                ChargeIndicator = l_charge,
                Currency = currency,
                Reason = Text(n, "cbc:AllowanceChargeReason"),
                ChargePercentage = Decimal(n, "cbc:MultiplierFactorNumeric"),
                ActualAmount = Decimal(n, "cbc:Amount") ?? 0m,
                BasisAmount = Decimal(n, "cbc:BaseAmount")
            };
            if (l_code != null)
            {
                if (l_charge) { ac.ReasonCodeCharge = EnumCodes.FromCode(l_code, ChargeReasonCodes.Unknown); }
                else { ac.ReasonCodeAllowance = EnumCodes.FromCode(l_code, AllowanceReasonCodes.Unknown); }
            }
            if (withTax) { ac.Tax = pr_f_tax_category(Node(n, "cac:TaxCategory")); }
            return ac;
        }

        private void pr_v_line(XmlNode n, InvoiceDescriptor d, string parentLineId, bool creditNote)
        {
            TradeLineItem li = new TradeLineItem(Text(n, "cbc:ID"));
            li.AssociatedDocument.ParentLineID = parentLineId;
            string l_note = Text(n, "cbc:Note");
            if (l_note != null) { li.AssociatedDocument.Notes.Add(new Note(l_note)); }
            XmlNode l_qty = Node(n, creditNote ? "cbc:CreditedQuantity" : "cbc:InvoicedQuantity");
            if (l_qty != null)
            {
                li.BilledQuantity = XmlUtils.Decimal(l_qty, ".", namespaceManager) ?? 0m;
                li.UnitCode = EnumCodes.FromCode(AttributeValue(l_qty, "unitCode"), QuantityCodes.Unknown);
            }
            li.LineTotalAmount = Decimal(n, "cbc:LineExtensionAmount");
            string l_cost = Text(n, "cbc:AccountingCost");
            if (l_cost != null) { li.ReceivableSpecifiedTradeAccountingAccounts.Add(new ReceivableSpecifiedTradeAccountingAccount() { TradeAccountID = l_cost }); }
            li.BillingPeriodStart = Date(n, "cac:InvoicePeriod/cbc:StartDate");
            li.BillingPeriodEnd = Date(n, "cac:InvoicePeriod/cbc:EndDate");
            string l_order_line = Text(n, "cac:OrderLineReference/cbc:LineID");
            if (l_order_line != null) { li.BuyerOrderReferencedDocument = new BuyerOrderReferencedDocument() { LineID = l_order_line }; }
            foreach (XmlNode l_ref in Nodes(n, "cac:DocumentReference"))
            {
                li.AdditionalReferencedDocuments.Add(pr_f_document(l_ref));
            }
            foreach (XmlNode l_ac in Nodes(n, "cac:AllowanceCharge"))
            {
                TradeAllowanceCharge ac = pr_f_allowance_charge(l_ac, d.Currency, false);
                if (ac.ChargeIndicator) { li.GetSpecifiedTradeCharges().Add(ac); }
                else { li.GetSpecifiedTradeAllowances().Add(ac); }
            }
            XmlNode item = Node(n, "cac:Item");
            li.Description = Text(item, "cbc:Description");
            li.Name = Text(item, "cbc:Name");
            li.BuyerAssignedID = Text(item, "cac:BuyersItemIdentification/cbc:ID");
            li.SellerAssignedID = Text(item, "cac:SellersItemIdentification/cbc:ID");
            GlobalID l_gid = pr_f_global_id(Node(item, "cac:StandardItemIdentification/cbc:ID"));
            if (l_gid != null) { li.GlobalID = l_gid; }
            string l_origin = Text(item, "cac:OriginCountry/cbc:IdentificationCode");
            if (l_origin != null) { li.OriginTradeCountry = EnumCodes.FromCode(l_origin, CountryCodes.Unknown); }
            if (item != null)
            {
                foreach (XmlNode l_cls in Nodes(item, "cac:CommodityClassification/cbc:ItemClassificationCode"))
                {
                    DesignatedProductClassification l_dpc = new DesignatedProductClassification() { ClassCode = l_cls.InnerText.Trim(), ListVersionID = AttributeValue(l_cls, "listVersionID") };
                    string l_list = AttributeValue(l_cls, "listID");
                    if (l_list != null) { l_dpc.ListID = EnumCodes.FromCode(l_list, DesignatedProductClassificationClassCodes.Unknown); }
                    li.DesignatedProductClassifications.Add(l_dpc);
                }
                XmlNode l_cat = Node(item, "cac:ClassifiedTaxCategory");
                if (l_cat != null)
                {
                    Tax l_tax = pr_f_tax_category(l_cat);
                    li.TaxCategoryCode = l_tax.CategoryCode ?? TaxCategoryCodes.Undefined;
                    li.TaxPercent = l_tax.Percent;
                    li.TaxType = l_tax.TypeCode;
                }
                foreach (XmlNode l_prop in Nodes(item, "cac:AdditionalItemProperty"))
                {
                    li.ApplicableProductCharacteristics.Add(new ApplicableProductCharacteristic() { Description = Text(l_prop, "cbc:Name"), Value = Text(l_prop, "cbc:Value") });
                }
            }
            XmlNode price = Node(n, "cac:Price");
            if (price != null)
            {
                li.NetUnitPrice = Decimal(price, "cbc:PriceAmount");
                li.NetQuantity = Decimal(price, "cbc:BaseQuantity");
                XmlNode l_pac = Node(price, "cac:AllowanceCharge");
                if (l_pac != null)
                {
                    TradeAllowanceCharge ac = pr_f_allowance_charge(l_pac, d.Currency, false);
                    li.GetTradeAllowanceCharges().Add(ac);
                    li.GrossUnitPrice = ac.BasisAmount;
                    li.GrossQuantity = li.NetQuantity;
                }
            }
            d.TradeLineItems.Add(li);
            foreach (XmlNode l_sub in Nodes(n, creditNote ? "cac:SubCreditNoteLine" : "cac:SubInvoiceLine"))
            {
                pr_v_line(l_sub, d, li.AssociatedDocument.LineID, creditNote);
            }
        }
    }
}

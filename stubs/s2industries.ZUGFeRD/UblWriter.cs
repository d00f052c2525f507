// Replacement for s2industries.ZUGFeRD written from the program's callers: writes an OASIS UBL 2.1 Invoice/CreditNote (XRechnung UBL, element order of the UBL 2.1 schema).
using System;
using System.Collections.Generic;
using System.Linq;

namespace s2industries.ZUGFeRD
{
    internal class UblWriter : InvoiceWriterBase
    {
        private const string CAC = InvoiceReader.NsCac;
        private const string CBC = InvoiceReader.NsCbc;
        private bool pr_credit_note;

        internal UblWriter(InvoiceDescriptor descriptor, Profile profile) : base(descriptor, profile) { }

        private void CbcElement(string name, string value) { Element("cbc", name, CBC, value); }
        private void CbcElementWithAttributes(string name, string value, params string[] attributes) { ElementWithAttributes("cbc", name, CBC, value, attributes); }
        private void AmountElement(string name, decimal? value) { if (value.HasValue) { ElementWithAttributes("cbc", name, CBC, Amount(value.Value), "currencyID", CurrencyCode); } }
        private void StartCac(string name) { Start("cac", name, CAC); }
        private static string Date(DateTime? value) { return value.HasValue && value.Value != DateTime.MinValue ? value.Value.ToString("yyyy-MM-dd") : null; }

        private static bool IsCreditNote(InvoiceType type)
        {
            switch (type)
            {
                case InvoiceType.CreditNote:
                case InvoiceType.SelfBilledCreditNote:
                case InvoiceType.FactoredCreditNote:
                case InvoiceType.CreditNoteRelatedToFinacialAdjustment:
                case InvoiceType.CreditOnOwnInvoice:
                    return true;
                default:
                    return false;
            }
        }

        protected override void WriteDocument()
        {
            pr_credit_note = IsCreditNote(descriptor.Type);
            string l_root_ns = pr_credit_note ? InvoiceReader.NsUblCreditNote : InvoiceReader.NsUblInvoice;
            writer.WriteStartElement(pr_credit_note ? "CreditNote" : "Invoice", l_root_ns);
            writer.WriteAttributeString("xmlns", "cac", null, CAC);
            writer.WriteAttributeString("xmlns", "cbc", null, CBC);

            CbcElement("CustomizationID", Profiles.Identifier(pr_profile));
            CbcElement("ProfileID", Has(descriptor.BusinessProcess) ? descriptor.BusinessProcess : Profiles.BusinessProcessPeppol);
            CbcElement("ID", descriptor.InvoiceNo);
            CbcElement("IssueDate", Date(descriptor.InvoiceDate ?? DateTime.Today));
            if (!pr_credit_note) { CbcElement("DueDate", Date(DueDate)); }
            CbcElement(pr_credit_note ? "CreditNoteTypeCode" : "InvoiceTypeCode", Code(descriptor.Type) ?? "380");
            foreach (Note l_note in descriptor.Notes)
            {
                if (l_note == null || !Has(l_note.Content)) { continue; }
                string l_subject = l_note.SubjectCode.HasValue ? Code(l_note.SubjectCode.Value) : null;
                CbcElement("Note", l_subject == null ? l_note.Content : "#" + l_subject + "#" + l_note.Content);
            }
            CbcElement("DocumentCurrencyCode", CurrencyCode);
            if (descriptor.TaxCurrency.HasValue && descriptor.TaxCurrency.Value != CurrencyCodes.Unknown) { CbcElement("TaxCurrencyCode", Code(descriptor.TaxCurrency.Value)); }
            ReceivableSpecifiedTradeAccountingAccount l_acc = descriptor.ReceivableSpecifiedTradeAccountingAccounts.FirstOrDefault(x => x != null && Has(x.TradeAccountID));
            if (l_acc != null) { CbcElement("AccountingCost", l_acc.TradeAccountID); }
            CbcElement("BuyerReference", descriptor.ReferenceOrderNo);
            pr_v_period(descriptor.BillingPeriodStart, descriptor.BillingPeriodEnd);
            string l_sales_order = descriptor.SellerOrderReferencedDocument == null ? null : descriptor.SellerOrderReferencedDocument.ID;
            if (Has(descriptor.OrderNo) || Has(l_sales_order))
            {
                StartCac("OrderReference"); CbcElement("ID", Has(descriptor.OrderNo) ? descriptor.OrderNo : "NA"); CbcElement("SalesOrderID", l_sales_order); End();
            }
            if (Has(descriptor.InvoiceReferencedDocumentID))
            {
                StartCac("BillingReference"); StartCac("InvoiceDocumentReference");
                CbcElement("ID", descriptor.InvoiceReferencedDocumentID); CbcElement("IssueDate", Date(descriptor.InvoiceReferencedDocumentDate));
                End(); End();
            }
            if (descriptor.DeliveryNoteReferencedDocument != null && Has(descriptor.DeliveryNoteReferencedDocument.ID))
            {
                StartCac("DespatchDocumentReference"); CbcElement("ID", descriptor.DeliveryNoteReferencedDocument.ID); End();
            }
            List<AdditionalReferencedDocument> l_docs = descriptor.AdditionalReferencedDocuments.Where(x => x != null && Has(x.ID)).ToList();
            AdditionalReferencedDocument l_tender = l_docs.FirstOrDefault(x => x.TypeCode == AdditionalReferencedDocumentTypeCode.ValidatedPricedTender);
            if (pr_credit_note) { pr_v_contract(); pr_v_documents(l_docs, l_tender); pr_v_originator(l_tender); }
            else { pr_v_originator(l_tender); pr_v_contract(); pr_v_documents(l_docs, l_tender); }
            if (descriptor.SpecifiedProcuringProject != null && Has(descriptor.SpecifiedProcuringProject.ID))
            {
                StartCac("ProjectReference"); CbcElement("ID", descriptor.SpecifiedProcuringProject.ID); End();
            }

            StartCac("AccountingSupplierParty");
            pr_v_party(descriptor.Seller ?? new Party(), descriptor.SellerContact, descriptor.SellerElectronicAddress, descriptor.SellerTaxRegistration, true,
                       descriptor.Payee == null || IsEmpty(descriptor.Payee) ? pr_f_creditor_id() : null);
            End();
            StartCac("AccountingCustomerParty");
            pr_v_party(descriptor.Buyer ?? new Party(), descriptor.BuyerContact, descriptor.BuyerElectronicAddress, descriptor.BuyerTaxRegistration, true, null);
            End();
            if (!IsEmpty(descriptor.Payee)) { pr_v_payee(); }
            if (!IsEmpty(descriptor.SellerTaxRepresentative)) { pr_v_tax_representative(); }
            pr_v_delivery();
            pr_v_payment_means();
            string l_terms = PaymentTermsText;
            if (Has(l_terms)) { StartCac("PaymentTerms"); CbcElement("Note", l_terms); End(); }
            foreach (TradeAllowanceCharge l_ac in descriptor.TradeAllowanceCharges) { pr_v_allowance_charge(l_ac, true); }

            StartCac("TaxTotal");
            AmountElement("TaxAmount", TaxTotal);
            foreach (Tax l_tax in descriptor.Taxes)
            {
                StartCac("TaxSubtotal");
                AmountElement("TaxableAmount", l_tax.BasisAmount);
                AmountElement("TaxAmount", l_tax.TaxAmount);
                pr_v_tax_category("TaxCategory", l_tax.CategoryCode, l_tax.Percent, l_tax.TypeCode, l_tax.ExemptionReasonCode, l_tax.ExemptionReason);
                End();
            }
            End();
            if (descriptor.TaxCurrency.HasValue && descriptor.TaxCurrency.Value != CurrencyCodes.Unknown && descriptor.TaxCurrency.Value != descriptor.Currency)
            {
                // VAT total in accounting currency (BT-111) is not kept by the descriptor
            }

            StartCac("LegalMonetaryTotal");
            AmountElement("LineExtensionAmount", LineTotal);
            AmountElement("TaxExclusiveAmount", TaxBasis);
            AmountElement("TaxInclusiveAmount", GrandTotal);
            if (descriptor.AllowanceAmountWritten()) { AmountElement("AllowanceTotalAmount", AllowanceTotal); }
            if (descriptor.ChargeAmountWritten()) { AmountElement("ChargeTotalAmount", ChargeTotal); }
            AmountElement("PrepaidAmount", descriptor.TotalPrepaidAmount);
            AmountElement("PayableRoundingAmount", descriptor.RoundingAmount);
            AmountElement("PayableAmount", DuePayable);
            End();

            foreach (TradeLineItem l_line in descriptor.TradeLineItems.Where(x => !Has(x.AssociatedDocument.ParentLineID)))
            {
                pr_v_line(l_line, pr_credit_note ? "CreditNoteLine" : "InvoiceLine");
            }
            writer.WriteEndElement();
        }

        private string pr_f_creditor_id()
        {
            return descriptor.PaymentMeans == null ? null : descriptor.PaymentMeans.SEPACreditorIdentifier;
        }

        private void pr_v_originator(AdditionalReferencedDocument tender)
        {
            if (tender != null) { StartCac("OriginatorDocumentReference"); CbcElement("ID", tender.ID); End(); }
        }

        private void pr_v_contract()
        {
            if (descriptor.ContractReferencedDocument != null && Has(descriptor.ContractReferencedDocument.ID))
            {
                StartCac("ContractDocumentReference"); CbcElement("ID", descriptor.ContractReferencedDocument.ID); End();
            }
        }

        private void pr_v_documents(List<AdditionalReferencedDocument> docs, AdditionalReferencedDocument tender)
        {
            foreach (AdditionalReferencedDocument a in docs)
            {
                if (a == tender) { continue; }
                StartCac("AdditionalDocumentReference");
                bool l_object = a.TypeCode == AdditionalReferencedDocumentTypeCode.InvoiceDataSheet;
                CbcElementWithAttributes("ID", a.ID, "schemeID", l_object && a.ReferenceTypeCode.HasValue ? Code(a.ReferenceTypeCode.Value) : null);
                if (l_object) { CbcElement("DocumentTypeCode", "130"); }
                CbcElement("DocumentDescription", a.Name);
                bool l_binary = a.AttachmentBinaryObject != null && a.AttachmentBinaryObject.Length > 0;
                if (l_binary || Has(a.URIID))
                {
                    StartCac("Attachment");
                    if (l_binary)
                    {
                        CbcElementWithAttributes("EmbeddedDocumentBinaryObject", Base64(a.AttachmentBinaryObject),
                           "mimeCode", a.MimeType ?? MimeTypes.FromFilename(a.Filename) ?? "application/octet-stream",
                           "filename", a.Filename ?? a.ID);
                    }
                    if (Has(a.URIID)) { StartCac("ExternalReference"); CbcElement("URI", a.URIID); End(); }
                    End();
                }
                End();
            }
        }

        private void pr_v_period(DateTime? start, DateTime? end)
        {
            if (!start.HasValue && !end.HasValue) { return; }
            StartCac("InvoicePeriod"); CbcElement("StartDate", Date(start)); CbcElement("EndDate", Date(end)); End();
        }

        private void pr_v_identifier(GlobalID id)
        {
            if (id == null || id.IsEmpty) { return; }
            StartCac("PartyIdentification"); CbcElementWithAttributes("ID", id.ID, "schemeID", SchemeCode(id)); End();
        }

        private void pr_v_address(Party p)
        {
            StartCac("PostalAddress");
            CbcElement("StreetName", AddressLine1(p));
            CbcElement("AdditionalStreetName", AddressLine2(p));
            CbcElement("CityName", p.City);
            CbcElement("PostalZone", p.Postcode);
            CbcElement("CountrySubentity", p.CountrySubdivisionName);
            if (Has(p.AddressLine3)) { StartCac("AddressLine"); CbcElement("Line", p.AddressLine3); End(); }
            StartCac("Country"); CbcElement("IdentificationCode", Code(p.Country) ?? "DE"); End();
            End();
        }

        private void pr_v_tax_schemes(List<TaxRegistration> registrations)
        {
            if (registrations == null) { return; }
            foreach (TaxRegistration l_reg in registrations)
            {
                if (l_reg == null || !Has(l_reg.No)) { continue; }
                StartCac("PartyTaxScheme");
                CbcElement("CompanyID", l_reg.No);
                StartCac("TaxScheme"); CbcElement("ID", l_reg.SchemeID == TaxRegistrationSchemeID.VA ? "VAT" : "FC"); End();
                End();
            }
        }

        private void pr_v_party(Party p, Contact contact, ElectronicAddress address, List<TaxRegistration> registrations, bool legalEntity, string creditorId)
        {
            StartCac("Party");
            if (address != null && Has(address.Address))
            {
                CbcElementWithAttributes("EndpointID", address.Address, "schemeID", Code(address.ElectronicAddressSchemeID) ?? "EM");
            }
            pr_v_identifier(p.ID);
            pr_v_identifier(p.GlobalID);
            if (Has(creditorId)) { StartCac("PartyIdentification"); CbcElementWithAttributes("ID", creditorId, "schemeID", "SEPA"); End(); }
            LegalOrganization l_legal = p.SpecifiedLegalOrganization;
            if (l_legal != null && Has(l_legal.TradingBusinessName))
            {
                StartCac("PartyName"); CbcElement("Name", l_legal.TradingBusinessName); End();
            }
            pr_v_address(p);
            pr_v_tax_schemes(registrations);
            if (legalEntity)
            {
                StartCac("PartyLegalEntity");
                CbcElement("RegistrationName", p.Name);
                if (l_legal != null && l_legal.ID != null && !l_legal.ID.IsEmpty) { CbcElementWithAttributes("CompanyID", l_legal.ID.ID, "schemeID", SchemeCode(l_legal.ID)); }
                CbcElement("CompanyLegalForm", p.Description);
                End();
            }
            if (!IsEmpty(contact))
            {
                StartCac("Contact");
                CbcElement("Name", contact.Name);
                CbcElement("Telephone", contact.PhoneNo);
                CbcElement("ElectronicMail", contact.EmailAddress);
                End();
            }
            End();
        }

        private void pr_v_payee()
        {
            Party p = descriptor.Payee;
            StartCac("PayeeParty");
            pr_v_identifier(p.ID);
            pr_v_identifier(p.GlobalID);
            string l_creditor = pr_f_creditor_id();
            if (Has(l_creditor)) { StartCac("PartyIdentification"); CbcElementWithAttributes("ID", l_creditor, "schemeID", "SEPA"); End(); }
            StartCac("PartyName"); CbcElement("Name", p.Name); End();
            if (p.SpecifiedLegalOrganization != null && p.SpecifiedLegalOrganization.ID != null && !p.SpecifiedLegalOrganization.ID.IsEmpty)
            {
                StartCac("PartyLegalEntity");
                CbcElementWithAttributes("CompanyID", p.SpecifiedLegalOrganization.ID.ID, "schemeID", SchemeCode(p.SpecifiedLegalOrganization.ID));
                End();
            }
            End();
        }

        private void pr_v_tax_representative()
        {
            Party p = descriptor.SellerTaxRepresentative;
            StartCac("TaxRepresentativeParty");
            StartCac("PartyName"); CbcElement("Name", p.Name); End();
            pr_v_address(p);
            pr_v_tax_schemes(descriptor.SellerTaxRepresentativeTaxRegistration);
            End();
        }

        private void pr_v_delivery()
        {
            Party p = descriptor.ShipTo;
            bool l_party = !IsEmpty(p);
            if (!l_party && !descriptor.ActualDeliveryDate.HasValue) { return; }
            StartCac("Delivery");
            CbcElement("ActualDeliveryDate", Date(descriptor.ActualDeliveryDate));
            if (l_party)
            {
                GlobalID l_id = p.GlobalID != null && !p.GlobalID.IsEmpty ? p.GlobalID : p.ID;
                if ((l_id != null && !l_id.IsEmpty) || p.HasAddress)
                {
                    StartCac("DeliveryLocation");
                    if (l_id != null && !l_id.IsEmpty) { CbcElementWithAttributes("ID", l_id.ID, "schemeID", SchemeCode(l_id)); }
                    if (p.HasAddress)
                    {
                        StartCac("Address");
                        CbcElement("StreetName", AddressLine1(p));
                        CbcElement("AdditionalStreetName", AddressLine2(p));
                        CbcElement("CityName", p.City);
                        CbcElement("PostalZone", p.Postcode);
                        CbcElement("CountrySubentity", p.CountrySubdivisionName);
                        if (Has(p.AddressLine3)) { StartCac("AddressLine"); CbcElement("Line", p.AddressLine3); End(); }
                        StartCac("Country"); CbcElement("IdentificationCode", Code(p.Country) ?? "DE"); End();
                        End();
                    }
                    End();
                }
                if (Has(p.Name)) { StartCac("DeliveryParty"); StartCac("PartyName"); CbcElement("Name", p.Name); End(); End(); }
            }
            End();
        }

        private void pr_v_payment_means()
        {
            PaymentMeans pm = descriptor.PaymentMeans;
            string l_code = pm != null && pm.TypeCode.HasValue ? Code(pm.TypeCode.Value) : null;
            bool l_card = pm != null && pm.FinancialCard != null && Has(pm.FinancialCard.Id);
            List<BankAccount> l_creditor = descriptor.CreditorBankAccounts.Where(x => x != null && (Has(x.IBAN) || Has(x.ID))).ToList();
            BankAccount l_debitor = descriptor.DebitorBankAccounts.FirstOrDefault(x => x != null && Has(x.IBAN));
            bool l_mandate = pm != null && Has(pm.SEPAMandateReference);
            if (l_code == null && !l_card && l_creditor.Count == 0 && l_debitor == null && !l_mandate) { return; }
            int l_count = Math.Max(1, l_creditor.Count);
            for (int i = 0; i < l_count; i++)
            {
                StartCac("PaymentMeans");
                CbcElementWithAttributes("PaymentMeansCode", l_code ?? "1", "name", pm == null ? null : pm.Information);
                if (pr_credit_note && i == 0) { CbcElement("PaymentDueDate", Date(DueDate)); }
                CbcElement("PaymentID", descriptor.PaymentReference);
                if (i == 0 && l_card)
                {
                    StartCac("CardAccount");
                    CbcElement("PrimaryAccountNumberID", pm.FinancialCard.Id);
                    CbcElement("NetworkID", "NA");
                    CbcElement("HolderName", pm.FinancialCard.CardholderName);
                    End();
                }
                if (i < l_creditor.Count)
                {
                    BankAccount l_acc = l_creditor[i];
                    StartCac("PayeeFinancialAccount");
                    CbcElement("ID", Has(l_acc.IBAN) ? l_acc.IBAN : l_acc.ID);
                    CbcElement("Name", l_acc.Name);
                    if (Has(l_acc.BIC)) { StartCac("FinancialInstitutionBranch"); CbcElement("ID", l_acc.BIC); End(); }
                    End();
                }
                if (i == 0 && (l_mandate || l_debitor != null))
                {
                    StartCac("PaymentMandate");
                    CbcElement("ID", pm == null ? null : pm.SEPAMandateReference);
                    if (l_debitor != null) { StartCac("PayerFinancialAccount"); CbcElement("ID", l_debitor.IBAN); End(); }
                    End();
                }
                End();
            }
        }

        private void pr_v_tax_category(string name, TaxCategoryCodes? category, decimal percent, TaxTypes type,
                                       TaxExemptionReasonCodes? exemptionCode, string exemptionReason)
        {
            StartCac(name);
            CbcElement("ID", category.HasValue ? Code(category.Value) : null);
            if (category != TaxCategoryCodes.O) { CbcElement("Percent", Percent(percent)); }
            if (exemptionCode.HasValue) { CbcElement("TaxExemptionReasonCode", Code(exemptionCode.Value)); }
            CbcElement("TaxExemptionReason", exemptionReason);
            StartCac("TaxScheme"); CbcElement("ID", TaxTypeCode(type)); End();
            End();
        }

        private void pr_v_allowance_charge(TradeAllowanceCharge ac, bool header)
        {
            StartCac("AllowanceCharge");
            CbcElement("ChargeIndicator", ac.ChargeIndicator ? "true" : "false");
            CbcElement("AllowanceChargeReasonCode", ac.ReasonCode);
            CbcElement("AllowanceChargeReason", ac.Reason);
            CbcElement("MultiplierFactorNumeric", ac.ChargePercentage.HasValue && ac.ChargePercentage.Value != 0m ? Percent(ac.ChargePercentage.Value) : null);
            AmountElement("Amount", ac.ActualAmount);
            if (ac.BasisAmount.HasValue && ac.BasisAmount.Value != 0m) { AmountElement("BaseAmount", ac.BasisAmount); }
            if (header && ac.Tax != null)
            {
                pr_v_tax_category("TaxCategory", ac.Tax.CategoryCode, ac.Tax.Percent, ac.Tax.TypeCode, null, null);
            }
            End();
        }

        private void pr_v_line(TradeLineItem li, string element)
        {
            StartCac(element);
            CbcElement("ID", li.AssociatedDocument.LineID);
            string l_note = string.Join(Environment.NewLine, li.AssociatedDocument.Notes.Where(x => x != null && Has(x.Content)).Select(x => x.Content));
            CbcElement("Note", l_note);
            CbcElementWithAttributes(pr_credit_note ? "CreditedQuantity" : "InvoicedQuantity", Number(li.BilledQuantity), "unitCode", UnitCode(li.UnitCode));
            AmountElement("LineExtensionAmount", li.LineTotalAmount ?? Math.Round(li.BilledQuantity * (li.NetUnitPrice ?? 0m) / (li.NetQuantity.HasValue && li.NetQuantity.Value != 0m ? li.NetQuantity.Value : 1m), 2));
            ReceivableSpecifiedTradeAccountingAccount l_acc = li.ReceivableSpecifiedTradeAccountingAccounts.FirstOrDefault(x => x != null && Has(x.TradeAccountID));
            if (l_acc != null) { CbcElement("AccountingCost", l_acc.TradeAccountID); }
            pr_v_period(li.BillingPeriodStart, li.BillingPeriodEnd);
            if (li.BuyerOrderReferencedDocument != null && Has(li.BuyerOrderReferencedDocument.LineID))
            {
                StartCac("OrderLineReference"); CbcElement("LineID", li.BuyerOrderReferencedDocument.LineID); End();
            }
            AdditionalReferencedDocument l_object = li.AdditionalReferencedDocuments.FirstOrDefault(x => x != null && Has(x.ID));
            if (l_object != null)
            {
                StartCac("DocumentReference");
                CbcElementWithAttributes("ID", l_object.ID, "schemeID", l_object.ReferenceTypeCode.HasValue ? Code(l_object.ReferenceTypeCode.Value) : null);
                CbcElement("DocumentTypeCode", "130");
                End();
            }
            foreach (TradeAllowanceCharge l_ac in li.GetSpecifiedTradeAllowances().Concat(li.GetSpecifiedTradeCharges()))
            {
                pr_v_allowance_charge(l_ac, false);
            }

            StartCac("Item");
            CbcElement("Description", li.Description);
            CbcElement("Name", li.Name);
            if (Has(li.BuyerAssignedID)) { StartCac("BuyersItemIdentification"); CbcElement("ID", li.BuyerAssignedID); End(); }
            if (Has(li.SellerAssignedID)) { StartCac("SellersItemIdentification"); CbcElement("ID", li.SellerAssignedID); End(); }
            if (li.GlobalID != null && !li.GlobalID.IsEmpty)
            {
                StartCac("StandardItemIdentification"); CbcElementWithAttributes("ID", li.GlobalID.ID, "schemeID", SchemeCode(li.GlobalID)); End();
            }
            if (li.OriginTradeCountry.HasValue && li.OriginTradeCountry.Value != CountryCodes.Unknown)
            {
                StartCac("OriginCountry"); CbcElement("IdentificationCode", Code(li.OriginTradeCountry.Value)); End();
            }
            foreach (DesignatedProductClassification l_cls in li.DesignatedProductClassifications)
            {
                if (l_cls == null || !Has(l_cls.ClassCode)) { continue; }
                StartCac("CommodityClassification");
                CbcElementWithAttributes("ItemClassificationCode", l_cls.ClassCode, "listID", l_cls.ListID.HasValue ? Code(l_cls.ListID.Value) : "ZZZ", "listVersionID", l_cls.ListVersionID);
                End();
            }
            pr_v_tax_category("ClassifiedTaxCategory", li.TaxCategoryCode == TaxCategoryCodes.Undefined ? (TaxCategoryCodes?)null : li.TaxCategoryCode,
                              li.TaxPercent, li.TaxType, null, null);
            foreach (ApplicableProductCharacteristic l_char in li.ApplicableProductCharacteristics)
            {
                if (l_char == null || (!Has(l_char.Description) && !Has(l_char.Value))) { continue; }
                StartCac("AdditionalItemProperty"); CbcElement("Name", l_char.Description); CbcElement("Value", l_char.Value); End();
            }
            End();

            StartCac("Price");
            CbcElementWithAttributes("PriceAmount", Price(li.NetUnitPrice ?? 0m), "currencyID", CurrencyCode);
            if (li.NetQuantity.HasValue && li.NetQuantity.Value != 0m) { CbcElementWithAttributes("BaseQuantity", Number(li.NetQuantity), "unitCode", UnitCode(li.UnitCode)); }
            TradeAllowanceCharge l_discount = li.GetTradeAllowanceCharges().FirstOrDefault(x => !x.ChargeIndicator);
            if (li.GrossUnitPrice.HasValue && li.GrossUnitPrice.Value != 0m)
            {
                StartCac("AllowanceCharge");
                CbcElement("ChargeIndicator", "false");
                CbcElementWithAttributes("Amount", Price(l_discount == null ? li.GrossUnitPrice.Value - (li.NetUnitPrice ?? 0m) : l_discount.ActualAmount), "currencyID", CurrencyCode);
                CbcElementWithAttributes("BaseAmount", Price(li.GrossUnitPrice), "currencyID", CurrencyCode);
                End();
            }
            End();

            foreach (TradeLineItem l_sub in descriptor.TradeLineItems.Where(x => Has(li.AssociatedDocument.LineID) && x.AssociatedDocument.ParentLineID == li.AssociatedDocument.LineID))
            {
                pr_v_line(l_sub, pr_credit_note ? "SubCreditNoteLine" : "SubInvoiceLine");
            }
            End();
        }
    }
}

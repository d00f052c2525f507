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

        private void B(string name, string value) { Element("cbc", name, CBC, value); }
        private void BA(string name, string value, params string[] attributes) { ElementWithAttributes("cbc", name, CBC, value, attributes); }
        private void Am(string name, decimal? value) { if (value.HasValue) { ElementWithAttributes("cbc", name, CBC, Amount(value.Value), "currencyID", CurrencyCode); } }
        private void S(string name) { Start("cac", name, CAC); }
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

            B("CustomizationID", Profiles.Identifier(pr_profile));
            B("ProfileID", Has(descriptor.BusinessProcess) ? descriptor.BusinessProcess : Profiles.BusinessProcessPeppol);
            B("ID", descriptor.InvoiceNo);
            B("IssueDate", Date(descriptor.InvoiceDate ?? DateTime.Today));
            if (!pr_credit_note) { B("DueDate", Date(DueDate)); }
            B(pr_credit_note ? "CreditNoteTypeCode" : "InvoiceTypeCode", Code(descriptor.Type) ?? "380");
            foreach (Note l_note in descriptor.Notes)
            {
                if (l_note == null || !Has(l_note.Content)) { continue; }
                string l_subject = l_note.SubjectCode.HasValue ? Code(l_note.SubjectCode.Value) : null;
                B("Note", l_subject == null ? l_note.Content : "#" + l_subject + "#" + l_note.Content);
            }
            B("DocumentCurrencyCode", CurrencyCode);
            if (descriptor.TaxCurrency.HasValue && descriptor.TaxCurrency.Value != CurrencyCodes.Unknown) { B("TaxCurrencyCode", Code(descriptor.TaxCurrency.Value)); }
            ReceivableSpecifiedTradeAccountingAccount l_acc = descriptor.ReceivableSpecifiedTradeAccountingAccounts.FirstOrDefault(x => x != null && Has(x.TradeAccountID));
            if (l_acc != null) { B("AccountingCost", l_acc.TradeAccountID); }
            B("BuyerReference", descriptor.ReferenceOrderNo);
            pr_v_period(descriptor.BillingPeriodStart, descriptor.BillingPeriodEnd);
            string l_sales_order = descriptor.SellerOrderReferencedDocument == null ? null : descriptor.SellerOrderReferencedDocument.ID;
            if (Has(descriptor.OrderNo) || Has(l_sales_order))
            {
                S("OrderReference"); B("ID", Has(descriptor.OrderNo) ? descriptor.OrderNo : "NA"); B("SalesOrderID", l_sales_order); End();
            }
            if (Has(descriptor.InvoiceReferencedDocumentID))
            {
                S("BillingReference"); S("InvoiceDocumentReference");
                B("ID", descriptor.InvoiceReferencedDocumentID); B("IssueDate", Date(descriptor.InvoiceReferencedDocumentDate));
                End(); End();
            }
            if (descriptor.DeliveryNoteReferencedDocument != null && Has(descriptor.DeliveryNoteReferencedDocument.ID))
            {
                S("DespatchDocumentReference"); B("ID", descriptor.DeliveryNoteReferencedDocument.ID); End();
            }
            List<AdditionalReferencedDocument> l_docs = descriptor.AdditionalReferencedDocuments.Where(x => x != null && Has(x.ID)).ToList();
            AdditionalReferencedDocument l_tender = l_docs.FirstOrDefault(x => x.TypeCode == AdditionalReferencedDocumentTypeCode.ValidatedPricedTender);
            if (pr_credit_note) { pr_v_contract(); pr_v_documents(l_docs, l_tender); pr_v_originator(l_tender); }
            else { pr_v_originator(l_tender); pr_v_contract(); pr_v_documents(l_docs, l_tender); }
            if (descriptor.SpecifiedProcuringProject != null && Has(descriptor.SpecifiedProcuringProject.ID))
            {
                S("ProjectReference"); B("ID", descriptor.SpecifiedProcuringProject.ID); End();
            }

            S("AccountingSupplierParty");
            pr_v_party(descriptor.Seller ?? new Party(), descriptor.SellerContact, descriptor.SellerElectronicAddress, descriptor.SellerTaxRegistration, true,
                       descriptor.Payee == null || IsEmpty(descriptor.Payee) ? pr_f_creditor_id() : null);
            End();
            S("AccountingCustomerParty");
            pr_v_party(descriptor.Buyer ?? new Party(), descriptor.BuyerContact, descriptor.BuyerElectronicAddress, descriptor.BuyerTaxRegistration, true, null);
            End();
            if (!IsEmpty(descriptor.Payee)) { pr_v_payee(); }
            if (!IsEmpty(descriptor.SellerTaxRepresentative)) { pr_v_tax_representative(); }
            pr_v_delivery();
            pr_v_payment_means();
            string l_terms = PaymentTermsText;
            if (Has(l_terms)) { S("PaymentTerms"); B("Note", l_terms); End(); }
            foreach (TradeAllowanceCharge l_ac in descriptor.TradeAllowanceCharges) { pr_v_allowance_charge(l_ac, true); }

            S("TaxTotal");
            Am("TaxAmount", TaxTotal);
            foreach (Tax l_tax in descriptor.Taxes)
            {
                S("TaxSubtotal");
                Am("TaxableAmount", l_tax.BasisAmount);
                Am("TaxAmount", l_tax.TaxAmount);
                pr_v_tax_category("TaxCategory", l_tax.CategoryCode, l_tax.Percent, l_tax.TypeCode, l_tax.ExemptionReasonCode, l_tax.ExemptionReason);
                End();
            }
            End();
            if (descriptor.TaxCurrency.HasValue && descriptor.TaxCurrency.Value != CurrencyCodes.Unknown && descriptor.TaxCurrency.Value != descriptor.Currency)
            {
                // VAT total in accounting currency (BT-111) is not kept by the descriptor
            }

            S("LegalMonetaryTotal");
            Am("LineExtensionAmount", LineTotal);
            Am("TaxExclusiveAmount", TaxBasis);
            Am("TaxInclusiveAmount", GrandTotal);
            if (descriptor.AllowanceAmountWritten()) { Am("AllowanceTotalAmount", AllowanceTotal); }
            if (descriptor.ChargeAmountWritten()) { Am("ChargeTotalAmount", ChargeTotal); }
            Am("PrepaidAmount", descriptor.TotalPrepaidAmount);
            Am("PayableRoundingAmount", descriptor.RoundingAmount);
            Am("PayableAmount", DuePayable);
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
            if (tender != null) { S("OriginatorDocumentReference"); B("ID", tender.ID); End(); }
        }

        private void pr_v_contract()
        {
            if (descriptor.ContractReferencedDocument != null && Has(descriptor.ContractReferencedDocument.ID))
            {
                S("ContractDocumentReference"); B("ID", descriptor.ContractReferencedDocument.ID); End();
            }
        }

        private void pr_v_documents(List<AdditionalReferencedDocument> docs, AdditionalReferencedDocument tender)
        {
            foreach (AdditionalReferencedDocument a in docs)
            {
                if (a == tender) { continue; }
                S("AdditionalDocumentReference");
                bool l_object = a.TypeCode == AdditionalReferencedDocumentTypeCode.InvoiceDataSheet;
                BA("ID", a.ID, "schemeID", l_object && a.ReferenceTypeCode.HasValue ? Code(a.ReferenceTypeCode.Value) : null);
                if (l_object) { B("DocumentTypeCode", "130"); }
                B("DocumentDescription", a.Name);
                bool l_binary = a.AttachmentBinaryObject != null && a.AttachmentBinaryObject.Length > 0;
                if (l_binary || Has(a.URIID))
                {
                    S("Attachment");
                    if (l_binary)
                    {
                        BA("EmbeddedDocumentBinaryObject", Base64(a.AttachmentBinaryObject),
                           "mimeCode", a.MimeType ?? MimeTypes.FromFilename(a.Filename) ?? "application/octet-stream",
                           "filename", a.Filename ?? a.ID);
                    }
                    if (Has(a.URIID)) { S("ExternalReference"); B("URI", a.URIID); End(); }
                    End();
                }
                End();
            }
        }

        private void pr_v_period(DateTime? start, DateTime? end)
        {
            if (!start.HasValue && !end.HasValue) { return; }
            S("InvoicePeriod"); B("StartDate", Date(start)); B("EndDate", Date(end)); End();
        }

        private void pr_v_identifier(GlobalID id)
        {
            if (id == null || id.IsEmpty) { return; }
            S("PartyIdentification"); BA("ID", id.ID, "schemeID", SchemeCode(id)); End();
        }

        private void pr_v_address(Party p)
        {
            S("PostalAddress");
            B("StreetName", AddressLine1(p));
            B("AdditionalStreetName", AddressLine2(p));
            B("CityName", p.City);
            B("PostalZone", p.Postcode);
            B("CountrySubentity", p.CountrySubdivisionName);
            if (Has(p.AddressLine3)) { S("AddressLine"); B("Line", p.AddressLine3); End(); }
            S("Country"); B("IdentificationCode", Code(p.Country) ?? "DE"); End();
            End();
        }

        private void pr_v_tax_schemes(List<TaxRegistration> registrations)
        {
            if (registrations == null) { return; }
            foreach (TaxRegistration l_reg in registrations)
            {
                if (l_reg == null || !Has(l_reg.No)) { continue; }
                S("PartyTaxScheme");
                B("CompanyID", l_reg.No);
                S("TaxScheme"); B("ID", l_reg.SchemeID == TaxRegistrationSchemeID.VA ? "VAT" : "FC"); End();
                End();
            }
        }

        private void pr_v_party(Party p, Contact contact, ElectronicAddress address, List<TaxRegistration> registrations, bool legalEntity, string creditorId)
        {
            S("Party");
            if (address != null && Has(address.Address))
            {
                BA("EndpointID", address.Address, "schemeID", Code(address.ElectronicAddressSchemeID) ?? "EM");
            }
            pr_v_identifier(p.ID);
            pr_v_identifier(p.GlobalID);
            if (Has(creditorId)) { S("PartyIdentification"); BA("ID", creditorId, "schemeID", "SEPA"); End(); }
            LegalOrganization l_legal = p.SpecifiedLegalOrganization;
            if (l_legal != null && Has(l_legal.TradingBusinessName))
            {
                S("PartyName"); B("Name", l_legal.TradingBusinessName); End();
            }
            pr_v_address(p);
            pr_v_tax_schemes(registrations);
            if (legalEntity)
            {
                S("PartyLegalEntity");
                B("RegistrationName", p.Name);
                if (l_legal != null && l_legal.ID != null && !l_legal.ID.IsEmpty) { BA("CompanyID", l_legal.ID.ID, "schemeID", SchemeCode(l_legal.ID)); }
                B("CompanyLegalForm", p.Description);
                End();
            }
            if (!IsEmpty(contact))
            {
                S("Contact");
                B("Name", contact.Name);
                B("Telephone", contact.PhoneNo);
                B("ElectronicMail", contact.EmailAddress);
                End();
            }
            End();
        }

        private void pr_v_payee()
        {
            Party p = descriptor.Payee;
            S("PayeeParty");
            pr_v_identifier(p.ID);
            pr_v_identifier(p.GlobalID);
            string l_creditor = pr_f_creditor_id();
            if (Has(l_creditor)) { S("PartyIdentification"); BA("ID", l_creditor, "schemeID", "SEPA"); End(); }
            S("PartyName"); B("Name", p.Name); End();
            if (p.SpecifiedLegalOrganization != null && p.SpecifiedLegalOrganization.ID != null && !p.SpecifiedLegalOrganization.ID.IsEmpty)
            {
                S("PartyLegalEntity");
                BA("CompanyID", p.SpecifiedLegalOrganization.ID.ID, "schemeID", SchemeCode(p.SpecifiedLegalOrganization.ID));
                End();
            }
            End();
        }

        private void pr_v_tax_representative()
        {
            Party p = descriptor.SellerTaxRepresentative;
            S("TaxRepresentativeParty");
            S("PartyName"); B("Name", p.Name); End();
            pr_v_address(p);
            pr_v_tax_schemes(descriptor.SellerTaxRepresentativeTaxRegistration);
            End();
        }

        private void pr_v_delivery()
        {
            Party p = descriptor.ShipTo;
            bool l_party = !IsEmpty(p);
            if (!l_party && !descriptor.ActualDeliveryDate.HasValue) { return; }
            S("Delivery");
            B("ActualDeliveryDate", Date(descriptor.ActualDeliveryDate));
            if (l_party)
            {
                GlobalID l_id = p.GlobalID != null && !p.GlobalID.IsEmpty ? p.GlobalID : p.ID;
                if ((l_id != null && !l_id.IsEmpty) || p.HasAddress)
                {
                    S("DeliveryLocation");
                    if (l_id != null && !l_id.IsEmpty) { BA("ID", l_id.ID, "schemeID", SchemeCode(l_id)); }
                    if (p.HasAddress)
                    {
                        S("Address");
                        B("StreetName", AddressLine1(p));
                        B("AdditionalStreetName", AddressLine2(p));
                        B("CityName", p.City);
                        B("PostalZone", p.Postcode);
                        B("CountrySubentity", p.CountrySubdivisionName);
                        if (Has(p.AddressLine3)) { S("AddressLine"); B("Line", p.AddressLine3); End(); }
                        S("Country"); B("IdentificationCode", Code(p.Country) ?? "DE"); End();
                        End();
                    }
                    End();
                }
                if (Has(p.Name)) { S("DeliveryParty"); S("PartyName"); B("Name", p.Name); End(); End(); }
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
                S("PaymentMeans");
                BA("PaymentMeansCode", l_code ?? "1", "name", pm == null ? null : pm.Information);
                if (pr_credit_note && i == 0) { B("PaymentDueDate", Date(DueDate)); }
                B("PaymentID", descriptor.PaymentReference);
                if (i == 0 && l_card)
                {
                    S("CardAccount");
                    B("PrimaryAccountNumberID", pm.FinancialCard.Id);
                    B("NetworkID", "NA");
                    B("HolderName", pm.FinancialCard.CardholderName);
                    End();
                }
                if (i < l_creditor.Count)
                {
                    BankAccount l_acc = l_creditor[i];
                    S("PayeeFinancialAccount");
                    B("ID", Has(l_acc.IBAN) ? l_acc.IBAN : l_acc.ID);
                    B("Name", l_acc.Name);
                    if (Has(l_acc.BIC)) { S("FinancialInstitutionBranch"); B("ID", l_acc.BIC); End(); }
                    End();
                }
                if (i == 0 && (l_mandate || l_debitor != null))
                {
                    S("PaymentMandate");
                    B("ID", pm == null ? null : pm.SEPAMandateReference);
                    if (l_debitor != null) { S("PayerFinancialAccount"); B("ID", l_debitor.IBAN); End(); }
                    End();
                }
                End();
            }
        }

        private void pr_v_tax_category(string name, TaxCategoryCodes? category, decimal percent, TaxTypes type,
                                       TaxExemptionReasonCodes? exemptionCode, string exemptionReason)
        {
            S(name);
            B("ID", category.HasValue ? Code(category.Value) : null);
            if (category != TaxCategoryCodes.O) { B("Percent", Percent(percent)); }
            if (exemptionCode.HasValue) { B("TaxExemptionReasonCode", Code(exemptionCode.Value)); }
            B("TaxExemptionReason", exemptionReason);
            S("TaxScheme"); B("ID", TaxTypeCode(type)); End();
            End();
        }

        private void pr_v_allowance_charge(TradeAllowanceCharge ac, bool header)
        {
            S("AllowanceCharge");
            B("ChargeIndicator", ac.ChargeIndicator ? "true" : "false");
            B("AllowanceChargeReasonCode", ac.ReasonCode);
            B("AllowanceChargeReason", ac.Reason);
            B("MultiplierFactorNumeric", ac.ChargePercentage.HasValue && ac.ChargePercentage.Value != 0m ? Percent(ac.ChargePercentage.Value) : null);
            Am("Amount", ac.ActualAmount);
            if (ac.BasisAmount.HasValue && ac.BasisAmount.Value != 0m) { Am("BaseAmount", ac.BasisAmount); }
            if (header && ac.Tax != null)
            {
                pr_v_tax_category("TaxCategory", ac.Tax.CategoryCode, ac.Tax.Percent, ac.Tax.TypeCode, null, null);
            }
            End();
        }

        private void pr_v_line(TradeLineItem li, string element)
        {
            S(element);
            B("ID", li.AssociatedDocument.LineID);
            string l_note = string.Join(Environment.NewLine, li.AssociatedDocument.Notes.Where(x => x != null && Has(x.Content)).Select(x => x.Content));
            B("Note", l_note);
            BA(pr_credit_note ? "CreditedQuantity" : "InvoicedQuantity", Number(li.BilledQuantity), "unitCode", UnitCode(li.UnitCode));
            Am("LineExtensionAmount", li.LineTotalAmount ?? Math.Round(li.BilledQuantity * (li.NetUnitPrice ?? 0m) / (li.NetQuantity.HasValue && li.NetQuantity.Value != 0m ? li.NetQuantity.Value : 1m), 2));
            ReceivableSpecifiedTradeAccountingAccount l_acc = li.ReceivableSpecifiedTradeAccountingAccounts.FirstOrDefault(x => x != null && Has(x.TradeAccountID));
            if (l_acc != null) { B("AccountingCost", l_acc.TradeAccountID); }
            pr_v_period(li.BillingPeriodStart, li.BillingPeriodEnd);
            if (li.BuyerOrderReferencedDocument != null && Has(li.BuyerOrderReferencedDocument.LineID))
            {
                S("OrderLineReference"); B("LineID", li.BuyerOrderReferencedDocument.LineID); End();
            }
            AdditionalReferencedDocument l_object = li.AdditionalReferencedDocuments.FirstOrDefault(x => x != null && Has(x.ID));
            if (l_object != null)
            {
                S("DocumentReference");
                BA("ID", l_object.ID, "schemeID", l_object.ReferenceTypeCode.HasValue ? Code(l_object.ReferenceTypeCode.Value) : null);
                B("DocumentTypeCode", "130");
                End();
            }
            foreach (TradeAllowanceCharge l_ac in li.GetSpecifiedTradeAllowances().Concat(li.GetSpecifiedTradeCharges()))
            {
                pr_v_allowance_charge(l_ac, false);
            }

            S("Item");
            B("Description", li.Description);
            B("Name", li.Name);
            if (Has(li.BuyerAssignedID)) { S("BuyersItemIdentification"); B("ID", li.BuyerAssignedID); End(); }
            if (Has(li.SellerAssignedID)) { S("SellersItemIdentification"); B("ID", li.SellerAssignedID); End(); }
            if (li.GlobalID != null && !li.GlobalID.IsEmpty)
            {
                S("StandardItemIdentification"); BA("ID", li.GlobalID.ID, "schemeID", SchemeCode(li.GlobalID)); End();
            }
            if (li.OriginTradeCountry.HasValue && li.OriginTradeCountry.Value != CountryCodes.Unknown)
            {
                S("OriginCountry"); B("IdentificationCode", Code(li.OriginTradeCountry.Value)); End();
            }
            foreach (DesignatedProductClassification l_cls in li.DesignatedProductClassifications)
            {
                if (l_cls == null || !Has(l_cls.ClassCode)) { continue; }
                S("CommodityClassification");
                BA("ItemClassificationCode", l_cls.ClassCode, "listID", l_cls.ListID.HasValue ? Code(l_cls.ListID.Value) : "ZZZ", "listVersionID", l_cls.ListVersionID);
                End();
            }
            pr_v_tax_category("ClassifiedTaxCategory", li.TaxCategoryCode == TaxCategoryCodes.Undefined ? (TaxCategoryCodes?)null : li.TaxCategoryCode,
                              li.TaxPercent, li.TaxType, null, null);
            foreach (ApplicableProductCharacteristic l_char in li.ApplicableProductCharacteristics)
            {
                if (l_char == null || (!Has(l_char.Description) && !Has(l_char.Value))) { continue; }
                S("AdditionalItemProperty"); B("Name", l_char.Description); B("Value", l_char.Value); End();
            }
            End();

            S("Price");
            BA("PriceAmount", Price(li.NetUnitPrice ?? 0m), "currencyID", CurrencyCode);
            if (li.NetQuantity.HasValue && li.NetQuantity.Value != 0m) { BA("BaseQuantity", Number(li.NetQuantity), "unitCode", UnitCode(li.UnitCode)); }
            TradeAllowanceCharge l_discount = li.GetTradeAllowanceCharges().FirstOrDefault(x => !x.ChargeIndicator);
            if (li.GrossUnitPrice.HasValue && li.GrossUnitPrice.Value != 0m)
            {
                S("AllowanceCharge");
                B("ChargeIndicator", "false");
                BA("Amount", Price(l_discount == null ? li.GrossUnitPrice.Value - (li.NetUnitPrice ?? 0m) : l_discount.ActualAmount), "currencyID", CurrencyCode);
                BA("BaseAmount", Price(li.GrossUnitPrice), "currencyID", CurrencyCode);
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

// Replacement for s2industries.ZUGFeRD written from the program's callers: writes a UN/CEFACT CII invoice (ZUGFeRD 2.3 / Factur-X, element order of CII D22B).
using System;
using System.Collections.Generic;
using System.Linq;

namespace s2industries.ZUGFeRD
{
    internal class CiiWriter : InvoiceWriterBase
    {
        private const string RSM = InvoiceReader.NsRsm;
        private const string RAM = InvoiceReader.NsRam;
        private const string UDT = InvoiceReader.NsUdt;
        private const string QDT = InvoiceReader.NsQdt;

        internal CiiWriter(InvoiceDescriptor descriptor, Profile profile) : base(descriptor, profile) { }


        private void R(string name, string value) { Element("ram", name, RAM, value); }
        private void S(string name) { Start("ram", name, RAM); }

        private void DateTimeString(string name, DateTime? value)
        {
            if (!value.HasValue || value.Value == DateTime.MinValue) { return; }
            S(name);
            ElementWithAttributes("udt", "DateTimeString", UDT, value.Value.ToString("yyyyMMdd"), "format", "102");
            End();
        }

        private void FormattedDate(DateTime? value)
        {
            if (!value.HasValue || value.Value == DateTime.MinValue) { return; }
            S("FormattedIssueDateTime");
            ElementWithAttributes("qdt", "DateTimeString", QDT, value.Value.ToString("yyyyMMdd"), "format", "102");
            End();
        }

        private void Indicator(bool value)
        {
            S("ChargeIndicator");
            writer.WriteElementString("udt", "Indicator", UDT, value ? "true" : "false");
            End();
        }

        protected override void WriteDocument()
        {
            Start("rsm", "CrossIndustryInvoice", RSM);
            writer.WriteAttributeString("xmlns", "qdt", null, QDT);
            writer.WriteAttributeString("xmlns", "ram", null, RAM);
            writer.WriteAttributeString("xmlns", "udt", null, UDT);

            Start("rsm", "ExchangedDocumentContext", RSM);
            if (Has(descriptor.BusinessProcess))
            {
                S("BusinessProcessSpecifiedDocumentContextParameter"); R("ID", descriptor.BusinessProcess); End();
            }
            S("GuidelineSpecifiedDocumentContextParameter"); R("ID", Profiles.Identifier(pr_profile)); End();
            End();

            Start("rsm", "ExchangedDocument", RSM);
            R("ID", descriptor.InvoiceNo);
            R("Name", descriptor.Name);
            R("TypeCode", Code(descriptor.Type) ?? "380");
            DateTimeString("IssueDateTime", descriptor.InvoiceDate ?? DateTime.Today);
            foreach (Note l_note in descriptor.Notes) { pr_v_note(l_note); }
            End();

            Start("rsm", "SupplyChainTradeTransaction", RSM);
            foreach (TradeLineItem l_line in descriptor.TradeLineItems) { pr_v_line(l_line); }
            pr_v_agreement();
            pr_v_delivery();
            pr_v_settlement();
            End();

            End();
        }

        private void pr_v_note(Note note)
        {
            if (note == null || !Has(note.Content)) { return; }
            S("IncludedNote");
            if (note.ContentCode.HasValue) { R("ContentCode", Code(note.ContentCode.Value)); }
            R("Content", note.Content);
            if (note.SubjectCode.HasValue) { R("SubjectCode", Code(note.SubjectCode.Value)); }
            End();
        }

        private void pr_v_global_id(string name, GlobalID id)
        {
            if (id == null || id.IsEmpty) { return; }
            string l_scheme = SchemeCode(id);
            Start("ram", name, RAM);
            if (l_scheme != null) { writer.WriteAttributeString("schemeID", l_scheme); }
            writer.WriteString(id.ID);
            End();
        }

        private void pr_v_party(string name, Party p, Contact contact, ElectronicAddress address, List<TaxRegistration> registrations)
        {
            if (IsEmpty(p) && (registrations == null || registrations.Count == 0)) { return; }
            p = p ?? new Party();
            S(name);
            if (p.ID != null && !p.ID.IsEmpty)
            {
                // an identifier with scheme is a global identifier (BT-29 with scheme)
                if (SchemeCode(p.ID) != null && (p.GlobalID == null || p.GlobalID.IsEmpty)) { pr_v_global_id("GlobalID", p.ID); }
                else { Start("ram", "ID", RAM); writer.WriteString(p.ID.ID); End(); }
            }
            pr_v_global_id("GlobalID", p.GlobalID);
            R("Name", p.Name);
            R("Description", p.Description);
            LegalOrganization l_legal = p.SpecifiedLegalOrganization;
            if (l_legal != null && ((l_legal.ID != null && !l_legal.ID.IsEmpty) || Has(l_legal.TradingBusinessName)))
            {
                S("SpecifiedLegalOrganization");
                pr_v_global_id("ID", l_legal.ID);
                R("TradingBusinessName", l_legal.TradingBusinessName);
                End();
            }
            if (!IsEmpty(contact))
            {
                S("DefinedTradeContact");
                R("PersonName", contact.Name);
                R("DepartmentName", contact.OrgUnit);
                if (Has(contact.PhoneNo)) { S("TelephoneUniversalCommunication"); R("CompleteNumber", contact.PhoneNo); End(); }
                if (Has(contact.FaxNo)) { S("FaxUniversalCommunication"); R("CompleteNumber", contact.FaxNo); End(); }
                if (Has(contact.EmailAddress)) { S("EmailURIUniversalCommunication"); R("URIID", contact.EmailAddress); End(); }
                End();
            }
            if (p.HasAddress)
            {
                S("PostalTradeAddress");
                R("PostcodeCode", p.Postcode);
                R("LineOne", AddressLine1(p));
                R("LineTwo", AddressLine2(p));
                R("LineThree", p.AddressLine3);
                R("CityName", p.City);
                R("CountryID", Code(p.Country));
                R("CountrySubDivisionName", p.CountrySubdivisionName);
                End();
            }
            string l_address = address != null && Has(address.Address) ? address.Address : null;
            if (l_address != null)
            {
                S("URIUniversalCommunication");
                ElementWithAttributes("ram", "URIID", RAM, l_address, "schemeID", Code(address.ElectronicAddressSchemeID) ?? "EM");
                End();
            }
            if (registrations != null)
            {
                foreach (TaxRegistration l_reg in registrations)
                {
                    if (l_reg == null || !Has(l_reg.No)) { continue; }
                    S("SpecifiedTaxRegistration");
                    ElementWithAttributes("ram", "ID", RAM, l_reg.No, "schemeID", Code(l_reg.SchemeID) ?? "VA");
                    End();
                }
            }
            End();
        }

        private void pr_v_agreement()
        {
            S("ApplicableHeaderTradeAgreement");
            R("BuyerReference", descriptor.ReferenceOrderNo);
            pr_v_party("SellerTradeParty", descriptor.Seller ?? new Party(), descriptor.SellerContact, descriptor.SellerElectronicAddress, descriptor.SellerTaxRegistration);
            if (IsEmpty(descriptor.Seller) && descriptor.SellerTaxRegistration.Count == 0) { S("SellerTradeParty"); End(); }
            pr_v_party("BuyerTradeParty", descriptor.Buyer ?? new Party(), descriptor.BuyerContact, descriptor.BuyerElectronicAddress, descriptor.BuyerTaxRegistration);
            if (IsEmpty(descriptor.Buyer) && descriptor.BuyerTaxRegistration.Count == 0) { S("BuyerTradeParty"); End(); }
            pr_v_party("SellerTaxRepresentativeTradeParty", descriptor.SellerTaxRepresentative, null, null, descriptor.SellerTaxRepresentativeTaxRegistration);
            if (descriptor.SellerOrderReferencedDocument != null && Has(descriptor.SellerOrderReferencedDocument.ID))
            {
                S("SellerOrderReferencedDocument"); R("IssuerAssignedID", descriptor.SellerOrderReferencedDocument.ID); End();
            }
            if (Has(descriptor.OrderNo))
            {
                S("BuyerOrderReferencedDocument"); R("IssuerAssignedID", descriptor.OrderNo); FormattedDate(descriptor.OrderDate); End();
            }
            if (descriptor.ContractReferencedDocument != null && Has(descriptor.ContractReferencedDocument.ID))
            {
                S("ContractReferencedDocument"); R("IssuerAssignedID", descriptor.ContractReferencedDocument.ID); End();
            }
            foreach (AdditionalReferencedDocument l_doc in descriptor.AdditionalReferencedDocuments) { pr_v_additional_document(l_doc, false); }
            if (descriptor.SpecifiedProcuringProject != null && Has(descriptor.SpecifiedProcuringProject.ID))
            {
                S("SpecifiedProcuringProject");
                R("ID", descriptor.SpecifiedProcuringProject.ID);
                R("Name", Has(descriptor.SpecifiedProcuringProject.Name) ? descriptor.SpecifiedProcuringProject.Name : "Projektreferenz");
                End();
            }
            End();
        }

        private void pr_v_additional_document(AdditionalReferencedDocument a, bool line)
        {
            if (a == null || !Has(a.ID)) { return; }
            S("AdditionalReferencedDocument");
            R("IssuerAssignedID", a.ID);
            if (!line) { R("URIID", a.URIID); }
            AdditionalReferencedDocumentTypeCode l_type = a.TypeCode.HasValue && a.TypeCode.Value != AdditionalReferencedDocumentTypeCode.Unknown
                ? a.TypeCode.Value : (line ? AdditionalReferencedDocumentTypeCode.InvoiceDataSheet : AdditionalReferencedDocumentTypeCode.ReferenceDocument);
            R("TypeCode", Code(l_type));
            if (!line) { R("Name", a.Name); }
            if (!line && a.AttachmentBinaryObject != null && a.AttachmentBinaryObject.Length > 0)
            {
                ElementWithAttributes("ram", "AttachmentBinaryObject", RAM, Base64(a.AttachmentBinaryObject),
                   "mimeCode", a.MimeType ?? MimeTypes.FromFilename(a.Filename) ?? "application/octet-stream",
                   "filename", a.Filename ?? a.ID);
            }
            if (l_type == AdditionalReferencedDocumentTypeCode.InvoiceDataSheet && a.ReferenceTypeCode.HasValue)
            {
                R("ReferenceTypeCode", Code(a.ReferenceTypeCode.Value));
            }
            FormattedDate(a.IssueDateTime);
            End();
        }

        private void pr_v_delivery()
        {
            S("ApplicableHeaderTradeDelivery");
            pr_v_party("ShipToTradeParty", descriptor.ShipTo, null, null, null);
            if (descriptor.ActualDeliveryDate.HasValue)
            {
                S("ActualDeliverySupplyChainEvent");
                DateTimeString("OccurrenceDateTime", descriptor.ActualDeliveryDate);
                End();
            }
            if (descriptor.DeliveryNoteReferencedDocument != null && Has(descriptor.DeliveryNoteReferencedDocument.ID))
            {
                S("DespatchAdviceReferencedDocument"); R("IssuerAssignedID", descriptor.DeliveryNoteReferencedDocument.ID); End();
            }
            End();
        }

        private void pr_v_settlement()
        {
            S("ApplicableHeaderTradeSettlement");
            PaymentMeans pm = descriptor.PaymentMeans;
            R("CreditorReferenceID", pm == null ? null : pm.SEPACreditorIdentifier);
            R("PaymentReference", descriptor.PaymentReference);
            if (descriptor.TaxCurrency.HasValue && descriptor.TaxCurrency.Value != CurrencyCodes.Unknown) { R("TaxCurrencyCode", Code(descriptor.TaxCurrency.Value)); }
            R("InvoiceCurrencyCode", CurrencyCode);
            pr_v_party("PayeeTradeParty", descriptor.Payee, null, null, null);
            pr_v_payment_means();
            foreach (Tax l_tax in descriptor.Taxes) { pr_v_tax(l_tax, true); }
            pr_v_period(descriptor.BillingPeriodStart, descriptor.BillingPeriodEnd);
            foreach (TradeAllowanceCharge l_ac in descriptor.TradeAllowanceCharges) { pr_v_allowance_charge(l_ac, true); }
            string l_terms = PaymentTermsText;
            DateTime? l_due = DueDate;
            string l_mandate = pm == null ? null : pm.SEPAMandateReference;
            if (Has(l_terms) || l_due.HasValue || Has(l_mandate))
            {
                S("SpecifiedTradePaymentTerms");
                R("Description", l_terms);
                DateTimeString("DueDateDateTime", l_due);
                R("DirectDebitMandateID", l_mandate);
                End();
            }
            S("SpecifiedTradeSettlementHeaderMonetarySummation");
            R("LineTotalAmount", Amount(LineTotal));
            if (descriptor.ChargeAmountWritten()) { R("ChargeTotalAmount", Amount(ChargeTotal)); }
            if (descriptor.AllowanceAmountWritten()) { R("AllowanceTotalAmount", Amount(AllowanceTotal)); }
            R("TaxBasisTotalAmount", Amount(TaxBasis));
            ElementWithAttributes("ram", "TaxTotalAmount", RAM, Amount(TaxTotal), "currencyID", CurrencyCode);
            R("RoundingAmount", Amount(descriptor.RoundingAmount));
            R("GrandTotalAmount", Amount(GrandTotal));
            R("TotalPrepaidAmount", Amount(descriptor.TotalPrepaidAmount));
            R("DuePayableAmount", Amount(DuePayable));
            End();
            if (Has(descriptor.InvoiceReferencedDocumentID))
            {
                S("InvoiceReferencedDocument"); R("IssuerAssignedID", descriptor.InvoiceReferencedDocumentID); FormattedDate(descriptor.InvoiceReferencedDocumentDate); End();
            }
            foreach (ReceivableSpecifiedTradeAccountingAccount l_acc in descriptor.ReceivableSpecifiedTradeAccountingAccounts)
            {
                if (l_acc == null || !Has(l_acc.TradeAccountID)) { continue; }
                S("ReceivableSpecifiedTradeAccountingAccount"); R("ID", l_acc.TradeAccountID); End();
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
            if (l_code == null && !l_card && l_creditor.Count == 0 && l_debitor == null) { return; }
            int l_count = Math.Max(1, l_creditor.Count);
            for (int i = 0; i < l_count; i++)
            {
                S("SpecifiedTradeSettlementPaymentMeans");
                R("TypeCode", l_code ?? "1");
                R("Information", pm == null ? null : pm.Information);
                if (i == 0 && l_card)
                {
                    S("ApplicableTradeSettlementFinancialCard"); R("ID", pm.FinancialCard.Id); R("CardholderName", pm.FinancialCard.CardholderName); End();
                }
                if (i == 0 && l_debitor != null)
                {
                    S("PayerPartyDebtorFinancialAccount"); R("IBANID", l_debitor.IBAN); End();
                }
                if (i < l_creditor.Count)
                {
                    BankAccount l_acc = l_creditor[i];
                    S("PayeePartyCreditorFinancialAccount");
                    R("IBANID", l_acc.IBAN);
                    R("AccountName", l_acc.Name);
                    R("ProprietaryID", l_acc.ID);
                    End();
                    if (Has(l_acc.BIC)) { S("PayeeSpecifiedCreditorFinancialInstitution"); R("BICID", l_acc.BIC); End(); }
                }
                End();
            }
        }

        private void pr_v_tax(Tax t, bool header)
        {
            S("ApplicableTradeTax");
            if (header) { R("CalculatedAmount", Amount(t.TaxAmount)); }
            R("TypeCode", TaxTypeCode(t.TypeCode));
            if (header) { R("ExemptionReason", t.ExemptionReason); }
            if (header) { R("BasisAmount", Amount(t.BasisAmount)); }
            if (t.CategoryCode.HasValue) { R("CategoryCode", Code(t.CategoryCode.Value)); }
            if (header && t.ExemptionReasonCode.HasValue) { R("ExemptionReasonCode", Code(t.ExemptionReasonCode.Value)); }
            if (header && t.TaxPointDate.HasValue)
            {
                S("TaxPointDate"); writer.WriteElementString("udt", "DateString", UDT, t.TaxPointDate.Value.ToString("yyyyMMdd")); End();
            }
            R("RateApplicablePercent", Percent(t.Percent));
            End();
        }

        private void pr_v_period(DateTime? start, DateTime? end)
        {
            if (!start.HasValue && !end.HasValue) { return; }
            S("BillingSpecifiedPeriod");
            DateTimeString("StartDateTime", start);
            DateTimeString("EndDateTime", end);
            End();
        }

        private void pr_v_allowance_charge(TradeAllowanceCharge ac, bool header)
        {
            S("SpecifiedTradeAllowanceCharge");
            Indicator(ac.ChargeIndicator);
            R("CalculationPercent", ac.ChargePercentage.HasValue && ac.ChargePercentage.Value != 0m ? Percent(ac.ChargePercentage.Value) : null);
            R("BasisAmount", ac.BasisAmount.HasValue && ac.BasisAmount.Value != 0m ? Amount(ac.BasisAmount) : null);
            R("ActualAmount", Amount(ac.ActualAmount));
            R("ReasonCode", ac.ReasonCode);
            R("Reason", ac.Reason);
            if (header && ac.Tax != null)
            {
                S("CategoryTradeTax");
                R("TypeCode", TaxTypeCode(ac.Tax.TypeCode));
                if (ac.Tax.CategoryCode.HasValue) { R("CategoryCode", Code(ac.Tax.CategoryCode.Value)); }
                R("RateApplicablePercent", Percent(ac.Tax.Percent));
                End();
            }
            End();
        }

        private void pr_v_line(TradeLineItem li)
        {
            S("IncludedSupplyChainTradeLineItem");

            S("AssociatedDocumentLineDocument");
            R("LineID", li.AssociatedDocument.LineID);
            R("ParentLineID", li.AssociatedDocument.ParentLineID);
            foreach (Note l_note in li.AssociatedDocument.Notes) { pr_v_note(l_note); }
            End();

            S("SpecifiedTradeProduct");
            pr_v_global_id("GlobalID", li.GlobalID);
            R("SellerAssignedID", li.SellerAssignedID);
            R("BuyerAssignedID", li.BuyerAssignedID);
            R("Name", li.Name);
            R("Description", li.Description);
            foreach (ApplicableProductCharacteristic l_char in li.ApplicableProductCharacteristics)
            {
                if (l_char == null || (!Has(l_char.Description) && !Has(l_char.Value))) { continue; }
                S("ApplicableProductCharacteristic"); R("Description", l_char.Description); R("Value", l_char.Value); End();
            }
            foreach (DesignatedProductClassification l_cls in li.DesignatedProductClassifications)
            {
                if (l_cls == null || !Has(l_cls.ClassCode)) { continue; }
                S("DesignatedProductClassification");
                ElementWithAttributes("ram", "ClassCode", RAM, l_cls.ClassCode,
                   "listID", l_cls.ListID.HasValue ? Code(l_cls.ListID.Value) : "ZZZ",
                   "listVersionID", l_cls.ListVersionID);
                R("ClassName", l_cls.ClassName);
                End();
            }
            if (li.OriginTradeCountry.HasValue && li.OriginTradeCountry.Value != CountryCodes.Unknown)
            {
                S("OriginTradeCountry"); R("ID", Code(li.OriginTradeCountry.Value)); End();
            }
            End();

            S("SpecifiedLineTradeAgreement");
            if (li.BuyerOrderReferencedDocument != null && Has(li.BuyerOrderReferencedDocument.LineID))
            {
                S("BuyerOrderReferencedDocument"); R("LineID", li.BuyerOrderReferencedDocument.LineID); End();
            }
            if (li.GrossUnitPrice.HasValue && li.GrossUnitPrice.Value != 0m)
            {
                S("GrossPriceProductTradePrice");
                R("ChargeAmount", Price(li.GrossUnitPrice));
                if (li.GrossQuantity.HasValue && li.GrossQuantity.Value != 0m) { ElementWithAttributes("ram", "BasisQuantity", RAM, Number(li.GrossQuantity), "unitCode", UnitCode(li.UnitCode)); }
                foreach (TradeAllowanceCharge l_ac in li.GetTradeAllowanceCharges())
                {
                    S("AppliedTradeAllowanceCharge");
                    Indicator(l_ac.ChargeIndicator);
                    R("ActualAmount", Price(l_ac.ActualAmount));
                    R("Reason", l_ac.Reason);
                    End();
                }
                End();
            }
            S("NetPriceProductTradePrice");
            R("ChargeAmount", Price(li.NetUnitPrice ?? 0m));
            if (li.NetQuantity.HasValue && li.NetQuantity.Value != 0m) { ElementWithAttributes("ram", "BasisQuantity", RAM, Number(li.NetQuantity), "unitCode", UnitCode(li.UnitCode)); }
            End();
            End();

            S("SpecifiedLineTradeDelivery");
            ElementWithAttributes("ram", "BilledQuantity", RAM, Number(li.BilledQuantity), "unitCode", UnitCode(li.UnitCode));
            End();

            S("SpecifiedLineTradeSettlement");
            pr_v_tax(new Tax() { TypeCode = li.TaxType, CategoryCode = li.TaxCategoryCode == TaxCategoryCodes.Undefined ? (TaxCategoryCodes?)null : li.TaxCategoryCode, Percent = li.TaxPercent }, false);
            pr_v_period(li.BillingPeriodStart, li.BillingPeriodEnd);
            foreach (TradeAllowanceCharge l_ac in li.GetSpecifiedTradeAllowances().Concat(li.GetSpecifiedTradeCharges()))
            {
                pr_v_allowance_charge(l_ac, false);
            }
            S("SpecifiedTradeSettlementLineMonetarySummation");
            R("LineTotalAmount", Amount(li.LineTotalAmount ?? Math.Round(li.BilledQuantity * (li.NetUnitPrice ?? 0m) / (li.NetQuantity.HasValue && li.NetQuantity.Value != 0m ? li.NetQuantity.Value : 1m), 2)));
            End();
            AdditionalReferencedDocument l_object = li.AdditionalReferencedDocuments.FirstOrDefault(x => x != null && Has(x.ID));
            if (l_object != null) { pr_v_additional_document(l_object, true); }
            ReceivableSpecifiedTradeAccountingAccount l_acc = li.ReceivableSpecifiedTradeAccountingAccounts.FirstOrDefault(x => x != null && Has(x.TradeAccountID));
            if (l_acc != null) { S("ReceivableSpecifiedTradeAccountingAccount"); R("ID", l_acc.TradeAccountID); End(); }
            End();

            End();
        }
    }
}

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


        private void RamElement(string name, string value) { Element("ram", name, RAM, value); }
        private void StartRam(string name) { Start("ram", name, RAM); }

        private void DateTimeString(string name, DateTime? value)
        {
            if (!value.HasValue || value.Value == DateTime.MinValue) { return; }
            StartRam(name);
            ElementWithAttributes("udt", "DateTimeString", UDT, value.Value.ToString("yyyyMMdd"), "format", "102");
            End();
        }

        private void FormattedDate(DateTime? value)
        {
            if (!value.HasValue || value.Value == DateTime.MinValue) { return; }
            StartRam("FormattedIssueDateTime");
            ElementWithAttributes("qdt", "DateTimeString", QDT, value.Value.ToString("yyyyMMdd"), "format", "102");
            End();
        }

        private void Indicator(bool value)
        {
            StartRam("ChargeIndicator");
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
                StartRam("BusinessProcessSpecifiedDocumentContextParameter"); RamElement("ID", descriptor.BusinessProcess); End();
            }
            StartRam("GuidelineSpecifiedDocumentContextParameter"); RamElement("ID", Profiles.Identifier(pr_profile)); End();
            End();

            Start("rsm", "ExchangedDocument", RSM);
            RamElement("ID", descriptor.InvoiceNo);
            RamElement("Name", descriptor.Name);
            RamElement("TypeCode", Code(descriptor.Type) ?? "380");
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
            StartRam("IncludedNote");
            if (note.ContentCode.HasValue) { RamElement("ContentCode", Code(note.ContentCode.Value)); }
            RamElement("Content", note.Content);
            if (note.SubjectCode.HasValue) { RamElement("SubjectCode", Code(note.SubjectCode.Value)); }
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
            StartRam(name);
            if (p.ID != null && !p.ID.IsEmpty)
            {
                // an identifier with scheme is a global identifier (BT-29 with scheme)
                if (SchemeCode(p.ID) != null && (p.GlobalID == null || p.GlobalID.IsEmpty)) { pr_v_global_id("GlobalID", p.ID); }
                else { Start("ram", "ID", RAM); writer.WriteString(p.ID.ID); End(); }
            }
            pr_v_global_id("GlobalID", p.GlobalID);
            RamElement("Name", p.Name);
            RamElement("Description", p.Description);
            LegalOrganization l_legal = p.SpecifiedLegalOrganization;
            if (l_legal != null && ((l_legal.ID != null && !l_legal.ID.IsEmpty) || Has(l_legal.TradingBusinessName)))
            {
                StartRam("SpecifiedLegalOrganization");
                pr_v_global_id("ID", l_legal.ID);
                RamElement("TradingBusinessName", l_legal.TradingBusinessName);
                End();
            }
            if (!IsEmpty(contact))
            {
                StartRam("DefinedTradeContact");
                RamElement("PersonName", contact.Name);
                RamElement("DepartmentName", contact.OrgUnit);
                if (Has(contact.PhoneNo)) { StartRam("TelephoneUniversalCommunication"); RamElement("CompleteNumber", contact.PhoneNo); End(); }
                if (Has(contact.FaxNo)) { StartRam("FaxUniversalCommunication"); RamElement("CompleteNumber", contact.FaxNo); End(); }
                if (Has(contact.EmailAddress)) { StartRam("EmailURIUniversalCommunication"); RamElement("URIID", contact.EmailAddress); End(); }
                End();
            }
            if (p.HasAddress)
            {
                StartRam("PostalTradeAddress");
                RamElement("PostcodeCode", p.Postcode);
                RamElement("LineOne", AddressLine1(p));
                RamElement("LineTwo", AddressLine2(p));
                RamElement("LineThree", p.AddressLine3);
                RamElement("CityName", p.City);
                RamElement("CountryID", Code(p.Country));
                RamElement("CountrySubDivisionName", p.CountrySubdivisionName);
                End();
            }
            string l_address = address != null && Has(address.Address) ? address.Address : null;
            if (l_address != null)
            {
                StartRam("URIUniversalCommunication");
                ElementWithAttributes("ram", "URIID", RAM, l_address, "schemeID", Code(address.ElectronicAddressSchemeID) ?? "EM");
                End();
            }
            if (registrations != null)
            {
                foreach (TaxRegistration l_reg in registrations)
                {
                    if (l_reg == null || !Has(l_reg.No)) { continue; }
                    StartRam("SpecifiedTaxRegistration");
                    ElementWithAttributes("ram", "ID", RAM, l_reg.No, "schemeID", Code(l_reg.SchemeID) ?? "VA");
                    End();
                }
            }
            End();
        }

        private void pr_v_agreement()
        {
            StartRam("ApplicableHeaderTradeAgreement");
            RamElement("BuyerReference", descriptor.ReferenceOrderNo);
            pr_v_party("SellerTradeParty", descriptor.Seller ?? new Party(), descriptor.SellerContact, descriptor.SellerElectronicAddress, descriptor.SellerTaxRegistration);
            if (IsEmpty(descriptor.Seller) && descriptor.SellerTaxRegistration.Count == 0) { StartRam("SellerTradeParty"); End(); }
            pr_v_party("BuyerTradeParty", descriptor.Buyer ?? new Party(), descriptor.BuyerContact, descriptor.BuyerElectronicAddress, descriptor.BuyerTaxRegistration);
            if (IsEmpty(descriptor.Buyer) && descriptor.BuyerTaxRegistration.Count == 0) { StartRam("BuyerTradeParty"); End(); }
            pr_v_party("SellerTaxRepresentativeTradeParty", descriptor.SellerTaxRepresentative, null, null, descriptor.SellerTaxRepresentativeTaxRegistration);
            if (descriptor.SellerOrderReferencedDocument != null && Has(descriptor.SellerOrderReferencedDocument.ID))
            {
                StartRam("SellerOrderReferencedDocument"); RamElement("IssuerAssignedID", descriptor.SellerOrderReferencedDocument.ID); End();
            }
            if (Has(descriptor.OrderNo))
            {
                StartRam("BuyerOrderReferencedDocument"); RamElement("IssuerAssignedID", descriptor.OrderNo); FormattedDate(descriptor.OrderDate); End();
            }
            if (descriptor.ContractReferencedDocument != null && Has(descriptor.ContractReferencedDocument.ID))
            {
                StartRam("ContractReferencedDocument"); RamElement("IssuerAssignedID", descriptor.ContractReferencedDocument.ID); End();
            }
            foreach (AdditionalReferencedDocument l_doc in descriptor.AdditionalReferencedDocuments) { pr_v_additional_document(l_doc, false); }
            if (descriptor.SpecifiedProcuringProject != null && Has(descriptor.SpecifiedProcuringProject.ID))
            {
                StartRam("SpecifiedProcuringProject");
                RamElement("ID", descriptor.SpecifiedProcuringProject.ID);
                RamElement("Name", Has(descriptor.SpecifiedProcuringProject.Name) ? descriptor.SpecifiedProcuringProject.Name : "Projektreferenz");
                End();
            }
            End();
        }

        private void pr_v_additional_document(AdditionalReferencedDocument a, bool line)
        {
            if (a == null || !Has(a.ID)) { return; }
            StartRam("AdditionalReferencedDocument");
            RamElement("IssuerAssignedID", a.ID);
            if (!line) { RamElement("URIID", a.URIID); }
            AdditionalReferencedDocumentTypeCode l_type = a.TypeCode.HasValue && a.TypeCode.Value != AdditionalReferencedDocumentTypeCode.Unknown
                ? a.TypeCode.Value : (line ? AdditionalReferencedDocumentTypeCode.InvoiceDataSheet : AdditionalReferencedDocumentTypeCode.ReferenceDocument);
            RamElement("TypeCode", Code(l_type));
            if (!line) { RamElement("Name", a.Name); }
            if (!line && a.AttachmentBinaryObject != null && a.AttachmentBinaryObject.Length > 0)
            {
                ElementWithAttributes("ram", "AttachmentBinaryObject", RAM, Base64(a.AttachmentBinaryObject),
                   "mimeCode", a.MimeType ?? MimeTypes.FromFilename(a.Filename) ?? "application/octet-stream",
                   "filename", a.Filename ?? a.ID);
            }
            if (l_type == AdditionalReferencedDocumentTypeCode.InvoiceDataSheet && a.ReferenceTypeCode.HasValue)
            {
                RamElement("ReferenceTypeCode", Code(a.ReferenceTypeCode.Value));
            }
            FormattedDate(a.IssueDateTime);
            End();
        }

        private void pr_v_delivery()
        {
            StartRam("ApplicableHeaderTradeDelivery");
            pr_v_party("ShipToTradeParty", descriptor.ShipTo, null, null, null);
            if (descriptor.ActualDeliveryDate.HasValue)
            {
                StartRam("ActualDeliverySupplyChainEvent");
                DateTimeString("OccurrenceDateTime", descriptor.ActualDeliveryDate);
                End();
            }
            if (descriptor.DeliveryNoteReferencedDocument != null && Has(descriptor.DeliveryNoteReferencedDocument.ID))
            {
                StartRam("DespatchAdviceReferencedDocument"); RamElement("IssuerAssignedID", descriptor.DeliveryNoteReferencedDocument.ID); End();
            }
            End();
        }

        private void pr_v_settlement()
        {
            StartRam("ApplicableHeaderTradeSettlement");
            PaymentMeans pm = descriptor.PaymentMeans;
            RamElement("CreditorReferenceID", pm == null ? null : pm.SEPACreditorIdentifier);
            RamElement("PaymentReference", descriptor.PaymentReference);
            if (descriptor.TaxCurrency.HasValue && descriptor.TaxCurrency.Value != CurrencyCodes.Unknown) { RamElement("TaxCurrencyCode", Code(descriptor.TaxCurrency.Value)); }
            RamElement("InvoiceCurrencyCode", CurrencyCode);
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
                StartRam("SpecifiedTradePaymentTerms");
                RamElement("Description", l_terms);
                DateTimeString("DueDateDateTime", l_due);
                RamElement("DirectDebitMandateID", l_mandate);
                End();
            }
            StartRam("SpecifiedTradeSettlementHeaderMonetarySummation");
            RamElement("LineTotalAmount", Amount(LineTotal));
            if (descriptor.ChargeAmountWritten()) { RamElement("ChargeTotalAmount", Amount(ChargeTotal)); }
            if (descriptor.AllowanceAmountWritten()) { RamElement("AllowanceTotalAmount", Amount(AllowanceTotal)); }
            RamElement("TaxBasisTotalAmount", Amount(TaxBasis));
            ElementWithAttributes("ram", "TaxTotalAmount", RAM, Amount(TaxTotal), "currencyID", CurrencyCode);
            RamElement("RoundingAmount", Amount(descriptor.RoundingAmount));
            RamElement("GrandTotalAmount", Amount(GrandTotal));
            RamElement("TotalPrepaidAmount", Amount(descriptor.TotalPrepaidAmount));
            RamElement("DuePayableAmount", Amount(DuePayable));
            End();
            if (Has(descriptor.InvoiceReferencedDocumentID))
            {
                StartRam("InvoiceReferencedDocument"); RamElement("IssuerAssignedID", descriptor.InvoiceReferencedDocumentID); FormattedDate(descriptor.InvoiceReferencedDocumentDate); End();
            }
            foreach (ReceivableSpecifiedTradeAccountingAccount l_acc in descriptor.ReceivableSpecifiedTradeAccountingAccounts)
            {
                if (l_acc == null || !Has(l_acc.TradeAccountID)) { continue; }
                StartRam("ReceivableSpecifiedTradeAccountingAccount"); RamElement("ID", l_acc.TradeAccountID); End();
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
                StartRam("SpecifiedTradeSettlementPaymentMeans");
                RamElement("TypeCode", l_code ?? "1");
                RamElement("Information", pm == null ? null : pm.Information);
                if (i == 0 && l_card)
                {
                    StartRam("ApplicableTradeSettlementFinancialCard"); RamElement("ID", pm.FinancialCard.Id); RamElement("CardholderName", pm.FinancialCard.CardholderName); End();
                }
                if (i == 0 && l_debitor != null)
                {
                    StartRam("PayerPartyDebtorFinancialAccount"); RamElement("IBANID", l_debitor.IBAN); End();
                }
                if (i < l_creditor.Count)
                {
                    BankAccount l_acc = l_creditor[i];
                    StartRam("PayeePartyCreditorFinancialAccount");
                    RamElement("IBANID", l_acc.IBAN);
                    RamElement("AccountName", l_acc.Name);
                    RamElement("ProprietaryID", l_acc.ID);
                    End();
                    if (Has(l_acc.BIC)) { StartRam("PayeeSpecifiedCreditorFinancialInstitution"); RamElement("BICID", l_acc.BIC); End(); }
                }
                End();
            }
        }

        private void pr_v_tax(Tax t, bool header)
        {
            StartRam("ApplicableTradeTax");
            if (header) { RamElement("CalculatedAmount", Amount(t.TaxAmount)); }
            RamElement("TypeCode", TaxTypeCode(t.TypeCode));
            if (header) { RamElement("ExemptionReason", t.ExemptionReason); }
            if (header) { RamElement("BasisAmount", Amount(t.BasisAmount)); }
            if (t.CategoryCode.HasValue) { RamElement("CategoryCode", Code(t.CategoryCode.Value)); }
            if (header && t.ExemptionReasonCode.HasValue) { RamElement("ExemptionReasonCode", Code(t.ExemptionReasonCode.Value)); }
            if (header && t.TaxPointDate.HasValue)
            {
                StartRam("TaxPointDate"); writer.WriteElementString("udt", "DateString", UDT, t.TaxPointDate.Value.ToString("yyyyMMdd")); End();
            }
            RamElement("RateApplicablePercent", Percent(t.Percent));
            End();
        }

        private void pr_v_period(DateTime? start, DateTime? end)
        {
            if (!start.HasValue && !end.HasValue) { return; }
            StartRam("BillingSpecifiedPeriod");
            DateTimeString("StartDateTime", start);
            DateTimeString("EndDateTime", end);
            End();
        }

        private void pr_v_allowance_charge(TradeAllowanceCharge ac, bool header)
        {
            StartRam("SpecifiedTradeAllowanceCharge");
            Indicator(ac.ChargeIndicator);
            RamElement("CalculationPercent", ac.ChargePercentage.HasValue && ac.ChargePercentage.Value != 0m ? Percent(ac.ChargePercentage.Value) : null);
            RamElement("BasisAmount", ac.BasisAmount.HasValue && ac.BasisAmount.Value != 0m ? Amount(ac.BasisAmount) : null);
            RamElement("ActualAmount", Amount(ac.ActualAmount));
            RamElement("ReasonCode", ac.ReasonCode);
            RamElement("Reason", ac.Reason);
            if (header && ac.Tax != null)
            {
                StartRam("CategoryTradeTax");
                RamElement("TypeCode", TaxTypeCode(ac.Tax.TypeCode));
                if (ac.Tax.CategoryCode.HasValue) { RamElement("CategoryCode", Code(ac.Tax.CategoryCode.Value)); }
                RamElement("RateApplicablePercent", Percent(ac.Tax.Percent));
                End();
            }
            End();
        }

        private void pr_v_line(TradeLineItem li)
        {
            StartRam("IncludedSupplyChainTradeLineItem");

            StartRam("AssociatedDocumentLineDocument");
            RamElement("LineID", li.AssociatedDocument.LineID);
            RamElement("ParentLineID", li.AssociatedDocument.ParentLineID);
            foreach (Note l_note in li.AssociatedDocument.Notes) { pr_v_note(l_note); }
            End();

            StartRam("SpecifiedTradeProduct");
            pr_v_global_id("GlobalID", li.GlobalID);
            RamElement("SellerAssignedID", li.SellerAssignedID);
            RamElement("BuyerAssignedID", li.BuyerAssignedID);
            RamElement("Name", li.Name);
            RamElement("Description", li.Description);
            foreach (ApplicableProductCharacteristic l_char in li.ApplicableProductCharacteristics)
            {
                if (l_char == null || (!Has(l_char.Description) && !Has(l_char.Value))) { continue; }
                StartRam("ApplicableProductCharacteristic"); RamElement("Description", l_char.Description); RamElement("Value", l_char.Value); End();
            }
            foreach (DesignatedProductClassification l_cls in li.DesignatedProductClassifications)
            {
                if (l_cls == null || !Has(l_cls.ClassCode)) { continue; }
                StartRam("DesignatedProductClassification");
                ElementWithAttributes("ram", "ClassCode", RAM, l_cls.ClassCode,
                   "listID", l_cls.ListID.HasValue ? Code(l_cls.ListID.Value) : "ZZZ",
                   "listVersionID", l_cls.ListVersionID);
                RamElement("ClassName", l_cls.ClassName);
                End();
            }
            if (li.OriginTradeCountry.HasValue && li.OriginTradeCountry.Value != CountryCodes.Unknown)
            {
                StartRam("OriginTradeCountry"); RamElement("ID", Code(li.OriginTradeCountry.Value)); End();
            }
            End();

            StartRam("SpecifiedLineTradeAgreement");
            if (li.BuyerOrderReferencedDocument != null && Has(li.BuyerOrderReferencedDocument.LineID))
            {
                StartRam("BuyerOrderReferencedDocument"); RamElement("LineID", li.BuyerOrderReferencedDocument.LineID); End();
            }
            if (li.GrossUnitPrice.HasValue && li.GrossUnitPrice.Value != 0m)
            {
                StartRam("GrossPriceProductTradePrice");
                RamElement("ChargeAmount", Price(li.GrossUnitPrice));
                if (li.GrossQuantity.HasValue && li.GrossQuantity.Value != 0m) { ElementWithAttributes("ram", "BasisQuantity", RAM, Number(li.GrossQuantity), "unitCode", UnitCode(li.UnitCode)); }
                foreach (TradeAllowanceCharge l_ac in li.GetTradeAllowanceCharges())
                {
                    StartRam("AppliedTradeAllowanceCharge");
                    Indicator(l_ac.ChargeIndicator);
                    RamElement("ActualAmount", Price(l_ac.ActualAmount));
                    RamElement("Reason", l_ac.Reason);
                    End();
                }
                End();
            }
            StartRam("NetPriceProductTradePrice");
            RamElement("ChargeAmount", Price(li.NetUnitPrice ?? 0m));
            if (li.NetQuantity.HasValue && li.NetQuantity.Value != 0m) { ElementWithAttributes("ram", "BasisQuantity", RAM, Number(li.NetQuantity), "unitCode", UnitCode(li.UnitCode)); }
            End();
            End();

            StartRam("SpecifiedLineTradeDelivery");
            ElementWithAttributes("ram", "BilledQuantity", RAM, Number(li.BilledQuantity), "unitCode", UnitCode(li.UnitCode));
            End();

            StartRam("SpecifiedLineTradeSettlement");
            pr_v_tax(new Tax() { TypeCode = li.TaxType, CategoryCode = li.TaxCategoryCode == TaxCategoryCodes.Undefined ? (TaxCategoryCodes?)null : li.TaxCategoryCode, Percent = li.TaxPercent }, false);
            pr_v_period(li.BillingPeriodStart, li.BillingPeriodEnd);
            foreach (TradeAllowanceCharge l_ac in li.GetSpecifiedTradeAllowances().Concat(li.GetSpecifiedTradeCharges()))
            {
                pr_v_allowance_charge(l_ac, false);
            }
            StartRam("SpecifiedTradeSettlementLineMonetarySummation");
            RamElement("LineTotalAmount", Amount(li.LineTotalAmount ?? Math.Round(li.BilledQuantity * (li.NetUnitPrice ?? 0m) / (li.NetQuantity.HasValue && li.NetQuantity.Value != 0m ? li.NetQuantity.Value : 1m), 2)));
            End();
            AdditionalReferencedDocument l_object = li.AdditionalReferencedDocuments.FirstOrDefault(x => x != null && Has(x.ID));
            if (l_object != null) { pr_v_additional_document(l_object, true); }
            ReceivableSpecifiedTradeAccountingAccount l_acc = li.ReceivableSpecifiedTradeAccountingAccounts.FirstOrDefault(x => x != null && Has(x.TradeAccountID));
            if (l_acc != null) { StartRam("ReceivableSpecifiedTradeAccountingAccount"); RamElement("ID", l_acc.TradeAccountID); End(); }
            End();

            End();
        }
    }
}

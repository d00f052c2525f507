// Replacement for s2industries.ZUGFeRD written from the program's callers: the invoice as a whole, with Load and Save.
using System;
using System.Collections.Generic;
using System.IO;

namespace s2industries.ZUGFeRD
{
    public class InvoiceDescriptor
    {
        // ---------- header (BG-0, BG-1, BG-3, BG-14) ----------
        public string InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public InvoiceType Type { get; set; } = InvoiceType.Invoice;
        /// <summary>Document name (CII ExchangedDocument/Name).</summary>
        public string Name { get; set; }
        public CurrencyCodes Currency { get; set; } = CurrencyCodes.EUR;
        /// <summary>VAT accounting currency (BT-6).</summary>
        public CurrencyCodes? TaxCurrency { get; set; }
        public List<Note> Notes { get; set; } = new List<Note>();
        /// <summary>Business process (BT-23).</summary>
        public string BusinessProcess { get; set; }
        /// <summary>Profile read from the specification identifier (BT-24).</summary>
        public Profile Profile { get; set; } = Profile.Unknown;
        /// <summary>Specification identifier as read (BT-24).</summary>
        public string SpecificationIdentifier { get; set; }

        /// <summary>Buyer reference (BT-10).</summary>
        public string ReferenceOrderNo { get; set; }
        /// <summary>Purchase order reference (BT-13).</summary>
        public string OrderNo { get; set; }
        public DateTime? OrderDate { get; set; }
        /// <summary>Sales order reference (BT-14).</summary>
        public SellerOrderReferencedDocument SellerOrderReferencedDocument { get; set; }
        /// <summary>Contract reference (BT-12).</summary>
        public ContractReferencedDocument ContractReferencedDocument { get; set; }
        /// <summary>Project reference (BT-11).</summary>
        public SpecifiedProcuringProject SpecifiedProcuringProject { get; set; }
        /// <summary>Despatch advice reference (BT-16).</summary>
        public DeliveryNoteReferencedDocument DeliveryNoteReferencedDocument { get; set; }
        /// <summary>Preceding invoice reference (BG-3).</summary>
        public string InvoiceReferencedDocumentID { get; set; }
        public DateTime? InvoiceReferencedDocumentDate { get; set; }
        /// <summary>Supporting documents (BG-24) and invoiced object identifier (BT-18).</summary>
        public List<AdditionalReferencedDocument> AdditionalReferencedDocuments { get; set; } = new List<AdditionalReferencedDocument>();
        public List<ReceivableSpecifiedTradeAccountingAccount> ReceivableSpecifiedTradeAccountingAccounts { get; set; } = new List<ReceivableSpecifiedTradeAccountingAccount>();

        // ---------- parties (BG-4 .. BG-13) ----------
        public Party Seller { get; set; }
        public Contact SellerContact { get; set; }
        public ElectronicAddress SellerElectronicAddress { get; set; }
        public List<TaxRegistration> SellerTaxRegistration { get; set; } = new List<TaxRegistration>();
        public Party Buyer { get; set; }
        public Contact BuyerContact { get; set; }
        public ElectronicAddress BuyerElectronicAddress { get; set; }
        public List<TaxRegistration> BuyerTaxRegistration { get; set; } = new List<TaxRegistration>();
        public Party Payee { get; set; }
        public Party SellerTaxRepresentative { get; set; }
        public List<TaxRegistration> SellerTaxRepresentativeTaxRegistration { get; set; } = new List<TaxRegistration>();
        /// <summary>Deliver to (BG-13/BG-15).</summary>
        public Party ShipTo { get; set; }
        public DateTime? ActualDeliveryDate { get; set; }
        public DateTime? BillingPeriodStart { get; set; }
        public DateTime? BillingPeriodEnd { get; set; }

        // ---------- payment (BG-16 .. BG-19, BT-9, BT-20) ----------
        public PaymentMeans PaymentMeans { get; set; } = new PaymentMeans() { FinancialCard = new FinancialCard() };
        /// <summary>Remittance information (BT-83).</summary>
        public string PaymentReference { get; set; }
        public List<BankAccount> CreditorBankAccounts { get; set; } = new List<BankAccount>();
        public List<BankAccount> DebitorBankAccounts { get; set; } = new List<BankAccount>();
        public List<PaymentTerms> PaymentTermsList { get; set; } = new List<PaymentTerms>();

        // ---------- allowances, charges, tax, totals (BG-20 .. BG-23) ----------
        public List<TradeAllowanceCharge> TradeAllowanceCharges { get; set; } = new List<TradeAllowanceCharge>();
        public List<Tax> Taxes { get; set; } = new List<Tax>();
        public decimal? LineTotalAmount { get; set; }
        public decimal? AllowanceTotalAmount { get; set; }
        public decimal? ChargeTotalAmount { get; set; }
        public decimal? TaxBasisAmount { get; set; }
        public decimal? TaxTotalAmount { get; set; }
        public decimal? GrandTotalAmount { get; set; }
        public decimal? TotalPrepaidAmount { get; set; }
        public decimal? RoundingAmount { get; set; }
        public decimal? DuePayableAmount { get; set; }

        // ---------- lines (BG-25) ----------
        public List<TradeLineItem> TradeLineItems { get; set; } = new List<TradeLineItem>();

        // ======================================================================

        public List<TaxRegistration> GetSellerTaxRegistration() { return SellerTaxRegistration; }
        public List<TaxRegistration> GetBuyerTaxRegistration() { return BuyerTaxRegistration; }
        public List<BankAccount> GetCreditorFinancialAccounts() { return CreditorBankAccounts; }
        public List<BankAccount> GetDebitorFinancialAccounts() { return DebitorBankAccounts; }
        public List<TradeLineItem> GetTradeLineItems() { return TradeLineItems; }
        public List<TradeAllowanceCharge> GetTradeAllowanceCharges() { return TradeAllowanceCharges; }
        public List<Tax> GetApplicableTradeTaxes() { return Taxes; }
        public List<PaymentTerms> GetTradePaymentTerms() { return PaymentTermsList; }

        public void AddNote(string note, SubjectCodes? subjectCode = null, ContentCodes? contentCode = null)
        {
            Notes.Add(new Note(note, subjectCode, contentCode));
        }

        public void AddAdditionalReferencedDocument(string id, AdditionalReferencedDocumentTypeCode? typeCode, DateTime? issueDateTime = null,
                                                    string name = null, ReferenceTypeCodes? referenceTypeCode = null,
                                                    byte[] attachmentBinaryObject = null, string filename = null, string uriID = null)
        {
            AdditionalReferencedDocuments.Add(new AdditionalReferencedDocument()
            {
                ID = id,
                TypeCode = typeCode,
                IssueDateTime = issueDateTime,
                Name = name,
                ReferenceTypeCode = referenceTypeCode,
                AttachmentBinaryObject = attachmentBinaryObject,
                Filename = filename,
                MimeType = MimeTypes.FromFilename(filename),
                URIID = uriID
            });
        }

        public void AddReceivableSpecifiedTradeAccountingAccount(string accountID, AccountingAccountTypeCodes? accountTypeCode = null)
        {
            ReceivableSpecifiedTradeAccountingAccounts.Add(new ReceivableSpecifiedTradeAccountingAccount()
            {
                TradeAccountID = accountID,
                TradeAccountTypeCode = accountTypeCode
            });
        }

        public void SetDeliveryNoteReferenceDocument(string deliveryNoteNo, DateTime? deliveryNoteDate = null)
        {
            DeliveryNoteReferencedDocument = new DeliveryNoteReferencedDocument() { ID = deliveryNoteNo, IssueDateTime = deliveryNoteDate };
        }

        public void SetBillingPeriod(DateTime? billingPeriodStart, DateTime? billingPeriodEnd)
        {
            BillingPeriodStart = billingPeriodStart;
            BillingPeriodEnd = billingPeriodEnd;
        }

        public void SetPaymentMeans(PaymentMeansTypeCodes paymentCode, string information = null, string creditorIdentifier = null, string mandateReference = null)
        {
            if (PaymentMeans == null) { PaymentMeans = new PaymentMeans(); }
            if (PaymentMeans.FinancialCard == null) { PaymentMeans.FinancialCard = new FinancialCard(); }
            PaymentMeans.TypeCode = paymentCode;
            PaymentMeans.Information = information;
            if (creditorIdentifier != null) { PaymentMeans.SEPACreditorIdentifier = creditorIdentifier; }
            if (mandateReference != null) { PaymentMeans.SEPAMandateReference = mandateReference; }
        }

        /// <summary>Direct debit (BG-19): creditor identifier, mandate reference and the debited IBAN.</summary>
        public void SetPaymentMeansSepaDirectDebit(string sepaCreditorIdentifier, string sepaMandateReference, string debitorIban = null)
        {
            if (PaymentMeans == null) { PaymentMeans = new PaymentMeans() { FinancialCard = new FinancialCard() }; }
            if (!PaymentMeans.TypeCode.HasValue || PaymentMeans.TypeCode == PaymentMeansTypeCodes.Unknown)
            {
                PaymentMeans.TypeCode = PaymentMeansTypeCodes.SEPADirectDebit;
            }
            PaymentMeans.SEPACreditorIdentifier = sepaCreditorIdentifier;
            PaymentMeans.SEPAMandateReference = sepaMandateReference;
            if (!string.IsNullOrEmpty(debitorIban))
            {
                AddDebitorFinancialAccount(debitorIban, null);
            }
        }

        public void AddCreditorFinancialAccount(string iban, string bic, string id = null, string bankleitzahl = null, string bankName = null, string name = null)
        {
            CreditorBankAccounts.Add(new BankAccount() { IBAN = iban, BIC = bic, ID = id, Bankleitzahl = bankleitzahl, BankName = bankName, Name = name });
        }

        public void AddDebitorFinancialAccount(string iban, string bic, string id = null, string bankleitzahl = null, string bankName = null)
        {
            DebitorBankAccounts.Add(new BankAccount() { IBAN = iban, BIC = bic, ID = id, Bankleitzahl = bankleitzahl, BankName = bankName });
        }

        public void AddTradePaymentTerms(string description, DateTime? dueDate = null, int? dueDays = null, decimal? percentage = null,
                                         decimal? baseAmount = null, decimal? actualAmount = null, DateTime? maturityDate = null, string directDebitMandateID = null)
        {
            PaymentTermsList.Add(new PaymentTerms()
            {
                Description = description,
                DueDate = dueDate,
                DueDays = dueDays,
                Percentage = percentage,
                BaseAmount = baseAmount,
                ActualAmount = actualAmount,
                MaturityDate = maturityDate
            });
            if (!string.IsNullOrEmpty(directDebitMandateID))
            {
                if (PaymentMeans == null) { PaymentMeans = new PaymentMeans() { FinancialCard = new FinancialCard() }; }
                PaymentMeans.SEPAMandateReference = directDebitMandateID;
            }
        }

        /// <summary>Document level allowance (BG-20).</summary>
        public TradeAllowanceCharge AddTradeAllowance(decimal? basisAmount, CurrencyCodes currency, decimal actualAmount, decimal? chargePercentage,
                                                      string reason, TaxTypes taxTypeCode, TaxCategoryCodes taxCategoryCode, decimal taxPercent,
                                                      AllowanceReasonCodes? reasonCode = null)
        {
            TradeAllowanceCharge l_tac = new TradeAllowanceCharge()
            {
                ChargeIndicator = false, BasisAmount = basisAmount, Currency = currency, ActualAmount = actualAmount,
                ChargePercentage = chargePercentage, Reason = reason, ReasonCodeAllowance = reasonCode,
                Tax = new Tax() { TypeCode = taxTypeCode, CategoryCode = pr_f_category(taxCategoryCode), Percent = taxPercent }
            };
            TradeAllowanceCharges.Add(l_tac);
            return l_tac;
        }

        /// <summary>Document level charge (BG-21).</summary>
        public TradeAllowanceCharge AddTradeCharge(decimal? basisAmount, CurrencyCodes currency, decimal actualAmount, decimal? chargePercentage,
                                                   string reason, TaxTypes taxTypeCode, TaxCategoryCodes taxCategoryCode, decimal taxPercent,
                                                   ChargeReasonCodes? reasonCode = null)
        {
            TradeAllowanceCharge l_tac = new TradeAllowanceCharge()
            {
                ChargeIndicator = true, BasisAmount = basisAmount, Currency = currency, ActualAmount = actualAmount,
                ChargePercentage = chargePercentage, Reason = reason, ReasonCodeCharge = reasonCode,
                Tax = new Tax() { TypeCode = taxTypeCode, CategoryCode = pr_f_category(taxCategoryCode), Percent = taxPercent }
            };
            TradeAllowanceCharges.Add(l_tac);
            return l_tac;
        }

        /// <summary>VAT breakdown (BG-23).</summary>
        public Tax AddApplicableTradeTax(decimal basisAmount, decimal percent, decimal taxAmount, TaxTypes typeCode,
                                         TaxCategoryCodes? categoryCode = null, decimal? allowanceChargeBasisAmount = null,
                                         TaxExemptionReasonCodes? exemptionReasonCode = null, string exemptionReason = null,
                                         decimal? lineTotalBasisAmount = null)
        {
            Tax l_tax = new Tax()
            {
                BasisAmount = basisAmount, Percent = percent, TaxAmount = taxAmount, TypeCode = typeCode, CategoryCode = pr_f_category(categoryCode),
                AllowanceChargeBasisAmount = allowanceChargeBasisAmount, ExemptionReasonCode = exemptionReasonCode,
                ExemptionReason = exemptionReason, LineTotalBasisAmount = lineTotalBasisAmount
            };
            Taxes.Add(l_tax);
            return l_tax;
        }

        /// <summary>Undefined is no category: it is kept as none, as Load gives it back.</summary>
        private static TaxCategoryCodes? pr_f_category(TaxCategoryCodes? categoryCode)
        {
            return categoryCode == TaxCategoryCodes.Undefined ? null : categoryCode;
        }

        internal bool ChargeAmountWritten() { return ChargeTotalAmount.HasValue || TradeAllowanceCharges.Exists(x => x.ChargeIndicator); }
        internal bool AllowanceAmountWritten() { return AllowanceTotalAmount.HasValue || TradeAllowanceCharges.Exists(x => !x.ChargeIndicator); }

        public TradeLineItem AddTradeLineItem(TradeLineItem item)
        {
            TradeLineItems.Add(item);
            return item;
        }

        // ======================================================================

        /// <summary>Reads an e-invoice in UN/CEFACT CII or UBL 2.1 (Invoice, CreditNote) from a file.</summary>
        public static InvoiceDescriptor Load(string filename)
        {
            using (FileStream l_fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                return Load(l_fs);
            }
        }

        /// <summary>Reads an e-invoice in UN/CEFACT CII or UBL 2.1 (Invoice, CreditNote) from a stream.</summary>
        public static InvoiceDescriptor Load(Stream stream)
        {
            return InvoiceReader.Read(stream);
        }

        /// <summary>Writes the invoice to the stream (left open): CII for ZUGFeRD/Factur-X, UBL for XRechnung UBL.</summary>
        public void Save(Stream stream, ZUGFeRDVersion version = ZUGFeRDVersion.Version23, Profile profile = Profile.XRechnung, ZUGFeRDFormats format = ZUGFeRDFormats.CII)
        {
            if (stream == null || !stream.CanWrite) { throw new ArgumentException("Der Datenstrom ist nicht beschreibbar.", nameof(stream)); }
            // In this stub, only ZUGFeRD 2.3 can be written, and any other version throws
            // UnsupportedException. The library's Save also writes ZUGFeRD 1.0 and 2.0 invoices.
            if (version != ZUGFeRDVersion.Version23) { throw new UnsupportedException("Nur ZUGFeRD 2.3 / XRechnung 3 kann geschrieben werden."); }
            if (format == ZUGFeRDFormats.UBL) { new UblWriter(this, profile).Write(stream); }
            else { new CiiWriter(this, profile).Write(stream); }
        }

        public void Save(string filename, ZUGFeRDVersion version = ZUGFeRDVersion.Version23, Profile profile = Profile.XRechnung, ZUGFeRDFormats format = ZUGFeRDFormats.CII)
        {
            using (FileStream l_fs = new FileStream(filename, FileMode.Create, FileAccess.Write))
            {
                Save(l_fs, version, profile, format);
            }
        }
    }
}

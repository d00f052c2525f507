// Replacement for s2industries.ZUGFeRD written from the program's callers: the parts of an invoice (parties, payment, tax, documents).
using System;
using System.Collections.Generic;

namespace s2industries.ZUGFeRD
{
    /// <summary>An identifier with its scheme (ISO/IEC 6523).</summary>
    public class GlobalID
    {
        public GlobalID() { }
        public GlobalID(GlobalIDSchemeIdentifiers? schemeID, string id) { SchemeID = schemeID; ID = id; }
        public string ID { get; set; }
        public GlobalIDSchemeIdentifiers? SchemeID { get; set; }
        internal bool IsEmpty { get { return string.IsNullOrEmpty(ID); } }
    }

    public class LegalOrganization
    {
        public LegalOrganization() { }
        public LegalOrganization(GlobalIDSchemeIdentifiers? schemeID, string id, string tradingBusinessName = null)
        {
            ID = new GlobalID(schemeID, id);
            TradingBusinessName = tradingBusinessName;
        }
        /// <summary>Legal registration identifier (BT-30/BT-47/BT-61).</summary>
        public GlobalID ID { get; set; }
        /// <summary>Trading name (BT-28/BT-45).</summary>
        public string TradingBusinessName { get; set; }
    }

    /// <summary>Seller, buyer, payee, tax representative or delivery party with its postal address.</summary>
    public class Party
    {
        public GlobalID ID { get; set; }
        public GlobalID GlobalID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ContactName { get; set; }
        public string Street { get; set; }
        public string AddressLine3 { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public CountryCodes Country { get; set; } = CountryCodes.Unknown;
        public string CountrySubdivisionName { get; set; }
        public LegalOrganization SpecifiedLegalOrganization { get; set; }
        /// <summary>Electronic address of the party as text (its scheme is in the descriptor's ElectronicAddress).</summary>
        public string URIID { get; set; }

        internal bool HasAddress
        {
            get
            {
                return !string.IsNullOrEmpty(Street) || !string.IsNullOrEmpty(ContactName) || !string.IsNullOrEmpty(AddressLine3)
                    || !string.IsNullOrEmpty(City) || !string.IsNullOrEmpty(Postcode) || Country != CountryCodes.Unknown
                    || !string.IsNullOrEmpty(CountrySubdivisionName);
            }
        }
    }

    public class Contact
    {
        public string Name { get; set; }
        public string OrgUnit { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNo { get; set; }
        public string FaxNo { get; set; }
    }

    public class ElectronicAddress
    {
        public ElectronicAddress() { }
        public ElectronicAddress(string address, ElectronicAddressSchemeIdentifiers schemeID) { Address = address; ElectronicAddressSchemeID = schemeID; }
        public string Address { get; set; }
        public ElectronicAddressSchemeIdentifiers ElectronicAddressSchemeID { get; set; } = ElectronicAddressSchemeIdentifiers.Unknown;
    }

    public class TaxRegistration
    {
        public string No { get; set; }
        public TaxRegistrationSchemeID SchemeID { get; set; } = TaxRegistrationSchemeID.Unknown;
    }

    public class Note
    {
        public Note(string content, SubjectCodes? subjectCode = null, ContentCodes? contentCode = null)
        {
            Content = content;
            SubjectCode = subjectCode;
            ContentCode = contentCode;
        }
        public string Content { get; set; }
        public SubjectCodes? SubjectCode { get; set; }
        public ContentCodes? ContentCode { get; set; }
    }

    public class BankAccount
    {
        /// <summary>Account identifier that is no IBAN (BT-84 without IBAN).</summary>
        public string ID { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string Bankleitzahl { get; set; }
        public string BankName { get; set; }
        /// <summary>Account name (BT-85).</summary>
        public string Name { get; set; }
    }

    public class FinancialCard
    {
        /// <summary>Primary account number (BT-87), only its last digits belong in an invoice.</summary>
        public string Id { get; set; }
        public string CardholderName { get; set; }
    }

    public class PaymentMeans
    {
        public PaymentMeansTypeCodes? TypeCode { get; set; }
        public string Information { get; set; }
        /// <summary>Creditor identifier for a direct debit (BT-90).</summary>
        public string SEPACreditorIdentifier { get; set; }
        /// <summary>Mandate reference (BT-89).</summary>
        public string SEPAMandateReference { get; set; }
        public FinancialCard FinancialCard { get; set; }
    }

    public class PaymentTerms
    {
        public string Description { get; set; }
        public DateTime? DueDate { get; set; }
        public int? DueDays { get; set; }
        public decimal? Percentage { get; set; }
        public decimal? BaseAmount { get; set; }
        public decimal? ActualAmount { get; set; }
        public DateTime? MaturityDate { get; set; }
    }

    /// <summary>VAT breakdown (BG-23) of the document.</summary>
    public class Tax
    {
        public decimal BasisAmount { get; set; }
        public decimal Percent { get; set; }
        public decimal TaxAmount { get; set; }
        public TaxTypes TypeCode { get; set; } = TaxTypes.VAT;
        public TaxCategoryCodes? CategoryCode { get; set; }
        public decimal? AllowanceChargeBasisAmount { get; set; }
        public decimal? LineTotalBasisAmount { get; set; }
        public TaxExemptionReasonCodes? ExemptionReasonCode { get; set; }
        public string ExemptionReason { get; set; }
        public DateTime? TaxPointDate { get; set; }
    }

    /// <summary>An allowance (ChargeIndicator false) or charge (true) on document, line or price level.</summary>
    public class TradeAllowanceCharge
    {
        public bool ChargeIndicator { get; set; }
        public CurrencyCodes Currency { get; set; }
        public decimal? BasisAmount { get; set; }
        public decimal ActualAmount { get; set; }
        public decimal? ChargePercentage { get; set; }
        public string Reason { get; set; }
        public AllowanceReasonCodes? ReasonCodeAllowance { get; set; }
        public ChargeReasonCodes? ReasonCodeCharge { get; set; }
        public Tax Tax { get; set; }

        internal string ReasonCode
        {
            get
            {
                if (ChargeIndicator) { return ReasonCodeCharge.HasValue ? EnumCodes.ToCode(ReasonCodeCharge.Value) : null; }
                return ReasonCodeAllowance.HasValue ? EnumCodes.ToCode(ReasonCodeAllowance.Value) : null;
            }
        }
    }

    public class BaseReferencedDocument
    {
        public string ID { get; set; }
        public DateTime? IssueDateTime { get; set; }
    }

    public class BuyerOrderReferencedDocument : BaseReferencedDocument
    {
        /// <summary>Referenced purchase order line (BT-132).</summary>
        public string LineID { get; set; }
    }

    public class SellerOrderReferencedDocument : BaseReferencedDocument { }

    public class ContractReferencedDocument : BaseReferencedDocument { }

    public class DeliveryNoteReferencedDocument : BaseReferencedDocument { }

    public class AdditionalReferencedDocument : BaseReferencedDocument
    {
        public AdditionalReferencedDocumentTypeCode? TypeCode { get; set; }
        public ReferenceTypeCodes? ReferenceTypeCode { get; set; }
        public string Name { get; set; }
        public byte[] AttachmentBinaryObject { get; set; }
        public string Filename { get; set; }
        public string MimeType { get; set; }
        public string URIID { get; set; }
    }

    public class SpecifiedProcuringProject
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }

    public class ReceivableSpecifiedTradeAccountingAccount
    {
        public string TradeAccountID { get; set; }
        public AccountingAccountTypeCodes? TradeAccountTypeCode { get; set; }
    }

    public class ApplicableProductCharacteristic
    {
        public string Description { get; set; }
        public string Value { get; set; }
    }

    public class DesignatedProductClassification
    {
        public string ClassCode { get; set; }
        public DesignatedProductClassificationClassCodes? ListID { get; set; }
        public string ListVersionID { get; set; }
        public string ClassName { get; set; }
    }

    /// <summary>Line data of a line: identifier, notes, parent line and status.</summary>
    public class AssociatedDocument
    {
        public AssociatedDocument(string lineID) { LineID = lineID; }
        public string LineID { get; set; }
        public string ParentLineID { get; set; }
        public string LineStatusCode { get; set; }
        public string LineStatusReasonCode { get; set; }
        public List<Note> Notes { get; set; } = new List<Note>();
    }

    /// <summary>Thrown for data that the format can not carry.</summary>
    public class UnsupportedException : Exception
    {
        public UnsupportedException() { }
        public UnsupportedException(string message) : base(message) { }
    }
}

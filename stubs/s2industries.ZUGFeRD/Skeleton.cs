// Replacement for s2industries.ZUGFeRD (skeleton: the type names the program uses; filled in by issue 3).
using System;
namespace s2industries.ZUGFeRD
{
    public enum AccountingAccountTypeCodes { Unknown }
    public enum AdditionalReferencedDocumentTypeCode { Unknown }
    public enum AllowanceReasonCodes { Unknown }
    public enum ChargeReasonCodes { Unknown }
    public enum ContentCodes { Unknown }
    public enum CountryCodes { Unknown }
    public enum CurrencyCodes { Unknown }
    public enum ElectronicAddressSchemeIdentifiers { Unknown }
    public enum GlobalIDSchemeIdentifiers { Unknown }
    public enum InvoiceType { Unknown }
    public enum PaymentMeansTypeCodes { Unknown }
    public enum Profile { Unknown }
    public enum QuantityCodes { Unknown }
    public enum ReferenceTypeCodes { Unknown }
    public enum SubjectCodes { Unknown }
    public enum TaxCategoryCodes { Unknown }
    public enum TaxExemptionReasonCodes { Unknown }
    public enum TaxRegistrationSchemeID { Unknown }
    public enum TaxTypes { Unknown }
    public enum ZUGFeRDFormats { Unknown }
    public enum ZUGFeRDVersion { Unknown }
    public enum DesignatedProductClassificationClassCodes { Unknown }
    public class ApplicableProductCharacteristic { }
    public class BuyerOrderReferencedDocument { }
    public class Contact { }
    public class ContractReferencedDocument { }
    public class DesignatedProductClassification { }
    public class ElectronicAddress { }
    public class GlobalID { }
    public class InvoiceDescriptor { }
    public class LegalOrganization { }
    public class Note { }
    public class Party { }
    public class ReceivableSpecifiedTradeAccountingAccount { }
    public class SellerOrderReferencedDocument { }
    public class SpecifiedProcuringProject { }
    public class TaxRegistration { }
    public class TradeLineItem { }
    public class BankAccount { }
    public class FinancialCard { }
    public class XmlUtils { }
    public class EnumStringValueAttribute : Attribute { }
    public class UnsupportedException : Exception { }
}

// Replacement for s2industries.ZUGFeRD written from the program's callers: the code lists (enums) with the codes of the public standards.
using System;

namespace s2industries.ZUGFeRD
{
    /// <summary>Carries the code of the standard for an enum member where it differs from the member's name.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumStringValueAttribute : Attribute
    {
        public EnumStringValueAttribute(string value) { Value = value; }
        public string Value { get; }
    }

    // Further names for the same UNTDID 1001 codes: their value is 10000 * n + code, the code is value % 10000;
    // they carry no EnumStringValue so that each code maps back to one member.
    /// <summary>Document type (UNTDID 1001), the value is the code.</summary>
    public enum InvoiceType
    {
        Unknown = 0,
        [EnumStringValue("80")] Debit = 80,
        [EnumStringValue("81")] CreditOnOwnInvoice = 81,
        [EnumStringValue("83")] CreditNoteRelatedToFinacialAdjustment = 83,
        [EnumStringValue("84")] Debitnote = 84,
        [EnumStringValue("130")] InvoicingDataSheet = 130,
        [EnumStringValue("261")] SelfBilledCreditNote = 261,
        [EnumStringValue("326")] PartialInvoice = 326,
        [EnumStringValue("380")] Invoice = 380,
        [EnumStringValue("381")] CreditNote = 381,
        [EnumStringValue("383")] DebitNote = 383,
        [EnumStringValue("384")] CorrectedInvoice = 384,
        [EnumStringValue("386")] PrepaymentInvoice = 386,
        [EnumStringValue("389")] SelfBilledInvoice = 389,
        [EnumStringValue("393")] FactoringBilling = 393,
        [EnumStringValue("396")] FactoredCreditNote = 396,
        [EnumStringValue("456")] DebitAdvice = 456,
        [EnumStringValue("527")] DirectDebit = 527,
        [EnumStringValue("751")] InvoiceInformationForAccountingPurposes = 751,
        [EnumStringValue("875")] PartialConstructionInvoice = 875,
        [EnumStringValue("876")] PartialFinalConstructionInvoice = 876,
        [EnumStringValue("877")] FinalConstructionInvoice = 877,
        CommercialInvoice = 10380,
        FutureInvoice = 20380,
        CorrectionInvoice = 10384,
        Correction = 20384,
        Prepayment = 10386,
        InstalmentInvoice = 10326,
    }

    // Values 1..84 are positions: 1..81 stand for the UNTDID 4461 codes 1..81, 82 for 97, 84 for ZZZ. A code that has a
    // named member (Cheque, CreditTransfer, SEPACreditTransfer ...) is carried by that member only. Cheque, DirectDebit,
    // PaymentByPostgiro, PaymentByBankgiro, SEPACreditTransfer and SEPADirectDebit take their code as value, so that
    // (PaymentMeansTypeCodes)58 is SEPACreditTransfer; their Reserved members have values above 84. CreditTransfer and
    // DebitTransfer stay above 84: the program lists their names beside the names of positions 30 and 31. A Reserved
    // member writes the number in its name as code. Members without EnumStringValue above 84 are written with the
    // code of the general means they belong to (see EnumCodes).
    /// <summary>Payment means (UNTDID 4461); the code is in EnumStringValue.</summary>
    public enum PaymentMeansTypeCodes
    {
        Unknown = 0,
        [EnumStringValue("1")] InstrumentNotDefined = 1,
        [EnumStringValue("2")] ACHcredit = 2,
        [EnumStringValue("3")] ACH = 3,
        [EnumStringValue("4")] ACHDemandDebitReversal = 4,
        [EnumStringValue("5")] ACHDemandCreditReversal = 5,
        [EnumStringValue("6")] ACHDemandCredit = 6,
        [EnumStringValue("7")] ACHDemandDebit = 7,
        [EnumStringValue("8")] Hold = 8,
        [EnumStringValue("9")] NationalOrRegionalClearing = 9,
        [EnumStringValue("10")] Cash = 10,
        [EnumStringValue("11")] ACHSavingsCreditReversal = 11,
        [EnumStringValue("12")] ACHSavingsDebitReversal = 12,
        [EnumStringValue("13")] ACHSavingsCredit = 13,
        [EnumStringValue("14")] ACHSavingsDebit = 14,
        [EnumStringValue("15")] BookentryCredit = 15,
        [EnumStringValue("16")] BookentryDebit = 16,
        [EnumStringValue("17")] ACHDemandCCDCredit = 17,
        [EnumStringValue("18")] ACHDemandCCDDebit = 18,
        [EnumStringValue("19")] ACHDemandCTPCredit = 19,
        Reserved20 = 85,
        [EnumStringValue("21")] Reserved21 = 21,
        [EnumStringValue("22")] Reserved22 = 22,
        [EnumStringValue("23")] Reserved23 = 23,
        [EnumStringValue("24")] Reserved24 = 24,
        [EnumStringValue("25")] Reserved25 = 25,
        [EnumStringValue("26")] Reserved26 = 26,
        [EnumStringValue("27")] Reserved27 = 27,
        [EnumStringValue("28")] Reserved28 = 28,
        [EnumStringValue("29")] Reserved29 = 29,
        Reserved30 = 30,
        Reserved31 = 31,
        [EnumStringValue("32")] Reserved32 = 32,
        [EnumStringValue("33")] Reserved33 = 33,
        [EnumStringValue("34")] Reserved34 = 34,
        [EnumStringValue("35")] Reserved35 = 35,
        [EnumStringValue("36")] Reserved36 = 36,
        [EnumStringValue("37")] Reserved37 = 37,
        [EnumStringValue("38")] Reserved38 = 38,
        [EnumStringValue("39")] Reserved39 = 39,
        [EnumStringValue("40")] Reserved40 = 40,
        [EnumStringValue("41")] Reserved41 = 41,
        [EnumStringValue("42")] PaymentToBankAccount = 42,
        [EnumStringValue("43")] Reserved43 = 43,
        [EnumStringValue("44")] Reserved44 = 44,
        [EnumStringValue("45")] Reserved45 = 45,
        [EnumStringValue("46")] Reserved46 = 46,
        [EnumStringValue("47")] Reserved47 = 47,
        [EnumStringValue("48")] Reserved48 = 48,
        Reserved49 = 88,
        Reserved50 = 89,
        [EnumStringValue("51")] Reserved51 = 51,
        [EnumStringValue("52")] Reserved52 = 52,
        [EnumStringValue("53")] Reserved53 = 53,
        [EnumStringValue("54")] Reserved54 = 54,
        [EnumStringValue("55")] Reserved55 = 55,
        Reserved56 = 90,
        [EnumStringValue("57")] Reserved57 = 57,
        Reserved58 = 91,
        Reserved59 = 92,
        [EnumStringValue("60")] Reserved60 = 60,
        [EnumStringValue("61")] Reserved61 = 61,
        [EnumStringValue("62")] Reserved62 = 62,
        [EnumStringValue("63")] Reserved63 = 63,
        [EnumStringValue("64")] Reserved64 = 64,
        [EnumStringValue("65")] Reserved65 = 65,
        [EnumStringValue("66")] Reserved66 = 66,
        [EnumStringValue("67")] Reserved67 = 67,
        [EnumStringValue("68")] Reserved68 = 68,
        [EnumStringValue("69")] Reserved69 = 69,
        [EnumStringValue("70")] Reserved70 = 70,
        [EnumStringValue("71")] Reserved71 = 71,
        [EnumStringValue("72")] Reserved72 = 72,
        [EnumStringValue("73")] Reserved73 = 73,
        [EnumStringValue("74")] Reserved74 = 74,
        [EnumStringValue("75")] Reserved75 = 75,
        [EnumStringValue("76")] Reserved76 = 76,
        [EnumStringValue("77")] Reserved77 = 77,
        [EnumStringValue("78")] Reserved78 = 78,
        [EnumStringValue("79")] Reserved79 = 79,
        [EnumStringValue("80")] Reserved80 = 80,
        [EnumStringValue("81")] Reserved81 = 81,
        [EnumStringValue("97")] ClearingBetweenPartners = 82,
        Reserved83 = 83,
        [EnumStringValue("ZZZ")] Mutually_Defined = 84,
        [EnumStringValue("20")] Cheque = 20,
        [EnumStringValue("30")] CreditTransfer = 86,
        [EnumStringValue("31")] DebitTransfer = 87,
        [EnumStringValue("49")] DirectDebit = 49,
        [EnumStringValue("50")] PaymentByPostgiro = 50,
        [EnumStringValue("56")] PaymentByBankgiro = 56,
        [EnumStringValue("58")] SEPACreditTransfer = 58,
        [EnumStringValue("59")] SEPADirectDebit = 59,
        Giro = 93,
        AccountCredit = 94,
        AccountDebit = 95,
        DebitClearingAgreed = 96,
        SEPAInterbankDirectDebit = 97,
        SEPAB2BDirectDebit = 98,
        SEPACoreDirectDebit = 99,
        SEPACardCreditTransfer = 100,
    }

    /// <summary>Duty/tax/fee category (UNTDID 5305), the name is the code.</summary>
    public enum TaxCategoryCodes
    {
        Undefined,
        A,
        AA,
        AB,
        AC,
        AD,
        AE,
        B,
        C,
        D,
        E,
        F,
        G,
        H,
        I,
        J,
        K,
        L,
        M,
        O,
        S,
        Z,
    }

    /// <summary>Duty/tax/fee type (UNTDID 5153), the name is the code.</summary>
    public enum TaxTypes
    {
        Undefined,
        VAT,
        GST,
        AAA,
        AAB,
    }

    /// <summary>Scheme of a tax registration: VA = VAT identifier, FC = tax number.</summary>
    public enum TaxRegistrationSchemeID
    {
        Unknown,
        VA,
        FC,
    }

    /// <summary>VAT exemption reason codes (CEF VATEX list).</summary>
    public enum TaxExemptionReasonCodes
    {
        Unknown = 0,
        [EnumStringValue("VATEX-EU-79-C")] VATEX_EU_79_C = 1,
        [EnumStringValue("VATEX-EU-132")] VATEX_EU_132 = 2,
        [EnumStringValue("VATEX-EU-143")] VATEX_EU_143 = 3,
        [EnumStringValue("VATEX-EU-148")] VATEX_EU_148 = 4,
        [EnumStringValue("VATEX-EU-151")] VATEX_EU_151 = 5,
        [EnumStringValue("VATEX-EU-309")] VATEX_EU_309 = 6,
        [EnumStringValue("VATEX-EU-AE")] VATEX_EU_AE = 7,
        [EnumStringValue("VATEX-EU-D")] VATEX_EU_D = 8,
        [EnumStringValue("VATEX-EU-F")] VATEX_EU_F = 9,
        [EnumStringValue("VATEX-EU-G")] VATEX_EU_G = 10,
        [EnumStringValue("VATEX-EU-I")] VATEX_EU_I = 11,
        [EnumStringValue("VATEX-EU-IC")] VATEX_EU_IC = 12,
        [EnumStringValue("VATEX-EU-J")] VATEX_EU_J = 13,
        [EnumStringValue("VATEX-EU-O")] VATEX_EU_O = 14,
        [EnumStringValue("VATEX-FR-FRANCHISE")] VATEX_FR_FRANCHISE = 15,
        [EnumStringValue("VATEX-FR-CNWVAT")] VATEX_FR_CNWVAT = 16,
    }

    /// <summary>Currencies (ISO 4217), the name is the code.</summary>
    public enum CurrencyCodes
    {
        Unknown,
        EUR,
        USD,
        CHF,
        GBP,
        JPY,
        CNY,
        SEK,
        NOK,
        DKK,
        PLN,
        CZK,
        HUF,
        RON,
        BGN,
        HRK,
        ISK,
        CAD,
        AUD,
        NZD,
        TRY,
        RUB,
        UAH,
        INR,
        BRL,
        MXN,
        ZAR,
        KRW,
        HKD,
        SGD,
        AED,
        SAR,
        ILS,
        THB,
    }

    /// <summary>Countries (ISO 3166-1 alpha-2), the name is the code.</summary>
    public enum CountryCodes
    {
        Unknown,
        DE,
        AT,
        CH,
        FR,
        NL,
        BE,
        LU,
        IT,
        ES,
        PT,
        PL,
        CZ,
        SK,
        SI,
        HU,
        HR,
        RO,
        BG,
        GR,
        CY,
        MT,
        DK,
        SE,
        FI,
        NO,
        IS,
        IE,
        GB,
        EE,
        LV,
        LT,
        LI,
        MC,
        AD,
        SM,
        VA,
        US,
        CA,
        MX,
        BR,
        AR,
        CN,
        JP,
        KR,
        IN,
        AU,
        NZ,
        ZA,
        TR,
        RU,
        UA,
        BY,
        RS,
        BA,
        ME,
        MK,
        AL,
        MD,
        IL,
        AE,
        SA,
        EG,
        MA,
        TN,
        SG,
        HK,
        TW,
        TH,
    }

    /// <summary>Units of measure (UN/ECE Recommendation 20, packaging units from Rec. 21), the name is the code.</summary>
    public enum QuantityCodes
    {
        Unknown,
        C62,
        H87,
        XPP,
        EA,
        PR,
        SET,
        NAR,
        LS,
        KGM,
        GRM,
        MGM,
        TNE,
        MTR,
        CMT,
        MMT,
        KTM,
        MTK,
        CMK,
        MMK,
        MTQ,
        CMQ,
        MMQ,
        LTR,
        MLT,
        HLT,
        SEC,
        MIN,
        HUR,
        DAY,
        WEE,
        MON,
        ANN,
        KWH,
        MWH,
        KWT,
        P1,
        XBX,
        XCT,
        XPA,
        XPK,
        XRO,
        XBG,
        XSA,
        XCR,
        XPX,
        KMT,
        TKM,
        D97,
        D90,
    }

    /// <summary>Codes for the content of a note (ZUGFeRD note content codes), the name is the code.</summary>
    public enum ContentCodes
    {
        Unknown,
        EEV,
        WEV,
        VEV,
        ST1,
        ST2,
        ST3,
    }

    /// <summary>Subject of a note (UNTDID 4451), the name is the code.</summary>
    public enum SubjectCodes
    {
        Unknown = 0,
        Invalid = 1,
        AAA,
        AAB,
        AAC,
        AAD,
        AAI,
        AAJ,
        AAK,
        ABL,
        ABN,
        ABS,
        ACB,
        ADU,
        AFM,
        AGM,
        BLU,
        CUS,
        DOC,
        INV,
        PAC,
        PMD,
        PMT,
        PRD,
        PRF,
        REG,
        SUR,
        TDT,
        TRA,
        TXD,
    }

    // DiscountAlternativeInformation is a discount given by text only (no code is written for it).
    /// <summary>Allowance reasons (UNTDID 5189), the value is the code.</summary>
    public enum AllowanceReasonCodes
    {
        Unknown = 0,
        DiscountAlternativeInformation = 1,
        [EnumStringValue("41")] BonusForWorksAheadOfSchedule = 41,
        [EnumStringValue("42")] OtherBonus = 42,
        [EnumStringValue("60")] ManufacturersConsumerDiscount = 60,
        [EnumStringValue("62")] DueToMilitaryStatus = 62,
        [EnumStringValue("63")] DueToWorkAccident = 63,
        [EnumStringValue("64")] SpecialAgreement = 64,
        [EnumStringValue("65")] ProductionErrorDiscount = 65,
        [EnumStringValue("66")] NewOutletDiscount = 66,
        [EnumStringValue("67")] SampleDiscount = 67,
        [EnumStringValue("68")] EndOfRangeDiscount = 68,
        [EnumStringValue("70")] IncotermDiscount = 70,
        [EnumStringValue("71")] PointOfSalesThresholdAllowance = 71,
        [EnumStringValue("88")] MaterialSurchargeDeduction = 88,
        [EnumStringValue("95")] Discount = 95,
        [EnumStringValue("100")] SpecialRebate = 100,
        [EnumStringValue("102")] FixedLongTerm = 102,
        [EnumStringValue("103")] Temporary = 103,
        [EnumStringValue("104")] Standard = 104,
        [EnumStringValue("105")] YearlyTurnover = 105,
    }

    // QuantityRelatedDelay is a charge whose reason is given by text: UNTDID 7161 has no code of its own for it, it is
    // written as ZZZ (mutually defined). Each member but Unknown carries its code, the program lists the charges by code.
    /// <summary>Charge reasons (UNTDID 7161); the code is in EnumStringValue.</summary>
    public enum ChargeReasonCodes
    {
        Unknown = 0,
        [EnumStringValue("ZZZ")] QuantityRelatedDelay = 1,
        [EnumStringValue("AA")] Advertising = 2,
        [EnumStringValue("AAA")] Telecommunication = 3,
        [EnumStringValue("AAC")] TechnicalModification = 4,
        [EnumStringValue("AAD")] JobOrderProduction = 5,
        [EnumStringValue("AAF")] OffPremises = 6,
        [EnumStringValue("AAH")] AdditionalProcessing = 7,
        [EnumStringValue("AAI")] Attesting = 8,
        [EnumStringValue("AAS")] Acceptance = 9,
        [EnumStringValue("AAT")] RushDelivery = 10,
        [EnumStringValue("AAV")] SpecialConstruction = 11,
        [EnumStringValue("ABK")] Miscellaneous = 12,
        [EnumStringValue("ABL")] AdditionalPackaging = 13,
        [EnumStringValue("ABN")] Dunnage = 14,
        [EnumStringValue("ABR")] Containerisation = 15,
        [EnumStringValue("ADC")] Consolidation = 16,
        [EnumStringValue("ADR")] OtherServices = 17,
        [EnumStringValue("ADT")] PickUp = 18,
        [EnumStringValue("ADZ")] DirectDelivery = 19,
        [EnumStringValue("AEF")] RentsAndLeases = 20,
        [EnumStringValue("AEK")] CashOnDelivery = 21,
        [EnumStringValue("AEL")] SmallOrderProcessingService = 22,
        [EnumStringValue("AEM")] ClericalOrAdministrativeServices = 23,
        [EnumStringValue("AEN")] Guarantee = 24,
        [EnumStringValue("AEO")] CollectionAndRecycling = 25,
        [EnumStringValue("FC")] FreightService = 26,
        [EnumStringValue("FI")] Financing = 27,
        [EnumStringValue("LA")] Labelling = 28,
        [EnumStringValue("PAD")] Promotion = 29,
        [EnumStringValue("PC")] Packing = 30,
        [EnumStringValue("SH")] SpecialHandling = 31,
        [EnumStringValue("TAC")] Testing = 32,
        [EnumStringValue("TT")] Transportation = 33,
    }

    /// <summary>Type of a referenced document (UNTDID 1001), the value is the code.</summary>
    public enum AdditionalReferencedDocumentTypeCode
    {
        Unknown = 0,
        [EnumStringValue("50")] ValidatedPricedTender = 50,
        [EnumStringValue("130")] InvoiceDataSheet = 130,
        [EnumStringValue("916")] ReferenceDocument = 916,
    }

    /// <summary>Reference qualifiers (UNTDID 1153), the name is the code.</summary>
    public enum ReferenceTypeCodes
    {
        Unknown,
        AAA,
        AAB,
        AAG,
        AAJ,
        AAL,
        AAM,
        ABT,
        AFL,
        AGG,
        ALQ,
        API,
        AWR,
        BC,
        CT,
        DQ,
        IV,
        ON,
        OP,
        PK,
        POR,
        PP,
        PQ,
        VN,
        ZZZ,
    }

    /// <summary>Accounting account types (UNTDID 4437), the value is the code.</summary>
    public enum AccountingAccountTypeCodes
    {
        Unknown = 0,
        Financial = 1,
        Subsidiary = 2,
        Budget = 3,
        Cost_Accounting = 4,
        Receivable = 5,
        Payable = 6,
        Job_Cost_Accounting = 7,
    }

    // The value of a numeric scheme is its code (so Enum.Parse("0204") finds it); ElectronicAddress_EM is a further name for EM (e-mail).
    /// <summary>Electronic address schemes (CEF EAS list); the code is in EnumStringValue.</summary>
    public enum ElectronicAddressSchemeIdentifiers
    {
        Unknown = 0,
        [EnumStringValue("EM")] EM = 1,
        [EnumStringValue("0002")] SIRENE = 2,
        [EnumStringValue("0007")] SwedishOrganisationNumber = 7,
        [EnumStringValue("0009")] SIRET = 9,
        [EnumStringValue("0060")] DUNS = 60,
        [EnumStringValue("0088")] GLN = 88,
        [EnumStringValue("0106")] NetherlandsKvK = 106,
        [EnumStringValue("0130")] EUDirectorates = 130,
        [EnumStringValue("0184")] DanishCVR = 184,
        [EnumStringValue("0190")] NetherlandsOIN = 190,
        [EnumStringValue("0192")] NorwegianOrganisationNumber = 192,
        [EnumStringValue("0204")] LeitwegID = 204,
        [EnumStringValue("0208")] BelgianEnterpriseNumber = 208,
        [EnumStringValue("9906")] ItalianVAT = 9906,
        [EnumStringValue("9914")] AustrianVAT = 9914,
        [EnumStringValue("9925")] BelgianVAT = 9925,
        [EnumStringValue("9930")] GermanVAT = 9930,
        [EnumStringValue("9957")] FrenchVAT = 9957,
        ElectronicAddress_EM = 100001,
    }

    // The value is the ICD code (so Enum.Parse("0160") finds it); EAN is a further name for the GTIN scheme 0160;
    // Noscheme is an identifier without scheme.
    /// <summary>Identifier schemes (ISO/IEC 6523 ICD); the code is in EnumStringValue.</summary>
    public enum GlobalIDSchemeIdentifiers
    {
        Unknown = 0,
        Noscheme = 1,
        [EnumStringValue("0009")] SIRET = 9,
        [EnumStringValue("0021")] SWIFT = 21,
        [EnumStringValue("0060")] DUNS = 60,
        [EnumStringValue("0088")] GLN = 88,
        [EnumStringValue("0177")] ODETTE = 177,
        [EnumStringValue("0160")] Item0160 = 160,
        [EnumStringValue("0204")] LeitwegID = 204,
        EAN = 100160,
    }

    /// <summary>Item classification schemes (UNTDID 7143), the name is the code.</summary>
    public enum DesignatedProductClassificationClassCodes
    {
        Unknown,
        AA,
        AB,
        AC,
        CG,
        CV,
        GB,
        GN,
        GS,
        HS,
        IB,
        IN,
        MP,
        SA,
        SN,
        ST,
        STI,
        TSN,
        TST,
        ZZZ,
    }

    /// <summary>Profiles of an e-invoice.</summary>
    public enum Profile
    {
        Unknown,
        Minimum,
        BasicWL,
        Basic,
        Comfort,
        Extended,
        XRechnung1,
        XRechnung,
    }

    /// <summary>Versions of the ZUGFeRD/Factur-X specification.</summary>
    public enum ZUGFeRDVersion
    {
        Version1,
        Version20,
        Version23,
    }

    /// <summary>Syntax of an e-invoice: UN/CEFACT CII or OASIS UBL 2.1.</summary>
    public enum ZUGFeRDFormats
    {
        CII,
        UBL,
    }

}

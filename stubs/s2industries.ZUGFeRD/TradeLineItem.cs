// Replacement for s2industries.ZUGFeRD written from the program's callers: an invoice line (BG-25).
using System;
using System.Collections.Generic;

namespace s2industries.ZUGFeRD
{
    public class TradeLineItem
    {
        public TradeLineItem() : this(null) { }

        public TradeLineItem(string lineID)
        {
            AssociatedDocument = new AssociatedDocument(lineID);
        }

        public AssociatedDocument AssociatedDocument { get; set; }
        public GlobalID GlobalID { get; set; } = new GlobalID();
        public string SellerAssignedID { get; set; }
        public string BuyerAssignedID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>Price base quantity (BT-149).</summary>
        public decimal? NetQuantity { get; set; }
        /// <summary>Invoiced quantity (BT-129).</summary>
        public decimal BilledQuantity { get; set; }
        public decimal? ChargeFreeQuantity { get; set; }
        public decimal? PackageQuantity { get; set; }
        public QuantityCodes UnitCode { get; set; } = QuantityCodes.Unknown;
        public QuantityCodes? ChargeFreeUnitCode { get; set; }
        public QuantityCodes? PackageUnitCode { get; set; }

        public decimal? NetUnitPrice { get; set; }
        public decimal? GrossUnitPrice { get; set; }
        /// <summary>Base quantity of the gross price.</summary>
        public decimal? GrossQuantity { get; set; }
        /// <summary>Line net amount (BT-131).</summary>
        public decimal? LineTotalAmount { get; set; }

        public DateTime? BillingPeriodStart { get; set; }
        public DateTime? BillingPeriodEnd { get; set; }

        public TaxTypes TaxType { get; set; } = TaxTypes.VAT;
        public TaxCategoryCodes TaxCategoryCode { get; set; } = TaxCategoryCodes.Undefined;
        public decimal TaxPercent { get; set; }
        public string TaxExemptionReason { get; set; }
        public TaxExemptionReasonCodes? TaxExemptionReasonCode { get; set; }

        public DateTime? ActualDeliveryDate { get; set; }
        public BuyerOrderReferencedDocument BuyerOrderReferencedDocument { get; set; }
        public DeliveryNoteReferencedDocument DeliveryNoteReferencedDocument { get; set; }
        public ContractReferencedDocument ContractReferencedDocument { get; set; }
        public List<AdditionalReferencedDocument> AdditionalReferencedDocuments { get; set; } = new List<AdditionalReferencedDocument>();
        public List<ReceivableSpecifiedTradeAccountingAccount> ReceivableSpecifiedTradeAccountingAccounts { get; set; } = new List<ReceivableSpecifiedTradeAccountingAccount>();
        public List<ApplicableProductCharacteristic> ApplicableProductCharacteristics { get; set; } = new List<ApplicableProductCharacteristic>();
        public List<DesignatedProductClassification> DesignatedProductClassifications { get; set; } = new List<DesignatedProductClassification>();
        public CountryCodes? OriginTradeCountry { get; set; }
        public Party ShipTo { get; set; }
        public Party UltimateShipTo { get; set; }

        private readonly List<TradeAllowanceCharge> pr_price_allowance_charges = new List<TradeAllowanceCharge>();
        private readonly List<TradeAllowanceCharge> pr_specified_allowances = new List<TradeAllowanceCharge>();
        private readonly List<TradeAllowanceCharge> pr_specified_charges = new List<TradeAllowanceCharge>();

        public void SetParentLineId(string parentLineId)
        {
            AssociatedDocument.ParentLineID = parentLineId;
        }

        /// <summary>Object identifier of the line (BT-128, type 130).</summary>
        public void AddAdditionalReferencedDocument(string id, AdditionalReferencedDocumentTypeCode? typeCode, ReferenceTypeCodes? referenceTypeCode = null, DateTime? issueDateTime = null)
        {
            AdditionalReferencedDocuments.Add(new AdditionalReferencedDocument()
            {
                ID = id,
                TypeCode = typeCode,
                ReferenceTypeCode = referenceTypeCode,
                IssueDateTime = issueDateTime
            });
        }

        /// <summary>Price discount (BT-147): an allowance on the gross price.</summary>
        public void AddTradeAllowance(CurrencyCodes currency, decimal? basisAmount, decimal actualAmount, string reason, AllowanceReasonCodes? reasonCode)
        {
            pr_price_allowance_charges.Add(new TradeAllowanceCharge()
            {
                ChargeIndicator = false, Currency = currency, BasisAmount = basisAmount, ActualAmount = actualAmount,
                Reason = reason, ReasonCodeAllowance = reasonCode
            });
        }

        /// <summary>Invoice line allowance (BG-27).</summary>
        public void AddTradeAllowance(CurrencyCodes currency, decimal? basisAmount, decimal actualAmount, decimal? chargePercentage, string reason, AllowanceReasonCodes? reasonCode)
        {
            pr_specified_allowances.Add(new TradeAllowanceCharge()
            {
                ChargeIndicator = false, Currency = currency, BasisAmount = basisAmount, ActualAmount = actualAmount,
                ChargePercentage = chargePercentage, Reason = reason, ReasonCodeAllowance = reasonCode
            });
        }

        /// <summary>Invoice line charge (BG-28).</summary>
        public void AddTradeCharge(CurrencyCodes currency, decimal? basisAmount, decimal actualAmount, decimal? chargePercentage, string reason, ChargeReasonCodes? reasonCode)
        {
            pr_specified_charges.Add(new TradeAllowanceCharge()
            {
                ChargeIndicator = true, Currency = currency, BasisAmount = basisAmount, ActualAmount = actualAmount,
                ChargePercentage = chargePercentage, Reason = reason, ReasonCodeCharge = reasonCode
            });
        }

        /// <summary>Allowances and charges on the gross price.</summary>
        public List<TradeAllowanceCharge> GetTradeAllowanceCharges() { return pr_price_allowance_charges; }
        public List<TradeAllowanceCharge> GetTradeAllowances() { return pr_price_allowance_charges.FindAll(x => !x.ChargeIndicator); }
        public List<TradeAllowanceCharge> GetTradeCharges() { return pr_price_allowance_charges.FindAll(x => x.ChargeIndicator); }
        /// <summary>Line allowances (BG-27) and line charges (BG-28).</summary>
        public List<TradeAllowanceCharge> GetSpecifiedTradeAllowances() { return pr_specified_allowances; }
        public List<TradeAllowanceCharge> GetSpecifiedTradeCharges() { return pr_specified_charges; }
    }
}

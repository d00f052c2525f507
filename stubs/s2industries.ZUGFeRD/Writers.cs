// Replacement for s2industries.ZUGFeRD written from the program's callers: shared helpers of the CII and UBL writers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    internal abstract class InvoiceWriterBase
    {
        protected readonly InvoiceDescriptor descriptor;
        protected readonly Profile pr_profile;
        protected XmlWriter writer;

        protected InvoiceWriterBase(InvoiceDescriptor descriptor, Profile profile)
        {
            this.descriptor = descriptor;
            pr_profile = profile;
        }

        internal void Write(Stream stream)
        {
            XmlWriterSettings l_settings = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(false),
                Indent = true,
                CloseOutput = false
            };
            using (writer = XmlWriter.Create(stream, l_settings))
            {
                writer.WriteStartDocument();
                WriteDocument();
                writer.WriteEndDocument();
                writer.Flush();
            }
            stream.Flush();
        }

        protected abstract void WriteDocument();

        // ---------- element helpers ----------

        protected void Element(string prefix, string name, string ns, string value)
        {
            if (string.IsNullOrEmpty(value)) { return; }
            writer.WriteElementString(prefix, name, ns, value);
        }

        protected void ElementWithAttributes(string prefix, string name, string ns, string value, params string[] attributes)
        {
            if (string.IsNullOrEmpty(value)) { return; }
            writer.WriteStartElement(prefix, name, ns);
            for (int i = 0; i + 1 < attributes.Length; i += 2)
            {
                if (!string.IsNullOrEmpty(attributes[i + 1])) { writer.WriteAttributeString(attributes[i], attributes[i + 1]); }
            }
            writer.WriteString(value);
            writer.WriteEndElement();
        }

        protected void Start(string prefix, string name, string ns) { writer.WriteStartElement(prefix, name, ns); }
        protected void End() { writer.WriteEndElement(); }

        protected static string Amount(decimal value) { return XmlUtils.FormatDecimal(Math.Round(value, 2, MidpointRounding.AwayFromZero), 2); }
        protected static string Amount(decimal? value) { return value.HasValue ? Amount(value.Value) : null; }
        protected static string Number(decimal? value) { return value.HasValue ? XmlUtils.FormatDecimal(value.Value, 0) : null; }
        protected static string Price(decimal? value) { return value.HasValue ? XmlUtils.FormatDecimal(value.Value, 2) : null; }
        protected static string Percent(decimal value) { return XmlUtils.FormatDecimal(value, 2); }
        protected static string Code(Enum value) { return EnumCodes.ToCode(value); }

        protected string CurrencyCode
        {
            get { return Code(descriptor.Currency) ?? "EUR"; }
        }

        protected static string UnitCode(QuantityCodes code)
        {
            return EnumCodes.ToCode(code) ?? "C62";
        }

        protected static string TaxTypeCode(TaxTypes type)
        {
            return EnumCodes.ToCode(type) ?? "VAT";
        }

        protected static bool Has(string value) { return !string.IsNullOrEmpty(value); }

        // ---------- totals: taken from the descriptor, missing ones computed from the lines and taxes ----------

        protected decimal LineTotal
        {
            // The library's writers put out only the totals that are set on the descriptor, while
            // this stub fills each missing total from the others. For example, with no
            // TaxBasisAmount, lines of 100, allowances of 10 and charges of 5 give 95. GrandTotal
            // then adds the sum of the taxes' TaxAmount, and DuePayable subtracts the prepaid
            // amount and adds the rounding amount. LineTotal counts only lines without a
            // ParentLineID.
            get { return descriptor.LineTotalAmount ?? descriptor.TradeLineItems.Where(x => x.AssociatedDocument.ParentLineID == null || x.AssociatedDocument.ParentLineID == string.Empty).Sum(x => x.LineTotalAmount ?? 0m); }
        }

        protected decimal AllowanceTotal
        {
            get { return descriptor.AllowanceTotalAmount ?? descriptor.TradeAllowanceCharges.Where(x => !x.ChargeIndicator).Sum(x => x.ActualAmount); }
        }

        protected decimal ChargeTotal
        {
            get { return descriptor.ChargeTotalAmount ?? descriptor.TradeAllowanceCharges.Where(x => x.ChargeIndicator).Sum(x => x.ActualAmount); }
        }

        protected decimal TaxBasis
        {
            get { return descriptor.TaxBasisAmount ?? (LineTotal - AllowanceTotal + ChargeTotal); }
        }

        protected decimal TaxTotal
        {
            get { return descriptor.TaxTotalAmount ?? descriptor.Taxes.Sum(x => x.TaxAmount); }
        }

        protected decimal GrandTotal
        {
            get { return descriptor.GrandTotalAmount ?? (TaxBasis + TaxTotal); }
        }

        protected decimal DuePayable
        {
            get { return descriptor.DuePayableAmount ?? (GrandTotal - (descriptor.TotalPrepaidAmount ?? 0m) + (descriptor.RoundingAmount ?? 0m)); }
        }

        /// <summary>EN 16931 carries one payment terms text and one due date.</summary>
        protected string PaymentTermsText
        {
            get
            {
                List<string> l_texts = descriptor.PaymentTermsList.Where(x => Has(x.Description)).Select(x => x.Description).Distinct().ToList();
                return l_texts.Count == 0 ? null : string.Join(Environment.NewLine, l_texts);
            }
        }

        protected DateTime? DueDate
        {
            get { return descriptor.PaymentTermsList.Where(x => x.DueDate.HasValue).Select(x => x.DueDate).FirstOrDefault(); }
        }

        protected static bool IsEmpty(Party p)
        {
            return p == null || (!Has(p.Name) && (p.ID == null || p.ID.IsEmpty) && (p.GlobalID == null || p.GlobalID.IsEmpty) && !p.HasAddress
                                 && (p.SpecifiedLegalOrganization == null || (!Has(p.SpecifiedLegalOrganization.TradingBusinessName) &&
                                     (p.SpecifiedLegalOrganization.ID == null || p.SpecifiedLegalOrganization.ID.IsEmpty))));
        }

        protected static bool IsEmpty(Contact c)
        {
            return c == null || (!Has(c.Name) && !Has(c.OrgUnit) && !Has(c.PhoneNo) && !Has(c.EmailAddress) && !Has(c.FaxNo));
        }

        protected static string AddressLine1(Party p) { return Has(p.ContactName) ? p.ContactName : p.Street; }
        protected static string AddressLine2(Party p) { return Has(p.ContactName) ? p.Street : null; }

        protected static string SchemeCode(GlobalID id)
        {
            return id == null || !id.SchemeID.HasValue ? null : EnumCodes.ToCode(id.SchemeID.Value);
        }

        protected static string Base64(byte[] data) { return Convert.ToBase64String(data); }
    }
}

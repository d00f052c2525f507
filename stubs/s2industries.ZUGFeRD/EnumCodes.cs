// Replacement for s2industries.ZUGFeRD written from the program's callers: translation between enum members and the codes written in the XML.
using System;
using System.Reflection;

namespace s2industries.ZUGFeRD
{
    internal static class EnumCodes
    {
        /// <summary>Code of a member as written in an invoice, null for Unknown/Undefined and text-only members.</summary>
        internal static string ToCode(Enum value)
        {
            if (value == null) { return null; }
            Type t = value.GetType();
            string name = Enum.GetName(t, value);
            if (name == null || name == "Unknown" || name == "Undefined") { return null; }
            FieldInfo fi = t.GetField(name);
            EnumStringValueAttribute attr = fi.GetCustomAttribute<EnumStringValueAttribute>();
            if (attr != null) { return attr.Value; }
            int number = Convert.ToInt32(value);
            if (value is InvoiceType) { return (number % 10000).ToString(); }
            if (value is PaymentMeansTypeCodes)
            {
                if (name.StartsWith("Reserved")) { return name.Substring(8); }
                switch ((PaymentMeansTypeCodes)value)
                {
                    case PaymentMeansTypeCodes.Giro:
                    case PaymentMeansTypeCodes.AccountCredit: return "30";
                    case PaymentMeansTypeCodes.AccountDebit:
                    case PaymentMeansTypeCodes.DebitClearingAgreed: return "31";
                    case PaymentMeansTypeCodes.SEPAInterbankDirectDebit:
                    case PaymentMeansTypeCodes.SEPAB2BDirectDebit:
                    case PaymentMeansTypeCodes.SEPACoreDirectDebit: return "59";
                    case PaymentMeansTypeCodes.SEPACardCreditTransfer: return "54";
                    default: return number.ToString();
                }
            }
            if (value is ElectronicAddressSchemeIdentifiers) { return "EM"; }
            if (value is GlobalIDSchemeIdentifiers) { return name == "EAN" ? "0160" : null; }
            if (value is AllowanceReasonCodes || value is ChargeReasonCodes || value is SubjectCodes) { return name.Length == 3 ? name : null; }
            if (value is AccountingAccountTypeCodes) { return number.ToString(); }
            return name;
        }

        /// <summary>Member for a code read from an invoice (EnumStringValue first, then the name, then the number); fallback if none fits.</summary>
        internal static T FromCode<T>(string code, T fallback) where T : struct
        {
            if (string.IsNullOrWhiteSpace(code)) { return fallback; }
            code = code.Trim();
            Type t = typeof(T);
            foreach (FieldInfo fi in t.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                EnumStringValueAttribute attr = fi.GetCustomAttribute<EnumStringValueAttribute>();
                if (attr != null && string.Equals(attr.Value, code, StringComparison.OrdinalIgnoreCase)) { return (T)fi.GetValue(null); }
            }
            foreach (FieldInfo fi in t.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (fi.Name == code && fi.GetCustomAttribute<EnumStringValueAttribute>() == null) { return (T)fi.GetValue(null); }
            }
            int number;
            if ((t == typeof(InvoiceType) || t == typeof(AccountingAccountTypeCodes) || t == typeof(AdditionalReferencedDocumentTypeCode))
                && int.TryParse(code, out number) && Enum.IsDefined(t, number))
            {
                return (T)Enum.ToObject(t, number);
            }
            return fallback;
        }
    }
}

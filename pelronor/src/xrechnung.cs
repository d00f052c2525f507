using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace pelronor
{
    internal class xrechnung
    {
        internal List<node> p_list_nodes;
        internal cls_Party_test Seller;

        internal xrechnung()
        {
            p_list_nodes = new List<node>();
        }
    }

    internal class node
    {
        internal s2industries.ZUGFeRD.SubjectCodes       code;               //*   BT-18 → node Invoice; KOSIT: BT-24; z. B. node.code = s2industries.ZUGFeRD.SubjectCodes.TUV (also code eines Enum)
        internal string                                  content;            //*   node.content = "1991-Z01 Quality control";

        internal node(string l_content, s2industries.ZUGFeRD.SubjectCodes l_code)
        {
            content = l_content;
            code = l_code;
        }
    }

    internal static class SubjectCodesExtensions
    {
        internal static s2industries.ZUGFeRD.SubjectCodes FromString(this s2industries.ZUGFeRD.SubjectCodes a, string s)
        {
            return EnumExtensions.StringToEnum<s2industries.ZUGFeRD.SubjectCodes>(s);
        }

        internal static string EnumToString(this s2industries.ZUGFeRD.SubjectCodes c)
        {
            return c.EnumToString<s2industries.ZUGFeRD.SubjectCodes>();
        }
    }

    internal static class EnumExtensions
    {
        internal static string EnumToString<T>(this T value) where T : Enum { return value.ToString("g"); }


        /// <summary>
        /// Converts an int to an enum type. To ensure conversion succeeds only call this method for a  member of the enum type. For a safe to try any int value take a look at IsDefined()
        /// </summary>
        /// <example><code>
        /// MyEnumType val = 2.IntToEnum&#60;MyEnumType&#62;();
        /// </code></example>
        /// <typeparam name="T">The enum type to convert to</typeparam>
        /// <param name="value">A valid integer represenation of an enum  member value</param>
        /// <returns>an enum member of the enum type with the int value</returns>
        internal static T IntToEnum<T>(this int value) where T : Enum
        {
            if (Enum.IsDefined(typeof(T), value))
            {
                return (T)Enum.ToObject(typeof(T), value);
            }

            return default;
        }


        /// <summary>
        /// Converts a string representation of an enum member name to its enum member.
        /// </summary>
        /// <example><code>
        /// enum MyEnum { val1 };
        /// string someVal = "val1";
        /// MyEnum val = someVal.StringToEnum&#60;MyEnum&#62;();
        /// </code></example>
        /// <typeparam name="T">The enum type to convert to</typeparam>
        /// <param name="value">A name of an enum member</param>
        /// <returns>An enum member of the enum type with the same name</returns>
        internal static T StringToEnum<T>(this string value) where T : Enum {
            try
            {
                return (T)Enum.Parse(typeof(T), value);
            }
            catch
            {
                return default(T);
            }
        }

        internal static int EnumToInt<T>(this T value) where T : Enum { return Convert.ToInt32(value); }
    }

    internal class cls_Party_test
    {
        internal s2industries.ZUGFeRD.GlobalID ID   { get; set; }
        internal string Name                        { get; set; }
        internal string Description                 { get; set; }
        internal string ContactName                 { get; set; }
        internal string City                        { get; set; }
        internal string Postcode                    { get; set; }
        internal s2industries.ZUGFeRD.CountryCodes Country { get; set; }
        internal string Street                      { get; set; }
        internal s2industries.ZUGFeRD.GlobalID GlobalID
        {
            get; 
            set;
        }
        internal string AddressLine3 { get; set; }

        internal string CountrySubdivisionName { get; set; }             // Bundesstaat.

        internal s2industries.ZUGFeRD.LegalOrganization SpecifiedLegalOrganization
        {
            get;
            set;
        }
    }

    internal static class AccountingAccountTypeCodesExtensions
    {
        #region private functions

        private static s2industries.ZUGFeRD.AccountingAccountTypeCodes FromString(this s2industries.ZUGFeRD.AccountingAccountTypeCodes a, string s)
        {
            return EnumExtensions.StringToEnum<s2industries.ZUGFeRD.AccountingAccountTypeCodes>(s);
        }

        private static string EnumToString(this s2industries.ZUGFeRD.AccountingAccountTypeCodes c)
        {
            return c.EnumToString<s2industries.ZUGFeRD.AccountingAccountTypeCodes>();
        }

        #endregion private functions
    }

    internal static class AdditionalReferencedDocumentTypeCodeExtensions
    {


        #region private functions

        private static s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode FromString(this s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode a, string s)
        {
            return EnumExtensions.StringToEnum<s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode>(s);
        }

        private static string EnumValueToString(this s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode t)
        {
            return ((int)t).ToString();
        }

        private static string EnumToString(this s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode t)
        {
            return t.EnumToString<s2industries.ZUGFeRD.AdditionalReferencedDocumentTypeCode>();
        }

        #endregion
    }
}

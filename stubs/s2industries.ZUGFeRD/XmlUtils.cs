// Replacement for s2industries.ZUGFeRD written from the program's callers: XPath helpers, profile identifiers and mime types.
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    public class XmlUtils
    {
        /// <summary>Text of the first node the XPath selects below the node, defaultValue if there is none.</summary>
        public static string NodeAsString(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, string defaultValue = "")
        {
            if (node == null) { return defaultValue; }
            XmlNode l_node = nsmgr == null ? node.SelectSingleNode(xpath) : node.SelectSingleNode(xpath, nsmgr);
            if (l_node == null) { return defaultValue; }
            return l_node.InnerText;
        }

        internal static string Text(XmlNode node, string xpath, XmlNamespaceManager nsmgr)
        {
            if (node == null) { return null; }
            XmlNode l_node = node.SelectSingleNode(xpath, nsmgr);
            if (l_node == null) { return null; }
            string l_text = l_node.InnerText;
            return l_text == null ? null : l_text.Trim();
        }

        internal static decimal? Decimal(XmlNode node, string xpath, XmlNamespaceManager nsmgr)
        {
            string l_text = Text(node, xpath, nsmgr);
            decimal l_value;
            if (!string.IsNullOrEmpty(l_text) && decimal.TryParse(l_text, NumberStyles.Number, CultureInfo.InvariantCulture, out l_value)) { return l_value; }
            return null;
        }

        /// <summary>Date in CII format 102 (yyyyMMdd) or ISO (yyyy-MM-dd, also with time).</summary>
        internal static DateTime? Date(XmlNode node, string xpath, XmlNamespaceManager nsmgr)
        {
            return ParseDate(Text(node, xpath, nsmgr));
        }

        internal static DateTime? ParseDate(string text)
        {
            if (string.IsNullOrEmpty(text)) { return null; }
            DateTime l_date;
            string[] l_formats = { "yyyyMMdd", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyyMMddHHmmss", "yyyy-MM-ddzzz" };
            if (DateTime.TryParseExact(text, l_formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out l_date)) { return l_date; }
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out l_date)) { return l_date.Date; }
            return null;
        }

        internal static string FormatDecimal(decimal value, int minDecimals)
        {
            string l_text = value.ToString("0.############################", CultureInfo.InvariantCulture);
            int l_pos = l_text.IndexOf('.');
            int l_decimals = l_pos < 0 ? 0 : l_text.Length - l_pos - 1;
            if (l_decimals < minDecimals) { l_text = value.ToString("F" + minDecimals, CultureInfo.InvariantCulture); }
            return l_text;
        }
    }

    internal static class Profiles
    {
        internal const string BusinessProcessPeppol = "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0";

        /// <summary>
        /// The library chooses the identifier by both profile and ZUGFeRD version, and its version
        /// 1 identifiers start with urn:ferd:CrossIndustryDocument. This stub takes no version and
        /// gives only the EN 16931 and Factur-X identifiers.
        /// </summary>
        internal static string Identifier(Profile profile)
        {
            switch (profile)
            {
                case Profile.Minimum: return "urn:factur-x.eu:1p0:minimum";
                case Profile.BasicWL: return "urn:factur-x.eu:1p0:basicwl";
                case Profile.Basic: return "urn:cen.eu:en16931:2017#compliant#urn:factur-x.eu:1p0:basic";
                case Profile.Extended: return "urn:cen.eu:en16931:2017#conformant#urn:factur-x.eu:1p0:extended";
                case Profile.XRechnung1: return "urn:cen.eu:en16931:2017#compliant#urn:xoev-de:kosit:standard:xrechnung_1.2";
                case Profile.XRechnung: return "urn:cen.eu:en16931:2017#compliant#urn:xeinkauf.de:kosit:xrechnung_3.0";
                default: return "urn:cen.eu:en16931:2017";
            }
        }

        internal static Profile FromIdentifier(string identifier)
        {
            if (string.IsNullOrEmpty(identifier)) { return Profile.Unknown; }
            string l_id = identifier.Trim().ToLowerInvariant();
            if (l_id.Contains("xrechnung_1") || l_id.Contains("xrechnung_2.0")) { return Profile.XRechnung1; }
            if (l_id.Contains("xrechnung")) { return Profile.XRechnung; }
            if (l_id.Contains("extended")) { return Profile.Extended; }
            if (l_id.Contains("basicwl")) { return Profile.BasicWL; }
            if (l_id.Contains("minimum")) { return Profile.Minimum; }
            if (l_id.Contains(":basic")) { return Profile.Basic; }
            if (l_id.StartsWith("urn:cen.eu:en16931:2017")) { return Profile.Comfort; }
            return Profile.Unknown;
        }
    }

    internal static class MimeTypes
    {
        /// <summary>Mime type of an attachment by its file name (the codes EN 16931 allows for BT-125).</summary>
        internal static string FromFilename(string filename)
        {
            if (string.IsNullOrEmpty(filename)) { return null; }
            switch (Path.GetExtension(filename).ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".png": return "image/png";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".csv": return "text/csv";
                case ".xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case ".ods": return "application/vnd.oasis.opendocument.spreadsheet";
                case ".xml": return "application/xml";
                default: return "application/octet-stream";
            }
        }
    }
}

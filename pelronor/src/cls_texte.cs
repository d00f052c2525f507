/*
 * Static text helpers used across the program: timestamps, trimming and whitespace cleanup, digit
 * extraction, string.Format wrappers that catch errors, date conversion from XML nodes, word
 * wrapping for tooltips and display text, Firebird database path and brace-alias handling, and
 * unit-code mapping. Many methods first call cls_startwerte.p_v_default. Caught exceptions go to
 * cls_try.p_f_err, and its return value is stored in the shared flag
 * cls_statics.p_eigenschaften.p_stop. Some methods read that flag and return early, so a stop set
 * elsewhere can make later calls here do nothing. The class keeps no state of its own; every
 * method works only on its parameters and returns a new string or bool.
 */
using FirebirdSql.Data.FirebirdClient;
using s2industries.ZUGFeRD;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace pelronor
{
  /// <summary>
  /// Helper class without fields; all work is done by the internal static methods below, which do
  /// not depend on each other's call order.
  /// </summary>
  class cls_texte
  {
    #region Methoden

    /// <summary>
    /// Returns the current local time as eight date digits, an underscore and six time digits (15
    /// characters in all). The result is null only when formatting throws, and then p_stop is set.
    /// </summary>
    internal static string p_f_datum_zeit_string()
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string l_result_string = null;
      int l_try = 0;

      // ##########
      // ##### Aufbereitung
      // ##########

      try
      {
        l_try++;
        l_result_string = String.Format("{0:" + "yyyyMMdd_HHmmss" + "}", DateTime.Now);
      }
      catch (Exception l_err)
      {
        // The handler's result becomes the shared stop flag; l_try is passed as text so the report
        // identifies the step that failed.
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err
          (l_err, false, true, false, string.Format("{0}", l_try));
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result_string;
    }

    /// <summary>
    /// Removes trailing white-space, including line breaks, from an XML text. Leading white-space
    /// and inner line breaks stay.
    /// </summary>
    internal static string p_f_xml_text_aufbereiten(string l_xml_text)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;
      l_result = String.Empty;

      // ##########
      // ##### Aufbereitung
      // ##########

      if (String.IsNullOrEmpty(l_xml_text))
      {
        // null and empty input are returned as given, so null stays null.
        return l_xml_text;
      }

      l_result = String.Empty;
      l_result = l_xml_text;
      // An empty char array makes TrimEnd strip white-space characters, so a final CR/LF is
      // already gone after this call.
      l_result = l_result.TrimEnd(new Char[] { });

      if (l_result.EndsWith(Environment.NewLine))
      {
        l_result = l_result.Substring(0, l_result.Length - Environment.NewLine.Length);
        l_result = l_result.TrimEnd(new Char[] { });
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }

    /// <summary>
    /// Trim with '"' removes every leading and trailing double quote, not just one pair:
    /// "\"\"abc\"\"" becomes abc, while quotes inside the text stay. l_text must not be null.
    /// </summary>
    internal static string p_f_text_in_anfuehrungszeichen_korrektur(string l_text)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########

      l_text = l_text.Trim(new Char[] { '"' });

      // ##########
      // ##### Ende
      // ##########
      return l_text;
    }

    /// <summary>
    /// Turns the text of an XML date node into a de-DE date string (dd.MM.yyyy), or returns the
    /// node text unchanged when it cannot be parsed. A null node or an already set p_stop gives an
    /// empty string. Without a format="..." attribute in the inner markup, the text goes to
    /// DateTime.TryParse. With one, only the value 102 (yyyyMMdd) is converted.
    /// </summary>
    internal static string p_f_xml_node_datum_umwandeln(XmlNode l_xml_node)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      DateTime l_datetime;
      l_datetime = new DateTime();
      string l_result = null;
      l_result = string.Empty;
      string l_text1 = null;
      string l_text2 = null;
      string l_text3 = null;
      Int32 l_posi = 0;
      Int32 l_int_1 = 0;
      Boolean l_bool_try = false;
      string l_erg_1 = null;
      int l_try = 0;
      byte l_while_1_stop = 0;
      byte l_while_1 = 0;
      byte l_while_2 = 0;

      // ##########
      // ##### Aufbereitung
      // ##########
      l_erg_1 = string.Empty;

      // l_while_1 starts equal to l_while_1_stop and is incremented at the end, so the loop body
      // runs at most once; it acts as a block that break can leave.
      l_while_1_stop = 1;
      l_while_1 = 1;
      while (l_while_1 == l_while_1_stop)
      {
        l_try++;
        if (l_xml_node == null)
        {
          // A null node sets the stop flag through cls_stop.p_f_err. l_try identifies this check.
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err
            (true, true, false, string.Format("{0}", l_try));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
        l_while_1++;
      }

      l_while_1 = 0;

      // ##########
      // ##### stop
      // ##########
      if (cls_statics.p_eigenschaften.p_stop)
      {
        // Setting the compare value to 0 keeps the second block, which starts its counter at 1,
        // from running, so InnerText is never read on a null node.
        l_while_1_stop = 0;
      }

      l_while_2 = 1;
      // Runs at most once; every path ends in break with l_erg_1 set.
      while (l_while_2 == l_while_1_stop)
      {
        l_text1 = string.Empty;
        l_text1 = l_xml_node.InnerText;
        l_text2 = string.Empty;
        l_text2 = l_xml_node.InnerXml;

        // The attribute is looked for in InnerXml, so it must sit on child markup inside the node;
        // InnerText holds only the date digits.
        if (!l_text2.Contains("format=\""))
        {
          // No format attribute: the text is parsed with the current culture, and unparsable text
          // is returned as it is.
          l_bool_try = DateTime.TryParse(l_text1, out l_datetime);
          if (!l_bool_try)
          {
            l_erg_1 = l_text1;
            break;
          }
          // The de-DE general format begins with dd.MM.yyyy, so the first 10 characters are the
          // date without the time part.
          l_erg_1 = Convert.ToString(l_datetime, CultureInfo.CreateSpecificCulture("de-DE")).Substring(0, 10);
          break;
        }

        l_posi = l_text2.IndexOf("format=\"");
        // Takes the value between format=" and the next double quote, e.g. format="102" gives
        // "102".
        l_text3 = l_text2.Substring(l_posi + "format=\"".Length);
        l_posi = l_text3.IndexOf("\"");
        l_text3 = l_text3.Substring(0, l_posi);
        l_int_1 = 0;
        // A non-numeric attribute value returns the raw text.
        l_bool_try = Int32.TryParse(l_text3, out l_int_1);
        if (!l_bool_try)
        {
          l_erg_1 = l_text1;
          break;
        }

        l_bool_try = false;
        // Only 102 can set l_bool_try; 101, 103 and 104 call
        // cls_meldungen.p_v_hier_noch_mal_pruefen and, like any other number, end with the raw
        // text returned.
        if (l_int_1 == 101)
        {
          cls_meldungen.p_v_hier_noch_mal_pruefen();
        }
        else if (l_int_1 == 102)
        {
          // Requires exactly eight digits in yyyyMMdd order; anything else leaves l_bool_try
          // false.
          l_bool_try = DateTime.TryParseExact(l_text1, "yyyyMMdd", CultureInfo.CreateSpecificCulture("de-DE"), DateTimeStyles.None, out l_datetime);
        }
        else if (l_int_1 == 103)
        {
          cls_meldungen.p_v_hier_noch_mal_pruefen();
        }
        else if (l_int_1 == 104)
        {
          cls_meldungen.p_v_hier_noch_mal_pruefen();
        }

        if (!l_bool_try)
        {
          l_erg_1 = l_text1;
          break;
        }

        l_erg_1 = Convert.ToString(l_datetime, CultureInfo.CreateSpecificCulture("de-DE")).Substring(0, 10);
        break;
      }

      l_while_2 = 0;

      // l_erg_1 is still empty here when the stop path skipped the conversion block.
      l_result = l_erg_1;

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }

    /// <summary>
    /// Formats one argument; returns null and sets p_stop when string.Format throws, e.g. for a
    /// null format or a placeholder such as {1} with only one argument.
    /// </summary>
    internal static string p_f_format_1_parameter(string l_format_string, object l_parameter_1)
    {
      // ##########
      // ##### Vorbelegungen
      // ##########

      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;
      int l_try = 0;

      // ##########
      // ##### Aktion
      // ##########

      try
      {
        l_try++;
        // ##### Ausführung
        l_result = string.Format(l_format_string, l_parameter_1);
      }
      catch (Exception l_err)
      {
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err
          (l_err, false, true, false, string.Format("{0}", l_try));
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }
    /// <summary>
    /// Same as the one-argument version, with two arguments; a placeholder above {1} makes it
    /// return null and set p_stop.
    /// </summary>
    internal static string p_f_format_2_parameter(string l_format_string, object l_parameter_1, object l_parameter_2)
    {
      // ##########
      // ##### Vorbelegungen
      // ##########

      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;
      int l_try = 0;

      // ##########
      // ##### Aktion
      // ##########

      try
      {
        l_try++;
        // ##### Ausführung
        l_result = string.Format(l_format_string, l_parameter_1, l_parameter_2);
      }
      catch (Exception l_err)
      {
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err
          (l_err, false, true, false, string.Format("{0}", l_try));
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }
    /// <summary>
    /// Same pattern with three arguments; placeholders {0} to {2} are valid.
    /// </summary>
    internal static string p_f_format_3_parameter(string l_format_string, object l_parameter_1, object l_parameter_2, object l_parameter_3)
    {
      // ##########
      // ##### Vorbelegungen
      // ##########

      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;
      int l_try = 0;

      // ##########
      // ##### Aktion
      // ##########

      try
      {
        l_try++;
        // ##### Ausführung
        l_result = string.Format(l_format_string, l_parameter_1, l_parameter_2, l_parameter_3);
      }
      catch (Exception l_err)
      {
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err
          (l_err, false, true, false, string.Format("{0}", l_try));
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }
    /// <summary>
    /// Same pattern with four arguments; placeholders {0} to {3} are valid.
    /// </summary>
    internal static string p_f_format_4_parameter(string l_format_string, object l_parameter_1, object l_parameter_2, object l_parameter_3, object l_parameter_4)
    {
      // ##########
      // ##### Vorbelegungen
      // ##########

      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;
      int l_try = 0;

      // ##########
      // ##### Aktion
      // ##########

      try
      {
        l_try++;
        // ##### Ausführung
        l_result = string.Format(l_format_string, l_parameter_1, l_parameter_2, l_parameter_3, l_parameter_4);
      }
      catch (Exception l_err)
      {
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err
          (l_err, false, true, false, string.Format("{0}", l_try));
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }

    /// <summary>
    /// Keeps only the digits 0-9 (codes 48-57) and, when l_dezimalpunkt_erlaubt is true, the '.'
    /// character (code 46); every other character is dropped. Example: "1.234,5 €" gives "1.2345"
    /// with the point allowed and "12345" without. l_text must not be null.
    /// </summary>
    internal static string p_f_text_nur_zahlen(string l_text, bool l_dezimalpunkt_erlaubt)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      System.IO.TextReader l_tr = null;
      StringBuilder l_sb = null;
      int l_zaehler = 0;
      string l_result = null;

      // ##########
      // ##### Aufbereitung
      // ##########
      l_sb = null;
      l_sb = new StringBuilder();

      using (StringReader l_stringreader = new System.IO.StringReader(l_text))
      {
        l_tr = l_stringreader;

        // Peek returns -1 once the reader is at the end of the text.
        while (l_tr.Peek() > -1)
        {
          l_zaehler = 0;
          l_zaehler = l_tr.Read();
          if (l_dezimalpunkt_erlaubt)
          {
            // The point is checked before the digit range because 46 is below 48 and would
            // otherwise be dropped by the first branch.
            if (l_zaehler == 46)
            {
              l_sb.Append((char)l_zaehler);
              continue;
            }
          }
          // Both non-digit branches skip the character; only the else branch appends it.
          if (l_zaehler < 48)
          {
            // Satz nichts machen
          }
          else if (l_zaehler > 57)
          {
            // Satz continue
            continue;
          }
          else
          {
            // Satz übernehmen
            l_sb.Append((char)l_zaehler);
          }
        }
      }

      l_result = l_sb.ToString();

      l_tr = null;
      l_sb = null;

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }

    /// <summary>
    /// Joins the non-null, non-empty entries with Environment.NewLine and leaves no trailing
    /// separator: { "a", null, "", "b" } gives a, newline, b. An array with no usable entries gives
    /// an empty string; a null array throws.
    /// </summary>
    internal static string p_f_string_array_zu_string(string[] l_string_array)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;
      l_result = string.Empty;

      // ##########
      // ##### Aufbereitung
      // ##########


      foreach (string l_string in l_string_array)
      {
        if (!string.IsNullOrEmpty(l_string))
        {
          l_result = l_result + l_string + Environment.NewLine;
        }
      }
      if (!string.IsNullOrEmpty(l_result))
      {
        // Cuts the one separator added after the last kept entry.
        l_result = l_result.Substring(0, l_result.Length - Environment.NewLine.Length);
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }

    /// <summary>
    /// Turns CRLF pairs and tabs into spaces, then collapses runs of spaces into one. "a\r\n\tb"
    /// becomes "a  b" and then "a b". Lone CR or LF characters and leading or trailing spaces stay.
    /// </summary>
    internal static string p_f_string_bereinigen_v1(string l_text)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;
      l_result = string.Empty;

      // ##########
      // ##### Aufbereitung
      // ##########
      l_result = l_text;

      while (l_result.Contains("\r\n"))
      {
        l_result = l_result.Replace("\r\n", " ");
      }

      while (l_result.Contains("\t"))
      {
        l_result = l_result.Replace("\t", " ");
      }

      // One Replace pass only halves a run (four spaces become two), so the loop repeats until no
      // double space is left.
      while (l_result.Contains("  "))
      {
        l_result = l_result.Replace("  ", " ");
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }
    /// <summary>
    /// Removes CR, LF, tab and space characters entirely, e.g. "DE 12 34\r\n" becomes "DE1234".
    /// Other white-space characters such as a non-breaking space are kept.
    /// </summary>
    internal static string p_f_string_bereinigen_v2(string l_text)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;
      l_result = string.Empty;

      // ##########
      // ##### Aufbereitung
      // ##########
      l_result = l_text;

      while (l_result.Contains("\r\n"))
      {
        l_result = l_result.Replace("\r\n", string.Empty);
      }

      while (l_result.Contains("\r"))
      {
        l_result = l_result.Replace("\r", string.Empty);
      }

      while (l_result.Contains("\n"))
      {
        l_result = l_result.Replace("\n", string.Empty);
      }
      while (l_result.Contains("\t"))
      {
        l_result = l_result.Replace("\t", string.Empty);
      }

      while (l_result.Contains(" "))
      {
        l_result = l_result.Replace(" ", string.Empty);
      }

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }

    /// <summary>
    /// True only when p_stop is false on entry, the input is longer than 10 characters, its first
    /// two characters are letters, and those two characters exactly match a name of the ZUGFeRD
    /// CountryCodes enum. Example: "DE123456789" (11 characters) gives "DE", which is true if the
    /// enum has a member named DE. The comparison is case-sensitive.
    /// </summary>
    internal static bool p_f_text_ist_country_code(string l_uebergabe)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string[] l_country_codes = null;
      String l_uebergabe2 = null;
      bool l_result = false;
      bool l_bool_1 = false;
      int l_try_1 = 0;
      int l_try_2 = 0;
      byte l_if_1 = 0;
      byte l_if_2 = 0;

      // ##########
      // ##### Aufbereitung
      // ##########

      l_result = false;

      // l_if_1 is 1 normally and 0 when p_stop is set. The for loop below therefore runs once or
      // not at all, and each break leaves it with false.
      l_if_1 = 1;

      if (cls_statics.p_eigenschaften.p_stop)
      {
        l_if_1 = 0;
      }
      l_if_2 = 1;
      for (; l_if_2 == l_if_1; l_if_2++)
      {
        if (String.IsNullOrEmpty(l_uebergabe))
        {
          break;
        }
        l_uebergabe2 = String.Empty;
        l_uebergabe2 = l_uebergabe;
        if (l_uebergabe2.Length <= 10)
        {
          break;
        }
        l_uebergabe2 = l_uebergabe2.Substring(0, 2);
        l_bool_1 = false;
        // The pattern allows any number of ASCII letters but is applied to the two-character
        // prefix, so digits or umlauts there give false.
        l_bool_1 = System.Text.RegularExpressions.Regex.IsMatch(l_uebergabe2, "^[A-Za-z]*$");
        if (!l_bool_1)
        {
          break;
        }
        try
        {
          l_try_1++;
          l_country_codes = null;
          l_country_codes = Enum.GetNames(typeof(CountryCodes));
        }
        catch (Exception l_err)
        {
          cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err
            (l_err, false, true, false, string.Format("{0}", l_try_1));
        }
        l_try_2++;
        // If GetNames failed, the stop flag is set and false is returned before the names are
        // searched.
        if (l_country_codes == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err
            (true, true, false, string.Format("{0}", l_try_2));
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          return l_result;
        }
        l_bool_1 = false;
        foreach (string l_country_code in l_country_codes)
        {
          if (l_country_code == l_uebergabe2)
          {
            l_bool_1 = true;
            break;
          }
        }
        if (l_bool_1)
        {
          l_result = true;
        }
      }
      l_if_2 = 0;
      l_country_codes = null;

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }

    /// <summary>
    /// Splits text into lines, trims each line, drops blank lines and rejoins the rest with
    /// Environment.NewLine. "  a \r\n\r\n b" gives "a", newline, "b". null and empty input come
    /// back unchanged.
    /// </summary>
    internal static string p_f_dgv_text_aufbereiten(string l_text)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string[] l_string_trenner;
      string l_erg_1 = null;

      // ##########
      // ##### Nullprüfung
      // ##########
      if (String.IsNullOrEmpty(l_text))
      {
        return l_text;
      }

      // ##########
      // ##### Leerzeilen entfernen
      // ##########
      l_string_trenner = null;
      // Environment.NewLine contains no regex metacharacters, so Regex.Split treats it as a
      // literal separator here.
      l_string_trenner = System.Text.RegularExpressions.Regex.Split(l_text, Environment.NewLine);
      l_erg_1 = String.Empty;
      foreach (string l_string in l_string_trenner)
      {
        if (string.IsNullOrEmpty(l_string.Trim()))
        {
          continue;
        }
        // Each kept line is preceded by a separator; the one in front of the first line is cut off
        // afterwards.
        l_erg_1 = l_erg_1 + Environment.NewLine;
        l_erg_1 = l_erg_1 + l_string.Trim();
      }
      if (!string.IsNullOrEmpty(l_erg_1))
      {
        l_erg_1 = l_erg_1.Substring(Environment.NewLine.Length);
      }

      // ##########
      // ##### Ende
      // ##########
      return l_erg_1;
    }

    /// <summary>
    /// Searches l_bin_attachment for l_suchstring ignoring case and returns the text right after
    /// the match up to the next double quote, in the original casing. With text &lt;x
    /// filename="Invoice.pdf"&gt; and search filename=", the result is Invoice.pdf. The search
    /// string must end with the opening quote, because the result starts directly after the match.
    /// Returns an empty string when nothing matches.
    /// </summary>
    internal static string p_f_attribut_aus_innerxml(string l_bin_attachment, string l_suchstring)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string l_ergebnis = null;
      string l_suchstring2 = null;
      string l_suchstring3 = null;
      Int32 l_int_1 = 0;
      Int32 l_int_2 = 0;

      l_suchstring2 = String.Empty;
      l_suchstring2 = l_suchstring.ToLower();
      l_suchstring3 = String.Empty;
      l_suchstring3 = l_bin_attachment.ToLower();

      if (l_suchstring3.Contains(l_suchstring2))
      {
        l_int_1 = 0;
        l_int_1 = l_suchstring3.IndexOf(l_suchstring2);
        l_int_1 = l_int_1 + l_suchstring2.Length;
        l_ergebnis = String.Empty;
        l_ergebnis = l_bin_attachment.Substring(l_int_1);
        l_int_2 = 0;
        l_int_2 = l_ergebnis.IndexOf("\"");
        l_ergebnis = String.Empty;
        l_ergebnis = l_bin_attachment.Substring(l_int_1, l_int_2);
        return l_ergebnis;
      }

      return String.Empty;
    }

    /// <summary>
    /// Cleans text according to the option flags: collapse double spaces, delete tabs, replace
    /// existing line breaks with spaces, then trim. Afterwards all line endings are made CRLF, the
    /// text is rebuilt character by character, and one space directly after each line break is
    /// removed. Empty or null text gives an empty string.
    /// </summary>
    internal static string p_f_text_einpassen_v2(cls_text_korrektur_optionen l_text_korrektur_optionen, String l_text)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      char[] l_chararray_1 = null;
      char l_char;
      string l_newstring = null;
      string l_hilfsstring = null;
      int l_posi_letztes_leerzeichen = 0;
      int l_posi_letzte_trennung = 0;
      string l_result = null;
      int l_int_1 = 0;
      int l_int_zeilenlaenge = 0;
      int l_int_2 = 0;

      l_result = String.Empty;

      if (string.IsNullOrEmpty(l_text))
      {
        return l_result;
      }
      if (l_text_korrektur_optionen.p_mehrfach_leerzeichen_korrigieren)
      {
        while (l_text.Contains("  "))
        {
          l_text = l_text.Replace("  ", " ");
        }
      }

      if (l_text_korrektur_optionen.p_tabulatoren_loeschen)
      {
        while (l_text.Contains("\t"))
        {
          l_text = l_text.Replace("\t", string.Empty);
        }
      }

      // This only replaces Environment.NewLine. A bare LF is still turned into CRLF below, so it
      // stays a line break even when the flag is set.
      if (l_text_korrektur_optionen.p_vorhandene_zeilenumbrueche_ignorieren)
      {
        while (l_text.Contains(Environment.NewLine))
        {
          l_text = l_text.Replace(Environment.NewLine, " ");
        }
      }

      if (l_text_korrektur_optionen.p_leerzeichen_am_anfang_und_ende_korrigieren)
      {
        l_text = l_text.Trim();
      }

      // Every LF becomes CRLF. An original CRLF thereby becomes CR CR LF and is set back in the
      // next step, so "a\nb\r\nc" ends as "a\r\nb\r\nc".
      if (l_text.Contains("\n"))
      {
        l_text = l_text.Replace("\n", "\r\n");
      }

      if (l_text.Contains("\r\r\n"))
      {
        l_text = l_text.Replace("\r\r\n", "\r\n");
      }

      l_newstring = string.Empty;

      l_posi_letztes_leerzeichen = 0;
      l_posi_letzte_trennung = 0;

      l_chararray_1 = null;
      l_chararray_1 = l_text.ToCharArray();

      l_int_zeilenlaenge = 0;
      l_int_zeilenlaenge = l_text.Length;

      l_int_2 = -1;
      // l_int_2 counts positions within the current line and resets to -1 at each line break, so
      // the space and hyphen positions are line-relative.
      for (l_int_1 = 0; l_int_1 < l_int_zeilenlaenge; l_int_1++)
      {
        l_int_2++;
        l_char = '\0';
        l_char = l_chararray_1[l_int_1];
        l_newstring = l_newstring + l_char;
        if (l_char == ' ')
        {
          l_posi_letztes_leerzeichen = l_int_2;
        }
        else if (l_char == '-')
        {
          l_posi_letzte_trennung = l_int_2;
        }

        if (!l_text_korrektur_optionen.p_vorhandene_zeilenumbrueche_ignorieren)
        {
          // When breaks are kept, each finished line, including its CRLF, is moved into l_result
          // and the line trackers restart.
          if (l_newstring.EndsWith(Environment.NewLine))
          {
            l_result = l_result + l_newstring;
            l_newstring = string.Empty;
            l_int_2 = -1;
            l_posi_letztes_leerzeichen = 0;
            l_posi_letzte_trennung = 0;
          }
        }
      } // for (l_int_1 = 0; l_int_1 < l_int_zeilenlaenge; l_int_1++)

      l_int_1 = 0;

      // Appends the last line, which has no trailing break, or the whole text when no line was
      // moved.
      if (!string.IsNullOrEmpty(l_newstring))
      {
        l_result = l_result + l_newstring;
      }

      l_hilfsstring = String.Empty;
      l_hilfsstring = Environment.NewLine + " ";
      // Replace removes one space after each break: "x\r\n  y" becomes "x\r\n y".
      l_result = l_result.Replace(l_hilfsstring, Environment.NewLine);

      l_chararray_1 = null;

      // ##########
      // ##### Ende
      // ##########
      return l_result;
    }

    /// <summary>
    /// Builds the path of the Firebird database file as &lt;full folder path&gt;\&lt;PROCESS NAME
    /// IN CAPITALS&gt;.FDB. Example: folder D:\db and process pelronor give D:\db\PELRONOR.FDB. An
    /// empty name, or a name starting with "{" (the brace alias form), is returned unchanged. If
    /// the process name cannot be read, an empty string is returned. Missing folders or files set
    /// the stop flag but the path is still returned.
    /// </summary>
    internal static string p_f_datenbank_dateiname(string l_ordner_name, string l_host_name = "")
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########

      // ##########
      // ##### Variablen
      // ##########
      string l_process_name = null;
      string l_rechnername = null;
      string l_parameter_ordnerpfad = null;
      string l_ordnerpfad_unc = null;
      string l_database_filename = null;
      string l_result = null;
      Boolean l_bool_ist_pfad_1 = false;
      Boolean l_bool_ist_datei_1 = false;
      Boolean l_bool_ist_datei_2 = false;
      int l_ok = 0;
      int l_try = 0;

      // ##########
      // ##### null prüfung
      // ##########
      l_result = string.Empty;

      // The brace form is handed back untouched, so p_f_fb_datenbank_alias_korrektur and
      // p_f_fb_datenbase_korrektur can treat it as an alias.
      if (string.IsNullOrEmpty(l_ordner_name))
      {
        return l_ordner_name;
      }
      else if (l_ordner_name.StartsWith("{"))
      {
        return l_ordner_name;
      }
      try
      {
        l_try++;
        l_process_name = string.Empty;
        l_process_name = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
      }
      catch (Exception l_err)
      {
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err
          (l_err, false, true, false, string.Format("{0}", l_try));
      }
      l_ok++;
      if (string.IsNullOrEmpty(l_process_name))
      {
        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err
          (true, true, false, string.Format("{0}", l_ok));
      }
      if (cls_statics.p_eigenschaften.p_stop)
      {
        return l_result;
      }

      // ##########
      // ##### rechnername holen
      // ##########
      l_rechnername = null;
      l_rechnername = Environment.MachineName;

      // ##########
      // ##### Prüfung ob ordner vorhanden
      // ##########
      l_bool_ist_pfad_1 = false;
      // A false result sets p_stop but does not end the method; the path is still built.
      l_bool_ist_pfad_1 = cls_dateisystem.p_f_ist_ordner(l_ordner_name, false);

      l_ok++;
      if (!l_bool_ist_pfad_1)
      {
        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_ok));
      }

      // ##########
      // ##### Dateinamen bilden
      // ##########
      l_parameter_ordnerpfad = string.Empty;
      // DirectoryInfo turns a relative folder name into a full path against the current directory.
      l_parameter_ordnerpfad = l_parameter_ordnerpfad + new DirectoryInfo(l_ordner_name).FullName;

      l_bool_ist_datei_1 = false;
      if (string.IsNullOrEmpty(l_host_name))
      {
        l_bool_ist_datei_1 = new DirectoryInfo(l_parameter_ordnerpfad).Exists;
      }
      else
      {
        // The host name is compared case-sensitively with the local machine name. Only a different
        // name leads to the network path check.
        if (l_rechnername == l_host_name)
        {
          l_bool_ist_datei_1 = new DirectoryInfo(l_parameter_ordnerpfad).Exists;
        }
        else
        {
          l_ordnerpfad_unc = string.Empty;
          // For a remote host, the drive letter and colon are cut off and \\host\ is placed in
          // front, so the existence check runs against the network share.
          l_ordnerpfad_unc = "\\\\" + l_host_name + "\\" + l_parameter_ordnerpfad.Substring(2);
          l_bool_ist_datei_1 = new DirectoryInfo(l_ordnerpfad_unc).Exists;
        }
      }

      l_ok++;
      if (!l_bool_ist_datei_1)
      {
        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_ok));
      }

      if (l_parameter_ordnerpfad.EndsWith("\\") == false)
      {
        l_parameter_ordnerpfad = l_parameter_ordnerpfad + "\\";
      }
      // The returned path is always the local form built here, never the UNC form used for the
      // remote existence checks.
      l_parameter_ordnerpfad = l_parameter_ordnerpfad + l_process_name.ToUpper() + ".FDB";


      // ##########
      // ##### Prüfung ob datei vorhanden
      // ##########
      l_bool_ist_datei_2 = false;
      l_bool_ist_datei_2 = new FileInfo(l_parameter_ordnerpfad).Exists;


      l_bool_ist_datei_2 = false;
      // The file check follows the same local-or-UNC rule as the folder check.
      if (string.IsNullOrEmpty(l_host_name))
      {
        l_bool_ist_datei_2 = new FileInfo(l_parameter_ordnerpfad).Exists;
      }
      else
      {

        if (l_rechnername == l_host_name)
        {
          l_bool_ist_datei_2 = new FileInfo(l_parameter_ordnerpfad).Exists;
        }
        else
        {
          l_database_filename = string.Empty;
          l_database_filename = "\\\\" + l_host_name + "\\" + l_parameter_ordnerpfad.Substring(2);
          l_bool_ist_datei_2 = new FileInfo(l_database_filename).Exists;
        }
      }

      l_ok++;
      if (!l_bool_ist_datei_2)
      {
        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_ok));
      }

      // ##########
      // ##### Ende
      // ##########
      return l_parameter_ordnerpfad;
    }

    /// <summary>
    /// Removes only one leading minus: "-12,50" gives "12,50" and "--5" gives "-5". A minus
    /// elsewhere stays; null and empty are returned as given.
    /// </summary>
    internal static string p_f_value_ohne_minus_zeichen(string l_value)
    {
      if (string.IsNullOrEmpty(l_value))
      {
        return l_value;
      }
      else
      {
        if (l_value.Substring(0, 1) == "-")
        {
          l_value = l_value.Substring(1);
        }
        return l_value;
      }
    }

    /// <summary>
    /// Word-wraps at spaces so that joined lines stay within 50 characters. A single word longer
    /// than 50 stays whole on its own line. Example: a line of 45 characters plus a 7-character
    /// word would reach 53, so the word starts a new line.
    /// </summary>
    internal static string p_f_tooltip_text(string l_text)
    {
      // ##########
      // ##### Erklärung
      // ##########
      // es wird mit leerstelle getrennt
      // maximal 50 Zeichen sind erlaubt

      // ##########
      // ##### Vorbelegungen 1
      // ##########

      // ##########
      // ##### Variablen
      // ##########
      string[] l_string_array;
      string l_hilf_string_ende;
      string l_hilf_string_zeile;

      // ##########
      // ##### null prüfung
      // ##########
      if (String.IsNullOrEmpty(l_text))
      {
        return l_text;
      }

      // ##########
      // ##### Umwandlung
      // ##########

      l_string_array = null;
      l_string_array = l_text.Split(' ');

      l_hilf_string_ende = string.Empty;
      l_hilf_string_zeile = string.Empty;

      foreach (string l_string in l_string_array)
      {
        if (String.IsNullOrEmpty(l_hilf_string_zeile))
        {
          l_hilf_string_zeile = l_string;
        }
        else
        {

          // The check counts the joining space, so a line can grow to exactly 50 characters but
          // not to 51.
          if ((l_hilf_string_zeile + " " + l_string).Length > 50)
          {
            if (String.IsNullOrEmpty(l_hilf_string_ende))
            {
              l_hilf_string_ende = string.Empty + l_hilf_string_zeile;
            }
            else
            {
              l_hilf_string_ende = l_hilf_string_ende + Environment.NewLine + l_hilf_string_zeile;
            }
            l_hilf_string_zeile = string.Empty + l_string;
          }
          else
          {
            l_hilf_string_zeile = l_hilf_string_zeile + " " + l_string;
          }
        }
      }

      // Appends the last, unfinished line, which the loop never flushes.
      if (String.IsNullOrEmpty(l_hilf_string_ende))
      {
        l_hilf_string_ende = string.Empty + l_hilf_string_zeile;
      }
      else
      {
        l_hilf_string_ende = l_hilf_string_ende + Environment.NewLine + l_hilf_string_zeile;
      }

      // ##########
      // ##### Ende
      // ##########
      return l_hilf_string_ende;
    }

    internal static string p_f_text_aufbereiten(string l_text, int l_max_laenge)
    {
      // ##########
      // ##### Vorbelegungen 1
      // ##########
      cls_startwerte.p_v_default();

      // ##########
      // ##### Variablen
      // ##########
      string[] l_string_trenner_array = null;
      string l_string_trenner = null;
      string l_working_string1 = null;
      string l_letzte_gueltige_trennung = null;
      string l_hilfsstring = null;
      int l_int = 0;
      int l_laengemolekuel = 0;
      int l_laengenenner = 0;
      int l_letzte_trennung_result = 0;
      string l_retstring = null;
      int l_int_1 = 0;
      byte l_while_1_stop = 0;
      byte l_while_1 = 0;

      // ##########
      // ##### Aufbereitung
      // ##########
      l_while_1_stop = 1;
      l_while_1 = 1;
      // The outer while runs at most once and only serves as a block that break can leave.
      while (l_while_1 == l_while_1_stop)
      {
        if (string.IsNullOrEmpty(l_text))
        {
          break;
        }

        l_string_trenner_array = null;
        // Words that contain a CRLF remain single tokens, because only spaces split the text.
        l_string_trenner_array = l_text.Split(' ');

        l_string_trenner = null;
        l_string_trenner = "\r\n";

        l_working_string1 = string.Empty;
        l_letzte_gueltige_trennung = string.Empty;

        l_letzte_trennung_result = 0;
        l_laengenenner = 0;

        l_laengenenner = l_string_trenner_array.Length;
        l_int_1 = 0;

        while (l_int_1 < l_laengenenner)
        {
          if (String.IsNullOrEmpty(l_working_string1))
          {
            l_working_string1 = l_string_trenner_array[l_int_1];
            l_letzte_gueltige_trennung = l_string_trenner_array[l_int_1];
          }
          else
          {
            l_hilfsstring = string.Empty;
            // Keeps the text before the current word so it can be rebuilt with a break before that
            // word.
            l_hilfsstring = l_working_string1;
            if (l_string_trenner_array[l_int_1].Contains(l_string_trenner))
            {
              l_working_string1 = l_working_string1 + " " + l_string_trenner_array[l_int_1];
              l_int = 0;
              l_int = l_working_string1.LastIndexOf(l_string_trenner);
              if (l_int > 0)
              {
                l_letzte_gueltige_trennung = string.Empty;
                // The tracked line restarts after the last CRLF; +2 skips the CR and LF
                // characters.
                l_letzte_gueltige_trennung = l_working_string1.Substring(l_int + 2);
              }
            } // if (l_string_trenner_array[l_int_1].Contains(l_string_trenner))
            else
            {
              l_working_string1 = l_working_string1 + " " + l_string_trenner_array[l_int_1];
              l_letzte_gueltige_trennung = l_letzte_gueltige_trennung + " " + l_string_trenner_array[l_int_1];
              // The >= test breaks as soon as the line reaches the limit, so wrapped lines end up
              // shorter than l_max_laenge.
              if (l_letzte_gueltige_trennung.Length >= l_max_laenge)
              {
                l_working_string1 = l_hilfsstring + Environment.NewLine + l_string_trenner_array[l_int_1];
                l_laengemolekuel = 0;
                l_laengemolekuel = l_letzte_gueltige_trennung.Length - l_string_trenner_array[l_int_1].Length - 1;
                if (l_laengemolekuel > l_letzte_trennung_result)
                {
                  l_letzte_trennung_result = l_laengemolekuel;
                  l_hilfsstring = String.Empty;
                  l_hilfsstring = l_letzte_gueltige_trennung.Substring(0, l_laengemolekuel);
                }
                l_letzte_gueltige_trennung = string.Empty;
                // The new line starts with the word that overflowed.
                l_letzte_gueltige_trennung = l_string_trenner_array[l_int_1];
              }
            }
          }
          l_int_1++;
        } // while (l_int_1 < l_laengenenner)
        l_int_1 = 0;

        l_retstring = l_working_string1;
        l_while_1++;
      }
      l_while_1 = 0;

      l_string_trenner_array = null;
      l_string_trenner = null;

      // ##########
      // ##### Ende
      // ##########
      return l_retstring;
    }

    /// <summary>
    /// Strips the braces from an alias written as "{name}" and returns name; "{}" gives an empty
    /// string. Any text not wrapped in braces at both ends also gives an empty string. null and
    /// empty input are returned as given.
    /// </summary>
    internal static string p_f_fb_datenbank_alias_korrektur(string l_text)
    {
      // ##########
      // ##### Variablen
      // ##########
      string l_hilfsstring = null;

      // ##########
      // ##### Nullprüfung
      // ##########
      if (string.IsNullOrEmpty(l_text))
      {
        return l_text;
      }

      // ##########
      // ##### Erstes und letzes Zeichen prüfen
      // ##########

      l_hilfsstring = string.Empty;
      if (l_text.StartsWith("{"))
      {
        if (l_text.EndsWith("}"))
        {
          l_hilfsstring = l_text.Substring(1);
          l_hilfsstring = l_hilfsstring.Substring(0, l_hilfsstring.Length - 1);
        }
      }

      // ##########
      // ##### Ende
      // ##########
      return l_hilfsstring;
    }

    /// <summary>
    /// Inverse of the alias correction: "abc" becomes "{abc}", and "{abc}" is returned as is. Text
    /// with only one brace, such as "{abc" or "abc}", gives an empty string.
    /// </summary>
    internal static string p_f_fb_datenbase_korrektur(string l_text)
    {
      // ##########
      // ##### Variablen
      // ##########
      string l_hilfsstring = null;

      // ##########
      // ##### Nullprüfung
      // ##########
      if (string.IsNullOrEmpty(l_text))
      {
        return l_text;
      }

      // ##########
      // ##### Erstes und letzes Zeichen prüfen
      // ##########

      l_hilfsstring = string.Empty;
      if (l_text.StartsWith("{") == false)
      {
        if (l_text.EndsWith("}") == false)
        {
          l_hilfsstring = "{" + l_text + "}";
        }
      }
      else
      {
        if (l_text.EndsWith("}"))
        {
          l_hilfsstring = l_text;
        }
      }

      // ##########
      // ##### Ende
      // ##########
      return l_hilfsstring;
    }

    /// <summary>
    /// Builds a tooltip: the first line is l_name with underscores turned into hyphens ("a_b" gives
    /// "a-b"), then an optional line before the text, then l_text, then optional text after it. No
    /// newline follows l_text when nothing comes after it. l_name must not be null.
    /// </summary>
    internal static string p_f_tooltip_text(string l_name, string l_text, string l_text_davor = "", string l_text_danach = "")
    {
      // ##########
      // ##### Variablen
      // ##########
      string l_result = null;

      // ##########
      // ##### Wandlung
      // ##########
      l_result = string.Empty;

      l_result = l_result + l_name.Replace("_", "-") + Environment.NewLine;

      if (!string.IsNullOrEmpty(l_text_davor))
      {
        l_result = l_result + l_text_davor + Environment.NewLine;
      }

      l_result = l_result + l_text;

      if (!string.IsNullOrEmpty(l_text_danach))
      {
        l_result = l_result + Environment.NewLine + l_text_danach;
      }

      return l_result;
    }

    /// <summary>
    /// Maps a unit code to the coarse unit stored in p_dic_quantity_codes. l_einheit must parse as
    /// a ZUGFeRD QuantityCodes name. Any empty input, failed parse or missing dictionary key gives
    /// an empty string.
    /// </summary>
    internal static string p_f_einheit(string l_einheit)
    {
      // ##########
      // ##### Beschreibung
      // ##########
      // 12.03.2020
      // http://www.unece.org/fileadmin/DAM/cefact/recommendations/rec20/rec20_rev3_Annex3e.pdf

      // ##########
      // ##### Variablen
      // ##########
      QuantityCodes l_ergebnis = default(QuantityCodes);
      string l_einheit_grob = null;
      bool l_bool = false;

      // ##########
      // ##### Vorbelegungen
      // ##########
      l_einheit_grob = string.Empty;

      if (string.IsNullOrEmpty(l_einheit))
      {
        return l_einheit_grob;
      }
      if (string.IsNullOrEmpty("0"))
      {
        return " ";
      }

      // ##########
      // ##### Prüfung enum vorhanden
      // ##########
      l_bool = false;
      // Enum.TryParse here is case-sensitive and also accepts numeric text, so a number can parse
      // even without a matching member; the dictionary lookup below decides the final result.
      l_bool = Enum.TryParse(l_einheit, out l_ergebnis);
      if (l_bool == false)
      {
        return l_einheit_grob;
      }

      // ##########
      // ##### Umwandlung normal => grob
      // ##########
      l_bool = false;
      if (cls_statics.p_eigenschaften.p_dic_quantity_codes.ContainsKey(l_ergebnis) == false)
      {
        return l_einheit_grob;
      }
      l_einheit_grob = cls_statics.p_eigenschaften.p_dic_quantity_codes[l_ergebnis];

      return l_einheit_grob;
    }

    /// <summary>
    /// Removes exactly one trailing backslash: "C:\Daten\" gives "C:\Daten" and "C:\" gives "C:".
    /// l_pfad must not be null.
    /// </summary>
    internal static string p_f_letztes_backslash_loeschen(string l_pfad)
    {
      // ##########
      // ##### Variablen
      // ##########
      string l_ergebnis = null;

      // ##########
      // ##### Aufbereitung
      // ##########
      if (l_pfad.EndsWith("\\"))
      {
        l_ergebnis = l_pfad.Substring(0, l_pfad.Length - 1);
      }
      else
      {
        l_ergebnis = l_pfad;
      }

      // ##########
      // ##### Übergabe
      // ##########
      return l_ergebnis;
    }

    /// <summary>
    /// Gives the same yyyyMMdd_HHmmss text as p_f_datum_zeit_string but does not call
    /// cls_startwerte.p_v_default first.
    /// </summary>
    internal static string p_f_datum_string()
    {
      // ##########
      // ##### Variablen
      // ##########
      string l_datum_string = null;
      int l_try = 0;

      // ##########
      // ##### Aufbereitung
      // ##########

      try
      {
        l_try++;
        l_datum_string = String.Format("{0:" + "yyyyMMdd_HHmmss" + "}", DateTime.Now);
      }
      catch (Exception l_err)
      {
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err
          (l_err, false, true, false, string.Format("{0}", l_try));
      }

      // ##########
      // ##### Ende
      // ##########
      return l_datum_string;
    }

    /// <summary>
    /// Trims white-space, then removes one leading and one trailing quote, each a single or double
    /// quote. The two ends are checked independently, so "'abc\"" gives abc, a lone "'" gives an
    /// empty string, and spaces inside the quotes stay: "' a '" gives " a ". l_text must not be
    /// null.
    /// </summary>
    internal static string p_f_anfuehrungszeichen_anfang_u_ende_loeschen(string l_text)
    {
      // ##########
      // ##### Variablen
      // ##########
      string l_ergebnis = null;

      // ##########
      // ##### Aufbereitung
      // ##########

      l_ergebnis = string.Empty;
      l_ergebnis = l_text;

      l_ergebnis = l_ergebnis.Trim();

      if (l_ergebnis.StartsWith("'") || l_ergebnis.StartsWith("\""))
      {
        l_ergebnis = l_ergebnis.Substring(1);
      }
      if (l_ergebnis.EndsWith("'") || l_ergebnis.EndsWith("\""))
      {
        l_ergebnis = l_ergebnis.Substring(0, l_ergebnis.Length - 1);
      }

      // ##########
      // ##### Ende
      // ##########
      return l_ergebnis;
    }

    #endregion Methoden

  }
}

/*
 * Converts numbers, dates and amounts between text and .NET types for German-style number text
 * (comma as decimal separator, point as group separator), and fetches WinForms forms, grids and
 * menus from menu senders and their Tag values. Most methods first call
 * cls_startwerte.p_v_default(). Many methods share the flag cls_statics.p_eigenschaften.p_stop:
 * failures store the result of cls_stop.p_f_err or cls_try.p_f_err in it, and several methods skip
 * their work and return a default while it is true, so one failed conversion can affect later
 * calls. Parse and format calls without a provider follow the current culture, so the comma
 * handling fits comma cultures such as de-DE.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace pelronor
{
    /// <summary>
    /// The class declares no fields; the state its methods visibly share is the p_stop flag on
    /// cls_statics.p_eigenschaften. Many methods use the pattern for (durchlauf = 1; durchlauf ==
    /// while_control; durchlauf++): the body runs once when while_control is 1 and not at all when
    /// it is 0, and break jumps straight to the code after it.
    /// </summary>
    class cls_konvertierung
    {
        #region Funktionsfremde Prozeduren

        /// <summary>
        /// Format String für Dezimalzahlen.
        /// </summary>
        /// <param name="l_dec">Dezimalzahl für die Ermittlung des Format Strings</param>
        /// <param name="l_anz_dezimalstellen">Anzahl der Dezimalstellen: -1 = belässt die Dezimalstellen wie ursprünglich</param>
        /// <returns>Format String für Dezimalzahlen</returns>
        private static string pr_f_format_string_v3(decimal l_dec, int l_anz_dezimalstellen)
        {
            // pr_f_format_string_v3 builds a composite format string for string.Format:
            // "{0:#,##0." plus one "0" per decimal place plus "}". The number of places comes from
            // the value's own text with trailing zeros dropped, unless l_anz_dezimalstellen is 0
            // or more.
            string[] l_strings = null;
            string lokal_string = null;
            string l_string_dezimalstellen = null;
            string lokal_format_string = null;
            int l_int_anz_dezimalstellen = 0;

            cls_startwerte.p_v_default();

            lokal_format_string = string.Empty;

            ///DECIMAL zu STRING konvertieren
            lokal_string = string.Empty;
            // Convert.ToString uses the current culture, so the split on ',' finds a fractional
            // part only where that culture writes a comma as decimal separator; otherwise
            // l_strings has one element and no "0" is added.
            lokal_string = System.Convert.ToString(l_dec);

            l_strings = null;
            l_strings = lokal_string.Split(new char[] { ',' });

            ///Anzahl der Dezimalstellen
            lokal_format_string = string.Empty;
            lokal_format_string = "{0:#,##0.";
            // Example in a comma culture: 12.50m gives "12,50", the parts "12" and "50", and "50"
            // trims to "5". With -1 the result is "{0:#,##0.0}"; with 2 it is "{0:#,##0.00}". For
            // 1.00m the fraction trims to "" and no zero is added.
            if (l_strings.Length == 2)
            {
                l_string_dezimalstellen = string.Empty;
                l_string_dezimalstellen = l_strings[1];

                ///"überzählige" Nullen am Ende löschen
                l_string_dezimalstellen = l_string_dezimalstellen.TrimEnd(new char[] { '0' });

                ///Anzahl der Dezimalstellen
                l_int_anz_dezimalstellen = 0;
                l_int_anz_dezimalstellen = l_string_dezimalstellen.Length;

                // Any value of 0 or more replaces the counted places, but only inside this branch:
                // a whole number such as 12m has no comma in its text, so even a request for 2
                // places adds no zeros.
                if (l_anz_dezimalstellen >= 0)
                {
                    l_int_anz_dezimalstellen = l_anz_dezimalstellen;
                }

                ///für jede Dezimalstelle eine "0"
                for (int zaehler = 0; zaehler < l_int_anz_dezimalstellen; zaehler++)
                {
                    lokal_format_string += "0";
                }
            }

            ///Format-String zusenden
            lokal_format_string += "}";

            return lokal_format_string;
        }

        /// <summary>
        /// Formatierung eines Strings nach deutschem Muster: Tausenderpunkte und Dezimalkomma
        /// </summary>
        /// <param name="l_zahl_text">zu konvertierende Zahl</param>
        /// <param name="l_anz_dezimalstellen">-1 = alle Dezimalstellen bleiben erhalten</param>
        /// <returns>string im deutschen Format</returns>
        private static string alt_pr_zahl_string_deutsches_format(string l_zahl_text, int l_anz_dezimalstellen)
        {
            // alt_pr_zahl_string_deutsches_format reformats a number text that already uses a
            // comma. The integer part gets group separators through "{0:#,##0}", and the
            // fractional digits are padded, rounded or trimmed to l_anz_dezimalstellen. A rounding
            // carry is added to the integer part.
            string[] strings = null;
            string zahl_text = null;
            string ziffern_vorne = null;
            string ziffern_nach_komma = null;
            int differenz = 0;
            int zaehler = 0;

            decimal l_dec;
            l_dec = default(decimal);
            decimal l_dec_Rundung;
            l_dec_Rundung = default(decimal);

            ///Prozedurstart; Variablen auf "" zurücksetzen u.Ä.
            cls_startwerte.p_v_default();

            zahl_text = null;
            // while_ctrl is 1 on entry and 2 after the first increment, so the body runs exactly
            // once and each break is an early exit to the return.
            for (int while_ctrl = 1; while_ctrl == 1; while_ctrl++)
            {
                ///Prüfung auf l_zahl_text == null oder leer -> dann sofort zurücksenden
                if (string.IsNullOrEmpty(l_zahl_text))
                {
                    // Null or empty input is returned as it came, so null stays null and "" stays
                    // "".
                    zahl_text = l_zahl_text;
                    break;
                }

                if (l_zahl_text.Contains(","))
                {
                    ///--> 1: an den Dezimalstellen splitten
                    strings = null;
                    strings = l_zahl_text.Split(new char[] { ',' });
                    // More than one comma ends the block with zahl_text still null, so the method
                    // returns null for such text.
                    if (strings.Length != 2)
                    {
                        break;
                    }

                    ziffern_vorne = string.Empty;
                    ziffern_vorne = strings[0];
                    ziffern_nach_komma = string.Empty;
                    ziffern_nach_komma = strings[1];

                    ///keine Nachkommastellen vorhanden?
                    if (string.IsNullOrEmpty(ziffern_nach_komma))
                    {
                        // A trailing comma with no digits after it is kept: "12," gives "12" with
                        // group separators plus ",", so "1234," becomes "1.234," in de-DE.
                        l_dec = default(decimal);
                        l_dec = decimal.Parse(ziffern_vorne);
                        zahl_text = string.Empty;
                        zahl_text = string.Format("{0:#,##0}", l_dec);
                        zahl_text += ",";
                        break;
                    }

                    ///Erste Formatierung der Zahl
                    l_dec = default(decimal);
                    // decimal.Parse and "{0:#,##0}" both use the current culture, so in de-DE 1234
                    // becomes "1.234". A non-numeric integer part throws FormatException, and this
                    // method has no catch.
                    l_dec = decimal.Parse(ziffern_vorne);
                    ziffern_vorne = string.Empty;
                    ziffern_vorne = string.Format("{0:#,##0}", l_dec);

                    ///Anzahl Dezimalstellen festlegen:
                    /// -1 bedeutet alle Dezimalstellen bleiben erhalten
                    if (l_anz_dezimalstellen != -1)
                    {
                        differenz = 0;
                        // Example "1234,5" with 2 places: differenz is 2 - 1 = 1, one "0" is
                        // appended, and the result is "1.234,50" in de-DE. A negative differenz
                        // means rounding is needed.
                        differenz = l_anz_dezimalstellen - ziffern_nach_komma.Length;
                        if (differenz > 0)
                        {
                            ///es fehlen Dezimalstellen -> Auffüllung zu den angegebenen Dezimalstellen
                            for (zaehler = 0; zaehler < differenz; zaehler++)
                            {
                                ziffern_nach_komma += "0";
                            }
                            ///<-- Zurücksetzung
                            zaehler = 0;
                        }
                        else
                        {
                            if (differenz < 0)
                            {
                                ///Rundung auf die angegebenen Dezimalstellen durchführen
                                l_dec_Rundung = default(decimal);
                                // The fraction is parsed on its own as "0," plus its digits, which
                                // reads as a fraction only where comma is the decimal separator.
                                // Math.Round on decimal rounds half to even, so "0,125" to 2
                                // places gives 0,12, not 0,13.
                                l_dec_Rundung = decimal.Parse("0," + ziffern_nach_komma);

                                ///--> Rundung
                                l_dec_Rundung = Math.Round(l_dec_Rundung, l_anz_dezimalstellen);

                                ///Übertrag in die Vorkommastellen
                                if (l_dec_Rundung >= 1)
                                {
                                    // Rounding can reach 1: for "1,996" to 2 places, 0,996 rounds
                                    // to 1,00, the integer part moves one step away from zero to 2
                                    // (or -2 for "-1,996"), and the fraction becomes 0,00. The
                                    // sign is taken from the original text because "-0" parses to
                                    // 0 and has no sign.
                                    l_dec += strings[0].Contains("-") ? -1 : 1;
                                    ziffern_vorne = string.Format("{0:#,##0}", l_dec);
                                    l_dec_Rundung -= 1;
                                }

                                ziffern_nach_komma = string.Empty;
                                if (l_anz_dezimalstellen > 0)
                                {
                                    // Substring(2) removes the leading "0," from the rounded
                                    // fraction's text, so 0,00 gives "00" and "1,996" ends as
                                    // "2,00". With 0 places the fraction stays empty and a
                                    // trailing comma remains: "3,7" rounds 0,7 to 1 and gives
                                    // "4,".
                                    ziffern_nach_komma = System.Convert.ToString(l_dec_Rundung).Substring(2);
                                }
                            }
                        }
                    }
                    else
                    {
                        ///l_anz_dezimalstellen == -1 --> Nullen am Ende löschen
                        ziffern_nach_komma = ziffern_nach_komma.TrimEnd(new char[] { '0' });
                    }

                    zahl_text = string.Empty;
                    zahl_text = ziffern_vorne + "," + ziffern_nach_komma;
                }
                else
                {
                    ///keine Dezimalstellen vorhanden
                    l_dec = default(decimal);
                    // Text without a comma is parsed whole with the default number style of the
                    // current culture and only gets group separators. In de-DE a point is read as
                    // a group separator, so "1.234" gives "1.234".
                    l_dec = decimal.Parse(l_zahl_text);

                    zahl_text = string.Empty;
                    zahl_text = string.Format("{0:#,##0}", l_dec);
                }
            }

            ///Rücksetzung
            strings = null;

            return zahl_text;
        }

        /// <summary>
        /// allgemeine Formatierung aller Objekte, auch numerische Werte, nach deutschem Format;
        /// datum wird nicht berücksichtigt
        /// </summary>
        /// <param name="l_objekt">zu konvertierendes Objekt</param>
        /// <returns>der String des numerischen Wertes</returns>
        private static string alt_pr_f_convert_to_string_nur_zahlen_v4(object l_objekt)
        {
            // alt_pr_f_convert_to_string_nur_zahlen_v4 returns cleaned text, not a number. It
            // keeps only digits, points, commas and one leading minus sign. It then decides which
            // separator marks decimals and writes the text with a comma as decimal separator, no
            // group separators and, in most cases, no trailing zeros. Of the CASE_ flags, only the
            // k flag (and the i flag at one check) is read again.
            string[] strings = null;
            string zahl_text = null;
            string bereinigter_text = null;
            string zahl_string = null;
            string dezimal_vorhanden = null;
            string abgegrenzter_string_1 = null;
            string abgegrenzter_string_2 = null;
            char ausfiltering_zeichen = default(char);
            int index_ausfiltering = 0;
            int index_kleinste = 0;
            bool format_ok = false;
            bool dezimal_gefunden = false;
            bool CASE_format_nach_OBJ_DEC_2NK_i_bg = false;
            bool CASE_format_nach_OBJ_DEC_2NK_j_bg = false;
            bool CASE_format_nach_OBJ_DEC_2NK_k_bg = false;

            int funktionsstelle = 0;
            int while_control = 1;

            string l_rueckgabe = null;

            cls_startwerte.p_v_default();

            l_rueckgabe = string.Empty;

            // First single-pass block: a null object sets the stop flag through cls_stop.p_f_err,
            // with the counter funktionsstelle passed as text. A flag already true from an earlier
            // call also sets while_control to 0. The next two blocks are then skipped, and the
            // method returns an empty string.
            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                funktionsstelle++;
                if (l_objekt == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, funktionsstelle.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            /// <summary>
            /// der Text wird unter zahl_text abgespeichert; es werden alle nicht für eine Konvertierung 
            /// notwendigen Zeichen entfernt
            /// </summary>
            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                ///mit Regex.Replace werden alle Zeichen außer 0–9, ".", "," und "-" gelöscht
                zahl_text = null;
                // An empty text from Convert.ToString ends the block with format_ok false; the
                // last block still returns zahl_text as it is.
                zahl_text = System.Convert.ToString(l_objekt);
                if (string.IsNullOrEmpty(zahl_text))
                {
                    break;
                }
                format_ok = false;
                dezimal_gefunden = false;
                CASE_format_nach_OBJ_DEC_2NK_i_bg = false;
                CASE_format_nach_OBJ_DEC_2NK_j_bg = false;
                CASE_format_nach_OBJ_DEC_2NK_k_bg = false;

                bereinigter_text = string.Empty;
                // The pattern removes every run of other characters: "12,50 €" becomes "12,50" and
                // "EUR -1.000" becomes "-1.000". Spaces vanish too, so "1 2" joins to "12".
                bereinigter_text = System.Text.RegularExpressions.Regex.Replace(zahl_text, "[^0-9.,-]+", string.Empty);
                zahl_text = bereinigter_text;

                /// <summary>
                /// Minuszeichen werden entfernt, nur ein Minus am Anfang bleibt erhalten
                /// </summary>
                if (zahl_text.Contains("-"))
                {
                    // Each pass removes the last minus sign unless it stands at index 0: "-12-3"
                    // becomes "-123" and "5-" becomes "5". A minus at the start ends the loop and
                    // is kept.
                    while (zahl_text.Contains("-"))
                    {
                        index_ausfiltering = 0;
                        index_ausfiltering = zahl_text.LastIndexOf('-');
                        if (index_ausfiltering != 0)
                        {
                            abgegrenzter_string_1 = string.Empty;
                            abgegrenzter_string_1 = zahl_text.Substring(0, index_ausfiltering);
                            index_ausfiltering += 1;
                            abgegrenzter_string_2 = string.Empty;
                            abgegrenzter_string_2 = zahl_text.Substring(index_ausfiltering);
                            zahl_text = string.Empty;
                            zahl_text = abgegrenzter_string_1 + abgegrenzter_string_2;
                        }
                        else
                        {
                            break;
                        }
                    }
                }

                /// <summary>
                /// Wenn der String weder ein Komma noch einen Punkt enthält ist die Konvertierung abgeschlossen
                /// </summary>
                if (zahl_text.Contains(",") == false)
                {
                    // Text with neither separator, such as "-123", needs no more work. The
                    // following check tests the same condition in the other order.
                    if (zahl_text.Contains(".") == false)
                    {
                        format_ok = true;
                        break;
                    }
                }

                if (zahl_text.Contains(".") == false)
                {
                    if (zahl_text.Contains(",") == false)
                    {
                        format_ok = true;
                        break;
                    }
                }
                dezimal_vorhanden = null;
                ausfiltering_zeichen = '\0';

                ///wenn der String Komma aber keinen Punkt enthält
                if (zahl_text.Contains(","))
                {
                    if (zahl_text.Contains(".") == false)
                    {
                        // Exactly one kind of separator is present. It is stored as a char for
                        // Split and as a string for Replace. When both kinds occur, neither branch
                        // sets dezimal_gefunden, and the text goes to the mixed case further down.
                        ausfiltering_zeichen = ',';
                        dezimal_vorhanden = ",";
                        dezimal_gefunden = true;
                    }
                }

                ///wenn der String Punkt aber kein Komma enthält
                if (zahl_text.Contains("."))
                {
                    if (zahl_text.Contains(",") == false)
                    {
                        ausfiltering_zeichen = '.';
                        dezimal_vorhanden = ".";
                        dezimal_gefunden = true;
                    }
                }

                /// <summary>
                /// enthält der String entweder einen Punkt oder ein Komma wird er nun 
                /// mit Split aufgesplittet
                /// </summary>
                if (dezimal_gefunden == true)
                {
                    strings = null;
                    strings = zahl_text.Split(new char[] { ausfiltering_zeichen });
                    // The separator is known to occur, so the split always yields at least two
                    // parts here.
                    if (strings.Length > 1)
                    {
                        if (strings.Length > 2)
                        {
                            /// <summary>
                            /// mehr als ein Trennzeichen: Tausendertrennzeichen
                            /// z.B. 1.000.000
                            /// </summary>
                            CASE_format_nach_OBJ_DEC_2NK_k_bg = true;

                            // Three or more parts mean the separator repeats, which fits only
                            // group separators: "1.000.000" and "1,000,000" both become "1000000".
                            // Replace removes every occurrence at once, so the loop ends after one
                            // pass.
                            while (zahl_text.Contains(dezimal_vorhanden))
                            {
                                zahl_text = zahl_text.Replace(dezimal_vorhanden, string.Empty);
                            }

                            format_ok = true;
                            break;
                        }

                        ///drei Ziffern nach dem Trennzeichen, z.B. 1.000 
                        if (strings[(strings.Length - 1)].Length == 3)
                        {
                            // One separator followed by exactly three digits can be either
                            // decimals or a thousands group. TrimStart removes leading zeros, so
                            // if the first remaining character is the separator, the integer part
                            // was only zeros. "0.500" then becomes "0,5" and "00,500" becomes
                            // "00,5". A leading minus prevents this match.
                            bereinigter_text = string.Empty;
                            bereinigter_text = zahl_text.TrimStart(new char[] { '0' });
                            zahl_string = string.Empty;
                            zahl_string = bereinigter_text.Substring(0, 1);

                            ///wenn die Ziffern vor dem Punkt Nullen sind
                            if (zahl_string == ".")
                            {
                                CASE_format_nach_OBJ_DEC_2NK_i_bg = true;

                                zahl_text = zahl_text.Replace(".", ",");
                                zahl_text = zahl_text.TrimEnd(new char[] { '0' });
                                format_ok = true;
                                break;
                            }

                            ///wenn die Ziffern vor dem Komma Nullen sind
                            if (zahl_string == ",")
                            {
                                CASE_format_nach_OBJ_DEC_2NK_i_bg = true;

                                zahl_text = zahl_text.TrimEnd(new char[] { '0' });
                                format_ok = true;
                                break;
                            }

                            // Both branches above set the i flag and then break, so the flag is
                            // still false here and this block always runs.
                            if (CASE_format_nach_OBJ_DEC_2NK_i_bg == false)
                            {
                                // More than three characters before the separator cannot be one
                                // thousands group, so the separator is read as decimal: "1234.500"
                                // becomes "1234,5".
                                if (strings[0].Length > 3)
                                {
                                    /// <summary>
                                    /// mehr als 3 Ziffern vor dem Trennzeichen: xxxx.xxx
                                    /// </summary>
                                    CASE_format_nach_OBJ_DEC_2NK_i_bg = true;

                                    zahl_text = zahl_text.Replace(".", ",");
                                    zahl_text = zahl_text.TrimEnd(new char[] { '0' });
                                    format_ok = true;
                                    break;
                                }
                                else
                                {
                                    // With one to three characters before the separator, it is
                                    // also read as decimal: "12,345" stays as it is, and "1.000"
                                    // becomes "1,000". No trailing zeros are trimmed on this path.
                                    if (ausfiltering_zeichen == ',')
                                    {
                                        ///das Komma steht schon als Dezimalzeichen
                                        CASE_format_nach_OBJ_DEC_2NK_i_bg = true;
                                        format_ok = true;
                                        break;
                                    }

                                    if (ausfiltering_zeichen == '.')
                                    {
                                        CASE_format_nach_OBJ_DEC_2NK_i_bg = true;
                                        zahl_text = zahl_text.Replace(".", ",");
                                        format_ok = true;
                                        break;
                                    }

                                    format_ok = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            ///String nach dem Split enthält keine 3 Ziffern
                            ///z.B. 1,00 Euro bzw 1.00 Euro
                            if (zahl_text.Substring(0, 1) == "0")
                            {
                                // Whether or not the text starts with "0", a single point becomes
                                // a comma and a single comma stays. Both branches give the same
                                // text, so "0.25" becomes "0,25" and "12.5" becomes "12,5".
                                if (ausfiltering_zeichen == '.')
                                {
                                    /// <summary>
                                    /// z.B. 0.xx: der Punkt wird in ein Komma umgewandelt
                                    /// </summary>
                                    CASE_format_nach_OBJ_DEC_2NK_j_bg = true;
                                    zahl_text = zahl_text.Replace(".", ",");
                                }
                            }
                            else 
                            {
                                if (ausfiltering_zeichen == '.')
                                {
                                    ///mindestens eine Ziffer vor dem Punkt: der Punkt wird in ein Komma umgewandelt
                                    CASE_format_nach_OBJ_DEC_2NK_j_bg = false;
                                    CASE_format_nach_OBJ_DEC_2NK_k_bg = false;
                                    zahl_text = zahl_text.Replace(".", ",");
                                }
                                else if (ausfiltering_zeichen == ',')
                                {
                                    ///das Komma bleibt Dezimalzeichen, z.B. 10,20 Euro
                                    CASE_format_nach_OBJ_DEC_2NK_i_bg = false;
                                }
                            }

                            ///überzählige Nullen entfernen
                            zahl_text = zahl_text.TrimEnd(new char[] { '0' });
                            // The trim comes after the separator is fixed: "12.50" gives "12,5",
                            // and "10,00" gives "10," with the comma left at the end.
                            format_ok = true;
                            break;
                        }
                    }
                }
                /// <summary>
                /// String enthält Punkt und Komma
                /// </summary>
                if (zahl_text.Contains(","))
                {
                    if (zahl_text.Contains("."))
                    {
                        // Every single-separator text breaks out above, so this point is reached
                        // only when both a point and a comma remain.
                        CASE_format_nach_OBJ_DEC_2NK_k_bg = true;
                    }
                }

                if (CASE_format_nach_OBJ_DEC_2NK_k_bg == true)
                {
                    index_ausfiltering = 0;
                    index_ausfiltering = zahl_text.LastIndexOf(".");

                    index_kleinste = 0;
                    index_kleinste = zahl_text.LastIndexOf(",");

                    // Whichever separator comes last is taken as the decimal one. The j flag set
                    // when the point is last is not read again.
                    if (index_ausfiltering > index_kleinste)
                    {
                        CASE_format_nach_OBJ_DEC_2NK_j_bg = true;
                    }
                    if (index_kleinste > index_ausfiltering)
                    {
                        ///deutsches Format: Tausenderpunkte entfernen
                        CASE_format_nach_OBJ_DEC_2NK_i_bg = true;
                        // Comma last: "1.234,50" loses its points and trailing zeros and becomes
                        // "1234,5".
                        while (zahl_text.Contains("."))
                        {
                            zahl_text = zahl_text.Replace(".", "");
                        }
                        zahl_text = zahl_text.TrimEnd(new char[] { '0' });
                        format_ok = true;
                        break;
                    }

                    ///US Format: Tausenderkommata entfernen, Punkt wird Komma
                    CASE_format_nach_OBJ_DEC_2NK_j_bg = true;
                    // Point last: "1,234.50" loses its commas, the point becomes a comma, and
                    // trimming gives "1234,5".
                    while (zahl_text.Contains(","))
                    {
                        zahl_text = zahl_text.Replace(",", "");
                    }
                    zahl_text = zahl_text.Replace(".", ",");
                    zahl_text = zahl_text.TrimEnd(new char[] { '0' });
                    format_ok = true;
                    break;
                }
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            ///---------------------------------------------------------------------------
            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                // format_ok does not change the result: both paths return zahl_text, so text that
                // matched no case is returned as cleaned so far. If the stop flag is set,
                // l_rueckgabe stays empty.
                if (format_ok == true)
                {
                    l_rueckgabe = zahl_text;
                    break;
                }

                /// <summary>
                /// auch ohne abgeschlossene Formatierung wird der bereinigte Text zurück gegeben
                /// </summary>
                l_rueckgabe = zahl_text;
            }

            /// <summary>
            /// Rücksetzung
            /// </summary>
            strings = null;

            return l_rueckgabe;
        }
        #endregion Funktionsfremde Prozeduren

        #region Konvertierung von Datentypen

        /// <summary>
        /// Konvertierung eines Datums in einen String
        /// DateTime zu String
        /// </summary>
        /// <param name="l_datum">zu konvertierendes Datum</param>
        /// <returns>Ergebnis-String: Datum in String umgewandelt</returns>
        private static string alt_pr_f_datetime_in_string(DateTime? l_datum)
        {
            // alt_pr_f_datetime_in_string turns a nullable date into text by a round trip:
            // Convert.ToString, then DateTime.TryParse in the current culture, then the first ten
            // characters of the parsed value's text.
            DateTime datum;
            datum = default(DateTime);
            string text = null;
            bool parse_ok = false;
            string ergebnis = null;
            int funktionsstelle = 0;
            int while_control = 1;

            /// <summary>
            /// Prozedurstart;
            /// Variablen auf "" setzen
            /// </summary>
            cls_startwerte.p_v_default();

            ergebnis = string.Empty;
            ///prüfung auf ungültige Datumswerte
            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                // A null date, or a stop flag already set, skips the conversion block, and the
                // method returns "".
                funktionsstelle++;
                if (l_datum == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, funktionsstelle.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            /// <summary>
            /// Versuch der Konvertierung:
            /// DateTime  --->  String
            /// </summary>
            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                text = string.Empty;
                // Convert.ToString of the boxed value and TryParse both use the current culture.
                // The first ten characters are the date part only for cultures that write the date
                // in ten characters, as in the pattern dd.MM.yyyy.
                text = System.Convert.ToString(l_datum);
                datum = default(DateTime);
                parse_ok = false;
                parse_ok = System.DateTime.TryParse(text, out datum);

                if (parse_ok == true)
                {
                    /// <summary>
                    /// nur den Datumsteil (die ersten 10 Zeichen) zurück geben
                    /// </summary>
                    ergebnis = System.Convert.ToString(datum).Substring(0, 10);
                    break;
                }
                else
                {
                    // If parsing fails, a message method is called; because the loop runs once,
                    // the method then returns "".
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                }
            }

            return ergebnis;
        }

        /// <summary>
        /// bereinigt das als Text übergebene Datum von Bindestrichen
        /// </summary>
        /// <param name="l_datum_text">das als Text übergebene Datum</param>
        /// <returns>das korrigierte Datum</returns>
        internal static string p_f_datum_text_korrektur(string l_datum_text)
        {
            // p_f_datum_text_korrektur removes hyphens, so "yyyy-MM-dd" text becomes "yyyyMMdd",
            // which the exact pattern in p_f_text_in_datetime reads first. It returns null for
            // empty input and for the default date's text, so callers can tell these cases apart
            // from real text.
            string ergebnis = null;

            /// <summary>
            /// Prozedurstart: Variablen auf "" setzen
            /// </summary>
            cls_startwerte.p_v_default();

            /// <summary>
            /// Prüfung: Leerer Wert übergeben
            /// </summary>
            if (string.IsNullOrEmpty(l_datum_text))
            {
                ///Signal-Wert zurück geben
                return null;
            }

            if (l_datum_text.Contains("-"))
            {
                l_datum_text = l_datum_text.Replace("-", string.Empty);
            }
            ergebnis = string.Empty;
            ergebnis = l_datum_text;

            ///entspricht der Text dem Standarddatum, wird null zurück gegeben
            if (ergebnis == System.Convert.ToString(new DateTime().ToShortDateString()))
            {
                // The comparison is made after hyphens are removed, so it matches only when the
                // culture's short date of default(DateTime) contains no hyphen.
                return null;
            }

            return ergebnis;
        }

        /// <summary>
        /// Konvertierung eines Strings in eine DateTime-Struktur
        /// </summary>
        /// <param name="l_text">zu übergebendes Datum als String</param>
        /// <returns>Ergebnis-Wert: String in DateTime umgewandelt</returns>
        internal static DateTime p_f_text_in_datetime(string l_text)
        {
            // p_f_text_in_datetime tries three parsers in turn: exact "yyyyMMdd" in de-DE,
            // Convert.ToDateTime in de-DE, then TryParse in en-US. It returns default(DateTime)
            // for empty text, the text "00010101", an active stop flag or total failure. A real
            // default date looks the same to callers.
            DateTime datum;
            datum = default(DateTime);
            bool parse_ok = false;
            int try_variable = 0;
            int while_control = 1;

            /// <summary>
            /// Prozedurstart: Variablen auf "" setzen
            /// </summary>
            cls_startwerte.p_v_default();

            /// <summary>
            /// Prüfungen:
            /// l_text ==  "" oder l_text == "00010101" --> Standarddatum zurück geben
            /// </summary>
            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                // This block has no break and runs once; each check either returns or falls
                // through to the stop test.
                if (string.IsNullOrEmpty(l_text))
                {
                    datum = default(DateTime);
                    return datum;
                }
                else
                {
                    if (l_text == "00010101")
                    {
                        datum = default(DateTime);
                        return datum;
                    }
                }
            }

            // A stop flag left set by an earlier call skips all parsing, and the method returns
            // default(DateTime) without a message.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                /// <summary>
                /// Ausfiltern möglicher "-"
                /// </summary>
                if (l_text.Contains("-"))
                {
                    // Hyphens are removed before every attempt, so "yyyy-MM-dd" text fits the
                    // exact pattern, but the later parsers also receive the text without hyphens.
                    l_text = l_text.Replace("-", string.Empty);
                }

                try
                {
                    try_variable++;
                    parse_ok = false;
                    // try_variable counts attempts 1 to 3 and is passed to cls_try.p_f_err as
                    // text, so an error records which parser failed. TryParseExact reports a
                    // mismatch through its return value.
                    parse_ok = DateTime.TryParseExact(l_text, "yyyyMMdd", new CultureInfo("de-DE"), DateTimeStyles.None, out datum);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
                }

                if (parse_ok == true)
                {
                    return datum;
                }

                /// <summary>
                /// Versuch einer Konvertierung des Texts nach deutschem Format
                /// </summary>
                if (parse_ok == false)
                {
                    try
                    {
                        try_variable++;
                        parse_ok = false;

                        // Convert.ToDateTime throws FormatException on unreadable text. The catch
                        // stores the result of cls_try.p_f_err in the stop flag, and execution
                        // goes on to the en-US attempt. A later success still returns a date,
                        // while the flag keeps whatever p_f_err returned.
                        datum = System.Convert.ToDateTime(l_text, new CultureInfo("de-DE"));
                        parse_ok = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
                    }
                }

                if (parse_ok == true)
                {
                    return datum;
                }

                /// <summary>
                /// Versuch der Konvertierung nach US Format
                /// </summary>
                if (parse_ok == false)
                {
                    try
                    {
                        try_variable++;
                        parse_ok = false;
                        // The en-US attempt reads numeric dates month first and is tried only
                        // after both German attempts fail.
                        parse_ok = System.DateTime.TryParse(l_text, new CultureInfo("en-US"), DateTimeStyles.None, out datum);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
                    }
                }

                if (parse_ok == true)
                {
                    return datum;
                }

                // The message is shown only after all three attempts fail; the method then returns
                // default(DateTime).
                cls_meldungen.p_v_xml_einlesen_und_analysieren("Beim Konvertieren sind Fehler aufgetreten.");
            }

            datum = default(DateTime);
            return datum ;
        }

        /// <summary>
        /// Konvertierung eines Objekts in einen decimal-Wert; je nach Trennzeichen nach US- oder deutschem Format
        /// </summary>
        /// <param name="l_objekt">Objekt zur Konvertierung</param>
        /// <param name="l_anz_dezimalstellen">Anzahl der Dezimalstellen</param>
        /// <returns>ergebnis-decimal </returns>
        internal static decimal p_f_convert_to_decimal_v1(object l_objekt, int l_anz_dezimalstellen = -1)
        {
            // p_f_convert_to_decimal_v1 chooses the parse culture by the separators present. It
            // returns 0 for a null object, empty text, "-", text with a double quote, a failed
            // parse or an active stop flag, so 0 is both a valid result and the error value.
            string text = null;
            string ergebnis_string = null;
            decimal ergebnis = default(decimal);
            decimal rundung = default(decimal);
            bool parse_ok = false;
            decimal returnwert;
            returnwert = default(decimal);
            int while_control = 1;

            int index_komma_punkt = 0;

            cls_startwerte.p_v_default();

            returnwert = 0;

            /// <summary>
            /// ist bereits ein Abbruch gesetzt, dann die Prozedur sofort beenden
            /// </summary>
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                if (l_objekt == null)
                {
                    break;
                }

                text = string.Empty;
                text = System.Convert.ToString(l_objekt);

                if (string.IsNullOrEmpty(text))
                {
                    break;
                }
                // A lone "-" is treated as empty: it is neither parsed nor logged.
                if (text == "-")
                {
                    break;
                }
                if (text.Contains("\""))
                {
                    break;
                }

                ergebnis = default(decimal);
                parse_ok = false;

                /// <summary>
                /// text enthält weder Komma noch Punkt
                /// z.B. 100
                /// z.B 3
                /// </summary>
                if(text.Contains(".")==false && text.Contains(",") ==false)
                {
                    // The allowed NumberStyles include neither white space nor currency symbols,
                    // so " 12" or "12 €" fails and is logged; "-100" parses as -100.
                    parse_ok = decimal.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out ergebnis);
                }
                else 
                {
                    /// <summary>
                    /// enthält NUR einen Punkt: US Zahlenformat
                    /// </summary>
                    if (text.Contains(".") && text.Contains(",")==false )
                    {
                        // With only a point, en-US reads the point as decimal separator, so
                        // "1.234" becomes 1.234, not 1234.
                        parse_ok = decimal.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out ergebnis);
                    }
                    /// <summary>
                    /// text enthält nur ein Komma: deutsches Zahlenformat
                    /// </summary>
                    else if(text.Contains(",") && text.Contains(".")== false )
                    {
                        // With only a comma, de-DE reads it as decimal separator: "12,5" becomes
                        // 12.5.
                        parse_ok = decimal.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint |System.Globalization.NumberStyles.AllowThousands, new CultureInfo("de-DE"), out ergebnis);
                    }
                    /// <summary>
                    /// enthält Punkt UND Komma: deutsches Zahlenformat
                    /// </summary>
                    else if(text.Contains(",") && text.Contains("."))
                    {
                        // With both separators, de-DE reads points as group and comma as decimal
                        // separator: "1.234,56" becomes 1234.56.
                        parse_ok = decimal.TryParse(text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands, new CultureInfo("de-DE"), out ergebnis);
                    }
                }

                if (parse_ok == false)
                {
                    // A failure is logged with the method name as prefix, and the block ends with
                    // returnwert still 0. The stop flag is not changed here.
                    cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_convert_to_decimal_v1) + @"Beim Konvertieren in den Typ ""decimal"" ist ein Fehler aufgetreten.", true);
                    break;
                }
                // Any value below 1, including the default -1 and 0, returns the parsed value
                // unrounded; 0 does not mean rounding to whole numbers.
                if (l_anz_dezimalstellen < 1)
                {
                    returnwert = ergebnis;
                }
                else
                {
                    rundung = default(decimal);
                    // rundung is the distance to the nearest whole number, and its text length
                    // minus two (for "0," or "0.") counts its decimal places. Example: 12.456
                    // gives 0.456, a text of length 5, so 3 places. A value of .5 gives a distance
                    // of 0.5 either way, so the count is the same. A whole number gives "0" and
                    // the count -1.
                    rundung = Math.Abs(ergebnis - Math.Round(ergebnis, 0));

                    /// <summary>
                    /// Anzahl der Nachkommastellen ermitteln: Länge von "0,xx" abzüglich "0,"
                    /// </summary>
                    ergebnis_string = string.Empty;
                    ergebnis_string = System.Convert.ToString(rundung);
                    index_komma_punkt = 0;
                    index_komma_punkt = ergebnis_string.Length - 2 ;

                    // Only values with more places than requested are scaled by
                    // cls_statics.p_dec_konstante and rounded away from zero. Values with the same
                    // or fewer places are returned unchanged, without padding.
                    if (index_komma_punkt > l_anz_dezimalstellen)
                    {
                        ergebnis *= cls_statics.p_dec_konstante;

                        returnwert = Math.Round(ergebnis, l_anz_dezimalstellen, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        returnwert = ergebnis;
                    }
                }
            }

            /// <summary>
            /// wenn alles fehlerfrei durchgelaufen ist wird die decimal Zahl zurück gegeben;
            /// im Fehlerfalle wird 0 zurück gegeben.
            /// </summary>
            return returnwert;

        }

        /// <summary>
        /// Konvertierung des als Objekt übergebenen Textes in ein decimal-Datentyp
        /// </summary>
        /// <param name="l_objekt">Textformatiertes Objekt - 100.000,00 €</param>
        /// <returns>Decimal-Wert (100000,00)</returns>
        private static decimal pr_f_convert_to_decimal_v3(Object l_objekt)
        {
            // pr_f_convert_to_decimal_v3 cleans the text much like
            // alt_pr_f_convert_to_string_nur_zahlen_v4, writes a comma as decimal separator and
            // then parses it. Unlike that method, it keeps every minus sign and has no branch for
            // text where a point follows the last comma.
            string[] strings = null;
            string l_text = null;
            string l_text_2 = null;
            string je_text = null;
            string zahl_string = null;
            string dezimalzeichen_Text = null;
            char dezimalzeichen_Wert = default(char);
            double je_double = 0;
            decimal l_dec;
            l_dec = default(decimal);
            int index_wert_1 = 0;
            int index_wert_2 = 0;

            bool CASE_format_nach_OBJ_DEC_2NK_i_bg = false;
            bool CASE_format_nach_OBJ_DEC_2NK_j_bg = false;
            bool CASE_format_nach_OBJ_DEC_2NK_k_bg = false;
            decimal l_ergebnis_dec;
            l_ergebnis_dec = default(decimal);
            bool parse_ok = false;

            int stop_variable = 0;
            int while_control = 1;

            /// <summary>
            /// Prozedurstart: setzt bei Bedarf alle Variablen leer
            /// </summary>
            cls_startwerte.p_v_default();

            l_ergebnis_dec = default(decimal);

            // A null object sets the stop flag through cls_stop.p_f_err. With the flag set, the
            // next two blocks are skipped, and the method returns 0.
            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                stop_variable++;
                if (l_objekt == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, stop_variable.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            /// <summary>
            /// Prüfung:
            /// der Text wird unter l_text abgespeichert; es werden alle nicht für eine Konvertierung 
            /// notwendigen Zeichen entfernt
            /// </summary>
            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                CASE_format_nach_OBJ_DEC_2NK_i_bg = false;
                CASE_format_nach_OBJ_DEC_2NK_j_bg = false;
                CASE_format_nach_OBJ_DEC_2NK_k_bg = false;

                l_text = null;
                l_text = System.Convert.ToString(l_objekt);

                if (string.IsNullOrEmpty(l_text))
                {
                    parse_ok = false;
                    break;
                }

                /// <summary>
                /// mit Regex.Replace werden alle Zeichen außer 0–9, Komma, Punkt und Minus gelöscht
                /// </summary>
                l_text_2 = string.Empty;
                // This pattern removes characters one at a time instead of in runs, which gives
                // the same text: "100.000,00 €" becomes "100.000,00".
                l_text_2 = System.Text.RegularExpressions.Regex.Replace(l_text, "[^0-9.,-]", string.Empty);
                l_text = l_text_2;

                /// <summary>
                /// kein Komma und kein Punkt vorhanden: keine Konvertierung
                /// </summary>
                if (l_text.Contains(",") == false)
                {
                    if (l_text.Contains(".") == false)
                    {
                        // Text with no separator is marked parseable as it is: "1000 €" becomes
                        // "1000".
                        CASE_format_nach_OBJ_DEC_2NK_i_bg = true;
                        parse_ok = true;
                        break;
                    }
                }

                if (l_text.Contains(".") == false)
                {
                    if (l_text.Contains(",") == false)
                    {
                        CASE_format_nach_OBJ_DEC_2NK_i_bg = true;
                        break;
                    }
                }

                dezimalzeichen_Text = null;
                dezimalzeichen_Wert = '\0';

                /// <summary>
                ///  nur ein Komma oder nur ein Punkt im String enthalten
                /// </summary>
                if (l_text.Contains(","))
                {
                    if (l_text.Contains(".") == false)
                    {
                        // The j flag marks that exactly one kind of separator is present; with
                        // both kinds it stays false, and the text goes to the mixed case below.
                        dezimalzeichen_Wert = ','; dezimalzeichen_Text = ",";
                        CASE_format_nach_OBJ_DEC_2NK_j_bg = true;
                    }
                }

                if (l_text.Contains("."))
                {
                    if (l_text.Contains(",") == false)
                    {
                        dezimalzeichen_Wert = '.'; dezimalzeichen_Text = ".";
                        CASE_format_nach_OBJ_DEC_2NK_j_bg = true;
                    }
                }

                /// <summary>
                /// Da nur noch Komma oder Punkt im String enthalten sind folgt ein Split 
                /// und die verschiedenen Formatierungsarten
                /// </summary>
                if (CASE_format_nach_OBJ_DEC_2NK_j_bg == true)
                {
                    strings = null;
                    strings = l_text.Split(new char[] { dezimalzeichen_Wert });
                    if (strings.Length > 1)
                    {
                        if (strings.Length > 2)
                        {
                            ///Text enthält mehr als ein Trennzeichen: Tausendertrennzeichen ausfiltern
                            while (l_text.Contains(dezimalzeichen_Text))
                            {
                                // A repeated separator can only group digits, so all of them are
                                // removed: "1.000.000" becomes "1000000".
                                l_text = l_text.Replace(dezimalzeichen_Text, string.Empty);
                            }
                            parse_ok = true;
                            break;
                        }

                        ///drei Ziffern nach dem Trennzeichen, z.B. x.000
                        if (strings[(strings.Length - 1)].Length == 3)
                        {
                            // Same three-digit rule as the string version: "0.500" becomes "0,5",
                            // "1234.500" becomes "1234,5", and "1.000" becomes "1,000", which is
                            // then read as one with decimals.
                            je_text = string.Empty;
                            je_text = l_text.TrimStart(new char[] { '0' });
                            zahl_string = string.Empty;
                            zahl_string = je_text.Substring(0, 1);

                            if (zahl_string == ".")
                            {
                                /// <summary>
                                /// der Punkt wird in ein Komma umgewandelt
                                /// </summary>
                                l_text = l_text.Replace(".", ",");
                                l_text = l_text.TrimEnd(new char[] { '0' });
                                parse_ok = true;
                                break;
                            }

                            if (zahl_string == ",")
                            {
                                l_text = l_text.TrimEnd(new char[] { '0' });
                                parse_ok = true;
                                break;
                            }

                            if (CASE_format_nach_OBJ_DEC_2NK_i_bg == false)
                            {
                                if (strings[0].Length > 3)
                                {
                                    /// <summary>
                                    /// mehr als 3 Ziffern vor dem Trennzeichen:
                                    /// der Punkt wird in ein Komma umgewandelt
                                    /// </summary>
                                    l_text = l_text.Replace(".", ",");
                                    l_text = l_text.TrimEnd(new char[] { '0' });
                                    parse_ok = true;
                                    break;
                                }
                                else
                                {
                                    if (dezimalzeichen_Wert == ',')
                                    {
                                        parse_ok = true;
                                        break;
                                    }

                                    if (dezimalzeichen_Wert == '.')
                                    {
                                        l_text = l_text.Replace(".", ",");
                                        parse_ok = true;
                                        break;
                                    }

                                    parse_ok = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            ///keine drei Ziffern nach dem Trennzeichen: Dezimalzeichen
                            if (dezimalzeichen_Wert == '.')
                            {
                                // Other digit counts after a single separator mean decimals:
                                // "12.50" becomes "12,5".
                                l_text = l_text.Replace(".", ",");
                            }
                            l_text = l_text.TrimEnd(new char[] { '0' });
                            parse_ok = true;
                            break;
                        }
                    }
                }

                /// <summary>
                /// String enthält Punkt und Komma
                /// </summary>
                if (l_text.Contains(","))
                {
                    if (l_text.Contains("."))
                    {
                        CASE_format_nach_OBJ_DEC_2NK_k_bg = true;
                    }
                }

                /// <summary>
                /// Entfernung der Tausenderpunkte, wenn das Komma hinter dem letzten Punkt steht
                /// </summary>
                if (CASE_format_nach_OBJ_DEC_2NK_k_bg == true)
                {
                    index_wert_1 = 0;
                    index_wert_1 = l_text.LastIndexOf(".");

                    index_wert_2 = 0;
                    index_wert_2 = l_text.LastIndexOf(",");

                    // Comma after the last point: points are removed, so "100.000,00" becomes
                    // "100000,", which parses as 100000. When a point follows the last comma, as
                    // in "1,234.50", no case sets parse_ok, and the method returns 0.
                    if (index_wert_2 > index_wert_1)
                    {
                        while (l_text.Contains("."))
                        {
                            l_text = l_text.Replace(".", "");
                        }
                        l_text = l_text.TrimEnd(new char[] { '0' });
                        parse_ok = true;
                        break;
                    }
                }
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                if (parse_ok == false)
                {
                    break;
                }

                je_double = 0;
                // Both parses use the current culture, so the comma written above counts as
                // decimal separator only in a comma culture. Parse throws FormatException on text
                // it cannot read, such as "1-2", and this method has no catch around it.
                je_double = double.Parse(l_text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);

                l_dec = default(decimal);
                l_dec = decimal.Parse(l_text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands);
                l_ergebnis_dec = l_dec;
            }

            /// <summary>
            /// Rücksetzung
            /// </summary>
            strings = null;

            return l_ergebnis_dec;
        }

        /// <summary>
        /// Konvertierung eines Objekts in einen double-Wert
        /// </summary>
        /// <param name="l_objekt">zu konvertierendes Objekt</param>
        /// <returns>Double-Ergebnis</returns>
        internal static double p_f_convert_to_double(object l_objekt)
        {
            string l_text = null;
            double ergebnis = 0;
            int try_variable = 0;
            int stop_variable = 0;

            cls_startwerte.p_v_default();

            l_text = string.Empty;
            l_text = pr_f_zahlentext_korrigieren(l_objekt);
            stop_variable++;
            if (string.IsNullOrEmpty(l_text))
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, stop_variable.ToString());
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                return ergebnis;
            }

            /// <summary>
            /// Versuch der Konvertierung in den im Methodenkopf beschriebenen Datentyp
            /// </summary>
            try
            {
                try_variable++;
                // A conversion failure stores the result of cls_try.p_f_err in the stop flag and
                // returns 0.
                ergebnis = System.Convert.ToDouble(l_text);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }

            return ergebnis;
        }

        /// <summary>
        /// Konvertierung 100-stel-inch in pt
        /// </summary>
        /// <param name="l_100stel_inch">Zu konvertierendes 100stel-inch</param>
        /// <returns>Ergebniswert: --> pt</returns>
        internal static double p_f_convert_100stel_inch_to_pt(double l_100stel_inch)
        {
            double ergebnis = 0;
            int try_variable = 0;

            cls_startwerte.p_v_default();

            try
            {
                try_variable++;
                // A point is 1/72 inch, so hundredths of an inch are divided by 100 and multiplied
                // by 72: 250 gives 2.5 inches, which is 180 pt. Double arithmetic does not throw,
                // even for NaN or infinity.
                ergebnis = l_100stel_inch / 100 * 72;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }

            return ergebnis;
        }

        /// <summary>
        /// Konvertierung eines Objekts in einen integer-Wert
        /// </summary>
        /// <param name="l_objekt">zu konvertierendes Objekt</param>
        /// <returns>konvertierter integer wert</returns>
        internal static int p_f_convert_to_int(object l_objekt)
        {
            int ergebnis = 0;
            int try_variable = 0;

            cls_startwerte.p_v_default();

            /// <summary>
            /// ist l_objekt oder der Inhalt von l_objekt == null  -> dann die Prozedur sofort beenden
            /// </summary>
            if (l_objekt == null)
            {
                // Null or empty text returns 0 without touching the stop flag, unlike
                // p_f_convert_to_long and p_f_convert_to_double.
                return 0;
            }
            else
            {
                if (string.IsNullOrEmpty(System.Convert.ToString(l_objekt)))
                {
                    return 0;
                }

                /// <summary>
                /// Versuch der Konvertierung in den im Methodenkopf benannten Datentyp
                /// </summary>
                try
                {
                    try_variable++;
                    // Convert.ToInt32 gets the object itself, not corrected text. A string must be
                    // an integer in the current culture ("12,5" throws), while a double 2.5 rounds
                    // half to even and gives 2. A failure sets the stop flag and returns 0.
                    ergebnis = Convert.ToInt32(l_objekt);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
                }
            }
            return ergebnis;
        }

        /// <summary>
        /// konvertieren von long-werten
        /// </summary>
        /// <param name="l_objekt">zu konvertierendes Objekt zum long-Datentyp</param>
        /// <returns>Konvertiertes Ergebnis als long-Datentypen</returns>
        internal static long p_f_convert_to_long(object l_objekt)
        {
            string l_text = null;
            long ergebnis = 0;
            int try_variable = 0;
            int stop_variable = 0;

            cls_startwerte.p_v_default();

            l_text = string.Empty;
            // After pr_f_zahlentext_korrigieren every point is a comma, and Convert.ToInt64
            // accepts no separator, so "12.0" and "1.000" both fail in the catch below. Empty text
            // sets the stop flag, and the method returns 0.
            l_text = pr_f_zahlentext_korrigieren(l_objekt);
            stop_variable++;
            if (string.IsNullOrEmpty(l_text))
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, stop_variable.ToString());
            }

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                return ergebnis;
            }

            /// <summary>
            /// Versuch der Konvertierung in den im Methodenkopf benannten Datentyp
            /// </summary>
            try
            {
                try_variable++;
                ergebnis = Convert.ToInt64(l_text);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }

            return ergebnis;
        }
        
        /// <summary>
        /// präsentiert das Objekt in einem 0.00 Format
        /// </summary>
        /// <param name="l_objekt">Object zu konvertieren</param>
        /// <param name="l_anz_dezimalstellen">Bestimmung der Anzahl der zu konvertierenden Dezimalstellen</param>
        /// <returns>der String des konvertierten Objekts</returns>
        private static string alt_pr_f_object_to_string_v3(object l_objekt, int l_anz_dezimalstellen)
        {
            // alt_pr_f_object_to_string_v3 gets a decimal through
            // cls_zahlen.p_f_convert_to_decimal_v1, builds the format with pr_f_format_string_v3
            // and applies it. A null object sets the stop flag, and the method returns "".
            string format_string = null;
            string l_string = null;
            decimal dec = default(decimal);
            string zahl_string = null;
            int funktionsstelle = 0;
            int while_control = 1;

            /// <summary>
            /// Prozedurstart: Variablen auf "" setzen
            /// </summary>
            cls_startwerte.p_v_default();

            zahl_string = string.Empty;

            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                funktionsstelle++;
                if (l_objekt == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, funktionsstelle.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                ///DECIMAL/OBJEKT zu STRING mit Tausenderpunkte und Dezimalkomma konvertieren
                dec = default(decimal);
                dec = cls_zahlen.p_f_convert_to_decimal_v1(l_objekt, -1);

                format_string = string.Empty;
                format_string = pr_f_format_string_v3(dec, l_anz_dezimalstellen);

                l_string = string.Empty;
                // string.Format follows the current culture: with de-DE and 2 places, 1234.5
                // becomes "1.234,50".
                l_string = string.Format(format_string, dec);

                zahl_string = l_string;
            }

            return zahl_string;
        }

        /// <summary>
        /// konvertiert decimal in 0.00 Zahlenformat
        /// </summary>
        /// <param name="l_zahl">zu konvertierenden decimal</param>
        /// <param name="l_anz_dezimalstellen">Anzahl der Dezimalstellen</param>
        /// <returns>ergebnis-String</returns>
        private static string alt_pr_f_decimal_to_string_v3(decimal l_zahl, int l_anz_dezimalstellen)
        {
            // Same formatting for a decimal that is already typed. An active stop flag skips it,
            // and the method returns "".
            string format_string = null;
            string l_string = null;
            string ergebnis = null;
            int while_control = 1;

            cls_startwerte.p_v_default();

            ergebnis = string.Empty;

            /// <summary>
            /// ist ein Abbruch gesetzt, dann die Prozedur sofort beenden
            /// </summary>
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                while_control = 0;
            }

            for (int durchlauf = 1; durchlauf == while_control; durchlauf++)
            {
                format_string = string.Empty;
                format_string = pr_f_format_string_v3(l_zahl, l_anz_dezimalstellen);

                l_string = string.Empty;
                l_string = string.Format(format_string, l_zahl);
                ergebnis = l_string;
            }

            return ergebnis;
        }

        /// <summary>
        /// Konvertierung einer double Zahl in einen Währungstext
        /// </summary>
        /// <param name="l_zahl">zu konvertierende Double Zahl</param>
        /// <returns>ergebnis-Text im Zahlenformat 0.00</returns>
        private static string alt_pr_f_double_als_string_zahl_formatierung_waehrung(double l_zahl)
        {
            string ergebnis = null;
            int try_variable = 0;

            cls_startwerte.p_v_default();
            ergebnis = string.Empty;
            try
            {
                try_variable++;
                // The format always shows two places with group separators in the current culture
                // and rounds by format: 1234.567 becomes "1.234,57" in de-DE.
                ergebnis = string.Format("{0:#,##0.00}", l_zahl);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }
            return ergebnis;
        }
        #endregion Konvertierung von Datentypen

        #region Konvertierung von Strings

        /// <summary>
        /// Formatiert den übergebenen Text in ein Währungsformat mit zwei Dezimalstellen
        /// </summary>
        /// <param name="l_text">zu formatierender Text</param>
        /// <returns>formatierter Text|Null offensichtlich fehlerhafter Text</returns>
        internal static string p_f_string_als_zahl_formatierung_waehrung(string l_text)
        {
            // p_f_string_als_zahl_formatierung_waehrung returns null for null or empty text, ""
            // for text with more than one point or unreadable text, and otherwise the value with
            // group separators and two decimal places.
            string[] strings = null;
            double je_zahl = 0;
            int anzahl_punkt_splitt = 0;
            bool parse_ok = false;
            string ergebnis = null;
            int try_variable = 0;

            cls_startwerte.p_v_default();

            ergebnis = string.Empty;

            /// <summary>
            /// Text prüfen
            /// </summary>
            if (string.IsNullOrEmpty(l_text))
            {
                return null;
            }

            /// <summary>
            /// Text am Punkt splitten und Prüfung der SPLITT ANZAHL
            /// Splittanzahl muss 1 bzw 2 sein
            /// </summary>
            strings = l_text.Split(new char[] { '.' });
            anzahl_punkt_splitt = strings.Length;

            /// <summary>
            /// bei mehr als einem Punkt wird ein Leerstring zurück gegeben
            /// </summary>
            if (anzahl_punkt_splitt > 2)
            {
                return ergebnis;
            }

            /// <summary>
            /// ist im Text ein Komma UND ein Punkt vorhanden, wird der Text direkt konvertiert
            /// </summary>
            if (l_text.Contains("."))
            {
                if (l_text.Contains(","))
                {
                    parse_ok = false;
                    // With one point and a comma, the text is parsed unchanged in the current
                    // culture: in de-DE "1.234,5" becomes 1234.5 and then "1.234,50". If this
                    // parse fails, execution goes on below with the point replaced.
                    parse_ok = double.TryParse(l_text, out je_zahl);

                    if (parse_ok == true)
                    {
                        /// <summary>
                        /// Anschließend folgt die Formatierung der Zahl für die Währung
                        /// </summary>
                        try
                        {
                            try_variable++;
                            ergebnis = string.Format("{0:#,##0.00}", je_zahl);
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
                        }
                        return ergebnis;
                    }
                }
            }

            /// <summary>
            /// der Punkt soll i.d R. ein Komma sein --> also ersetzen
            /// anschließend folgt die Konvertierung des Strings in einen Double-Wert
            /// </summary>
            l_text = l_text.Replace(".", ",");

            // A point is treated as a decimal comma: "12.5" becomes "12,5", then 12.5, then
            // "12,50" in de-DE. Text with only a comma is parsed as it is.
            je_zahl = 0;
            parse_ok = false;
            parse_ok = double.TryParse(l_text, out je_zahl);

            if (parse_ok == false)
            {
                return ergebnis;
            }

            /// <summary>
            /// Anschließend folgt die Formatierung der Zahl für die Währung
            /// </summary>
            try
            {
                try_variable++;
                ergebnis = string.Format("{0:#,##0.00}", je_zahl);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }

            strings = null;

            return ergebnis;
        }

        /// <summary>
        /// Formatiert den übergebenen Text in ein Zahlenformat mit der Anzahl der vorhandenen Nachkommastellen
        /// </summary>
        /// <param name="l_text">zu formatierender Text</param>
        /// <returns>formatierter Text|Null offensichtlich fehlerhafter Text</returns>
        internal static string p_f_string_als_zahl_formatierung_n_nachkommastellen(string l_text)
        {
            // p_f_string_als_zahl_formatierung_n_nachkommastellen follows the same checks but
            // parses a decimal and keeps the value's own places, with trailing zeros dropped and
            // at least one place: "12.50" becomes "12,5" and "7" becomes "7,0".
            string[] strings = null;
            decimal je_zahl;
            je_zahl = default(decimal);
            int anzahl_punkt_splitt = 0;
            bool parse_ok = false;
            string ergebnis = null;
            int try_variable = 0;

            cls_startwerte.p_v_default();

            ergebnis = string.Empty;

            /// <summary>
            /// Text prüfen
            /// </summary>
            if (string.IsNullOrEmpty(l_text))
            {
                return null;
            }

            /// <summary>
            /// Text am Punkt splitten und Prüfung der SPLITT ANZAHL
            /// Splittanzahl muss 1 bzw 2 sein
            /// </summary>
            strings = l_text.Split(new char[] { '.' });
            anzahl_punkt_splitt = strings.Length;

            /// <summary>
            /// bei mehr als einem Punkt wird ein Leerstring zurück gegeben
            /// </summary>
            if (anzahl_punkt_splitt > 2)
            {
                return ergebnis;
            }

            if (l_text.Contains("."))
            {
                if (l_text.Contains(","))
                {
                    parse_ok = false;
                    parse_ok = decimal.TryParse(l_text, out je_zahl);

                    if (parse_ok == true)
                    {
                        /// <summary>
                        /// Anschließend folgt die Formatierung der Zahl mit n Nachkommastellen
                        /// </summary>
                        try
                        {
                            try_variable++;
                            // The format string is built from the parsed value itself, so the
                            // number of places follows that value's text in the current culture.
                            ergebnis = string.Format(pr_f_format_string_fuer_dec_zahl_mit_n_nachkommastellen(je_zahl), je_zahl);
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
                        }
                        return ergebnis;
                    }
                }
            }

            /// <summary>
            /// der Punkt soll i.d R. ein Komma sein --> also ersetzen
            /// anschließend folgt die Konvertierung des Strings in einen decimal-Wert
            /// </summary>
            l_text = l_text.Replace(".", ",");

            je_zahl = default(decimal);
            parse_ok = false;
            parse_ok = decimal.TryParse(l_text, out je_zahl);

            if (parse_ok == false)
            {
                return ergebnis;
            }

            /// <summary>
            /// Anschließend folgt die Formatierung der Zahl mit n Nachkommastellen
            /// </summary>
            try
            {
                try_variable++;
                ergebnis = string.Format(pr_f_format_string_fuer_dec_zahl_mit_n_nachkommastellen(je_zahl), je_zahl);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }

            strings = null;

            return ergebnis;
        }

        /// <summary>
        /// übersendet den dezimalwert als STRING
        /// </summary>
        /// <param name="l_dec">zu konvertierender Decimalwert</param>
        /// <returns>formatierter String</returns>
        internal static string p_f_decimal_als_string(decimal l_dec)
        {
            /// <summary>
            /// konvertierung von decimal in string
            /// </summary>
            if (l_dec == decimal.Zero)
            {
                // Zero, including 0.00m, returns "" instead of "0". For zero,
                // p_f_decimal_to_string_v1 returns "0" and p_f_decimal_to_string_v2 returns null.
                return string.Empty;
            }

            return Convert.ToString(l_dec);

        }

        /// <summary>
        /// übergibt eine Zahl im deutschen Tausenderformat und Komma für Dezimalstellen
        /// </summary>
        /// <param name="l_zahl">zu konvertierende decimal Zahl</param>
        /// <returns>ergebnis-STRING im deutschen Zahlenformat</returns>
        internal static string p_f_decimal_als_string_zahl_formatierung_waehrung(decimal? l_zahl)
        {
            string ergebnis = null;

            int try_variable = 0;

            cls_startwerte.p_v_default();

            ergebnis = string.Empty;
            try
            {
                // A null argument formats as an empty string, so a null amount gives "" rather
                // than "0,00".
                try_variable++;
                ///Konvertierung der Währung
                ergebnis = string.Format("{0:#,##0.00}", l_zahl);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }
            return ergebnis;

        }

        /// <summary>
        /// p_f_zahl returns null for null or empty text, and "" for more than one point or a failed
        /// parse. Otherwise it reads a point as a decimal comma and writes the double back in the
        /// current culture: "3.50" becomes 3.5 and then "3,5", so trailing zeros are lost.
        /// </summary>
        internal static string p_f_zahl(string l_text)
        {
            string[] strings = null;
            string ergebnis = null;
            string zahl_string = null;
            int anzahl_punkt_splitt = 0;
            double je_zahl = 0;
            bool parse_ok = false;

            cls_startwerte.p_v_default();

            ergebnis = string.Empty;
            if (string.IsNullOrEmpty(l_text))
            {
                return null;
            }

            strings = l_text.Split(new char[] { '.' });
            anzahl_punkt_splitt = strings.Length;

            if (anzahl_punkt_splitt > 2)
            {
                return ergebnis;
            }

            zahl_string = l_text.Replace(".", ",");

            je_zahl = 0;
            parse_ok = false;
            parse_ok = double.TryParse(zahl_string, out je_zahl);

            /// <summary>
            /// ist eine Konvertierung möglich dann diese übersenden
            /// </summary>
            if (parse_ok == true)
            {
                ergebnis = System.Convert.ToString(je_zahl);
            }

            strings = null;

            return ergebnis;
        }

        /// <summary>
        /// konvertiert einen deutschen Zahlentext in einen Zahlentext mit Punkt als Dezimalzeichen
        /// </summary>
        /// <param name="l_value">zu überprüfender wert, decimal eingelesen in den string</param>
        /// <returns>der korrigierte wert eines decimal-strings </returns>
        internal static string p_f_zahl_text_korrigieren_fuer_bg_variable(string l_value)
        {
            // p_f_zahl_text_korrigieren_fuer_bg_variable turns German number text into text with a
            // decimal point: "1.234,56" becomes "1234.56" and "12,5" becomes "12.5". Text with
            // only points, such as "1.234", is returned unchanged. Null or empty input is returned
            // as given.
            string str_decimal = null;

            if (string.IsNullOrEmpty(l_value))
            {
                return l_value;
            }

            str_decimal = string.Empty;
            str_decimal = l_value;

            if (str_decimal.Contains(","))
            {
                if (str_decimal.Contains("."))
                {
                    ///Tausenderpunkte entfernen
                    while (str_decimal.Contains("."))
                    {
                        str_decimal = str_decimal.Replace(".", string.Empty);
                    }
                    str_decimal = str_decimal.Replace(",", ".");
                }
                else
                {
                    str_decimal = str_decimal.Replace(",", ".");
                }
            }

            return str_decimal;
        }
        
        /// <summary>
        /// Konvertierung von Decimal in String für Berechnungen
        /// </summary>
        /// <param name="l_zahl">decimal</param>
        /// <returns>string</returns>
        internal static string p_f_decimal_to_string_v1(decimal l_zahl)
        {
            string ergebnis = null;

            int try_variable = 0;

            cls_startwerte.p_v_default();

            // Zero returns "0", so the result is always number text. Convert.ToString of a decimal
            // writes no group separators, so the only comma replaced is the decimal one: 1234.5
            // becomes "1234,5" and then "1234.5".
            if (l_zahl == decimal.Zero)
            {
                ///für die weitere Verarbeitung wird 0 zurück gegeben
                ergebnis = "0";
                return ergebnis;
            }

            try
            {
                try_variable++;
                ergebnis = Convert.ToString(l_zahl);
                ergebnis = ergebnis.Replace(",", ".");
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }
            return ergebnis;
        }

        /// <summary>
        /// Konvertierung decimal in string ohne irgendwelche Formatierung
        /// </summary>
        /// <param name="l_zahl">zu konvertierender decimal</param>
        /// <returns>ergebnis-String</returns>
        internal static string p_f_decimal_to_string_v2(decimal l_zahl)
        {
            string format_string = null;
            string ergebnis = null;

            cls_startwerte.p_v_default();
            ergebnis = string.Empty;

            // Zero returns null; other values give current-culture text without group separators.
            if (l_zahl == decimal.Zero)
            {
                ///für die weitere Verarbeitung wird null zurück gegeben
                return null;
            }

            format_string = string.Empty;
            format_string = Convert.ToString(l_zahl);

            ergebnis = format_string;

            return ergebnis;
        }

        #endregion Konvertierung von Strings

        #region Fremdformatierung 

        /// <summary>
        /// Skonto-Ermittlung aus dem Berechnungstext #SKONTO#TAGE=..#PROZENT=..#BASISBETRAG=..#
        /// </summary>
        /// <param name="l_berechnungs_text">Berechnungstext mit den Skonto-Angaben</param>
        /// <param name="l_invoice_issue_date">das Ausstelldatum des jeweiligen Dokuments</param>
        /// <returns>Skonto-Text</returns>
        internal static string p_f_skonto_berechnet(string l_berechnungs_text, string l_invoice_issue_date)
        {
            // p_f_skonto_berechnet reads values from text of the form #KEY=value#; each value runs
            // from after "KEY=" up to the next "#". TAGE and PROZENT are required, and a missing
            // or unreadable one returns "". Example: TAGE=14, PROZENT=2.5 and BASISBETRAG=1000
            // give a due date 14 days after the issue date, 2,5 % and an amount of 975.
            string text = null;
            int index = 0;
            int tage_bis_skonto = 0;
            decimal prozentwert_des_skonto;
            prozentwert_des_skonto = default(decimal);
            decimal basisbetrag;
            basisbetrag = default(decimal);
            bool parse_ok = false;
            string ergebnis = null;
            DateTime datum;

            cls_startwerte.p_v_default();

            ergebnis = string.Empty;

            /// <summary>
            /// prüfung, ob '#SKONTO#' im string l_berechnungs_text enthalten ist
            /// </summary>
            if (l_berechnungs_text.Contains("#SKONTO#") == false)
            {
                return ergebnis;
            }

            if (l_berechnungs_text.Contains("TAGE=") == false)
            {
                return ergebnis;
            }

            index = 0;
            // IndexOf finds the first occurrence anywhere in the text, not only after "#SKONTO#".
            index = l_berechnungs_text.IndexOf("TAGE=");
            index += "TAGE=".Length;
            text = string.Empty;
            text = l_berechnungs_text.Substring(index);

            index = 0;
            index = text.IndexOf("#");

            text = text.Substring(0, index);

            tage_bis_skonto = 0;
            parse_ok = false;
            parse_ok = int.TryParse(text, out tage_bis_skonto);

            if (parse_ok == false)
            {
                return ergebnis;
            }

            if (l_berechnungs_text.Contains("PROZENT=") == false)
            {
                return ergebnis;
            }

            index = 0;
            index = l_berechnungs_text.IndexOf("PROZENT=");
            index += "PROZENT=".Length;
            text = string.Empty;
            text = l_berechnungs_text.Substring(index);

            index = 0;
            index = text.IndexOf("#");
            text = text.Substring(0, index);
            // The point becomes a comma before decimal.TryParse in the current culture, so "2.5"
            // and "2,5" both give 2.5 in de-DE.
            text = text.Replace(".", ",");

            prozentwert_des_skonto = default(decimal);
            parse_ok = false;
            parse_ok = decimal.TryParse(text, out prozentwert_des_skonto);

            if (parse_ok == false)
            {
                return ergebnis;
            }

            // If BASISBETRAG is present but unreadable, the method returns "" even though days and
            // percent were read. Without BASISBETRAG, the text is built without an amount.
            if (l_berechnungs_text.Contains("BASISBETRAG="))
            {
                index = 0;
                index = l_berechnungs_text.IndexOf("BASISBETRAG=");
                index += "BASISBETRAG=".Length;
                text = string.Empty;
                text = l_berechnungs_text.Substring(index);

                index = 0;
                index = text.IndexOf("#");
                text = text.Substring(0, index);
                text = text.Replace(".", ",");

                basisbetrag = default(decimal);
                parse_ok = false;
                parse_ok = decimal.TryParse(text, out basisbetrag);

                if (parse_ok == true)
                {
                    // Convert.ToDateTime reads the issue date in the current culture, and AddDays
                    // counts calendar days.
                    datum = Convert.ToDateTime(l_invoice_issue_date);
                    datum = datum.AddDays(tage_bis_skonto);

                    // The amount is the base reduced by the percentage and rounded to two places,
                    // half to even: 1000 / 100 × (100 − 2,5) = 975. The date is written in the
                    // current culture's short format.
                    ergebnis = string.Format("Zahlung bis {0} abzügl. {1}% Skonto = {2}", datum.ToShortDateString(), prozentwert_des_skonto, Math.Round(((basisbetrag / 100) * (100 - prozentwert_des_skonto)), 2));
                }
            }
            else
            {
                datum = Convert.ToDateTime(l_invoice_issue_date);
                datum = datum.AddDays(tage_bis_skonto);

                ergebnis = string.Format("Zahlung bis {0} abzügl. {1}% Skonto", datum.ToShortDateString(), prozentwert_des_skonto);
            }

            return ergebnis;
        }
      
        /// <summary>
        /// Hilfsfunktion für die Konvertierung von Zahlentexten
        /// 
        /// Korrigiert den Objekttext in das deutsche Zahlenformat:
        /// enthält der Text nur einen Punkt, wird dieser zum Komma
        /// ---> 40353.95 wird zu 40353,95
        /// </summary>
        /// <param name="l_objekt">zu konvertierendes Objekt</param>
        /// <returns>konvertierter Objekttext als Text = string</returns>
        private static string pr_f_zahlentext_korrigieren(object l_objekt)
        {
            string[] strings = null;
            string lokali_text = null;
            string meldung = null;
            string ergebnis = null;
            int stop_variable = 0;

            cls_startwerte.p_v_default();

            ergebnis = string.Empty;

            lokali_text = string.Empty;
            lokali_text = Convert.ToString(l_objekt);


            strings = null;
            if(lokali_text.Contains(".")==true)
            {
                strings = lokali_text.Split(new char[] { '.' });
            }

            /// <summary>
            /// Text enthält Komma
            /// mehr als ein Komma führt zu einer Fehlermeldung und zum Abbruch
            /// </summary>
            if (lokali_text.Contains(","))
            {
                strings = null;
                // More than one comma shows an error box with the text, sets the stop flag and
                // returns "". The stop check also returns "" when the flag was set before this
                // call, but only for text that contains a comma.
                strings = lokali_text.Split(new char[] { ',' });

                /// <summary>
                /// bei strings-Splittung > 2 liegt ein Tippfehler des Anwenders vor
                /// </summary>
                if (strings.Length > 2)
                {
                    cls_meldungen.p_v_erreicht();
                    meldung = string.Empty;
                    meldung += "Fehler bei der Konvertierung: ";
                    meldung += lokali_text;
                    cls_msgbox.p_f_frm_msgbox_error_ok(meldung, true, null, true);
                }
                stop_variable++;
                if (strings.Length > 2)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, stop_variable.ToString());
                }
                /// <summary>
                /// ist ein Abbruch gesetzt, dann die Prozedur sofort beenden
                /// </summary>
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    return ergebnis;
                }
            }

            /// <summary>
            /// Text enthält NUR Punkt: Punkt wird zum Komma
            /// </summary>
            if (lokali_text.Contains(".") && !lokali_text.Contains(","))
            {
                // With only points, every point becomes a comma: "40353.95" becomes "40353,95",
                // and "1.234.567" becomes "1,234,567". Text with both separators is returned
                // unchanged.
                lokali_text = lokali_text.Replace(".", ",");
            }
            return lokali_text;
        }
       
        /// <summary>
        /// erstellt den Formatstring für die Konvertierung von Dec mit angabe der Anzahl der 
        /// gewünschten n-Nachkommastellen
        /// </summary>
        /// <param name="l_zahl_dec">Zahl vom Typ decimal ohne irgendeine Formatierung</param>
        /// <returns>Format_string für decimal</returns>
        private static string pr_f_format_string_fuer_dec_zahl_mit_n_nachkommastellen(decimal l_zahl_dec)
        {
            // pr_f_format_string_fuer_dec_zahl_mit_n_nachkommastellen takes the digits after the
            // first comma in the value's current-culture text, drops trailing zeros and keeps at
            // least one place. 3.125m gives "{0:#,##0.000}", while 12.50m and 7m both give
            // "{0:#,##0.0}". Text without a comma always gives one place.
            string zahl_string = null;
            string l_string = null;
            string l_format = null;
            int index = 0;
            int laenge_string = 0;
            int zaehler = 0;
            string rueckgabeString = null;

            cls_startwerte.p_v_default();

            rueckgabeString = string.Empty;

            zahl_string = string.Empty;
            zahl_string = Convert.ToString(l_zahl_dec);

            index = 0;
            index = zahl_string.IndexOf(",");

            l_string = string.Empty;
            if (index >= 0)
            {
                index += 1;
                l_string = zahl_string.Substring(index);
            }

            l_string = l_string.TrimEnd(new char[] { '0' });

            if (string.IsNullOrEmpty(l_string))
            {
                l_string = "0";
            }

            laenge_string = 0;
            laenge_string = l_string.Length;

            l_format = string.Empty;
            l_format = "{0:#,##0.";

            for (zaehler = 0; zaehler < laenge_string ; zaehler++)
            {
                l_format += "0";
            }

            zaehler = 0;
            l_format += "}";

            rueckgabeString = l_format;
            return rueckgabeString;
        }

        #endregion Fremdformatierung 

        internal static char p_f_convert_to_char(Object l_objekt)
        {
            // Convert.ToChar accepts a one-character string or a numeric code. A longer string
            // throws and is caught, which sets the stop flag and returns '\0'. A null object gives
            // '\0' without an exception.
            char ergebnis = default(char);
            int try_variable = 0;

            cls_startwerte.p_v_default();

            try
            {
                try_variable++;
                ergebnis = System.Convert.ToChar(l_objekt);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, try_variable.ToString());
            }
            return ergebnis;
        }

        /// <summary>
        /// Returns the sender if it is a ContextMenuStrip, or a menu item's Owner if that is one.
        /// Items in a submenu are owned by their dropdown, not by the strip, so they give null, as
        /// do all other senders.
        /// </summary>
        internal static ContextMenuStrip p_f_sender_cms_als_cms(object l_sender)
        {
            ToolStripMenuItem tsmi = null;
            ContextMenuStrip ergebnis = null;

            cls_startwerte.p_v_default();

            if (l_sender == null)
            {
                return ergebnis;
            }

            tsmi = null;

            if (l_sender is ContextMenuStrip)
            {
                ergebnis = l_sender as ContextMenuStrip;
            }
            else if (l_sender is ToolStripMenuItem)
            {
                tsmi = l_sender as ToolStripMenuItem;
            
                if (tsmi.Owner is ContextMenuStrip)
                {
                    ergebnis = tsmi.Owner as ContextMenuStrip;
                }
            }
            return ergebnis;
        }

        /// <summary>
        /// Reads Tag from a ContextMenuStrip or menu item through pr_f_cms_tsmi_tag_objekt. The
        /// result is non-null only when that Tag holds a frm_suche_02.
        /// </summary>
        internal static frm_suche_02 p_f_cms_tsmi_frm_suche_02(object l_sender)
        {
            object l_obj = null;
            frm_suche_02 ergebnis = null;

            cls_startwerte.p_v_default();

            if (l_sender == null)
            {
                return ergebnis;
            }

            ///frm zurück geben
            l_obj = null;
            l_obj = pr_f_cms_tsmi_tag_objekt(l_sender);

            if (l_obj == null)
            {
                return ergebnis;
            }
            if (l_obj is frm_suche_02)
            {
                ergebnis = l_obj as frm_suche_02;
            }

            return ergebnis;
        }

        /// <summary>
        /// Same lookup as p_f_cms_tsmi_frm_suche_02, for a frm_datenbank_suche stored in Tag.
        /// </summary>
        internal static frm_datenbank_suche p_f_cms_tsmi_frm_datenbank_suche(object l_sender)
        {
            object l_obj = null;
            frm_datenbank_suche ergebnis = null;

            cls_startwerte.p_v_default();

            if (l_sender == null)
            {
                return ergebnis;
            }

            ///frm zurück geben
            l_obj = null;
            l_obj = pr_f_cms_tsmi_tag_objekt(l_sender);

            if (l_obj == null)
            {
                return ergebnis;
            }



            if (l_obj is frm_datenbank_suche)
            {
                ergebnis = l_obj as frm_datenbank_suche;
            }

            return ergebnis;
        }

        /// <summary>
        /// Type test only; null and every other sender type give null.
        /// </summary>
        internal static ToolStripMenuItem p_f_sender_als_tsmi(object l_sender)
        {
            ToolStripMenuItem ergebnis = null;

            cls_startwerte.p_v_default();

            if (l_sender == null)
            {
                return ergebnis;
            }

            if (l_sender is ToolStripMenuItem)
            {
                ergebnis = l_sender as ToolStripMenuItem;
            }
            return ergebnis;
        }

        /// <summary>
        /// Tag may hold the grid itself or a DataGridViewTextBoxCell, whose grid is returned; that
        /// grid is null for a cell not yet in a grid. Other cell types give null.
        /// </summary>
        internal static DataGridView p_f_cms_tsmi_dgv(object l_sender)
        {
            object l_obj = null;
            DataGridView ergebnis = null;

            cls_startwerte.p_v_default();

            if (l_sender == null)
            {
                return ergebnis;
            }

            l_obj = null;
            l_obj = pr_f_cms_tsmi_tag_objekt(l_sender);

            if (l_obj == null)
            {
                return ergebnis;
            }

            if (l_obj is DataGridView)
            {
                ergebnis = l_obj as DataGridView;
            }else if (l_obj is DataGridViewTextBoxCell)
            {
                ergebnis = ((DataGridViewTextBoxCell)(l_obj)).DataGridView;
            }
            return ergebnis;
        }

        /// <summary>
        /// Tests the object itself, not its Tag; any other type gives null.
        /// </summary>
        internal static frm_suche_02 p_f_objekt_als_frm_suche_02(object l_objekt)
        {
            cls_startwerte.p_v_default();

            frm_suche_02 ergebnis = null;

            if (l_objekt == null)
            {
                return ergebnis;
            }

            if (l_objekt is frm_suche_02)
            {
                ergebnis = l_objekt as frm_suche_02;
            }
            return ergebnis;
        }

        /// <summary>
        /// Tests the object itself, not its Tag, for frm_datenbank_suche.
        /// </summary>
        internal static frm_datenbank_suche p_f_objekt_als_frm_datenbank_suche(object l_objekt)
        {
            cls_startwerte.p_v_default();

            frm_datenbank_suche ergebnis = null;

            if (l_objekt == null)
            {
                return ergebnis;
            }

            if (l_objekt is frm_datenbank_suche)
            {
                ergebnis = l_objekt as frm_datenbank_suche;
            }
            return ergebnis;
        }

        /// <summary>
        /// Accepts only a menu item and returns its Tag if that is a frm_bedienung. Unlike
        /// pr_f_cms_tsmi_tag_objekt, a ContextMenuStrip sender gives null.
        /// </summary>
        internal static frm_bedienung p_f_objekt_als_tsmi_tag_als_frm_bedienung(object l_objekt)
        {
            ToolStripMenuItem tsmi = null;
            frm_bedienung ergebnis = null;

            cls_startwerte.p_v_default();

            ergebnis = null;

            if (l_objekt == null)
            {
                return ergebnis;
            }

            if (l_objekt is ToolStripMenuItem == false)
            {
                return ergebnis;
            }

            tsmi = null;
            tsmi = l_objekt as ToolStripMenuItem;

            if (tsmi.Tag is frm_bedienung == false)
            {
                return ergebnis;
            }

            ergebnis = tsmi.Tag as frm_bedienung;
            tsmi = null;
            return ergebnis;
        }

        /// <summary>
        /// Same pattern as p_f_objekt_als_tsmi_tag_als_frm_bedienung, for a frm_rechnung stored in
        /// the menu item's Tag.
        /// </summary>
        internal static frm_rechnung p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(object l_objekt)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem tsmi = null;
            frm_rechnung ergebnis = null;

            ergebnis = null;

            if (l_objekt == null)
            {
                return ergebnis;
            }

            if (l_objekt is ToolStripMenuItem == false)
            {
                return ergebnis;
            }

            tsmi = null;
            tsmi = l_objekt as ToolStripMenuItem;

            if (tsmi.Tag is frm_rechnung == false)
            {
                return ergebnis;
            }

            ergebnis = tsmi.Tag as frm_rechnung;
            tsmi = null;

            return ergebnis;
        }

        /// <summary>
        /// Tag may be the form itself or any DataGridViewCell whose grid belongs to a frm_suche_02,
        /// so a menu tied to a cell leads to its form.
        /// </summary>
        internal static frm_suche_02 p_f_objekt_als_tsmi_tag_als_frm_suche_02(object l_objekt)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem tsmi = null;
            frm_suche_02 ergebnis = null;

            ergebnis = null;

            if (l_objekt == null)
            {
                return ergebnis;
            }

            if (l_objekt is ToolStripMenuItem == false)
            {
                return ergebnis;
            }

            tsmi = null;
            tsmi = l_objekt as ToolStripMenuItem;

            if(tsmi.Tag is frm_suche_02)
            {
                ergebnis = tsmi.Tag as frm_suche_02;
            }
            else if(tsmi.Tag is DataGridViewCell)
            {
                // TopLevelControl is the outermost control of the grid, so the grid can sit inside
                // panels or other containers of the form.
                if ((tsmi.Tag as DataGridViewCell).DataGridView.TopLevelControl is frm_suche_02)
                {
                    ergebnis = (frm_suche_02)(tsmi.Tag as DataGridViewCell).DataGridView.TopLevelControl;
                }
            }
   

            tsmi = null;

            return ergebnis;
        }

        /// <summary>
        /// Same pattern for frm_rechnung_erstellen; other Tag values give null.
        /// </summary>
        internal static frm_rechnung_erstellen p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(object l_objekt)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem tsmi = null;
            frm_rechnung_erstellen ergebnis = null;

            ergebnis = null;

            if (l_objekt == null)
            {
                return ergebnis;
            }

            if (l_objekt is ToolStripMenuItem == false)
            {
                return ergebnis;
            }

            tsmi = null;
            tsmi = l_objekt as ToolStripMenuItem;

            if (tsmi.Tag is frm_rechnung_erstellen)
            {
                ergebnis = tsmi.Tag as frm_rechnung_erstellen;
            }

            tsmi = null;

            return ergebnis;
        }

        /// <summary>
        /// Shared helper for the three p_f_cms_tsmi_ methods: it returns the Tag of a
        /// ContextMenuStrip or a ToolStripMenuItem, and null for null or any other sender type.
        /// </summary>
        private static object pr_f_cms_tsmi_tag_objekt(object l_sender)
        {
            ContextMenuStrip cms = null;
            ToolStripMenuItem  tsmi = null;
            object ergebnis = null;

            cls_startwerte.p_v_default();

            if (l_sender == null)
            {
                return ergebnis;
            }

            cms = null;
            tsmi = null;

            if (l_sender is ContextMenuStrip)
            {
                cms = l_sender as ContextMenuStrip;
                ergebnis = cms.Tag;
            }
            else if (l_sender is ToolStripMenuItem)
            {
                tsmi =l_sender as ToolStripMenuItem;
                ergebnis = tsmi.Tag; 
            }
            else 
            {
                return ergebnis;
            }
  
            return ergebnis;
        }
    }
}

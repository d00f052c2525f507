/*
 * Keeps numeric entry in a uc_textbox_zahl formatted and passes a parsed value between that box
 * and its p_textbox_uebergabe box. The public handlers take the usual sender/EventArgs pair. On a
 * text change, the text is reduced to digits, commas and minus signs, only one of each separator
 * is kept, and it is reformatted with a pattern from pr_f_format_definieren; the caret then moves
 * by the change in length. Focus loss and a change in p_textbox_uebergabe both end in
 * pr_v_wert_uebernahme, which writes the formatted value to both boxes. The flags
 * pr_textbox_text_changed_nicht_ausfuehren and pr_wert_uebergabe_an_binding are raised or lowered
 * around these writes so the matching handlers skip them.
 */
using System;
namespace ns_bits_controls
{
    public class uc_textbox_text_code_01
    {
        /// <summary>
        /// Every method here reads and writes this box's Text, SelectionStart, ForeColor, size and
        /// flags; the constructor sets it once.
        /// </summary>
        public uc_textbox_zahl p_uc_textbox_zahl;

        public uc_textbox_text_code_01(uc_textbox_zahl l_uc_textbox_zahl)
        {
            p_uc_textbox_zahl = l_uc_textbox_zahl;
        }
        /// <summary>
        /// Sets pr_benutzereingabe, which pr_f_format_definieren reads when
        /// p_anz_dezimalstellen_max is 2 to pad to the decimals actually typed instead of using the
        /// 0-to-2 standard format.
        /// </summary>
        public void pr_v_this_key_down(System.Object sender, System.EventArgs e)
        {
            p_uc_textbox_zahl.pr_benutzereingabe = true;
        }
        public void pr_v_this_resize(System.Object sender, System.EventArgs e)
        {
            pr_v_textbox_hoehe_anpassen();
        }
        public void pr_v_this_lost_focus(System.Object sender, System.EventArgs e)
        {
            string l_text = null;

            // Skips the commit while one of the rewriting methods here has the flag raised.
            if (p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren) return;

            // Cleared before committing so that, with p_anz_dezimalstellen_max 2, the committed
            // value gets the standard format chosen by p_anz_dezimalstellen_min rather than the
            // typed decimal count.
            p_uc_textbox_zahl.pr_benutzereingabe = false;
            l_text = string.Empty;
            l_text = pr_f_nur_zahlen(p_uc_textbox_zahl.Text);
            pr_v_wert_uebernahme(l_text);
        }
        public void pr_v_this_text_changed(System.Object sender, System.EventArgs e)
        {
            string l_text = null;
            decimal l_ergebnis = 0;
            int l_start_laenge = 0;
            int l_start_position = 0;
            int l_differenz = 0;
            bool l_bool = false;
            bool l_bool_1 = false;

            byte l_byte = 0;
            byte l_loop1 = 0;
            l_byte = 1;
            // Runs exactly once, because l_loop1 starts equal to l_byte and then exceeds it. Each
            // break below is therefore an early exit that still reaches the height adjustment
            // after the loop.
            for (l_loop1 = 1; l_loop1 == l_byte; l_loop1++)
            {
                if (p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren) break;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)
                if (string.IsNullOrEmpty(p_uc_textbox_zahl.Text)) break;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)

                // Raised before any write to Text, so the TextChanged raised by that write returns
                // at the first check instead of reformatting again. Every exit path below lowers
                // it again.
                p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = true;
                l_start_laenge = 0;
                // Length before reformatting; it is compared with the new length to move the caret
                // past inserted or removed group separators.
                l_start_laenge = p_uc_textbox_zahl.Text.Length;
                l_text = string.Empty;
                l_text = pr_f_nur_zahlen(p_uc_textbox_zahl.Text);
                if (string.IsNullOrEmpty(l_text))
                {
                    // Nothing numeric remained, e.g. "abc" becomes the empty string, so the box is
                    // cleared.
                    p_uc_textbox_zahl.Text = string.Empty;
                    p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = false;
                    break;
                }
                l_start_position = 0;
                l_start_position = p_uc_textbox_zahl.SelectionStart;
                // Keeps only the first minus and the first comma, e.g. "1,2,3" becomes "1,23" and
                // "-4-5" becomes "-45".
                l_text = pr_f_string_korrigieren(l_text, "-");
                l_text = pr_f_string_korrigieren(l_text, ",");

                l_ergebnis = 0;
                l_bool = false;
                // Parses with the current culture. On failure, e.g. "1-2" where the minus is not
                // leading, the cleaned text is shown unformatted and the caret is put back without
                // adjustment.
                l_bool = decimal.TryParse(l_text, out l_ergebnis);
                if (!l_bool)
                {
                    p_uc_textbox_zahl.Text = l_text;
                    p_uc_textbox_zahl.SelectionStart = l_start_position;

                    p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = false;
                    break;
                }
                // This condition always holds, so the color is always updated from the parsed
                // value.
                if (byte.MinValue < byte.MaxValue)
                {
                    pr_v_einfaerben(l_ergebnis);
                }
                l_bool_1 = false;  // ein Bool, der den Wert enthält, der angibt, ob am Ende des Strings ein Komma gefunden wurde - speichern, weil gleich formatiert wird 
                l_bool_1 = l_text.EndsWith(",");
                p_uc_textbox_zahl.pr_format = string.Empty;
                p_uc_textbox_zahl.pr_format = pr_f_format_definieren(l_ergebnis);
                l_text = string.Empty;
                // With a culture that groups with '.' and separates decimals with ',' (such as
                // de-DE), "1234" formats as "1.234".
                l_text = string.Format(p_uc_textbox_zahl.pr_format, l_ergebnis);
                if (l_bool_1)
                {
                    l_text += ",";  // Komma wieder hinzufügen, falls eins am Ende ist
                }
                l_differenz = 0;
                // Caret shift example: "1234" (length 4, caret 4) becoming "1.234" (length 5)
                // moves the caret to 5. A shrink can push the caret below 0, hence the clamp.
                l_differenz = l_text.Length - l_start_laenge;
                if (l_differenz != 0)
                {
                    l_start_position += l_differenz;
                }
                if (l_start_position < 0)
                {
                    l_start_position = 0;
                }
                p_uc_textbox_zahl.Text = l_text;
                p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = false;
                p_uc_textbox_zahl.SelectionStart = l_start_position;
            }  // Ende Loop
            l_byte = 0;

            pr_v_textbox_hoehe_anpassen();
        }
        /// <summary>
        /// Acts only while pr_wert_uebergabe_an_binding is true. pr_v_wert_uebernahme lowers it
        /// around its own write to p_textbox_uebergabe, so that write does not come back here.
        /// </summary>
        public void pr_v_textbox_uebergabe_text_changed(System.Object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBox l_textbox = null;
            string l_text = null;

            if (!p_uc_textbox_zahl.pr_wert_uebergabe_an_binding)
            {
            }
            else
            {
                p_uc_textbox_zahl.pr_benutzereingabe = false;
                l_textbox = null;
                l_textbox = (System.Windows.Forms.TextBox)sender;
                l_text = string.Empty;
                l_text = l_textbox.Text;
                pr_v_wert_uebernahme(l_text);
                l_textbox = null;
            }
        }
        /// <summary>
        /// Removes every character except digits, commas and minus signs, e.g. "1.234,5 €" becomes
        /// "1234,5". Null or empty input yields the empty string.
        /// </summary>
        private string pr_f_nur_zahlen(object l_objekt)
        {
            string l_text = null;
            string l_ergebnis = null;

            l_text = string.Empty;
            l_text = Convert.ToString(l_objekt);
            if (string.IsNullOrEmpty(l_text)) return string.Empty;

            l_ergebnis = string.Empty;
            l_ergebnis = System.Text.RegularExpressions.Regex.Replace(l_text, "[^0-9,-]+", string.Empty);
            l_text = string.Empty;
            l_text = l_ergebnis;
            return l_text;
        }
        /// <summary>
        /// Builds the string.Format pattern for the value. The decimal count comes from the value's
        /// current-culture text: 12,50 gives "12,50", comma at index 2, so 5 - 2 - 1 = 2 digits. A
        /// negative p_anz_dezimalstellen_max shows exactly that many digits. The value 2 uses the
        /// standard 0-to-2 format, except while the user is typing with a comma present, when it
        /// pads to the typed count. Any other value returns plain "{0}".
        /// </summary>
        private string pr_f_format_definieren(System.Nullable<decimal> l_dec)
        {
            string l_text = null;
            string l_format = null;
            int l_anz_dezimalstellen = 0;
            bool l_bool = false;

            int l_loop1 = 0;

            l_anz_dezimalstellen = 0;
            if (l_dec.HasValue)
            {
                l_text = string.Empty;
                l_text = Convert.ToString(l_dec);
                l_bool = false;
                if (l_text.Contains(","))
                {
                    l_bool = true;
                    l_anz_dezimalstellen = l_text.Length - (l_text.IndexOf(","));  // +1 für den , dazu, daher zwei Schritte nötig
                    l_anz_dezimalstellen -= 1;
                }
            }

            l_format = string.Empty;
            l_format = "{0:#,##0}";
            if (p_uc_textbox_zahl.p_anz_dezimalstellen_max < 0)
            {
                l_format = pr_f_format_standard_n_dezimalstellen(l_anz_dezimalstellen);
            }
            else if (p_uc_textbox_zahl.p_anz_dezimalstellen_max == 2)
            {
                if (!p_uc_textbox_zahl.pr_benutzereingabe)
                {
                    l_format = pr_f_format_standard_0_bis_2_dezimalstellen();
                }
                else
                {
                    if (l_bool)
                    {
                        l_format = string.Empty;
                        l_format = "{0:#,##0.";
                        for (l_loop1 = 0; l_loop1 < l_anz_dezimalstellen; l_loop1++)
                        {
                            l_format += "0";
                        }
                        l_loop1 = 0;
                        l_format += "}";
                    }
                    else
                    {
                        l_format = pr_f_format_standard_0_bis_2_dezimalstellen();
                    }
                }
            }
            else
            {
                l_format = "{0}";
            }
            return l_format;
        }
        /// <summary>
        /// Returns 0 for null, empty, a lone "-", text containing a double quote, or text that does
        /// not parse. Text with a comma is read as de-DE with group separators allowed, so
        /// "1.234,5" gives 1234.5. Text without a comma is read as en-US, so "1.5" gives 1.5.
        /// </summary>
        private decimal pr_f_convert_to_decimal_v1(object l_objekt)
        {
            string l_text = null;
            decimal l_ergebnis = 0;
            bool l_bool_1 = false;
            decimal l_rueckgabe;

            byte l_byte = 0;
            byte l_loop1 = 0;
            l_rueckgabe = 0;
            l_byte = 1;
            for (l_loop1 = 1; l_loop1 == l_byte; l_loop1++)
            {
                if (l_objekt == null) break;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)
                l_text = string.Empty;
                l_text = Convert.ToString(l_objekt);
                if (string.IsNullOrEmpty(l_text)) break;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)
                if (l_text == "-") break;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)
                if (l_text.Contains("\"")) break;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)
                l_ergebnis = 0;
                l_bool_1 = false;
                if (!l_text.Contains(".") && !l_text.Contains(","))
                {
                    l_bool_1 = decimal.TryParse(l_text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("en-US"), out l_ergebnis);
                }
                else if (l_text.Contains(".") && !l_text.Contains(","))
                {
                    l_bool_1 = decimal.TryParse(l_text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("en-US"), out l_ergebnis);
                }
                else if (l_text.Contains(",") && !l_text.Contains("."))
                {
                    l_bool_1 = decimal.TryParse(l_text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("de-DE"), out l_ergebnis);
                }
                else if (l_text.Contains(",") && l_text.Contains("."))
                {
                    l_bool_1 = decimal.TryParse(l_text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("de-DE"), out l_ergebnis);
                }
                if (!l_bool_1)
                {
                    break;
                }
                l_rueckgabe = l_ergebnis;
            }  // Ende Loop
            l_byte = 0;

            return l_rueckgabe;
        }
        /// <summary>
        /// Commits text to both boxes. pr_textbox_text_changed_nicht_ausfuehren stays raised for
        /// the whole method, so pr_v_this_text_changed returns at its first check during the
        /// writes. pr_wert_uebergabe_an_binding is lowered around each write to p_textbox_uebergabe
        /// so pr_v_textbox_uebergabe_text_changed ignores it. Text that fails to parse under the
        /// current culture changes neither box.
        /// </summary>
        private void pr_v_wert_uebernahme(string l_text)
        {
            string l_text_inner = null;
            decimal l_ergebnis = 0;
            bool l_bool = false;

            p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = true;

            if (string.IsNullOrEmpty(l_text))
            {
                p_uc_textbox_zahl.Text = string.Empty;
                p_uc_textbox_zahl.pr_wert_uebergabe_an_binding = false;
                p_uc_textbox_zahl.p_textbox_uebergabe.Text = string.Empty;
                p_uc_textbox_zahl.pr_wert_uebergabe_an_binding = true;
            }
            else
            {
                l_ergebnis = 0;
                l_bool = false;
                l_bool = decimal.TryParse(l_text, out l_ergebnis);
                if (l_bool)
                {
                    if (p_uc_textbox_zahl.p_anz_dezimalstellen_max == -1 && l_text.Contains(","))  // jede Anzahl von Dezimalstellen ist zulässig
                    {
                        // With unlimited decimals, trailing zeros are dropped before converting,
                        // e.g. "12,500" becomes "12,5". The comma test keeps whole numbers such as
                        // "100" intact.
                        l_text = l_text.TrimEnd('0');
                    }
                    l_ergebnis = 0;
                    // The value is parsed again with the comma/point rules of
                    // pr_f_convert_to_decimal_v1, replacing the current-culture result above.
                    l_ergebnis = pr_f_convert_to_decimal_v1(l_text);
                    if (byte.MinValue < byte.MaxValue)
                    {
                        pr_v_einfaerben(l_ergebnis);
                    }
                    p_uc_textbox_zahl.pr_format = string.Empty;
                    p_uc_textbox_zahl.pr_format = pr_f_format_definieren(l_ergebnis);  // Formatting auch für formatiertes Anzeigen.

                    l_text_inner = string.Empty;
                    l_text_inner = string.Format(p_uc_textbox_zahl.pr_format, l_ergebnis);
                    p_uc_textbox_zahl.Text = l_text_inner;
                    p_uc_textbox_zahl.pr_wert_uebergabe_an_binding = false;
                    p_uc_textbox_zahl.p_textbox_uebergabe.Text = l_text_inner;
                    p_uc_textbox_zahl.pr_wert_uebergabe_an_binding = true;
                }
            }
            p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = false;
        }
        /// <summary>
        /// Builds a pattern with exactly the given number of decimal zeros, e.g. 3 gives
        /// "{0:#,##0.000}".
        /// </summary>
        private string pr_f_format_standard_n_dezimalstellen(int l_anz_dezimalstellen)
        {
            string l_format = null;
            int l_loop1 = 0;

            l_format = string.Empty;
            l_format = "{0:#,##0.";
            for (l_loop1 = 0; l_loop1 < l_anz_dezimalstellen; l_loop1++)
            {
                l_format += "0";
            }
            l_loop1 = 0;
            l_format += "}";
            return l_format;
        }
        /// <summary>
        /// Chooses by p_anz_dezimalstellen_min. 0 shows up to two decimals, 1 shows at least one
        /// and up to two, and 2 shows exactly two. Under a comma-decimal culture, 5 therefore shows
        /// as "5", "5,0" and "5,00".
        /// </summary>
        private string pr_f_format_standard_0_bis_2_dezimalstellen()
        {
            string l_format = null;

            l_format = string.Empty;
            if (p_uc_textbox_zahl.p_anz_dezimalstellen_min == 0)
            {
                l_format = "{0:#,##0.##}";
            }
            else if (p_uc_textbox_zahl.p_anz_dezimalstellen_min == 1)
            {
                l_format = "{0:#,##0.0#}";
            }
            else if (p_uc_textbox_zahl.p_anz_dezimalstellen_min == 2)
            {
                l_format = "{0:#,##0.00}";
            }
            return l_format;
        }
        /// <summary>
        /// Negative values are shown in red; zero and positive values go back to
        /// p_schrift_farbe_textbox.
        /// </summary>
        private void pr_v_einfaerben(decimal l_dec)
        {
            if (l_dec < 0)
            {
                p_uc_textbox_zahl.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                p_uc_textbox_zahl.ForeColor = p_uc_textbox_zahl.p_schrift_farbe_textbox;
            }
        }
        /// <summary>
        /// Keeps only the first occurrence of l_zeichen. If the text starts with it, that leading
        /// one stays and all later ones go, so a minus survives only as a sign. Text without it is
        /// returned unchanged.
        /// </summary>
        private string pr_f_string_korrigieren(string l_text, string l_zeichen)
        {
            System.CharEnumerator l_ce = null;
            string l_text_neu = null;
            int l_anz_gefunden = 0;

            if (!l_text.Contains(l_zeichen)) return l_text;

            if (l_text.StartsWith(l_zeichen))  // alle weiteren Zeichen raus, wenn am Anfang.
            {
                l_text = l_zeichen + l_text.Substring(1).Replace(l_zeichen, string.Empty);
                return l_text;
            }

            l_ce = null;
            l_ce = l_text.GetEnumerator();
            l_text_neu = string.Empty;
            l_anz_gefunden = 0;

            while (l_ce.MoveNext())
            {
                if (Convert.ToString(l_ce.Current) == l_zeichen)
                {
                    l_anz_gefunden += 1;
                    if (l_anz_gefunden > 1)
                    {
                        continue;
                    }
                }
                l_text_neu += l_ce.Current;
            }

            l_text = string.Empty;
            l_text = l_text_neu;
            l_ce = null;
            return l_text;
        }
        /// <summary>
        /// Resizes the box to fit word-wrapped text at its current width. A measured height above
        /// pr_standardhoehe gets pr_differenz added, e.g. 30 + 7 = 37; otherwise the standard
        /// height is used. Hidden or unfocusable boxes are left alone.
        /// </summary>
        private void pr_v_textbox_hoehe_anpassen()
        {
            System.Drawing.Size l_size;
            l_size = default(System.Drawing.Size);
            int l_zielhoehe = 0;
            int l_hoeher = 0;

            if (!p_uc_textbox_zahl.Visible) return;

            if (!p_uc_textbox_zahl.CanFocus) return;

            if (string.IsNullOrEmpty(p_uc_textbox_zahl.Text))
            {
                p_uc_textbox_zahl.MinimumSize = new System.Drawing.Size(0, p_uc_textbox_zahl.pr_standardhoehe);
                p_uc_textbox_zahl.Size = new System.Drawing.Size(p_uc_textbox_zahl.Width, p_uc_textbox_zahl.pr_standardhoehe);
            }
            else
            {
                l_size = default(System.Drawing.Size);
                l_size = System.Windows.Forms.TextRenderer.MeasureText(p_uc_textbox_zahl.Text, p_uc_textbox_zahl.Font, new System.Drawing.Size(p_uc_textbox_zahl.Width, 0), System.Windows.Forms.TextFormatFlags.TextBoxControl | System.Windows.Forms.TextFormatFlags.WordBreak);
                l_zielhoehe = 0;

                l_hoeher = 0;
                l_hoeher = l_size.Height;
                if (l_hoeher > p_uc_textbox_zahl.pr_standardhoehe)
                {
                    l_zielhoehe = l_hoeher + p_uc_textbox_zahl.pr_differenz;
                }
                else
                {
                    l_zielhoehe = p_uc_textbox_zahl.pr_standardhoehe;
                }

                // An equal height means no resize, so the Resize raised by setting Size, which
                // calls this method again, ends here.
                if (p_uc_textbox_zahl.Height == l_zielhoehe) return;

                p_uc_textbox_zahl.MinimumSize = new System.Drawing.Size(0, p_uc_textbox_zahl.pr_standardhoehe);
                p_uc_textbox_zahl.Size = new System.Drawing.Size(p_uc_textbox_zahl.Width, l_zielhoehe);
            }
        }
    }
}

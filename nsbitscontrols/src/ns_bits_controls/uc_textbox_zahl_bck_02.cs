/*
 * Extends TextBox into a numeric entry field that shows de-DE formatted numbers and keeps a
 * decimal-point copy of the value in a hidden child TextBox, p_textbox_uebergabe. While the user
 * types, pr_v_this_text_changed strips the text, reformats it through
 * pr_f_this_text_changed_ausfuehren and shifts the caret by the change in length. On focus loss
 * the value is rounded to p_anz_dezimalstellen_max, written to the child with '.' as the separator
 * and redisplayed in its final format. A write into the child from outside flows the other way.
 * The flags pr_textbox_text_changed_nicht_ausfuehren and pr_wert_uebergabe_an_binding are raised
 * around these writes so neither direction triggers the other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace ns_bits_controls
{
    public class uc_textbox_zahl_bck_02 : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Backing field of p_textbox_uebergabe; pr_v_this_lost_focus writes through this field
        /// directly.
        /// </summary>
        public System.Windows.Forms.TextBox pr_textbox_uebergabe_var = null;
        public System.Windows.Forms.TextBox p_textbox_uebergabe
        {
            get { return pr_textbox_uebergabe_var; }
            set { pr_textbox_uebergabe_var = value; }
        }

        /// <summary>
        /// Decimal rule: -1 keeps every typed decimal, 0 allows none, and 2 allows up to two, with
        /// p_anz_dezimalstellen_min choosing the final padding. Any other positive value caps the
        /// digits shown. The value is also the rounding precision on focus loss and for input from
        /// the child box.
        /// </summary>
        private int pr_anz_dezimalstellen_max = 0;
        private int pr_anz_dezimalstellen_min = 0;

        private string pr_format { get; set; } = "{0:#,##0}";

        /// <summary>
        /// Both stay 0 until p_schrift_textbox is set, and pr_v_textbox_hoehe_anpassen sizes the
        /// box from them.
        /// </summary>
        private int pr_standardhoehe { get; set; } = 0;
        private int pr_differenz { get; set; } = 0;

        /// <summary>
        /// While true, pr_v_textbox_uebergabe_text_changed ignores changes to the child box;
        /// pr_v_this_lost_focus raises it around its own write.
        /// </summary>
        private bool pr_wert_uebergabe_an_binding { get; set; } = false;
        /// <summary>
        /// While true, pr_v_this_text_changed and pr_f_this_text_changed_ausfuehren return at once,
        /// so rewrites of Text are not reformatted again.
        /// </summary>
        private bool pr_textbox_text_changed_nicht_ausfuehren { get; set; } = false;
        private bool pr_benutzereingabe { get; set; } = false;

        private decimal pr_dec_konstante = 1.0000000000000000000000000000M;

        public Color p_schrift_farbe_textbox
        {
            get { return this.ForeColor; }
            set { this.ForeColor = value; }
        }
        /// <summary>
        /// Sets the font and derives the height values. For example, PreferredHeight 20 and
        /// Font.Height 13 give pr_standardhoehe 20 and pr_differenz 7, the extra height beyond the
        /// font.
        /// </summary>
        public System.Drawing.Font p_schrift_textbox
        {
            get { return this.Font; }
            set
            {
                this.Font = value;
                pr_standardhoehe = 0;
                pr_standardhoehe = this.PreferredHeight;
                pr_differenz = 0;
                pr_differenz = pr_standardhoehe - this.Font.Height;
            }
        }
        public int p_anz_dezimalstellen_max
        {
            get { return pr_anz_dezimalstellen_max; }
            set { pr_anz_dezimalstellen_max = value; }
        }
        public int p_anz_dezimalstellen_min
        {
            get { return pr_anz_dezimalstellen_min; }
            set { pr_anz_dezimalstellen_min = value; }
        }
        public uc_textbox_zahl_bck_02()
        {
            this.DoubleBuffered = true;

            p_textbox_uebergabe = null;
            // The child is added to Controls and hidden again on every VisibleChanged; it serves
            // only as the exchange box for the value.
            p_textbox_uebergabe = new System.Windows.Forms.TextBox();
            this.Controls.Add(p_textbox_uebergabe);
            p_textbox_uebergabe.TextChanged += new System.EventHandler(pr_v_textbox_uebergabe_text_changed);

            pr_wert_uebergabe_an_binding = false;
            pr_textbox_text_changed_nicht_ausfuehren = false;
            this.VisibleChanged += new System.EventHandler(pr_v_visible_changed);
            this.Resize += new System.EventHandler(pr_v_this_resize);

            this.TextChanged += new System.EventHandler(pr_v_this_text_changed);
            this.LostFocus += new System.EventHandler(pr_v_this_lost_focus);
        }
        private void pr_v_visible_changed(System.Object sender, System.EventArgs e)
        {
            p_textbox_uebergabe.Hide();
        }
        private void pr_v_this_resize(System.Object sender, System.EventArgs e)
        {
            pr_v_textbox_hoehe_anpassen();
        }
        private void pr_v_this_key_down(object sender, KeyEventArgs e)
        {
            pr_benutzereingabe = true;
        }
        private void pr_v_this_preview_key_down(object sender, PreviewKeyDownEventArgs e)
        {
            ;
        }
        /// <summary>
        /// Reformats while typing. The loop makes one pass, so each break is an early exit that
        /// still reaches the height adjustment and the final flag reset.
        /// </summary>
        private void pr_v_this_text_changed(System.Object sender, System.EventArgs e)
        {
            string l_text = null;
            int l_start_laenge = 0;
            int l_differenz = 0;
            int l_start_position = 0;

            byte l_byte = 0;
            byte l_loop1 = 0;
            l_byte = 1;
            for (l_loop1 = 1; l_loop1 == l_byte; l_loop1++)
            {
                if (pr_textbox_text_changed_nicht_ausfuehren) break;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)
                if (string.IsNullOrEmpty(this.Text)) break;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)

                // Raised so that clearing Text below does not re-enter. If nothing numeric
                // remains, e.g. "abc", the box is cleared and the flag is lowered only at the end
                // of the method.
                pr_textbox_text_changed_nicht_ausfuehren = true;
                l_start_laenge = 0;
                l_start_laenge = this.Text.Length;
                l_text = string.Empty;
                l_text = pr_f_nur_zahlen(this.Text);
                if (string.IsNullOrEmpty(l_text))
                {
                    this.Text = string.Empty;
                    break;
                }

                l_start_position = 0;
                l_start_position = this.SelectionStart;

                // Lowered before the call because pr_f_this_text_changed_ausfuehren returns null
                // at once while the flag is raised.
                pr_textbox_text_changed_nicht_ausfuehren = false;
                l_text = string.Empty;
                l_text = pr_f_this_text_changed_ausfuehren(true);

                l_differenz = 0;
                // Caret shift example: typing "12345" (length 5, caret 5) yields "12.345" (length
                // 6), so the caret moves to 6. A shrink clamps the caret at 0.
                l_differenz = l_text.Length - l_start_laenge;
                if (l_differenz != 0)
                {
                    l_start_position += l_differenz;
                }
                if (l_start_position < 0)
                {
                    l_start_position = 0;
                }

                pr_textbox_text_changed_nicht_ausfuehren = true;
                this.Text = l_text;
                pr_textbox_text_changed_nicht_ausfuehren = false;

                this.SelectionStart = l_start_position;

            }  // Ende Loop
            l_byte = 0;

            pr_v_textbox_hoehe_anpassen();
            pr_textbox_text_changed_nicht_ausfuehren = false;
        }
        /// <summary>
        /// Commits the value. For example, "1.234,567" with maximum 2 is stripped to "1234,567",
        /// parsed as de-DE and rounded to 1234.57. Under a comma-decimal culture the child then
        /// receives "1234.57".
        /// </summary>
        private void pr_v_this_lost_focus(System.Object sender, System.EventArgs e)
        {
            string l_text = null;
            decimal l_decimal = 0;

            // Raised first so the write to the child box is not read back by
            // pr_v_textbox_uebergabe_text_changed. It is lowered at the end so later outside
            // writes are picked up.
            pr_wert_uebergabe_an_binding = true;
            pr_benutzereingabe = false;

            if (!string.IsNullOrEmpty(this.Text))
            {
                l_decimal = 0;
                l_decimal = pr_f_convert_to_decimal_v1(pr_f_nur_zahlen(this.Text), p_anz_dezimalstellen_max);
                pr_textbox_uebergabe_var.Text = pr_f_decimal_zu_string_mit_dezimalpunkt(l_decimal);

                l_text = null;
                // Redisplays the text in its final format (l_eingabe false), written while the
                // typing handler is suppressed.
                l_text = pr_f_this_text_changed_ausfuehren(false);

                pr_textbox_text_changed_nicht_ausfuehren = true;
                this.Text = l_text;
                pr_textbox_text_changed_nicht_ausfuehren = false;
            }
            else
            {
                pr_textbox_uebergabe_var.Text = string.Empty;
            }

            pr_wert_uebergabe_an_binding = false;
        }
        /// <summary>
        /// Takes a value written into the child box from outside, rounds it to
        /// p_anz_dezimalstellen_max and shows it with the decimal places forced to that maximum.
        /// The typing and focus handlers are detached during the write, so the text is neither
        /// reformatted as typing nor committed back. Detaching with a new delegate for the same
        /// method removes the attached one.
        /// </summary>
        private void pr_v_textbox_uebergabe_text_changed(System.Object sender, System.EventArgs e)
        {
            TextBox l_textbox = null;
            decimal l_betrag = 0;

            if (pr_wert_uebergabe_an_binding)
            {
            }
            else
            {
                l_textbox = null;
                l_textbox = (TextBox)sender;
                l_betrag = 0;
                l_betrag = pr_f_convert_to_decimal_v1(l_textbox.Text, p_anz_dezimalstellen_max);
                this.TextChanged -= new System.EventHandler(pr_v_this_text_changed);
                this.LostFocus -= new System.EventHandler(pr_v_this_lost_focus);
                this.Text = pr_decimal_in_deutsches_format(l_betrag, true);
                this.TextChanged += new System.EventHandler(pr_v_this_text_changed);
                this.LostFocus += new System.EventHandler(pr_v_this_lost_focus);
                l_textbox = null;
            }
        }
        /// <summary>
        /// Computes the display text from Text; it writes Text only to clear it when nothing
        /// numeric remains. It returns null while the flag is raised or Text is empty, and returns
        /// "-" unchanged so a sign can be typed first. The value is parsed without rounding, and
        /// its decimal count comes from its current-culture text, where decimal keeps typed
        /// trailing zeros, so "12,50" counts 2. A trailing comma is re-added after formatting, so
        /// "12," stays "12,".
        /// </summary>
        private string pr_f_this_text_changed_ausfuehren(bool l_eingabe = true)
        {
            string[] l_array = null;
            string l_text = null;
            string l_text_inner = null;
            string l_format = null;
            int l_start_position = 0;
            int l_anz_dezimal_stellen = 0;
            decimal l_ergebnis = 0;
            bool l_bool = false;

            string returnValue = null;
            int l_loop1 = 0;
            returnValue = null;

            if (pr_textbox_text_changed_nicht_ausfuehren) return returnValue;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)
            if (string.IsNullOrEmpty(this.Text)) return returnValue;  // darf kein else auf diese Prüfung folgen da dies frühere else if/else anschalten kann (fehlerhafte else if/else Zuordnung passiert intern)

            l_text_inner = string.Empty;
            l_text_inner = pr_f_nur_zahlen(this.Text);

            if (string.IsNullOrEmpty(l_text_inner))
            {
                this.Text = string.Empty;
                return returnValue;
            }
            if (l_text_inner == "-") return l_text_inner;

            l_start_position = 0;
            l_start_position = this.SelectionStart;

            l_bool = false;  // ein Bool, der den Wert enthält, der angibt, ob am Ende des Strings ein Komma gefunden wurde - speichern, weil gleich formatiert wird
            l_bool = l_text_inner.EndsWith(",");

            l_ergebnis = 0;
            l_ergebnis = pr_f_convert_to_decimal_v1(l_text_inner, -1);

            l_text_inner = string.Empty;
            l_text_inner = Convert.ToString(l_ergebnis);

            l_format = string.Empty;
            // pr_format is only read here and holds the whole-number format used when none of
            // the branches below sets another one.
            l_format = pr_format;

            l_anz_dezimal_stellen = 0;
            if (l_text_inner.Contains(","))
            {
                l_array = null;
                l_array = l_text_inner.Split(',');
                l_anz_dezimal_stellen = 0;
                // Digits after the last comma, e.g. "1234,567" gives 3.
                l_anz_dezimal_stellen = l_array[l_array.Length - 1].Length;

                if (pr_anz_dezimalstellen_max == -1)  // jede Anzahl von Dezimalstellen ist zulässig: alle getätigten Eingaben müssen sichtbar bleiben.
                {
                    l_format = string.Empty;
                    l_format = "{0:#,##0.";
                    for (l_loop1 = 0; l_loop1 < l_anz_dezimal_stellen; l_loop1++)
                    {
                        l_format += "0";
                    }
                    l_loop1 = 0;
                    l_format += "}";
                }
                else if (pr_anz_dezimalstellen_max == 0)  // keine Dezimalstellen!
                {
                    l_format = "{0:#,##0}";
                }
                else if (pr_anz_dezimalstellen_max == 2)  // mindestens nulltstellen; maximal 2 Stellen
                {
                    // With maximum 2, three typed decimals such as 1,234 display as "1,23". One
                    // typed decimal gets "0#" and is not padded.
                    if (l_anz_dezimal_stellen == 0)  // keine Dezimalstellen
                    {
                    }
                    else if (l_anz_dezimal_stellen == 1)  // 1 Stelle
                    {
                        l_format = "{0:#,##0.0#}";
                    }
                    else if (l_anz_dezimal_stellen > 1)  // mehr als 1 Stelle
                    {
                        l_format = "{0:#,##0.00}";
                    }
                }
                else  // andere Anzahl: die eingegebenen Stellen, höchstens pr_anz_dezimalstellen_max
                {
                    // Example with maximum 3: "1,23456" gets "{0:#,##0.000}" and shows "1,235".
                    l_format = string.Empty;
                    l_format = "{0:#,##0.";
                    for (l_loop1 = 0; l_loop1 < l_anz_dezimal_stellen && l_loop1 < pr_anz_dezimalstellen_max; l_loop1++)
                    {
                        l_format += "0";
                    }
                    l_loop1 = 0;
                    l_format += "}";
                }
            }

            // The final format overrides the typing format; with max 2 and min 0 up to two
            // decimals are shown, matching the rounded value the child box already holds.
            if (!l_eingabe)
            {
                if (pr_anz_dezimalstellen_max == -1)  // jede Anzahl von Dezimalstellen ist zulässig: alle getätigten Eingaben müssen sichtbar bleiben.
                {
                    if (l_anz_dezimal_stellen == 0)
                    {
                        l_format = pr_format; // d.h. es wird nichts gemacht. egal, ob Benutzereingabe oder Beim Verlassen.
                    }
                    else
                    {
                        l_format = string.Empty;
                        l_format = "{0:#,##0.";
                        for (l_loop1 = 0; l_loop1 < l_anz_dezimal_stellen; l_loop1++)
                        {
                            l_format += "0";
                        }
                        l_loop1 = 0;
                        l_format += "}";
                    }
                }
                else if (pr_anz_dezimalstellen_max == 0)  // keine Dezimalstellen!
                {
                    l_format = "{0:#,##0}";
                }
                else if (pr_anz_dezimalstellen_max == 2)  // mindestens nulltstellen; maximal 2 Stellen
                {
                    // Minimum 0 drops trailing zeros, so 5,10 shows as "5,1". Any other minimum
                    // pads it to "5,10".
                    if (pr_anz_dezimalstellen_min == 0)
                    {
                        l_format = "{0:#,##0.##}";
                    }
                    else
                    {
                        l_format = "{0:#,##0.00}";
                    }
                }
            }

            l_text_inner = string.Empty;
            // Formats with de-DE explicitly, so grouping uses '.' and decimals use ',' whatever
            // the current culture.
            l_text_inner = string.Format(new System.Globalization.CultureInfo("de-DE"), l_format, l_ergebnis);
            if (l_bool)
            {
                l_text_inner += ",";  // Komma wieder hinzufügen, falls eins am Ende ist
            }
            returnValue = l_text_inner;

            l_array = null;
            return returnValue;
        }
        /// <summary>
        /// Fits the height to word-wrapped text at the current width. A measured height of 26 with
        /// pr_standardhoehe 20 and pr_differenz 7 gives 33; text no taller than the standard uses
        /// 20. The equality check ends the extra Resize raised by setting Size.
        /// </summary>
        private void pr_v_textbox_hoehe_anpassen()
        {
            Size l_size;
            l_size = default(Size);
            int l_zielhoehe = 0;
            int l_hoeher = 0;

            if (!this.Visible) return;

            if (!this.CanFocus) return;

            if (string.IsNullOrEmpty(this.Text))
            {
                this.MinimumSize = new Size(0, pr_standardhoehe);
                this.Size = new Size(this.Width, pr_standardhoehe);
            }
            else
            {
                l_size = default(Size);
                l_size = TextRenderer.MeasureText(this.Text, this.Font, new Size(this.Width, 0), TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);
                l_zielhoehe = 0;

                l_hoeher = 0;
                l_hoeher = l_size.Height;
                if (l_hoeher > pr_standardhoehe)
                {
                    l_zielhoehe = l_hoeher + pr_differenz;
                }
                else
                {
                    l_zielhoehe = pr_standardhoehe;
                }

                if (this.Height == l_zielhoehe) return;

                this.MinimumSize = new Size(0, pr_standardhoehe);
                this.Size = new Size(this.Width, l_zielhoehe);
            }
        }
        /// <summary>
        /// Parses German text (with a comma) or en-US text (without one); null, empty, a lone "-",
        /// text containing a quote or unparsable text return 0. l_anz_dezimalstellen below 0 skips
        /// rounding.
        /// </summary>
        private decimal pr_f_convert_to_decimal_v1(object l_objekt, int l_anz_dezimalstellen)
        {
            string l_text = null;
            decimal l_ergebnis = 0;
            decimal l_rest = 0;
            decimal l_rueckgabe = 0;
            bool l_bool_1 = false;

            byte l_byte = 0;
            byte l_loop1 = 0;
            l_byte = 1;
            for (l_loop1 = 1; l_loop1 == l_byte; l_loop1++)
            {
                if (l_objekt == null) break;
                l_text = string.Empty;
                l_text = Convert.ToString(l_objekt);
                if (string.IsNullOrEmpty(l_text)) break;
                if (l_text == "-") break;
                if (l_text.Contains("\"")) break;

                l_ergebnis = 0;
                l_bool_1 = false;
                if (!l_text.Contains(","))
                {
                    l_bool_1 = decimal.TryParse(l_text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("en-US"), out l_ergebnis);
                }
                else
                {
                    l_bool_1 = decimal.TryParse(l_text, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("de-DE"), out l_ergebnis);
                }
                if (!l_bool_1) break;

                // A negative count returns the parsed value unrounded; whole values are also
                // returned without rounding.
                if (l_anz_dezimalstellen < 0)
                {
                    l_rueckgabe = l_ergebnis;
                }
                else
                {
                    l_rest = 0;
                    l_rest = Math.Abs(l_ergebnis - Math.Round(l_ergebnis, 0));
                    if (l_rest == 0)
                    {
                        l_rueckgabe = l_ergebnis;
                    }
                    else
                    {
                        l_ergebnis *= pr_dec_konstante;
                        // Midpoints round away from zero: 2,345 to two places gives 2,35, and
                        // -2,345 gives -2,35.
                        l_rueckgabe = Math.Round(l_ergebnis, l_anz_dezimalstellen, MidpointRounding.AwayFromZero);
                    }
                }
            }  // Ende Loop
            l_byte = 0;

            return l_rueckgabe;
        }
        /// <summary>
        /// Builds a pattern from the number's fractional digits and formats with the current
        /// culture. The digit count is the remainder's text length minus the leading "0,": 1234,5
        /// gives remainder 0,5 and 1 digit, while a whole number gives -2 and no zeros. With
        /// p_anz_dezimalstellen_max above 0, the count is capped at the maximum, or set to it when
        /// l_dezimalstellen_muss is true. So 1234 with maximum 2 and muss shows as "1.234,00" under
        /// de-DE.
        /// </summary>
        private string pr_decimal_in_deutsches_format(decimal l_zahl, bool l_dezimalstellen_muss = false)
        {
            string l_text = null;
            string l_format = null;
            decimal l_rest = 0;
            int l_anz_stellen = 0;
            int l_loop1 = 0;

            l_rest = 0;
            l_rest = Math.Abs(l_zahl - Math.Round(l_zahl, 0));
            l_text = string.Empty;
            if (l_rest != 0)
            {
                l_text = Convert.ToString(l_rest);
            }

            l_anz_stellen = 0;
            l_anz_stellen = l_text.Length - 2;  // führende "0," nicht mitzählen
            if (p_anz_dezimalstellen_max > 0)
            {
                if (l_dezimalstellen_muss || l_anz_stellen > p_anz_dezimalstellen_max)
                {
                    l_anz_stellen = p_anz_dezimalstellen_max;
                }
            }

            l_format = string.Empty;
            l_format = "{0:#,##0.";
            for (l_loop1 = 0; l_loop1 < l_anz_stellen; l_loop1++)
            {
                l_format += "0";
            }
            l_loop1 = 0;
            l_format += "}";

            l_text = string.Empty;
            l_text = string.Format(l_format, l_zahl);
            return l_text;
        }
        /// <summary>
        /// Converts with the current culture and turns every comma into a point, e.g. 1234,57
        /// becomes "1234.57". No group separators appear, since Convert.ToString on a decimal adds
        /// none.
        /// </summary>
        private string pr_f_decimal_zu_string_mit_dezimalpunkt(object l_dec)
        {
            string l_text = null;

            try
            {
                l_text = string.Empty;
                l_text = Convert.ToString(l_dec);
                l_text = l_text.Replace(",", ".");
            }
            catch
            {
            }
            return l_text;
        }
        /// <summary>
        /// Same filter as while typing: only digits, commas and minus signs stay.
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
            l_text = l_ergebnis;
            return l_text;
        }
        /// <summary>
        /// Cuts the text to at most p_anz_dezimalstellen_max digits after the last comma, without
        /// rounding, e.g. "12,345" with 2 gives "12,34". Text without a comma, or already short
        /// enough, is returned unchanged.
        /// </summary>
        private string pr_f_korrektur_anz_dezimalstellen(string l_text)
        {
            int l_laenge = 0;

            if (!l_text.Contains(",")) return l_text;

            l_laenge = 0;
            l_laenge = l_text.LastIndexOf(",") + p_anz_dezimalstellen_max + 1;
            if (l_laenge > l_text.Length) return l_text;

            l_text = l_text.Substring(0, l_laenge);
            return l_text;
        }
    }
}

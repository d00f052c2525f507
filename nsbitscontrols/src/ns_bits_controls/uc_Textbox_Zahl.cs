/*
 * A WinForms TextBox that shows a number as formatted text, while a hidden child TextBox holds the
 * plain value with a dot as the decimal separator. Each text change strips the input to digits,
 * commas and minus signs, keeps only the first comma and the first minus, reformats it with digit
 * grouping and restores the caret. Losing focus passes the text through pr_v_wert_uebernahme,
 * which also writes the plain value into the child; a change of the child's text flows the other
 * way and only updates the display. Three shared flags control this: one blocks the TextChanged
 * handler while code sets Text, one stops the child's handler while this control writes to it, and
 * one marks typing in progress so the format follows the decimals the user typed.
 */
namespace ns_bits_controls
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// The displayed Text is what the user edits; the numeric value itself is always re-derived by
    /// parsing that text, never stored separately.
    /// </summary>
    public class uc_textbox_zahl : TextBox
    {

        #region "Eigenschaften"

        /// <summary>
        /// Child TextBox created and hidden by the constructor; its Text is the exchange point for
        /// the plain value, written on focus loss and read back when it changes.
        /// </summary>
        public TextBox p_textbox_uebergabe {
            get { return this.pr_textbox_uebergabe; }
            set { this.pr_textbox_uebergabe = value; }
        }

        /// <summary>
        /// Starts as an empty Color; pr_v_einfaerben restores this colour for non-negative values,
        /// so it should be set before values are shown.
        /// </summary>
        public Color p_schrift_farbe_textbox { get; set; } = new Color();

        /// <summary>
        /// Besides the font, the setter records the preferred one-line height and its padding over
        /// the font height, which pr_v_textbox_hoehe_anpassen uses; both stay 0 until this setter
        /// runs.
        /// </summary>
        public Font p_schrift_textbox {
            get { return this.Font; }
            set {
                
                this.Font = value;

                pr_standardhoehe = 0;
                pr_standardhoehe = this.PreferredHeight;

                pr_differenz = 0;
                pr_differenz = pr_standardhoehe - this.Font.Height;

            } // set
        } // p_schrift_textbox

        /// <summary>
        /// Negative values show as many decimals as the value carries, and 2 uses the minimum-based
        /// or typed format; any other value, including the default 0, formats plainly with "{0}".
        /// </summary>
        public int p_anz_dezimalstellen_max {
            get { return this.pr_anz_dezimalstellen_max; }
            set { this.pr_anz_dezimalstellen_max = value; }
        }

        /// <summary>
        /// Read only when the maximum is 2; values 0, 1 and 2 pick a format, and any other value
        /// yields an empty format string.
        /// </summary>
        public int p_anz_dezimalstellen_min {
            get { return this.pr_anz_dezimalstellen_min; }
            set { this.pr_anz_dezimalstellen_min = value; }
        }

        #endregion

        #region "private, protected"

        private TextBox pr_textbox_uebergabe = null;
        /// <summary>
        /// Format string last built by pr_f_format_definieren, used at once with string.Format.
        /// </summary>
        public string pr_format { get; set; } = null;
        /// <summary>
        /// Preferred height for one line; 0 until p_schrift_textbox is set.
        /// </summary>
        public int pr_standardhoehe { get; set; } = 0;
        public int pr_differenz { get; set; } = 0;
        /// <summary>
        /// While false, edits of the child's Text are not fed back into the display;
        /// pr_v_wert_uebernahme clears it around its own write to the child.
        /// </summary>
        public bool pr_wert_uebergabe_an_binding { get; set; } = false;
        /// <summary>
        /// Reentrancy guard: setting Text from code raises TextChanged again, and while this is
        /// true the handler and the focus-loss handler do nothing.
        /// </summary>
        public bool pr_textbox_text_changed_nicht_ausfuehren { get; set; } = false;
        /// <summary>
        /// Set by any key press and cleared on focus loss and on child updates; with a maximum of 2
        /// it makes the format show exactly the decimals typed.
        /// </summary>
        public bool pr_benutzereingabe { get; set; } = false;
        private int pr_anz_dezimalstellen_max = 0;
        private int pr_anz_dezimalstellen_min = 0;
        public decimal pr_dec_konstante = new decimal(268435456, 1042612833, 542101086, false, 28);

        #endregion

        #region "Konstruktor"

        /// <summary>
        /// Wires the event handlers that drive formatting; the binding flag is enabled last, after
        /// setup.
        /// </summary>
        public uc_textbox_zahl() : base()
        {

            this.DoubleBuffered = true;

            p_textbox_uebergabe = null;
            p_textbox_uebergabe = new TextBox();

            // The child sits inside this control's Controls collection but is hidden on every
            // visibility change.
            this.Controls.Add(p_textbox_uebergabe);

            // Changes to the child's text, e.g. from outside, are pulled into the display.
            p_textbox_uebergabe.TextChanged += new EventHandler(pr_v_textbox_uebergabe_text_changed);

            this.pr_textbox_text_changed_nicht_ausfuehren = false;

            this.VisibleChanged += new EventHandler(pr_v_visible_changed);
            this.Resize += new EventHandler(pr_v_this_resize);
            this.TextChanged += new EventHandler(pr_v_this_text_changed);
            this.LostFocus += new EventHandler(pr_v_this_lost_focus);
            this.KeyDown += new KeyEventHandler(pr_v_this_key_down);

            this.ForeColor = this.p_schrift_farbe_textbox;

            this.pr_benutzereingabe = false;

            this.pr_wert_uebergabe_an_binding = true;

        } // uc_textbox_zahl()

        #endregion

        #region "Methoden"

        /// <summary>
        /// Runs on each visibility change of this control and hides the child, so only the
        /// formatted text is visible.
        /// </summary>
        private void pr_v_visible_changed(object sender, EventArgs e)
        {

            p_textbox_uebergabe.Hide();

        } // pr_v_visible_changed

        /// <summary>
        /// Any key marks the text as user input, which changes how pr_f_format_definieren counts
        /// decimals until focus is lost.
        /// </summary>
        private void pr_v_this_key_down(object sender, EventArgs e)
        {

            // Flag auf true dann können "." oder "," ganz hinten eingegeben werden 

            pr_benutzereingabe = true;

        } // pr_v_this_key_down

        /// <summary>
        /// Keeps the height matched to the wrapped text after a resize.
        /// </summary>
        private void pr_v_this_resize(object sender, EventArgs e)
        {

            pr_v_textbox_hoehe_anpassen();

        } // pr_v_this_resize

        /// <summary>
        /// Finalises the value when the user leaves the control: format by configured rules and
        /// push the plain value to the child.
        /// </summary>
        private void pr_v_this_lost_focus(object sender, EventArgs e)
        {

            // The loop runs once; return and break just leave it early.
            while (1 == 1) {

                if (this.pr_textbox_text_changed_nicht_ausfuehren == true) {

                    return;

                }

                // Flag auf false  
                pr_benutzereingabe = false;

                var v_str_text = string.Empty;
                // Drops every character except digits, commas and minus signs before reformatting.
                v_str_text = this.pr_f_nur_zahlen(this.Text);

                // jetzt wird der Wert formatiert und der interne Wert übergeben
                this.pr_v_wert_uebernahme(v_str_text, true);

                // jetzt die Selektion aufheben weil es sonst sehr unschön wirkt
                this.SelectionLength = 0;

                break;

            } // while 

        } // pr_v_this_lost_focus

        /// <summary>
        /// Reformats while typing; the guard flag is set before Text is rewritten so the nested
        /// TextChanged raised by that write returns at once.
        /// </summary>
        private void pr_v_this_text_changed(object sender, EventArgs e)
        {

            var v_str_text = string.Empty;
            var v_dec = 0M;

            var v_int_len = 0;
            var v_int_cusor = 0;
            var v_int_differenz = 0;

            var v_bol_text_vorderungsbehandlung = false;

            // Runs once; each break leaves the block and still reaches the height adjustment at
            // the end.
            for (int i = 1; i == 1; i++) {

                // Interne Methoden triggern auch das TextChanged-Event, das darf aber nicht
                // ausgeführt werden. Wichtig!
                if (this.pr_textbox_text_changed_nicht_ausfuehren == true) {
                    break;
                }

                if (string.IsNullOrEmpty(this.Text) == true) {
                    break;
                }

                this.pr_textbox_text_changed_nicht_ausfuehren = true;

                v_int_len = 0;
                // Length before reformatting, used to shift the caret by as many characters as
                // formatting adds or removes.
                v_int_len = this.Text.Length;

                v_str_text = string.Empty;
                v_str_text = this.pr_f_nur_zahlen(this.Text);

                if (string.IsNullOrEmpty(v_str_text) == true) {
                    // Input with no usable characters is cleared entirely.
                    this.Text = string.Empty;
                    this.pr_textbox_text_changed_nicht_ausfuehren = false;
                    break;
                }

                v_int_cusor = 0;
                v_int_cusor = this.SelectionStart;

                // Den Querstrich da behandeln wo er hin gehört
                v_str_text = this.pr_f_string_korrigieren(v_str_text, "-");

                // das erste Komma
                v_str_text = this.pr_f_string_korrigieren(v_str_text, ",");

                // alle Außnahmen raus, wird ein sauberer Wert final übergeben
                v_dec = 0M;

                var v_bol_dec_ok = false;
                // Parses with the current culture; failure covers partial input such as a lone
                // "-".
                v_bol_dec_ok = decimal.TryParse(v_str_text, out v_dec);

                if (v_bol_dec_ok == false) {

                    // Unparseable input is shown stripped but unformatted, with the caret put back
                    // where it was.
                    this.Text = v_str_text;
                    this.SelectionStart = v_int_cusor;

                    this.pr_textbox_text_changed_nicht_ausfuehren = false;
                    break;

                }

                this.pr_v_einfaerben(v_dec);

                v_bol_text_vorderungsbehandlung = false;
                // The format drops a trailing comma, so it is remembered here and appended again,
                // letting the user continue typing decimals.
                v_bol_text_vorderungsbehandlung = v_str_text.EndsWith(",") == true;

                this.pr_format = string.Empty;
                this.pr_format = this.pr_f_format_definieren(v_dec);

                v_str_text = string.Empty;
                v_str_text = string.Format(this.pr_format, v_dec);

                if (v_bol_text_vorderungsbehandlung == true) {

                    v_str_text += ",";

                } // if (v_bol_text_vorderungsbehandlung == true) {

                v_int_differenz = 0;
                // Example: "1234" with the caret at 4 formats with one group separator to five
                // characters, so the difference is 1 and the caret moves to 5; Math.Max keeps it
                // from going below 0.
                v_int_differenz = v_str_text.Length - v_int_len;

                if (v_int_differenz != 0) {
                    v_int_cusor = Math.Max(0, v_int_cusor + v_int_differenz);
                }

                this.Text = v_str_text;

                // Cleared before SelectionStart is set, so no nested text change remains blocked.
                this.pr_textbox_text_changed_nicht_ausfuehren = false;

                this.SelectionStart = v_int_cusor;

            } // for (int i = 1; i == 1; i++) {

            this.pr_v_textbox_hoehe_anpassen();

        } // pr_v_this_text_changed

        /// <summary>
        /// Takes the child's new text as the value and formats it for display only; passing false
        /// means nothing is written back, so the child is not changed again.
        /// </summary>
        private void pr_v_textbox_uebergabe_text_changed(object sender, EventArgs e)
        {

            while (1 == 1) {

                // False while pr_v_wert_uebernahme itself writes the child's Text, which would
                // otherwise echo back into the display.
                if (this.pr_wert_uebergabe_an_binding == false) {
                    break;
                }

                // Flag auf false  
                pr_benutzereingabe = false;

                TextBox v_tBox_sender = null;

                v_tBox_sender = null;
                // Sender is assumed to be a TextBox; this handler is only attached to the child.
                v_tBox_sender = (TextBox)sender;

                var v_str_text = string.Empty;
                v_str_text = v_tBox_sender.Text;

                // jetzt wird der Wert formatiert und der interne Wert übergeben
                this.pr_v_wert_uebernahme(v_str_text, false);

                v_tBox_sender = null;

                break;

            } // while

        } // pr_v_textbox_uebergabe_text_changed

        /// <summary>
        /// Convert.ToString turns null into an empty string, which is returned as is. Example:
        /// "1.234,5 EUR" becomes "1234,5", so dots are removed along with letters and spaces.
        /// </summary>
        private string pr_f_nur_zahlen(object l_objekt)
        {

            var v_str_result = string.Empty;
            var v_str_eingabe = string.Empty;

            v_str_result = string.Empty;
            v_str_eingabe = Convert.ToString(l_objekt);

            while (1 == 1) {

                if (string.IsNullOrEmpty(v_str_eingabe) == true) {
                    return string.Empty;
                }

                var v_str_temp = string.Empty;
                v_str_temp = Regex.Replace(v_str_eingabe, "[^0-9,-]+", string.Empty);

                v_str_eingabe = string.Empty;
                v_str_eingabe = v_str_temp;

                v_str_result = v_str_eingabe;

                break;

            } // while (1 == 1) {

            return v_str_result;

        } // pr_f_nur_zahlen

        /// <summary>
        /// Builds a composite format string for string.Format. Example with the maximum 2 during
        /// typing: 1234,56 turns into "1234,56", the comma is at index 4, 7 - 4 - 1 = 2 decimals,
        /// giving "{0:#,##0.00}".
        /// </summary>
        private string pr_f_format_definieren(decimal? l_dec)
        {

            var v_str_result = string.Empty;
            var v_str_temp = string.Empty;
            var v_int_cusor = 0;

            var v_bol_komma = false;

            v_int_cusor = 0;

            if (l_dec.HasValue == true) {

                v_str_result = string.Empty;
                // Converts with the current culture, so decimals are found only where that culture
                // writes a comma.
                v_str_result = Convert.ToString(l_dec);

                v_bol_komma = false;

                if (v_str_result.Contains(",") == true) {

                    v_bol_komma = true;

                    // der Wert ohne die Vorkommastellen
                    v_int_cusor = v_str_result.Length - v_str_result.IndexOf(",");

                    // Length minus comma index counts the comma too, so one is subtracted to leave
                    // only the decimals.
                    v_int_cusor--;

                }

            }

            v_str_temp = string.Empty;
            v_str_temp = "{0:#,##0}";

            // Negative maximum: exactly as many decimals as the value shows, which
            // pr_v_wert_uebernahme can reduce by trimming trailing zeros.
            if (this.pr_anz_dezimalstellen_max < 0) {

                v_str_temp = this.pr_f_format_standard_n_dezimalstellen(v_int_cusor);

            } else if (this.pr_anz_dezimalstellen_max == 2) {

                // Not typing: use the fixed pattern chosen by the minimum decimal count.
                if (this.pr_benutzereingabe == false) {
                    
                    v_str_temp = this.pr_f_format_standard_0_bis_2_dezimalstellen();
                
                } else {

                    // While typing, the decimals already entered are kept, including trailing
                    // zeros such as "1,50".
                    if (v_bol_komma == true) {

                        v_str_temp = string.Empty;
                        v_str_temp = "{0:#,##0.";

                        for (int i = 0; i < v_int_cusor; i++) {
                            v_str_temp += "0";
                        }

                        v_str_temp += "}";

                    } else {

                        v_str_temp = this.pr_f_format_standard_0_bis_2_dezimalstellen();

                    }
                
                }

            } else {

                // Any other maximum prints the value with no grouping or fixed decimals.
                v_str_temp = "{0}";

            }

            v_str_result = string.Empty;
            v_str_result = v_str_temp;

            return v_str_result;

        } // pr_f_format_definieren

        /// <summary>
        /// Returns 0 for null, empty, a lone "-", text with a double quote or text no rule parses.
        /// Example: "12.5" parses in en-US as 12.5, "12,5" and "1.234,5" parse in de-DE as 12.5 and
        /// 1234.5, and "1.234.567" fails in en-US and then parses in de-DE as 1234567.
        /// </summary>
        private decimal pr_f_convert_to_decimal_v1(object l_objekt)
        {

            var v_str_eingabe = string.Empty;
            var v_d_result = 0M;

            var v_d_temp = 0M;
            var v_bol_ok = false;

            v_str_eingabe = string.Empty;
            v_d_result = 0M;

            v_d_temp = 0M;
            v_bol_ok = false;

            for (int i = 1; i == 1; i++) {

                if (l_objekt == null) {
                    break;
                }

                v_str_eingabe = string.Empty;
                v_str_eingabe = Convert.ToString(l_objekt);

                if (string.IsNullOrEmpty(v_str_eingabe) == true) {
                    break;
                }

                if (v_str_eingabe == "-") {
                    break;
                }

                if (v_str_eingabe.Contains("\"") == true) {
                    break;
                }

                v_d_temp = 0M;
                v_bol_ok = false;

                if (v_str_eingabe.Contains(".") == false && v_str_eingabe.Contains(",") == false) {

                    // No separator: en-US parsing of plain digits with an optional leading sign.
                    v_bol_ok = decimal.TryParse(v_str_eingabe, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("en-US"), out v_d_temp);

                } else {

                    if (v_str_eingabe.Contains(".") == true && v_str_eingabe.Contains(",") == false) {

                        // A single dot is read as a decimal point first; the de-DE retry with
                        // thousands handles dots used as group separators.
                        v_bol_ok = decimal.TryParse(v_str_eingabe, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, new System.Globalization.CultureInfo("en-US"), out v_d_temp);

                        if (v_bol_ok == false) {

                            v_bol_ok = decimal.TryParse(v_str_eingabe, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("de-DE"), out v_d_temp);

                        }

                    } else if (v_str_eingabe.Contains(",") == true && v_str_eingabe.Contains(".") == false) {

                        v_bol_ok = decimal.TryParse(v_str_eingabe, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("de-DE"), out v_d_temp);

                    } else if (v_str_eingabe.Contains(",") == true && v_str_eingabe.Contains(".") == true) {

                        // Both separators present: dots are read as grouping and the comma as the
                        // decimal point.
                        v_bol_ok = decimal.TryParse(v_str_eingabe, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint | System.Globalization.NumberStyles.AllowThousands, new System.Globalization.CultureInfo("de-DE"), out v_d_temp);

                    }
                }

                if (v_bol_ok == false) {
                    break;
                }

                v_d_result = v_d_temp;

            } // for (int i = 1; i == 1; i++) {

            return v_d_result;

        } // pr_f_convert_to_decimal_v1

        /// <summary>
        /// Formats the text into this control; when l_uebergabe is true, also writes the value to
        /// the child with "." as decimal separator. Text that fails to parse leaves both boxes
        /// unchanged.
        /// </summary>
        private void pr_v_wert_uebernahme(string l_text, bool l_uebergabe)
        {

            var v_str_text = string.Empty;
            var v_dec = 0M;

            // Blocks the TextChanged handler for the whole update; it is cleared again at the end
            // on every path.
            this.pr_textbox_text_changed_nicht_ausfuehren = true;

            if (string.IsNullOrEmpty(l_text) == true) {

                this.Text = string.Empty;
                // Empty input clears the child too, regardless of l_uebergabe.
                p_textbox_uebergabe.Text = string.Empty;

            } else {

                v_dec = 0M;

                var v_bol_ok = false;
                // Only a validity check with the current culture; the value used is re-parsed
                // below.
                v_bol_ok = decimal.TryParse(l_text, out v_dec);

                if (v_bol_ok == true) {

                    if (this.pr_anz_dezimalstellen_max == -1) {

                        var v_dec_nachkommastellen = v_dec - Math.Truncate(v_dec);

                        if (v_dec_nachkommastellen != 0M) {

                            // Example with the maximum -1: "1,500" becomes "1,5", so the parsed
                            // value carries one decimal and the format shows "1,5" instead of
                            // "1,500".
                            l_text = l_text.TrimEnd(new Char[] { '0' });

                        }

                    }

                    v_dec = 0M;
                    // Re-parses the possibly trimmed text with fixed en-US and de-DE rules, so the
                    // scale of the decimal follows the trimmed text.
                    v_dec = this.pr_f_convert_to_decimal_v1(l_text);


                    this.pr_v_einfaerben(v_dec);

                    this.pr_format = string.Empty;
                    this.pr_format = this.pr_f_format_definieren(v_dec);

                    v_str_text = string.Empty;
                    v_str_text = string.Format(this.pr_format, v_dec);

                    this.Text = v_str_text;

                    if (l_uebergabe == true) {

                        this.pr_wert_uebergabe_an_binding = false;

                        // The binding flag is off during this write so the child's handler does
                        // not feed the value back; commas in the current culture's output are
                        // replaced by dots.
                        p_textbox_uebergabe.Text = Convert.ToString(v_dec).Replace(",", ".");

                        this.pr_wert_uebergabe_an_binding = true;

                    }

                } // if (v_bol_ok == true) {

            } // if (string.IsNullOrEmpty(l_text) == true) {

            this.pr_textbox_text_changed_nicht_ausfuehren = false;

        } // pr_v_wert_uebernahme

        /// <summary>
        /// Example: 3 gives "{0:#,##0.000}".
        /// </summary>
        private string pr_f_format_standard_n_dezimalstellen(int l_anz_dezimalstellen)
        {

            var v_str_temp = string.Empty;

            v_str_temp = string.Empty;
            v_str_temp = "{0:#,##0.";

            for (int i = 0; i < l_anz_dezimalstellen; i++) {
                v_str_temp += "0";
            }

            v_str_temp += "}";

            return v_str_temp;


        } // pr_f_format_standard_n_dezimalstellen

        /// <summary>
        /// 0 shows up to two optional decimals, 1 at least one and 2 always two; any other minimum
        /// leaves the string empty.
        /// </summary>
        private string pr_f_format_standard_0_bis_2_dezimalstellen()
        {

            var v_str_temp = string.Empty;

            v_str_temp = string.Empty;

            if (this.pr_anz_dezimalstellen_min == 0) {
                v_str_temp = "{0:#,##0.##}";
            }
            else if (this.pr_anz_dezimalstellen_min == 1) {
                v_str_temp = "{0:#,##0.0#}";
            }
            else if (this.pr_anz_dezimalstellen_min == 2) {
                v_str_temp = "{0:#,##0.00}";
            }

            return v_str_temp;


        } // pr_f_format_standard_0_bis_2_dezimalstellen

        /// <summary>
        /// Negative values are drawn in red, all others in p_schrift_farbe_textbox.
        /// </summary>
        private void pr_v_einfaerben(decimal l_dec)
        {

            if (l_dec < 0M) {

                this.ForeColor = Color.Red;

            } else {

                this.ForeColor = this.p_schrift_farbe_textbox;

                // Repaints the control at once so the colour change is shown immediately.
                this.Refresh();

            }

        } // pr_v_einfaerben

        /// <summary>
        /// Keeps only the first occurrence of l_zeichen. A leading one stays in front, e.g. "-1-2"
        /// becomes "-12"; otherwise later ones are dropped in place, e.g. "1,2,3" becomes "1,23".
        /// </summary>
        private string pr_f_string_korrigieren(string l_text, string l_zeichen)
        {

            // das erste Komma, das nächste wird rausgefiltert
            // Wird kein Komma gefunden: einfach String unverändert liefern 
            if (l_text.Contains(l_zeichen) != true) {

                return l_text;

                // das erste Komma, das nächste wird rausgefiltert
            } else if (l_text.StartsWith(l_zeichen) == true) {

                l_text = l_zeichen + l_text.Substring(1).Replace(l_zeichen, string.Empty);

                return l_text;

                // alle Kommas raus bis Auf das Erste
            } else {

                CharEnumerator v_tenum_anz_zeichen = null;
                v_tenum_anz_zeichen = null;

                v_tenum_anz_zeichen = l_text.GetEnumerator();
                var v_str_neu_aufzubauen = string.Empty;
                var v_int_counter = 0;

                // Walks every character and counts matches, skipping each match after the first.
                while (v_tenum_anz_zeichen.MoveNext()) {

                    if (Convert.ToString(v_tenum_anz_zeichen.Current) == l_zeichen) {

                        v_int_counter++;

                        if (v_int_counter > 1) {
                            continue;
                        }

                    }

                    v_str_neu_aufzubauen += v_tenum_anz_zeichen.Current;

                } // while (v_tenum_anz_zeichen.MoveNext()) {

                l_text = string.Empty;
                l_text = v_str_neu_aufzubauen;

                v_tenum_anz_zeichen = null;

                return l_text;

            }

        } // pr_f_string_korrigieren

        /// <summary>
        /// Grows the control to fit its text wrapped at the current width, never shrinking below
        /// pr_standardhoehe; does nothing while hidden or not focusable.
        /// </summary>
        private void pr_v_textbox_hoehe_anpassen()
        {

            Size v_tSize;
            var v_int_PreferredHeight = 0;
            var v_int_height = 0;

            if (this.Visible == false)
            {
                return;
            }
            if (this.CanFocus == false)
            {
                return;
            }

            if (string.IsNullOrEmpty(this.Text) == true)
            {
                // Empty text resets to the one-line height; MinimumSize keeps later resizes from
                // going below it.
                this.MinimumSize = new Size(0, this.pr_standardhoehe);
                this.Size = new Size(this.Width, this.pr_standardhoehe);
            }
            else
            {

                // Height 0 in the proposed size lets the measured height follow the wrapped lines
                // at the current width.
                v_tSize = TextRenderer.MeasureText(this.Text, this.Font, new Size(this.Width, 0), TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);

                v_int_PreferredHeight = 0;
                v_int_height = 0;

                v_int_PreferredHeight = v_tSize.Height;

                if (v_int_PreferredHeight <= this.pr_standardhoehe)
                {

                    v_int_height = this.pr_standardhoehe;

                }
                else
                {

                    // Example: standard 20 and font height 15 give a padding of 5, so text
                    // measured at 30 gets height 35.
                    v_int_height = v_int_PreferredHeight + this.pr_differenz;

                }

                // Returns when nothing changes; setting Size raises Resize, whose handler calls
                // this method again, and this check ends that repeat.
                if (this.Height == v_int_height)
                {
                    return;
                }

                this.MinimumSize = new Size(0, this.pr_standardhoehe);
                this.Size = new Size(this.Width, v_int_height);

            }

        } // pr_v_textbox_hoehe_anpassen

        #endregion

    } // public class uc_textbox_zahl

} // namespace ns_bits_controls

//-------------------------------------------------------------------------------------------------------------------+
//									DokuStart
//-------------------------------------------------------------------------------------------------------------------+
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

//-------------------------------------------------------------------------------------------------------------------+
//									DokuEnde
//-------------------------------------------------------------------------------------------------------------------+
namespace ns_bits_controls
{
    /// <summary>
    /// Handles events for the numeric text control p_uc_textbox_zahl, showing numbers in German
    /// notation (dot for thousands, comma for decimals) and passing the value to the companion
    /// textbox p_textbox_uebergabe with a dot as decimal separator. On each text change the input
    /// is reduced to digits, commas and minus signs, parsed to decimal, formatted again with a
    /// pattern chosen from p_anz_dezimalstellen_max, and written back with the caret shifted by the
    /// change in length. On lost focus the value is converted with the maximum decimal count,
    /// written to the companion box and shown with the final pattern, while text from a TextBox
    /// sender goes the other way into the control. Two flags on the control,
    /// pr_textbox_text_changed_nicht_ausfuehren and pr_wert_uebergabe_an_binding, keep these
    /// handlers from setting one another off while they write text. The control's height is
    /// recalculated after text changes and resizes so wrapped text fits.
    /// </summary>
    public class uc_textbox_text_code_02
    {

        // *---------------------------------------------------------------------------------+
        // *									Properties
        // *---------------------------------------------------------------------------------+
        public uc_textbox_zahl p_uc_textbox_zahl;
        

        // *---------------------------------------------------------------------------------+
        // *									New
        // *---------------------------------------------------------------------------------+
        public uc_textbox_text_code_02(uc_textbox_zahl l_uc_textbox_zahl)
        {
            // Every handler reads and writes state through this control, so it must be set before
            // any handler runs; nothing here checks it for null.
            p_uc_textbox_zahl = l_uc_textbox_zahl;
        }
    


        //-------------------------------------------------------------------------------------------------------------------+
        //											pr_v_visible_changed
        //-------------------------------------------------------------------------------------------------------------------+
        private void pr_v_visible_changed(object sender, EventArgs e)
        {
            // The companion textbox is hidden each time this runs, whatever the new visibility is.
            p_uc_textbox_zahl.p_textbox_uebergabe.Hide();
        }




        //-------------------------------------------------------------------------------------------------------------------+
        //											this_resize
        //-------------------------------------------------------------------------------------------------------------------+
        public void pr_v_this_resize(object sender, EventArgs e)
        {

            // Wrapped text may need more or fewer lines once the width changes, so the height is
            // recalculated.
            pr_v_textbox_hoehe_anpassen();
            

        }


        public void pr_v_this_key_down(object sender, KeyEventArgs e)
        {
            // Marks the current text as typed by the user; pr_v_this_lost_focus sets the flag back
            // to false.
            p_uc_textbox_zahl.pr_benutzereingabe = true;
        }

        private void pr_v_this_preview_key_down(object sender, PreviewKeyDownEventArgs e)
        {

            

        }

        //-------------------------------------------------------------------------------------------------------------------+
        //											this_text_changed
        //-------------------------------------------------------------------------------------------------------------------+
        public void pr_v_this_text_changed(object sender, EventArgs e)
        {
            string l_text = null;

            int l_text_border = 0;

            int l_cursor_position_diff = 0;
            int l_cursor_position = 0;

            byte l_byte = 0;
            byte l_loop1 = 0;

            l_byte = 1;
            l_loop1 = 1;

            // Runs exactly once, because l_loop1 starts equal to l_byte and then becomes 2, so the
            // body works as a block that each break can leave early, while the height update and
            // flag reset after the loop still run.
            for (; l_loop1 == l_byte; l_loop1++)
            {

                //---------------------------+
                // Sender Check
                //---------------------------+
                if (p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren) break;


                // Together with the flag check above, this stops the handler when the box is empty
                // and when its own Text assignments raise TextChanged again.
                if (string.IsNullOrEmpty(p_uc_textbox_zahl.Text)) break;


                // Set before the empty-text write below so that this write does not start another
                // round of formatting; the flag is cleared again after the loop.
                p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = true;


                //---------------------------+
                // Dezimalstellen formatieren
                //---------------------------+
                l_text_border = 0;
                // Length before formatting, compared later with the formatted length to move the
                // caret.
                l_text_border = p_uc_textbox_zahl.Text.Length;


                //---------------------------+
                // Setze den Cursor neu
                //---------------------------+
                l_text = string.Empty;
                // Keeps only digits, commas and minus signs, so '1.234,5' becomes '1234,5' and the
                // grouping dots from the previous pass do not get in the way of parsing again.
                l_text = pr_f_nur_zahlen(p_uc_textbox_zahl.Text);

                if (string.IsNullOrEmpty(l_text))
                {
                    // Input with no digit, comma or minus, such as 'abc', empties the box; the
                    // break leaves the suppression flag set until the reset after the loop.
                    p_uc_textbox_zahl.Text = string.Empty;
                    break;
                }


                l_cursor_position = 0;
                // Caret position in the old text, read before Text is replaced.
                l_cursor_position = p_uc_textbox_zahl.SelectionStart;


                // Must be cleared first, because pr_f_this_text_changed_ausfuehren returns null at
                // once while the flag is set.
                p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = false;
                l_text = string.Empty;
                l_text = pr_f_this_text_changed_ausfuehren();


                //---------------------------+
                // Unterschied der Zeichenanzahl der beiden Texte
                //---------------------------+
                l_cursor_position_diff = 0;
                // Positive when grouping dots were added, negative when characters went away; e.g.
                // old '1234' (4 chars) formatted as '1.234' (5 chars) gives 1, so a caret at 4
                // moves to 5 and stays behind the last digit.
                l_cursor_position_diff = l_text.Length - l_text_border;


                if (l_cursor_position_diff != 0)
                {
                    // Clamped at 0 so a shorter text cannot give a negative SelectionStart.
                    l_cursor_position = Math.Max(0, l_cursor_position + l_cursor_position_diff);
                }



                // With the flag set, the TextChanged raised by this assignment returns at once
                // instead of formatting again.
                p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = true;
                p_uc_textbox_zahl.Text = l_text;

                p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = false;
                // Restored only after the new text is in place, so it refers to the formatted
                // text.
                p_uc_textbox_zahl.SelectionStart = l_cursor_position;



            }//Ende_While


            l_loop1 = 0;

            // Height is adjusted on every path, the early breaks included, so a box that was just
            // emptied goes back to the standard height.
            pr_v_textbox_hoehe_anpassen();

            // Cleared here because the empty-text break leaves it set; without this, every later
            // text change would be ignored.
            p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = false;

        }//Ende_Methode



        //-------------------------------------------------------------------------------------------------------------------+
        //											this_lost_focus
        //-------------------------------------------------------------------------------------------------------------------+
        public void pr_v_this_lost_focus(object sender, EventArgs e)
        {
            string l_text = null;

            //---------------------------+
            // Decimal
            //---------------------------+
            decimal l_betrag = 0;

            // Stays set for the whole handler so that pr_v_textbox_uebergabe_text_changed ignores
            // the write to p_textbox_uebergabe below and does not write back into this control.
            p_uc_textbox_zahl.pr_wert_uebergabe_an_binding = true;
            p_uc_textbox_zahl.pr_benutzereingabe = false;


            if (!string.IsNullOrEmpty(p_uc_textbox_zahl.Text))
            {
                l_betrag = 0;
                // Parses the shown text after stripping, e.g. '1.234,5' becomes '1234,5' and then
                // 1234.5 through the de-DE branch, and applies the rounding for the maximum
                // decimal count.
                l_betrag = pr_f_convert_to_decimal_v1(pr_f_nur_zahlen(p_uc_textbox_zahl.Text), p_uc_textbox_zahl.p_anz_dezimalstellen_max);


                // The companion box gets the value with a dot as decimal separator, the form that
                // the dot-only branch of pr_f_convert_to_decimal_v1 parses with en-US.
                p_uc_textbox_zahl.p_textbox_uebergabe.Text = pr_f_decimal_zu_string_mit_dezimalpunkt(l_betrag);

                l_text = null;
                // l_eingabe false selects the final display pattern, and the text is built from
                // the current Text, not from l_betrag; e.g. with max 2 and min not 0, '1.234,5' is
                // shown as '1.234,50'.
                l_text = pr_f_this_text_changed_ausfuehren(false);


                p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = true;
                // Written with the suppression flag so that pr_v_this_text_changed does not format
                // the result again with the typing pattern.
                p_uc_textbox_zahl.Text = l_text;
                p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren = false;


            }
            else
            {
                // An empty display clears the companion value as well.
                p_uc_textbox_zahl.p_textbox_uebergabe.Text = string.Empty;
            }

            p_uc_textbox_zahl.pr_wert_uebergabe_an_binding = false;
        }

        //-------------------------------------------------------------------------------------------------------------------+
        //										textbox_uebergabe_text_changed
        //-------------------------------------------------------------------------------------------------------------------+
        public void pr_v_textbox_uebergabe_text_changed(object sender, EventArgs e)
        {
            TextBox l_textbox = null;

            //---------------------------+
            // Decimal
            //---------------------------+
            decimal l_betrag = 0;


            // Returns while pr_v_this_lost_focus is writing the companion value, so the value is
            // not sent back into the control it came from.
            if (p_uc_textbox_zahl.pr_wert_uebergabe_an_binding)
            {
                return;
            }



            l_textbox = null;
            // The sender must be a TextBox, otherwise the cast throws InvalidCastException.
            l_textbox = (TextBox)sender;



            l_betrag = 0;
            // Parsed and rounded with the maximum decimal count; text that does not parse gives 0,
            // and that 0 is then shown.
            l_betrag = pr_f_convert_to_decimal_v1(l_textbox.Text, p_uc_textbox_zahl.p_anz_dezimalstellen_max);

            // Both handlers are detached so that neither runs during the assignment below.
            // Removing a handler that is not attached does nothing, and the += afterwards attaches
            // both in any case.
            p_uc_textbox_zahl.TextChanged -= new EventHandler(pr_v_this_text_changed);
            p_uc_textbox_zahl.LostFocus -= new EventHandler(pr_v_this_lost_focus);


            // With l_dezimalstellen_muss true the full maximum of decimals is shown, e.g. 1234.5
            // with max 2 becomes '1.234,50' under a German current culture.
            p_uc_textbox_zahl.Text = pr_decimal_in_deutsches_format(l_betrag, true);


            p_uc_textbox_zahl.TextChanged += new EventHandler(pr_v_this_text_changed);
            p_uc_textbox_zahl.LostFocus += new EventHandler(pr_v_this_lost_focus);


            l_textbox = null;

        }


        //-------------------------------------------------------------------------------------------------------------------+
        //											this_text_changed_ausfuehren
        //-------------------------------------------------------------------------------------------------------------------+
        private string pr_f_this_text_changed_ausfuehren(bool l_eingabe = true)
        {

            // Builds the display text from the control's current Text: strip it, parse without
            // rounding, choose a custom numeric pattern from the typed decimal count and
            // p_anz_dezimalstellen_max, then format with de-DE. l_eingabe true picks the pattern
            // for typing, false the pattern for the finished value. Returns null when the flag is
            // set or the text is empty, and returns '-' unchanged.
            string[] l_split = null;
            string l_text = null;
            string l_format = null;
            int l_cursorposition = 0;
            int l_anz_dezimalstellen = 0;

            //---------------------------+
            // Decimal
            //---------------------------+
            decimal l_betrag = 0;
            
            bool l_ansonsten_komma_entfernen = false;

            //---------------------------+
            // Rückgabewert
            //---------------------------+
            string l_result = null;


            l_result = null;

            //---------------------------+
            // Sender Check
            //---------------------------+
            if (p_uc_textbox_zahl.pr_textbox_text_changed_nicht_ausfuehren) return l_result;


            if (string.IsNullOrEmpty(p_uc_textbox_zahl.Text)) return l_result;


            //---------------------------+
            // Formatiere die Zahl (weiches Format)
            //---------------------------+
            l_text = string.Empty;
            l_text = pr_f_nur_zahlen(p_uc_textbox_zahl.Text);
            if (string.IsNullOrEmpty(l_text))
            {
                // Empties the box when nothing numeric is left, and returns null to signal the
                // same.
                p_uc_textbox_zahl.Text = string.Empty;
                return l_result;
            }
            // A lone minus cannot be parsed, so it is returned as typed and a negative number can
            // be started.
            if (l_text == "-") return l_text;


            //---------------------------+
            // Setze die Position des Cursors
            //---------------------------+
            l_cursorposition = 0;
            l_cursorposition = p_uc_textbox_zahl.SelectionStart;


            l_ansonsten_komma_entfernen = false;
            // A trailing comma means decimals are about to be typed; parsing '12,' gives 12 and
            // formatting drops the comma, so the comma is added back at the end to give '12,'.
            l_ansonsten_komma_entfernen = l_text.EndsWith(",");

            //---------------------------+
            // Zahl ohne Formatierung
            //---------------------------+
            l_betrag = 0;
            // -1 means no rounding, so the parsed value keeps its scale: '1,50' stays 1.50, and
            // its trailing zero counts in the decimal count below.
            l_betrag = pr_f_convert_to_decimal_v1(l_text, -1);


            //---------------------------+
            // Decimal nach String konvertieren
            //---------------------------+
            l_text = string.Empty;
            // Convert.ToString uses the current culture, so the comma check below finds the
            // decimal part only when that culture writes a comma as decimal separator; a whole
            // number has no comma and keeps pr_format.
            l_text = System.Convert.ToString(l_betrag);


            l_format = string.Empty;
            l_format = p_uc_textbox_zahl.pr_format;


            //---------------------------+
            // Prüfe die Anzahl der Dezimalstellen
            //---------------------------+
            l_anz_dezimalstellen = 0;

            if (l_text.Contains(","))
            {
                l_split = null;
                l_split = l_text.Split(',');

                //---------------------------+
                // Bilde den formatstring
                //---------------------------+
                l_anz_dezimalstellen = 0;
                // Digits after the last comma, e.g. '1234,567' gives 3.
                l_anz_dezimalstellen = l_split[l_split.Length - 1].Length;
                
                //---------------------------+
                // Anzahl der Dezimalstellen ist egal
                //---------------------------+
                if (p_uc_textbox_zahl.p_anz_dezimalstellen_max == -1)
                {
                    l_format = string.Empty;
                    // With max -1 every typed decimal is shown: 3 decimals build '{0:#,##0.000}'.
                    l_format = "{0:#,##0.";

                    for (int l_i = 0; l_i < l_anz_dezimalstellen; l_i++)
                    {
                        l_format += "0";

                    }

                    l_format += "}";
                }

                //---------------------------+
                // Anzahl der Dezimalstellen ist 0
                //---------------------------+
                else if (p_uc_textbox_zahl.p_anz_dezimalstellen_max == 0)
                {
                    // Max 0 shows no decimals; only the display drops the fraction, l_betrag is
                    // unchanged.
                    l_format = "{0:#,##0}";
                }

                // 2 Dezimalstellen max
                //---------------------------+
                // Anzahl der Dezimalstellen ist 2
                //---------------------------+
                else if (p_uc_textbox_zahl.p_anz_dezimalstellen_max == 2)
                {
                    //---------------------------+
                    // Es sind keine Cent eingegeben
                    //---------------------------+
                    if (l_anz_dezimalstellen == 0)
                    {

                    }

                    //---------------------------+
                    // Es ist eine Ziffer als Cent eingegeben worden
                    //---------------------------+
                    else if (l_anz_dezimalstellen == 1)
                    {
                        // One decimal typed: '0#' shows it and leaves room for a second, so '1,0'
                        // stays '1,0' while typing.
                        l_format = "{0:#,##0.0#}";
                    }

                    //---------------------------+
                    // Es sind zwei Ziffern als Cent angegeben
                    //---------------------------+
                    else if (l_anz_dezimalstellen > 1)
                    {
                        // Two or more typed decimals are shown rounded to two places, so a third
                        // typed digit does not appear.
                        l_format = "{0:#,##0.00}";
                    }
                }

                //---------------------------+
                // Andere Anzahl: die eingegebenen Stellen, höchstens das Maximum
                //---------------------------+
                else
                {
                    l_format = string.Empty;
                    l_format = "{0:#,##0.";

                    // Any other maximum shows as many decimals as typed, but no more than the
                    // maximum: 4 typed with max 3 gives '{0:#,##0.000}'.
                    for (int l_i = 0; l_i < l_anz_dezimalstellen && l_i < p_uc_textbox_zahl.p_anz_dezimalstellen_max; l_i++)
                    {
                        l_format += "0";

                    }

                    l_format += "}";
                }

            }


            //---------------------------+
            // Findet die Formatierung nicht bei der Benutzereingabe statt
            // Man muss den Text anderes formatieren, als der Eingabe
            //---------------------------+
            if (!l_eingabe)
            {
                //---------------------------+
                // Anzahl der Dezimalstellen ist egal
                //---------------------------+
                if (p_uc_textbox_zahl.p_anz_dezimalstellen_max == -1)
                {
                    // A value without decimals uses the base pattern pr_format; otherwise one zero
                    // per existing decimal keeps the value's own scale.
                    if(l_anz_dezimalstellen == 0)
                    {
                        //---------------------------+
                        // Format wird nicht geändert
                        //---------------------------+
                        l_format = p_uc_textbox_zahl.pr_format;
                    }
                    else
                    {
                        l_format = string.Empty;
                        l_format = "{0:#,##0.";

                        for (int l_i = 0; l_i < l_anz_dezimalstellen; l_i++)
                        {
                            l_format += "0";

                        }

                        l_format += "}";
                    }

                }

                //---------------------------+
                // Anzahl der Dezimalstellen ist 0
                //---------------------------+
                else if (p_uc_textbox_zahl.p_anz_dezimalstellen_max == 0)
                {
                    // Max 0 shows the finished value without decimals.
                    l_format = "{0:#,##0}";
                }

                //---------------------------+
                // Anzahl der Dezimalstellen ist 2
                //---------------------------+
                else if (p_uc_textbox_zahl.p_anz_dezimalstellen_max == 2)
                {
                    //---------------------------+
                    // Es sind keine Cent eingegeben
                    //---------------------------+
                    if (p_uc_textbox_zahl.p_anz_dezimalstellen_min == 0)
                    {
                        // With min 0 the lost-focus display shows decimals only when the value
                        // has them, up to two places.
                        l_format = "{0:#,##0.##}";
                    }
                    //---------------------------+
                    // Es sind zwei Stellen Cent angegeben
                    //---------------------------+
                    else
                    {
                        // Any minimum other than 0 pads to exactly two decimals, so 7 is shown as
                        // '7,00'.
                        l_format = "{0:#,##0.00}";
                    }
                }
            }



            l_text = string.Empty;
            // de-DE gives '.' for thousands and ',' for decimals whatever the current culture,
            // e.g. '{0:#,##0.00}' with 1234.5 gives '1.234,50'. For maxima other than -1, 0 and 2,
            // the finished value keeps the pattern chosen for typing.
            l_text = String.Format(new CultureInfo("de-DE"), l_format, l_betrag);


            if (l_ansonsten_komma_entfernen)
            {
                l_text += ",";
            }


            //---------------------------+
            // Rückgabe
            //---------------------------+
            l_result = l_text;

            l_split = null;


            return l_result;
        }

        //-------------------------------------------------------------------------------------------------------------------+
        //											pr_v_textbox_hoehe_anpassen
        //-------------------------------------------------------------------------------------------------------------------+
        private void pr_v_textbox_hoehe_anpassen()
        {
            // Fits the control's height to its wrapped text, never below pr_standardhoehe.
            Size l_size = new Size();

            // No change while the control is hidden or cannot take focus, e.g. when it is
            // disabled.
            if (!p_uc_textbox_zahl.Visible)
            {
                return;
            }
            if (!p_uc_textbox_zahl.CanFocus)
            {
                return;
            }
            if (string.IsNullOrEmpty(p_uc_textbox_zahl.Text))
            {
                // An empty box goes back to the standard height, and its minimum size is set to
                // match.
                p_uc_textbox_zahl.MinimumSize = new Size(0, p_uc_textbox_zahl.pr_standardhoehe);
                p_uc_textbox_zahl.Size = new Size(p_uc_textbox_zahl.Width, p_uc_textbox_zahl.pr_standardhoehe);
                return;
            }


            l_size = new Size();
            // Measures with the current width as the wrap limit and height 0, so the measured
            // height grows with the number of wrapped lines; TextBoxControl measures the way a
            // text box lays out text.
            l_size = TextRenderer.MeasureText(p_uc_textbox_zahl.Text,
                                            p_uc_textbox_zahl.Font, 
                                            new Size(p_uc_textbox_zahl.Width, 0), 
                                            TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);

            int l_zielhoehe = 0;
            int l_size_height = 0;


            l_size_height = 0;
            l_size_height = l_size.Height;

            if (l_size_height > p_uc_textbox_zahl.pr_standardhoehe)
            {
                // Taller text gets pr_differenz added to the measured height, e.g. measured 45
                // with pr_differenz 6 gives 51; shorter text keeps the standard height.
                l_zielhoehe = l_size_height + p_uc_textbox_zahl.pr_differenz;
            }
            else
            {
                l_zielhoehe = p_uc_textbox_zahl.pr_standardhoehe;
            }


            // Returning when the height already matches avoids a Size assignment that would change
            // nothing.
            if (p_uc_textbox_zahl.Height == l_zielhoehe)
            {
                return;
            }

            // The minimum height keeps the control at standard height or taller, and width 0
            // leaves the width without a minimum.
            p_uc_textbox_zahl.MinimumSize = new Size(0, p_uc_textbox_zahl.pr_standardhoehe);
            p_uc_textbox_zahl.Size = new Size(p_uc_textbox_zahl.Width, l_zielhoehe);

        }

        //-------------------------------------------------------------------------------------------------------------------+
        //											convert_to_decimal_v1
        //-------------------------------------------------------------------------------------------------------------------+
        private decimal pr_f_convert_to_decimal_v1(object l_objekt
                                    , int l_anz_dezimalstellen
                                    )
        {
            // Parses a value to decimal and returns 0 for null, empty text, '-', text with a
            // double quote, or text that does not parse. The separators decide which culture is
            // used, and a non-negative l_anz_dezimalstellen turns on rounding.
            string l_string = null;

            int l_i = 0;


            decimal l_decimal = 0;

            decimal l_result = 0;

            decimal l_differenz = 0;


            bool l_erfolgreich = false;


            decimal l_betrag = 0;

            byte l_byte = 0;
            byte l_loop1 = 0;
            byte l_while = 0;

            l_betrag = 0;

            l_byte = 1;
            l_loop1 = 1;
            while (l_loop1 == l_byte)
            {
                l_loop1++;

            }

            l_loop1 = 0;
            l_while = 1;
            // Runs once as a breakable block; each failed check breaks out and leaves l_result at
            // 0.
            for (; l_while == l_byte; l_while++)
            {
                //---------------------------+
                //	Leere Variablen abfangen
                //---------------------------+
                if (l_objekt == null) break;



                l_string = string.Empty;
                l_string = System.Convert.ToString(l_objekt);


                // Empty text, a lone minus and text with a double quote end here with 0.
                if (string.IsNullOrEmpty(l_string)) break;
                if (l_string == "-") break;
                if (l_string.Contains("\"")) break;


                //---------------------------+
                //	Konvertiere in decimal
                //---------------------------+
                l_decimal = 0;
                // The culture follows the separators: no separator or a dot only uses en-US, so
                // '127' is 127 and '1.8' is 1.8, and a dot is never a grouping mark here; a comma
                // only, or both, uses de-DE with grouping, so '1,8' is 1.8 and '1.234,5' is
                // 1234.5. Only a leading sign is allowed, so '12-3' fails.
                l_erfolgreich = false;

                //---------------------------+
                //	Bsp Werte: 1,8	Bst_1,7	127   -0
                //---------------------------+
                if (!l_string.Contains(".") && !l_string.Contains(","))
                {
                    //---------------------------+
                    //	Bsp Werte: 1,8	Bst_1,7	127   -0
                    //---------------------------+
                    l_erfolgreich = decimal.TryParse(l_string, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out l_decimal);
                }
                else
                {
                    //---------------------------+
                    // Punkt Komma
                    // Bsp Werte: 1.8	Bst_1.7	127   -0
                    //---------------------------+
                    if (l_string.Contains(".") && !l_string.Contains(","))
                    {
                        //---------------------------+
                        // Decimalpunkt ist Zahlenkomma
                        //---------------------------+
                        l_erfolgreich = decimal.TryParse(l_string, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out l_decimal);
                    }

                    //---------------------------+
                    // Komma Punkt
                    // Bsp Werte: 1,8	Bst_1,7	127   -0
                    //---------------------------+
                    else if (l_string.Contains(",") && !l_string.Contains("."))
                    {


                        //---------------------------+
                        // Decimalkomma ist Zahlenkomma
                        //---------------------------+
                        l_erfolgreich = decimal.TryParse(l_string, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, new CultureInfo("de-DE"), out l_decimal);
                    }

                    //---------------------------+
                    // Punkt Komma
                    // Bsp Werte: 1.8	Bst_1.7	127,8   -0,9
                    //---------------------------+
                    else if (l_string.Contains(",") && l_string.Contains("."))
                    {


                        //---------------------------+
                        // Decimalkomma ist Zahlenkomma
                        //---------------------------+
                        l_erfolgreich = decimal.TryParse(l_string, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, new CultureInfo("de-DE"), out l_decimal);
                    }
                }

                // A failed parse leaves the result at 0.
                if (!l_erfolgreich) break;


                //---------------------------+
                // Keine Runden
                //---------------------------+
                if (l_anz_dezimalstellen < 0)
                {
                    // A negative count returns the parsed value unrounded and with its scale.
                    l_result = l_decimal;
                }
                else
                {
                    l_differenz = 0;
                    // Distance to the nearest whole number, which is nonzero exactly when the
                    // value has a fractional part.
                    l_differenz = Math.Abs(l_decimal - Math.Round(l_decimal, 0));


                    l_erfolgreich = false;

                    //---------------------------+
                    // Prüfe, ob dei Differenz best. Nachkommastellen hat
                    //---------------------------+
                    if (l_differenz > 0 || l_differenz < 0)
                    {
                        l_erfolgreich = true;
                    }


                    l_string = string.Empty;
                    l_string = System.Convert.ToString(l_differenz);

                    l_i = 0;
                    l_i = l_string.Length - 2;
                    if (l_string.Contains(","))
                    {
                        l_i--;
                    }



                    if (!l_erfolgreich)
                    {
                        // Whole numbers are returned unchanged, without scaling or rounding.
                        l_result = l_decimal;
                    }
                    else
                    {

                        //---------------------------+
                        //10 für erste Nachkommastelle, 100 für zweite
                        //  10 für d1, 100 für d2, 1000 für d3
                        //---------------------------+
                        l_decimal = l_decimal * (p_uc_textbox_zahl.pr_dec_konstante);

                        // A fractional value is multiplied by pr_dec_konstante and then rounded to
                        // l_anz_dezimalstellen places with midpoints away from zero, so a scaled
                        // 2.345 with 2 places gives 2.35, not the banker's 2.34.
                        l_result = Math.Round(l_decimal, l_anz_dezimalstellen, MidpointRounding.AwayFromZero);
                    }
                }



            }//ende_While

            l_while = 0;

            return l_result;
        }

        //-------------------------------------------------------------------------------------------------------------------+
        //											decimal_in_deutsches_format
        //-------------------------------------------------------------------------------------------------------------------+
        private string pr_decimal_in_deutsches_format(decimal l_zahl, bool l_dezimalstellen_muss = false)
        {
            // Formats a value with a pattern that has one zero per decimal of its fractional part,
            // or p_anz_dezimalstellen_max zeros. string.Format is called without a provider, so
            // the separators follow the current culture.
            string l_result = null;

            string l_format = null;



            decimal l_differenz = 0;

            int l_i = 0;
            int l_anz_dezimalstellen = 0;

            //---------------------------+
            // Rechne die Differenz aus
            //---------------------------+
            l_differenz = 0;
            // Size of the fraction as distance to the nearest integer; Abs and the kept scale
            // preserve the digit count, e.g. 3.70 gives 0.30.
            l_differenz = Math.Abs(l_zahl - Math.Round(l_zahl, 0));


            l_result = string.Empty;

            if (l_differenz != 0)
            {
                // Stays empty for whole numbers, so the count below becomes -2 and no zeros are
                // added.
                l_result = System.Convert.ToString(l_differenz);
            }




            l_format = string.Empty;
            l_format += "{0:#,##0.";



            //---------------------------+
            // Ausgabeinformationen hinzufügen
            //---------------------------+
            if (p_uc_textbox_zahl.p_anz_dezimalstellen_max > 0)
            {

                //---------------------------+
                // Anz Dezimalstellen
                //---------------------------+
                l_anz_dezimalstellen = 0;
                // Subtracts the leading '0' and the separator: '0,25' has 2 decimals.
                l_anz_dezimalstellen = l_result.Length - 2;



                if (!l_dezimalstellen_muss)
                {
                    //---------------------------+
                    // Anzahl der Dezimalstellen wird beschränkt, wenn nötig
                    //---------------------------+
                    if (l_anz_dezimalstellen > p_uc_textbox_zahl.p_anz_dezimalstellen_max)
                    {
                        // Without l_dezimalstellen_muss the count is capped at the maximum, e.g.
                        // 0.125 with max 2 gives two zeros.
                        l_anz_dezimalstellen = p_uc_textbox_zahl.p_anz_dezimalstellen_max;
                    }
                }
                else
                {
                    // With l_dezimalstellen_muss the maximum is always used, so 7 with max 2 gets
                    // '{0:#,##0.00}'.
                    l_anz_dezimalstellen = p_uc_textbox_zahl.p_anz_dezimalstellen_max;
                }

                //---------------------------+
                // Anzahl der Dezimalstellen hinzufügen
                //---------------------------+
                for (l_i = 0; l_i < l_anz_dezimalstellen; l_i++)
                {
                    l_format += "0";
                }
                l_i = 0;
            }
            else
            {

                l_anz_dezimalstellen = 0;
                // With max 0 or below, the value's own decimal count is used with no cap.
                l_anz_dezimalstellen = l_result.Length - 2;

                //---------------------------+
                // Anzahl der Dezimalstellen hinzufügen
                //---------------------------+
                for (l_i = 0; l_i < l_anz_dezimalstellen; l_i++)
                {
                    l_format += "0";
                }
                l_i = 0;

            }

            l_format += "}";


            l_result = string.Empty;

            l_result = string.Format(l_format, l_zahl);



            return l_result;

        }


        //-------------------------------------------------------------------------------------------------------------------+
        //											decimal_zu_string_mit_dezimalpunkt
        //-------------------------------------------------------------------------------------------------------------------+
        private string pr_f_decimal_zu_string_mit_dezimalpunkt(object l_dec)
        {
            // Converts the value to text and replaces every comma with a dot, e.g. 1234,5 under a
            // German culture becomes '1234.5'; text from a culture that already uses a dot is
            // unchanged. If the conversion throws, the empty string set before it is returned.
            string l_result = null;

            try
            {
                l_result = string.Empty;
                l_result = System.Convert.ToString(l_dec);
                l_result = l_result.Replace(",", ".");
            }
            catch
            {

            }

            return l_result;
        }


        //-------------------------------------------------------------------------------------------------------------------+
        //											__f_nur_zahlen
        //-------------------------------------------------------------------------------------------------------------------+
        private string pr_f_nur_zahlen(object l_objekt)
        {
            // Removes every character except digits, commas and minus signs, so dots, spaces and
            // letters all go: '-1.234,5 €' becomes '-1234,5'. Null or empty input returns an empty
            // string. A minus sign anywhere is kept, so '1-2' stays '1-2' and later fails to
            // parse.
            string l_result = null;

            l_result = string.Empty;

            l_result = System.Convert.ToString(l_objekt);

            if (string.IsNullOrEmpty(l_result)) return string.Empty;

            string l_ergebnis = string.Empty;
            l_ergebnis = Regex.Replace(l_result, "[^0-9,-]+", string.Empty);

            l_result = l_ergebnis;

            return l_result;
        }

        // -----------------------------------------------------------------
        // Entferne die Zahlen nach der angegebenen Dezmialstellenanzahl
        // -----------------------------------------------------------------
        private string pr_f_korrektur_anz_dezimalstellen(string l_text)
        {
            // Cuts the text after p_anz_dezimalstellen_max digits that follow the last comma,
            // without rounding, e.g. '12,345' with max 2 becomes '12,34'. Text with no comma, or
            // with too few decimals, is returned as it is.
            int l_stelle = 0;

            //---------------------------+
            // Prüfe, ob ein Komma vorhanden ist
            //---------------------------+
            if (!l_text.Contains(","))
            {
                return l_text;
            }



            //---------------------------+
            // Prüfe, ob nach dem Komma eine Zahl ist
            // Prüfe, ob die Zahl nach dem Komma abgeschnitten werden muss mit der angegebenen Anz. der Dezimalstellen
            //---------------------------+
            l_stelle = 0;
            l_stelle = l_text.LastIndexOf(",");
            // Index just past the last allowed decimal: a comma at index 2 with max 2 gives 5.
            l_stelle = l_stelle + p_uc_textbox_zahl.p_anz_dezimalstellen_max + 1;

            //---------------------------+
            // Prüfe, ob vom Komma aus die Anzahl der Dezimalstellen verfügbar ist
            //---------------------------+
            if (l_stelle > l_text.Length)
            {
                // '12,3' has length 4, which is below 5, so nothing is cut.
                return l_text;
            }

            //---------------------------+
            // Schneide den Text ab
            //---------------------------+
            l_text = l_text.Substring(0, l_stelle);


            return l_text;
        }

    }// Ende_Klasse
}//Ende_Namespace

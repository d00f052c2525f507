/*
 * Converts amounts written in English or German notation into decimals, and writes decimals back
 * as text with a point as separator. Parsing with rounding and p_f_dec_gerundet both multiply by
 * the shared cls_statics.p_dec_konstante before rounding away from zero. Errors are not thrown to
 * the caller. Failed conversions are logged and give 0, and exceptions in the other methods store
 * the result of cls_try.p_f_err in the shared p_stop flag. While p_stop is true,
 * p_f_convert_to_decimal_v1 returns 0.
 */
using System;
using System.Globalization;


namespace pelronor
{
    internal class cls_zahlen
    {
        #region Konstruktoren

        #endregion Konstruktoren

        #region öffentliche Methoden

        /// <summary>
        /// pelronor.cls_zahlen.p_f_convert_to_decimal_v1
        /// </summary>
        /// <param name="l_objekt">Object</param>
        /// <param name="l_anz_dezimalstellen">int</param>
        /// <returns>decimal</returns>
        internal static decimal p_f_convert_to_decimal_v1(object l_objekt, int l_anz_dezimalstellen)
        {
            // Returns 0 in these cases: null, empty text, a lone '-', text containing a double
            // quote, text that fails to parse, or p_stop being set. Otherwise it returns the
            // parsed value, scaled and rounded when l_anz_dezimalstellen is at least 1.
            cls_startwerte.p_v_default();

            String ls_wert = null;

            int li_nachkommastellen = 0;

            decimal ldec_objekt;
            decimal ldec_amount;
            decimal ldec_ausgabewert;

            bool b_convert;

            byte lby_goto = 0;
            byte lby_goon = 0;
            byte lby_end = 0;

            ldec_ausgabewert = 0;

            // The while loop leaves nothing behind; what counts is lby_goto, which stays 1 unless
            // p_stop is true. The for loop then runs its body at most once, and each break leaves
            // ldec_ausgabewert at 0.
            lby_goto = 1;
            lby_goon = 1;
            while (lby_goon == lby_goto)
            {
                ++lby_goon;
            }
            lby_goon = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                lby_goto = 0;
            }

            lby_end = 1;
            for (lby_end = 1; lby_end == lby_goto; lby_end++)
            {
                #region '...Abbruch bei nothing oder leerer Wert
                if (l_objekt == null)
                {
                    break;
                }

                ls_wert = string.Empty;
                // Convert.ToString uses the current culture, so a decimal passed in under a German
                // culture arrives as, for example, '12,5' and is read back by the comma branch.
                ls_wert = Convert.ToString(l_objekt);
                if (string.IsNullOrEmpty(ls_wert))
                {
                    break;
                }
                if (ls_wert == "-")
                {
                    break;
                }

                if (ls_wert.Contains("\""))
                {
                    break;
                }
                #endregion

                ldec_objekt = 0;
                b_convert = false;

                #region '...Konvertieren in Dezimalvariable

                // How the separator is read: with no mark or only '.', the text is read as en-US
                // without thousands groups, so '1234.56' gives 1234.56. With only ',' or with both
                // marks, it is read as de-DE with thousands groups, so '12,5' gives 12.5 and
                // '1.234,56' gives 1234.56.
                if (!ls_wert.Contains(".") & !ls_wert.Contains(","))
                {
                    b_convert = decimal.TryParse(ls_wert, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out ldec_objekt);
                }
                else if (ls_wert.Contains(".") & !ls_wert.Contains(","))
                {
                    b_convert = decimal.TryParse(ls_wert, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out ldec_objekt);
                }
                else if (ls_wert.Contains(",") & !ls_wert.Contains("."))
                {
                    b_convert = decimal.TryParse(ls_wert, System.Globalization.NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, new CultureInfo("de-DE"), out ldec_objekt);
                }
                else if (ls_wert.Contains(",") & ls_wert.Contains("."))
                {
                    b_convert = decimal.TryParse(ls_wert, System.Globalization.NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, new CultureInfo("de-DE"), out ldec_objekt);
                }

                if (!b_convert)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_convert_to_decimal_v1) + "Beim Konvertieren in den Typ \"decimal\" ist ein Fehler aufgetreten.", true);
                    break;
                }

                #endregion

                #region '...Nachbehandlung, sofern Zahl geändert wird (+/- 0,000000001)

                // With fewer than 1 place the value is returned exactly as parsed, without scaling
                // or rounding.
                if (l_anz_dezimalstellen < 1)
                {
                    ldec_ausgabewert = ldec_objekt;
                }
                else
                {
                    ldec_amount = 0;
                    ldec_amount = Math.Abs(ldec_objekt - Math.Round(ldec_objekt, 0));
                    ls_wert = string.Empty;
                    ls_wert = Convert.ToString(ldec_amount);

                    li_nachkommastellen = 0;
                    li_nachkommastellen = ls_wert.Length - 2;

                    // Scaling comes before rounding, and rounding goes away from zero: at two
                    // places a scaled 2.345 becomes 2.35 and -2.345 becomes -2.35.
                    ldec_objekt *= cls_statics.p_dec_konstante;

                    ldec_ausgabewert = Math.Round(ldec_objekt, l_anz_dezimalstellen, MidpointRounding.AwayFromZero);

                }
                #endregion
            }
            lby_end = 0;

            return ldec_ausgabewert;
        }

        /// <summary>
        /// pelronor.cls_zahlen.p_f_decimal_zu_string_mit_dezimalpunkt
        /// </summary>
        /// <param name="l_dec"></param>
        /// <returns></returns>
        internal static string p_f_decimal_zu_string_mit_dezimalpunkt(object l_dec)
        {
            // Formats with the current culture and turns every comma into a point; for example,
            // 1234,5 under a German culture becomes '1234.5'. A null argument gives an empty
            // string.
            cls_startwerte.p_v_default();

            String ls_amount = null;

            try
            {
                ls_amount = string.Empty;
                ls_amount = Convert.ToString(l_dec);
                ls_amount = ls_amount.Replace(",", ".");
            }
            catch (Exception ex)
            {
                // The exception goes to cls_try.p_f_err and its result becomes p_stop; the method
                // then returns whatever text it had built by then.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, String.Format("{0}", 1));
            }
            return ls_amount;
        }

        /// <summary>
        /// pelronor.cls_zahlen.p_f_dec_gerundet
        /// </summary>
        /// <param name="l_dec"></param>
        /// <returns></returns>
        internal static decimal p_f_dec_gerundet(decimal l_dec, int l_anz_dezimalstellen)
        {
            // Same scaling and away-from-zero rounding as p_f_convert_to_decimal_v1, for a value
            // that is already a decimal.
            cls_startwerte.p_v_default();

            decimal ldec_ausgabewert;

            ldec_ausgabewert = 0;

            try
            {
                ldec_ausgabewert = 0;
                ldec_ausgabewert = l_dec * cls_statics.p_dec_konstante;
                ldec_ausgabewert = Math.Round(ldec_ausgabewert, l_anz_dezimalstellen, MidpointRounding.AwayFromZero);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, String.Format("{0}", 1));
            }
            return ldec_ausgabewert;
        }

        /// <summary>
        /// pelronor.cls_zahlen.p_f_decimal_to_string_v1
        /// </summary>
        /// <param name="l_zahl"></param>
        /// <returns></returns>
        internal static string p_f_decimal_to_string_v1(decimal l_zahl)
        {
            // Zero is answered up front because a decimal keeps its scale, so 0.00m would
            // otherwise come out as '0.00'.
            cls_startwerte.p_v_default();

            String ls_wert = null;

            if (l_zahl == 0)
            {
                return "0";
            }

            try
            {
                // Default decimal formatting adds no group separators, so the only comma that can
                // appear is the decimal mark, and replacing it gives point notation.
                ls_wert = Convert.ToString(l_zahl);
                ls_wert = ls_wert.Replace(",", ".");
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, String.Format("{0}", 1));
            }
            return ls_wert;
        }

        /// <summary>
        /// pelronor.cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt
        /// </summary>
        /// <param name="l_textzahl"></param>
        /// <returns></returns>
        internal static string p_f_textzahl_in_textzahl_mit_dezimalpkt(string l_textzahl)
        {
            String ls_amount = null;

            decimal ldec_amount = 0;

            // Null or empty text is returned unchanged; without this check it would go through the
            // conversion and come back as a formatted 0.
            if (String.IsNullOrEmpty(l_textzahl))
            {
                return l_textzahl;
            }

            ldec_amount = 0;
            // The round trip through decimal normalises either notation: '1.234,56' and '1234.56'
            // both parse to 1234.56, which is then scaled, rounded to two places and written with
            // a point.
            ldec_amount = p_f_convert_to_decimal_v1(l_textzahl, 2);

            ls_amount = string.Empty;
            ls_amount = p_f_decimal_zu_string_mit_dezimalpunkt(ldec_amount);
            return ls_amount;
        }
        #endregion öffentliche Methoden
    }
}

/*
 * Converts a length in millimetres into whole hundredths of an inch and returns 0 when the
 * conversion fails.
 */
namespace pelronor
{
    internal class cls_berechnungen
    {
        internal static int p_f_mm_in_100stel_inch(double l_wert_mm)
        {
            // Parameterübergabe 100stel inch!!!
            //----------------------------------------------------------------------
            /*
                    Standardwerte zuweisen
            */
            cls_startwerte.p_v_default();

            //----------------------------------
            // Returnvariable
            int l_wert_Inch = 0;

            int l_dummy = 0;

            byte l_gs = 0;
            byte l_j = 0;

            //Laufvariable = 0
            //Garantie, dass im Fehlerfall die Variable abgeprüft und auf Null gesetzt werden kann


            l_wert_Inch = 0;


            l_gs = 1;
            l_j = 1;

            // Runs exactly once, because l_j and l_gs both start at 1 and l_j++ then ends the
            // loop.
            while (l_j == l_gs)
            {
                try
                {
                    l_dummy++;
                    // Divides by 25.4 mm per inch and scales by 100. Convert.ToInt32 rounds to the
                    // nearest integer, with halves going to the even value, so 10 mm gives 39.37
                    // and then 39.
                    l_wert_Inch = System.Convert.ToInt32(l_wert_mm / 25.4 * 100);

                }

                catch (System.Exception ex)
                {
                    // NaN or a result too large for int throws here, so l_wert_Inch stays 0 and
                    // the error routine's result is stored in p_stop.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_dummy));
                }
                l_j++;
            }
            l_j = 0;

            // 0 = nicht berechenbar 
            return l_wert_Inch;
        }

    }
}

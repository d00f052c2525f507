/*
 * A list of RadioButtons with one lookup. It returns the first button, in the order the buttons
 * were added, whose Name ends with a given term. When no button matches in a non-empty list, it
 * logs the term and returns null.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace pelronor
{
    class cls_liste_radiobutton : List<RadioButton>
    {
        #region methode
        #region get
        //================================================= v p_f_radiobutton_nach_name_endswith ==
        /// <summary>
        /// Methode zur Ermittlung des  Steuerelementes (RadioButton) anhang des Suchbegriffs.
        /// </summary>
        /// <param name="l_name">Name des</param> 
        /// <returns>RadioButton</returns> 
        internal RadioButton p_f_radiobutton_nach_name_endswith(string l_name)
        {
            // startwerte
            cls_startwerte.p_v_default();

            List<RadioButton>.Enumerator l_enumerator;
            l_enumerator = default(List<RadioButton>.Enumerator);

            // An empty list returns null without logging.
            if (base.Count == 0)
            {
                return null;
            }

            l_enumerator = default(List<RadioButton>.Enumerator);
            l_enumerator = base.GetEnumerator();
            while (l_enumerator.MoveNext() == true)
            {
                // List order is fixed, so with names "rb_a" and "x_rb_a" and the term "rb_a", the
                // button added earlier wins. The comparison is case- and culture-sensitive.
                if (l_enumerator.Current.Name.EndsWith(l_name))
                {
                    return l_enumerator.Current;
                }
            }

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       
            //                                                            //
            //-------------------------- Fehlerloggen --------------------//
            // _//

            cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_radiobutton_nach_name_endswith) + " - "
                                    + "RadioButton nicht gefunden: " + l_name
                                    , true);

            return null;
        }
        //================================================= ^ p_f_radiobutton_nach_name_endswith ==
        #endregion
        #endregion
    }
}

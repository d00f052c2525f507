/*
 * Keeps numeric text box controls (uc_textbox_zahl) in a dictionary. Each key joins an optional
 * group prefix from the control's cls_tag with the control's Name. p_v_add builds that key and,
 * depending on its flag, replaces or keeps an existing entry. Two lookups then find a control
 * either by the end of its key, so callers can search without the prefix, or by the full key. A
 * lookup on a non-empty dictionary that finds nothing is logged and returns null.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ns_bits_controls;

namespace pelronor
{
    class cls_dic_uc_textbox_zahl : Dictionary<string, uc_textbox_zahl>
    {

        #region methode
        #region add
        //================================================= v hinzufügen ==
        /// <summary>
        /// Methode zum erstellen eines uc im Dictionary, wenn dieses noch nicht vorhanden ist.
        /// und man will ihn doch mit übermittelten Werten ersetzen.
        /// Unterscheidung erfolgt über den Namen mit angehängter BG_Name, falls vorhanden.
        /// Dadurch werden Dopplungen verhindert. <see cref="cls_tag.p_bg_name"/>
        /// </summary>
        /// <param name="l_uc_textbox_zahl"></param>
        /// <param name="l_ueberschreiben"></param>
        internal void p_v_add(uc_textbox_zahl l_uc_textbox_zahl, bool l_ueberschreiben)
        {
            // startwerte
            cls_startwerte.p_v_default();

            //lokale Variable
            cls_tag l_cls_tag = null; // für den Zugriff auf die Tag-Instanz
            string l_name = null;

            l_cls_tag = null;
            l_cls_tag = (l_uc_textbox_zahl.Tag as cls_tag);

            l_name = string.Empty;
            // Same key rule as for the date pickers. A Name containing "BG" is the key as it is.
            // Otherwise a non-empty p_bg_name has a leading "col_BG_" or "tlp_cls_" removed and is
            // put before the Name with "_", so "tlp_cls_K" and "tb_n" give "K_tb_n". In that case
            // the Tag must hold a cls_tag, since the as-cast above leaves null for any other Tag.
            if (l_uc_textbox_zahl.Name.Contains("BG") == false)
            {
                if (string.IsNullOrEmpty(l_cls_tag.p_bg_name) == false)
                {
                    if (l_cls_tag.p_bg_name.StartsWith("col_BG_"))
                    {
                        l_name = l_name + l_cls_tag.p_bg_name.Substring(7) + "_";
                    }
                    else if (l_cls_tag.p_bg_name.StartsWith("tlp_cls_"))
                    {
                        l_name = l_name + l_cls_tag.p_bg_name.Substring(8) + "_";
                    }
                    else
                    {
                        l_name = l_name + l_cls_tag.p_bg_name + "_";
                    }                    
                }

                l_name = l_name + l_uc_textbox_zahl.Name;
            }
            else
            {
                l_name = l_name + l_uc_textbox_zahl.Name;
            }


            // An existing key with l_ueberschreiben false returns early and keeps the stored
            // control. With true the old entry is removed first, because Dictionary.Add throws
            // ArgumentException on a duplicate key.
            if (base.ContainsKey(l_name))
            {
                if (l_ueberschreiben == true)
                {
                    base.Remove(l_name);
                }
                else
                {
                    return;
                }
            }

            base.Add(l_name, l_uc_textbox_zahl);

            l_cls_tag = null;
        }
        //================================================= ^ hinzufügen ==
        #endregion

        #region get
        //================================================= v p_f_uc_textbox_zahl ==
        /// <summary>
        /// Methode zur Ermittlung des  Steuerelementes (uc_textbox_zahl) anhang des Suchbegriffs.
        /// </summary>
        /// <param name="l_name">Name des Steuerelementes</param> 
        /// <returns>uc_textbox_zahl</returns> 
        internal uc_textbox_zahl p_f_uc_textbox_zahl_nach_name_endswith(string l_name)
        {
            // startwerte
            cls_startwerte.p_v_default();

            //lokale Variable
            Dictionary<string, uc_textbox_zahl>.Enumerator l_enumerator;
            l_enumerator = default(Dictionary<string, uc_textbox_zahl>.Enumerator);

            // An empty dictionary returns null at once and logs nothing.
            if (base.Count == 0)
            {
                return null;
            }

            l_enumerator = default(Dictionary<string, uc_textbox_zahl>.Enumerator);
            l_enumerator = base.GetEnumerator();
            while (l_enumerator.MoveNext() == true)
            {
                // Returns the value of the first key in enumeration order that ends with the term.
                // Dictionary order is not guaranteed, so when a term ends several keys, as "tb_n"
                // ends "K_tb_n" and "X1_tb_n", which control comes back is not fixed. The
                // comparison is case- and culture-sensitive.
                if (l_enumerator.Current.Key.EndsWith(l_name))
                {
                    return l_enumerator.Current.Value as uc_textbox_zahl;
                }
            }

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       
            //                                                            //
            //-------------------------- Fehlerloggen --------------------//
            // _//

            cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_uc_textbox_zahl_nach_name_endswith) + " - "
                                    + "uc_textbox nicht gefunden: " + l_name
                                    , true);

            return null;
        }
        //================================================= ^ p_f_uc_textbox_zahl ==

        //================================================= v p_f_uc_textbox_zahl ==
        /// <summary>
        /// Methode zur Ermittlung des  Steuerelementes (uc_textbox_zahl) anhang des Suchbegriffs.
        /// </summary>
        /// <param name="l_name">Name des Steuerelementes</param> 
        /// <returns>uc_textbox_zahl</returns> 
        internal uc_textbox_zahl p_f_uc_textbox_zahl_nach_name_identisch(string l_name)
        {
            // startwerte
            cls_startwerte.p_v_default();

            //lokale Variable
            Dictionary<string, uc_textbox_zahl>.Enumerator l_enumerator;
            l_enumerator = default(Dictionary<string, uc_textbox_zahl>.Enumerator);

            if (base.Count == 0)
            {
                return null;
            }

            l_enumerator = default(Dictionary<string, uc_textbox_zahl>.Enumerator);
            l_enumerator = base.GetEnumerator();
            while (l_enumerator.MoveNext() == true)
            {
                // Compares the whole key ordinally, so the search term must include any group
                // prefix, for example "K_tb_n" rather than "tb_n". The linear scan finds the same
                // entry a direct key lookup would.
                if (l_enumerator.Current.Key == l_name)
                {
                    return l_enumerator.Current.Value as uc_textbox_zahl;
                }
            }

            // _//
            //------------------------------------------------------------//
            //                                                            //
            //                       
            //                                                            //
            //-------------------------- Fehlerloggen --------------------//
            // _//

            cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_uc_textbox_zahl_nach_name_identisch) + " - "
                                    + "uc_textbox nicht gefunden: " + l_name
                                    , true);

            return null;
        }
        //================================================= ^ p_f_uc_textbox_zahl ==
        #endregion
        #endregion
    }
}

/*
 * Keeps uc_dgv grid controls in a dictionary keyed by the group name in each control's cls_tag,
 * and looks one up by key suffix. A group name that starts with tlp_cls_BG_ loses its tlp_cls_
 * prefix; any other name is used as it is. The lookup returns the first key ending in the given
 * text, and logs a message when there is none.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ns_bits_controls;

namespace pelronor
{
    class cls_dic_uc_dgv : Dictionary<string, uc_dgv>
    {
        internal cls_dic_uc_dgv()
        {

        }


        internal void p_v_add(uc_dgv l_uc_dgv, bool l_ueberschreiben)
        {
            // -------------
            // Erster Use
            cls_startwerte.p_v_default();
            // -------------
            // Job
            cls_tag l_cls_tag = null;
            string wert = null;
            // -------------
            l_cls_tag = null;
            l_cls_tag = l_uc_dgv.Tag as cls_tag;
            wert = string.Empty;
            // The control's Tag must be a cls_tag with a non-null p_bg_name. Example:
            // tlp_cls_BG_22 becomes the key BG_22.
            if (!l_cls_tag.p_bg_name.StartsWith("tlp_cls_BG_"))
            {
                wert = l_cls_tag.p_bg_name;
            }
            else
            {
                wert += l_cls_tag.p_bg_name.Substring(8);
            }
            // Without permission to overwrite, an existing key makes the method return without
            // adding the new grid.
            if (ContainsKey(wert))
            {
                if (l_ueberschreiben)
                {
                    Remove(wert);
                }
                else
                {
                    return;
                }
            }
            Add(wert, l_uc_dgv);
            l_cls_tag = null;
        }


        /// <summary>
        /// Liste nach Name
        /// </summary>
        /// <param name="l_name"></param>
        /// <returns></returns>
        internal uc_dgv p_f_uc_dgv_liste_nach_name_endswith(string l_name)
        {
            // -------------
            // Ersten USE-Code beinhalten
            cls_startwerte.p_v_default();
            // -------------
            Dictionary<string, uc_dgv>.Enumerator enu;
            enu = new Dictionary<string, uc_dgv>.Enumerator();
            if (Count == 0)
            {
                return null;
            }
            enu = GetEnumerator();
            while (enu.MoveNext())
            {
                if (enu.Current.Key.EndsWith(l_name))
                {
                    return enu.Current.Value;
                }
            }

            cls_fehler_loggen.p_f_meldung_loggen("p_f_uc_dgv_liste_nach_name_endswith" + " - uc_dgv nicht gefunden: " + l_name, true);
            return null;
        }
    }
}

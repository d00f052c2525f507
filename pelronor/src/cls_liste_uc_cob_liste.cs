/*
 * Keeps an ordered list of combo-box controls, each paired with a block name inside a
 * cls_obj_uc_cob_liste. p_v_add optionally removes earlier entries with the same derived name and
 * block name, then always appends the new pair, so with overwriting off repeated adds accumulate.
 * p_f_uc_cob_liste_nach_name_endswith scans from the front and returns the first control whose
 * block name and stored name end with the given texts.
 */
using ns_bits_controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// klasse Liste uc_cob Liste
    /// </summary>
    internal class cls_liste_uc_cob_liste : List<cls_obj_uc_cob_liste>
    {
        #region private Klassen

        #endregion private Klassen

        #region Konstruktor

        /// <summary>
        /// klasse liste uc_cob liste
        /// </summary>
        internal cls_liste_uc_cob_liste()
        {
        }

        #endregion Konstruktor

        #region private Methoden

        #endregion private Methoden

        #region Internal

        /// <summary>
        /// fügen sie eine f string als das letzte Item in der Liste
        /// </summary>
        /// <param name="l_uc_cob_liste"></param>
        /// <param name="l_BG_name"></param>
        /// <param name="l_ueberschreiben"></param>
        internal void p_v_add(uc_cob_liste l_uc_cob_liste, string l_BG_name, bool l_ueberschreiben)
        {
            cls_startwerte.p_v_default();
            cls_obj_uc_cob_liste gv_obj_uc_cob_liste_neu = null;
            cls_obj_uc_cob_liste gv_obj_uc_cob_liste = null;
            cls_tag cls_tag_text = null;
            string str_name = null;
            int gv_z = 0;
            int gv_ziel = 0;

            #region uc cob list hole die magische Schariable mit den Daten

            cls_tag_text = null;
            cls_tag_text = l_uc_cob_liste.p_textbox.Tag as cls_tag;

            #endregion uc cob list hole die magische Schariable mit den Daten

            #region name erstellen

            str_name = string.Empty;
            // The name drops the four-character "col_" prefix, so "col_currency" gives "currency".
            // Other names are used whole, after cls_meldungen.p_v_erreicht is called.
            if (l_uc_cob_liste.Name.StartsWith("col_"))
            {
                str_name += l_uc_cob_liste.Name.Substring(4);
            }
            else
            {
                cls_meldungen.p_v_erreicht();
                str_name += l_uc_cob_liste.Name;
            }

            #endregion name erstellen

            #region key prüfen, wenn in dieser Liste bereits vorhanden, ensprechenden Schüssel entfernen

            if (l_ueberschreiben)
            {
                #region key prüfen, wenn in dieser Liste bereits vorhanden, ensprechenden Schüssel entfernen

                gv_z = 0;
                gv_ziel = 0;
                gv_ziel = Count;
                for (gv_z = 0; gv_z < gv_ziel; gv_z++)
                {
                    gv_obj_uc_cob_liste = null;
                    gv_obj_uc_cob_liste = this[gv_z];
                    // An entry is removed only when both its stored name and its block name equal
                    // the new ones.
                    if (gv_obj_uc_cob_liste.p_uc_cob_liste_name == str_name)
                    {
                        if (gv_obj_uc_cob_liste.p_BG_name == l_BG_name)
                        {
                            // After a removal the later items shift down one place, so gv_ziel and
                            // gv_z are both reduced and the same index is checked again. Example:
                            // in [A, B, C], removing B at index 1 moves C to index 1; gv_z drops
                            // to 0, the loop step takes it back to 1, and C is checked with
                            // gv_ziel now 2.
                            Remove(gv_obj_uc_cob_liste);
                            gv_ziel--;
                            gv_z--;
                        }
                    }
                }
                gv_z = 0;
                #endregion key prüfen, wenn in dieser Liste bereits vorhanden, ensprechenden Schüssel entfernen
            }
            #endregion key prüfen, wenn in dieser Liste bereits vorhanden, ensprechenden Schüssel entfernen
            #region item als das letzte Item hinzufügen
            gv_obj_uc_cob_liste_neu = null;
            // Appended at the end, so older entries always come first in the list.
            gv_obj_uc_cob_liste_neu = new cls_obj_uc_cob_liste(l_uc_cob_liste, l_BG_name);
            Add(gv_obj_uc_cob_liste_neu);
            #endregion item als das letzte Item hinzufügen
            #region enden
            gv_obj_uc_cob_liste_neu = null;
            gv_obj_uc_cob_liste = null;
            cls_tag_text = null;
            #endregion enden
        }
        /// <summary>
        /// gebe das passende Item suchen, das als letztes zum name endswith passt
        /// </summary>
        /// <param name="l_name"></param>
        /// <param name="l_BG_name"></param>
        /// <returns></returns>
        internal uc_cob_liste p_f_uc_cob_liste_nach_name_endswith(string l_name, string l_BG_name)
        {
            cls_startwerte.p_v_default();
            List<cls_obj_uc_cob_liste>.Enumerator gv_result = default;
            #region wenn die Liste leer ist, return null
            if (Count == 0)
            {
                return null;
            }
            #endregion wenn die Liste leer ist, return null
            #region Item suchen und wenn das Item nicht zum Ergebnis wird, fehler Meldung
            gv_result = default;
            gv_result = GetEnumerator();
            // Entries are scanned in list order, so among several matches the earliest added wins.
            // Both tests use EndsWith, so a short l_name can match several controls.
            while (gv_result.MoveNext())
            {
                if (gv_result.Current.p_BG_name.EndsWith(l_BG_name))
                {
                    if (gv_result.Current.p_uc_cob_liste_name.EndsWith(l_name))
                    {
                        return gv_result.Current.p_uc_cob_liste;
                    }
                }
            }
            // Logged only after a full scan without a match; an empty list returns null without
            // logging.
            cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_uc_cob_liste_nach_name_endswith) + " - " + "uc_cob_liste nicht gefunden: " + l_name, true);
            return null;
            #endregion Item suchen und wenn das Item nicht zum Ergebnis wird, fehler Meldung
        }
        #endregion Internal

        #region Eregnisse

        #endregion Eregnisse
    }
}

/*
 * Maps text-box controls to keys derived from their names, so other code can look them up by full
 * or trailing name. p_v_add builds the key from the control's Name; when the Name has no "BG", it
 * prefixes the block name taken from the control's cls_tag Tag. A flag decides whether an existing
 * entry is replaced. Both lookups scan all entries: they return null at once for an empty map, and
 * log a message before returning null when nothing matches.
 */
using ns_bits_controls;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// klasse dictionary uc textbox text
    /// </summary>
    internal class cls_dic_uc_textbox_text : Dictionary<string, uc_textbox_text>
    {
        #region private Klassen

        #endregion private Klassen

        #region Konstruktor

        /// <summary>
        /// klasse dictionary uc textbox text
        /// </summary>
        internal cls_dic_uc_textbox_text()
        {
        }

        #endregion Konstruktor

        #region private Methoden

        #endregion private Methoden

        #region Internal

        /// <summary>
        /// fügt das uc_textbox_text hinzu
        /// </summary>
        /// <param name="l_uc_textbox_text"></param>
        /// <param name="l_ueberschreiben"></param>
        internal void p_v_add(uc_textbox_text l_uc_textbox_text, bool l_ueberschreiben = true)
        {
            cls_startwerte.p_v_default();
            cls_tag cls_tag_text = null;
            string str_name = null;

            #region uc_textbox_text

            #region cls_tag aus dem Tag holen

            cls_tag_text = null;
            // The Tag is expected to hold a cls_tag; its p_bg_name is read only for names without
            // "BG".
            cls_tag_text = l_uc_textbox_text.Tag as cls_tag;

            #endregion cls_tag aus dem Tag holen

            #region name erstellen

            str_name = String.Empty;
            // Names containing "BG" are used as keys unchanged; other names get a block prefix, so
            // equal control names in different blocks get distinct keys. Example: p_bg_name
            // "col_BG_04_SELLER" and Name "txt_city" give "04_SELLER_txt_city", while "tlp_cls_X"
            // gives "X_txt_city".
            if (!l_uc_textbox_text.Name.Contains("BG"))
            {
                #region name aus bg_name und uc_textbox name

                if (!String.IsNullOrEmpty(cls_tag_text.p_bg_name))
                {
                    // Substring(7) drops the seven characters of "col_BG_" and Substring(8) drops
                    // the eight of "tlp_cls_". Any other block name is used whole, and an empty or
                    // null block name adds no prefix.
                    if (cls_tag_text.p_bg_name.StartsWith("col_BG_"))
                    {
                        str_name += cls_tag_text.p_bg_name.Substring(7) + "_";
                    }
                    else if (cls_tag_text.p_bg_name.StartsWith("tlp_cls_"))
                    {
                        str_name += cls_tag_text.p_bg_name.Substring(8) + "_";
                    }
                    else
                    {
                        str_name += cls_tag_text.p_bg_name + "_";
                    }
                }

                str_name += l_uc_textbox_text.Name;

                #endregion name aus bg_name und uc_textbox name
            }
            else
            {
                #region name nur aus uc_textbox name

                str_name += l_uc_textbox_text.Name;

                #endregion name nur aus uc_textbox name
            }

            #endregion name erstellen

            #region key in Dictionary und

            // With l_ueberschreiben true, an existing key is removed so the new control replaces
            // it. With false, the old entry stays and the new control is not added, without any
            // message.
            if (ContainsKey(str_name))
            {
                #region wenn überschreiben true ist, item key entfernen

                if (l_ueberschreiben)
                {
                    Remove(str_name);
                }

                #endregion wenn überschreiben true ist, item key entfernen
            }

            #region item hinzufügen

            if (!ContainsKey(str_name))
            {
                Add(str_name, l_uc_textbox_text);
            }

            #endregion item hinzufügen

            #endregion key in Dictionary und

            #endregion uc_textbox_text

            #region Ende

            cls_tag_text = null;

            #endregion Ende
        }

        /// <summary>
        /// gebe das passende Item suchen, das als letztes zum name endswith passt
        /// </summary>
        /// <param name="l_name"></param>
        /// <returns></returns>
        internal uc_textbox_text p_f_uc_textbox_text_nach_name_endswith(string l_name)
        {
            cls_startwerte.p_v_default();
            Dictionary<string, uc_textbox_text>.Enumerator Result_Item = default;

            #region wenn das Dic leer ist, return null

            if (Count == 0)
            {
                return null;
            }

            #endregion wenn das Dic leer ist, return null

            #region Item suchen und wenn das Item nicht zum Ergebnis wird, fehler Meldung

            Result_Item = default;
            // Returns the first entry the enumerator yields whose key ends with l_name. Several
            // keys can share an ending: "04_SELLER_txt_city" and "07_BUYER_txt_city" both end with
            // "txt_city".
            Result_Item = GetEnumerator();
            while (Result_Item.MoveNext())
            {
                if (Result_Item.Current.Key.EndsWith(l_name))
                {
                    return Result_Item.Current.Value;
                }
            }

            // Reached only when no key matches; the miss is logged and null is returned, so
            // callers must check for null.
            cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_uc_textbox_text_nach_name_endswith) + " - " + "uc_textbox nicht gefunden: " + l_name, true);

            return null;

            #endregion Item suchen und wenn das Item nicht zum Ergebnis wird, fehler Meldung
        }

        /// <summary>
        /// gebe das passende Item suchen, das als letztes zum name identisch passt
        /// </summary>
        /// <param name="l_name"></param>
        /// <returns></returns>
        internal uc_textbox_text p_f_uc_textbox_nach_name_identisch(string l_name)
        {
            cls_startwerte.p_v_default();
            Dictionary<string, uc_textbox_text>.Enumerator Result_Item = default;

            #region wenn das Dic leer ist, return null

            if (Count == 0)
            {
                return null;
            }

            #endregion wenn das Dic leer ist, return null

            #region Item suchen und wenn das Item nicht zum Ergebnis wird, fehler Meldung

            Result_Item = default;
            Result_Item = GetEnumerator();
            // Keys are unique, so at most one entry can equal l_name; == compares the exact text
            // ordinally.
            while (Result_Item.MoveNext())
            {
                if (Result_Item.Current.Key == l_name)
                {
                    return Result_Item.Current.Value;
                }
            }

            cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_uc_textbox_nach_name_identisch) + " - " + "uc_textbox nicht gefunden: " + l_name, true);

            return null;

            #endregion Item suchen und wenn das Item nicht zum Ergebnis wird, fehler Meldung
        }

        #endregion Internal

        #region Eregnisse

        #endregion Eregnisse
    }
}

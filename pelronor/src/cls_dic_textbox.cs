using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Dictionary der Textboxen eines Fensters, Schlüssel ist der Name der Textbox
    /// (in frm_datenbank_suche zugleich der Spaltenname des Filters; mit p_v_add wie bei
    /// cls_dic_uc_textbox_text der Name der Baugruppe aus dem cls_tag und der Name der Textbox).
    /// </summary>
    internal class cls_dic_textbox : Dictionary<string, TextBox>
    {
        internal cls_dic_textbox() { }

        /// <summary>
        /// fügt die Textbox hinzu
        /// </summary>
        /// <param name="l_textbox"></param>
        /// <param name="l_ueberschreiben">true = ein vorhandener Eintrag mit demselben Namen wird ersetzt</param>
        internal void p_v_add(TextBox l_textbox, bool l_ueberschreiben)
        {
            cls_startwerte.p_v_default();
            cls_tag l_cls_tag = null;
            string l_name = null;

            l_cls_tag = l_textbox.Tag as cls_tag;

            l_name = string.Empty;
            if (l_textbox.Name.Contains("BG") == false && l_cls_tag != null)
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
            }
            l_name = l_name + l_textbox.Name;

            if (ContainsKey(l_name))
            {
                if (l_ueberschreiben)
                {
                    Remove(l_name);
                }
            }

            if (!ContainsKey(l_name))
            {
                Add(l_name, l_textbox);
            }

            l_cls_tag = null;
        }

        /// <summary>
        /// gibt die erste Textbox zurück, deren Name mit l_name endet
        /// </summary>
        internal TextBox p_f_textbox_nach_name_endswith(string l_name)
        {
            cls_startwerte.p_v_default();
            Dictionary<string, TextBox>.Enumerator l_enumerator;

            if (Count == 0)
            {
                return null;
            }

            l_enumerator = GetEnumerator();
            while (l_enumerator.MoveNext())
            {
                if (l_enumerator.Current.Key.EndsWith(l_name))
                {
                    return l_enumerator.Current.Value;
                }
            }

            cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_textbox_nach_name_endswith) + " - " + "Textbox nicht gefunden: " + l_name, true);

            return null;
        }
    }
}

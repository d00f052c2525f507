/*
 * Keeps uc_cob_liste controls in a dictionary under keys built from their names, and finds one by
 * key suffix. p_v_add removes a leading col_ from the control name. For names without BG, it puts
 * the group name from the inner text box's cls_tag in front, without its col_BG_ or tlp_cls_
 * prefix and followed by an underscore. The lookup scans entries in enumeration order and returns
 * the first key that ends with the given text. It logs a message and returns null when no key
 * matches.
 */
using System;
using System.Collections.Generic;

namespace pelronor
{
    internal class cls_dic_uc_cob_liste : Dictionary<string, ns_bits_controls.uc_cob_liste>
    {
        internal cls_dic_uc_cob_liste() : base()
        {
        }
        internal void p_v_add(ns_bits_controls.uc_cob_liste l_uc_cob_liste, bool l_ueberschreiben)
        {
            cls_startwerte.p_v_default();
            cls_tag l_tag = null;
            string l_str_schluessel = null;
            l_tag = null;
            // The tag is read from the control's inner text box, not from the control itself. For
            // names without BG it must be a cls_tag, because its p_bg_name is read below without a
            // null check.
            l_tag = l_uc_cob_liste.p_textbox.Tag as cls_tag;
            l_str_schluessel = string.Empty;
            if (l_uc_cob_liste.Name.Contains("BG"))
            {
                // Example: a control named col_BG_X is stored as BG_X, with no group prefix.
                if (l_uc_cob_liste.Name.StartsWith("col_"))
                {
                    l_str_schluessel = l_str_schluessel + l_uc_cob_liste.Name.Substring(4);
                }
                else
                {
                    cls_meldungen.p_v_erreicht();
                    l_str_schluessel = l_str_schluessel + l_uc_cob_liste.Name;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(l_tag.p_bg_name))
                {
                    if (l_tag.p_bg_name.StartsWith("col_BG_"))
                    {
                        cls_meldungen.p_v_erreicht();
                        l_str_schluessel = l_str_schluessel + l_tag.p_bg_name.Substring(7) + "_";
                    }
                    else if (l_tag.p_bg_name.StartsWith("tlp_cls_"))
                    {
                        // Example: group tlp_cls_BG_04 and control col_name give the key
                        // BG_04_name. Substring(8) drops the eight characters of tlp_cls_.
                        l_str_schluessel = l_str_schluessel + l_tag.p_bg_name.Substring(8) + "_";
                    }
                    else
                    {
                        cls_meldungen.p_v_erreicht();
                        l_str_schluessel = l_str_schluessel + l_tag.p_bg_name + "_";
                    }
                }
                if (l_uc_cob_liste.Name.StartsWith("col_"))
                {
                    l_str_schluessel = l_str_schluessel + l_uc_cob_liste.Name.Substring(4);
                }
                else
                {
                    cls_meldungen.p_v_erreicht();
                    l_str_schluessel = l_str_schluessel + l_uc_cob_liste.Name;
                }
                cls_meldungen.p_v_erreicht();
            }
            // When l_ueberschreiben is true, an existing entry is replaced. When it is false, the
            // existing entry stays and the new control is dropped without any message.
            if (this.ContainsKey(l_str_schluessel))
            {
                if (l_ueberschreiben)
                {
                    cls_meldungen.p_v_erreicht();
                    this.Remove(l_str_schluessel);
                }
            }

            if (!this.ContainsKey(l_str_schluessel))
            {
                this.Add(l_str_schluessel, l_uc_cob_liste);
            }

            l_tag = null;
        }
        internal ns_bits_controls.uc_cob_liste p_f_uc_cob_liste_nach_name_endswith(string l_name)
        {
            cls_startwerte.p_v_default();
            Dictionary<string, ns_bits_controls.uc_cob_liste>.Enumerator enu_element;
            enu_element = new Dictionary<string, ns_bits_controls.uc_cob_liste>.Enumerator();
            if (this.Count == 0)
            {
                return null;
            }
            enu_element = new Dictionary<string, ns_bits_controls.uc_cob_liste>.Enumerator();
            enu_element = this.GetEnumerator();
            while (enu_element.MoveNext())
            {
                // A short suffix can match several keys. The first one in enumeration order wins,
                // so suffixes should be unique among the keys.
                if (enu_element.Current.Key.EndsWith(l_name))
                {
                    return enu_element.Current.Value;
                }
            }
            _ = cls_fehler_loggen.p_f_meldung_loggen($"{nameof(p_f_uc_cob_liste_nach_name_endswith)} - uc_cob_liste nicht gefunden: {l_name}", true);
            return null;
        }
    }
}

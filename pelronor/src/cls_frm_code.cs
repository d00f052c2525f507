/*
 * Static helpers for a WinForms interface: they find controls inside TableLayoutPanels and tab
 * pages by name patterns, show or hide field and label pairs, colour negative numbers red, suspend
 * and resume DataGridView binding and layout, size the last visible grid column, run file and
 * input dialogs, open header context menus, and place or raise forms relative to another process's
 * window. Most methods use a `for` loop over a byte flag that runs at most once, so `break` can
 * leave a block early. Guard checks store the result of cls_stop.p_f_err or cls_try.p_f_err in the
 * shared cls_statics.p_eigenschaften.p_stop flag, tagged with a running l_errorline counter, and
 * the main block is skipped when that flag is set. Failed lookups log a message, set the flag and
 * return null, so callers must check the result. p_f_position_berechnen calls
 * pr_f_prozess_fenster_suchen, which reads the window rectangle through
 * NativeMethods.GetWindowRect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace pelronor
{
    internal class cls_frm_code
    {
        /// <summary>
        /// Returns the first direct child of l_tlp whose name starts with "tb_" and ends with
        /// l_name, and whose runtime type is exactly uc_textbox_text. Only the suffix is tested, so
        /// l_name "nr" also matches "tb_rechnungsnr", and the order of l_tlp.Controls decides which
        /// of several hits wins. Controls nested inside other containers of the panel are not
        /// searched.
        /// </summary>
        internal static ns_bits_controls.uc_textbox_text p_f_tb_aus_tlp(TableLayoutPanel l_tlp, string l_name)
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_textbox_text l_uc_textbox_txt = null;
            string l_s = null;
            int l_errorline = 0;

            byte l_b = 0;

            l_b = 1;

            for (byte i = 1; i == l_b; i++)
            {
                l_uc_textbox_txt = null;

                foreach (Control l_c in l_tlp.Controls)
                {
                    l_s = string.Empty;
                    l_s = l_c.Name;

                    if (!l_c.Name.StartsWith("tb_")) continue;
                    if (!l_c.Name.EndsWith(l_name)) continue;

                    // GetType() is compared for equality, so a class derived from uc_textbox_text
                    // is skipped even if its name fits.
                    if (l_c.GetType() != typeof(ns_bits_controls.uc_textbox_text)) continue;
                    l_uc_textbox_txt = l_c as ns_bits_controls.uc_textbox_text;
                    break;
                }
            }
            l_b = 0;

            // Logging and the stop flag happen only on a miss. A hit leaves p_stop as it was, so
            // the caller's own checks on p_stop still see any earlier value.
            if (l_uc_textbox_txt == null) cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_tb_aus_tlp) + " - 'l_uc_textbox_txt' nicht gefunden.", true);

            l_errorline++;
            if (l_uc_textbox_txt == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, l_errorline.ToString());

            return l_uc_textbox_txt;
        }
        /// <summary>
        /// Looks up a direct child of l_tlp by exact, case-sensitive name; the first such control
        /// in Controls order wins. The hard cast throws InvalidCastException when the control with
        /// that name is not a Label. On no match it logs, sets p_stop and returns null.
        /// </summary>
        internal static Label p_f_lbl_aus_tlp(TableLayoutPanel l_tlp, string l_name)
        {
            cls_startwerte.p_v_default();

            Label l_label = null;
            int l_errorline = 0;

            byte l_b = 0;

            l_b = 1;

            for (byte i = 1; i == l_b; i++)
            {
                l_label = null;

                foreach (Control l_c in l_tlp.Controls)
                {
                    if (l_c.Name != l_name) continue;

                    l_label = (Label)l_c;
                    break;
                }
            }
            l_b = 0;

            if (l_label == null) cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_lbl_aus_tlp) + " - 'Label' nicht gefunden.", true);

            l_errorline++;
            if (l_label == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, l_errorline.ToString());

            return l_label;
        }
        /// <summary>
        /// Same exact-name lookup as the Label version, but for a DateTimePicker. A control with
        /// that name of another type makes the cast throw, and a miss logs, sets p_stop and returns
        /// null.
        /// </summary>
        internal static DateTimePicker p_f_dtp_aus_tlp(TableLayoutPanel l_tlp, string l_name)
        {
            cls_startwerte.p_v_default();

            DateTimePicker l_datetimepicker = null;
            int l_errorline = 0;

            byte l_b = 0;

            l_b = 1;

            for (byte i = 1; i == l_b; i++)
            {
                l_datetimepicker = null;

                foreach (Control l_c in l_tlp.Controls)
                {
                    if (l_c.Name != l_name) continue;

                    l_datetimepicker = (DateTimePicker)l_c;
                    break;
                }
            }
            l_b = 0;

            if (l_datetimepicker == null) cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_dtp_aus_tlp) + " - 'DateTimePicker' nicht gefunden.", true);

            l_errorline++;
            if (l_datetimepicker == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, l_errorline.ToString());

            return l_datetimepicker;
        }
        /// <summary>
        /// Both tests are substring tests, not prefix or suffix tests. "col_" and l_name may appear
        /// anywhere in the name, so l_name "betrag" also matches "col_grundbetrag", and the first
        /// control in Controls order wins. The cast throws if the matched control is not a
        /// uc_cob_liste. A miss logs, sets p_stop and returns null.
        /// </summary>
        internal static ns_bits_controls.uc_cob_liste p_f_uc_cob_liste_aus_tlp(TableLayoutPanel l_tlp, string l_name)
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_cob_liste l_uc_cob_liste = null;
            int l_errorline = 0;

            byte l_b = 0;

            l_b = 1;

            for (byte i = 1; i == l_b; i++)
            {
                l_uc_cob_liste = null;

                foreach (Control l_c in l_tlp.Controls)
                {
                    if (!l_c.Name.Contains("col_")) continue;
                    if (!l_c.Name.Contains(l_name)) continue;

                    l_uc_cob_liste = (ns_bits_controls.uc_cob_liste)l_c;
                    break;
                }
            }
            l_b = 0;

            if (l_uc_cob_liste == null) cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_uc_cob_liste_aus_tlp) + " - 'uc_cob_liste' nicht gefunden.", true);

            l_errorline++;
            if (l_uc_cob_liste == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, l_errorline.ToString());


            return l_uc_cob_liste;
        }
        /// <summary>
        /// Returns the first grid on a tab page. The page is l_tabpage if given, otherwise
        /// l_tabs.SelectedTab. The page's Tag must be exactly a cls_tn_tp_tag with a non-null
        /// p_tlp. The grid is the first control in that panel whose name starts with "dgv_", that
        /// ends with l_dgv_name_ends_with when that is non-empty, and whose type is exactly uc_dgv.
        /// </summary>
        internal static ns_bits_controls.uc_dgv p_f_uc_dgv_aus_tabpage(TabControl l_tabs = null, TabPage l_tabpage = null, string l_dgv_name_ends_with = "")
        {
            cls_startwerte.p_v_default();

            cls_tn_tp_tag l_tn_tp_tag = null;
            TabPage l_tabpage_neu = null;
            object l_o = null;
            ns_bits_controls.uc_dgv l_dgv = null;
            int l_errorline = 0;

            byte l_b = 0;
            byte l_b_16 = 0;

            l_dgv = null;

            l_b = 1;
            l_b_16 = 1;

            // Each null argument is passed to cls_stop.p_f_err with its own sequence number: 1 for
            // l_tabs, 2 for l_tabpage. Whether the search below runs depends only on the value
            // p_stop holds afterwards.
            for (byte i = 1; i == l_b_16; i++)
            {
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                l_errorline++;
                if (l_tabs == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                l_errorline++;
                if (l_tabpage == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;
            }

            l_b_16 = 0;
            // Clearing l_b makes the next loop run zero passes, so a set stop flag skips the
            // search and falls through to the not-found handling with l_dgv still null.
            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i = 1; i == l_b; i++)
            {
                l_tabpage_neu = null;

                if (l_tabpage == null)
                {
                    if (l_tabs != null) l_tabpage_neu = l_tabs.SelectedTab;
                }
                else
                {
                    l_tabpage_neu = l_tabpage;
                }

                // Every `break` in this block leaves l_dgv null. For example, a page whose Tag is
                // null or of another type ends in the log message and p_stop below.
                if (l_tabpage_neu == null) break;

                l_o = null;
                l_o = l_tabpage_neu.Tag;

                if (l_o == null) break;

                if (l_o.GetType() != typeof(cls_tn_tp_tag)) break;

                l_tn_tp_tag = null;
                l_tn_tp_tag = l_o as cls_tn_tp_tag;

                if (l_tn_tp_tag.p_tlp == null) break;

                foreach (Control l_c in l_tn_tp_tag.p_tlp.Controls)
                {
                    if (!l_c.Name.StartsWith("dgv_")) continue;

                    // With an empty or null suffix filter, the first "dgv_" control of the right
                    // type is returned.
                    if (!string.IsNullOrEmpty(l_dgv_name_ends_with))
                    {
                        if (!l_c.Name.EndsWith(l_dgv_name_ends_with)) continue;
                    }

                    if (l_c.GetType() != typeof(ns_bits_controls.uc_dgv)) continue;
                    l_dgv = l_c as ns_bits_controls.uc_dgv;
                    break;
                }
            }
            l_b = 0;

            l_tn_tp_tag = null;
            l_tabpage_neu = null;
            l_o = null;

            if (l_dgv == null) cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_uc_dgv_aus_tabpage) + " - 'uc_dgv' nicht gefunden.", true);

            l_errorline++;
            if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, l_errorline.ToString());

            return l_dgv;
        }
        /// <summary>
        /// Finds a TableLayoutPanel on a tab page in two stages. It first looks at the page's
        /// direct children, then searches below each child through pr_f_tlp_aus_controls_rekursiv
        /// and stops at the first child whose subtree yields a panel. Unlike the lookups above, a
        /// miss returns null without logging. Only a null page sets p_stop.
        /// </summary>
        internal static TableLayoutPanel p_f_tlp_aus_tabpage(TabPage l_tabpage)
        {
            cls_startwerte.p_v_default();

            Control l_control = null;
            TableLayoutPanel l_tlp = null;
            int l_controls_anz = 0;
            int l_errorline = 0;

            byte l_b = 0;
            byte l_b_16 = 0;

            l_tlp = null;

            l_b = 1;
            l_b_16 = 1;

            for (byte i = 1; i == l_b_16; i++)
            {
                l_errorline++;
                if (l_tabpage == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;
            }

            l_b_16 = 0;
            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i = 1; i == l_b; i++)
            {
                l_controls_anz = 0;
                // The count is read once and the children are reached by index in Controls order,
                // so the first panel in that order wins.
                l_controls_anz = l_tabpage.Controls.Count;

                for (int i_2 = 0; i_2 < l_controls_anz; i_2++)
                {
                    l_control = null;
                    l_control = l_tabpage.Controls[i_2];

                    // Exact type test: a control derived from TableLayoutPanel is not returned
                    // here; it is only searched into during the second stage.
                    if (l_control.GetType() != typeof(TableLayoutPanel)) continue;

                    l_tlp = (TableLayoutPanel)l_control;
                    break;
                }

                if(l_tlp == null)
                {
                    l_controls_anz = 0;
                    l_controls_anz = l_tabpage.Controls.Count;

                    for (int i_2 = 0; i_2 < l_controls_anz; i_2++)
                    {
                        l_control = null;
                        l_control = l_tabpage.Controls[i_2];

                        l_tlp = pr_f_tlp_aus_controls_rekursiv(l_control.Controls);

                        if (l_tlp != null) break;
                    }
                }
            }
            l_b = 0;

            l_control = null;

            return l_tlp;
        }
        /// <summary>
        /// Shows an OpenFileDialog and returns the chosen paths. It returns null when the dialog
        /// ends with anything other than OK or when ShowDialog throws. The start folder is
        /// l_start_ordner if set, else the shared p_letzter_ordner, else the dialog's own default.
        /// DefaultExt and Filter are set only when non-empty, and a filter must use the
        /// OpenFileDialog "description|pattern" syntax, otherwise the Filter setter throws
        /// ArgumentException.
        /// </summary>
        internal static string[] p_f_datei_oeffnen(bool l_multiselect, string l_dateityp = "", string l_filter = "", string l_start_ordner = "")
        {
            cls_startwerte.p_v_default();

            OpenFileDialog l_open_dlg = null;
            DialogResult l_result = DialogResult.None;
            string[] l_s_ar_datei = null;
            int l_errorline = 0;

            byte l_b = 0;

            l_s_ar_datei = null;

            l_b = 1;

            for (byte i = 1; i == l_b; i++)
            {
                l_open_dlg = null;
                l_open_dlg = new OpenFileDialog();

                if (!string.IsNullOrEmpty(l_start_ordner))
                {
                    l_open_dlg.InitialDirectory = l_start_ordner;
                }
                else
                {
                    if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_letzter_ordner)) l_open_dlg.InitialDirectory = cls_statics.p_eigenschaften.p_letzter_ordner;
                }

                if (!string.IsNullOrEmpty(l_dateityp)) l_open_dlg.DefaultExt = l_dateityp;

                if (!string.IsNullOrEmpty(l_filter)) l_open_dlg.Filter = l_filter;

                if (!l_multiselect)
                {
                    l_open_dlg.Multiselect = false;
                }
                else
                {
                    l_open_dlg.Multiselect = true;
                }

                l_result = DialogResult.None;

                try
                {
                    l_errorline++;
                    // If ShowDialog throws, the exception goes to cls_try.p_f_err and l_result
                    // stays None, so the next check leaves the block and null is returned.
                    l_result = l_open_dlg.ShowDialog();
                }
                catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_errorline.ToString()); };

                if (l_result != DialogResult.OK) break;

                if (!l_multiselect)
                {
                    // Single selection wraps FileName in a one-element array, so callers get an
                    // array in both modes and can read element 0.
                    l_s_ar_datei = new string[] { l_open_dlg.FileName };
                }
                else
                {
                    l_s_ar_datei = l_open_dlg.FileNames;
                }

                // The folder of the first path is stored in p_letzter_ordner, so the next call
                // without l_start_ordner opens there. For example, "...\rechnungen\a.xml" stores
                // "...\rechnungen".
                if (l_s_ar_datei != null) cls_statics.p_eigenschaften.p_letzter_ordner = new System.IO.FileInfo(l_s_ar_datei[0]).DirectoryName;
            }
            l_b = 0;

            return l_s_ar_datei;
        }
        /// <summary>
        /// Returns the first list entry that contains l_wert as a case-sensitive, ordinal
        /// substring. It returns an empty string when l_wert is null, when nothing matches, or when
        /// l_object is not exactly a List&lt;string&gt;; in that last case
        /// cls_meldungen.p_v_erreicht is called first. Example: for {"EUR Euro", "USD Dollar"},
        /// "USD" gives "USD Dollar" and "usd" gives "". An empty l_wert returns the first entry,
        /// because every string contains "".
        /// </summary>
        internal static string p_f_wert_in_liste_suchen(object l_object, string l_wert)
        {
            cls_startwerte.p_v_default();

            List<string> l_lst_string = null;
            string l_wert_neu = null;

            byte l_b = 0;

            l_wert_neu = string.Empty;

            l_b = 1;

            for (byte i = 1; i == l_b; i++)
            {
                if (l_wert == null) return l_wert_neu;

                if (l_object.GetType() != typeof(List<string>))
                {
                    cls_meldungen.p_v_erreicht();
                    return l_wert_neu;
                }

                l_lst_string = null;
                l_lst_string = l_object as List<string>;

                foreach (string l_s in l_lst_string)
                {
                    if (!l_s.Contains(l_wert)) continue;

                    l_wert_neu = l_s;
                    break;
                }
            }
            l_b = 0;

            l_lst_string = null;

            return l_wert_neu;
        }
        /// <summary>
        /// Shows or hides a combo list found by name and BG name, together with its label held in a
        /// cls_tag Tag. A hidden combo is also disabled and a shown one enabled. The two blocks are
        /// independent: the label block stops early when the Tag or the label is missing, but
        /// l_uc_cob_liste keeps its value, so the combo is still toggled without a label. If the
        /// lookup finds nothing, the method changes nothing.
        /// </summary>
        internal static void p_v_uc_cob_liste_suchen_und_ausblenden(cls_liste_uc_cob_liste l_liste_uc_cob_liste, string l_name, string l_BG_name, bool l_sichtbar)
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_cob_liste l_uc_cob_liste = null;
            cls_tag l_tag = null;

            byte l_b = 0;
            byte l_b_16 = 0;

            l_b = 1;
            l_b_16 = 1;

            for (byte i = 1; i == l_b_16; i++)
            {
                l_uc_cob_liste = null;

                l_uc_cob_liste = l_liste_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith(l_name, l_BG_name);

                if (l_uc_cob_liste == null) break;

                if (l_uc_cob_liste.Tag == null) break;

                if (l_uc_cob_liste.Tag.GetType() != typeof(cls_tag)) break;

                l_tag = null;
                l_tag = (cls_tag)l_uc_cob_liste.Tag;

                if (l_tag == null) break;

                if (l_tag.p_label == null) break;

                if (!l_sichtbar)
                {
                    l_tag.p_label.Hide();
                }
                else
                {
                    l_tag.p_label.Show();
                }
            }
            l_b_16 = 0;
            // This method never sets p_stop itself, so this check reads whatever value p_stop held
            // when the method was entered.
            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i = 1; i == l_b; i++)
            {
                if (l_uc_cob_liste == null) break;

                if (!l_sichtbar)
                {
                    l_uc_cob_liste.Hide();
                    l_uc_cob_liste.Enabled = false;
                }
                else
                {
                    l_uc_cob_liste.Show();
                    l_uc_cob_liste.Enabled = true;
                }
            }
            l_b = 0;

            l_uc_cob_liste = null;
            l_tag = null;
        }
        /// <summary>
        /// Switches the fields of an allowance or charge row between the two entry modes. When
        /// l_betrag_ist_aktiv is true, the prozentsatz and grundbetrag boxes and their labels are
        /// hidden, the "_betrag" box is shown and the positionssumme combo of
        /// cls_BG_99_ALLOWANCES_CHARGES is disabled. When it is false, all four are reversed.
        /// </summary>
        internal static void p_v_zu_und_abschlaege_felder_aus_und_einblenden(frm_dgv_zeile l_frm_dgv_zeile, bool l_betrag_ist_aktiv)
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_cob_liste l_uc_cob_liste = null;

            p_v_uc_textbox_zahl_und_label_aus_und_einblenden(l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl, "prozentsatz", l_betrag_ist_aktiv);
            p_v_uc_textbox_zahl_und_label_aus_und_einblenden(l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl, "grundbetrag", l_betrag_ist_aktiv);
            // The negated flag is passed because the helper hides when its flag is true, and this
            // box must be visible exactly when the other two are hidden.
            p_v_uc_textbox_zahl_und_label_aus_und_einblenden(l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl, "_" + "betrag", !l_betrag_ist_aktiv);

            l_uc_cob_liste = null;
            l_uc_cob_liste = l_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("positionssumme", "cls_BG_99_ALLOWANCES_CHARGES");

            if (l_uc_cob_liste != null)
            {
                if (!l_betrag_ist_aktiv)
                {
                    l_uc_cob_liste.Enabled = true;
                }
                else
                {
                    l_uc_cob_liste.Enabled = false;
                }
            }

            l_uc_cob_liste = null;
        }
        /// <summary>
        /// Sets the text colour from the number in the box. Text that parses as a negative decimal
        /// under the current culture turns red; zero or positive values get the normal font colour.
        /// Text that does not parse, including empty text, leaves ForeColor unchanged. Example:
        /// "-5" becomes red, "0" normal, "abc" keeps its previous colour.
        /// </summary>
        internal static void p_v_textbox_textfarbe(TextBox l_textbox)
        {
            decimal l_wert = 0.0m;
            bool l_bool = false;

            l_wert = 0.0m;
            l_bool = false;
            l_bool = decimal.TryParse(l_textbox.Text, out l_wert);

            if (l_bool == true)
            {
                if (l_wert < 0)
                {
                    l_textbox.ForeColor = cls_statics.p_schrift_farbe_rot;
                }
                else
                {
                    l_textbox.ForeColor = cls_statics.p_schrift_farbe;
                }
            }
        }
        /// <summary>
        /// Recolours the cells of row l_row_index: negative numbers become red and other numbers
        /// get the normal font colour. The "col_artikelnr" column is skipped. l_row_index must be a
        /// valid row index, otherwise the Rows indexer throws ArgumentOutOfRangeException. A null
        /// grid sets p_stop and nothing is changed.
        /// </summary>
        internal static void p_v_uc_dgv_aktualisieren(ns_bits_controls.uc_dgv l_uc_dgv, int l_row_index)
        {
            cls_startwerte.p_v_default();

            DataGridViewRow l_row_aktuell = null;
            DataGridViewCellCollection l_cells = null;
            string l_s = null;
            string l_s_wert = null;
            string l_s_wert2 = null;
            string l_s_format = null;
            string l_s_spalte_name = null;
            decimal l_wert = 0.0m;
            bool l_bool = false;
            int l_errorline = 0;

            byte l_b = 0;
            byte l_b_16 = 0;

            l_b = 1;
            l_b_16 = 1;

            for (byte i = 1; i == l_b_16; i++)
            {
                l_errorline++;
                if (l_uc_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;
            }

            l_b_16 = 0;
            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i = 1; i == l_b; i++)
            {
                l_s = string.Empty;
                l_s = l_uc_dgv.Name;

                l_row_aktuell = null;
                l_row_aktuell = l_uc_dgv.Rows[l_row_index];

                l_cells = null;
                l_cells = l_row_aktuell.Cells;

                foreach (DataGridViewCell l_cell in l_cells)
                {
                    l_s_spalte_name = string.Empty;
                    l_s_spalte_name = l_cell.OwningColumn.Name;

                    if (l_s_spalte_name == "col_" + "artikelnr") continue;

                    l_s = string.Empty;
                    l_wert = 0.0m;
                    l_bool = false;

                    // Decision per column: a decimal ValueType goes straight on; a null ValueType
                    // goes on only if the cell text parses as a decimal; any other ValueType, such
                    // as string or int, is skipped entirely.
                    if (l_cell.OwningColumn.ValueType != typeof(decimal))
                    {
                        if (l_cell.OwningColumn.ValueType == null)
                        {
                            l_s = Convert.ToString(l_cell.Value);
                            l_bool = decimal.TryParse(l_s, out l_wert);
                            if (!l_bool) continue;
                        }
                        else
                        {
                            continue;
                        }
                    }

                    if (l_cell.OwningColumn.ValueType != typeof(decimal))
                    {
                        if (!l_bool)
                        {
                            cls_meldungen.p_v_erreicht();
                            continue;
                        }

                        // Decimal equality treats -0.0m and 0m as equal, so any zero value takes
                        // this branch and l_wert is set to plain 0.
                        if (l_wert == -0.0m)
                        {
                            l_wert = 0.0m;
                        }
                    }

                    l_s_format = string.Empty;
                    // For decimal columns l_s is still empty at this point, so the formatter gets
                    // ""; for the other columns it gets the parsed cell text. l_bool is reset
                    // whatever the comparison gives and the cell value is never written in this
                    // method, so only the colour step below changes the cell.
                    l_s_format = cls_konvertierung.p_f_string_als_zahl_formatierung_n_nachkommastellen(l_s);

                    if (!string.IsNullOrEmpty(l_s_format))
                    {
                        l_s_wert = string.Empty;
                        l_s_wert = Convert.ToString(l_cell.Value);

                        l_bool = false;

                        l_bool = l_s_wert != l_s_format;

                        if (l_bool == true)
                        {
                            l_bool = false;
                        }
                    }

                    l_wert = 0.0m;
                    l_bool = false;
                    // The colour is decided by parsing the cell value again, independent of the
                    // steps above. For example, -12.5 turns red, 0 gets the normal colour, and a
                    // value that does not parse keeps its current style colour.
                    l_bool = decimal.TryParse(Convert.ToString(l_cell.Value), out l_wert);

                    if (l_bool == true)
                    {
                        if (l_wert < 0)
                        {
                            l_cell.Style.ForeColor = cls_statics.p_schrift_farbe_rot;
                        }
                        else
                        {
                            l_cell.Style.ForeColor = cls_statics.p_schrift_farbe;
                        }
                    }
                }
            }
            l_b = 0;

            l_uc_dgv = null;
            l_row_aktuell = null;
            l_cells = null;
        }
        /// <summary>
        /// Makes the last visible column, as displayed, take up the rest of the grid's width. It
        /// sets that column's MinimumWidth and switches it to Fill auto-sizing, so the column
        /// absorbs leftover width but never drops below the minimum. A minimum of 0 (the default)
        /// is replaced by cls_statics.p_suche_min_breite_letzte_spalte.
        /// </summary>
        internal static void p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(DataGridView l_dgv, int l_spaltenbreite_min_letzte_spalte = 0)
        {
            cls_startwerte.p_v_default();

            string l_s_name = null;

            int l_errorline = 0;
            int l_errorline_2 = 0;

            byte l_b = 0;
            byte l_b_2 = 0;

            l_b = 1;
            l_b_2 = 1;
            for (byte i = 1; i == l_b_2; i++)
            {
                l_errorline++;
                if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_b_2 = 0;
            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i_3 = 1; i_3 == l_b; i_3++)
            {
                if (l_spaltenbreite_min_letzte_spalte == 0)
                {
                    l_spaltenbreite_min_letzte_spalte = cls_statics.p_suche_min_breite_letzte_spalte;
                }

                l_s_name = string.Empty;
                l_s_name = pr_f_name_der_letzte_sichtbare_spalte(l_dgv);

                l_errorline++;
                // An empty name means the grid has no visible column. That sets p_stop and skips
                // the width changes.
                if (string.IsNullOrEmpty(l_s_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;

                try
                {
                    l_errorline_2++;

                    // Each property is assigned only when it differs, so repeated calls with
                    // unchanged values make no setter calls on the column.
                    if (l_dgv.Columns[l_s_name].MinimumWidth != l_spaltenbreite_min_letzte_spalte) l_dgv.Columns[l_s_name].MinimumWidth = l_spaltenbreite_min_letzte_spalte;

                    if (l_dgv.Columns[l_s_name].AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill) l_dgv.Columns[l_s_name].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                }
                catch (Exception ex) { cls_try.p_f_err(ex, true, true, false, l_errorline_2.ToString()); };

            }
            l_b = 0;
        }
        /// <summary>
        /// Looks up a number box through the dictionary by name ending and hides it and its label
        /// when l_betrag is true, or shows both when it is false. A null dictionary or an empty
        /// name returns without doing anything, and a missing box is ignored. The box's Tag must
        /// hold a cls_tag with p_label set, because the label is reached through that Tag.
        /// </summary>
        internal static void p_v_uc_textbox_zahl_und_label_aus_und_einblenden(cls_dic_uc_textbox_zahl l_dic_aller_uc_textbox_zahl, string l_name, bool l_betrag)
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_textbox_zahl l_uc_textbox_zahl = null;

            if (l_dic_aller_uc_textbox_zahl == null) return;

            if (string.IsNullOrEmpty(l_name)) return;

            l_uc_textbox_zahl = null;
            l_uc_textbox_zahl = l_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith(l_name);

            if (l_uc_textbox_zahl != null)
            {
                if (!l_betrag)
                {
                    l_uc_textbox_zahl.Show();
                    (l_uc_textbox_zahl.Tag as cls_tag).p_label.Show();
                }
                else
                {
                    l_uc_textbox_zahl.Hide();
                    (l_uc_textbox_zahl.Tag as cls_tag).p_label.Hide();
                }
            }

            l_uc_textbox_zahl = null;
        }
        /// <summary>
        /// Walks depth-first through every control in the collection and all its descendants and
        /// sets TabStop to false, so the Tab key moves focus past all of them.
        /// </summary>
        internal static void p_v_controls_tab_setzen(Control.ControlCollection l_controls)
        {
            foreach (Control l_c in l_controls)
            {
                l_c.TabStop = false;

                p_v_controls_tab_setzen(l_c.Controls);
            }
        }
        /// <summary>
        /// Binding is suspended before layout; the resume method undoes these in reverse order.
        /// Each call must be paired with p_v_dgv_resume_layout on the same binding source and grid.
        /// </summary>
        internal static void p_v_dgv_suspend_layout(BindingSource pr_binding_source_dgv, DataGridView l_dgv)
        {
            pr_binding_source_dgv.SuspendBinding();
            l_dgv.SuspendLayout();
        }
        /// <summary>
        /// l_wert is passed to ResumeLayout as performLayout: true applies pending layout at once,
        /// false (the default) defers it.
        /// </summary>
        internal static void p_v_dgv_resume_layout(BindingSource pr_binding_source_dgv, DataGridView l_dgv, bool l_wert = false)
        {
            l_dgv.ResumeLayout(l_wert);
            pr_binding_source_dgv.ResumeBinding();
        }
        /// <summary>
        /// Sorts a form into one of two search form types, using exact type checks, and writes only
        /// the matching ref argument. A form of any other type, including a subclass of either,
        /// writes neither ref and leaves both unchanged. A failed conversion sets p_stop.
        /// </summary>
        internal static void p_v_form_nach_frm_suche_02_oder_frm_datenbank_suche(Form l_form, ref frm_suche_02 l_frm_suche_02, ref frm_datenbank_suche l_frm_datenbank_suche)
        {
            cls_startwerte.p_v_default();

            int l_errorline = 0;

            if (l_form.GetType() == typeof(frm_suche_02))
            {
                l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_frm_suche_02(l_form);

                l_errorline++;
                if (l_frm_suche_02 == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) return;
            }
            else if (l_form.GetType() == typeof(frm_datenbank_suche))
            {
                l_frm_datenbank_suche = cls_konvertierung.p_f_objekt_als_frm_datenbank_suche(l_form);

                l_errorline++;
                if (l_frm_datenbank_suche == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) return;
            }
        }
        /// <summary>
        /// Suspends binding and layout for whichever search form is given, checking frm_suche_02
        /// first, then frm_datenbank_suche, then l_dgv's own DataSource when that is exactly a
        /// BindingSource. With a form, a null l_dgv is filled with that form's grid, so the
        /// caller's variable can be handed to the resume counterpart. The suspended grid is always
        /// the form's own grid, whatever l_dgv already held.
        /// </summary>
        internal static void p_v_frm_suche_02_oder_frm_datenbank_suche_dgv_suspend_layout(frm_suche_02 l_frm_suche_02, frm_datenbank_suche l_frm_datenbank_suche, ref DataGridView l_dgv)
        {
            cls_startwerte.p_v_default();

            if (l_frm_suche_02 != null)
            {
                if (l_dgv == null) l_dgv = l_frm_suche_02.dgv;
                cls_frm_code.p_v_dgv_suspend_layout(l_frm_suche_02.p_binding_source_dgv, l_frm_suche_02.dgv);
            }
            else if (l_frm_datenbank_suche != null)
            {
                if (l_dgv == null) l_dgv = l_frm_datenbank_suche.p_uc_dgv;
                p_v_dgv_suspend_layout(l_frm_datenbank_suche.p_binding_source_dgv, l_frm_datenbank_suche.p_uc_dgv);
            }
            else
            {
                if (l_dgv != null)
                {
                    if (l_dgv.DataSource != null)
                    {
                        if (l_dgv.DataSource.GetType() == typeof(BindingSource))
                        {
                            p_v_dgv_suspend_layout(l_dgv.DataSource as BindingSource, l_dgv);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Resumes the form's binding source together with the passed l_dgv, always calling
        /// ResumeLayout(true). Passing the same ref variable that the suspend method filled pairs
        /// the two calls on one grid.
        /// </summary>
        internal static void p_v_frm_suche_02_oder_frm_datenbank_suche_dgv_resume_layout(frm_suche_02 l_frm_suche_02, frm_datenbank_suche l_frm_datenbank_suche, ref DataGridView l_dgv)
        {
            cls_startwerte.p_v_default();

            if (l_frm_suche_02 != null)
            {
                p_v_dgv_resume_layout(l_frm_suche_02.p_binding_source_dgv, l_dgv, true);
            }
            else if (l_frm_datenbank_suche != null)
            {
                p_v_dgv_resume_layout(l_frm_datenbank_suche.p_binding_source_dgv, l_dgv, true);
            }
            else
            {
                if (l_dgv != null)
                {
                    if (l_dgv.DataSource != null)
                    {
                        if (l_dgv.DataSource.GetType() == typeof(BindingSource))
                        {
                            p_v_dgv_resume_layout(l_dgv.DataSource as BindingSource, l_dgv, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Shows a modal frm_anfrage input box with OK and Cancel, prefilled with l_tb_eingabe, and
        /// returns the entered integer. It returns 0 when the dialog ends without OK, which also
        /// sets p_abbruch, or when the text is not an integer; both cases set p_stop. Example:
        /// "150" returns 150 and "15px" returns 0. Only p_abbruch tells a cancelled dialog apart
        /// from an entered 0.
        /// </summary>
        internal static int p_f_spaltenbreite_zeilenhoehe_wert_anfrage(string l_titel, string l_meldung, string l_tb_eingabe)
        {
            cls_startwerte.p_v_default();

            frm_anfrage l_frm_anfrage = null;
            string l_s = null;
            int l_wert = 0;
            bool l_bool = false;
            int l_uebergabe_wert_int = 0;
            int l_errorline = 0;

            byte l_b = 0;
            byte l_b_16 = 0;

            l_b = 1;
            l_b_16 = 1;

            for (byte i = 1; i == l_b_16; i++)
            {
                l_frm_anfrage = null;
                l_frm_anfrage = new frm_anfrage();

                l_frm_anfrage.p_aktuelle_programm_funktion = cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion;
                l_frm_anfrage.p_aktives_element = pc_enum.button_modus.eingabe;
                l_frm_anfrage.p_controlbox_anzeigen = false;
                l_frm_anfrage.p_tb_eingabe = l_tb_eingabe;
                l_frm_anfrage.p_eingabe_anzeigen = true;
                l_frm_anfrage.p_eingabe_selektieren = true;
                l_frm_anfrage.p_enter_ist_ok = false;
                l_frm_anfrage.p_frm_weisser_hintergrund = false;
                l_frm_anfrage.p_icon_anzeigen = false;
                l_frm_anfrage.p_info_button_anzeigen = false;
                l_frm_anfrage.p_lbl_meldung_weisser_hintergrund = true;
                l_frm_anfrage.p_lbl_meldung_anzeigen = true;
                l_frm_anfrage.p_lbl_meldung = l_meldung;
                l_frm_anfrage.p_position_berechnen = false;
                l_frm_anfrage.p_std_buttons = pc_enum.button_modus.ok_abbrechen;
                l_frm_anfrage.p_frm_titel = l_titel;
                l_frm_anfrage.p_true_type_font = true;
                l_frm_anfrage.StartPosition = FormStartPosition.CenterParent;

                // p_abbruch is reset before showing the dialog so that a true value left from an
                // earlier dialog cannot carry over into this one.
                cls_statics.p_eigenschaften.p_abbruch = false;
                l_frm_anfrage.ShowDialog();
                if (l_frm_anfrage.DialogResult != DialogResult.OK) cls_statics.p_eigenschaften.p_abbruch = true;

                l_errorline++;
                if (l_frm_anfrage.DialogResult != DialogResult.OK) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_s = string.Empty;
                l_s = l_frm_anfrage.p_tb_eingabe;

                l_wert = 0;
                l_bool = false;
                l_bool = int.TryParse(l_s, out l_wert);

                l_errorline++;
                if (!l_bool) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_uebergabe_wert_int = l_wert;
            }
            l_b_16 = 0;

            // The dialog is created inside the loop but disposed after it, so every break path
            // still releases it.
            if (l_frm_anfrage != null) l_frm_anfrage.Dispose();
            l_frm_anfrage = null;

            return l_uebergabe_wert_int;
        }
        /// <summary>
        /// Handles mouse clicks on column headers. Any button other than the right one clears the
        /// grid selection and returns. A single right click records the current program function,
        /// builds the column header context menu with the clicked column's cell in row 0 as sender
        /// (null when the grid has no rows) and shows it at the cursor. Clicks with a count above 1
        /// are ignored.
        /// </summary>
        internal static void p_v_dgv_spaltenbreite_einstellen(DataGridView l_dgv, MouseButtons l_mouse_button, int l_column_index, int l_anz_clicks)
        {
            cls_startwerte.p_v_default();

            ContextMenuStrip l_cms = null;
            object l_o_sender = null;

            if (l_mouse_button != MouseButtons.Right)
            {
                l_dgv.ClearSelection();
                return;
            }

            if (l_anz_clicks > 1) return;

            // The program function is set before p_f_cms_generieren is called, so the shared state
            // already names the column width action while the menu is built.
            cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_spaltenbreite_einstellen;

            l_o_sender = null;
            if (l_dgv.Rows.Count > 0)
            {
                l_o_sender = l_dgv[l_column_index, 0];
            }

            l_cms = null;
            l_cms = cls_menue_cms_erstellen.p_f_cms_generieren(l_o_sender, pc_enum.cms_typ.dgv_column_header);

            if (l_cms != null)
            {
                l_cms.Show(System.Windows.Forms.Cursor.Position);
            }

            l_o_sender = null;
        }
        /// <summary>
        /// Row counterpart of the column handler. Negative row or column indices return at once,
        /// and only a single right click opens the row header menu, with the clicked cell as
        /// sender. Unlike the column handler, other buttons do not clear the selection.
        /// </summary>
        internal static void p_v_dgv_zeilenhoehe_einstellen(DataGridView l_dgv, MouseButtons l_mouse_button, int l_column_index, int l_row_index, int l_anz_clicks)
        {
            cls_startwerte.p_v_default();

            ContextMenuStrip l_cms = null;
            object l_o_sender = null;

            if (l_row_index < 0) return;
            if (l_column_index < 0) return;

            if (l_anz_clicks > 1) return;

            if (l_mouse_button != MouseButtons.Right) return;

            cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_zeilenhoehen_einstellen;

            l_o_sender = null;
            if (l_dgv.Rows.Count > 0)
            {
                l_o_sender = l_dgv[l_column_index, l_row_index];
            }

            l_cms = null;
            l_cms = cls_menue_cms_erstellen.p_f_cms_generieren(l_o_sender, pc_enum.cms_typ.dgv_row_header);

            if (l_cms != null)
            {
                l_cms.Show(System.Windows.Forms.Cursor.Position);
            }

            l_o_sender = null;
        }
        /// <summary>
        /// Returns the name of the visible column with the highest DisplayIndex, which is the
        /// rightmost column on screen whatever its position in Columns. Starting at -1 lets the
        /// first visible column always count. Example: A (index 0, visible), B (index 2, hidden), C
        /// (index 1, visible) gives "C". With no visible column, or when the loop throws, the
        /// result is "".
        /// </summary>
        private static string pr_f_name_der_letzte_sichtbare_spalte(DataGridView l_dgv)
        {
            cls_startwerte.p_v_default();

            DataGridViewColumn l_column = null;
            string l_s_name = null;
            int i_display_index = 0;
            string l_s_name_sichtbare_spalte = null;

            int l_counter_i = 0;
            int l_errorline = 0;

            byte l_b = 0;
            byte l_b_2 = 0;

            l_s_name_sichtbare_spalte = string.Empty;
            l_b = 1;
            l_b_2 = 1;

            for (byte i = 1; i == l_b_2; i++)
            {
                l_errorline++;
                if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_b_2 = 0;
            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i = 1; i == l_b; i++)
            {
                l_s_name = string.Empty;

                i_display_index = -1;

                try
                {
                    l_counter_i++;

                    for (int i_2 = 0; i_2 < l_dgv.Columns.Count; i_2++)
                    {
                        l_column = null;
                        l_column = l_dgv.Columns[i_2];

                        if (!l_column.Visible) continue;

                        if (l_column.DisplayIndex > i_display_index)
                        {
                            i_display_index = l_column.DisplayIndex;
                            l_s_name = l_column.Name;
                        }

                    }
                }
                catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_counter_i.ToString()); };

                if (cls_statics.p_eigenschaften.p_stop) break;

                l_s_name_sichtbare_spalte = l_s_name;
            }
            l_b = 0;

            l_column = null;

            return l_s_name_sichtbare_spalte;
        }
        /// <summary>
        /// Searches a control tree for a TableLayoutPanel. In the first pass, an exact
        /// TableLayoutPanel child is returned at once; otherwise each child's subtree result is
        /// stored, and the next child's result overwrites it. After that pass only a direct panel,
        /// or the result from the last child searched, remains. If that is null, a second pass
        /// searches the subtrees again and stops at the first hit. Leaf controls have empty
        /// Controls, which ends the recursion; a null collection sets p_stop and returns null.
        /// </summary>
        private static TableLayoutPanel pr_f_tlp_aus_controls_rekursiv(Control.ControlCollection l_control_collection)
        {
            cls_startwerte.p_v_default();

            Control l_control = null;
            TableLayoutPanel l_tlp = null;

            int l_controls_anz = 0;
            int l_errorline = 0;

            byte l_b = 0;
            byte l_b_16 = 0;

            l_b = 1;
            l_b_16 = 1;

            for (byte i = 1; i == l_b_16; i++)
            {
                l_errorline++;
                if (l_control_collection == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_b_16 = 0;

            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i = 1; i == l_b; i++)
            {
                l_controls_anz = 0;
                l_controls_anz = l_control_collection.Count;

                for (int i_2 = 0; i_2 < l_controls_anz; i_2++)
                {
                    l_control = null;
                    l_control = l_control_collection[i_2];

                    if (l_control.GetType() != typeof(TableLayoutPanel))
                    {
                        l_tlp = pr_f_tlp_aus_controls_rekursiv(l_control.Controls);
                    }
                    else
                    {
                        l_tlp = (TableLayoutPanel)l_control;
                        break;
                    }
                }

                if (l_tlp == null)
                {
                    l_controls_anz = 0;
                    l_controls_anz = l_control_collection.Count;

                    for (int i_2 = 0; i_2 < l_controls_anz; i_2++)
                    {
                        l_control = null;
                        l_control = l_control_collection[i_2];

                        l_tlp = pr_f_tlp_aus_controls_rekursiv(l_control.Controls);

                        if (l_tlp != null) break;
                    }
                }
            }
            l_b = 0;

            l_control = null;

            return l_tlp;
        }
        /// <summary>
        /// Returns 0m for every argument.
        /// </summary>
        internal static decimal DEAKTIVIERT_p_f_eingabe_nur_zahlen_v1(TextBox l_textbox, int l_anz_nachkommastellen)
        {
            cls_startwerte.p_v_default();

            decimal l_uebergabe_wert_dec = 0.0m;

            return l_uebergabe_wert_dec;
        }
        /// <summary>
        /// Computes a screen location for l_form. Without a window name it uses the centre of the
        /// primary screen's working area, or (5, 5). With a name it finds that process's main
        /// window and either centres the form over it (mittig) or places it at the window's left
        /// edge just below it (drunter). Cases that find no usable window return (0, 0). The point
        /// only moves the form if the caller assigns it to Location with StartPosition set to
        /// Manual.
        /// </summary>
        internal static Point p_f_position_berechnen(Form l_form, string l_fenster_name_zum_positionieren, pc_enum.frm_position l_en_frm_position)
        {
            cls_startwerte.p_v_default();

            NativeMethods.struct_frm_rechteck l_struct_frm_rechteck = new NativeMethods.struct_frm_rechteck();

            Screen[] l_s_ar_screen = null;
            Screen l_screen = null;

            int l_x_norm = 0;
            int l_y_norm = 0;
            int l_anzScreens = 0;
            float l_left = 0;
            float l_top = 0;
            float l_bottom = 0;
            float l_right = 0;
            float l_h = 0;
            float l_w = 0;
            float l_w_h = 0;

            bool l_bool = false;
            Point l_loc_pt = new Point();

            int l_errorline = 0;
            int l_errorline_2 = 0;

            byte l_b = 0;
            byte l_b_16 = 0;

            l_loc_pt = new Point();

            l_b = 1;
            l_b_16 = 1;

            for (byte i = 1; i == l_b_16; i++)
            {
                l_errorline++;
                if (l_form == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_b_16 = 0;
            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i = 1; i == l_b; i++)
            {
                if (string.IsNullOrEmpty(l_fenster_name_zum_positionieren))
                {
                    l_s_ar_screen = null;
                    l_s_ar_screen = Screen.AllScreens;
                    l_anzScreens = 0;
                    l_anzScreens = l_s_ar_screen.Length;

                    for (int i_3 = 0; i_3 < l_anzScreens; i_3++)
                    {
                        l_screen = null;
                        l_screen = l_s_ar_screen[i_3];

                        if (!l_screen.Primary) continue;

                        // Example: a working area of 1920x1040 and a form of 800x600 give (560,
                        // 220). WorkingArea.X and Y are not added, so the point is relative to the
                        // working area's own origin.
                        l_loc_pt = new Point((l_screen.WorkingArea.Width / 2) - (l_form.Width / 2), (l_screen.WorkingArea.Height / 2) - (l_form.Height / 2));
                        break;
                    }
                    if (l_en_frm_position == pc_enum.frm_position.mittig) break;

                    // Unless mittig is requested or the form already uses CenterScreen, a form
                    // without a target window is placed at (5, 5).
                    if (l_form.StartPosition == FormStartPosition.CenterScreen) break;

                    l_loc_pt = new Point(5, 5);
                    break;
                }

                l_struct_frm_rechteck = new NativeMethods.struct_frm_rechteck();

                try
                {
                    l_errorline_2++;

                    l_bool = false;
                    l_struct_frm_rechteck = pr_f_prozess_fenster_suchen(l_fenster_name_zum_positionieren);
                    l_bool = true;
                }
                catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_errorline_2.ToString()); };

                l_errorline++;
                if (!l_bool) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;

                // When all four edges of the window rectangle are negative, the form is switched
                // to CenterScreen and (0, 0) is returned, because l_loc_pt still holds its
                // default.
                if (l_struct_frm_rechteck.p_left < 0
                   && l_struct_frm_rechteck.p_right < 0
                   && l_struct_frm_rechteck.p_top < 0
                   && l_struct_frm_rechteck.p_bottom < 0)
                {
                    l_form.StartPosition = FormStartPosition.CenterScreen;
                    break; //nix gefunden
                }

                l_left = 0;
                l_left = l_struct_frm_rechteck.p_left;

                l_top = 0;
                l_top = l_struct_frm_rechteck.p_top;

                l_bottom = 0;
                l_bottom = l_struct_frm_rechteck.p_bottom;

                l_right = 0;
                l_right = l_struct_frm_rechteck.p_right;

                l_w_h = 0;
                // The sum of the four edges is 0 for the all-zero rectangle that
                // pr_f_prozess_fenster_suchen returns when it finds no single match, so this ends
                // with (0, 0).
                l_w_h = l_w_h + l_left + l_top + l_bottom + l_right;

                if (l_w_h == 0) break; //nix gefunden

                l_h = 0;
                l_h = l_bottom - l_top;
                l_w = 0;
                l_w = l_right - l_left;

                l_x_norm = 0;
                l_y_norm = 0;

                // Example: window left 100, top 50, right 900, bottom 650 and a form of 400x300.
                // mittig gives x = 100 + 400 - 200 = 300 and y = 50 + 300 - 150 = 200.
                if (l_en_frm_position == pc_enum.frm_position.mittig)
                {
                    l_x_norm = cls_konvertierung.p_f_convert_to_int(l_left + (l_w / 2) - (l_form.Width / 2));
                    l_y_norm = cls_konvertierung.p_f_convert_to_int(l_top + (l_h / 2) - (l_form.Height / 2));
                }
                // With the same window, drunter gives x = 100 and y = 50 + 600 + 2 = 652, which is
                // two pixels below the bottom edge.
                if (l_en_frm_position == pc_enum.frm_position.drunter)
                {
                    l_x_norm = cls_konvertierung.p_f_convert_to_int(l_left);
                    l_y_norm = cls_konvertierung.p_f_convert_to_int(l_top + l_h + 2);
                }

                // Negative coordinates are clamped to 0, so a form larger than the target window
                // still starts at the screen's top-left edge rather than off screen.
                if (l_x_norm < 0) l_x_norm = 0;
                if (l_y_norm < 0) l_y_norm = 0;

                l_loc_pt = new Point(l_x_norm, l_y_norm);
            }
            l_b = 0;

            l_s_ar_screen = null;
            l_screen = null;

            return l_loc_pt;
        }
        /// <summary>
        /// Returns the window rectangle of the one running process whose lowercased name contains
        /// the lowercased search text. Zero matches or more than one match return an all-zero
        /// rectangle, as does a matching process without a main window; that last case and a failed
        /// GetWindowRect call also set p_stop. An empty or null name sets p_stop without searching.
        /// </summary>
        private static NativeMethods.struct_frm_rechteck pr_f_prozess_fenster_suchen(string l_gesuchter_prozess_name)
        {
            cls_startwerte.p_v_default();

            NativeMethods.struct_frm_rechteck l_struct_frm_rechteck = new NativeMethods.struct_frm_rechteck();

            System.Diagnostics.Process[] l_s_ar_prozesse = null;
            System.Diagnostics.Process l_prozess_ergebnis = null;
            System.Diagnostics.Process l_prozess_auktuell = null;
            IntPtr l_ptr_ip_window = IntPtr.Zero;
            string l_s_prozess_name = null;
            string l_s_gesuchter_prozess_name = null;
            int l_prozesse_anz = 0;
            int l_id_prozess = 0;

            bool l_bool = false;
            NativeMethods.struct_frm_rechteck l_struct_frm_rechteck_2 = new NativeMethods.struct_frm_rechteck();

            int l_anz_ergebnisse = 0;
            int l_errorline = 0;
            int l_errorline_2 = 0;

            byte l_b = 0;
            byte l_b_16 = 0;

            l_struct_frm_rechteck_2 = new NativeMethods.struct_frm_rechteck();

            l_b = 1;
            l_b_16 = 1;

            for (byte i = 1; i == l_b_16; i++)
            {
                l_errorline++;
                if (string.IsNullOrEmpty(l_gesuchter_prozess_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_b_16 = 0;
            if (cls_statics.p_eigenschaften.p_stop) l_b = 0;

            for (byte i = 1; i == l_b; i++)
            {
                l_s_gesuchter_prozess_name = string.Empty;
                l_s_gesuchter_prozess_name = l_gesuchter_prozess_name.ToLower();

                l_s_ar_prozesse = null;
                l_s_ar_prozesse = System.Diagnostics.Process.GetProcesses();
                l_prozesse_anz = 0;
                l_prozesse_anz = l_s_ar_prozesse.Length;

                l_anz_ergebnisse = 0;
                for (int i_32 = 0; i_32 < l_prozesse_anz; i_32++)
                {
                    l_prozess_auktuell = null;
                    l_prozess_auktuell = l_s_ar_prozesse[i_32];

                    l_s_prozess_name = string.Empty;
                    l_s_prozess_name = l_prozess_auktuell.ProcessName;
                    l_s_prozess_name = l_s_prozess_name.ToLower();

                    // Substring match: searching "mail" hits both "mail" and "mailclient". The
                    // count is what makes the result ambiguous; the last hit is kept, but it is
                    // used only when it is the single match.
                    if (l_s_prozess_name.Contains(l_s_gesuchter_prozess_name))
                    {
                        l_prozess_ergebnis = null;
                        l_prozess_ergebnis = l_prozess_auktuell;

                        l_id_prozess = 0;
                        l_id_prozess = l_prozess_auktuell.Id;

                        l_anz_ergebnisse++;
                    }
                }

                // Zero or several matches leave l_struct_frm_rechteck_2 at its default of all
                // zeros, which the caller reads as "nothing found".
                if (l_anz_ergebnisse == 0) break;

                if (l_anz_ergebnisse > 1) break;

                try
                {
                    l_errorline_2++;

                    l_ptr_ip_window = IntPtr.Zero;
                    l_ptr_ip_window = l_prozess_ergebnis.MainWindowHandle;
                }
                catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_errorline_2.ToString()); };

                l_errorline++;
                // A process without a main window has a zero MainWindowHandle. This sets p_stop
                // and returns the all-zero rectangle.
                if (l_ptr_ip_window == IntPtr.Zero) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (l_ptr_ip_window == IntPtr.Zero) break;

                l_struct_frm_rechteck = new NativeMethods.struct_frm_rechteck();

                try
                {
                    l_errorline_2++;

                    l_bool = false;
                    NativeMethods.GetWindowRect(l_ptr_ip_window, out l_struct_frm_rechteck);
                    l_bool = true;
                }
                catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_errorline_2.ToString()); };

                l_errorline++;
                if (!l_bool) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_errorline.ToString());
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_struct_frm_rechteck_2 = l_struct_frm_rechteck;
            }
            l_b = 0;

            // Every Process object from GetProcesses is disposed, including the matched one, after
            // its handle and rectangle have been read.
            if (l_s_ar_prozesse != null) foreach (System.Diagnostics.Process l_p in l_s_ar_prozesse) l_p.Dispose();
            l_s_ar_prozesse = null;
            l_prozess_ergebnis = null;
            l_prozess_auktuell = null;

            return l_struct_frm_rechteck_2;
        }
        /// <summary>
        /// Brings a form to the front. NativeMethods.FindWindow is called with a null class name
        /// and the form's title, and returns the first top-level window with exactly that title,
        /// which can be another window with the same caption. Exceptions from the native calls set
        /// p_stop but do not stop the managed steps below. A minimized or maximized form is set
        /// back to Normal before BringToFront and Refresh.
        /// </summary>
        internal static void p_v_frm_in_den_vordergrund(Form l_form)
        {
            cls_startwerte.p_v_default();

            int l_errorline = 0;

            try
            {
                l_errorline++;

                IntPtr l_windowHandle = NativeMethods.FindWindow(null, l_form.Text);
                NativeMethods.SetForegroundWindow(l_windowHandle);
            }
            catch (Exception ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_errorline.ToString()); };

            if (l_form.WindowState != FormWindowState.Normal)
            {
                l_form.WindowState = FormWindowState.Normal;
            }

            l_form.BringToFront();
            l_form.Refresh();
        }
    }
}

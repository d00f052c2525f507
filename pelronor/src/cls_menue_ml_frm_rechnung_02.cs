/*
 * Builds the menu strip for an invoice form and keeps it in the static p_menueleiste, replacing
 * any strip from an earlier call. Each top-level item comes from a cls_menue_tsmi_erstellen
 * builder that receives the form, and items are added in a fixed order, with two of them depending
 * on flags in cls_statics.p_eigenschaften. Any exception while building is passed to
 * cls_try.p_f_err together with a position marker, and the returned value is stored in p_stop.
 */
using System;
using System.Windows.Forms;

namespace pelronor
{
    internal class cls_menue_ml_frm_rechnung_02
    {
        #region --- properties ---
            #region --- control properties ---
                /// <summary>
                /// Static, so all invoice forms share one slot that holds only the strip from the
                /// most recent p_v_ml_erstellen call.
                /// </summary>
                internal static MenuStrip p_menueleiste { get; set; } = null;
            #endregion --- control properties ---
        #endregion --- properties ---

        #region --- methods ---

            #region --- public ---

                #region --- form ---

                    #region --- Menueleisten-Methoden ---

                        internal static void p_v_ml_erstellen (frm_rechnung l_frm_rechnung_02)
                        {
                            cls_startwerte.p_v_default ();
                            ToolStripMenuItem ltsmi_sv_einstellung = null;
                            ToolStripMenuItem ltsmi_sv_bearbeitung = null;
                            ToolStripMenuItem ltsmi_sv_debug = null;
                            // li_pos is raised once, before the strip is created, so any error
                            // caught below is reported with position "1".
                            int li_pos = 0;
                            try
                            {
                                li_pos++; p_menueleiste = null; p_menueleiste = new MenuStrip ();
                                // The strip keeps a reference to the form it was built for.
                                p_menueleiste.Tag = l_frm_rechnung_02;

                                ltsmi_sv_einstellung = null; ltsmi_sv_einstellung = cls_menue_tsmi_erstellen.p_f_ml_erstellen_rechnung
                                (ltsmi_sv_einstellung,
                                l_frm_rechnung_02);
                                p_menueleiste.Items.Add(ltsmi_sv_einstellung);
                                
                                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_enthaltene_dokumente_speichern)
                                {
                                    ltsmi_sv_bearbeitung = null; ltsmi_sv_bearbeitung = cls_menue_tsmi_erstellen.p_f_ml_erstellen_dateien
                                    (ltsmi_sv_bearbeitung,
                                    l_frm_rechnung_02);
                                    p_menueleiste.Items.Add(ltsmi_sv_bearbeitung);
                                }

                                // The extras item needs both debug mode and admin mode; if either
                                // is off, it is left out.
                                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                                {
                                    if (cls_statics.p_eigenschaften.p_ini_admin_mode)
                                    {
                                        ltsmi_sv_debug = null; ltsmi_sv_debug = cls_menue_tsmi_erstellen.p_f_ml_erstellen_extras
                                        (ltsmi_sv_debug,
                                        l_frm_rechnung_02);
                                        p_menueleiste.Items.Add(ltsmi_sv_debug);
                                    }
                                }

                                // The local variable is reused for the help item, which is added
                                // last. With every flag on, the order is invoice, files, extras,
                                // help.
                                ltsmi_sv_einstellung = null; ltsmi_sv_einstellung = cls_menue_tsmi_erstellen.p_f_ml_erstellen_hilfe
                                (ltsmi_sv_einstellung,
                                l_frm_rechnung_02);
                                p_menueleiste.Items.Add(ltsmi_sv_einstellung);
                            }
                            catch (Exception l_ex)
                            {
                                // Items added before the failure stay on the strip, and the method
                                // goes on to the padding step.
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", li_pos));
                            }
                            // This line is outside the try, so it also runs after a caught error.
                            p_menueleiste.Padding = new Padding(0, 0, 0, 0);
                            ltsmi_sv_einstellung = null;
                            ltsmi_sv_bearbeitung = null;
                            ltsmi_sv_debug = null;
                        }

                    #endregion --- Menueleisten-Methoden ---

                #endregion --- form ---

            #endregion --- public ---

        #endregion --- methods ---
    }
}

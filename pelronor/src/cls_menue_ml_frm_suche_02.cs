/*
 * Builds a static menu bar for a frm_suche_02 form and keeps it in the shared property
 * p_menueleiste, so each call replaces the previous strip. The strip holds the item returned by
 * cls_menue_tsmi_erstellen.p_v_ml_datei_erstellen. Errors go to cls_try.p_f_err, and its result
 * becomes the global stop flag.
 */
using System;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

namespace pelronor
{
    class cls_menue_ml_frm_suche_02
    {
        // -----------------------------------------------------------
        static internal System.Windows.Forms.MenuStrip p_menueleiste { get; set; }
        // -----------------------------------------------------------

        // -----------------------------------------------------------
        static internal void p_v_ml_erstellen(frm_suche_02 l_frm_suche_02)
        {
            cls_startwerte.p_v_default();

            // -------------------------
            System.Windows.Forms.ToolStripMenuItem l_tsmi = null;
            // Step counter passed as text to the error handler; it is 1 once the build begins.
            int l_int_fehler = 0;
            // -------------------------

            try
            {
                l_int_fehler++; p_menueleiste = null;
                p_menueleiste = new System.Windows.Forms.MenuStrip();
                // The strip's Tag keeps a reference back to its form.
                p_menueleiste.Tag = l_frm_suche_02;

                l_tsmi = null;
                l_tsmi = cls_menue_tsmi_erstellen.p_v_ml_datei_erstellen(l_tsmi, l_frm_suche_02);
                p_menueleiste.Items.Add(l_tsmi);
            }
            catch (Exception g_e)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(g_e, false, true, false, string.Format("{0}", l_int_fehler));
            }
            // Zero padding removes the strip's inner spacing.
            p_menueleiste.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            l_tsmi = null;
        }
        // -----------------------------------------------------------
    }
}

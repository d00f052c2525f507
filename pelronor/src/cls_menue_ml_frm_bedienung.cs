/*
 * Builds the menu strip for the operating form and keeps it in a static property. Start values are
 * reset first, then a new MenuStrip is created with the form as its Tag. A helper class supplies
 * the datei, extras and hilfe items, added in that left-to-right order. A datenbank item goes
 * between datei and extras only when either of two module flags is set. Any exception is passed to
 * the shared error handler instead of propagating.
 */
using System;
using System.Windows.Forms;

namespace pelronor
{
    internal class cls_menue_ml_frm_bedienung
    {
        /// <summary>
        /// Static, so each call to p_v_ml_erstellen replaces the strip kept here; only the most
        /// recently built strip stays reachable.
        /// </summary>
        internal static MenuStrip p_menueleiste { get; set; }

        internal static void p_v_ml_erstellen(frm_bedienung l_frm_bedienung)
        {
            // Runs outside the try block, so an exception thrown here reaches the caller instead
            // of the error handler below.
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi_datei = null;
            ToolStripMenuItem l_tsmi_datenbank = null;
            ToolStripMenuItem l_tsmi_extras = null;
            ToolStripMenuItem l_tsmi_hilfe = null;
            // i is raised once at the start of the try, so any error reported by the catch carries
            // the text 1.
            int i = 0;
            try
            {
                i++;
                p_menueleiste = null;
                p_menueleiste = new MenuStrip();
                p_menueleiste.Tag = l_frm_bedienung;

                l_tsmi_datei = null;
                l_tsmi_datei = cls_menue_tsmi_erstellen.p_f_ml_erstellen_datei_frm_bedienung(l_tsmi_datei, l_frm_bedienung);
                p_menueleiste.Items.Add(l_tsmi_datei);

                // The datenbank item is added if either module flag is true; with both false the
                // strip holds only datei, extras and hilfe.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren ||
                    cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_aus_db_befuellen)
                {
                    l_tsmi_datenbank = null;
                    l_tsmi_datenbank = cls_menue_tsmi_erstellen.p_f_ml_erstellen_datenbank_frm_bedienung(l_tsmi_datenbank, l_frm_bedienung);
                    p_menueleiste.Items.Add(l_tsmi_datenbank);
                }

                l_tsmi_extras = null;
                l_tsmi_extras = cls_menue_tsmi_erstellen.p_f_ml_erstellen_extras_frm_bedienung(l_tsmi_extras, l_frm_bedienung);
                p_menueleiste.Items.Add(l_tsmi_extras);

                l_tsmi_hilfe = null;
                l_tsmi_hilfe = cls_menue_tsmi_erstellen.p_f_ml_erstellen_hilfe_frm_bedienung(l_tsmi_hilfe, l_frm_bedienung);
                p_menueleiste.Items.Add(l_tsmi_hilfe);
            }
            catch (Exception err)
            {
                // The handler's return value becomes the global stop flag; the exception is not
                // rethrown, so execution continues to the padding line.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, $"{i}");
            }

            // Applied after the try/catch as well, so a strip that was only partly filled still
            // loses its default inner spacing.
            p_menueleiste.Padding = new Padding(0);
        }// p_v_ml_erstellen(frm_bedienung l_frm_bedienung)
    }// internal class cls_menue_ml_frm_bedienung
} //namespace pelronor

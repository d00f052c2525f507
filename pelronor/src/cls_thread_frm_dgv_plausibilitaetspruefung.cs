using System;
using System.Data;
using System.Threading;

namespace pelronor
{
    /// <summary>
    /// Zeigt die Meldungen der Plausibilitätsprüfung (cls_plausibilitaet) in einem eigenen Thread im Formular frm_dgv an,
    /// damit das Fenster geöffnet bleibt, während im Programm weitergearbeitet wird ("Weiter")
    /// </summary>
    internal class cls_thread_frm_dgv_plausibilitaetspruefung
    {
        #region private Eigenschaften

        /// <summary>
        /// die Tabelle mit den Meldungen (eine Kopie, das Original wird vom Aufrufer freigegeben)
        /// </summary>
        private DataTable pr_tabelle { get; set; } = null;

        /// <summary>
        /// die geprüfte Datei
        /// </summary>
        private string pr_xml_datei { get; set; } = null;

        /// <summary>
        /// Hinweis "nicht mehr anzeigen" einblenden
        /// </summary>
        private bool pr_hinweis_anzeigen { get; set; } = false;

        /// <summary>
        /// die Knöpfe des Fensters
        /// </summary>
        private pc_enum.std_buttons_v2 pr_std_buttons_v2 { get; set; } = pc_enum.std_buttons_v2.none;

        /// <summary>
        /// referenz auf den thread
        /// </summary>
        private Thread pr_thread { get; set; } = null;

        #endregion private Eigenschaften

        #region Konstruktor

        internal cls_thread_frm_dgv_plausibilitaetspruefung(DataTable l_tabelle, string l_xml_datei, bool l_hinweis_anzeigen)
        {
            cls_startwerte.p_v_default();

            pr_tabelle = null;
            if (l_tabelle != null)
            {
                pr_tabelle = l_tabelle.Copy();
            }

            pr_xml_datei = l_xml_datei;
            pr_hinweis_anzeigen = l_hinweis_anzeigen;
        }

        #endregion Konstruktor

        #region Methoden

        /// <summary>
        /// startet den thread (STA, Hintergrund), der das Fenster mit den Meldungen öffnet
        /// </summary>
        internal void p_v_task_start(pc_enum.std_buttons_v2 l_std_buttons_v2)
        {
            cls_startwerte.p_v_default();

            int l_zaehler = 0;

            pr_std_buttons_v2 = l_std_buttons_v2;
            pr_thread = null;

            try
            {
                l_zaehler++;
                pr_thread = new Thread(pr_v_task_start_action);
                pr_thread.SetApartmentState(ApartmentState.STA);
                pr_thread.IsBackground = true;
                pr_thread.Start();
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
            }
        }

        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();

            frm_dgv l_frm_dgv = null;
            int l_zaehler = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_zaehler++;
                if (pr_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_zaehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_frm_dgv = new frm_dgv(pr_tabelle, pr_xml_datei)
                {
                    p_immer_im_vordergrund_halten = false,
                    p_hinweis_anzeigen = pr_hinweis_anzeigen,
                    p_std_buttons_v2 = pr_std_buttons_v2,
                    p_spaltennumer_fuer_fill_modus = 0,
                    p_titel_text = cls_statics.p_eigenschaften.p_programm_produkt_name + " - Plausibilitätsprüfungen"
                };

                try
                {
                    l_zaehler++;
                    // Mono: ShowDialog sperrt dort alle offenen Fenster aller Threads, bis es endet; Application.Run ist unter Windows wie ShowDialog ohne Besitzer im eigenen Thread
                    System.Windows.Forms.Application.Run(l_frm_dgv);
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                }

                if (!l_frm_dgv.IsDisposed)
                {
                    try
                    {
                        l_zaehler++;
                        l_frm_dgv.Close();
                        l_frm_dgv.Dispose();
                    }
                    catch (Exception l_ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, string.Format("{0}", l_zaehler));
                    }
                }
            }

            l_frm_dgv = null;
        }

        #endregion Methoden
    }
}

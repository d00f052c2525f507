/*
 * Central error handler: p_f_err builds a report from an optional exception, the caller's message
 * and the current call stack, then writes it through cls_fehler_loggen and shows it in a message
 * box. Whether each of those happens depends on the ini settings p_ini_try_meldung_schreiben and
 * p_ini_try_meldung_anzeigen and on the per-call flags. The work runs between
 * cls_startwerte.p_v_minimal and p_v_alten_p_stop_zustand_wiederherstellen, and p_stop suppresses
 * all reporting. Loops that run at most once act as blocks that can be left early.
 */
using System;

namespace pelronor
{
    class cls_try
    {
        /// <summary>
        /// Returns l_rueckgabewert_setzen unchanged, because the first loop always runs once and
        /// sets l_gespeichert only from that flag.
        /// </summary>
        internal static bool p_f_err(Exception l_exception, bool l_rueckgabewert_setzen, bool l_datei_schreiben, bool l_meldung_anzeigen, string l_meldung)
        {
            cls_startwerte.p_v_minimal();

            System.Diagnostics.StackTrace l_stackTrace;
            string l_meldungs_text = null;
            string l_stack_name;
            int l_anzahl;
            bool l_gespeichert;
            bool l_gedruckt;
            int l_i;
            byte l_stop_cleanup;
            byte l_goto;

            l_gespeichert = false;

            // l_stop_cleanup gates all three loops: each runs while its counter, starting at 1,
            // equals it, so setting it to 0 skips every later loop. For example, 1 == 1 runs the
            // body once, then the increment makes 2 and ends the loop.
            l_stop_cleanup = 1;
            l_goto = 1;
            for (; l_goto == l_stop_cleanup; l_goto++)
            {
                if (l_rueckgabewert_setzen)
                {
                    l_gespeichert = true;
                }
                // With both modes set to keine, only a short line naming this method and the
                // message is logged, and the stack report is neither built nor shown.
                if  (cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben == pc_enum.try_stop_modus.keine
                    && cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen == pc_enum.try_stop_modus.keine)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(nameof(p_f_err) + " - " + l_meldung, true);
                    l_stop_cleanup = 0;
                    break;
                }
            }
            l_goto = 0;

            // When p_stop is set, building, writing and showing are all skipped, and
            // l_meldungs_text stays null.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_stop_cleanup = 0;
            }
            for (byte l_schleife1 = 1; l_schleife1 == l_stop_cleanup; l_schleife1++)
            {
                if (string.IsNullOrEmpty(l_meldung))
                {
                    l_meldung = "000";
                }

                l_stackTrace = null;
                l_stackTrace = new System.Diagnostics.StackTrace();
                l_stack_name = string.Empty;
                l_stack_name = "unbekannt";
                // Frame 0 is p_f_err itself, so frame 1 is its caller; with a single frame the
                // name stays unbekannt.
                if (l_stackTrace.FrameCount > 1)
                {
                    l_stack_name = l_stackTrace.GetFrame(1).GetMethod().Name;
                }
                // Fehlermeldung erstellen
                l_meldungs_text = string.Empty;
                if (l_exception == null)
                {
                    l_meldungs_text += "Keine exception uebergeben";
                }
                else
                {
                    l_meldungs_text += l_exception.Message;
                }
                l_meldungs_text += Environment.NewLine;
                l_meldungs_text += "try" + " - " + l_stack_name + " - " + l_meldung;
                l_meldungs_text += Environment.NewLine;
                l_meldungs_text += l_stack_name;
                l_anzahl = 0;
                l_anzahl = l_stackTrace.FrameCount;
                // Frames are capped at p_max_anz_stack_try and listed from index 2, since frame 1
                // is already named. With 10 frames and a cap of 5, frames 2, 3 and 4 are added.
                if (l_anzahl > cls_statics.p_max_anz_stack_try)
                {
                    l_anzahl = cls_statics.p_max_anz_stack_try;
                }
                for (l_i = 2; l_i < l_anzahl; l_i++)
                {
                    l_meldungs_text += Environment.NewLine;
                    l_meldungs_text += l_stackTrace.GetFrame(l_i).GetMethod().Name;
                }
                l_i = 0;
                if (l_exception != null)
                {
                    if (!string.IsNullOrEmpty(l_exception.StackTrace))
                    {
                        l_meldungs_text += Environment.NewLine;
                        l_meldungs_text += l_exception.StackTrace;
                    }
                }

                // Writing happens on every call in mode alle, but in mode individuell only when
                // the caller passes l_datei_schreiben.
                if (cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben == pc_enum.try_stop_modus.alle
                    || (cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben == pc_enum.try_stop_modus.individuell && l_datei_schreiben))
                {
                    if (cls_statics.p_eigenschaften.p_ini_error_meldungen_einzeln)
                    {
                        cls_fehler_loggen.p_f_meldung_loggen(l_meldungs_text, false);
                        l_gedruckt = true;
                        // Anzeige falls DEBUG-Anzeige gewaehlt wurde.
                        if (l_gedruckt == true && cls_statics.p_eigenschaften.p_stop)
                        {
                            if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
                            {
                                cls_statics.p_eigenschaften.p_programm_name = cls_info.p_f_programm_name();
                            }
                            l_meldungs_text = string.Empty;
                            l_meldungs_text += "Diese Meldung konnte nicht geschrieben werden: ";
                            l_meldungs_text += Environment.NewLine;
                            l_meldungs_text += l_meldung;
                            try
                            {
                                // A temporary TopMost owner form keeps the box above other windows
                                // and is disposed when it closes; a failure to show the box is
                                // swallowed so it does not escape this handler.
                                using (var owner = new System.Windows.Forms.Form() { TopMost = true })
                                System.Windows.Forms.MessageBox.Show(owner, l_meldungs_text, cls_statics.p_eigenschaften.p_programm_name
                                , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        cls_fehler_loggen.p_f_meldung_loggen(l_meldungs_text, false);
                    }
                }

            }

            // p_stop is read again here, so a flag set during the writing step also suppresses the
            // display.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_stop_cleanup = 0;
            }
            for (byte l_schleife2 = 1; l_schleife2 == l_stop_cleanup; l_schleife2++)
            {
                if (cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen == pc_enum.try_stop_modus.alle
                    || (cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen == pc_enum.try_stop_modus.individuell && l_meldung_anzeigen))
                {
                    if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
                    {
                        cls_statics.p_eigenschaften.p_programm_name = cls_info.p_f_programm_name();
                    }
                    try
                    {
                        using (var owner = new System.Windows.Forms.Form() { TopMost = true })
                        System.Windows.Forms.MessageBox.Show(owner, l_meldungs_text, cls_statics.p_eigenschaften.p_programm_name
                        , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    catch
                    {
                    }
                }
            }
            // Runs on every normal exit, including after the early break, pairing with p_v_minimal
            // at the start.
            cls_startwerte.p_v_alten_p_stop_zustand_wiederherstellen();
            l_stackTrace = null;

            return l_gespeichert;
        }
    }
}

/*
 * Creates a plain-text log file on disk and appends messages to it, reporting every problem
 * through the shared stop flag in cls_statics.p_eigenschaften. p_f_log_datei_anlegen makes sure
 * the file exists and writes a header line only when it has to create the file.
 * p_f_log_datei_schreiben then appends one message, after first testing that the file can be
 * opened for writing. Both methods begin with cls_startwerte.p_v_minimal, end with the matching
 * cls_startwerte restore call, and number their checks with z_stop or z_try so the error helpers
 * learn which step failed. The file has to be created before writing, because the write path opens
 * it with FileMode.Open, which never creates a file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ns_bits_controls;

namespace pelronor
{
    internal class cls_fehler_datei
    {
        //
        //
        internal static bool p_f_log_datei_anlegen(string l_datei, Encoding l_encoding)
        {
            // Returns true when the file already exists, or when it was created with its header
            // and is found on disk afterwards. Returns false for an empty path, a null encoding, a
            // failed write, or a set stop flag. An existing file is left untouched, so its content
            // is never rewritten. Every early exit below uses break rather than return, so the
            // restore call near the end is always reached.
            cls_startwerte.p_v_minimal();
            //
            StreamWriter l_schreiben = null;
            bool l_return = false;
            bool l_datei_existiert = false;
            bool ok = false;
            int z_try = 0;
            int z_stop = 0;
            byte p_do = 0;
            byte p_max_do = 0;
            byte p_do_goto = 0;
            //
            l_return = false;
            // p_do and p_max_do both start at 1, so the first loop runs exactly once and serves as
            // a block that break can leave. p_max_do++ then makes its condition false.
            p_do = 1;
            p_max_do = 1;
            for (; p_max_do == p_do; p_max_do++)
            {
                //
                //------------------------------
                z_stop++;
                // Check 1 reports a null or empty path with z_stop = 1.
                if (String.IsNullOrEmpty(l_datei))
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                // This reads the shared flag, not a local result, so a stop state still set from
                // before this point also ends the checks here.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                z_stop++;
                // Check 2 reports a null encoding with z_stop = 2; the StreamWriter below cannot
                // be built without one.
                if (l_encoding == null)
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            p_max_do = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // With p_do = 0 the second loop starts with p_do_goto = 1, and 1 != 0 ends it
                // before the first pass, so nothing is created and false is returned.
                p_do = 0;
            }
            // LOG-Datei anlegen, wenn noch nicht vorhanden.
            for (p_do_goto = 1; p_do_goto == p_do; p_do_goto++)
            {
                //------------------------------
                l_datei_existiert = false;
                //
                l_datei_existiert = File.Exists(l_datei);
                //
                //------------------------------
                if (l_datei_existiert)
                {
                    //
                    // LOG-Datei gibt es schon, mehr nicht tun.
                    l_return = true;
                    // An existing file counts as success without being opened, so a file that
                    // another program holds still passes here. The write method runs its own
                    // access test.
                    break;
                }
                l_schreiben = null;
                //
                try
                {
                    //
                    z_try++;
                    //
                    ok = false;
                    //
                    using (l_schreiben = new StreamWriter(l_datei, append: false, encoding: l_encoding))
                    {
                        // die Datei ist noch nicht vorhanden.
                        // Sie muss angelegt und die Informationen geschrieben werden.
                        l_schreiben.WriteLine(pc_txt.log_datei_header);
                    }
                    //
                    ok = true;
                }
                catch (Exception try_err)
                {
                    // Any exception while creating the file or writing the header goes to
                    // cls_try.p_f_err with z_try = 1, and its result becomes the stop flag. ok
                    // stays false in that case.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            try_err,
                            false,
                            false,
                            true,
                            z_try.ToString()
                        );
                }
                // 
                //------------------------------
                z_stop++;
                // ok is false only when the try block did not finish. The failure is then also
                // reported through cls_stop with z_stop = 3, whatever cls_try returned.
                if (!ok)
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                l_datei_existiert = false;
                //
                l_datei_existiert = File.Exists(l_datei);
                //
                z_stop++;
                // Once the writer is disposed, the file must be visible on disk. If File.Exists
                // still answers no, this is reported with z_stop = 4 and false is returned.
                if (!l_datei_existiert)
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                // return
                l_return = true;
                //
            }
            p_do_goto = 0;
            //
            cls_startwerte.p_v_alten_p_stop_zustand_wiederherstellen();
            //
            l_schreiben = null;
            // l_return is true only after the early existence check or after the final File.Exists
            // check succeeded.
            return l_return;
        }
        //
        internal static bool p_f_log_datei_schreiben(string l_datei, Encoding l_encoding, string l_meldung)
        {
            // Appends l_meldung as one line to an already existing file. Returns true for an empty
            // message, since there is nothing to write, and after a successful append. Returns
            // false when validation, the access test or the append fails. If the stop flag is set
            // at the end, a topmost message box shows the text that could not be written.
            cls_startwerte.p_v_minimal();
            //
            StreamWriter l_schreiben = null;
            FileStream l_filestream = null;
            string l_anzeige = null;
            bool l_return = false;
            bool ok = false;
            bool l_berechtigung = false;
            int z_try = 0;
            int z_stop = 0;
            byte p_do = 0;
            byte p_max_do = 0;
            byte p_do_goto = 0;
            //
            l_return = false;
            // This is the same single-pass block as in p_f_log_datei_anlegen. z_stop 1 and 2 mark
            // the path check and the encoding check.
            p_do = 1;
            p_max_do = 1;
            for (; p_max_do == p_do; p_max_do++)
            {
                //
                //------------------------------
                z_stop++;
                if (String.IsNullOrEmpty(l_datei))
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                z_stop++;
                if (l_encoding == null)
                {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            p_max_do = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // p_do = 0 skips the whole write block, and false is returned.
                p_do = 0;
            }
            // In Datei schreiben.
            for (p_do_goto = 1; p_do_goto == p_do; p_do_goto++)
            {
                //------------------------------
                // Sichern vor Try/Catch
                if (String.IsNullOrEmpty(l_meldung))
                {
                    //
                    l_return = true;
                    // A null or empty message counts as written, before any file access takes
                    // place, so callers need no separate check.
                    break;
                }
                //
                //------------------------------
                // prüft zuerst ob eine Datei-Zugriff möglich ist.
                l_filestream = null;
                //
                l_berechtigung = false;
                //
                try
                {
                    //
                    l_filestream = new FileStream(l_datei, FileMode.Open, FileAccess.Write);
                    // Opening with FileMode.Open and FileAccess.Write throws when the file is
                    // missing or held by another process. The empty catch swallows every such
                    // exception and leaves l_berechtigung false.
                    if (l_filestream.CanWrite)
                    {
                        l_berechtigung = true;
                    }
                    else
                    {
                        l_berechtigung = false;
                    }
                    // The test stream is closed at once so that the StreamWriter below can open
                    // the same file. Without this, the file would still be held open by this
                    // process.
                    l_filestream.Close();
                    l_filestream.Dispose();
                }
                catch
                {
                    // OK
                }
                //
                if (!l_berechtigung)
                {
                    //
                    l_anzeige = string.Empty;
                    // The warning is built line by line: two sentences, a blank line, then the
                    // full path.
                    l_anzeige += "Diese Datei existiert bereits aber es besteht kein Zugriff.";
                    l_anzeige += Environment.NewLine;
                    l_anzeige += "Eventuell ist die Datei in einem anderen Programm geöffnet.";
                    l_anzeige += Environment.NewLine;
                    l_anzeige += Environment.NewLine;
                    l_anzeige += l_datei;
                    //
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_anzeige, false, null, true);
                    // This break does not set the stop flag. l_return therefore stays false, and
                    // the second message box further down is not shown for this case unless the
                    // flag was already set.
                    break;
                }
                //
                //------------------------------
                l_schreiben = null;
                //
                try
                {
                    //
                    z_try++;
                    //
                    ok = false;
                    // append: true writes at the end of the file, so the header from
                    // p_f_log_datei_anlegen stays at the top.
                    using (l_schreiben = new StreamWriter(l_datei, append: true, encoding: l_encoding))
                    {
                        //
                        l_schreiben.WriteLine(l_meldung);
                    }
                    ok = true;
                }
                catch (Exception try_err)
                {
                    // Exceptions from the append go to cls_try.p_f_err with z_try = 1, and its
                    // result replaces the stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            try_err,
                            false,
                            false,
                            true,
                            z_try.ToString()
                        );
                }
                // 
                // Danach
                //------------------------------
                z_stop++;
                // z_stop is 3 here, after the two validation checks.
                if (!ok)
                {
                    //
                    // Anzeige weil Fehlerprotokoll und nicht mehr wird.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            false,
                            true,
                            z_stop.ToString()
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                //------------------------------
                // return
                l_return = true;
                // The loop would end after one pass anyway; this break goes straight on to the
                // cleanup.
                break;
            }
            p_do_goto = 0;
            //
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // The caption needs a program name. If none is cached yet, it is looked up once
                // through cls_info.p_f_programm_name and stored for later calls.
                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
                {
                    //
                    cls_statics.p_eigenschaften.p_programm_name = cls_info.p_f_programm_name();
                }
                //
                l_anzeige = string.Empty;
                //
                l_anzeige += "Diese Meldung konnte nicht geschrieben werden: ";
                l_anzeige += Environment.NewLine;
                // The failed message follows on its own line. The box below is owned by a hidden
                // TopMost form so that it opens above other windows, and the using block disposes
                // that form once the box is closed.
                l_anzeige += l_meldung;
                //
                try
                {
                    //
                    z_try++;
                    //
                    using (Form l_hilfe_form = new Form
                    {
                        TopMost = true
                    })
                    System.Windows.Forms.MessageBox.Show(
                        owner: l_hilfe_form,
                        caption: cls_statics.p_eigenschaften.p_programm_name,
                        icon: System.Windows.Forms.MessageBoxIcon.Exclamation,
                        buttons: System.Windows.Forms.MessageBoxButtons.OK,
                        text: l_anzeige
                        );
                }
                catch (Exception try_err)
                {
                    // z_try is 2 here when the append had been attempted, otherwise 1. This report
                    // passes false, true, false to cls_try, unlike the calls above.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            try_err,
                            false,
                            true,
                            false,
                            z_try.ToString()
                        );
                }
            }
            cls_startwerte.p_v_alten_p_stop_zustand_wiederherstellen();
            //
            if (l_filestream != null)
            {
                // After a successful access test this stream was already closed inside the try
                // block. Close and Dispose may be called again on a Stream without error.
                l_filestream.Close();
                l_filestream.Dispose();
            }
            //
            if (l_schreiben != null)
            {
                // The writer was already disposed by its using block, so this second Close does
                // nothing further.
                l_schreiben.Close();
                l_schreiben.Dispose();
            }
            l_filestream = null;
            l_schreiben = null;
            return l_return;

        }
    }
}

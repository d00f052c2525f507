/*
 * Builds the log file path, writes timestamped log lines, keeps formatted messages in an in-memory
 * list, and routes stop errors to a log or a warning dialog. All classes share state through
 * cls_statics.p_eigenschaften: each entry point first calls p_v_minimal, which saves p_stop into
 * p_stop_bck and clears it, and p_f_err later restores p_stop from that backup. p_f_log_schreiben
 * resolves and caches the file path via pr_f_log_dateiname, creates the file, formats the text
 * with pr_f_log_text_aufbereiten and appends it. A failing step calls p_f_err, whose result is
 * stored in p_stop and ends the pass. Loops of the form while (by_loop == ...) run once and serve
 * as blocks that break can leave early.
 */
using System;
using System.Collections;

namespace pelronor {

/// <summary>
/// Static helpers only; every cached value (file path, temp folder, program name, message list)
/// lives in cls_statics.p_eigenschaften.
/// </summary>
internal class cls_loggen : object {

  /// <summary>
  /// Returns the configured log file if one is set, otherwise temp folder + "\" + program name +
  /// "_log_" + timestamp + ".txt", for example &lt;temp&gt;\MyApp_log_yyyyMMdd_HHmmss.txt; returns
  /// an empty string if a stop breaks out before the path is assembled.
  /// </summary>
  private static string pr_f_log_dateiname() {
    // Clears p_stop, so the stop checks below react only to stops raised during this call.
    cls_startwerte.p_v_minimal();

    string s_datum_zeit = null;
    string s_temp_dir = null;
    string s_app = null;
    string s_return = null;

    int i_schleife = 0;

    byte by_exe_machen;
    byte by_loop;

    s_return = string.Empty;

    by_exe_machen = 1;

    by_loop = 1;
    while (by_loop == by_exe_machen) {
      by_loop = 0;

      //Wenn in der Konfiguration ein anderes Log-Datei angegeben wurde dann nehme das!

      if (!(string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_log_datei)) == true)
      {
        // A configured path is used as it stands, so neither the temp folder nor the program name
        // is resolved or cached on this path.
        s_return =  cls_statics.p_eigenschaften.p_log_datei; 

        break;
      }

      s_datum_zeit = string.Empty;

      s_datum_zeit = cls_texte.p_f_format_1_parameter("{0:yyyyMMdd_HHmmss}", DateTime.Now);

      //Such-Schleifen-Schutz
      i_schleife = i_schleife + 1;
      // p_stop can only be true here if the format call raised it; the counter value "1" marks
      // this checkpoint in the stop message, and the break leaves s_return empty.
      if (cls_statics.p_eigenschaften.p_stop == true) {
        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_schleife));
      }
      if (cls_statics.p_eigenschaften.p_stop == true) { break; }

      if (string.IsNullOrEmpty(s_datum_zeit)) {
        // Fallback when formatting yielded nothing: the short date and time follow the current
        // culture and only dots and colons are removed, so dd.MM.yyyy_HH:mm becomes ddMMyyyy_HHmm,
        // while other separators stay in the name.
        s_datum_zeit = string.Empty;
        s_datum_zeit = s_datum_zeit + DateTime.Now.ToShortDateString();
        s_datum_zeit = s_datum_zeit + "_";
        s_datum_zeit = s_datum_zeit + DateTime.Now.ToShortTimeString();
        s_datum_zeit = s_datum_zeit.Replace(".", string.Empty);
        s_datum_zeit = s_datum_zeit.Replace(":", string.Empty);
      }




      //------------------------------------------
      //temp ordner des user holen
      if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_user_temp_ordner)) {
        s_temp_dir = string.Empty;

        // Resolved once per process and cached in p_user_temp_ordner; later calls reuse the cached
        // folder.
        s_temp_dir = System.IO.Path.GetTempPath();

        if (s_temp_dir.EndsWith("\\"))
        {
          // The trailing backslash is removed because the path assembly below appends its own
          // separator.
          s_temp_dir = s_temp_dir.Substring(0, s_temp_dir.Length - 1);
        }

        //die temporaere datei
        if (string.IsNullOrEmpty(s_temp_dir)) {
            s_temp_dir = string.Empty;
            // Concatenating with empty strings turns a null result of GetEnvironmentVariable into
            // an empty string.
            s_temp_dir = "" + System.Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.User) + "";
        }

        cls_statics.p_eigenschaften.p_user_temp_ordner = string.Empty;

        cls_statics.p_eigenschaften.p_user_temp_ordner = s_temp_dir;
      }



      //------------------------------------------
      //programm name 
      if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name)) {
        s_app = string.Empty;
        // The process name comes without extension, so no ".exe" needs to be stripped here.
        s_app = System.Diagnostics.Process.GetCurrentProcess
          ().ProcessName;

        //.NET ist immer anders als projektmappe / solution, wie es im compiler steht
        if (string.IsNullOrEmpty(s_app)) {
          System.Diagnostics.StackFrame o_stack = null;
          System.Reflection.MethodBase o_method = null;
          System.Diagnostics.StackTrace o_stack_trace = null;

          o_stack_trace = null;
          o_stack_trace = new System.Diagnostics.StackTrace();
          //Da die Stack-Trace ein Objekt ist, fangen Sie an, indem Sie erstmal die Parent-Methode als Objekt anbinden
          o_stack = null;
          // The last frame is the outermost method on this thread's stack; its module file name
          // minus ".exe" stands in for the program name.
          o_stack = o_stack_trace.GetFrame(o_stack_trace.FrameCount - 1);
          o_method = null;
          o_method = o_stack.GetMethod();

          s_app = string.Empty;
          s_app = o_method.Module.Name;
          s_app = s_app.Replace(".exe", string.Empty);

          o_stack = null;
          o_method = null;
          o_stack_trace = null;
        }

        cls_statics.p_eigenschaften.p_programm_name = string.Empty;
        cls_statics.p_eigenschaften.p_programm_name = s_app;
      }

      // Both parts read from the cache, so they hold the values resolved in this call or in an
      // earlier one.
      s_return = string.Empty;
      s_return = s_return + cls_statics.p_eigenschaften.p_user_temp_ordner;
      s_return = s_return + "\\";
      s_return = s_return + cls_statics.p_eigenschaften.p_programm_name;
      s_return = s_return + "_" + "log" + "_";
      s_return = s_return + s_datum_zeit;
      s_return = s_return + ".txt";

    }
    by_loop = 0;

    return s_return;
  }

  /// <summary>
  /// Returns true for an empty message without touching any file, true after the file was created
  /// and the text appended, and false when either step fails or raises p_stop.
  /// </summary>
  internal static bool p_f_log_schreiben(string l_meldung) {
    cls_startwerte.p_v_minimal();

    string s_pfad = null;
    string s_text = null;

    bool b_return = false;
    bool b_return_2 = false;

    int i_schleife = 0;
    byte by_loop;
    byte by_exe_machen;

    b_return = false;

    by_loop = 1;
    by_exe_machen = 1;
    while (by_loop == by_exe_machen) {
      by_loop = 0;

      if (string.IsNullOrEmpty(l_meldung)) {
        return true;
      }

      s_pfad = string.Empty;
      if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_log_datei)) {
        // The generated name is cached, so every later call in the process appends to the same
        // file instead of creating a new timestamped one.
        cls_statics.p_eigenschaften.p_log_datei = pr_f_log_dateiname();
      }
      s_pfad = cls_statics.p_eigenschaften.p_log_datei;


      //Wenn die Datei nicht exisiteirt dann erstelle sie:
      b_return_2 = false;
      // Encoding.Default in .NET Framework is the system's ANSI code page; creation and writing
      // use the same encoding.
      b_return_2 = cls_fehler_datei.p_f_log_datei_anlegen(s_pfad, System.Text.Encoding.Default);
      i_schleife = i_schleife + 1;
      if (b_return_2 == false) {
        // Arguments: return true so p_stop is set, write the stop to file only in mode "alle",
        // show it in mode "individuell"; the counter is 1 for creation and 2 for writing, which
        // tells the two steps apart.
        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, true, string.Format("{0}", i_schleife));
      }
      if (cls_statics.p_eigenschaften.p_stop == true) { break; }



      s_text = string.Empty;
      // If the formatter stops midway it returns only the lines formatted so far, and those are
      // still written.
      s_text = pr_f_log_text_aufbereiten(l_meldung)
      ;

      //Und schreibe den Inhalt in die Log-Datei
      b_return_2 = false;
      b_return_2 = cls_fehler_datei.p_f_log_datei_schreiben(s_pfad, System.Text.Encoding.Default, s_text);
      i_schleife = i_schleife + 1;
      if (b_return_2 == false) {
        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, true, string.Format("{0}", i_schleife));
      }
      if (cls_statics.p_eigenschaften.p_stop == true) { break; }

      b_return = true;

    }
    by_loop = 0;

    return b_return;

  }

  /// <summary>
  /// Prefixes every line with the current time, for example "A\r\n  B " becomes "dd.MM.yyyy
  /// HH:mm:ss - A\r\ndd.MM.yyyy HH:mm:ss - B\r\n"; an empty message yields an empty string.
  /// </summary>
  private static string pr_f_log_text_aufbereiten(string l_meldung) {
    cls_startwerte.p_v_minimal();

    string[] as_meldung = null;

    string s_meldung_neu = null;
    string s_einzelne_zeile = null;
    string s_text_einzelne_zeile = null;
    string s_text_gesamt = null;

    int i_für_1;
    int i_für_2;
    int i_schleife = 0;

    byte by_exe_machen;
    byte by_loop;

    s_meldung_neu = string.Empty;

    by_exe_machen = 1;

    by_loop = 1;
    while (by_loop == by_exe_machen) {
      by_loop = 0;
      if (string.IsNullOrEmpty(l_meldung)) {
        break; 
      }

      s_text_gesamt = string.Empty;

      as_meldung = null;
      // The separator is Environment.NewLine ("\r\n" on Windows), so a lone "\n" stays inside a
      // line; Trim then strips surrounding whitespace from each part.
      as_meldung = System.Text.RegularExpressions.Regex.Split(l_meldung, System.Environment.NewLine);
      i_für_2 = 0;
      i_für_2 = as_meldung.Length;
      for (i_für_1 = 0; i_für_1 < i_für_2; i_für_1++) {
        s_einzelne_zeile = null;
        s_einzelne_zeile = as_meldung[i_für_1];
        s_einzelne_zeile = s_einzelne_zeile.Trim();

        s_text_einzelne_zeile = string.Empty;
        // The time is taken per line, so lines of one message can carry different seconds.
        s_text_einzelne_zeile = s_text_einzelne_zeile + cls_texte.p_f_format_1_parameter("{0:dd.MM.yyyy HH:mm:ss}", DateTime.Now);

        //Such-Schleifen-Schutz
        i_schleife = i_schleife + 1;
        // A stop raised during formatting ends the for loop; the lines gathered so far still
        // become the result.
        if (cls_statics.p_eigenschaften.p_stop == true) {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_schleife));
        }
        if (cls_statics.p_eigenschaften.p_stop == true) { break; }

        s_text_einzelne_zeile = s_text_einzelne_zeile + " - ";
        s_text_einzelne_zeile = s_text_einzelne_zeile + s_einzelne_zeile;
        s_text_einzelne_zeile = s_text_einzelne_zeile + System.Environment.NewLine;

        s_text_gesamt = s_text_gesamt + s_text_einzelne_zeile;
      }
      i_für_1 = 0;

      s_meldung_neu = s_text_gesamt;

    }
    by_loop = 0;

    as_meldung = null;

    return s_meldung_neu;
  }

  /// <summary>
  /// Adds the formatted text to the in-memory list p_liste_meldungen without writing a file, and
  /// returns the original unformatted message; an empty message adds nothing and returns an empty
  /// string.
  /// </summary>
  internal static string p_f_meldung_loggen(string l_meldung) {

    if (string.IsNullOrEmpty(l_meldung)) { return string.Empty; }

    cls_statics.p_eigenschaften.p_liste_meldungen.Add(pr_f_log_text_aufbereiten(l_meldung));
    return l_meldung;

  }
}

/// <summary>
/// Resets and restores the shared stop state that cls_loggen and cls_stop rely on.
/// </summary>
internal class cls_startwerte : object {

  /// <summary>
  /// Each call overwrites p_stop_bck with the current p_stop, so a later restore brings back the
  /// value seen by the most recent call.
  /// </summary>
  internal static void p_v_minimal() {
    cls_statics.p_eigenschaften.p_stop_bck = cls_statics.p_eigenschaften.p_stop;
    cls_statics.p_eigenschaften.p_stop = false;
    cls_statics.p_eigenschaften.p_stop_meldung_bereits_angezeigt = false; 
  }

  /// <summary>
  /// Same reset as p_v_minimal; when both debug mode and p_startwerte_log_schreiben are on, it also
  /// records which method called it.
  /// </summary>
  internal static void p_v_default() {
    cls_statics.p_eigenschaften.p_stop_bck = cls_statics.p_eigenschaften.p_stop;
    cls_statics.p_eigenschaften.p_stop = false;
    cls_statics.p_eigenschaften.p_stop_meldung_bereits_angezeigt = false; 

    if (cls_statics.p_eigenschaften.p_ini_debug_mode == false) {
      return; 
    }

    if (cls_statics.p_eigenschaften.p_startwerte_log_schreiben == false) { 
      return; 
    }

    System.Diagnostics.StackTrace o_stack_trace = null;

    o_stack_trace = null;
    try {
      o_stack_trace = new System.Diagnostics.StackTrace();
    } catch (Exception ex) {
      o_stack_trace = null;
    }

    if (o_stack_trace != null) {
      // Frame 0 is p_v_default itself and frame 1 its caller, so at least two frames are needed
      // before GetFrame(1).
      if (o_stack_trace.FrameCount > 1) {
        System.Diagnostics.StackFrame o_stack = null;
        System.Reflection.MethodBase o_method = null;
        string s_modulname = null;
        string s_message = null;

        bool b_return = false;
        byte by_exe_machen;

        by_exe_machen = 1;
        while (by_exe_machen == 1) {
          by_exe_machen = 0;

          b_return = false;
          o_stack = null;
          o_stack = o_stack_trace.GetFrame(1);
          o_method = null;
          o_method = o_stack.GetMethod();

          s_message = string.Empty;
          s_message = s_message + o_method.ReflectedType.Name;
          s_message = s_message + " - ";
          s_message = s_message + o_method.Name;
          // Adds an entry like "cls_name - methode" to the in-memory list only, not to the log
          // file.
          cls_loggen.p_f_meldung_loggen(s_message);

          b_return = true;
        }
        by_exe_machen = 0;



        if (b_return == false) {

          if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
          {
            cls_statics.p_eigenschaften.p_programm_name = cls_info.p_f_programm_name();
          }

          s_modulname = string.Empty;
          s_modulname = s_modulname + "Diese Meldung konnte nicht geschrieben werden: ";
          s_modulname = s_modulname + System.Environment.NewLine;
          s_modulname = s_modulname + s_message;

          try {
            System.Windows.Forms.Form o_form = null;
            o_form = new System.Windows.Forms.Form()
            {
              TopMost = true
            };
            System.Windows.Forms.MessageBox.Show(o_form, s_modulname, cls_statics.p_eigenschaften.p_programm_name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            o_form.Dispose();
          } catch (Exception ex) {
          }

        }

        o_stack = null;
        o_method = null;
      }
    }
    o_stack_trace = null;
  }

  /// <summary>
  /// Puts back the p_stop value saved by the last p_v_minimal or p_v_default call, undoing the
  /// reset.
  /// </summary>
  internal static void p_v_alten_p_stop_zustand_wiederherstellen() {
    if (cls_statics.p_eigenschaften.p_stop_bck !=
      cls_statics.p_eigenschaften.p_stop)
    {
      cls_statics.p_eigenschaften.p_stop = cls_statics.p_eigenschaften.p_stop_bck;
    }
  }
}

internal class cls_stop: System.Object
{
  
  /// <summary>
  /// Builds a stop report from the call stack, writes and/or shows it according to the ini modes
  /// and the two flags, then restores p_stop; returns true when l_rueckgabewert_setzen is true,
  /// otherwise the saved p_stop_bck, and callers usually assign the result to p_stop.
  /// </summary>
  internal static bool p_f_err(bool l_rueckgabewert_setzen, bool l_datei_schreiben, bool l_meldung_anzeigen, string l_meldung)
  {
    // Saves the caller's p_stop in p_stop_bck and clears p_stop, so a later true p_stop means the
    // logging below raised it.
    cls_startwerte.p_v_minimal();

    bool b_return;

    System.Diagnostics.StackTrace o_stack_trace = null;
    string s_message = null;
    string s_sub = null;

    int i_for_1;
    int i_for_2;

    bool b_geloggt = false;
    byte b_loop;
    byte by_loop;

    b_geloggt = false;

    by_loop = 1;
    b_loop = 1;
    while (by_loop == b_loop)
    {
      by_loop = 0;

      // Quiet path: no return value requested and both writing and showing set to "keine", so only
      // the short text goes to the error log.
      if (l_rueckgabewert_setzen == false 
        && cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben == pc_enum.try_stop_modus.keine
        && cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen == pc_enum.try_stop_modus.keine)
      {
        cls_fehler_loggen.p_f_meldung_loggen("p_f_err" + " - " + l_meldung, true);

        //Since schreiben auch abgeschaltet ist, wird in dem if-p_stop auch der rest ausgelassen
        b_loop = 0;
        // b_loop is 0 here, so the dialog block below is skipped as well.
        break;
      }


      if (string.IsNullOrEmpty(l_meldung)) {
        l_meldung = "000";  //damit man in den Logs von Modulen die Immer p_stop auf true setzen unterscheiden kann
      }

      o_stack_trace = null;
      o_stack_trace = new System.Diagnostics.StackTrace();

      s_sub = string.Empty;
      s_sub = "unbekannt";
      if (o_stack_trace.FrameCount > 1)
      {
        // Frame 0 is p_f_err, so frame 1 names the method that reported the stop.
        s_sub = o_stack_trace.GetFrame(1).GetMethod().Name;
      }

      s_message = string.Empty;
      // Layout: "stop - caller - text", "stop_setzen - True/False", the caller again, then up to
      // two further caller names.
      s_message += "stop" + " - " + s_sub + " - " + l_meldung;
      s_message += System.Environment.NewLine;
      s_message += "stop_setzen" + " - " + l_rueckgabewert_setzen;
      s_message += System.Environment.NewLine;
      s_message += s_sub;

      cls_statics.p_eigenschaften.p_dummy = "hier haltepunkt setzen um schnell fehler zu finden";

      i_for_1 = 0;
      i_for_1 = o_stack_trace.FrameCount;
      // Capped at 4 so that at most frames 2 and 3 are added; with 3 frames only frame 2 is added,
      // with 2 or fewer none.
      if (i_for_1 > cls_statics.p_max_anz_stack_stop) { i_for_1 = cls_statics.p_max_anz_stack_stop; }

      i_for_2 = 2;
      for (i_for_2 = 2; i_for_2 < i_for_1; i_for_2++)
      {
        s_message += System.Environment.NewLine;
        s_message += o_stack_trace.GetFrame(i_for_2).GetMethod().Name;
      }
      i_for_2 = 0;


      // Written in mode "alle", or in mode "individuell" when the caller set l_datei_schreiben.
      if (cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben == pc_enum.try_stop_modus.alle
          || (cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben == pc_enum.try_stop_modus.individuell && l_datei_schreiben == true))
      {

        //Meldungen einzeln schreiben, bei Störungen die Meldung anzeigen
        if (cls_statics.p_eigenschaften.p_ini_error_meldungen_einzeln)
        {

          cls_fehler_loggen.p_f_meldung_loggen(s_message, false);

          b_geloggt = true;

          // b_geloggt was just set to true, so this branch depends only on p_stop, which is true
          // here only if the logging call raised it.
          if (b_geloggt == false || cls_statics.p_eigenschaften.p_stop)
          {
            if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
            {
              cls_statics.p_eigenschaften.p_programm_name = cls_info.p_f_programm_name();
            }

            s_message = string.Empty;
            s_message += "Diese Meldung konnte nicht geschrieben werden: ";
            s_message += System.Environment.NewLine;
            // The dialog carries only the caller's text, not the stack details built above.
            s_message += l_meldung;

            try {
              System.Windows.Forms.Form o_message_topmost_parent = null;
              // A topmost owner form keeps the dialog in front even without a main window; any
              // exception from showing it is ignored.
              o_message_topmost_parent = new System.Windows.Forms.Form()
              {
                TopMost = true
              };

              System.Windows.Forms.MessageBox.Show(o_message_topmost_parent, s_message, cls_statics.p_eigenschaften.p_programm_name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
              o_message_topmost_parent.Dispose();
            } catch (Exception ex) {
            }
          }
        }
        else
        {

          cls_fehler_loggen.p_f_meldung_loggen(s_message, false);
        }


      }

    }
    by_loop = 0;


    // If the logging raised p_stop, the dialog block below is skipped.
    if (cls_statics.p_eigenschaften.p_stop) {
      b_loop = 0;
    }
    by_loop = 1;
    while (by_loop == b_loop)
    {
      by_loop = 0;

      // Shown in mode "alle", or in mode "individuell" when the caller set l_meldung_anzeigen.
      if ((cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen == pc_enum.try_stop_modus.alle
          || (cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen == pc_enum.try_stop_modus.individuell && l_meldung_anzeigen == true)))
      {

        if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
        {
          cls_statics.p_eigenschaften.p_programm_name = cls_info.p_f_programm_name();
        }

        try {
          System.Windows.Forms.Form o_message_topmost_parent = null;
          o_message_topmost_parent = new System.Windows.Forms.Form()
          {
            TopMost = true
          };

          //.NET-MessageBox-Methode soll einem Hauptfenster (das doch noch gar keins hat) zugeordnet werden:
          try {
            System.Windows.Forms.MessageBox.Show(o_message_topmost_parent, s_message, cls_statics.p_eigenschaften.p_programm_name, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
          } finally {
            o_message_topmost_parent.Dispose();
          }
        } catch (Exception ex) {
        }

      }

    }
    by_loop = 0;

    b_loop = 0;



    // With l_rueckgabewert_setzen false the saved stop state is handed back, so the call does not
    // raise a stop by itself.
    if (l_rueckgabewert_setzen == false) {
      b_return = cls_statics.p_eigenschaften.p_stop_bck;
    } else {
      b_return = true;
    }

    // Restores p_stop from p_stop_bck, so the reset made on entry does not outlive this call.
    cls_startwerte.p_v_alten_p_stop_zustand_wiederherstellen();


    o_stack_trace = null;

    return b_return;
  }
}

}

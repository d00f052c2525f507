using System;
using System.Threading;
using static pelronor.pc_enum;

namespace pelronor
{
  /// <summary>
  /// genau 1 Thread soll starten,
  /// bei dem das WinForms EVENT nicht blockiert wird
  /// </summary>
  internal class cls_thread_frm_optionen
  {
    #region Eigenschaften
    private frm_optionen_modus pr_frm_optionen_modus { get; set; } = frm_optionen_modus.none;
    private Thread pr_thread { get; set; } = null;
    #endregion

    #region New
    /// <summary>
    /// New..
    /// </summary>
    internal cls_thread_frm_optionen()
    {
    }
    #endregion

    #region Member Methoden
    /// <summary>
    /// Thread starten
    /// </summary>
    internal void p_v_thread_start(frm_optionen_modus l_frm_optionen_modus)
    {
      // global / lokal
      cls_startwerte.p_v_default();
      pr_frm_optionen_modus = l_frm_optionen_modus;
      pr_thread = null;

      try
      {
        pr_thread = new Thread(new ThreadStart(this.pr_v_task_start_action));
        pr_thread.SetApartmentState(ApartmentState.STA); // Para Dll. Notwendig, weil keine Application.Run verwendet wird
        pr_thread.IsBackground = true; // wenn Hauptprozess endet, endet auch Thread
        pr_thread.Start();
      }
      catch (Exception ex)
      {
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
      }
    }

    /// <summary>
    /// Methode, die vom Thread gestartet wird
    /// wird asynchron ausgeführt
    /// </summary>
    private void pr_v_task_start_action()
    {
      // global / lokal
      cls_startwerte.p_v_default();
      int l_cnt = 0;

      // #### 1 Form oeffnen als Dialog ####

      // global / lokal
      if (cls_statics.p_eigenschaften.p_frm_optionen == null)
      {
        cls_statics.p_eigenschaften.p_frm_optionen = null;
        cls_statics.p_eigenschaften.p_frm_optionen = new frm_optionen();
      }
      else
      {
        if (cls_statics.p_eigenschaften.p_frm_optionen.IsDisposed)
        {
          cls_statics.p_eigenschaften.p_frm_optionen = null;
          cls_statics.p_eigenschaften.p_frm_optionen = new frm_optionen();
        }
      }

      if (cls_statics.p_eigenschaften.p_frm_optionen.Visible)
      {
        // FALL DOWN
        // #### nix ####
      }
      else
      {
        cls_statics.p_eigenschaften.p_frm_optionen.p_frm_extras_optionen_modus = pr_frm_optionen_modus;


        // global / lokal
        try
        {
          // Mono: ShowDialog sperrt dort alle offenen Fenster aller Threads, bis es endet; Application.Run ist unter Windows wie ShowDialog ohne Besitzer im eigenen Thread
          System.Windows.Forms.Application.Run(cls_statics.p_eigenschaften.p_frm_optionen);
        }
        catch (Exception ex)
        {
          cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
        }

        // global / lokal
        // Form Instanz schließen
        if (!cls_statics.p_eigenschaften.p_frm_optionen.IsDisposed)
        {
          try
          {
            l_cnt++;
            cls_statics.p_eigenschaften.p_frm_optionen.Close();
            cls_statics.p_eigenschaften.p_frm_optionen.Dispose();
          }
          catch (Exception ex)
          {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_cnt.ToString());
          }
        }
      }
      // ENDE 1 ENDE #################
    }
    #endregion
  }
}

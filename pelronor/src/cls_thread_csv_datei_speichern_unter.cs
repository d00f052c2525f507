using System;
using System.Data;
using System.Threading;

namespace pelronor
#region CLASS
{
  /// <summary>
  /// genau 1 Thread soll starten,
  /// bei dem das WinForms EVENT nicht blockiert wird
  /// </summary>
  internal class cls_thread_csv_datei_speichern_unter
  {
    #region Eigenschaften
    private Thread pr_thread { get; set; } = null;
    private DataTable pr_tabelle { get; set; } = null;
    private string pr_dateipfad { get; set; } = null;
    #endregion

    #region New
    /// <summary>
    /// New..
    /// </summary>
    /// <param name="l_tabelle"></param>
    /// <param name="l_dateipfad"></param>
    internal cls_thread_csv_datei_speichern_unter(
      DataTable l_tabelle,
      string l_dateipfad)
    {
      // global / lokal
      pr_tabelle = null;
      pr_tabelle = l_tabelle;
      pr_dateipfad = null;
      pr_dateipfad = l_dateipfad;
    }
    #endregion

    #region Member Methoden
    /// <summary>
    /// Thread starten
    /// </summary>
    internal void p_v_thread_start()
    {
      // global / lokal
      cls_startwerte.p_v_default();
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
      string l_dateipfad = null;
      bool l_abbruch = false;
      int l_cnt = 0;

      // #### 1 Datei speichern unter ####

      // global / lokal
      l_dateipfad = string.Empty;
      l_dateipfad = cls_allgemeine.p_f_datei_speichern_unter(pr_dateipfad, ".csv");
      l_cnt++;

      //liefert einen leeren String falls man im Speicherunerauswahldialog auf den Abbruchbutton klickt
      if (string.IsNullOrEmpty(l_dateipfad))
      { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_cnt.ToString()); }


      if (cls_statics.p_eigenschaften.p_stop) { return; }
      // ENDE 1 ENDE #################

      // #### 2 csv datei schreiben ####

      // global / lokal
      l_abbruch = false;
      l_abbruch = cls_csv.p_f_dateien_schreiben(pr_tabelle, l_dateipfad);
      l_cnt++;
      if (!l_abbruch)
      { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_cnt.ToString()); }

      if (cls_statics.p_eigenschaften.p_stop) { return; }
      // ENDE 2 ENDE #################
    }
    #endregion
  }
  #endregion CLASS
}

using System;
using System.Threading;

namespace pelronor
#region CLASS
{
  /// <summary>
  /// genau 1 Thread soll starten,
  /// bei dem das WinForms EVENT nicht blockiert wird
  /// </summary>
  internal class cls_thread_pdf_datei_speichern_unter
  {
    #region Eigenschaften
    private Thread pr_thread { get; set; } = null;
    private frm_rechnung pr_frm_rechnung_02 { get; set; } = null;
    private string pr_pfad { get; set; } = null;
    #endregion

    #region New
    /// <summary>
    /// New..
    /// </summary>
    /// <param name="l_frm_rechnung_02"></param>
    /// <param name="l_pfad"></param>
    internal cls_thread_pdf_datei_speichern_unter(
      frm_rechnung l_frm_rechnung_02,
      string l_pfad)
    {
      // global / lokal
      pr_frm_rechnung_02 = null;
      pr_frm_rechnung_02 = l_frm_rechnung_02;
      pr_pfad = null;
      pr_pfad = l_pfad;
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
      int l_cnt = 0;
      pr_thread = null;

      try
      {
        l_cnt++;
        pr_thread = new Thread(new ThreadStart(this.pr_v_task_start_action));
        pr_thread.SetApartmentState(ApartmentState.STA); // Para Dll. Notwendig, weil keine Application.Run verwendet wird
        pr_thread.IsBackground = true; // wenn Hauptprozess endet, endet auch Thread
        pr_thread.Start();
      }
      catch (Exception ex)
      {
        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_cnt.ToString());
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
      l_dateipfad = cls_allgemeine.p_f_datei_speichern_unter(pr_pfad, ".pdf");
      l_cnt++;

      //liefert einen leeren String falls man im Speicherunerauswahldialog auf den Abbruchbutton klickt
      if (string.IsNullOrEmpty(l_dateipfad))
      { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_cnt.ToString()); }


      if (cls_statics.p_eigenschaften.p_stop) { return; }
      // ENDE 1 ENDE #################

      // #### 2 pdf-Dokument speichern ####

      // global / lokal
      l_abbruch = false;
      l_abbruch = pr_frm_rechnung_02.p_f_pdf_speichern(l_dateipfad);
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

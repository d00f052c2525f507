using System.Threading;
using static pelronor.pc_enum;

namespace pelronor
{
  internal class cls_extras_optionen
  {
    /// <summary>
    /// Thread starten, nicht bei optionen_pflicht
    /// false bei Abbruch
    /// </summary>
    /// <param name="l_frm_extras_optionen_modus"></param>
    /// <param name="l_meldung"></param>
    /// <returns></returns>
    internal static bool p_f_frm_optionen_oeffnen(
      frm_optionen_modus l_frm_extras_optionen_modus, string l_meldung)
    {
      // global / lokal
      cls_startwerte.p_v_default();
      bool l_ret = false;
      int l_cnt = 0;
      byte l_while = 0;
      byte l_schleife = 0;
      byte l_ende = 0;

      // #### 1 Input prüfen ####

      // global / lokal
      l_ret = false;
      l_while = 1;
      l_schleife = 1;
      for (; l_schleife == l_while; l_schleife++)
      {
        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
        l_cnt++;
        if (string.IsNullOrEmpty(l_meldung)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, l_cnt.ToString()); }

        if (cls_statics.p_eigenschaften.p_stop) { break; }
      } // ENDEF ELSE TRUE IF

      l_schleife = 0;
      if (cls_statics.p_eigenschaften.p_stop) { l_while = 0; }
      // ENDE 1 ENDE ####################



      // ##### 2 optionen pflicht wenn noetig #####

      // global / lokal
      l_ende = 1;
      for (; l_ende == l_while; l_ende++)
      {
        // immer meldung -> dann zu den optionen springen
        cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
        p_v_optionen_oeffnen(l_frm_extras_optionen_modus);

        // warten, bis Form erzeugt ist
        while (cls_statics.p_eigenschaften.p_frm_optionen == null)
        { Thread.Sleep(100); }

        // warten, bis Form sichtbar ist
        while (!cls_statics.p_eigenschaften.p_frm_optionen.Visible)
        { Thread.Sleep(100); }


        // Ausgang
        if (cls_statics.p_eigenschaften.p_frm_optionen != null)
        {
          if (cls_statics.p_eigenschaften.p_frm_optionen.Visible)
          {
            while (cls_statics.p_eigenschaften.p_frm_optionen.Visible)
            { Thread.Sleep(100); }
          }
        }

        Thread.Sleep(500); // 0.5 Sek

        // global / lokal
        l_ret = true;
      } // ENDEF ELSE TRUE IF

      l_ende = 0;
      // ENDE 2 ENDE #################

      return l_ret;
    }


    /// <summary>
    /// Thread starten
    /// </summary>
    /// <param name="l_frm_extras_optionen_modus"></param>
    internal static void p_v_optionen_oeffnen(frm_optionen_modus l_frm_extras_optionen_modus)
    {
      // global / lokal
      cls_startwerte.p_v_default();
      cls_thread_frm_optionen l_thread_frm_optionen = null;
      l_thread_frm_optionen = null;
      l_thread_frm_optionen = new cls_thread_frm_optionen();
      l_thread_frm_optionen.p_v_thread_start(l_frm_extras_optionen_modus);
    }
  }
}

/*
 * Turns file and folder problems into German warning texts and logs every one through the error
 * logger, whether or not it is shown. Each public error method hands a fixed prefix and the path
 * to one of two private builders, pr_f_meldung_ok or pr_f_meldung_ok_cancel. It then shows a
 * warning box only when asked, returning the box's result or DialogResult.None. The general
 * methods at the end let callers pass their own text, and some of them write to the normal logger
 * instead. No state is kept, so calls can come in any order.
 */
using System;
using System.Windows.Forms;

namespace pelronor
{
  /// <summary>
  /// Holds only static members, so callers use it without an instance.
  /// </summary>
  internal class cls_dateisystem_meldungen
  {
    #region Datei

    /// <summary>
    /// Builds and logs the message first, so the failure is logged even when l_meldung_anzeigen is
    /// false. The dialog offers only OK, so a shown box returns that button's result.
    /// </summary>
    internal static DialogResult p_f_meld_bzw_log_fehler_datei_existiert_nicht(string l_datei, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok("Diese Datei existiert nicht: ", l_datei);

      // DialogResult.None means no box was shown. Callers can tell it apart from any button the
      // user pressed.
      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_datei_existiert_bereits(string l_datei, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok("Diese Datei existiert bereits: ", l_datei);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_datei_nicht_kopiert(string l_datei, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok("Diese Datei konnte nicht kopiert werden: ", l_datei);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_datei_nicht_geloescht(string l_datei, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok("Diese Datei konnte nicht gelöscht werden: ", l_datei);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_datei_nicht_umbenannt(string l_datei, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok("Diese Datei konnte nicht umbenannt werden: ", l_datei);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    /// <summary>
    /// Uses the OK/Cancel builder, so the box also tells the user that OK continues and Cancel ends
    /// the program. Acting on that choice is left to whoever reads the returned DialogResult.
    /// </summary>
    internal static DialogResult p_f_meld_bzw_log_fehler_dateien_nicht_alle_geloescht(string l_ordner, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok_cancel("Es konnten nicht alle Dateien gelöscht werden: ", l_ordner);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_dateien_nicht_alle_kopiert(string l_ordner, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok_cancel("Es konnten nicht alle Dateien kopiert werden: ", l_ordner);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    #endregion

    #region Ordner

    /// <summary>
    /// The folder methods follow the same pattern as the file methods. Those that report copy or
    /// delete failures use the OK/Cancel form.
    /// </summary>
    internal static DialogResult p_f_meld_bzw_log_fehler_ordner_existiert_nicht(string l_ordner, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok("Dieses Verzeichnis existiert nicht: ", l_ordner);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_ordner_existiert_bereits(string l_ordner, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok("Dieses Verzeichnis existiert bereits: ", l_ordner);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_ordner_nicht_angelegt(string l_ordner, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok("Dieses Verzeichnis konnte nicht angelegt werden: ", l_ordner);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_ordner_nicht_kopiert(string l_ordner, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok_cancel("Dieses Verzeichnis konnte nicht kopiert werden: ", l_ordner);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_ordner_nicht_geloescht(string l_ordner, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok_cancel("Dieses Verzeichnis konnte nicht gelöscht werden: ", l_ordner);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    internal static DialogResult p_f_meld_bzw_log_fehler_ordner_nicht_alle_kopiert(string l_ordner, bool l_meldung_anzeigen)
    {
      string l_meldung = string.Empty;

      l_meldung = pr_f_meldung_ok_cancel("Es konnten nicht alle Verzeichnisse kopiert werden: ", l_ordner);

      if (l_meldung_anzeigen)
        return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
      else
        return DialogResult.None;
    }

    #endregion

    #region allgemein

    /// <summary>
    /// Unlike the methods above, this returns the assembled text rather than the dialog result. Any
    /// button pressed in the box is discarded.
    /// </summary>
    internal static string p_f_meldung_ok(string l_meldung, string l_objekt, bool l_meldung_anzeigen)
    {
      string l_meldung_voll = string.Empty;

      l_meldung_voll = pr_f_meldung_ok(l_meldung, l_objekt);

      if (l_meldung_anzeigen)
        cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung_voll, false, null, true);

      return l_meldung_voll;
    }

    /// <summary>
    /// Writes the joined text to the normal logger, not the error logger, and always returns true.
    /// </summary>
    internal static bool p_f_meldung_b(string l_meldung, string l_objekt)
    {
      cls_loggen.p_f_meldung_loggen(l_meldung + l_objekt);

      return true;
    }

    internal static string p_f_meldung_s(string l_meldung, string l_objekt)
    {
      string l_meldung_voll = string.Empty;

      l_meldung_voll = l_meldung + l_objekt;

      cls_loggen.p_f_meldung_loggen(l_meldung_voll);

      return l_meldung_voll;
    }

    /// <summary>
    /// Logs to the error logger and always returns false, whatever the logger does. A caller can
    /// therefore log and hand back a failure value in one expression.
    /// </summary>
    internal static bool p_f_meldung_fehler_b(string l_meldung, string l_objekt)
    {
      cls_fehler_loggen.p_f_meldung_loggen(l_meldung + l_objekt, true);

      return false;
    }

    /// <summary>
    /// Same text as p_f_meldung_fehler_b, but returns the joined message so the caller can show or
    /// store it.
    /// </summary>
    internal static string p_f_meldung_fehler_s(string l_meldung, string l_objekt)
    {
      string l_meldung_voll = string.Empty;

      l_meldung_voll = l_meldung + l_objekt;

      cls_fehler_loggen.p_f_meldung_loggen(l_meldung_voll, true);

      return l_meldung_voll;
    }

    #endregion

    #region private

    /// <summary>
    /// Builds the displayed text with a line break between prefix and object. It logs the same two
    /// parts joined without the break. Example: "Diese Datei existiert nicht: " and "a.txt" are
    /// displayed on two lines and logged as "Diese Datei existiert nicht: a.txt".
    /// </summary>
    private static string pr_f_meldung_ok(string l_meldung, string l_objekt)
    {
      string l_meldung_voll = string.Empty;

      l_meldung_voll += l_meldung;
      l_meldung_voll += Environment.NewLine;
      l_meldung_voll += l_objekt;

      // Logging happens here, so every caller of this builder, including pr_f_meldung_ok_cancel,
      // logs exactly once per message.
      cls_fehler_loggen.p_f_meldung_loggen(l_meldung + l_objekt, true);

      return l_meldung_voll;
    }

    /// <summary>
    /// Reuses pr_f_meldung_ok for the text and the single log entry. The OK/Cancel hint is then
    /// added to the displayed text only, so it never reaches the log.
    /// </summary>
    private static string pr_f_meldung_ok_cancel(string l_meldung, string l_objekt)
    {
      string l_meldung_voll = string.Empty;

      l_meldung_voll += pr_f_meldung_ok(l_meldung, l_objekt);
      l_meldung_voll += Environment.NewLine;
      // This hint describes the buttons of the OK/Cancel warning box and belongs only to messages
      // shown with that box.
      l_meldung_voll += "OK = Fortfahren, Abbrechen = Programm abbrechen";

      return l_meldung_voll;
    }

    #endregion

    #region Konstruktor

    /// <summary>
    /// Has no body. All behaviour lives in the static methods.
    /// </summary>
    public cls_dateisystem_meldungen()
    {
    }

    #endregion

  }
}

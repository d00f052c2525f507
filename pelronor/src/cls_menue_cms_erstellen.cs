/*
 * Builds Windows Forms context menus whose items come from cls_menue_tsmi_erstellen and are wired
 * to handlers in cls_menue_events_km and cls_menue_events_ml. Both builders share one pattern:
 * they skip all work while the shared flag cls_statics.p_eigenschaften.p_stop is set, and they run
 * a single-pass while loop so that a break can drop the result. Build errors are reported through
 * cls_try.p_f_err, and an unfinished build becomes a stop through cls_stop.p_f_err. A null return
 * therefore means p_stop was true at one of the checks.
 */
using System;
using System.Windows.Forms;

namespace pelronor
{
  internal class cls_menue_cms_erstellen
  {
    #region p_cms_generieren

    /// <summary>
    /// Returns a strip tagged with l_objekt_fuer_tag whose items depend on l_cms_typ: seven
    /// row-height entries for dgv_row_header, seven column-width entries for dgv_column_header, and
    /// an empty strip for any other value, since the switch has no default branch. Within a group
    /// every entry shares one handler and differs only in the name and text given to
    /// p_f_tsmi_erstellen.
    /// </summary>
    internal static ContextMenuStrip p_f_cms_generieren(object l_objekt_fuer_tag
      , pc_enum.cms_typ l_cms_typ)
    {
      cls_startwerte.p_v_default();
      DataGridView l_dgv = null;
      ContextMenuStrip l_cms = null;
      ToolStripMenuItem l_tsmi = null;
      Boolean l_erledigt = false;
      Boolean l_such_box = false;
      ContextMenuStrip l_ret = null;
      // l_errnr numbers the try block and l_session the stop checkpoints; both go as text to the
      // error reporters to show which step failed, with session 1 for the null check and session 2
      // for the finished-build check.
      int l_errnr = 0;
      int l_session = 0;
      byte l_state = 0;

      l_ret = null;

      l_session++;
      // The report's result becomes the shared p_stop, which the next check reads to decide
      // whether anything is built.
      if (l_objekt_fuer_tag == null)
      {
        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + l_session);
      }
      if (cls_statics.p_eigenschaften.p_stop == false)
      {
        l_state = 1;
      }
      // l_state is set to 1 only when p_stop is clear and is reset to 0 at the top of the body, so
      // the loop runs at most once.
      while (l_state == 1)
      {
        l_state = 0;
        l_such_box = false;
        // The comparison uses the exact runtime type, so only DataGridViewCell and
        // DataGridViewTextBoxCell tags can enable the search-form extras; other cell kinds such as
        // DataGridViewCheckBoxCell, and non-cell tags, leave l_such_box false.
        if (l_objekt_fuer_tag.GetType() == typeof(DataGridViewCell)
          || l_objekt_fuer_tag.GetType() == typeof(DataGridViewTextBoxCell))
        {
          l_dgv = ((DataGridViewCell)l_objekt_fuer_tag).DataGridView;
          if (l_dgv.FindForm().GetType() == typeof(frm_suche_02))
          {
            l_such_box = true;
          }
        }
        l_cms = new ContextMenuStrip();
        // Storing the object in Tag makes it reachable from the strip; it is also handed to each
        // item creator below.
        l_cms.Tag = l_objekt_fuer_tag;

        try
        {
          l_errnr++;
          // l_erledigt becomes true only after the whole switch finishes, so an exception from any
          // item leaves it false and triggers the stop below.
          l_erledigt = false;
          switch (l_cms_typ)
          {
            case pc_enum.cms_typ.dgv_row_header:
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_zeilenhoehe_alle_dlg",
                "Zeilenhöhe alle Zeilen ...",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_zeilenhoehe_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_zeilenhoehe_aktuelle_dlg",
                "Zeilenhöhe aktuelle Zeile ...",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_zeilenhoehe_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_zeilenhoehe_alle",
                "Alle",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_zeilenhoehe_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_zeilenhoehe_kopf",
                "Zeilenkopf",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_zeilenhoehe_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_zeilenhoehe_alle_sichtbaren",
                "Alle Sichtbaren",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_zeilenhoehe_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_zeilenhoehe_alle_ohne_kopf",
                "Alle ohne Zeilenkopf",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_zeilenhoehe_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_zeilenhoehe_alle_sichtbaren_ohne_kopf",
                "Alle Sichtbaren ohne Zeilenkopf",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_zeilenhoehe_einstellen));
              l_cms.Items.Add(l_tsmi);
              // Example: a DataGridViewTextBoxCell tag in a grid on frm_suche_02 gets the seven
              // row-height items, a separator and the open and save-as items, ten entries in all.
              if (l_such_box == true)
              {
                l_cms.Items.Add(new ToolStripSeparator());
                l_tsmi = null;
                l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                  l_objekt_fuer_tag,
                  "mnu_rechnung_oeffnen",
                  "Rechnung öffnen ...",
                  new System.EventHandler(cls_menue_events_ml
                    .p_v_ml_frm_suche_02_datei_oeffnen));
                l_cms.Items.Add(l_tsmi);
                l_tsmi = null;
                l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                  l_objekt_fuer_tag,
                  "mnu_rechnung_speichern_unter",
                  "Rechnung speichern unter ...",
                  new System.EventHandler(cls_menue_events_ml
                    .p_v_ml_frm_suche_02_datei_speichern_unter));
                l_cms.Items.Add(l_tsmi);
              }
              break;
            // This group follows the row-header group for column widths, all seven entries wired
            // to p_v_km_dgv_spaltenbreite_einstellen; the search-form extras are never added here.
            case pc_enum.cms_typ.dgv_column_header:
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_spaltenbreite_alle_dlg",
                "Spaltenbreite alle Spalten ...",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_spaltenbreite_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_spaltenbreite_aktuelle_dlg",
                "Spaltenbreite aktuelle Spalte ...",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_spaltenbreite_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_spaltenbreite_alle",
                "Alle",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_spaltenbreite_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_spaltenbreite_kopf",
                "Spaltenkopf",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_spaltenbreite_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_spaltenbreite_alle_sichtbaren",
                "Alle Sichtbaren",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_spaltenbreite_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_spaltenbreite_alle_ohne_kopf",
                "Alle ohne Spaltenkopf",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_spaltenbreite_einstellen));
              l_cms.Items.Add(l_tsmi);
              l_tsmi = null;
              l_tsmi = cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
                l_objekt_fuer_tag,
                "mnu_spaltenbreite_alle_sichtbaren_ohne_kopf",
                "Alle Sichtbaren ohne Spaltenkopf",
                new System.EventHandler(cls_menue_events_km
                  .p_v_km_dgv_spaltenbreite_einstellen));
              l_cms.Items.Add(l_tsmi);
              break;
          }
          l_erledigt = true;
        }
        catch (Exception l_err)
        {
          // The error is reported with the try number and swallowed; the stop decision comes after
          // the catch, through l_erledigt.
          cls_try.p_f_err(l_err, true, true, false, "" + l_errnr);
        }
        l_session++;
        if (l_erledigt == false)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + l_session);
        }
        // A stop, whether set just above or earlier by another call, breaks out before l_ret is
        // assigned, so the caller gets null and the built strip is dropped.
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
        l_ret = l_cms;
      }

      // Clearing the locals leaves the result intact, because l_ret holds its own reference to the
      // strip.
      l_dgv = null;
      l_cms = null;
      l_tsmi = null;

      return l_ret;
    }
    #endregion p_cms_generieren

    #region p_cms_generieren_textbox

    /// <summary>
    /// Builds a one-item strip laid out as a table without check or image margins, with its single
    /// entry wired to p_v_km_frm_optionen_textbox. Unlike p_f_cms_generieren, it leaves the strip's
    /// Tag unset, and l_objekt_fuer_tag reaches only the item through p_f_tsmi_erstellen.
    /// </summary>
    internal static ContextMenuStrip p_f_cms_generieren_textbox(object l_objekt_fuer_tag)
    {
      cls_startwerte.p_v_default();
      ContextMenuStrip l_cms = null;
      ToolStripMenuItem l_tsmi = null;
      Boolean l_erledigt = false;
      ContextMenuStrip l_ret = null;
      int l_errnr = 0;
      int l_session = 0;
      byte l_state = 0;

      l_ret = null;

      // If p_stop is already set, the loop is skipped and null is returned without building
      // anything.
      if (cls_statics.p_eigenschaften.p_stop == false)
      {
        l_state = 1;
      }
      while (l_state == 1)
      {
        l_state = 0;
        l_cms = null;
        l_cms = new ContextMenuStrip();
        l_cms.LayoutStyle = ToolStripLayoutStyle.Table;
        l_cms.ShowCheckMargin = false;
        l_cms.ShowImageMargin = false;

        try
        {
          l_errnr++;
          l_erledigt = false;
          l_tsmi = null;
          l_tsmi =
            cls_menue_tsmi_erstellen.p_f_tsmi_erstellen(
              l_objekt_fuer_tag,
              "mnu_manuelle_pfadeingabe",
              "Manuelle Pfadeingabe ...",
              new System.EventHandler(cls_menue_events_km
                .p_v_km_frm_optionen_textbox));
          l_cms.Items.Add(l_tsmi);
          l_erledigt = true;
        }
        catch (Exception l_err)
        {
          cls_try.p_f_err(l_err, true, true, false, "" + l_errnr);
        }
        l_session++;
        // l_session is 1 here, at this method's only checkpoint, and identifies it to
        // cls_stop.p_f_err.
        if (l_erledigt == false)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + l_session);
        }
        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
        l_ret = l_cms;
      }

      l_cms = null;
      l_tsmi = null;

      return l_ret;
    }
    #endregion p_cms_generieren_textbox
  }
}

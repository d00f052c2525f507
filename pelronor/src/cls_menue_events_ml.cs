/*
 * Static click handlers for main menu items. Most forward straight to a method of
 * cls_menue_funktionen, some with the clicked sender and some with no argument. Three of them
 * instead get a frm_bedienung from the sender through cls_konvertierung and call a method on that
 * form. The class holds no state and only routes each menu event to where the work is done, so
 * changing a menu action means changing the called method rather than these handlers.
 */
namespace pelronor
{
    using System;
    using System.Windows.Forms;

    internal class cls_menue_events_ml
    {
        internal static void p_v_ml_admin_log_anzeigen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_admin_log_anzeigen();
        }

        internal static void p_v_ml_admin_err_log_anzeigen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_admin_err_log_anzeigen();
        }

        /// <summary>
        /// Passes no argument, whereas the neu_von variant below hands over the sender, so only
        /// that one receives the clicked menu item.
        /// </summary>
        internal static void p_v_ml_e_rechnung_erstellen_neu(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_ml_e_rechnung_erstellen_neu();
        }

        internal static void p_v_ml_e_rechnung_erstellen_neu_von(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_ml_e_rechnung_erstellen_neu_von(sender);
        }

        internal static void p_v_ml_datei_oeffnen(object sender, EventArgs e)
        {
            frm_bedienung l_frm_aufrufer;

            // A null result means no frm_bedienung came back for this sender; the handler then
            // returns at once, so the call below is never made on null.
            l_frm_aufrufer = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_bedienung(sender);
            if (l_frm_aufrufer == null) { return; }

            l_frm_aufrufer.p_v_ml_datei_oeffnen();
        }

        internal static void p_v_ml_datei_beenden(object sender, EventArgs e)
        {
            frm_bedienung l_frm_aufrufer;

            l_frm_aufrufer = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_bedienung(sender);
            if (l_frm_aufrufer == null) { return; }

            l_frm_aufrufer.p_v_ml_datei_beenden();
        }

        /// <summary>
        /// From here to hilfe_update_check the handlers pass nothing of the event on. The
        /// exceptions are hilfe_info, which gets its form from the sender, and hilfe_doku, which
        /// passes a fixed mode.
        /// </summary>
        internal static void p_v_ml_suchen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_suchen();
        }

        internal static void p_v_ml_registry_explorer_km_hinzufuegen(object sender, EventArgs e)
        {
            // Calls the _v3 variant of the add method; the remove handler below calls the matching
            // _v3 remove method, so the two stay paired.
            cls_menue_funktionen.p_v_registry_explorer_km_hinzufuegen_v3();
        }

        internal static void p_v_ml_registry_explorer_km_entfernen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_registry_explorer_km_entfernen_v3();
        }

        internal static void p_v_ml_desktop_shortcut_erstellen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_verknuepfung_erstellen();
        }

        internal static void p_v_ml_datenbank_info(object sender, EventArgs e)
        {
           cls_menue_funktionen.p_v_datenbank_info();
        }

        internal static void p_v_ml_datenbank_backup_erstellen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_datenbank_backup_erstellen();
        }

        internal static void p_v_ml_optionen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_optionen();
        }

        internal static void p_v_ml_hilfe_info(object sender, EventArgs e)
        {
            frm_bedienung l_frm_aufrufer;

            // Same sender lookup and null exit as the two datei handlers above.
            l_frm_aufrufer = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_bedienung(sender);
            if (l_frm_aufrufer == null) { return; }

            l_frm_aufrufer.p_v_ml_hilfe_info();
        }

        internal static void p_v_ml_hilfe_doku(object sender, EventArgs e)
        {
            // Opens help with the fixed mode pc_enum.hilfe_modus.index, whichever item raised the
            // event.
            cls_menue_funktionen.p_v_hilfe_doku(pc_enum.hilfe_modus.index);
        }

        internal static void p_v_ml_hilfe_update_check(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_hilfe_update_check();
        }

        internal static void p_v_ml_druck_vorschau(object sender, EventArgs e)
        {
            // From here to the end, each handler with a body passes sender on, so the called
            // methods receive the menu item that was clicked.
            cls_menue_funktionen.p_v_druck_vorschau(sender);
        }

        internal static void p_v_ml_drucken_windows_standard_drucker(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_drucken_windows_standard_drucker(sender);
        }

        internal static void p_v_ml_drucken_symedex_standard_drucker(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_drucken_symedex_standard_drucker(sender);
        }

        internal static void p_v_ml_drucken_auswahl(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_drucken_auswahl(sender);
        }

        internal static void p_v_ml_pdf_erstellen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_pdf_erstellen(sender);
        }

        internal static void p_v_ml_pdf_speichern_unter(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_pdf_speichern_unter(sender);
        }

        internal static void p_v_ml_csv_erstellen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_csv_erstellen(sender);
        }

        internal static void p_v_ml_csv_speichern_unter(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_csv_speichern_unter(sender);
        }

        internal static void p_v_ml_archivieren(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_archivieren(sender);
        }

        internal static void p_v_ml_enthaltene_dateien_anzeigen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_enthaltene_dateien_anzeigen(sender);
        }

        internal static void p_v_ml_schliessen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_schliessen(sender);
        }

        /// <summary>
        /// The frm_suche_02 handlers route to methods of cls_menue_funktionen with the same suffix,
        /// each receiving the sender.
        /// </summary>
        internal static void p_v_ml_frm_suche_02_datei_oeffnen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_suche_02_datei_oeffnen(sender);
        }

        internal static void p_v_ml_frm_suche_02_datei_speichern_unter(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_suche_02_datei_speichern_unter(sender);
        }

        internal static void p_v_ml_frm_suche_02_datei_beenden(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_suche_02_datei_beenden(sender);
        }

        internal static void p_v_ml_frm_rechnung_erstellen_speichern_unter(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_rechnung_erstellen_speichern_unter(sender);
        }

        internal static void p_v_ml_frm_rechnung_erstellen_speichern(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saving as xrechnung and as zugferd each have their own handler and called method, both
        /// given the sender.
        /// </summary>
        internal static void p_v_ml_frm_rechnung_erstellen_speichern_xrechnung(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_rechnung_erstellen_speichern_xrechnung(sender);
        }

        internal static void p_v_ml_frm_rechnung_erstellen_speichern_zugferd(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_rechnung_erstellen_speichern_zugferd(sender);
        }

        internal static void p_v_ml_frm_rechnung_erstellen_datei_beenden(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_rechnung_erstellen_datei_beenden(sender);
        }
    }
}

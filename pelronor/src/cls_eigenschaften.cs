/*
 * Holds the program-wide state as one mutable object: stop and abort flags, INI and option values,
 * license and module switches, open windows, Firebird connection settings, and the lists and
 * dictionaries for invoice code values and column metadata. Two reset methods fill it with
 * starting values. p_f_default_werte creates the parameter and message lists and sets the logging
 * and message modes. p_f_default_werte_eigene creates the window, invoice and lookup collections,
 * builds a default Firebird connection in the executable's folder, sets folder and page defaults,
 * and switches all eight p_modul_ist_aktiv flags off. Both replace collections with new instances,
 * so any reference taken earlier keeps pointing at the old object.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using s2industries.ZUGFeRD;

namespace pelronor
{
    /// <summary>
    /// Not static: the shared values live in whichever instance the program keeps. Every member
    /// holds its initializer until a reset method or other code assigns it.
    /// </summary>
    internal class cls_eigenschaften
    {
        /// <summary>
        /// Set from the results of cls_try.p_f_err and cls_stop.p_f_err in
        /// p_f_default_werte_eigene. A true value makes that method return false, and nothing shown
        /// clears it again.
        /// </summary>
        internal Boolean p_stop { get; set; } = false;
        internal Boolean p_stop_bck { get; set; } = false;
        internal Boolean p_beenden { get; set; } = false;
        internal Thread p_thread { get; set; } = null;

        /// <summary>
        /// All four message modes start at none and are set to individuell by p_f_default_werte.
        /// </summary>
        internal pc_enum.try_stop_modus p_ini_stop_meldung_anzeigen { get; set; } = pc_enum.try_stop_modus.none;
        internal pc_enum.try_stop_modus p_ini_stop_meldung_schreiben { get; set; } =  pc_enum.try_stop_modus.none;
        internal pc_enum.try_stop_modus p_ini_try_meldung_anzeigen { get; set; } =  pc_enum.try_stop_modus.none;
        internal pc_enum.try_stop_modus p_ini_try_meldung_schreiben { get; set; } =  pc_enum.try_stop_modus.none;

        internal cls_ini_thrid_party p_ini_file { get; set; } = null;
        internal cls_optionen p_optionen { get; set; } = null;

        internal Assembly p_assembly { get; set; } = null;
        internal Process p_process { get; set; } = null;
        /// <summary>
        /// Stays null until p_f_default_werte creates it. The new table has no columns.
        /// </summary>
        internal DataTable p_dt_ini_parameter { get; set; } = null;
        /// <summary>
        /// These five lists stay null until p_f_default_werte gives each a new empty instance.
        /// </summary>
        internal List<string> p_liste_erforderliche_programm_dateien { get; set; } = null;
        internal List<string> p_liste_ini_parameter { get; set; } = null;
        internal List<string> p_liste_programm_optionen { get; set; } = null;
        internal List<string> p_liste_meldungen { get; set; } = null;
        internal List<string> p_liste_error_meldungen { get; set; } = null;

        internal String p_programm_name { get; set; } = null;
        internal String p_programm_ordner {get; set;} = null;
        internal String p_programm_datum { get; set; } = null;
        internal String p_programm_version_nummer { get; set; } = null;
        internal String p_programm_version { get; set; } = null;
        internal String p_programm_titel { get; set; } = null;
        internal String p_programm_produkt_name { get; set; } = null;

        internal String p_user_temp_ordner { get; set; } = null;
        internal String p_system_temp_ordner { get; set; } = null;
        internal String p_os_version { get; set; } = null;
        internal String p_log_datei { get; set; } = null;
        internal String p_err_log_datei { get; set; } = null;
        internal String p_ini_datei { get; set; } = null;

        internal String p_dateisystem_meldung { get; set; } = null;
        /// <summary>
        /// False by its initializer and set false again by p_f_default_werte.
        /// </summary>
        internal Boolean p_startwerte_log_schreiben { get; set; } = false; 
        internal Boolean p_stop_meldung_bereits_angezeigt { get; set; } = false;
        
        internal String p_dummy { get; set; } = null;

        // Bezeichnungen der Arten zusätzlicher Unterlagen (BG-24, Code 50 / 130 / 961)
        internal String p_auftragsbestaetigung { get; set; } = "Auftragsbestätigung";
        internal String p_rechnungsunterlage { get; set; } = "Rechnungsunterlage";
        internal String p_ergaenzende_unterlagen { get; set; } = "Ergänzende Unterlagen";

        internal Boolean p_ini_admin_mode { get; set; } = false;
        internal Boolean p_ini_debug_mode { get; set; } = false;
        internal Boolean p_ini_error_meldungen_einzeln { get; set; } = false;
        internal Boolean p_abbruch { get; set; } = false;

        internal pc_enum.programm_funktion p_en_aktuelle_programm_funktion { get; set; } = pc_enum.programm_funktion.none;
        internal pc_enum.ausfuehrung_modus p_en_aktueller_ausfuehrung_modus { get; set; } = pc_enum.ausfuehrung_modus.none;

        /// <summary>
        /// Form references start null. The three form lists below are created empty by
        /// p_f_default_werte_eigene.
        /// </summary>
        internal frm_bedienung p_frm_bedienung { get; set; } = null;
        internal frm_optionen p_frm_optionen { get; set; } = null;
        internal frm_suche_02 p_frm_suche_02 { get; set; } = null;
        internal List<frm_msgbox_simple> p_liste_frm_msgbox_simple { get; set; } = null;
        internal List<frm_dgv> p_liste_frm_plausibilitaetspruefung_meldung { get; set; } = null;
        internal List<Form> p_liste_fenster_alle { get; set; } = null;
        internal pc_enum.lizenz_server p_en_lizenz_server { get; set; } = pc_enum.lizenz_server.none;
        internal pc_enum.programm_versionen p_en_programm_version { get; set; } = pc_enum.programm_versionen.none;
        internal pc_enum.lizenztypen p_en_lizenztyp { get; set; } = pc_enum.lizenztypen.none;
        internal pc_enum.lizenz_version p_en_lizenzversion { get; set; } = pc_enum.lizenz_version.none;
        internal Dictionary<String, String> p_dic_code_modul { get; set; } = null;
        internal String p_lizenz_code { get; set; } = null;
        internal String p_lizenz_datei { get; set; } = null;
        internal int p_laufende_programm_instanz { get; set; } = 0;

        /// <summary>
        /// p_f_default_werte_eigene sets all eight module flags false again. p_lizenz_pruefung and
        /// p_lite are not touched by either reset method.
        /// </summary>
        internal bool p_modul_ist_aktiv_basis { get; set; } = false;
        internal bool p_modul_ist_aktiv_analyse { get; set; } = false;
        internal bool p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen { get; set; } = false;
        internal bool p_modul_ist_aktiv_enthaltene_dokumente_speichern { get; set; } = false;
        internal bool p_modul_ist_aktiv_archivieren { get; set; } = false;
        internal bool p_modul_ist_aktiv_rechnung_erstellen { get; set; } = false;
        internal bool p_modul_ist_aktiv_rechnung_neu_von { get; set; } = false;
        internal bool p_modul_ist_aktiv_rechnung_aus_db_befuellen { get; set; } = false;
        internal bool p_lizenz_pruefung { get; set; } = false;
        internal bool p_lite { get; set; } = false;
        /// <summary>
        /// None until p_f_default_werte_eigene sets it to Individuell.
        /// </summary>
        internal pc_enum.xml_speichern_format p_ini_e_rechnung_speichern_format { get; set; } = pc_enum.xml_speichern_format.none;


        


        /// <summary>
        /// Creates a fresh INI parameter table and five new string lists, switches admin and debug
        /// mode off, sets all four message modes to individuell, and turns the startup log and
        /// single error messages off. It has no failing branch and always returns true, so a
        /// caller's check only shows that it ran.
        /// </summary>
        internal Boolean p_f_default_werte()
        {
            Boolean ret_val = false;

            p_dt_ini_parameter = new DataTable();
            

            p_liste_erforderliche_programm_dateien = new List<string>();
            p_liste_ini_parameter = new List<string>();
            p_liste_programm_optionen = new List<string>();
            p_liste_meldungen = new List<string>();
            p_liste_error_meldungen = new List<string>();

            p_ini_admin_mode = false;
            p_ini_debug_mode = false;
            p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
            p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
            p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
            p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;
            p_startwerte_log_schreiben = false;
            p_ini_error_meldungen_einzeln = false;

            // The property initializer of p_sql_loggen is false, so SQL logging is on only after
            // this method has run.
            p_sql_loggen = true;

            ret_val = true;

            return ret_val;
        }

        /// <summary>
        /// Both sizes start at 0 by 0, and neither reset method changes them.
        /// </summary>
        internal Size p_frm_rechnung_aktuelle_groesse { get; set; } = new Size();
        internal Size p_frm_dgv_aktuelle_groesse { get; set; } = new Size();

        /// <summary>
        /// False by initializer; p_f_default_werte_eigene turns it on.
        /// </summary>
        internal Boolean p_ini_programm_ende_ini_speichern { get; set; } = false;


        /// <summary>
        /// Null until p_f_default_werte_eigene creates it empty.
        /// </summary>
        internal Dictionary<String, Object> p_dic_ini_parameter { get; set; } = null;
        internal String p_ini_standard_drucker { get; set; } = null;
        private String pr_ini_datenbank_ordner { get; set; } = null;
        /// <summary>
        /// Pure pass-through to the private backing property, with no checks.
        /// p_f_default_werte_eigene sets it to the relative path ".\\", which file APIs resolve
        /// against the current working directory.
        /// </summary>
        internal String p_ini_datenbank_ordner 
        {
            get
            {
                return pr_ini_datenbank_ordner;
            }
            set
            {
                pr_ini_datenbank_ordner = value;
            }
        }
        internal String p_ini_datenbank_backup_ordner { get; set; } = null;
        internal String p_ini_archiv_ordner { get; set; } = null;
        internal String p_ini_archiv_backup_ordner { get; set; } = null;
        /// <summary>
        /// Zero until p_f_default_werte_eigene sets height 800 and width 600.
        /// </summary>
        internal int p_ini_frm_rechnung_hoehe { get; set; } = 0;
        internal int p_ini_frm_rechnung_breite { get; set; } = 0;
        /// <summary>
        /// p_f_default_werte_eigene stores the literal text "default" in both output paths, not a
        /// folder.
        /// </summary>
        internal String p_ini_pdf_ausgabe_pfad { get; set; } = null;
        internal String p_ini_csv_ausgabe_pfad { get; set; } = null;
        internal Dictionary<String, Object> p_dic_ini_blatt_einstellungen_parameter { get; set; } = null;
        internal List<string> p_liste_ini_blatt_einstellungen_parameter { get; set; } = null;
        internal string p_ini_blatt_einstellungen_datei { get; set; } = null;
        internal string p_ini_blatt_format { get; set; } = null;
        internal string p_ini_blatt_ausrichtung { get; set; } = null;
        /// <summary>
        /// All page values are in millimetres. The defaults form portrait A4, 210 by 297, with
        /// margins of 15 top, 20 bottom and 10 at each side, which leaves a printable area of
        /// 210-10-10 = 190 by 297-15-20 = 262.
        /// </summary>
        internal double p_ini_blatt_breite_mm { get; set; } = 0;
        internal double p_ini_blatt_hoehe_mm { get; set; } = 0;
        internal double p_ini_seitenrand_oben_mm { get; set; } = 0;
        internal double p_ini_seitenrand_unten_mm { get; set; } = 0;
        internal double p_ini_seitenrand_links_mm { get; set; } = 0;
        internal double p_ini_seitenrand_rechts_mm { get; set; } = 0;

        internal pc_enum.rechner_typ p_en_rechner_typ { get; set; } = pc_enum.rechner_typ.none;
        /// <summary>
        /// Null until p_f_default_werte_eigene builds it from the cls_statics defaults.
        /// </summary>
        internal cls_fb_db_verbindung p_fb_db_verbindung { get; set; } = null;
        /// <summary>
        /// Not set by either reset method.
        /// </summary>
        internal FbDatabaseInfo p_fb_db_info { get; set; } = null;

        internal DataTable p_dt_rechnung_eingang { get; set; } = null;

        
        internal String p_datenbank_version { get; set; } = null;

        internal Boolean p_sql_loggen { get; set; } = false;

        /// <summary>
        /// Not derived from the millimetre values by any shown code. Both stay 0 unless assigned
        /// elsewhere.
        /// </summary>
        internal double p_seitenbreite_inch { get; set; } = 0;
        internal double p_seitenhoehe_inch { get; set; } = 0;
        internal Boolean p_frm_bedienung_wird_geschlossen { get; set; } = false;

        /// <summary>
        /// Created empty by p_f_default_werte_eigene, which discards any invoices loaded before.
        /// </summary>
        internal List<cls_rechnung> p_liste_geladene_rechnung_02 { get; set; } = null;

        internal cls_liste_datatables p_liste_aller_datenbank_tabellen { get; set; } = null;
        /// <summary>
        /// Not created by either reset method, so it stays null until assigned.
        /// </summary>
        internal DataTable p_dt_xrech_zgf_mapping { get; set; } = null;
        internal List<String> p_liste_meldungen_xml_einlesen_und_analysieren { get; set; } = null;

        internal List<String> p_liste_aller_aktuell_erforderlichen_spalten { get; set; } = null;
        internal List<String> p_liste_angelegte_spalten_typ_date { get; set; } = null;
        internal List<String> p_liste_angelegte_spalten_typ_percentage { get; set; } = null;
        internal List<String> p_liste_angelegte_spalten_typ_amount { get; set; } = null;
        internal List<String> p_liste_angelegte_spalten_typ_quantity { get; set; } = null;
        internal List<String> p_liste_angelegte_spalten_typ_note { get; set; } = null;
        /// <summary>
        /// Not created by either reset method. The same holds for the three Zuschlag_Abschlag lists
        /// and p_liste_xrech_zgf_mapping further down.
        /// </summary>
        internal List<String> p_liste_identifier { get; set; } = null;
        internal List<String> p_liste_enum_InvoiceType { get; set; } = null;
        internal List<String> p_liste_enum_CurrencyCodes { get; set; } = null;
        internal List<String> p_liste_enum_CountryCodes { get; set; } = null;
        internal List<String> p_liste_enum_QuantityCodes { get; set; } = null;
        internal List<String> p_liste_enum_SubjectCodes { get; set; } = null;
        internal List<String> p_liste_enum_PaymentMeansTypeCodes { get; set; } = null;
        internal List<String> p_liste_enum_TaxCategoryCodes { get; set; } = null;
        internal List<String> p_liste_enum_TaxRegistrationSchemeID { get; set; } = null;
        internal List<String> p_liste_enum_TaxExemptionReasonCodes { get; set; } = null;
        internal List<String> p_liste_enum_TaxTypes { get; set; } = null;
        internal List<String> p_liste_enum_AllowanceReasonCodes { get; set; } = null;
        internal List<String> p_liste_enum_ChargeReasonCodes { get; set; } = null;
        internal List<String> p_liste_enum_DesignatedProductClassificationClassCodes { get; set; } = null;
        internal List<String> p_liste_enum_Zuschlag_Abschlag_Art { get; set; } = null;
        internal List<String> p_liste_enum_Zuschlag_Abschlag_Eingabe { get; set; } = null;
        internal List<String> p_liste_enum_Zuschlag_Abschlag_Prozent { get; set; } = null;
        internal List<cls_xrech_zgf_mapping> p_liste_xrech_zgf_mapping { get; set; } = null;

        internal cls_dic_string_string p_dic_spalten_name_ueberschrift { get; set; } = null;

        internal Dictionary<int, s2industries.ZUGFeRD.InvoiceType> p_dic_int_invoice_type { get; set; } = null;
        internal Dictionary<int, s2industries.ZUGFeRD.PaymentMeansTypeCodes> p_dic_int_payment_means_type_code { get; set; } = null;
        /// <summary>
        /// Unlike the other dictionaries in this group, this one is not created by
        /// p_f_default_werte_eigene and stays null until assigned.
        /// </summary>
        internal Dictionary<s2industries.ZUGFeRD.QuantityCodes, string> p_dic_quantity_codes { get; set; } = null;
        internal Dictionary<int, string> p_dic_e_rechnung_speichern_format { get; set; } = null;
        internal Dictionary<String, string> p_dic_electronic_address_scheme_int_beschreibung { get; set; } = null;
        internal Dictionary<String, string> p_dic_invoice_type_name_eng_deu { get; set; } = null;
        internal Dictionary<String, string> p_dic_payment_means_type_codes_eng_deu { get; set; } = null;
        internal Dictionary<String, string> p_dic_eng_deu { get; set; } = null;

        internal String p_xml_datei_aus_optionen { get; set; } = null;

        internal String p_letzter_ordner { get; set; } = null;

        /// <summary>
        /// A public field, not a property, so it takes no accessor and cannot appear in
        /// property-based binding.
        /// </summary>
        internal int p_tag_des_jahres = 0; 

        /// <summary>
        /// p_f_default_werte_eigene resets this flag to false but leaves
        /// p_binding_complete_ausfuehren unchanged.
        /// </summary>
        internal Boolean p_binding_aktualisierung_unterbrechen { get; set; } = false;
        internal Boolean p_binding_complete_ausfuehren { get; set; } = false;

        /// <summary>
        /// Returns false only when building the path in the try block fails or p_stop is already
        /// true. In that case every assignment after the stop check is skipped. Otherwise it
        /// returns true.
        /// </summary>
        internal Boolean p_f_default_werte_eigene()
        {
            String pfad = null;
            Boolean ret_val = false;
            Boolean erfolg = false;
            int try_zaehler = 0;
            int stop_zaehler = 0;

            // Each collection is replaced by a new empty one, so content from an earlier run is
            // dropped.
            p_liste_frm_msgbox_simple = null;
            p_liste_frm_msgbox_simple = new List<frm_msgbox_simple>();
            p_liste_frm_plausibilitaetspruefung_meldung = null;
            p_liste_frm_plausibilitaetspruefung_meldung = new List<frm_dgv>();
            p_liste_fenster_alle = null;
            p_liste_fenster_alle = new List<Form>();
            p_dic_ini_parameter = null;
            p_dic_ini_parameter = new Dictionary<String, Object>();
            p_dic_ini_blatt_einstellungen_parameter = null;
            p_dic_ini_blatt_einstellungen_parameter = new Dictionary<String, Object>();
            p_liste_geladene_rechnung_02 = null;
            p_liste_geladene_rechnung_02 = new List<cls_rechnung>();
            p_liste_ini_blatt_einstellungen_parameter = null;
            p_liste_ini_blatt_einstellungen_parameter = new List<string>();

            // Sets the default printer name to the built-in Windows PDF printer.
            p_ini_standard_drucker = "Microsoft Print to PDF";

            pfad = String.Empty;
            // Full path of the running executable. FileInfo.DirectoryName then drops the file
            // name, so C:\app\pelronor.exe becomes C:\app.
            pfad = Process.GetCurrentProcess().MainModule.FileName;
            pfad = new FileInfo(pfad).DirectoryName;

            // A new connection object takes every setting from the cls_statics defaults. With
            // alias use off, p_db_datei_komplett and p_fb_database both get the same file name,
            // built from the executable's folder.
            p_fb_db_verbindung = null;
            p_fb_db_verbindung = new cls_fb_db_verbindung();
            p_fb_db_verbindung.p_fb_server_typ = cls_statics.p_fb_connection_server_type_default;
            p_fb_db_verbindung.p_fb_client_library = cls_statics.p_fb_client_library_default;
            p_fb_db_verbindung.p_fb_data_source = cls_statics.p_fb_connection_data_source_default;
            p_fb_db_verbindung.p_ist_datenbank_alias = false;
            p_fb_db_verbindung.p_fb_datenbank_alias = String.Empty;
            p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(pfad, "");
            p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(pfad, "");
            p_fb_db_verbindung.p_fb_charset_en = cls_statics.p_fb_database_character_set_default;
            // The charset text comes from Enum.GetName on the same default value as
            // p_fb_charset_en, so the name and the enum member match.
            p_fb_db_verbindung.p_fb_charset = Enum.GetName(typeof(FbCharset), cls_statics.p_fb_database_character_set_default);
            p_fb_db_verbindung.p_fb_ods_version = cls_statics.p_fb_database_ods_version_default;
            p_fb_db_verbindung.p_fb_password = cls_statics.p_fb_password_default;
            p_fb_db_verbindung.p_fb_role = cls_statics.p_fb_database_role_default;
            p_fb_db_verbindung.p_fb_user_id = cls_statics.p_fb_user_id_default;
            p_fb_db_verbindung.p_fb_dialect = cls_statics.p_fb_connection_dialect_default;
            p_fb_db_verbindung.p_fb_fetch_size = cls_statics.p_fb_connection_fetch_size_default;
            p_fb_db_verbindung.p_fb_lifetime = cls_statics.p_fb_connection_connection_lifetime_default;
            p_fb_db_verbindung.p_fb_max_pool_size = cls_statics.p_fb_connection_max_pool_size_default;
            p_fb_db_verbindung.p_fb_min_pool_size = cls_statics.p_fb_connection_min_pool_size_default;
            p_fb_db_verbindung.p_fb_namen_max_laenge = cls_statics.p_fb_database_namen_max_laenge_default;
            p_fb_db_verbindung.p_fb_packet_size = cls_statics.p_fb_connection_packet_size_default;
            p_fb_db_verbindung.p_fb_page_size = cls_statics.p_fb_database_page_size_default;
            p_fb_db_verbindung.p_fb_port = cls_statics.p_fb_connection_port_number_default;
            p_fb_db_verbindung.p_fb_pooling = cls_statics.p_fb_connection_pooling_default;

            p_datenbank_version = "1.0.0.0";

            // pfad is cleared so the block below builds a new value from scratch.
            pfad = String.Empty;

            // Builds a relative file name step by step. For a process named pelronor: "pelronor",
            // then "pelronor.fdb", then "PELRONOR.FDB", then "\\PELRONOR.FDB", and finally
            // ".\\PELRONOR.FDB".
            try
            {
                try_zaehler++;
                erfolg = false;
                pfad += Process.GetCurrentProcess().ProcessName;
                pfad = String.Concat(pfad, ".", "fdb");
                pfad = pfad.ToUpper();
                pfad = "\\" + pfad;
                pfad = "." + pfad;
                erfolg = true;
            }
            catch (Exception ex)
            {
                // On an exception p_stop takes the return value of cls_try.p_f_err, and the
                // counter is passed as text. erfolg stays false, so the stop branch below runs as
                // well.
                p_stop = cls_try.p_f_err(ex, false, true, false, String.Format("{0}", try_zaehler));
            }

            stop_zaehler++;

            // When the try block did not finish, cls_stop.p_f_err is called. Its result overwrites
            // the p_stop value set in the catch.
            if (erfolg == false)
            {
                p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", stop_zaehler));
            }

            // This check runs even when erfolg is true, so a p_stop left true from earlier code
            // also ends the method here. The early return leaves folders, page values and all
            // collections from the next section at their previous values, which are null on a
            // first call.
            if (p_stop)
            {
                return false;
            }

            // Relative folder defaults. The database backup and the archive backup share the same
            // folder, ".\\archiv_bck".
            p_ini_datenbank_ordner = String.Empty;
            p_ini_datenbank_ordner = ".\\";
            p_ini_datenbank_backup_ordner = String.Empty;
            p_ini_datenbank_backup_ordner = ".\\archiv_bck";
            p_ini_archiv_ordner = String.Empty;
            p_ini_archiv_ordner = ".\\archiv";
            p_ini_archiv_backup_ordner = String.Empty;
            p_ini_archiv_backup_ordner = ".\\archiv_bck";
            p_ini_frm_rechnung_hoehe = 800;
            p_ini_frm_rechnung_breite = 600;
            // The marker text "default" stands in for the PDF and CSV output paths.
            p_ini_pdf_ausgabe_pfad = "default";
            p_ini_csv_ausgabe_pfad = "default";
            p_ini_e_rechnung_speichern_format = pc_enum.xml_speichern_format.Individuell;
            p_ini_blatt_format = "A4";
            p_ini_blatt_ausrichtung = "Hochformat";
            p_ini_blatt_breite_mm = 210;
            p_ini_blatt_hoehe_mm = 297;
            p_ini_seitenrand_oben_mm = 15;
            p_ini_seitenrand_unten_mm = 20;
            p_ini_seitenrand_links_mm = 10;
            p_ini_seitenrand_rechts_mm = 10;

            // Creates the table list, the incoming-invoice table and the column and code-value
            // lists as new empty instances.
            p_liste_aller_datenbank_tabellen = null;
            p_liste_aller_datenbank_tabellen = new cls_liste_datatables();
            p_dt_rechnung_eingang = null;
            p_dt_rechnung_eingang = new DataTable();
            p_liste_meldungen_xml_einlesen_und_analysieren = null;
            p_liste_meldungen_xml_einlesen_und_analysieren = new List<String>();
            p_liste_aller_aktuell_erforderlichen_spalten = null;
            p_liste_aller_aktuell_erforderlichen_spalten = new List<String>();
            p_liste_angelegte_spalten_typ_date = null;
            p_liste_angelegte_spalten_typ_date = new List<String>();
            p_liste_angelegte_spalten_typ_percentage = null;
            p_liste_angelegte_spalten_typ_percentage = new List<String>();
            p_liste_angelegte_spalten_typ_amount = null;
            p_liste_angelegte_spalten_typ_amount = new List<String>();
            p_liste_angelegte_spalten_typ_quantity = null;
            p_liste_angelegte_spalten_typ_quantity = new List<String>();
            p_liste_angelegte_spalten_typ_note = null;
            p_liste_angelegte_spalten_typ_note = new List<String>();
            p_liste_enum_InvoiceType = null;
            p_liste_enum_InvoiceType = new List<String>();
            p_liste_enum_CurrencyCodes = null;
            p_liste_enum_CurrencyCodes = new List<String>();
            p_liste_enum_CountryCodes = null;
            p_liste_enum_CountryCodes = new List<String>();
            p_liste_enum_PaymentMeansTypeCodes = null;
            p_liste_enum_PaymentMeansTypeCodes = new List<String>();
            p_liste_enum_TaxTypes = null;
            p_liste_enum_TaxTypes = new List<String>();
            p_liste_enum_TaxCategoryCodes = null;
            p_liste_enum_TaxCategoryCodes = new List<String>();
            p_liste_enum_TaxRegistrationSchemeID = null;
            p_liste_enum_TaxRegistrationSchemeID = new List<String>();
            p_liste_enum_SubjectCodes = null;
            p_liste_enum_SubjectCodes = new List<String>();
            p_liste_enum_QuantityCodes = null;
            p_liste_enum_QuantityCodes = new List<String>();
            p_liste_enum_AllowanceReasonCodes = null;
            p_liste_enum_AllowanceReasonCodes = new List<String>();
            p_liste_enum_ChargeReasonCodes = null;
            p_liste_enum_ChargeReasonCodes = new List<String>();
            p_liste_enum_DesignatedProductClassificationClassCodes = null;
            p_liste_enum_DesignatedProductClassificationClassCodes = new List<String>();

            // These dictionaries are created empty. No shown code fills them.
            p_dic_electronic_address_scheme_int_beschreibung = null;
            p_dic_electronic_address_scheme_int_beschreibung = new Dictionary<String, string>();
            p_dic_invoice_type_name_eng_deu = null;
            p_dic_invoice_type_name_eng_deu = new Dictionary<String, string>();
            p_dic_spalten_name_ueberschrift = null;
            p_dic_spalten_name_ueberschrift = new cls_dic_string_string();
            p_dic_int_invoice_type = null;
            p_dic_int_invoice_type = new Dictionary<int, s2industries.ZUGFeRD.InvoiceType>();
            p_dic_payment_means_type_codes_eng_deu = null;
            p_dic_payment_means_type_codes_eng_deu = new Dictionary<String, string>();
            p_dic_int_payment_means_type_code = null;
            p_dic_int_payment_means_type_code = new Dictionary<int, s2industries.ZUGFeRD.PaymentMeansTypeCodes>();
            p_dic_eng_deu = null;
            p_dic_eng_deu = new Dictionary<String, string>();
            p_dic_e_rechnung_speichern_format = null;
            p_dic_e_rechnung_speichern_format = new Dictionary<int, string>();

            p_binding_aktualisierung_unterbrechen = false;

            // Replaces the module-code dictionary and switches every module off, so no module
            // counts as active until other code sets its flag.
            p_dic_code_modul = new Dictionary<String, String>();
            p_modul_ist_aktiv_basis = false;
            p_modul_ist_aktiv_analyse = false;
            p_modul_ist_aktiv_drucken_und_csv_und_pdf_erstellen = false;
            p_modul_ist_aktiv_enthaltene_dokumente_speichern = false;
            p_modul_ist_aktiv_archivieren = false;
            p_modul_ist_aktiv_rechnung_erstellen = false;
            p_modul_ist_aktiv_rechnung_neu_von = false;
            p_modul_ist_aktiv_rechnung_aus_db_befuellen = false;

            // Turns on saving the INI file at program end. The property initializer has it off.
            p_ini_programm_ende_ini_speichern = true;

            // Reached only after the stop check passed.
            ret_val = true;

            return ret_val;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace pelronor {
    /// <summary>
    ///
    /// == Version  20250326 ==
    /// p_f_ini_check  l_dic_ini_parameter
    /// p_f_default_ini_schreiben_v3  l_dic_ini_parameter
    ///
    /// == Version  20250506 ==
    /// p_f_ini_dateien_speichern
    ///
    /// </summary>
    internal class cls_ini {
        internal static string p_f_ini_check(string l_ini_datei, Dictionary<string, object> l_dic_ini_parameter, bool l_meldung_anzeigen) {
            cls_startwerte.p_v_default();
            //
            string zzgMeldung = null;
            bool l_erg = false;
            bool l_file_exists = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            //
            for (byte ib = 1; ib <= 1; ib += 1) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_ini_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            } //for
            if (cls_statics.p_eigenschaften.p_stop) { return l_stop_info; }
            //
            for (byte ib = 1; ib <= 1; ib += 1) {
                //
                l_file_exists = false;
                l_file_exists = cls_dateisystem.p_f_datei_ordner_existiert(l_ini_datei, pc_enum.dateisystem_modus.datei, false);
                //
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (!l_file_exists) {
                    //
                    l_erg = false;
                    l_erg = cls_datei.p_f_datei_anlegen(l_ini_datei, Encoding.Default);
                    if (!l_erg) { l_stop_info = "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Standard ini Datei anlegen" + "\r\n"; }
                    //
                    l_err_ident += 1;
                    if (!l_erg) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_erg = false;
                    l_erg = p_f_default_ini_schreiben_v3(l_ini_datei, l_dic_ini_parameter);
                    if (!l_erg) { l_stop_info = "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Standard ini Datei schreiben" + "\r\n"; }
                    //
                    l_err_ident += 1;
                    if (!l_erg) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_file_exists = false;
                    l_file_exists = cls_dateisystem.p_f_datei_ordner_existiert(l_ini_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                    l_err_ident += 1;
                    if (!l_file_exists) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgMeldung = string.Empty;
                    zzgMeldung += "Die ini Datei wurde nicht gefunden." + Environment.NewLine;
                    zzgMeldung += "Es wurde eine ini Datei mit Standard Werten angelegt." + Environment.NewLine;
                    zzgMeldung += Environment.NewLine;
                    zzgMeldung += l_ini_datei;
                    //
                    if (l_meldung_anzeigen) {
                        //
                    }
                    //
                    zzgMeldung = string.Empty;
                    zzgMeldung += Process.GetCurrentProcess().ProcessName;
                    zzgMeldung += ".ini";
                    if (l_ini_datei.EndsWith(zzgMeldung)) {
                        //
                        if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren) {
                            //
                            zzgMeldung = string.Empty;
                            zzgMeldung += "Für die Datenbank und die Archivierung wurden" + Environment.NewLine;
                            zzgMeldung += "Standardpfade angegeben." + Environment.NewLine;
                            zzgMeldung += Environment.NewLine;
                            zzgMeldung += "Es wird dringend empfohlen" + Environment.NewLine;
                            zzgMeldung += "die für Ihr System passenden Pfade" + Environment.NewLine;
                            zzgMeldung += "vor der ersten Archivierung anzupassen.";
                            //
                            if (l_meldung_anzeigen) {
                                //
                                cls_msgbox.p_f_frm_msgbox_information_ok(zzgMeldung, false, null, true);
                                return l_stop_info;
                            }
                            //
                        }
                        //
                    }
                    //
                }
                //
            }
            //
            return l_stop_info;
            //
        }
        //
        internal static bool p_f_default_ini_schreiben_v3(string l_datei, Dictionary<string, object> l_dic_ini_parameter) {
            cls_startwerte.p_v_default();
            //
            FileInfo zzgFI = null;
            string zzgV0 = null;
            bool l_erg = false;
            bool zzgBoolean = false;
            bool zzgExists_Datei = false;
            int zzgInt0 = 0;
            int l_err_ident = 0;
            //
            l_erg = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }
            //
            while (true) {
                //
                try {
                    //
                    zzgInt0 += 1;
                    zzgFI = null;
                    zzgFI = new FileInfo(l_datei);
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{zzgInt0}");
                    //
                }
                //
                l_err_ident += 1;
                if (zzgFI == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgExists_Datei = false;
                zzgExists_Datei = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                //
                if (!zzgExists_Datei) {
                    //
                    zzgBoolean = false;
                    zzgBoolean = cls_datei.p_f_datei_anlegen(l_datei, Encoding.Default);
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgExists_Datei = false;
                    zzgExists_Datei = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                }
                //
                l_err_ident += 1;
                if (!zzgExists_Datei) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgBoolean = false;
                //
                if (l_dic_ini_parameter == cls_statics.p_eigenschaften.p_dic_ini_parameter) {
                    //
                    zzgBoolean = cls_datei.p_f_datei_schreiben(l_datei, pc_txt.ini_header_v2, Encoding.Default); //
                    //
                }
                else if (l_dic_ini_parameter == cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter) {
                    //
                    zzgBoolean = cls_datei.p_f_datei_schreiben(l_datei, pc_txt.ini_header, Encoding.Default); //
                    //
                }
                //
                l_err_ident += 1;
                if (!zzgBoolean) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgV0 = string.Empty;
                zzgV0 += "[Parameter]";
                //
                foreach (KeyValuePair<string, object> kv in l_dic_ini_parameter) {
                    zzgV0 += Environment.NewLine;
                    zzgV0 += $"{kv.Key}={kv.Value}";
                }
                //
                zzgBoolean = false;
                zzgBoolean = cls_datei.p_f_datei_schreiben(l_datei, zzgV0, Encoding.Default);
                //
                l_err_ident += 1;
                if (!zzgBoolean) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = true;
                //
                break;
                //
            }
            //
            zzgFI = null;
            //
            return l_erg;
            //
        }
        //
        /// <summary>
        ///
        /// == Version  20250613 ==
        /// ini_admin_mode
        /// ini_debug_mode
        ///
        /// </summary>
        internal static cls_ini_thrid_party p_f_ini_auswerten_v4(string l_datei) {
            cls_startwerte.p_v_default();
            //
            cls_ini_thrid_party zzgC = null;
            string zzgV0 = null;
            string zzgV1 = null;
            double zzgDouble = 0;
            int zzgInt0 = 0;
            int zzgInt1 = 0;
            int zzgInt2 = 0;
            bool zzgBoolean = false;
            cls_ini_thrid_party l_ini = null;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            //
            l_ini = null;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            if (cls_statics.p_eigenschaften.p_stop) { return l_ini; }
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgC = null;
                zzgC = new cls_ini_thrid_party(l_datei);
                //
                l_err_ident += 1;
                if (zzgC == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgV0 = string.Empty;
                //
                zzgInt2 = 0;
                //
                try {
                    //
                    l_for_z01 += 1;
                    //
                    zzgBoolean = false;
                    //
                    cls_statics.p_eigenschaften.p_ini_admin_mode = zzgC.GetBoolean("Parameter", "AdminMode", cls_statics.p_eigenschaften.p_ini_admin_mode);
                    cls_statics.p_eigenschaften.p_ini_debug_mode = zzgC.GetBoolean("Parameter", "DebugMode", cls_statics.p_eigenschaften.p_ini_debug_mode);
                    //
                    zzgInt2 = 0;
                    zzgInt2 = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen);
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(zzgC.GetInteger("Parameter", "StopMeldungAnzeigen", (int)cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen, int.MinValue, int.MaxValue));
                    //
                    zzgInt2 = 0;
                    zzgInt2 = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben);
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(zzgC.GetInteger("Parameter", "StopMeldungSchreiben", (int)cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben, int.MinValue, int.MaxValue));
                    //
                    zzgInt2 = 0;
                    zzgInt2 = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen);
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(zzgC.GetInteger("Parameter", "TryMeldungAnzeigen", (int)cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen, int.MinValue, int.MaxValue));
                    //
                    zzgInt2 = 0;
                    zzgInt2 = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben);
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(zzgC.GetInteger("Parameter", "TryMeldungSchreiben", (int)cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben, int.MinValue, int.MaxValue));
                    //
                    cls_statics.p_eigenschaften.p_ini_standard_drucker = zzgC.GetValue("Parameter", "StandardDrucker", cls_statics.p_eigenschaften.p_ini_standard_drucker);
                    //
                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ = (FbServerType)Enum.Parse(typeof(FbServerType), zzgC.GetValue("Parameter", "ServerTyp", Enum.GetName(typeof(FbServerType
                        ), cls_statics.p_fb_connection_server_type_default)));
                    if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ == FbServerType.Default) {
                        cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_client_library = string.Empty;
                    }
                    else if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ == FbServerType.Embedded) {
                        cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_client_library = cls_statics.p_fb_client_library_default;
                    }
                    //
                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source = zzgC.GetValue("Parameter", "DataSource", cls_statics.p_fb_connection_data_source_default);
                    //
                    cls_statics.p_eigenschaften.p_ini_datenbank_ordner = zzgC.GetValue("Parameter", "Datenbank", cls_statics.p_eigenschaften.p_ini_datenbank_ordner);
                    cls_statics.p_eigenschaften.p_ini_datenbank_ordner = zzgC.GetValue("Parameter", "DatenbankOrdner", cls_statics.p_eigenschaften.p_ini_datenbank_ordner);
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    if (cls_statics.p_eigenschaften.p_ini_datenbank_ordner.StartsWith("{")) {
                        if (cls_statics.p_eigenschaften.p_ini_datenbank_ordner.EndsWith("}")) {
                            //
                            cls_statics.p_eigenschaften.p_fb_db_verbindung.p_ist_datenbank_alias = true;
                            cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_datenbank_alias = cls_statics.p_eigenschaften.p_ini_datenbank_ordner;
                            cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_fb_datenbank_alias_korrektur(cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_datenbank_alias);
                            cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = string.Empty;
                            cls_statics.p_eigenschaften.p_ini_datenbank_ordner = string.Empty;
                            //
                        }
                    }
                    else {
                        if (!cls_statics.p_eigenschaften.p_ini_datenbank_ordner.EndsWith("}")) {
                            //
                            cls_statics.p_eigenschaften.p_fb_db_verbindung.p_ist_datenbank_alias = false;
                            cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_datenbank_alias = string.Empty;
                            //
                            if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ == FbServerType.Default) {
                                //
                                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source == cls_statics.p_fb_connection_data_source_default) {
                                    //
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                    //
                                }
                                else if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source == Environment.MachineName) {
                                    //
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                    //
                                }
                                else {
                                    //
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source);
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source);
                                    //
                                }
                                //
                            }
                            else if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ == FbServerType.Embedded) {
                                //
                                cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                //
                            }
                            //
                        }
                    }
                    //
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner = zzgC.GetValue("Parameter", "DatenbankBackupOrdner", cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner);
                    //
                    cls_statics.p_eigenschaften.p_ini_archiv_ordner = zzgC.GetValue("Parameter", "ArchivOrdner", cls_statics.p_eigenschaften.p_ini_archiv_ordner);
                    cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner = zzgC.GetValue("Parameter", "ArchivBackupOrdner", cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner);
                    //
                    cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite = zzgC.GetInteger("Parameter", "FormRechnungBreite", cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite, int.MinValue, int.MaxValue);
                    cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe = zzgC.GetInteger("Parameter", "FormRechnungHoehe", cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe, int.MinValue, int.MaxValue);
                    cls_statics.p_eigenschaften.p_frm_rechnung_aktuelle_groesse = new System.Drawing.Size(cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite, cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe);
                    cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad = zzgC.GetValue("Parameter", "PDFAusgabePfad", cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
                    cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad = zzgC.GetValue("Parameter", "CSVAusgabePfad", cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
                    cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format = (pc_enum.xml_speichern_format)zzgC.GetInteger("Parameter", "ERechnungSpeichernFormat", (int)cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format, int.MinValue, int.MaxValue);
                    //
                    zzgInt1 = 0;
                    zzgInt1 = zzgC.GetInteger("Parameter", "Schriftfarbe", cls_statics.p_schrift_farbe.ToArgb(), int.MinValue, int.MaxValue);
                    cls_statics.p_schrift_farbe = System.Drawing.Color.FromArgb(zzgInt1);
                    //
                    zzgV1 = string.Empty;
                    zzgV1 = zzgC.GetValue("Parameter", "SchriftTextName", cls_statics.p_schrift_text.Name);
                    //
                    zzgDouble = 0;
                    zzgDouble = zzgC.GetDouble("Parameter", "SchriftTextGroesse", cls_statics.p_schrift_text.Size, double.MinValue, double.MaxValue);
                    zzgDouble = 0;
                    zzgDouble = cls_statics.p_schrift_text_groesse;
                    //
                    zzgInt2 = 0;
                    zzgInt2 = zzgC.GetInteger("Parameter", "SchriftTextStil", (int)cls_statics.p_schrift_text.Style, int.MinValue, int.MaxValue);
                    zzgInt2 = 0;
                    zzgInt2 = cls_statics.p_schrift_text_stil;
                    //
                    cls_statics.p_schrift_text = new System.Drawing.Font(zzgV1, (float)zzgDouble, (System.Drawing.FontStyle)zzgInt2, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    //
                    zzgV1 = string.Empty;
                    zzgV1 = zzgC.GetValue("Parameter", "SchriftZahlenName", cls_statics.p_schrift_zahlen.Name);
                    //
                    zzgDouble = 0;
                    zzgDouble = zzgC.GetDouble("Parameter", "SchriftZahlenGroesse", cls_statics.p_schrift_zahlen.Size, double.MinValue, double.MaxValue);
                    zzgDouble = 0;
                    zzgDouble = cls_statics.p_schrift_zahlen_groesse;
                    //
                    zzgInt2 = 0;
                    zzgInt2 = zzgC.GetInteger("Parameter", "SchriftZahlenStil", (int)cls_statics.p_schrift_zahlen.Style, int.MinValue, int.MaxValue);
                    zzgInt2 = 0;
                    zzgInt2 = cls_statics.p_schrift_zahlen_stil;
                    //
                    cls_statics.p_schrift_zahlen = new System.Drawing.Font(zzgV1, (float)zzgDouble, (System.Drawing.FontStyle)zzgInt2, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    //
                    cls_statics.p_eigenschaften.p_ini_programm_ende_ini_speichern = zzgC.GetBoolean("Parameter", "ProgrammEndeIniSpeichern", cls_statics.p_eigenschaften.p_ini_programm_ende_ini_speichern);
                    //
                    zzgBoolean = true;
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                if (!zzgBoolean) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ini = zzgC;
                //
            }
            //
            zzgC = null;
            //
            return l_ini;
            //
        }
        //
        internal static string p_f_ini_dateien_speichern(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            if (cls_statics.p_eigenschaften.p_stop) { return l_stop_info; }
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgV0 = string.Empty;
                zzgV0 = cls_statics.p_eigenschaften.p_ini_datei.Substring(0, cls_statics.p_eigenschaften.p_ini_datei.Length - ".ini".Length);
                zzgV0 += "_" + cls_texte.p_f_datum_string() + ".ini";
                //
                l_erg = false;
                l_text_fehler = pr_f_ini_backup(l_text_fehler, zzgV0, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                l_text_fehler = pr_f_ini_loeschen(l_text_fehler, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                l_text_fehler = pr_f_ini_neu_anlegen(l_text_fehler, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                l_text_fehler = pr_f_ini_backup_loeschen(l_text_fehler, zzgV0, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgV0 = string.Empty;
                zzgV0 = cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei.Substring(0, cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei.Length - ".ini".Length);
                zzgV0 += "_" + cls_texte.p_f_datum_string() + ".ini";
                //
                l_erg = false;
                l_text_fehler = pr_f_ini_blatt_einstellungen_backup(l_text_fehler, zzgV0, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                l_text_fehler = pr_f_ini_blatt_einstellungen_loeschen(l_text_fehler, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                l_text_fehler = pr_f_ini_blatt_einstellungen_neu_anlegen(l_text_fehler, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                l_text_fehler = pr_f_ini_blatt_einstellungen_backup_loeschen(l_text_fehler, zzgV0, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                //
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        //
        internal static bool p_f_ini_werte_pruefen() {
            cls_startwerte.p_v_default();
            //
            bool l_erg = false;
            int l_err_ident = 0;
            //
            l_erg = false;
            //
            if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                l_erg = true;
                //
            }
            //
            return l_erg; //
            //
        }
        //
        private static string pr_f_ini_backup(string l_text_fehler, string l_ini_backup, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgV0 = string.Empty;
                zzgV0 += "Beim Kopieren dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                zzgV0 += cls_statics.p_eigenschaften.p_ini_datei;
                //
                l_erg = false;
                l_erg = cls_dateisystem.p_f_datei_kopieren(cls_statics.p_eigenschaften.p_ini_datei, l_ini_backup, true, string.Empty);
                //
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { }
                if (!l_erg) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Programm ini Datei Backup anlegen" + "\r\n"; }
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_beenden) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        private static string pr_f_ini_loeschen(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgV0 = string.Empty;
                zzgV0 += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                zzgV0 += cls_statics.p_eigenschaften.p_ini_datei;
                //
                l_erg = false;
                l_erg = cls_dateisystem.p_f_datei_loeschen(cls_statics.p_eigenschaften.p_ini_datei, string.Empty);
                //
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { }
                if (!l_erg) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Programm ini Datei löschen" + "\r\n"; }
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_beenden) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        private static string pr_f_ini_neu_anlegen(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_erstellen_ini_parameter_v2();
                //
                l_err_ident += 1;
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgV0 = string.Empty;
                zzgV0 = p_f_ini_check(cls_statics.p_eigenschaften.p_ini_datei, cls_statics.p_eigenschaften.p_dic_ini_parameter, false);
                //
                if (!string.IsNullOrEmpty(zzgV0)) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Neue Programm ini Datei anlegen" + "\r\n"; }
                if (!string.IsNullOrEmpty(zzgV0)) { l_text_fehler = l_text_fehler + zzgV0; }
                //
                l_err_ident += 1;
                if (!string.IsNullOrEmpty(zzgV0)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        private static string pr_f_ini_backup_loeschen(string l_text_fehler, string l_ini_backup, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgV0 = string.Empty;
                zzgV0 += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                zzgV0 += l_ini_backup;
                //
                l_erg = false;
                l_erg = cls_dateisystem.p_f_datei_loeschen(l_ini_backup, string.Empty);
                //
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { }
                if (!l_erg) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Programm ini Datei Backup löschen" + "\r\n"; }
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_beenden) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        //
        private static string pr_f_ini_blatt_einstellungen_backup(string l_text_fehler, string l_ini_backup, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgV0 = string.Empty;
                zzgV0 += "Beim Kopieren dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                zzgV0 += cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei;
                //
                l_erg = false;
                l_erg = cls_dateisystem.p_f_datei_kopieren(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, l_ini_backup, true, string.Empty);
                //
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { }
                if (!l_erg) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Blatteinstellungen ini Datei Backup anlegen" + "\r\n"; }
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_beenden) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        private static string pr_f_ini_blatt_einstellungen_loeschen(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgV0 = string.Empty;
                zzgV0 += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                zzgV0 += cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei;
                //
                l_erg = false;
                l_erg = cls_dateisystem.p_f_datei_loeschen(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, string.Empty);
                //
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { }
                if (!l_erg) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Blatteinstellungen ini Datei löschen" + "\r\n"; }
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_beenden) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        private static string pr_f_ini_blatt_einstellungen_neu_anlegen(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
                //
                l_err_ident += 1;
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgV0 = string.Empty;
                zzgV0 = p_f_ini_check(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter, false);
                //
                if (!string.IsNullOrEmpty(zzgV0)) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Neue Blatteinstellungen ini Datei anlegen" + "\r\n"; }
                if (!string.IsNullOrEmpty(zzgV0)) { l_text_fehler = l_text_fehler + zzgV0; }
                //
                l_err_ident += 1;
                if (!string.IsNullOrEmpty(zzgV0)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        private static string pr_f_ini_blatt_einstellungen_backup_loeschen(string l_text_fehler, string l_ini_backup, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string zzgV0 = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgV0 = string.Empty;
                zzgV0 += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                zzgV0 += l_ini_backup;
                //
                l_erg = false;
                l_erg = cls_dateisystem.p_f_datei_loeschen(l_ini_backup, string.Empty);
                //
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { }
                if (!l_erg) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Blatteinstellungen ini Datei Backup löschen" + "\r\n"; }
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_beenden) { break; }
                //
                l_ausfuehrung_uebergabe = true;
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        //
        //
        //altes Programm
        //
        internal static bool p_f_default_ini_schreiben(string l_datei) {
            cls_startwerte.p_v_default();
            //
            DataRow zzgDR = null;
            FileInfo zzgFI = null;
            string zzgV0 = null;
            bool l_erg = false;
            bool zzgBoolean = false;
            bool zzgExists_Datei = false;
            int zzgInt0 = 0;
            int l_count = 0;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            // 
            l_erg = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }
            //
            while (true) {
                //
                try {
                    //
                    l_for_z01 += 1;
                    zzgFI = null;
                    zzgFI = new FileInfo(l_datei);
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                if (zzgFI == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgExists_Datei = false;
                zzgExists_Datei = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                //
                if (!zzgExists_Datei) {
                    //
                    zzgBoolean = false;
                    zzgBoolean = cls_datei.p_f_datei_anlegen(l_datei, Encoding.Default);
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgExists_Datei = false;
                    zzgExists_Datei = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                }
                //
                l_err_ident += 1;
                if (!zzgExists_Datei) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgBoolean = false;
                zzgBoolean = cls_datei.p_f_datei_schreiben(l_datei, pc_txt.ini_header, Encoding.Default);
                //
                l_err_ident += 1;
                if (!zzgBoolean) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_dt_ini_parameter == null) {
                    //
                    cls_statics.p_eigenschaften.p_dt_ini_parameter = null;
                    cls_statics.p_eigenschaften.p_dt_ini_parameter = cls_listen.p_f_dt_ini_parameter_erstellen();
                    //
                    l_err_ident += 1;
                    if (cls_statics.p_eigenschaften.p_dt_ini_parameter == null) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                }
                //
                zzgV0 = string.Empty;
                zzgV0 += "[Parameter]";
                //
                l_count = 0;
                l_count = cls_statics.p_eigenschaften.p_dt_ini_parameter.Rows.Count;
                //
                for (zzgInt0 = 0; zzgInt0 < l_count; zzgInt0++) {
                    //
                    zzgDR = null;
                    zzgDR = cls_statics.p_eigenschaften.p_dt_ini_parameter.Rows[zzgInt0];
                    //
                    zzgV0 += Environment.NewLine;
                    zzgV0 += $"{zzgDR["name"]}={zzgDR["wert"]}";
                    //
                }
                //
                zzgBoolean = false;
                zzgBoolean = cls_datei.p_f_datei_schreiben(l_datei, zzgV0, Encoding.Default);
                //
                l_err_ident += 1;
                if (!zzgBoolean) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = true;
                //
                break;
                //
            }
            //
            zzgDR = null;
            zzgFI = null;
            //
            return l_erg;
            //
        }
        //
        internal static bool p_f_default_ini_schreiben_v2(string l_datei) {
            cls_startwerte.p_v_default();
            //
            FileInfo zzgFI = null;
            string zzgV0 = null;
            bool l_erg = false;
            bool zzgBoolean = false;
            bool zzgExists_Datei = false;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            //
            l_erg = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }
            //
            while (true) {
                //
                try {
                    //
                    l_for_z01 += 1;
                    zzgFI = null;
                    zzgFI = new FileInfo(l_datei);
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                if (zzgFI == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgExists_Datei = false;
                zzgExists_Datei = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                //
                if (!zzgExists_Datei) {
                    //
                    zzgBoolean = false;
                    zzgBoolean = cls_datei.p_f_datei_anlegen(l_datei, Encoding.Default);
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgExists_Datei = false;
                    zzgExists_Datei = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                }
                //
                l_err_ident += 1;
                if (!zzgExists_Datei) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgBoolean = false;
                zzgBoolean = cls_datei.p_f_datei_schreiben(l_datei, pc_txt.ini_header, Encoding.Default);
                //
                l_err_ident += 1;
                if (!zzgBoolean) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_dt_ini_parameter == null) {
                    //
                    cls_statics.p_eigenschaften.p_dt_ini_parameter = null;
                    cls_statics.p_eigenschaften.p_dt_ini_parameter = cls_listen.p_f_dt_ini_parameter_erstellen();
                    //
                    l_err_ident += 1;
                    if (cls_statics.p_eigenschaften.p_dt_ini_parameter == null) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                }
                //
                zzgV0 = string.Empty;
                zzgV0 += Environment.NewLine;
                zzgV0 += $"[Parameter]";
                //
                try {
                    //
                    l_for_z01 += 1;
                    //
                    zzgBoolean = false;
                    zzgV0 += Environment.NewLine;
                    zzgV0 += "AdminMode" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_admin_mode)}";
                    zzgV0 += Environment.NewLine;
                    zzgV0 += "DebugMode" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_debug_mode)}";
                    zzgV0 += Environment.NewLine;
                    zzgV0 += "StopMeldungAnzeigen" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen)}";
                    zzgV0 += Environment.NewLine;
                    zzgV0 += "StopMeldungSchreiben" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben)}";
                    zzgV0 += Environment.NewLine;
                    zzgV0 += "TryMeldungAnzeigen" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen)}";
                    zzgV0 += Environment.NewLine;
                    zzgV0 += "TryMeldungSchreiben" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben)}";
                    zzgBoolean = true;
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                if (!zzgBoolean) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgBoolean = false;
                zzgBoolean = cls_datei.p_f_datei_schreiben(l_datei, zzgV0, Encoding.Default);
                //
                l_err_ident += 1;
                if (!zzgBoolean) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = true;
                //
                break;
                //
            }
            //
            zzgFI = null;
            //
            return l_erg;
            //
        }
        //
        //altes Programm
        //
        internal static bool p_f_ini_auswerten(List<string> l_text_liste) {
            cls_startwerte.p_v_default();
            //
            string[] l_string_array = null;
            string zzgV0 = null;
            string zzgV1 = null;
            string zzgV3 = null;
            string l_text_meldung = null;
            string zzgLine = null;
            int zzgInt0 = 0;
            int l_length = 0;
            int l_int0 = 0;
            int l_anzahl_teile = 0;
            int zzgInt2 = 0;
            bool zzgBoolean0 = false;
            bool zzgBoolean1 = false;
            bool zzgBoolean2 = false;
            bool l_for_exit = false;
            int l_for_count_lines = 0;
            int l_for_ini_read = 0;
            int l_err_ident = 0;
            //
            zzgBoolean0 = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                l_err_ident += 1;
                if (l_text_liste == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            if (cls_statics.p_eigenschaften.p_stop) { return zzgBoolean0; }
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgInt0 = 0;
                zzgInt0 = l_text_liste.Count;
                //
                l_err_ident += 1;
                if (zzgInt0 == 0) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_length = 0;
                l_length = cls_statics.p_eigenschaften.p_dt_ini_parameter.Columns.Count;
                //
                l_text_meldung = string.Empty;
                zzgBoolean2 = false;
                l_for_count_lines = 0;
                l_for_count_lines = l_text_liste.Count;
                //
                for (int zzgInt1 = 0; zzgInt1 < l_for_count_lines; zzgInt1++) {
                    //
                    zzgLine = string.Empty;
                    zzgLine = l_text_liste[zzgInt1];
                    zzgLine = zzgLine.Trim();
                    //
                    if (string.IsNullOrEmpty(zzgLine)) { continue; }
                    //
                    zzgV0 = string.Empty;
                    zzgV0 = zzgLine.Substring(0, 1);
                    if (zzgV0 == "'") { continue; }
                    //
                    zzgV1 = string.Empty;
                    zzgV1 = zzgLine.ToLower();
                    if (zzgV1 != $"[Parameter]".ToLower()) { continue; }
                    //
                    zzgInt1 += 1;
                    //
                    l_for_exit = false;
                    l_int0 = l_for_count_lines;
                    for (l_for_ini_read = zzgInt1; l_for_ini_read < l_int0; l_for_ini_read++) {
                        //
                        zzgInt1 = l_for_ini_read;
                        //
                        if (cls_statics.p_eigenschaften.p_stop) { break; }
                        //
                        zzgLine = string.Empty;
                        zzgLine = l_text_liste[l_for_ini_read];
                        zzgLine = zzgLine.Trim();
                        //
                        if (string.IsNullOrEmpty(zzgLine)) {
                            //
                            l_for_exit = true;
                            //
                            break;
                            //
                        }
                        //
                        zzgV0 = string.Empty;
                        zzgV0 = zzgLine.Substring(0, 1);
                        if (zzgV0 == "'") { continue; }
                        //
                        l_string_array = null;
                        l_string_array = Regex.Split(zzgLine, "=");
                        //
                        l_anzahl_teile = 0;
                        l_anzahl_teile = l_string_array.Length;
                        //
                        if (l_anzahl_teile != l_length) { continue; }
                        //
                        zzgV0 = string.Empty;
                        zzgV0 = l_string_array[0];
                        //
                        if (string.IsNullOrEmpty(l_string_array[1])) { continue; }
                        //
                        zzgBoolean1 = false;
                        zzgBoolean0 = false;
                        zzgBoolean0 = Boolean.TryParse(l_string_array[1], out zzgBoolean1);
                        //
                        if (zzgBoolean0) {
                            //
                            if (zzgV0 == "AdminMode") {
                                //
                                cls_statics.p_eigenschaften.p_ini_admin_mode = zzgBoolean1;
                                //
                            }
                            else if (zzgV0 == "DebugMode") {
                                //
                                cls_statics.p_eigenschaften.p_ini_debug_mode = zzgBoolean1;
                                //
                            }
                            else {
                                //
                                l_text_meldung += "Unbekannter Parameter in der ini Datei.";
                                l_text_meldung += Environment.NewLine;
                                //
                            }
                            //
                            continue;
                            //
                        }
                        //
                        zzgInt2 = 0;
                        zzgBoolean0 = false;
                        zzgBoolean0 = Int32.TryParse(l_string_array[1], out zzgInt2);
                        //
                        if (zzgBoolean0) {
                            //
                            if (zzgV0 == "Dezimal") { continue; }
                            //
                            if (zzgV0 == "StopMeldungAnzeigen") {
                                //
                                cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(zzgInt2);
                                //
                                continue;
                                //
                            }
                            else if (zzgV0 == "StopMeldungSchreiben") {
                                //
                                cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(zzgInt2);
                                //
                                continue;
                                //
                            }
                            else if (zzgV0 == "TryMeldungAnzeigen") {
                                //
                                cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(zzgInt2);
                                //
                                continue;
                                //
                            }
                            else if (zzgV0 == "TryMeldungSchreiben") {
                                //
                                cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(zzgInt2);
                                //
                                continue;
                                //
                            }
                            else {
                                //
                                l_text_meldung += "Unbekannter Parameter in der ini Datei.";
                                l_text_meldung += Environment.NewLine;
                                //
                            }
                            //
                            continue;
                            //
                        }
                        //
                        zzgV3 = string.Empty;
                        zzgV3 = Convert.ToString(l_string_array[1]);
                        //
                        if (zzgV0 == "Text") { continue; }
                        //
                        if (!zzgBoolean2) {
                            l_text_meldung += "Die ini Datei enthält ungültige Werte.";
                            l_text_meldung += Environment.NewLine;
                            zzgBoolean2 = true;
                        }
                    }
                    l_for_ini_read = 0;
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    if (l_for_exit) { break; }
                }
                zzgInt0 = 0;
                //
                if (!string.IsNullOrEmpty(l_text_meldung) || cls_statics.p_eigenschaften.p_stop) {
                    zzgV0 = string.Empty;
                    zzgV0 += "Beim Einlesen der ini Datei ist ein Fehler aufgetreten.";
                    zzgV0 += Environment.NewLine;
                    zzgV0 += l_text_meldung;
                    if (!l_text_meldung.EndsWith(Environment.NewLine)) { zzgV0 += Environment.NewLine; }
                    zzgV0 += "Das Programm wird beendet.";
                    cls_msgbox.p_f_frm_msgbox_stop_ok(zzgV0, true, null, true);
                }
                //
                l_err_ident += 1;
                if (!string.IsNullOrEmpty(l_text_meldung) || cls_statics.p_eigenschaften.p_stop) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgBoolean0 = true;
                //
            }
            //
            l_string_array = null;
            //
            return zzgBoolean0;
            //
        }
        //
        internal static bool p_f_ini_auswerten_v2(string l_datei) {
            cls_startwerte.p_v_default();
            //
            cls_ini_thrid_party zzgC = null;
            FileInfo zzgFI = null;
            string zzgV0 = null;
            string zzgV1 = null;
            string zzgV2 = null;
            string zzgV3 = null;
            string l_text_meldung = null;
            int zzgInt0 = 0;
            int zzgInt1 = 0;
            int zzgInt2 = 0;
            bool zzgBoolean0 = false;
            bool zzgBoolean1 = false;
            bool zzgBoolean2 = false;
            bool zzgBoolean3 = false;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            //
            zzgBoolean0 = false;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            if (cls_statics.p_eigenschaften.p_stop) { return zzgBoolean0; }
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgC = null;
                zzgC = new cls_ini_thrid_party(l_datei, string.Empty);
                //
                l_err_ident += 1;
                if (zzgC == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgV0 = string.Empty;
                zzgV0 = zzgC.GetValue("Parameter", "im_ziel_ueberschreiben", string.Empty);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(zzgV0)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { }
                //
                if (!string.IsNullOrEmpty(zzgV0)) {
                    zzgFI = null;
                    zzgFI = new FileInfo(l_datei);
                    //
                    zzgV1 = string.Empty;
                    zzgV1 = Process.GetCurrentProcess().ProcessName + ".ini";
                    //
                    zzgV2 = string.Empty;
                    zzgV2 = Process.GetCurrentProcess().ProcessName + "_" + cls_texte.p_f_datum_string() + ".ini";
                    //
                    zzgV3 = string.Empty;
                    zzgV3 = zzgFI.FullName.Replace(zzgV1, zzgV2);
                    //
                    try {
                        //
                        zzgInt2 += 1;
                        //
                        zzgBoolean2 = false;
                        File.Move(l_datei, zzgV3);
                        zzgBoolean2 = true;
                        //
                    }
                    catch (Exception ex) {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{zzgInt2}");
                        //
                    }
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean2) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgBoolean1 = false;
                    zzgBoolean1 = p_f_default_ini_schreiben_v2(cls_statics.p_eigenschaften.p_ini_datei);
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean1) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgBoolean2 = false;
                    zzgBoolean2 = cls_dateisystem.p_f_datei_ordner_existiert(cls_statics.p_eigenschaften.p_ini_datei, pc_enum.dateisystem_modus.datei, true);
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean2) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgV1 = string.Empty;
                    zzgV1 = pc_txt.alte_ini_gefunden;
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(zzgV1, true, null, true);
                    //
                    zzgC = null;
                    zzgC = new cls_ini_thrid_party(l_datei, string.Empty);
                    //
                    l_err_ident += 1;
                    if (zzgC == null) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                }
                //
                l_text_meldung = string.Empty;
                //
                try {
                    //
                    zzgInt2 += 1;
                    //
                    zzgBoolean2 = false;
                    //
                    zzgInt0 = 0;
                    zzgInt0 = cls_statics.p_eigenschaften.p_liste_ini_parameter.Count;
                    //
                    for (l_for_z01 = 0; l_for_z01 < zzgInt0; l_for_z01++) {
                        //
                        zzgV1 = string.Empty;
                        zzgV1 = cls_statics.p_eigenschaften.p_liste_ini_parameter[l_for_z01];
                        //
                        zzgV0 = string.Empty;
                        zzgV0 = zzgC.GetValue("Parameter", zzgV1, "ini_default");
                        //
                        if (zzgV0 == "ini_default") {
                            //
                            l_text_meldung = l_text_meldung + zzgV1 + Environment.NewLine;
                            //
                            continue;
                            //
                        }
                        //
                        zzgBoolean3 = false;
                        zzgBoolean1 = false;
                        zzgBoolean1 = Boolean.TryParse(zzgV0, out zzgBoolean3);
                        //
                        if (zzgBoolean1) {
                            //
                            if (zzgV1 == "AdminMode") {
                                cls_statics.p_eigenschaften.p_ini_admin_mode = zzgBoolean3;
                                continue;
                            }
                            if (zzgV1 == "DebugMode") {
                                cls_statics.p_eigenschaften.p_ini_debug_mode = zzgBoolean3;
                                continue;
                            }
                            //
                        }
                        //
                        zzgInt1 = 0;
                        zzgBoolean1 = false;
                        zzgBoolean1 = Int32.TryParse(zzgV0, out zzgInt1);
                        //
                        if (zzgBoolean1) {
                            //
                            if (zzgV1 == "StopMeldungAnzeigen") {
                                cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(zzgInt1);
                                continue;
                            }
                            if (zzgV1 == "StopMeldungSchreiben") {
                                cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(zzgInt1);
                                continue;
                            }
                            if (zzgV1 == "TryMeldungAnzeigen") {
                                cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(zzgInt1);
                                continue;
                            }
                            if (zzgV1 == "TryMeldungSchreiben") {
                                cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(zzgInt1);
                                continue;
                            }
                            //
                        }
                        //
                        l_text_meldung = l_text_meldung + zzgV1 + Environment.NewLine;
                        //
                    }
                    //
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgBoolean2 = true;
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{zzgInt2}");
                    //
                }
                //
                l_err_ident += 1;
                if (!zzgBoolean2) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (!string.IsNullOrEmpty(l_text_meldung)) {
                    l_text_meldung = "ini Parameter nicht gefunden: " + Environment.NewLine + l_text_meldung;
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_text_meldung, true, null, true);
                }
                //
                zzgBoolean0 = true;
                //
            }
            //
            zzgC = null;
            zzgFI = null;
            //
            return zzgBoolean0;
            //
        }
        //
        internal static cls_ini_thrid_party p_f_ini_auswerten_v3(string l_datei) {
            cls_startwerte.p_v_default();
            //
            cls_ini_thrid_party zzgC = null;
            FileInfo zzgFI = null;
            string zzgV0 = null;
            string zzgV1 = null;
            string zzgV2 = null;
            string zzgV3 = null;
            int zzgInt2 = 0;
            bool zzgBoolean1 = false;
            bool zzgBoolean2 = false;
            cls_ini_thrid_party l_ini = null;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            //
            l_ini = null;
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            if (cls_statics.p_eigenschaften.p_stop) { return l_ini; }
            //
            for (byte zzgByte0 = 1; zzgByte0 <= 1; zzgByte0++) {
                //
                zzgC = null;
                zzgC = new cls_ini_thrid_party(l_datei);
                //
                l_err_ident += 1;
                if (zzgC == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                zzgV0 = string.Empty;
                zzgV0 = zzgC.GetValue("Parameter", "im_ziel_ueberschreiben", "im_ziel_ueberschreiben");
                //
                if (zzgV0 != "im_ziel_ueberschreiben") {
                    //
                    zzgFI = null;
                    zzgFI = new FileInfo(l_datei);
                    //
                    zzgV1 = string.Empty;
                    zzgV1 = Process.GetCurrentProcess().ProcessName + ".ini";
                    //
                    zzgV2 = string.Empty;
                    zzgV2 = Process.GetCurrentProcess().ProcessName + "_" + cls_texte.p_f_datum_string() + ".ini";
                    //
                    zzgV3 = string.Empty;
                    zzgV3 = zzgFI.FullName.Replace(zzgV1, zzgV2);
                    //
                    try {
                        //
                        l_for_z01 += 1;
                        //
                        zzgBoolean2 = false;
                        File.Move(l_datei, zzgV3);
                        zzgBoolean2 = true;
                        //
                    }
                    catch (Exception ex) {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                        //
                    }
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean2) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgBoolean1 = false;
                    zzgBoolean1 = p_f_default_ini_schreiben_v2(cls_statics.p_eigenschaften.p_ini_datei);
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean1) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgBoolean2 = false;
                    zzgBoolean2 = cls_dateisystem.p_f_datei_ordner_existiert(cls_statics.p_eigenschaften.p_ini_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                    l_err_ident += 1;
                    if (!zzgBoolean2) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    zzgV1 = string.Empty;
                    zzgV1 = pc_txt.alte_ini_gefunden;
                    cls_msgbox.p_f_std_msgbox_warnung_ok(zzgV1, true, null);
                    //
                    zzgC = null;
                    zzgC = new cls_ini_thrid_party(l_datei);
                    //
                    l_err_ident += 1;
                    if (zzgC == null) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                }
                //
                zzgV0 = string.Empty;
                //
                zzgInt2 = 0;
                //
                try {
                    //
                    l_for_z01 += 1;
                    //
                    zzgBoolean2 = false;
                    //
                    cls_statics.p_eigenschaften.p_ini_admin_mode = zzgC.GetBoolean("Parameter", "AdminMode", cls_statics.p_eigenschaften.p_ini_admin_mode);
                    cls_statics.p_eigenschaften.p_ini_debug_mode = zzgC.GetBoolean("Parameter", "DebugMode", cls_statics.p_eigenschaften.p_ini_debug_mode);
                    //
                    zzgInt2 = 0;
                    zzgInt2 = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen);
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(zzgC.GetInteger("Parameter", "StopMeldungAnzeigen", zzgInt2, int.MinValue, int.MaxValue));
                    //
                    zzgInt2 = 0;
                    zzgInt2 = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben);
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(zzgC.GetInteger("Parameter", "StopMeldungSchreiben", zzgInt2, int.MinValue, int.MaxValue));
                    //
                    zzgInt2 = 0;
                    zzgInt2 = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen);
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(zzgC.GetInteger("Parameter", "TryMeldungAnzeigen", zzgInt2, int.MinValue, int.MaxValue));
                    //
                    zzgInt2 = 0;
                    zzgInt2 = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben);
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(zzgC.GetInteger("Parameter", "TryMeldungSchreiben", zzgInt2, int.MinValue, int.MaxValue));
                    //
                    zzgBoolean2 = true;
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                if (!zzgBoolean2) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ini = zzgC;
                //
            }
            //
            zzgC = null;
            zzgFI = null;
            //
            return l_ini;
            //
        }
        //
        /// <summary>
        ///
        /// == Version  20241022 ==
        ///
        /// </summary>
        private static pc_enum.try_stop_modus pr_f_int_konvertieren_nach_try_stop_modus(int l_int_wert) {
            cls_startwerte.p_v_default();
            //
            var zzgL_TC = pc_enum.try_stop_modus.none; //
            int l_err_ident = 0;
            //
            try {
                //
                l_err_ident += 1;
                //
                int zzgII_0 = 0;
                zzgL_TC = (pc_enum.try_stop_modus)zzgII_0;
                //
                zzgL_TC = (pc_enum.try_stop_modus)zzgII_0;
                //
                zzgL_TC = cls_enum_code.p_f_int_in_enum<pc_enum.try_stop_modus>(l_int_wert, pc_enum.try_stop_modus.none);
                //
            }
            catch (Exception ex) {
                //
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_err_ident}");
                //
            }
            //
            return zzgL_TC;
            //
        }
        //
        private static int pr_f_try_stop_modus_konvertieren_nach_int(pc_enum.try_stop_modus l_int_wert) {
            //
            if (l_int_wert == pc_enum.try_stop_modus.none) { return 0; }
            else if (l_int_wert == pc_enum.try_stop_modus.keine) { return 1; }
            else if (l_int_wert == pc_enum.try_stop_modus.alle) { return 2; }
            else if (l_int_wert == pc_enum.try_stop_modus.individuell) { return 3; } else return 0; //
            //
        }
        //
    }
}

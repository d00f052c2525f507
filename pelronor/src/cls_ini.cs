/*
 * Reads, writes and rebuilds the program's ini settings files and copies their values into the
 * shared settings object cls_statics.p_eigenschaften. The methods report failure the same way:
 * they bump a local error id, pass it to cls_stop.p_f_err or cls_try.p_f_err, store the result in
 * the shared p_stop flag and leave a single-pass loop, so a stop raised anywhere also cuts short
 * later calls. p_f_ini_check creates a missing file and fills it through
 * p_f_default_ini_schreiben_v3 from a parameter dictionary. p_f_ini_dateien_speichern backs up,
 * deletes and recreates both the program ini and the sheet-settings ini through p_f_ini_check. The
 * p_f_ini_auswerten methods read a file with cls_ini_thrid_party, or parse a list of lines, and
 * push the values into the shared settings, converting the numeric message modes with two private
 * enum helpers.
 */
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
        /// <summary>
        /// Makes sure the ini file at l_ini_datei exists, creating it and writing
        /// l_dic_ini_parameter into it when it does not. The returned string is empty unless
        /// creating or writing the file failed; in that case it holds a short German error line for
        /// the caller to append to its own report, and p_stop is set as well. An existing file is
        /// left untouched, so its keys are never compared against the dictionary here.
        /// </summary>
        internal static string p_f_ini_check(string l_ini_datei, Dictionary<string, object> l_dic_ini_parameter, bool l_meldung_anzeigen) {
            cls_startwerte.p_v_default();
            //
            string l_meldung = null;
            bool l_erg = false;
            bool l_file_exists = false;
            string l_stop_info = null;
            // Counts the checks passed so far. Each check bumps it first, so the number handed to
            // cls_stop.p_f_err identifies the check that failed: 1 for the empty path, 2 for file
            // creation, 3 for writing the defaults and 4 for the existence check afterwards.
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            //
            for (byte ib = 1; ib <= 1; ib += 1) {
                //
                l_err_ident += 1;
                // A null or empty path fails check 1. The single-pass for loop exists so that
                // break can leave the block at the first failed check without nesting.
                if (string.IsNullOrEmpty(l_ini_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            } //for
            // p_stop is a program-wide flag, so this also returns at once when earlier code had
            // already set it before the call, not only when the path check failed. The returned
            // string is then empty.
            if (cls_statics.p_eigenschaften.p_stop) { return l_stop_info; }
            //
            for (byte ib = 1; ib <= 1; ib += 1) {
                //
                l_file_exists = false;
                // Existence test through cls_dateisystem. A stop raised inside it ends the block
                // before anything is created.
                l_file_exists = cls_dateisystem.p_f_datei_ordner_existiert(l_ini_datei, pc_enum.dateisystem_modus.datei, false);
                //
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (!l_file_exists) {
                    //
                    l_erg = false;
                    // Only a missing file is created and filled with defaults. When the file
                    // already exists the whole branch is skipped and an empty string is returned,
                    // so the values the user already has stay as they are.
                    l_erg = cls_datei.p_f_datei_anlegen(l_ini_datei, Encoding.Default);
                    // This German text is what the caller receives as l_stop_info. It is set
                    // before the stop check so that it survives the break.
                    if (!l_erg) { l_stop_info = "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Standard ini Datei anlegen" + "\r\n"; }
                    //
                    l_err_ident += 1;
                    if (!l_erg) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_erg = false;
                    // The dictionary decides both the header and the key=value lines.
                    // p_f_default_ini_schreiben_v3 picks its header only for the two shared
                    // dictionaries, so the caller must pass one of those exact objects.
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
                    // Checks again after writing, so a file that was reported as written but is
                    // not on disk still stops, with error id 4.
                    l_file_exists = cls_dateisystem.p_f_datei_ordner_existiert(l_ini_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                    l_err_ident += 1;
                    if (!l_file_exists) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_meldung = string.Empty;
                    l_meldung += "Die ini Datei wurde nicht gefunden." + Environment.NewLine;
                    l_meldung += "Es wurde eine ini Datei mit Standard Werten angelegt." + Environment.NewLine;
                    l_meldung += Environment.NewLine;
                    l_meldung += l_ini_datei;
                    //
                    if (l_meldung_anzeigen) {
                        //
                    }
                    //
                    l_meldung = string.Empty;
                    // The archiving hint applies only to the program's own ini, recognised by the
                    // path ending in the current process name plus .ini. For example, with process
                    // name app, C:\data\app.ini matches while C:\data\other.ini does not.
                    l_meldung += Process.GetCurrentProcess().ProcessName;
                    l_meldung += ".ini";
                    if (l_ini_datei.EndsWith(l_meldung)) {
                        //
                        if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren) {
                            //
                            l_meldung = string.Empty;
                            // Reached only when the archiving module is active; the box below is
                            // shown only when l_meldung_anzeigen is true. pr_f_ini_neu_anlegen and
                            // pr_f_ini_blatt_einstellungen_neu_anlegen both pass false, so
                            // recreating the files never shows this message.
                            l_meldung += "Für die Datenbank und die Archivierung wurden" + Environment.NewLine;
                            l_meldung += "Standardpfade angegeben." + Environment.NewLine;
                            l_meldung += Environment.NewLine;
                            l_meldung += "Es wird dringend empfohlen" + Environment.NewLine;
                            l_meldung += "die für Ihr System passenden Pfade" + Environment.NewLine;
                            l_meldung += "vor der ersten Archivierung anzupassen.";
                            //
                            if (l_meldung_anzeigen) {
                                //
                                cls_msgbox.p_f_frm_msgbox_information_ok(l_meldung, false, null, true);
                                // l_stop_info is still empty at this point, because every earlier
                                // step in the branch succeeded.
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
            // Writes a default ini file. It creates the file when it is missing, writes a header
            // chosen by which shared dictionary was passed, then writes a [Parameter] section with
            // one key=value line per dictionary entry. It returns true only when every step
            // succeeded; any failure sets p_stop and returns false.
            cls_startwerte.p_v_default();
            //
            FileInfo l_datei_info = null;
            string l_ini_text = null;
            bool l_erg = false;
            bool l_erfolg = false;
            bool l_datei_existiert = false;
            // Passed to cls_try.p_f_err as the id of the guarded block. The loop body runs once,
            // so the value is always 1 there.
            int l_try = 0;
            int l_err_ident = 0;
            //
            l_erg = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            // Returns false immediately if p_stop was set before the call or by the path check.
            if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }
            //
            while (true) {
                //
                try {
                    //
                    l_try += 1;
                    // The while loop runs exactly once. Every path ends in a break, the last one
                    // after success, so the loop only serves as a block that failed checks can
                    // leave.
                    l_datei_info = null;
                    // Constructing a FileInfo rejects malformed paths by throwing. The exception
                    // is routed to cls_try.p_f_err and leaves l_datei_info null, which the next
                    // check turns into a stop.
                    l_datei_info = new FileInfo(l_datei);
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_try}");
                    //
                }
                //
                l_err_ident += 1;
                if (l_datei_info == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_datei_existiert = false;
                // Unlike p_f_ini_check, this writer also accepts a file that already exists and
                // then goes straight to writing.
                l_datei_existiert = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                //
                if (!l_datei_existiert) {
                    //
                    l_erfolg = false;
                    l_erfolg = cls_datei.p_f_datei_anlegen(l_datei, Encoding.Default);
                    //
                    l_err_ident += 1;
                    if (!l_erfolg) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_datei_existiert = false;
                    l_datei_existiert = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                }
                //
                l_err_ident += 1;
                if (!l_datei_existiert) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erfolg = false;
                //
                if (l_dic_ini_parameter == cls_statics.p_eigenschaften.p_dic_ini_parameter) {
                    //
                    l_erfolg = cls_datei.p_f_datei_schreiben(l_datei, pc_txt.ini_header_v2, Encoding.Default); //
                    //
                }
                else if (l_dic_ini_parameter == cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter) {
                    //
                    l_erfolg = cls_datei.p_f_datei_schreiben(l_datei, pc_txt.ini_header, Encoding.Default); //
                    //
                }
                //
                l_err_ident += 1;
                // l_erfolg is true here only if one of the two header writes above ran and
                // succeeded. The choice is a reference comparison, not a content comparison.
                // p_dic_ini_parameter gets pc_txt.ini_header_v2 and
                // p_dic_ini_blatt_einstellungen_parameter gets pc_txt.ini_header. Any other
                // dictionary, even one with equal entries, writes no header and stops here.
                if (!l_erfolg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ini_text = string.Empty;
                // The section name is fixed, so every file from this method has all its keys in a
                // single [Parameter] section, which is the section the readers in this class
                // query.
                l_ini_text += "[Parameter]";
                //
                foreach (KeyValuePair<string, object> kv in l_dic_ini_parameter) {
                    // Entries are written in the dictionary's enumeration order. Each value is
                    // formatted by string interpolation, so a bool true becomes True and a null
                    // value gives an empty right-hand side. Example: {AdminMode: false, DebugMode:
                    // true} gives [Parameter], AdminMode=False and DebugMode=True on three lines
                    // joined by Environment.NewLine.
                    l_ini_text += Environment.NewLine;
                    l_ini_text += $"{kv.Key}={kv.Value}";
                }
                //
                l_erfolg = false;
                // The body is written with a second call after the header. How the two writes
                // combine in the file is decided inside cls_datei.p_f_datei_schreiben.
                l_erfolg = cls_datei.p_f_datei_schreiben(l_datei, l_ini_text, Encoding.Default);
                //
                l_err_ident += 1;
                if (!l_erfolg) {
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
            l_datei_info = null;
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
            // Opens l_datei with cls_ini_thrid_party and copies the [Parameter] values into
            // cls_statics.p_eigenschaften and cls_statics: message modes, printer, Firebird
            // connection, folders, invoice form size, output paths, fonts and the save-on-exit
            // flag. Each lookup gets the value currently held, or a cls_statics default, as its
            // fallback argument. On success the reader is returned so the caller can query further
            // keys. After an exception or failed check the method returns null with p_stop set.
            cls_startwerte.p_v_default();
            //
            cls_ini_thrid_party l_ini_leser = null;
            string l_wert = null;
            string l_schrift_name = null;
            double l_schrift_groesse = 0;
            int l_schrift_farbe_argb = 0;
            int l_int_wert = 0;
            bool l_erfolg = false;
            cls_ini_thrid_party l_ini = null;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            //
            l_ini = null;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_datei)) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            // Returns null at once if p_stop is already set or l_datei is empty.
            if (cls_statics.p_eigenschaften.p_stop) { return l_ini; }
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_ini_leser = null;
                // The reader is constructed outside the try block below, so an exception thrown
                // while opening the file is not caught in this method.
                l_ini_leser = new cls_ini_thrid_party(l_datei);
                //
                l_err_ident += 1;
                if (l_ini_leser == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_wert = string.Empty;
                //
                l_int_wert = 0;
                //
                try {
                    //
                    l_for_z01 += 1;
                    //
                    l_erfolg = false;
                    //
                    cls_statics.p_eigenschaften.p_ini_admin_mode = l_ini_leser.GetBoolean("Parameter", "AdminMode", cls_statics.p_eigenschaften.p_ini_admin_mode);
                    cls_statics.p_eigenschaften.p_ini_debug_mode = l_ini_leser.GetBoolean("Parameter", "DebugMode", cls_statics.p_eigenschaften.p_ini_debug_mode);
                    //
                    l_int_wert = 0;
                    l_int_wert = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen);
                    // The mode is read as a number. The current enum value cast to int is the
                    // fallback, and the int.MinValue and int.MaxValue arguments span the whole int
                    // range. pr_f_int_konvertieren_nach_try_stop_modus turns the result back into
                    // pc_enum.try_stop_modus, with none passed as its fallback. The companion
                    // helper pr_f_try_stop_modus_konvertieren_nach_int maps none, keine, alle and
                    // individuell to 0, 1, 2 and 3, and anything else to 0.
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(l_ini_leser.GetInteger("Parameter", "StopMeldungAnzeigen", (int)cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen, int.MinValue, int.MaxValue));
                    //
                    l_int_wert = 0;
                    l_int_wert = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben);
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(l_ini_leser.GetInteger("Parameter", "StopMeldungSchreiben", (int)cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben, int.MinValue, int.MaxValue));
                    //
                    l_int_wert = 0;
                    l_int_wert = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen);
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(l_ini_leser.GetInteger("Parameter", "TryMeldungAnzeigen", (int)cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen, int.MinValue, int.MaxValue));
                    //
                    l_int_wert = 0;
                    l_int_wert = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben);
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(l_ini_leser.GetInteger("Parameter", "TryMeldungSchreiben", (int)cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben, int.MinValue, int.MaxValue));
                    //
                    cls_statics.p_eigenschaften.p_ini_standard_drucker = l_ini_leser.GetValue("Parameter", "StandardDrucker", cls_statics.p_eigenschaften.p_ini_standard_drucker);
                    //
                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ = (FbServerType)Enum.Parse(typeof(FbServerType), l_ini_leser.GetValue("Parameter", "ServerTyp", Enum.GetName(typeof(FbServerType
                        ), cls_statics.p_fb_connection_server_type_default)));
                    // ServerTyp was parsed by name with Enum.Parse, which is case-sensitive; when
                    // the key is missing, the fallback is the name of
                    // cls_statics.p_fb_connection_server_type_default. An unknown name throws
                    // ArgumentException and ends the try block. Default clears the client library,
                    // Embedded sets cls_statics.p_fb_client_library_default, and any other
                    // FbServerType leaves p_fb_client_library as it was. Example:
                    // ServerTyp=Embedded selects the second branch.
                    if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ == FbServerType.Default) {
                        cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_client_library = string.Empty;
                    }
                    else if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ == FbServerType.Embedded) {
                        cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_client_library = cls_statics.p_fb_client_library_default;
                    }
                    //
                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source = l_ini_leser.GetValue("Parameter", "DataSource", cls_statics.p_fb_connection_data_source_default);
                    //
                    cls_statics.p_eigenschaften.p_ini_datenbank_ordner = l_ini_leser.GetValue("Parameter", "Datenbank", cls_statics.p_eigenschaften.p_ini_datenbank_ordner);
                    // Datenbank is read first and DatenbankOrdner second, with the first result as
                    // its fallback. DatenbankOrdner therefore wins when both keys are present, and
                    // Datenbank is used when only it exists.
                    cls_statics.p_eigenschaften.p_ini_datenbank_ordner = l_ini_leser.GetValue("Parameter", "DatenbankOrdner", cls_statics.p_eigenschaften.p_ini_datenbank_ordner);
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    if (cls_statics.p_eigenschaften.p_ini_datenbank_ordner.StartsWith("{")) {
                        // A value wrapped in braces, such as {kunden}, is handled as an alias. The
                        // raw text goes to p_fb_datenbank_alias,
                        // cls_texte.p_f_fb_datenbank_alias_korrektur derives p_fb_database from
                        // it, and the folder and the full file path are cleared. A value that
                        // starts with { but does not end with } matches neither branch and leaves
                        // all connection fields unchanged.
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
                        // This branch takes a plain folder path with no brace at either end. A
                        // value that ends in } without a leading { is skipped as well. The alias
                        // flag and name are cleared before the file name is derived.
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
                                    // With a Default server and a data source equal to the
                                    // configured default, the file name is derived from the folder
                                    // with an empty second argument. p_fb_database and
                                    // p_db_datei_komplett receive the same result.
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                    //
                                }
                                else if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source == Environment.MachineName) {
                                    //
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                    // The local machine name is handled like the default data
                                    // source, so a DataSource equal to Environment.MachineName
                                    // also gets the empty second argument.
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                    //
                                }
                                else {
                                    //
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source);
                                    // Any other host name is passed to
                                    // cls_texte.p_f_datenbank_dateiname as the second argument.
                                    // Example: DataSource=dbserver with a Default server type
                                    // reaches this branch, while a DataSource equal to this
                                    // computer's name does not.
                                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source);
                                    //
                                }
                                //
                            }
                            else if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ == FbServerType.Embedded) {
                                //
                                cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                // Embedded always uses the empty second argument, whatever
                                // DataSource says. For other server types neither field is set
                                // here, and both keep their previous values.
                                cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, "");
                                //
                            }
                            //
                        }
                    }
                    //
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner = l_ini_leser.GetValue("Parameter", "DatenbankBackupOrdner", cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner);
                    //
                    cls_statics.p_eigenschaften.p_ini_archiv_ordner = l_ini_leser.GetValue("Parameter", "ArchivOrdner", cls_statics.p_eigenschaften.p_ini_archiv_ordner);
                    // The archive folder and the backup folder are stored exactly as read; nothing
                    // here checks that they exist.
                    cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner = l_ini_leser.GetValue("Parameter", "ArchivBackupOrdner", cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner);
                    //
                    cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite = l_ini_leser.GetInteger("Parameter", "FormRechnungBreite", cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite, int.MinValue, int.MaxValue);
                    cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe = l_ini_leser.GetInteger("Parameter", "FormRechnungHoehe", cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe, int.MinValue, int.MaxValue);
                    // The current invoice form size is rebuilt from the two values just read, so
                    // it follows the file rather than a previously held size.
                    cls_statics.p_eigenschaften.p_frm_rechnung_aktuelle_groesse = new System.Drawing.Size(cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite, cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe);
                    cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad = l_ini_leser.GetValue("Parameter", "PDFAusgabePfad", cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
                    cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad = l_ini_leser.GetValue("Parameter", "CSVAusgabePfad", cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
                    // ERechnungSpeichernFormat is cast directly from int. A C# enum cast accepts
                    // any integer, so a number with no named member in
                    // pc_enum.xml_speichern_format is kept as an unnamed value.
                    cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format = (pc_enum.xml_speichern_format)l_ini_leser.GetInteger("Parameter", "ERechnungSpeichernFormat", (int)cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format, int.MinValue, int.MaxValue);
                    //
                    l_schrift_farbe_argb = 0;
                    // The colour is stored as a signed ARGB integer, with the current colour's
                    // ToArgb as the fallback. Example: -16777216 is 0xFF000000, which is opaque
                    // black, and Color.FromArgb rebuilds exactly that colour.
                    l_schrift_farbe_argb = l_ini_leser.GetInteger("Parameter", "Schriftfarbe", cls_statics.p_schrift_farbe.ToArgb(), int.MinValue, int.MaxValue);
                    cls_statics.p_schrift_farbe = System.Drawing.Color.FromArgb(l_schrift_farbe_argb);
                    //
                    l_schrift_name = string.Empty;
                    // The text font is rebuilt below from the family name read here, together with
                    // the size in cls_statics.p_schrift_text_groesse and the style in
                    // cls_statics.p_schrift_text_stil, measured in points with character set 0.
                    // The current font's name is the fallback.
                    l_schrift_name = l_ini_leser.GetValue("Parameter", "SchriftTextName", cls_statics.p_schrift_text.Name);
                    //
                    l_schrift_groesse = 0;
                    l_schrift_groesse = l_ini_leser.GetDouble("Parameter", "SchriftTextGroesse", cls_statics.p_schrift_text.Size, double.MinValue, double.MaxValue);
                    l_schrift_groesse = 0;
                    l_schrift_groesse = cls_statics.p_schrift_text_groesse;
                    //
                    l_int_wert = 0;
                    l_int_wert = l_ini_leser.GetInteger("Parameter", "SchriftTextStil", (int)cls_statics.p_schrift_text.Style, int.MinValue, int.MaxValue);
                    l_int_wert = 0;
                    l_int_wert = cls_statics.p_schrift_text_stil;
                    //
                    cls_statics.p_schrift_text = new System.Drawing.Font(l_schrift_name, (float)l_schrift_groesse, (System.Drawing.FontStyle)l_int_wert, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    //
                    l_schrift_name = string.Empty;
                    // The number font follows the same pattern as the text font: the name comes
                    // from the file, and the size and style come from
                    // cls_statics.p_schrift_zahlen_groesse and p_schrift_zahlen_stil.
                    l_schrift_name = l_ini_leser.GetValue("Parameter", "SchriftZahlenName", cls_statics.p_schrift_zahlen.Name);
                    //
                    l_schrift_groesse = 0;
                    l_schrift_groesse = l_ini_leser.GetDouble("Parameter", "SchriftZahlenGroesse", cls_statics.p_schrift_zahlen.Size, double.MinValue, double.MaxValue);
                    l_schrift_groesse = 0;
                    l_schrift_groesse = cls_statics.p_schrift_zahlen_groesse;
                    //
                    l_int_wert = 0;
                    l_int_wert = l_ini_leser.GetInteger("Parameter", "SchriftZahlenStil", (int)cls_statics.p_schrift_zahlen.Style, int.MinValue, int.MaxValue);
                    l_int_wert = 0;
                    l_int_wert = cls_statics.p_schrift_zahlen_stil;
                    //
                    cls_statics.p_schrift_zahlen = new System.Drawing.Font(l_schrift_name, (float)l_schrift_groesse, (System.Drawing.FontStyle)l_int_wert, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    //
                    cls_statics.p_eigenschaften.p_ini_programm_ende_ini_speichern = l_ini_leser.GetBoolean("Parameter", "ProgrammEndeIniSpeichern", cls_statics.p_eigenschaften.p_ini_programm_ende_ini_speichern);
                    //
                    l_erfolg = true;
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                // l_erfolg is set true only as the last statement of the try block. Any exception
                // therefore also arrives here and produces a second report, with error id 3, after
                // the cls_try report.
                if (!l_erfolg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ini = l_ini_leser;
                //
            }
            //
            l_ini_leser = null;
            //
            return l_ini;
            //
        }
        //
        internal static string p_f_ini_dateien_speichern(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            // Rebuilds both ini files from their default dictionaries. First for the program ini
            // (p_ini_datei) and then for the sheet-settings ini (p_ini_blatt_einstellungen_datei),
            // it copies the file to a dated backup, deletes it, recreates it through p_f_ini_check
            // and finally deletes the backup. l_text_fehler carries German error lines from step
            // to step. It is returned, and l_ausfuehrung_uebergabe is set true, only when all
            // eight steps pass; otherwise the result is an empty string with p_stop set.
            cls_startwerte.p_v_default();
            //
            string l_ini_backup = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            // The out parameter is assigned before the early return that follows, as C# requires
            // on every path. If p_stop is already set, nothing is touched: the flag stays false
            // and an empty string comes back.
            l_ausfuehrung_uebergabe = false;
            //
            if (cls_statics.p_eigenschaften.p_stop) { return l_stop_info; }
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_ini_backup = string.Empty;
                // The backup name drops the last four characters and inserts an underscore and the
                // cls_texte.p_f_datum_string text before .ini. Example: C:\data\app.ini becomes
                // C:\data\app_ followed by the date text and .ini. The path must be at least four
                // characters long, or Substring throws, and the last four characters are removed
                // whether or not they are .ini.
                l_ini_backup = cls_statics.p_eigenschaften.p_ini_datei.Substring(0, cls_statics.p_eigenschaften.p_ini_datei.Length - ".ini".Length);
                l_ini_backup += "_" + cls_texte.p_f_datum_string() + ".ini";
                //
                l_erg = false;
                // The backup comes first. The copy must exist before the delete below, so that a
                // failed recreate still leaves the previous settings on disk.
                l_text_fehler = pr_f_ini_backup(l_text_fehler, l_ini_backup, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                // Deleting must come before recreating, because p_f_ini_check only writes defaults
                // into a file that does not exist; an existing file would be left as it is.
                l_text_fehler = pr_f_ini_loeschen(l_text_fehler, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                // Builds a new p_dic_ini_parameter and writes it out through p_f_ini_check.
                l_text_fehler = pr_f_ini_neu_anlegen(l_text_fehler, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = false;
                // The backup is removed only after the new file is in place. If any earlier step
                // failed, the loop has already broken and the dated copy stays on disk.
                l_text_fehler = pr_f_ini_backup_loeschen(l_text_fehler, l_ini_backup, out l_erg);
                //
                l_err_ident += 1;
                if (!l_erg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ini_backup = string.Empty;
                // Same naming rule for the sheet-settings file, computed from
                // p_ini_blatt_einstellungen_datei and reusing the same variable.
                l_ini_backup = cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei.Substring(0, cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei.Length - ".ini".Length);
                l_ini_backup += "_" + cls_texte.p_f_datum_string() + ".ini";
                //
                l_erg = false;
                // The sheet-settings steps start only after the program ini was fully rebuilt and
                // its backup removed. A failure in those earlier steps leaves the sheet-settings
                // file untouched.
                l_text_fehler = pr_f_ini_blatt_einstellungen_backup(l_text_fehler, l_ini_backup, out l_erg);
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
                // This is step eight. Error ids run from 1 for the first backup to 8 for this one,
                // so the id passed to cls_stop.p_f_err identifies the failing step.
                l_text_fehler = pr_f_ini_blatt_einstellungen_backup_loeschen(l_text_fehler, l_ini_backup, out l_erg);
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
            // Returns false when p_stop is already set and true otherwise; no ini value is read or
            // compared.
            cls_startwerte.p_v_default();
            //
            bool l_erg = false;
            int l_err_ident = 0;
            //
            l_erg = false;
            //
            if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }
            //
            for (byte ib = 1; ib <= 1; ib++) {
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
            // Copies p_ini_datei to l_ini_backup through cls_dateisystem.p_f_datei_kopieren,
            // passing true as the third argument. On success it sets the out flag and returns
            // l_text_fehler unchanged. On failure it appends a German error line to its local
            // copy, sets p_stop and returns an empty string.
            cls_startwerte.p_v_default();
            //
            string l_meldung = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_meldung = string.Empty;
                l_meldung += "Beim Kopieren dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_meldung += cls_statics.p_eigenschaften.p_ini_datei;
                //
                l_erg = false;
                // A copy rather than a move: the original stays in place and is deleted separately
                // by pr_f_ini_loeschen.
                l_erg = cls_dateisystem.p_f_datei_kopieren(cls_statics.p_eigenschaften.p_ini_datei, l_ini_backup, true, string.Empty);
                //
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (!l_erg) {
                    // On a failed copy, cls_stop.p_f_err is called twice: first with false and id
                    // 1, then with true and id 2. Only the second result is left in p_stop when
                    // the break is decided.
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
                // Reached only when the copy succeeded, p_stop is clear and p_beenden is not set.
                // If p_beenden is set, the method returns an empty string with the out flag false
                // even though the copy worked.
                l_stop_info = l_text_fehler;
                //
            }
            //
            return l_stop_info;
            //
        }
        /// <summary>
        /// Deletes p_ini_datei through cls_dateisystem.p_f_datei_loeschen. The failure handling,
        /// the return value and the p_beenden handling match pr_f_ini_backup, with its own German
        /// error line.
        /// </summary>
        private static string pr_f_ini_loeschen(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string l_meldung = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_meldung = string.Empty;
                l_meldung += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_meldung += cls_statics.p_eigenschaften.p_ini_datei;
                //
                l_erg = false;
                // Must run after the backup copy and before pr_f_ini_neu_anlegen, which only
                // writes defaults when the file is absent.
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
        /// <summary>
        /// Replaces the shared p_dic_ini_parameter with a dictionary newly built by cls_listen,
        /// then lets p_f_ini_check create and fill p_ini_datei from it without showing messages.
        /// Success is judged by the text p_f_ini_check returns: any non-empty text is appended to
        /// l_text_fehler after a German headline, and the method stops.
        /// </summary>
        private static string pr_f_ini_neu_anlegen(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string l_ini_check_info = null;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                // The new dictionary must be the object stored in p_dic_ini_parameter.
                // p_f_default_ini_schreiben_v3 picks the header by comparing references with that
                // shared field, so passing a copy would stop the write.
                cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_erstellen_ini_parameter_v2();
                //
                l_err_ident += 1;
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ini_check_info = string.Empty;
                // Passing false suppresses the archiving hint inside p_f_ini_check. A failure
                // there that sets p_stop without returning text, such as the existence check after
                // writing, still breaks the loop through the p_stop check below.
                l_ini_check_info = p_f_ini_check(cls_statics.p_eigenschaften.p_ini_datei, cls_statics.p_eigenschaften.p_dic_ini_parameter, false);
                //
                if (!string.IsNullOrEmpty(l_ini_check_info)) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Neue Programm ini Datei anlegen" + "\r\n"; }
                if (!string.IsNullOrEmpty(l_ini_check_info)) { l_text_fehler = l_text_fehler + l_ini_check_info; }
                //
                l_err_ident += 1;
                if (!string.IsNullOrEmpty(l_ini_check_info)) {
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
        /// <summary>
        /// Deletes the dated copy made by pr_f_ini_backup once the new program ini exists. The
        /// reporting pattern is the same as in the other step helpers.
        /// </summary>
        private static string pr_f_ini_backup_loeschen(string l_text_fehler, string l_ini_backup, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string l_meldung = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_meldung = string.Empty;
                l_meldung += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_meldung += l_ini_backup;
                //
                l_erg = false;
                // l_ini_backup must be the same path that was passed to pr_f_ini_backup;
                // p_f_ini_dateien_speichern passes one variable to both calls.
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
            // Copies p_ini_blatt_einstellungen_datei to its dated backup. It mirrors
            // pr_f_ini_backup for the sheet-settings file, with the same return and stop
            // behaviour.
            cls_startwerte.p_v_default();
            //
            string l_meldung = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_meldung = string.Empty;
                l_meldung += "Beim Kopieren dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_meldung += cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei;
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
        /// <summary>
        /// Deletes the sheet-settings ini so that the next step writes defaults. The failure and
        /// p_beenden handling are shared with pr_f_ini_loeschen.
        /// </summary>
        private static string pr_f_ini_blatt_einstellungen_loeschen(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string l_meldung = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_meldung = string.Empty;
                l_meldung += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_meldung += cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei;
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
        /// <summary>
        /// Builds a new p_dic_ini_blatt_einstellungen_parameter and recreates the sheet-settings
        /// ini through p_f_ini_check; it is the counterpart of pr_f_ini_neu_anlegen.
        /// </summary>
        private static string pr_f_ini_blatt_einstellungen_neu_anlegen(string l_text_fehler, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string l_ini_check_info = null;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                // Stored in the shared field before writing, because p_f_default_ini_schreiben_v3
                // selects pc_txt.ini_header only for this exact dictionary object.
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_erstellen_ini_blatt_einstellungen_parameter_v2();
                //
                l_err_ident += 1;
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ini_check_info = string.Empty;
                l_ini_check_info = p_f_ini_check(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter, false);
                //
                if (!string.IsNullOrEmpty(l_ini_check_info)) { l_text_fehler = l_text_fehler + "Beim Initialisieren des Programms ist ein Fehler aufgetreten: " + "\r\n" + "- Neue Blatteinstellungen ini Datei anlegen" + "\r\n"; }
                if (!string.IsNullOrEmpty(l_ini_check_info)) { l_text_fehler = l_text_fehler + l_ini_check_info; }
                //
                l_err_ident += 1;
                if (!string.IsNullOrEmpty(l_ini_check_info)) {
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
        /// <summary>
        /// Removes the sheet-settings backup after the recreated file is in place. This is the last
        /// of the eight steps in p_f_ini_dateien_speichern.
        /// </summary>
        private static string pr_f_ini_blatt_einstellungen_backup_loeschen(string l_text_fehler, string l_ini_backup, out bool l_ausfuehrung_uebergabe) {
            cls_startwerte.p_v_default();
            //
            string l_meldung = null;
            bool l_erg = false;
            string l_stop_info = null;
            int l_err_ident = 0;
            //
            l_stop_info = string.Empty;
            l_ausfuehrung_uebergabe = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_meldung = string.Empty;
                l_meldung += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_meldung += l_ini_backup;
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
            // Writes a default ini from the DataTable p_dt_ini_parameter rather than from a
            // dictionary. It creates the file if missing, writes pc_txt.ini_header, then writes a
            // [Parameter] section with one line per row, built from the name and wert columns. The
            // table is created through cls_listen on first use and kept in the shared settings.
            // Returns true only after both writes succeed.
            cls_startwerte.p_v_default();
            //
            DataRow l_dr = null;
            FileInfo l_datei_info = null;
            string l_ini_text = null;
            bool l_erg = false;
            bool l_erfolg = false;
            bool l_datei_existiert = false;
            int l_index = 0;
            int l_count = 0;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            // 
            l_erg = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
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
                    l_datei_info = null;
                    l_datei_info = new FileInfo(l_datei);
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                if (l_datei_info == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_datei_existiert = false;
                l_datei_existiert = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                //
                if (!l_datei_existiert) {
                    //
                    l_erfolg = false;
                    l_erfolg = cls_datei.p_f_datei_anlegen(l_datei, Encoding.Default);
                    //
                    l_err_ident += 1;
                    if (!l_erfolg) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_datei_existiert = false;
                    l_datei_existiert = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                }
                //
                l_err_ident += 1;
                if (!l_datei_existiert) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erfolg = false;
                // The header is always pc_txt.ini_header in this writer, whatever the table
                // contains.
                l_erfolg = cls_datei.p_f_datei_schreiben(l_datei, pc_txt.ini_header, Encoding.Default);
                //
                l_err_ident += 1;
                if (!l_erfolg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (cls_statics.p_eigenschaften.p_dt_ini_parameter == null) {
                    //
                    cls_statics.p_eigenschaften.p_dt_ini_parameter = null;
                    // Built only when missing. An existing table is reused as it is, so rows
                    // changed elsewhere end up in the file.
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
                l_ini_text = string.Empty;
                l_ini_text += "[Parameter]";
                //
                l_count = 0;
                // The count is taken once before the loop, and rows are read by index in table
                // order.
                l_count = cls_statics.p_eigenschaften.p_dt_ini_parameter.Rows.Count;
                //
                for (l_index = 0; l_index < l_count; l_index++) {
                    //
                    l_dr = null;
                    l_dr = cls_statics.p_eigenschaften.p_dt_ini_parameter.Rows[l_index];
                    //
                    l_ini_text += Environment.NewLine;
                    // Each row gives a name=wert line through the row indexer. A DBNull value
                    // formats as an empty string, giving a line such as Key= with nothing after
                    // the sign.
                    l_ini_text += $"{l_dr["name"]}={l_dr["wert"]}";
                    //
                }
                //
                l_erfolg = false;
                l_erfolg = cls_datei.p_f_datei_schreiben(l_datei, l_ini_text, Encoding.Default);
                //
                l_err_ident += 1;
                if (!l_erfolg) {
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
            l_dr = null;
            l_datei_info = null;
            //
            return l_erg;
            //
        }
        //
        internal static bool p_f_default_ini_schreiben_v2(string l_datei) {
            // Writes a default ini whose [Parameter] section lists exactly six keys with the
            // values currently held in the shared settings: AdminMode, DebugMode and the four
            // message modes. The keys do not come from a table or dictionary. The table
            // p_dt_ini_parameter is still created if missing, and the header is always
            // pc_txt.ini_header. p_f_ini_auswerten_v2 and p_f_ini_auswerten_v3 call it after
            // moving a file aside.
            cls_startwerte.p_v_default();
            //
            FileInfo l_datei_info = null;
            string l_ini_text = null;
            bool l_erg = false;
            bool l_erfolg = false;
            bool l_datei_existiert = false;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            //
            l_erg = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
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
                    l_datei_info = null;
                    l_datei_info = new FileInfo(l_datei);
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                if (l_datei_info == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_datei_existiert = false;
                l_datei_existiert = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                //
                if (!l_datei_existiert) {
                    //
                    l_erfolg = false;
                    l_erfolg = cls_datei.p_f_datei_anlegen(l_datei, Encoding.Default);
                    //
                    l_err_ident += 1;
                    if (!l_erfolg) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_datei_existiert = false;
                    l_datei_existiert = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                }
                //
                l_err_ident += 1;
                if (!l_datei_existiert) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erfolg = false;
                l_erfolg = cls_datei.p_f_datei_schreiben(l_datei, pc_txt.ini_header, Encoding.Default);
                //
                l_err_ident += 1;
                if (!l_erfolg) {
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
                l_ini_text = string.Empty;
                // The body starts with a line break before [Parameter], unlike
                // p_f_default_ini_schreiben_v3, whose body starts directly with the section name.
                l_ini_text += Environment.NewLine;
                l_ini_text += $"[Parameter]";
                //
                try {
                    //
                    l_for_z01 += 1;
                    //
                    l_erfolg = false;
                    l_ini_text += Environment.NewLine;
                    // Convert.ToString on a bool gives True or False, which GetBoolean-style and
                    // Boolean.TryParse readers accept.
                    l_ini_text += "AdminMode" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_admin_mode)}";
                    l_ini_text += Environment.NewLine;
                    l_ini_text += "DebugMode" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_debug_mode)}";
                    l_ini_text += Environment.NewLine;
                    // Convert.ToString on an enum value gives its member name, for example alle
                    // rather than a number.
                    l_ini_text += "StopMeldungAnzeigen" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen)}";
                    l_ini_text += Environment.NewLine;
                    l_ini_text += "StopMeldungSchreiben" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben)}";
                    l_ini_text += Environment.NewLine;
                    l_ini_text += "TryMeldungAnzeigen" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen)}";
                    l_ini_text += Environment.NewLine;
                    l_ini_text += "TryMeldungSchreiben" + "=" + $"{Convert.ToString(cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben)}";
                    // Set only after all six lines were appended. The surrounding try turns an
                    // exception during formatting into a cls_try report with id 2, followed by a
                    // cls_stop report.
                    l_erfolg = true;
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                if (!l_erfolg) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erfolg = false;
                l_erfolg = cls_datei.p_f_datei_schreiben(l_datei, l_ini_text, Encoding.Default);
                //
                l_err_ident += 1;
                if (!l_erfolg) {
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
            l_datei_info = null;
            //
            return l_erg;
            //
        }
        //
        //altes Programm
        //
        internal static bool p_f_ini_auswerten(List<string> l_text_liste) {
            // Parses ini text given as a list of lines, without the reader class. It skips blank
            // lines and lines starting with an apostrophe, finds the [Parameter] header
            // case-insensitively, then reads key=value lines until the first blank line. Boolean
            // values set AdminMode or DebugMode and integers set the four message modes. Unknown
            // keys and unusable values are collected into a message, shown in a stop box before
            // p_stop is set. Returns true only when nothing was reported.
            cls_startwerte.p_v_default();
            //
            string[] l_string_array = null;
            string l_text = null;
            string l_zeile_klein = null;
            string l_wert = null;
            string l_text_meldung = null;
            string l_zeile = null;
            int l_anzahl_zeilen = 0;
            int l_length = 0;
            int l_int0 = 0;
            int l_anzahl_teile = 0;
            int l_int_wert = 0;
            bool l_erg = false;
            bool l_bool_wert = false;
            bool l_ungueltig_gemeldet = false;
            // Set when a blank line closes the [Parameter] section, which also ends the outer
            // scan.
            bool l_for_exit = false;
            int l_for_count_lines = 0;
            int l_for_ini_read = 0;
            int l_err_ident = 0;
            //
            l_erg = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_err_ident += 1;
                if (l_text_liste == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
            }
            if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }
            //
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_anzahl_zeilen = 0;
                // An empty list is treated as an error with id 2, not as an empty configuration.
                l_anzahl_zeilen = l_text_liste.Count;
                //
                l_err_ident += 1;
                if (l_anzahl_zeilen == 0) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_length = 0;
                // The expected number of parts per line is the column count of p_dt_ini_parameter,
                // so that table must already exist. Index 1 is read later, so the count must be at
                // least two. With two columns, AdminMode=true splits into two parts and is
                // accepted, while a=b=c gives three parts and is skipped without a message.
                l_length = cls_statics.p_eigenschaften.p_dt_ini_parameter.Columns.Count;
                //
                l_text_meldung = string.Empty;
                l_ungueltig_gemeldet = false;
                l_for_count_lines = 0;
                l_for_count_lines = l_text_liste.Count;
                //
                for (int l_zeilen_index = 0; l_zeilen_index < l_for_count_lines; l_zeilen_index++) {
                    //
                    l_zeile = string.Empty;
                    l_zeile = l_text_liste[l_zeilen_index];
                    // Lines are trimmed first, so indented comments and headers are still
                    // recognised.
                    l_zeile = l_zeile.Trim();
                    //
                    if (string.IsNullOrEmpty(l_zeile)) { continue; }
                    //
                    l_text = string.Empty;
                    // Substring(0, 1) needs at least one character, which the empty-line check
                    // above guarantees after trimming. An apostrophe in that position marks a
                    // comment line.
                    l_text = l_zeile.Substring(0, 1);
                    if (l_text == "'") { continue; }
                    //
                    l_zeile_klein = string.Empty;
                    l_zeile_klein = l_zeile.ToLower();
                    if (l_zeile_klein != $"[Parameter]".ToLower()) { continue; }
                    //
                    l_zeilen_index += 1;
                    //
                    l_for_exit = false;
                    // The inner loop starts at the line after the header and writes its position
                    // back into l_zeilen_index. A blank line ends both loops through l_for_exit,
                    // and reaching the end of the list ends them as well, so only the first
                    // [Parameter] section is read.
                    l_int0 = l_for_count_lines;
                    for (l_for_ini_read = l_zeilen_index; l_for_ini_read < l_int0; l_for_ini_read++) {
                        //
                        l_zeilen_index = l_for_ini_read;
                        //
                        if (cls_statics.p_eigenschaften.p_stop) { break; }
                        //
                        l_zeile = string.Empty;
                        l_zeile = l_text_liste[l_for_ini_read];
                        l_zeile = l_zeile.Trim();
                        //
                        if (string.IsNullOrEmpty(l_zeile)) {
                            //
                            l_for_exit = true;
                            //
                            break;
                            //
                        }
                        //
                        l_text = string.Empty;
                        // Same first-character test inside the section. Empty lines have already
                        // ended the section above, so Substring has a character to take. Comment
                        // lines are skipped without ending the section.
                        l_text = l_zeile.Substring(0, 1);
                        if (l_text == "'") { continue; }
                        //
                        l_string_array = null;
                        // Regex.Split with the pattern = splits at every equals sign, the same as
                        // a plain string split, since = has no special meaning in a regular
                        // expression.
                        l_string_array = Regex.Split(l_zeile, "=");
                        //
                        l_anzahl_teile = 0;
                        l_anzahl_teile = l_string_array.Length;
                        //
                        if (l_anzahl_teile != l_length) { continue; }
                        //
                        l_text = string.Empty;
                        // The key is compared exactly. AdminMode matches, but adminmode does not,
                        // and neither does AdminMode followed by a space before =, because only
                        // the whole line was trimmed; such keys end up as unknown parameters.
                        l_text = l_string_array[0];
                        //
                        if (string.IsNullOrEmpty(l_string_array[1])) { continue; }
                        //
                        l_bool_wert = false;
                        l_erg = false;
                        // Values are tried as bool first, then as int, then as text.
                        // Boolean.TryParse accepts true or false in any letter case, so
                        // AdminMode=TRUE sets the flag. AdminMode=1 fails here and falls through
                        // to the integer branch, where AdminMode is not a known integer key and is
                        // reported.
                        l_erg = Boolean.TryParse(l_string_array[1], out l_bool_wert);
                        //
                        if (l_erg) {
                            //
                            if (l_text == "AdminMode") {
                                //
                                cls_statics.p_eigenschaften.p_ini_admin_mode = l_bool_wert;
                                //
                            }
                            else if (l_text == "DebugMode") {
                                //
                                cls_statics.p_eigenschaften.p_ini_debug_mode = l_bool_wert;
                                //
                            }
                            else {
                                //
                                l_text_meldung += "Unbekannter Parameter in der ini Datei.";
                                // An unknown key with a boolean value adds one line per
                                // occurrence. These lines are not combined, unlike the
                                // invalid-value message further down.
                                l_text_meldung += Environment.NewLine;
                                //
                            }
                            //
                            continue;
                            //
                        }
                        //
                        l_int_wert = 0;
                        l_erg = false;
                        // Int32.TryParse rejects decimals, so StopMeldungAnzeigen=2 is accepted
                        // while 2.0 falls through to the text branch and is reported as invalid.
                        l_erg = Int32.TryParse(l_string_array[1], out l_int_wert);
                        //
                        if (l_erg) {
                            //
                            if (l_text == "Dezimal") { continue; }
                            //
                            if (l_text == "StopMeldungAnzeigen") {
                                //
                                cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(l_int_wert);
                                //
                                continue;
                                //
                            }
                            else if (l_text == "StopMeldungSchreiben") {
                                //
                                cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(l_int_wert);
                                //
                                continue;
                                //
                            }
                            else if (l_text == "TryMeldungAnzeigen") {
                                //
                                cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(l_int_wert);
                                //
                                continue;
                                //
                            }
                            else if (l_text == "TryMeldungSchreiben") {
                                //
                                cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(l_int_wert);
                                //
                                continue;
                                //
                            }
                            else {
                                //
                                l_text_meldung += "Unbekannter Parameter in der ini Datei.";
                                // Integer keys other than the four message modes are reported
                                // here, except Dezimal, which is accepted and ignored before this
                                // chain.
                                l_text_meldung += Environment.NewLine;
                                //
                            }
                            //
                            continue;
                            //
                        }
                        //
                        l_wert = string.Empty;
                        // Anything that is neither bool nor int arrives here. The key Text is
                        // accepted with any value and ignored; every other key counts as invalid.
                        l_wert = Convert.ToString(l_string_array[1]);
                        //
                        if (l_text == "Text") { continue; }
                        //
                        if (!l_ungueltig_gemeldet) {
                            // Reported once per call, guarded by l_ungueltig_gemeldet, however
                            // many lines carry invalid values.
                            l_text_meldung += "Die ini Datei enthält ungültige Werte.";
                            l_text_meldung += Environment.NewLine;
                            l_ungueltig_gemeldet = true;
                        }
                    }
                    l_for_ini_read = 0;
                    // A stop raised while reading ends the scan. A blank line ends it too, since
                    // it closes the only section that is read.
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    if (l_for_exit) { break; }
                }
                l_anzahl_zeilen = 0;
                //
                if (!string.IsNullOrEmpty(l_text_meldung) || cls_statics.p_eigenschaften.p_stop) {
                    // Shown when anything was reported or p_stop is set. The text always gets a
                    // line break before the closing sentence, whether or not the collected
                    // messages already ended with one.
                    l_text = string.Empty;
                    l_text += "Beim Einlesen der ini Datei ist ein Fehler aufgetreten.";
                    l_text += Environment.NewLine;
                    l_text += l_text_meldung;
                    if (!l_text_meldung.EndsWith(Environment.NewLine)) { l_text += Environment.NewLine; }
                    l_text += "Das Programm wird beendet.";
                    cls_msgbox.p_f_frm_msgbox_stop_ok(l_text, true, null, true);
                }
                //
                l_err_ident += 1;
                // Any collected message, even a single unknown key, makes this call fail: p_stop
                // is set and the method returns false.
                if (!string.IsNullOrEmpty(l_text_meldung) || cls_statics.p_eigenschaften.p_stop) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_erg = true;
                //
            }
            //
            l_string_array = null;
            //
            return l_erg;
            //
        }
        //
        internal static bool p_f_ini_auswerten_v2(string l_datei) {
            // Reads l_datei with cls_ini_thrid_party and copies AdminMode, DebugMode and the four
            // message modes into the shared settings, iterating over the names in
            // p_liste_ini_parameter. A file containing the key im_ziel_ueberschreiben is first
            // renamed to a dated backup and replaced by defaults from
            // p_f_default_ini_schreiben_v2, with a warning. Names that are missing or have
            // unusable values are collected and shown in one warning; they do not stop the method.
            // Returns true unless a stop occurred.
            cls_startwerte.p_v_default();
            //
            cls_ini_thrid_party l_ini_leser = null;
            FileInfo l_datei_info = null;
            string l_wert = null;
            string l_text = null;
            string l_ini_backup_name = null;
            string l_ini_backup = null;
            string l_text_meldung = null;
            int l_anzahl = 0;
            int l_int_wert = 0;
            int l_try = 0;
            bool l_erg = false;
            bool l_erfolg = false;
            bool l_ausgefuehrt = false;
            bool l_bool_wert = false;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            //
            l_erg = false;
            //
            for (byte ib = 1; ib <= 1; ib++) {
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
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_ini_leser = null;
                // This constructor overload takes an extra empty string; p_f_ini_auswerten_v3 and
                // p_f_ini_auswerten_v4 use the single-argument constructor.
                l_ini_leser = new cls_ini_thrid_party(l_datei, string.Empty);
                //
                l_err_ident += 1;
                if (l_ini_leser == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_wert = string.Empty;
                // The empty fallback makes an absent key and a key with an empty value look the
                // same, and both skip the replacement below.
                l_wert = l_ini_leser.GetValue("Parameter", "im_ziel_ueberschreiben", string.Empty);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //
                l_err_ident += 1;
                if (string.IsNullOrEmpty(l_wert)) {
                    // When the value is empty, cls_stop.p_f_err is called with all three flags
                    // false and its result is stored in p_stop. The later p_stop checks then act
                    // on that result.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { }
                //
                if (!string.IsNullOrEmpty(l_wert)) {
                    l_datei_info = null;
                    l_datei_info = new FileInfo(l_datei);
                    //
                    l_text = string.Empty;
                    // The backup name is derived from the process name, not from l_datei. Example:
                    // process app and C:\data\app.ini give C:\data\app_ followed by the date text
                    // and .ini. String.Replace changes every occurrence of app.ini in the full
                    // path, and a path that does not contain the process name plus .ini is left
                    // unchanged.
                    l_text = Process.GetCurrentProcess().ProcessName + ".ini";
                    //
                    l_ini_backup_name = string.Empty;
                    l_ini_backup_name = Process.GetCurrentProcess().ProcessName + "_" + cls_texte.p_f_datum_string() + ".ini";
                    //
                    l_ini_backup = string.Empty;
                    l_ini_backup = l_datei_info.FullName.Replace(l_text, l_ini_backup_name);
                    //
                    try {
                        //
                        l_try += 1;
                        //
                        l_ausgefuehrt = false;
                        // File.Move renames rather than copies, so afterwards only the backup
                        // holds the previous values. It throws if a file with the target name
                        // already exists, which the catch turns into a stop.
                        File.Move(l_datei, l_ini_backup);
                        l_ausgefuehrt = true;
                        //
                    }
                    catch (Exception ex) {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_try}");
                        //
                    }
                    //
                    l_err_ident += 1;
                    if (!l_ausgefuehrt) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_erfolg = false;
                    // The defaults are written to p_ini_datei, not to l_datei, while the reader
                    // below reopens l_datei. The two paths are therefore expected to be the same.
                    l_erfolg = p_f_default_ini_schreiben_v2(cls_statics.p_eigenschaften.p_ini_datei);
                    //
                    l_err_ident += 1;
                    if (!l_erfolg) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_ausgefuehrt = false;
                    // Confirms the new file exists. Here the third argument is true, while the
                    // other existence checks in this class pass false.
                    l_ausgefuehrt = cls_dateisystem.p_f_datei_ordner_existiert(cls_statics.p_eigenschaften.p_ini_datei, pc_enum.dateisystem_modus.datei, true);
                    //
                    l_err_ident += 1;
                    if (!l_ausgefuehrt) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_text = string.Empty;
                    l_text = pc_txt.alte_ini_gefunden;
                    // The user is warned with pc_txt.alte_ini_gefunden only after the replacement
                    // file exists.
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_text, true, null, true);
                    //
                    l_ini_leser = null;
                    // Reopened so that the values below come from the newly written default file
                    // rather than the moved one.
                    l_ini_leser = new cls_ini_thrid_party(l_datei, string.Empty);
                    //
                    l_err_ident += 1;
                    if (l_ini_leser == null) {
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
                    l_try += 1;
                    //
                    l_ausgefuehrt = false;
                    //
                    l_anzahl = 0;
                    // The names to look for come from p_liste_ini_parameter, not from the file, so
                    // keys in the file that are not in the list are ignored.
                    l_anzahl = cls_statics.p_eigenschaften.p_liste_ini_parameter.Count;
                    //
                    for (l_for_z01 = 0; l_for_z01 < l_anzahl; l_for_z01++) {
                        //
                        l_text = string.Empty;
                        l_text = cls_statics.p_eigenschaften.p_liste_ini_parameter[l_for_z01];
                        //
                        l_wert = string.Empty;
                        // ini_default is a sentinel fallback: getting it back means the key is
                        // missing, and the name is added to the report. A key whose value is
                        // literally ini_default cannot be told apart from a missing one.
                        l_wert = l_ini_leser.GetValue("Parameter", l_text, "ini_default");
                        //
                        if (l_wert == "ini_default") {
                            //
                            l_text_meldung = l_text_meldung + l_text + Environment.NewLine;
                            //
                            continue;
                            //
                        }
                        //
                        l_bool_wert = false;
                        l_erfolg = false;
                        // A name whose value parses as bool but is neither AdminMode nor DebugMode
                        // falls through to the integer check and then into the report.
                        l_erfolg = Boolean.TryParse(l_wert, out l_bool_wert);
                        //
                        if (l_erfolg) {
                            //
                            if (l_text == "AdminMode") {
                                cls_statics.p_eigenschaften.p_ini_admin_mode = l_bool_wert;
                                continue;
                            }
                            if (l_text == "DebugMode") {
                                cls_statics.p_eigenschaften.p_ini_debug_mode = l_bool_wert;
                                continue;
                            }
                            //
                        }
                        //
                        l_int_wert = 0;
                        l_erfolg = false;
                        // Example: StopMeldungAnzeigen=2 is passed on to
                        // pr_f_int_konvertieren_nach_try_stop_modus, while
                        // StopMeldungAnzeigen=alle fails Int32.TryParse and the name is reported.
                        l_erfolg = Int32.TryParse(l_wert, out l_int_wert);
                        //
                        if (l_erfolg) {
                            //
                            if (l_text == "StopMeldungAnzeigen") {
                                cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(l_int_wert);
                                continue;
                            }
                            if (l_text == "StopMeldungSchreiben") {
                                cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(l_int_wert);
                                continue;
                            }
                            if (l_text == "TryMeldungAnzeigen") {
                                cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(l_int_wert);
                                continue;
                            }
                            if (l_text == "TryMeldungSchreiben") {
                                cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(l_int_wert);
                                continue;
                            }
                            //
                        }
                        //
                        l_text_meldung = l_text_meldung + l_text + Environment.NewLine;
                        //
                    }
                    //
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_ausgefuehrt = true;
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_try}");
                    //
                }
                //
                l_err_ident += 1;
                // l_ausgefuehrt is true only if the loop finished without an exception and without
                // p_stop. Otherwise the method returns false.
                if (!l_ausgefuehrt) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                if (!string.IsNullOrEmpty(l_text_meldung)) {
                    l_text_meldung = "ini Parameter nicht gefunden: " + Environment.NewLine + l_text_meldung;
                    // Missing or unusable names produce only this warning; the method still
                    // returns true.
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_text_meldung, true, null, true);
                }
                //
                l_erg = true;
                //
            }
            //
            l_ini_leser = null;
            l_datei_info = null;
            //
            return l_erg;
            //
        }
        //
        internal static cls_ini_thrid_party p_f_ini_auswerten_v3(string l_datei) {
            // Opens l_datei with cls_ini_thrid_party. When the key im_ziel_ueberschreiben is
            // present, it moves the file aside and replaces it with defaults. It then reads
            // AdminMode, DebugMode and the four message modes. Returns the reader on success, and
            // null with p_stop set after any failure.
            cls_startwerte.p_v_default();
            //
            cls_ini_thrid_party l_ini_leser = null;
            FileInfo l_datei_info = null;
            string l_wert = null;
            string l_text = null;
            string l_ini_backup_name = null;
            string l_ini_backup = null;
            int l_int_wert = 0;
            bool l_erfolg = false;
            bool l_ausgefuehrt = false;
            cls_ini_thrid_party l_ini = null;
            int l_for_z01 = 0;
            int l_err_ident = 0;
            //
            l_ini = null;
            //
            for (byte ib = 1; ib <= 1; ib++) {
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
            for (byte ib = 1; ib <= 1; ib++) {
                //
                l_ini_leser = null;
                l_ini_leser = new cls_ini_thrid_party(l_datei);
                //
                l_err_ident += 1;
                if (l_ini_leser == null) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_wert = string.Empty;
                // The key name itself is the fallback. Any other value, including an empty one,
                // means the key is present and starts the replacement; an absent key returns the
                // fallback and skips it.
                l_wert = l_ini_leser.GetValue("Parameter", "im_ziel_ueberschreiben", "im_ziel_ueberschreiben");
                //
                if (l_wert != "im_ziel_ueberschreiben") {
                    //
                    l_datei_info = null;
                    l_datei_info = new FileInfo(l_datei);
                    //
                    l_text = string.Empty;
                    l_text = Process.GetCurrentProcess().ProcessName + ".ini";
                    //
                    l_ini_backup_name = string.Empty;
                    l_ini_backup_name = Process.GetCurrentProcess().ProcessName + "_" + cls_texte.p_f_datum_string() + ".ini";
                    //
                    l_ini_backup = string.Empty;
                    // Same naming as in p_f_ini_auswerten_v2: the process name plus .ini in the
                    // full path is replaced by the process name, an underscore, the date text and
                    // .ini.
                    l_ini_backup = l_datei_info.FullName.Replace(l_text, l_ini_backup_name);
                    //
                    try {
                        //
                        l_for_z01 += 1;
                        //
                        l_ausgefuehrt = false;
                        // Renames the file. Any exception, such as a target that already exists,
                        // is reported through cls_try and stops the method.
                        File.Move(l_datei, l_ini_backup);
                        l_ausgefuehrt = true;
                        //
                    }
                    catch (Exception ex) {
                        //
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                        //
                    }
                    //
                    l_err_ident += 1;
                    if (!l_ausgefuehrt) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_erfolg = false;
                    // Writes the six keys with their current values to p_ini_datei, which must be
                    // the same path as l_datei for the reopen below to see them.
                    l_erfolg = p_f_default_ini_schreiben_v2(cls_statics.p_eigenschaften.p_ini_datei);
                    //
                    l_err_ident += 1;
                    if (!l_erfolg) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_ausgefuehrt = false;
                    l_ausgefuehrt = cls_dateisystem.p_f_datei_ordner_existiert(cls_statics.p_eigenschaften.p_ini_datei, pc_enum.dateisystem_modus.datei, false);
                    //
                    l_err_ident += 1;
                    if (!l_ausgefuehrt) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                    l_text = string.Empty;
                    l_text = pc_txt.alte_ini_gefunden;
                    // Uses the message box helper p_f_std_msgbox_warnung_ok, whereas
                    // p_f_ini_auswerten_v2 uses p_f_frm_msgbox_warnung_ok for the same text.
                    cls_msgbox.p_f_std_msgbox_warnung_ok(l_text, true, null);
                    //
                    l_ini_leser = null;
                    // Reopened on the new file so the reads below see its values.
                    l_ini_leser = new cls_ini_thrid_party(l_datei);
                    //
                    l_err_ident += 1;
                    if (l_ini_leser == null) {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    //
                }
                //
                l_wert = string.Empty;
                //
                l_int_wert = 0;
                //
                try {
                    //
                    l_for_z01 += 1;
                    //
                    l_ausgefuehrt = false;
                    //
                    cls_statics.p_eigenschaften.p_ini_admin_mode = l_ini_leser.GetBoolean("Parameter", "AdminMode", cls_statics.p_eigenschaften.p_ini_admin_mode);
                    cls_statics.p_eigenschaften.p_ini_debug_mode = l_ini_leser.GetBoolean("Parameter", "DebugMode", cls_statics.p_eigenschaften.p_ini_debug_mode);
                    //
                    l_int_wert = 0;
                    l_int_wert = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen);
                    // The current mode is first converted to its number with
                    // pr_f_try_stop_modus_konvertieren_nach_int (none 0, keine 1, alle 2,
                    // individuell 3, anything else 0), and that number is the fallback. The number
                    // read is converted back with none as the fallback.
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(l_ini_leser.GetInteger("Parameter", "StopMeldungAnzeigen", l_int_wert, int.MinValue, int.MaxValue));
                    //
                    l_int_wert = 0;
                    l_int_wert = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben);
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(l_ini_leser.GetInteger("Parameter", "StopMeldungSchreiben", l_int_wert, int.MinValue, int.MaxValue));
                    //
                    l_int_wert = 0;
                    l_int_wert = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen);
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pr_f_int_konvertieren_nach_try_stop_modus(l_ini_leser.GetInteger("Parameter", "TryMeldungAnzeigen", l_int_wert, int.MinValue, int.MaxValue));
                    //
                    l_int_wert = 0;
                    l_int_wert = pr_f_try_stop_modus_konvertieren_nach_int(cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben);
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pr_f_int_konvertieren_nach_try_stop_modus(l_ini_leser.GetInteger("Parameter", "TryMeldungSchreiben", l_int_wert, int.MinValue, int.MaxValue));
                    //
                    l_ausgefuehrt = true;
                    //
                }
                catch (Exception ex) {
                    //
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_for_z01}");
                    //
                }
                //
                l_err_ident += 1;
                // l_ausgefuehrt is true only after all six reads. Any exception leaves it false,
                // and the method returns null.
                if (!l_ausgefuehrt) {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_err_ident}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //
                l_ini = l_ini_leser;
                //
            }
            //
            l_ini_leser = null;
            l_datei_info = null;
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
            // Turns an integer read from an ini file into pc_enum.try_stop_modus through
            // cls_enum_code.p_f_int_in_enum, passing none as the fallback. If that call throws,
            // the exception goes to cls_try.p_f_err with id 1, p_stop takes its result and none is
            // returned.
            cls_startwerte.p_v_default();
            //
            var l_try_stop_modus = pc_enum.try_stop_modus.none; //
            int l_err_ident = 0;
            //
            try {
                //
                l_err_ident += 1;
                //
                int l_int = 0;
                l_try_stop_modus = (pc_enum.try_stop_modus)l_int;
                //
                l_try_stop_modus = (pc_enum.try_stop_modus)l_int;
                //
                l_try_stop_modus = cls_enum_code.p_f_int_in_enum<pc_enum.try_stop_modus>(l_int_wert, pc_enum.try_stop_modus.none);
                //
            }
            catch (Exception ex) {
                //
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_err_ident}");
                //
            }
            //
            return l_try_stop_modus;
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

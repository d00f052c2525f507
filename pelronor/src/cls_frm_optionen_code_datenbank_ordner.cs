/*
 * Handlers for the options form that change where the database, its backup folder and the archive
 * folders live. Every method has the same layout: a `for` loop that runs once checks the inputs,
 * then a second loop holds the work and is skipped when the shared flag
 * `cls_statics.p_eigenschaften.p_stop` is set. Failures go to `cls_stop.p_f_err` with a running
 * counter as their code. Moving the database resolves a target folder (optionally through a
 * picker), checks the current folder and file, builds the new file name, backs up into the target,
 * restores the new file from that backup and only then deletes the old file. The text-changed
 * handlers check the typed folder with `p_f_ordner_ist_gueltig`, store it in the form's
 * `p_lokal_*` field, confirm it to the user and, for the archive folders, move the contents
 * through `cls_dateisystem`.
 */
using System;
using System.IO;

namespace pelronor
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own; everything shared is read from or
    /// written to `cls_statics.p_eigenschaften` and the passed form.
    /// </summary>
    internal class cls_frm_optionen_code_datenbank_ordner
    {
#pragma warning disable
        /// <summary>
        /// Runs only the null-form check and then returns false on every path, whether or not the
        /// form was passed; a null form additionally sets the shared stop flag.
        /// </summary>
        internal static bool p_f_tb_datenbank_ordner_text_changed(frm_optionen l_frm_optionen)
        {
            cls_startwerte.p_v_default(); //für static classes 

            bool v_ret = false;

            int v_z = 0;

            byte v_x = 0;
            byte v_dummy = 0;
            byte v_geh = 0;

            v_ret = false;
            v_x = 1;

            // With `v_x = 1` this loop runs exactly once: `v_dummy` goes from 1 to 2, and the test
            // `2 == 1` then fails. It serves as a block that `break` can leave early.
            for (v_dummy = 1; v_dummy == v_x; v_dummy++)
            {
                // `v_z` counts the checks, and its value as a string tells `p_f_err` which check
                // failed; a null form here reports "1".
                v_z++;
                if (l_frm_optionen == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }

                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            
            v_dummy = 0;

            // Setting `v_x` to 0 makes the next loop's test `1 == 0` fail at once, so its body is
            // skipped whenever a check above raised the stop flag.
            if (cls_statics.p_eigenschaften.p_stop) { v_x = 0; }

            for (v_geh = 1; v_geh == v_x; v_geh++)
            {
                v_ret = false;
                break;
            }


            v_geh = 0;
            return v_ret;
        }

        /// <summary>
        /// Either lets the user pick a folder or moves the current database into the folder named
        /// by `l_uebergebener_ordner`. It returns the chosen folder when a picker was shown, the
        /// full path of the new database file after a completed move, and an empty string on
        /// cancel, on error or when the old file could not be removed. With `l_ordner_auswahl` true
        /// it only selects and never moves.
        /// </summary>
        internal static string p_f_datenbank_ordner_aendern(frm_optionen l_frm_optionen, string l_uebergebener_ordner, bool l_ordner_auswahl)
        {
            cls_startwerte.p_v_default(); //für static classes 

            System.IO.DirectoryInfo v_ordner_info = null;
            System.IO.DirectoryInfo v_ordner_info_alt = null;

            System.IO.FileInfo v_uebergebene_datei_info = null;
            System.IO.FileInfo v_db_datei_info_alt = null;
            System.IO.FileInfo v_db_datei_info_new_db_datei = null;
            System.IO.FileInfo v_db_datei_info = null;

            System.IO.FileAttributes v_uebergebene_datei_attribute = 0;

            string v_tmp = null;
            string v_db_datei_backup_komplett = null;
            string v_db_datei_new_db_datei_komplett = null;
            string v_r = null;
            string v_ret = null;
            bool v_r_ordner_existenz;
            bool v_r_datei_existenz;
            bool v_r_restore;
            bool v_r_datei_geloescht;
            int v_z = 0;
            int v_y = 0;


            byte v_x = 0;
            byte v_dummy = 0;
            byte v_geh = 0;
            byte v_geh_2 = 0;


            v_ret = string.Empty;

            v_x = 1;

            for (v_dummy = 1; v_dummy == v_x; v_dummy++)
            {
                // Counter codes in this method: 1 for a null form, 2 for an empty path, 3 and 4
                // for null info objects, then 5 to 11 for the checks in the moving block. Code 5
                // is also used by the picker branch, which never reaches the moving block.
                v_z++;
                if (l_frm_optionen == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }

                if (cls_statics.p_eigenschaften.p_stop) { break; }

                //Funktionen

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                v_z++;
                if (string.IsNullOrEmpty(l_uebergebener_ordner))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", v_z)); }//Es wurde kein Verzeichnis angegeben, falsch start
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            v_dummy = 0;
            if (cls_statics.p_eigenschaften.p_stop) { v_x = 0; }

            for (v_geh = 1; v_geh == v_x; v_geh++)
            {
                //DB sichern verwenden
                //altes Verzeichnis mit Begriff ergänzen und aufnehmen
                //Verzeichnis wechseln
                //Datenbank sichern
                //Datenbank wiederherstellen

                v_db_datei_info_alt = null;
                v_db_datei_info_alt = cls_dateisystem.p_f_datei_info(l_frm_optionen.p_lokal_datenbank_ordner);

                v_ordner_info_alt = null;
                v_ordner_info_alt = cls_dateisystem.p_f_ordner_info(cls_statics.p_eigenschaften.p_ini_datenbank_ordner);

                v_db_datei_info = null;
                v_db_datei_info = cls_dateisystem.p_f_datei_info(cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett);

                v_db_datei_info_alt = null;
                v_ordner_info_alt = null;
                v_db_datei_info = null;
                v_ordner_info = null;

                // The same path is examined both as a directory and as a file, so it may name the
                // target folder itself or a file inside it.
                v_ordner_info = cls_dateisystem.p_f_ordner_info(l_uebergebener_ordner);
                v_z++;
                if (v_ordner_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_uebergebene_datei_info = null;
                v_uebergebene_datei_info = cls_dateisystem.p_f_datei_info(l_uebergebener_ordner);

                v_z++;
                if (v_uebergebene_datei_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // `FileInfo.Exists` is true only for an existing file, not for a directory. An
                // existing file such as "C:\a\b.txt" makes its parent "C:\a" the target folder.
                if (v_uebergebene_datei_info.Exists)
                {
                    v_uebergebene_datei_attribute = (System.IO.FileAttributes)0;
                    v_uebergebene_datei_attribute = v_uebergebene_datei_info.Attributes;

                    if ((v_uebergebene_datei_attribute & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                    {
                        //Hierhin ist alles zu kommen 
                    }
                    else
                    {
                        v_ordner_info = null;
                        v_ordner_info = v_uebergebene_datei_info.Directory;
                    }
                }
                else
                {
                    // Reached when the path is no existing file. If it is no existing directory
                    // either, the user must pick one; an existing directory skips this and keeps
                    // `v_ordner_info` as the target.
                    if (v_ordner_info.Exists == false)
                    {
                        v_r = string.Empty;
                        v_r = cls_allgemeine.p_f_ordner_auswaehlen(null, string.Empty);

                        v_z++;
                        // Cancelling the picker here is treated as an error with code 5, unlike
                        // the cancel in the selection-only branch below.
                        if (string.IsNullOrEmpty(v_r)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                        if (cls_statics.p_eigenschaften.p_stop) { break; }

                        v_ret = string.Empty;
                        v_ret = v_r;

                        // `v_x` is set to 0 before `break` so the moving block, which tests `v_x`,
                        // does not run; the picked folder is returned without moving anything.
                        v_x = 0;
                        break;
                    }
                }

                // In selection-only mode the picker opens at the resolved folder, or with no start
                // folder when none was resolved. A cancel returns an empty string; a choice is
                // returned as is. Both cases clear `v_x`, so no move follows.
                if (l_ordner_auswahl)
                {
                    v_r = string.Empty;
                    if (v_ordner_info != null)
                    {
                        v_r = cls_allgemeine.p_f_ordner_auswaehlen(null, v_ordner_info.FullName);
                    }
                    else { v_r = cls_allgemeine.p_f_ordner_auswaehlen(null, string.Empty); }

                    if (string.IsNullOrEmpty(v_r)) { v_x = 0; break; }

                    v_ret = string.Empty;
                    v_ret = v_r;

                    v_x = 0;
                    break;
                }
            }

            v_geh = 0;
            // The stop flag is tested again because the block above can raise it after `v_x` was
            // last decided.
            if (cls_statics.p_eigenschaften.p_stop) { v_x = 0; }

            // The moving block runs only when `v_x` is still 1: a path was given, no picker was
            // shown and nothing stopped.
            for (v_geh_2 = 1; v_geh_2 == v_x; v_geh_2++)
            {

                cls_meldungen.p_v_erreicht();
                v_ordner_info_alt = null;
                // The current database folder comes from `p_ini_datenbank_ordner` and must exist
                // before anything is copied. The text built from a not-found line plus the full
                // path goes to the check together with the path.
                v_ordner_info_alt = cls_dateisystem.p_f_ordner_info(cls_statics.p_eigenschaften.p_ini_datenbank_ordner);
                v_tmp = string.Empty;
                v_tmp = v_tmp + "Das Verzeichnis wurde nicht gefunden;" + System.Environment.NewLine;
                v_tmp += v_ordner_info_alt.FullName;

                v_r_ordner_existenz = false;
                v_r_ordner_existenz = cls_dateisystem.p_f_ordner_existenz_pruefung(v_ordner_info_alt.FullName, v_tmp);

                v_z++;
                if (false == v_r_ordner_existenz)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Ordner mit db gibt es nicht
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_db_datei_info = null;
                // The current database file is taken from the connection's `p_db_datei_komplett`;
                // it too must exist on disk, checked the same way.
                v_db_datei_info = cls_dateisystem.p_f_datei_info(cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett);

                v_tmp = string.Empty;
                v_tmp = v_tmp + "Die Datei wurde nicht gefunden;" + System.Environment.NewLine;
                v_tmp += v_db_datei_info.FullName;

                v_r_ordner_existenz = false;
                v_r_ordner_existenz = cls_dateisystem.p_f_datei_existenz_pruefung(v_db_datei_info.FullName, v_tmp);

                v_z++;
                if (false == v_r_ordner_existenz)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank gibt es nicht
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_r = string.Empty;
                v_r = v_ordner_info.FullName;

                v_db_datei_new_db_datei_komplett = string.Empty;
                // The new file name is built inside the target folder by
                // `cls_texte.p_f_datenbank_dateiname`, with an empty second argument.
                v_db_datei_new_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(v_r, string.Empty);

                v_db_datei_info_new_db_datei = null;
                v_db_datei_info_new_db_datei = cls_dateisystem.p_f_datei_info(v_db_datei_new_db_datei_komplett);

                v_z++;
                if (v_db_datei_info_new_db_datei == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank gibt es nicht
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_r_datei_existenz = false;
                // `p_f_datei_vorhanden_ggfs_ersetzen` must return true for the move to continue; a
                // false result stops it before any backup is written.
                v_r_datei_existenz = cls_dateisystem.p_f_datei_vorhanden_ggfs_ersetzen(v_db_datei_info_new_db_datei.FullName);

                v_z++;
                if (false == v_r_datei_existenz)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_db_datei_backup_komplett = string.Empty;
                // The backup of the current database is written into the target folder, and its
                // path is returned. An empty result counts as failure, and the restore then builds
                // the new file from that backup, so the old database stays untouched until both
                // have succeeded.
                v_db_datei_backup_komplett = cls_fb_code.p_f_fb_db_backup(cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett, v_r);

                v_z++;
                if (string.IsNullOrEmpty(v_db_datei_backup_komplett))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank wurde nicht gesichert
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_r_restore = false;
                v_r_restore = cls_fb_code.p_f_fb_db_restore(v_db_datei_backup_komplett, v_db_datei_new_db_datei_komplett);

                v_z++;
                if (false == v_r_restore)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank wurde nicht widerhergstellt
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_db_datei_info_alt = null;
                // Deletion comes only after a successful restore, so a failure at any earlier step
                // leaves the old database in place. A fresh `FileInfo` for the old path is fetched
                // here.
                v_db_datei_info_alt = cls_dateisystem.p_f_datei_info(cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett);

                // `FileInfo` keeps the state it first read; `Refresh` makes `Exists` reflect the
                // disk now.
                v_db_datei_info_alt.Refresh();
                v_r_datei_geloescht = false;
                v_r_datei_geloescht = v_db_datei_info_alt.Exists;
                // If the old file is already gone, deletion is skipped and the move still counts
                // as done.
                if (v_r_datei_geloescht)
                {
                    try
                    {
                        v_y++;
                        //muß evtl. zutgefahren werden
                        v_r_datei_geloescht = false;
                        // `Delete` then `Refresh`, so the `Exists` test below sees the state after
                        // deletion; the flag becomes true only if `Delete` threw nothing.
                        v_db_datei_info_alt.Delete();
                        v_db_datei_info_alt.Refresh();
                        v_r_datei_geloescht = true;
                    }
                    catch (Exception ex)
                    {
                        // An exception is reported through `cls_try` with `v_y` ("1") as its own
                        // counter, separate from `v_z`. The flag stays false, so the next check
                        // raises a second report with code 11.
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_y));
                    }
                    v_z++;
                    if (false == v_r_datei_geloescht)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }

                    v_r_datei_geloescht = false;
                    // The file can still be reported as existing after a delete that threw
                    // nothing; then the message is raised with the database folder, and the loop
                    // is left before `v_ret` is set, so the caller gets an empty string.
                    v_r_datei_geloescht = v_db_datei_info_alt.Exists;
                    if (v_r_datei_geloescht)
                    {
                        if (v_r_datei_geloescht) { cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_nicht_geloescht(cls_statics.p_eigenschaften.p_ini_datenbank_ordner, true); }//#DB||Die Datenbank konnte nicht gelöscht werden; meldung - datei konnte nicht gelrscht werden.
                        if (v_r_datei_geloescht) { break; }
                    }


                    if (v_r_datei_geloescht) { break; }
                }
                // Reached only after a successful restore and either a completed deletion or an
                // already absent old file.
                v_ret = v_db_datei_info_new_db_datei.FullName;
            }

            v_geh_2 = 0;

            v_ordner_info = null;
            v_ordner_info_alt = null;

            v_uebergebene_datei_info = null;
            v_db_datei_info_alt = null;
            v_db_datei_info_new_db_datei = null;
            v_db_datei_info = null;

            return v_ret;
        }

        /// <summary>
        /// Moves the database into an existing folder without any picker and returns true only when
        /// backup, restore and removal of the old file have all completed, or the old file was
        /// already absent. Unlike `p_f_datenbank_ordner_aendern`, a target folder that does not
        /// exist is an error rather than a reason to ask the user.
        /// </summary>
        internal static bool p_f_datenbank_ordner_umziehen(frm_optionen l_frm_optionen, string l_uebergebener_ordner)
        {
            cls_startwerte.p_v_default(); //für static classes 

            System.IO.DirectoryInfo v_ordner_info = null;
            System.IO.DirectoryInfo v_uebergebener_ordner_info = null;

            System.IO.FileInfo v_db_datei_info = null;
            System.IO.FileInfo v_new_db_datei_info = null;
            string v_alte_db_datei_komplett = null;
            string v_db_verzeichnis = null;
            string v_neuer_ordner = null;
            string v_new_db_datei_komplett = null;
            string v_r_backup_db = null;
            string v_tmp = null;
            bool v_ret = false;
            bool v_r_ordner_existenz;
            bool v_r_datei_existenz;
            bool v_r_restore;
            bool v_r_datei_gelnoecht;
            byte v_x = 0;
            byte v_dummy = 0;
            byte v_geh = 0;


            int v_z = 0;
            int v_y = 0;

            v_ret = false;

            v_x = 1;

            for (v_dummy = 1; v_dummy == v_x; v_dummy++)
            {
                // Counter codes here: 1 for a null form, 2 for an empty folder, 3 to 13 for the
                // checks in the work block and 14 for a failed deletion.
                v_z++;
                if (l_frm_optionen == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }

                if (cls_statics.p_eigenschaften.p_stop) { break; }

                //Funktionen

                v_z++;
                if (string.IsNullOrEmpty(l_uebergebener_ordner))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Es wurde kein Verzeichnis angegeben

                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            v_dummy = 0;

            if (cls_statics.p_eigenschaften.p_stop) { v_x = 0; }

            for (v_geh = 1; v_geh == v_x; v_geh++)
            {
                v_db_verzeichnis = string.Empty;
                v_db_verzeichnis = cls_statics.p_eigenschaften.p_ini_datenbank_ordner;

                v_ordner_info = null;
                // The current database folder is read from `p_ini_datenbank_ordner`; a null info
                // object stops with code 3, a missing folder with code 4.
                v_ordner_info = cls_dateisystem.p_f_ordner_info(v_db_verzeichnis);

                v_z++;
                if (v_ordner_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_tmp = string.Empty;
                v_tmp = v_tmp + "Das Verzeichnis wurde nicht gefunden;" + System.Environment.NewLine;
                v_tmp += v_ordner_info.FullName;

                v_r_ordner_existenz = false;
                v_r_ordner_existenz = cls_dateisystem.p_f_ordner_existenz_pruefung(v_ordner_info.FullName, v_tmp);

                v_z++;
                if (false == v_r_ordner_existenz)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Ordner mit db gibt es nicht
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_alte_db_datei_komplett = string.Empty;
                v_alte_db_datei_komplett = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett;

                v_db_datei_info = null;
                // The current database file must resolve (code 5) and exist (code 6) before the
                // target is examined.
                v_db_datei_info = cls_dateisystem.p_f_datei_info(v_alte_db_datei_komplett);

                v_z++;
                if (v_db_datei_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_tmp = string.Empty;
                v_tmp = v_tmp + "Die Datei wurde nicht gefunden;" + System.Environment.NewLine;
                v_tmp += v_db_datei_info.FullName;

                v_r_ordner_existenz = false;
                v_r_ordner_existenz = cls_dateisystem.p_f_datei_existenz_pruefung(v_db_datei_info.FullName, v_tmp);

                v_z++;
                if (false == v_r_ordner_existenz)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank gibt es nicht
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_neuer_ordner = string.Empty;
                v_neuer_ordner = l_uebergebener_ordner;

                v_uebergebener_ordner_info = null;
                // The passed folder must resolve and already exist (codes 7 and 8); it is never
                // created here.
                v_uebergebener_ordner_info = cls_dateisystem.p_f_ordner_info(v_neuer_ordner);

                v_z++;
                if (v_uebergebener_ordner_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_tmp = string.Empty;
                v_tmp = v_tmp + "Das Verzeichnis wurde nicht gefunden;" + System.Environment.NewLine;
                v_tmp += v_uebergebener_ordner_info.FullName;

                v_r_ordner_existenz = false;
                v_r_ordner_existenz = cls_dateisystem.p_f_ordner_existenz_pruefung(v_uebergebener_ordner_info.FullName, v_tmp);

                v_z++;
                if (false == v_r_ordner_existenz)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank gibt es nicht
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_new_db_datei_komplett = string.Empty;
                // The new file name is built from the resolved full name of the target folder,
                // while the backup below is written to the passed string `v_neuer_ordner` as
                // given.
                v_new_db_datei_komplett = cls_texte.p_f_datenbank_dateiname(v_uebergebener_ordner_info.FullName, string.Empty);

                v_new_db_datei_info = null;
                v_new_db_datei_info = cls_dateisystem.p_f_datei_info(v_new_db_datei_komplett);

                v_z++;
                if (v_new_db_datei_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank gibt es nicht
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_r_datei_existenz = false;
                // A false result here stops the move (code 10) before anything is written.
                v_r_datei_existenz = cls_dateisystem.p_f_datei_vorhanden_ggfs_ersetzen(v_new_db_datei_info.FullName);

                v_z++;
                if (false == v_r_datei_existenz)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_r_backup_db = string.Empty;
                // The backup must return a path (code 11), and the restore from it must succeed
                // (code 12), before the old file is touched.
                v_r_backup_db = cls_fb_code.p_f_fb_db_backup(v_alte_db_datei_komplett, v_neuer_ordner);

                v_z++;
                if (string.IsNullOrEmpty(v_r_backup_db))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank wurde nicht gesichert
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_r_restore = false;
                v_r_restore = cls_fb_code.p_f_fb_db_restore(v_r_backup_db, v_new_db_datei_komplett);

                v_z++;
                if (false == v_r_restore)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Datenbank wurde nicht widerhergstellt
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_alte_db_datei_komplett = string.Empty;
                // The old path is read from the connection again and a new `FileInfo` is built, so
                // the state checked below is not the one read before the backup.
                v_alte_db_datei_komplett = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_db_datei_komplett;

                v_db_datei_info = null;
                v_db_datei_info = cls_dateisystem.p_f_datei_info(v_alte_db_datei_komplett);

                v_z++;
                if (v_db_datei_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_db_datei_info.Refresh();
                v_r_datei_gelnoecht = false;
                v_r_datei_gelnoecht = v_db_datei_info.Exists;
                if (v_r_datei_gelnoecht)
                {
                    try
                    {
                        v_y++;
                        //muß evtl. zutgefahren werden
                        v_r_datei_gelnoecht = false;
                        // `Refresh` after `Delete` makes the `Exists` test below reflect the disk.
                        // The flag turns true only when no exception was thrown; otherwise
                        // `cls_try` reports with `v_y` = 1 and code 14 follows.
                        v_db_datei_info.Delete();
                        v_db_datei_info.Refresh();
                        v_r_datei_gelnoecht = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_y));
                    }
                    v_z++;
                    if (false == v_r_datei_gelnoecht)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }

                    v_r_datei_gelnoecht = false;
                    v_r_datei_gelnoecht = v_db_datei_info.Exists;
                    if (v_r_datei_gelnoecht)
                    {
                        // Here the message gets the full file path, whereas
                        // `p_f_datenbank_ordner_aendern` passes the folder. The `break` skips the
                        // `true` result below.
                        if (v_r_datei_gelnoecht) { cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_nicht_geloescht(v_db_datei_info.FullName, true); }//#DB||Die Datenbank konnte nicht gelöscht werden; meldung - datei konnte nicht gelrscht werden.
                        if (v_r_datei_gelnoecht) { break; }
                    }

                }
                // True only after a successful restore and either a completed deletion or an old
                // file that was already absent.
                v_ret = true;
            }
            v_geh = 0;

            v_ordner_info = null;
            v_uebergebener_ordner_info = null;

            v_db_datei_info = null;
            v_new_db_datei_info = null;

            return v_ret;
        }

        /// <summary>
        /// Accepts the backup folder typed in the textbox. If that folder exists, it is stored in
        /// the form's `p_lokal_datenbank_backup_ordner` and confirmed to the user; no files are
        /// moved. The method returns true only in that case; an invalid folder leaves the stored
        /// value unchanged and the textbox cleared by `p_f_ordner_ist_gueltig`.
        /// </summary>
        internal static bool p_f_tb_datenbank_backup_ordner_text_changed(frm_optionen l_frm_optionen)
        {
            cls_startwerte.p_v_default(); //für static classes 

            string v_meld = null;

            bool v_ret = false;
            bool v_gueltig = false;

            int v_z = 0;

            byte v_x = 0;
            byte v_dummy = 0;
            byte v_geh = 0;

            v_ret = false;

            v_x = 1;

            for (v_dummy = 1; v_dummy == v_x; v_dummy++)
            {
                v_z++;
                if (l_frm_optionen == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }

                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            v_dummy = 0;

            if (cls_statics.p_eigenschaften.p_stop) { v_x = 0; }

            for (v_geh = 1; v_geh == v_x; v_geh++)
            {
                v_gueltig = false;
                v_gueltig = p_f_ordner_ist_gueltig(l_frm_optionen.p_tb_datenbank_backup_ordner, l_frm_optionen.p_tb_datenbank_backup_ordner.Text);

                // An invalid folder ends the method with false and no error code; the validator
                // has already shown its message.
                if (false == v_gueltig) { break; }

                l_frm_optionen.p_lokal_datenbank_backup_ordner = l_frm_optionen.p_tb_datenbank_backup_ordner.Text;

                v_meld = string.Empty;
                v_meld = v_meld + "Das neue Verzeichnis wurde registriert:" + System.Environment.NewLine;
                v_meld += System.Environment.NewLine;
                v_meld += l_frm_optionen.p_tb_datenbank_backup_ordner.Text;

                cls_msgbox.p_f_frm_msgbox_information_ok(v_meld, true, null, true);

                v_ret = true;
            }


            v_geh = 0;
            return v_ret;
        }

        /// <summary>
        /// Same validation and storage as the database backup folder, for `p_lokal_archiv_ordner`,
        /// followed by moving the archive from the configured location to the new one. The method
        /// returns true only if that move succeeds.
        /// </summary>
        internal static bool p_f_tb_archiv_ordner_text_changed(frm_optionen l_frm_optionen)
        {
            cls_startwerte.p_v_default(); //für static classes 

            string v_meld = null;
            string v_r = null;
            string v_r_2= null;

            bool v_ret = false;
            bool v_r_datei_umziehen = false;
            bool v_gueltig = false;
            int v_z = 0;

            byte v_x = 0;
            byte v_dummy = 0;
            byte v_geh = 0;


            v_ret = false;

            v_x = 1;

            for (v_dummy = 1; v_dummy == v_x; v_dummy++)
            {
                v_z++;
                if (l_frm_optionen == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }

                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            v_dummy = 0;

            if (cls_statics.p_eigenschaften.p_stop) { v_x = 0; }

            for (v_geh = 1; v_geh == v_x; v_geh++)
            {
                v_gueltig = false;
                v_gueltig = p_f_ordner_ist_gueltig(l_frm_optionen.p_tb_archiv_ordner, l_frm_optionen.p_tb_archiv_ordner.Text);

                if (false == v_gueltig) { break; }

                // The value is stored and the confirmation shown before the move, so
                // `p_lokal_archiv_ordner` keeps the new folder even when the move below fails and
                // the method returns false.
                l_frm_optionen.p_lokal_archiv_ordner = l_frm_optionen.p_tb_archiv_ordner.Text;

                v_meld = string.Empty;
                v_meld = v_meld + "Das neue Verzeichnis wurde registriert:" + System.Environment.NewLine;
                v_meld += System.Environment.NewLine;
                v_meld += l_frm_optionen.p_tb_archiv_ordner.Text;

                cls_msgbox.p_f_frm_msgbox_information_ok(v_meld, true, null, true);


                v_r = string.Empty;
                v_r = cls_statics.p_eigenschaften.p_ini_archiv_ordner;

                v_r_2 = string.Empty;
                v_r_2 = l_frm_optionen.p_tb_archiv_ordner.Text;

                v_r_datei_umziehen = false;
                // The old location is read from `p_ini_archiv_ordner` and the new one from the
                // textbox; the confirmation text `v_meld` is passed as the third argument.
                v_r_datei_umziehen = cls_dateisystem.p_f_archiv_ordner_umziehen(v_r, v_r_2, v_meld);

                v_z++;
                if (false == v_r_datei_umziehen)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_ret = true;
            }


            v_geh = 0;
            return v_ret;
        }

        /// <summary>
        /// Same sequence as `p_f_tb_archiv_ordner_text_changed`, but for the archive backup folder,
        /// moving from `p_ini_archiv_backup_ordner` and storing in `p_lokal_archiv_backup_ordner`.
        /// </summary>
        internal static bool p_f_tb_archiv_backup_ordner_text_changed(frm_optionen l_frm_optionen)
        {
            cls_startwerte.p_v_default(); //für static classes 

            string v_meld = null;
            string v_r = null;
            string v_r_2 = null;


            bool v_ret = false;
            bool v_r_datei_umziehen;
            bool v_gueltig = false;


            int v_z = 0;


            byte v_x = 0;
            byte v_dummy = 0;
            byte v_geh = 0;

            v_ret = false;

            v_x = 1;

            for (v_dummy = 1; v_dummy == v_x; v_dummy++)
            {
                v_z++;
                if (l_frm_optionen == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }

                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            v_dummy = 0;

            if (cls_statics.p_eigenschaften.p_stop) { v_x = 0; }

            for (v_geh = 1; v_geh == v_x; v_geh++)
            {
                v_gueltig = false;
                v_gueltig = p_f_ordner_ist_gueltig(l_frm_optionen.p_tb_archiv_backup_ordner, l_frm_optionen.p_tb_archiv_backup_ordner.Text);

                if (false == v_gueltig) { break; }

                // Stored before the move below, so the form keeps the new value even if the move
                // fails (code 2).
                l_frm_optionen.p_lokal_archiv_backup_ordner = l_frm_optionen.p_tb_archiv_backup_ordner.Text;

                v_meld = string.Empty;
                v_meld = v_meld + "Das neue Verzeichnis wurde registriert:" + System.Environment.NewLine;
                v_meld += System.Environment.NewLine;
                v_meld += l_frm_optionen.p_tb_archiv_backup_ordner.Text;

                cls_msgbox.p_f_frm_msgbox_information_ok(v_meld, true, null, true);

                v_r = string.Empty;
                v_r = cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner;

                v_r_2 = string.Empty;
                v_r_2 = l_frm_optionen.p_tb_archiv_backup_ordner.Text;

                v_r_datei_umziehen = false;
                v_r_datei_umziehen = cls_dateisystem.p_f_archiv_ordner_umziehen(v_r, v_r_2, v_meld);

                v_z++;
                if (false == v_r_datei_umziehen)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_ret = true;
            }


            v_geh = 0;
            return v_ret;
        }

        /// <summary>
        /// Opens the folder picker at the full path of `l_alter_ordner`, or with no start folder
        /// when that is null or empty. It returns the chosen folder's full path, or an empty string
        /// when the user cancels or the choice cannot be resolved.
        /// </summary>
        internal static string p_f_ordner_waehlen(string l_alter_ordner)
        {
            cls_startwerte.p_v_default(); //für static classes 

            System.IO.DirectoryInfo v_alter_ordner_info = null;
            System.IO.DirectoryInfo v_ordner_info = null;

            string v_rueck = null;
            string v_r = null;
            string v_ret = null;

            int v_z = 0;

            byte v_x = 0;
            byte v_dummy = 0;
            byte v_geh = 0;

            v_ret = string.Empty;

            v_x = 1;

            // The check loop is empty, so no argument is refused; a null or empty old folder just
            // means the picker opens without a start folder.
            for (v_dummy = 1; v_dummy == v_x; v_dummy++)
            {
            }

            v_dummy = 0;

            // The stop flag is only read here. If it is already set when this line runs, no picker
            // opens and an empty string is returned.
            if (cls_statics.p_eigenschaften.p_stop) { v_x = 0; }

            for (v_geh = 1; v_geh == v_x; v_geh++)
            {
                v_rueck = string.Empty;
                if (!string.IsNullOrEmpty(l_alter_ordner))
                {
                    v_alter_ordner_info = null;
                    v_alter_ordner_info = cls_dateisystem.p_f_ordner_info(l_alter_ordner);

                    v_z++;
                    if (v_alter_ordner_info == null)
                    { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }

                    if (cls_statics.p_eigenschaften.p_stop) { break; }

                    // `FullName` gives the absolute form of the path, which is handed to the
                    // picker as its start folder.
                    v_rueck = v_alter_ordner_info.FullName;
                }

                v_r = string.Empty;
                v_r = cls_allgemeine.p_f_ordner_auswaehlen(null, v_rueck);

                // A cancelled picker ends with an empty result and no error report.
                if (string.IsNullOrEmpty(v_r)) { break; }

                v_ordner_info = null;
                v_ordner_info = cls_dateisystem.p_f_ordner_info(v_r);

                v_z++;
                if (v_ordner_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }

                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // The chosen path is returned in its absolute form; a null info object instead
                // reports code 2, or code 1 when only the first lookup ran.
                v_ret = v_ordner_info.FullName;
            }


            v_geh = 0;

            v_alter_ordner_info = null;
            v_ordner_info = null;

            return v_ret;
        }

        /// <summary>
        /// Returns true only if `l_ordner_name` resolves to an existing directory. A resolvable but
        /// missing folder shows an invalid-folder message and empties the textbox. A null info
        /// object raises the stop flag with code 1 and leaves the textbox as it is. Unlike the
        /// other methods, all work happens inside the first loop.
        /// </summary>
        internal static bool p_f_ordner_ist_gueltig(System.Windows.Forms.TextBox l_textbox, string l_ordner_name)
        {
            System.IO.DirectoryInfo v_ordner_info = null;

            bool v_ret = false;
            bool v_r_ordner_exist = false;

            int v_z = 0;

            byte v_x = 0;
            byte v_dummy = 0;
            byte v_geh = 0;

            v_ret = false;

            v_x = 1;

            for (v_dummy = 1; v_dummy == v_x; v_dummy++)
            {
                // Ordnername wird auf Gültigkeit überprüft
                v_ordner_info = null;
                v_ordner_info = cls_dateisystem.p_f_ordner_info(l_ordner_name);

                v_z++;
                if (v_ordner_info == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_z)); }//Ordner konnte nicht überprüft werden

                if (cls_statics.p_eigenschaften.p_stop) { break; }

                v_r_ordner_exist = false;
                v_r_ordner_exist = v_ordner_info.Exists;
                if (false == v_r_ordner_exist)
                {
                    //Meldung wird hier ausgegeben damit die Texbox nicht überschrieben wird.
                    cls_meldungen.p_v_verzeichnis_ist_ungueltig();
                    // Emptying the box drops the rejected text, and the false result makes the
                    // text-changed handlers skip storing it.
                    l_textbox.Text = string.Empty;
                    break;
                }

                v_ret = true;
            }


            v_geh = 0;

            v_ordner_info = null;
            return v_ret;
        }

#pragma warning restore
    }
}

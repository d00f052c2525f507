/*
 * Static helpers used by the forms and the export code: turning identifiers into label/value rows,
 * adding rows to a DataTable, finding the widest text of a column, testing rows for emptiness,
 * building blank or header arrays sized to a table, joining lists, and the folder and save
 * dialogs. Both dialogs read and update the shared last-used folder in
 * cls_statics.p_eigenschaften.p_letzter_ordner. Many methods share one pattern: a one-pass check
 * loop that reports bad arguments through cls_stop.p_f_err into the shared p_stop flag, then a
 * one-pass work loop that runs only if p_stop is not set, using break as its early exit. Caught
 * exceptions go to cls_try.p_f_err with the step counter v_prg_pos as position text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace pelronor
{
    #pragma warning disable CS8600

    internal class cls_allgemeine
    {
        /// <summary>
        /// Builds a two-entry array of label and value, or returns null when the identifier object
        /// is null or its value is null or empty. p_f_zeile_hinzufuegen treats a null array as
        /// nothing to add, so the two can be chained without a check in between.
        /// </summary>
        internal static string[] p_f_string_array_aus_identifier(string l_bezeichnung, cls_BG_99_IDENTIFIER l_identifier)
        {
            string[] v_texte = null;
            if (l_identifier == null)
                return null;
            if (string.IsNullOrEmpty(l_identifier.identifier))
                return null;
            v_texte = null;
            v_texte = new string[] { l_bezeichnung, l_identifier.identifier };
            return v_texte;
        }

        /// <summary>
        /// With l_index 0, the row is added if any entry is non-empty. Otherwise it is added only
        /// if the entry at l_index is non-empty. For example, ["Menge", ""] is added with index 0
        /// because "Menge" is non-empty, but skipped with index 1. Each return in the method is
        /// true, and failures show only through p_stop.
        /// </summary>
        internal static bool p_f_zeile_hinzufuegen(DataTable l_tabelle, string[] l_texte, int l_index = 0)
        {
            cls_startwerte.p_v_default();
            int v_prg_pos = 0;
            if (l_texte == null)
                return true;
            try
            {
                v_prg_pos++;
                if (l_index == 0)
                {
                    // The break adds the row at most once, however many entries are non-empty.
                    foreach (string i in l_texte)
                        if (!string.IsNullOrEmpty(i))
                        {
                            l_tabelle.Rows.Add(l_texte);
                            break;
                        }
                }
                else
                {
                    // An l_index beyond the array throws here. The catch below reports it and does
                    // not pass it to the caller.
                    if (!string.IsNullOrEmpty(l_texte[l_index]))
                        l_tabelle.Rows.Add(l_texte);
                }
            }
            catch (Exception ex)
            {
                // Errors such as a value count that does not fit the table's columns are reported
                // here, and their result is stored in p_stop.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_prg_pos));
            }
            return true;
        }

        ///<Gibt der Länste Text einer Tabellenspalte zurück. hat die höchste lenge.>
        ///<param name="l_tabelle">=DataTable, Datentabelle stamzdaten</param>
        ///<param name="l_spaltenname">=string, Spaltenname in der Stammdatentabelle auswerten</param>
        internal static string p_f_laengster_text_v3(Graphics l_graphics, Font l_font, DataTable l_tabelle, string l_spaltenname, bool l_spalten_name_beruecksichtigen, bool l_erste_zeile_ueberspringen)
        {
            // Returns the text, not the width, of the line that renders widest in l_font on
            // l_graphics. Each cell is split on CRLF, and one leading and one trailing double
            // quote is stripped from each line before it is measured. For example, a cell
            // "\"Alpha\"\r\nB" gives the lines "Alpha" and "B". If no cell has text, the result is
            // the empty string.
            cls_startwerte.p_v_default();
            DataRow v_zeile = null;
            SizeF v_string_groesse;
            v_string_groesse = new SizeF();
            string[] v_texte = null;
            string v_text = null;
            string v_werte_string = null;
            float v_max_laenge = 0;
            string v_max_suchtext = null;
            int v_texte_anzahl = 0;
            int v_tabellen_zeilen_anzahl = 0;
            int i = 0;
            int i2 = 0;
            int v_abgleich = 0;
            int v_prg_pos = 0;
            v_max_suchtext = string.Empty;
            v_max_laenge = 0;
            v_tabellen_zeilen_anzahl = 0;
            v_tabellen_zeilen_anzahl = l_tabelle.Rows.Count;
            v_abgleich = 0;
            // A first row marked for skipping is excluded by starting the row loop at 1 instead of
            // 0.
            if (l_erste_zeile_ueberspringen)
                v_abgleich = 1;

            try
            {
                v_prg_pos++;
                for (i = v_abgleich; i < v_tabellen_zeilen_anzahl; i++)
                {
                    v_zeile = null;
                    v_zeile = l_tabelle.Rows[i];
                    v_werte_string = string.Empty;
                    // Convert.ToString turns DBNull into the empty string, so null cells are
                    // skipped by the check below. A column name that does not exist throws, and
                    // the catch ends the scan.
                    v_werte_string = Convert.ToString(v_zeile[l_spaltenname]);
                    if (string.IsNullOrEmpty(v_werte_string))
                        continue;
                    v_texte = null;
                    v_texte = System.Text.RegularExpressions.Regex.Split(v_werte_string, "\r\n");
                    v_texte_anzahl = 0;
                    v_texte_anzahl = v_texte.Length;
                    if (v_texte_anzahl > 1 && v_max_laenge == 0)
                        v_max_suchtext = string.Empty;
                    for (i2 = 0; i2 < v_texte_anzahl; i2++)
                    {
                        v_text = string.Empty;
                        v_text = v_texte[i2];
                        if (v_text.StartsWith("\""))
                            v_text = v_text.Substring(1);
                        if (v_text.EndsWith("\""))
                            v_text = v_text.Substring(0, v_text.Length - 1);
                        v_string_groesse = new SizeF();
                        v_string_groesse = l_graphics.MeasureString(v_text, l_font);
                        // The comparison is strict, so when two lines tie, the earlier one is
                        // kept.
                        if (v_string_groesse.Width > v_max_laenge)
                        {
                            v_max_laenge = v_string_groesse.Width;
                            v_max_suchtext = v_text;
                        }
                    }
                    i2 = 0;
                }
                i = 0;
            }
            catch (Exception ex)
            {
                // An exception stops the scan at the failing row, and the widest text found so far
                // is still returned.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_prg_pos));
            }
            // The column name wins only if it renders strictly wider than every line measured. If
            // measuring it fails, its width stays 0 and it cannot win.
            if (l_spalten_name_beruecksichtigen)
            {
                v_string_groesse = new SizeF();
                try
                {
                    v_prg_pos++;
                    v_string_groesse = l_graphics.MeasureString(l_spaltenname, l_font);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_prg_pos));
                }
                if (v_string_groesse.Width > v_max_laenge)
                    v_max_suchtext = l_spaltenname;
            }
            v_zeile = null;
            v_texte = null;
            return v_max_suchtext;
        }

        internal static bool p_f_datarow_ist_leer(DataRow l_row)
        {
            // A row counts as empty when every item is DBNull or converts to an empty string.
            // Whitespace counts as a value, and a row with no items is empty.
            cls_startwerte.p_v_default();
            string v_text = null;
            bool v_leer = false;
            bool v_wert_gefunden = false;
            v_leer = false;
            v_wert_gefunden = false;
            foreach (object i in l_row.ItemArray)
            {
                if (i == DBNull.Value)
                    continue;
                v_text = Convert.ToString(i);
                if (!string.IsNullOrEmpty(v_text))
                {
                    v_wert_gefunden = true;
                    break;
                }
            }
            v_leer = !v_wert_gefunden;
            return v_leer;
        }

        internal static string[] p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(DataTable l_tabelle)
        {
            // Returns one empty string per column of the table, so the array can be filled by
            // position and passed to p_f_zeile_hinzufuegen. Returns null when the table is null or
            // p_stop is set.
            cls_startwerte.p_v_default();
            string[] v_texte = null;
            int v_spalten_anzahl = 0;
            int i = 0;
            int v_prg_pos = 0;
            byte v_status = 0;
            byte v_pruefung = 0;
            byte v_ablauf = 0;
            v_texte = null;
            v_status = 1;
            v_pruefung = 1;
            // Runs exactly once, because v_pruefung starts equal to v_status (1) and becomes 2
            // afterwards. The break leaves early once p_stop is set.
            for (; v_pruefung == v_status; v_pruefung++)
            {
                v_prg_pos++;
                if (l_tabelle == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            v_pruefung = 0;
            // p_stop may come from this check or from earlier work. Either way, setting v_status
            // to 0 makes the work loop's start condition false.
            if (cls_statics.p_eigenschaften.p_stop)
                v_status = 0;
            for (v_ablauf = 1; v_ablauf == v_status; v_ablauf++)
            {
                v_spalten_anzahl = 0;
                v_spalten_anzahl = l_tabelle.Columns.Count;
                v_texte = null;
                v_texte = new string[v_spalten_anzahl];
                for (i = 0; i < v_spalten_anzahl; i++)
                    v_texte[i] = string.Empty;
                i = 0;
            }
            v_ablauf = 0;
            return v_texte;
        }

        internal static string[] p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(DataTable l_tabelle)
        {
            // Builds one entry per column holding the column name in double quotes, so the columns
            // Name and Menge give "\"Name\"" and "\"Menge\"". The quote stripping in
            // p_f_laengster_text_v3 removes exactly such a pair before measuring. Returns null
            // when the table is null or p_stop is set.
            cls_startwerte.p_v_default();
            string[] v_texte = null;
            int v_spalten_anzahl = 0;
            int i = 0;
            int v_prg_pos = 0;
            byte v_status = 0;
            byte v_pruefung = 0;
            byte v_ablauf = 0;
            v_texte = null;
            v_status = 1;
            v_pruefung = 1;
            for (; v_pruefung == v_status; v_pruefung++)
            {
                v_prg_pos++;
                if (l_tabelle == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            v_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
                v_status = 0;
            for (v_ablauf = 1; v_ablauf == v_status; v_ablauf++)
            {
                v_spalten_anzahl = 0;
                v_spalten_anzahl = l_tabelle.Columns.Count;
                v_texte = null;
                v_texte = new string[v_spalten_anzahl];
                for (i = 0; i < v_spalten_anzahl; i++)
                    v_texte[i] = string.Empty;
                i = 0;
                for (i = 0; i < v_spalten_anzahl; i++)
                    v_texte[i] = "\"" + l_tabelle.Columns[i].ColumnName + "\"";
                i = 0;
            }
            v_ablauf = 0;
            return v_texte;
        }

        internal static string p_f_text_liste_zu_text(List<string> l_liste)
        {
            // Joins the items with AppendLine, so every item, including the last, is followed by
            // Environment.NewLine, and a null item adds just a line break. An empty list, a null
            // list, or a set p_stop gives the empty string.
            cls_startwerte.p_v_default();
            System.Text.StringBuilder v_stringbuilder = null;
            string v_rückgabe = null;
            int v_prg_pos = 0;
            byte v_status = 0;
            byte v_pruefung = 0;
            byte v_ablauf = 0;
            v_rückgabe = string.Empty;
            v_status = 1;
            v_pruefung = 1;
            for (; v_pruefung == v_status; v_pruefung++)
            {
                v_prg_pos++;
                if (l_liste == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            v_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
                v_status = 0;
            for (v_ablauf = 1; v_ablauf == v_status; v_ablauf++)
            {
                v_stringbuilder = null;
                v_stringbuilder = new System.Text.StringBuilder();
                foreach (string i in l_liste)
                    v_stringbuilder.AppendLine(i);
                v_rückgabe = v_stringbuilder.ToString();
            }
            v_ablauf = 0;
            return v_rückgabe;
        }

        ///<Ermöglicht über einen Folderbrowser folderpfad zu wählen.>
        ///<param name="l_titel">=string, Titel des Dialogs</param>
        ///<param name="l_vorgabe_ordner">=string, Vorgabeordner in dem Dialog geöffnet wrden soll</param>
        internal static string p_f_ordner_auswaehlen(string l_titel, string l_vorgabe_ordner = "")
        {
            // Shows a folder picker and returns the chosen path, or the empty string when the user
            // does not confirm. The start folder is taken from the argument first, then from the
            // last-used folder, then "C:\\". A confirmed choice is also stored as the new
            // last-used folder for later dialogs. The loop runs once, so after a cancel the user
            // sees one information box and gets no second dialog.
            cls_startwerte.p_v_default();
            FolderBrowserDialog v_folder_dlg = null;
            System.Windows.Forms.DialogResult v_dlgresult = System.Windows.Forms.DialogResult.None;
            string v_rückgabe = null;
            int v_prg_pos = 0;
            byte v_status = 0;
            byte v_ablauf = 0;
            v_rückgabe = string.Empty;
            v_status = 1;
            v_ablauf = 1;
            for (; v_ablauf == v_status; v_ablauf++)
            {
                v_folder_dlg = null;
                v_folder_dlg = new FolderBrowserDialog();
                if (!string.IsNullOrEmpty(l_titel))
                {
                    cls_meldungen.p_v_erreicht();
                    v_folder_dlg.Description = l_titel;
                }
                else
                {
                    cls_meldungen.p_v_erreicht();
                    v_folder_dlg.Description = "Wählen Sie bitte einen Zielordner aus:";
                }
                v_folder_dlg.ShowNewFolderButton = true;
                if (!string.IsNullOrEmpty(l_vorgabe_ordner))
                    v_folder_dlg.SelectedPath = l_vorgabe_ordner;
                else
                {
                    if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_letzter_ordner))
                    {
                        cls_meldungen.p_v_erreicht();
                        v_folder_dlg.SelectedPath = cls_statics.p_eigenschaften.p_letzter_ordner;
                    }
                    else
                    {
                        cls_meldungen.p_v_erreicht();
                        v_folder_dlg.SelectedPath = "C:\\";
                    }
                }
                v_dlgresult = System.Windows.Forms.DialogResult.None;
                try
                {
                    v_prg_pos++;
                    // If showing the dialog throws, the result stays None and the method continues
                    // as if the user had cancelled.
                    v_dlgresult = v_folder_dlg.ShowDialog();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_prg_pos));
                }
                if (v_dlgresult == System.Windows.Forms.DialogResult.OK)
                {
                    v_rückgabe = v_folder_dlg.SelectedPath;
                    cls_statics.p_eigenschaften.p_letzter_ordner = v_folder_dlg.SelectedPath;
                    // Breaking here skips the "no folder selected" message below.
                    break;
                }
                cls_msgbox.p_f_std_msgbox_information_ok("Es wurde kein Verzeichnis ausgewählt.", true, null);
            }
            // The dialog is always created before this point, so it is disposed on every path.
            if (v_folder_dlg != null)
                v_folder_dlg.Dispose();
            #pragma warning disable CS0219
            v_ablauf = 0;
            #pragma warning restore CS0219
            return v_rückgabe;
        }

        ///<param name="l_variable_name">=string, Name der Programmvariable (p_ini_pdf_ausgabe_pfad oder p_ini_csv_ausgabe_pfad)</param>
        ///<param name="l_variable_wert">=string, Wert der Programmvariable</param>
        internal static bool p_f_programmvariable_pruefen(string l_variable_name, string l_variable_wert)
        {
            // Only "p_ini_pdf_ausgabe_pfad" and "p_ini_csv_ausgabe_pfad" are recognised, and any
            // other name returns false. A non-empty value is accepted as it is if it is "default".
            // Otherwise it is accepted if the corrected folder name exists. If not, the options
            // form opens in paths mode with an explanatory text. The value is then read back from
            // the matching cls_statics.p_eigenschaften property and checked again. Returns true
            // only when a usable path results.
            cls_startwerte.p_v_default();
            pc_enum.frm_optionen_modus v_modus = pc_enum.frm_optionen_modus.none;
            string v_msgbox_text = null;
            string v_ordnername = null;
            string v_task = null;
            bool v_rückgabe = false;
            bool v_frm_rückgabe = false;
            bool v_dir_exists = false;
            int v_prg_pos = 0;
            byte v_status = 0;
            byte v_pruefung = 0;
            byte v_ablauf = 0;
            v_rückgabe = false;
            v_status = 1;
            for (v_pruefung = 1; v_pruefung == v_status; v_pruefung++)
            {
                v_prg_pos++;
                if (string.IsNullOrEmpty(l_variable_name))
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            v_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
                v_status = 0;
            for (v_ablauf = 1; v_ablauf == v_status; v_ablauf++)
            {
                v_task = string.Empty;
                if (l_variable_name == "p_ini_pdf_ausgabe_pfad")
                {
                    v_task = "\"pdf Ausgabe Pfad\"";
                    v_modus = pc_enum.frm_optionen_modus.pfade;
                }
                else
                {
                    if (l_variable_name == "p_ini_csv_ausgabe_pfad")
                    {
                        v_task = "\"csv Ausgabe Pfad\"";
                        v_modus = pc_enum.frm_optionen_modus.pfade;
                    }
                    else
                        break;
                }
                if (!string.IsNullOrEmpty(l_variable_wert))
                {
                    #pragma warning disable CS8600
                    // "default" skips all folder checks and reaches the success branch below
                    // unchanged.
                    if (l_variable_wert != "default")
                    {
                        v_ordnername = string.Empty;
                        v_ordnername = cls_dateisystem.p_f_ordner_namen_korrektur(l_variable_wert, pc_enum.dateisystem_modus.ordner);
                        v_prg_pos++;
                        if (string.IsNullOrEmpty(v_ordnername))
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                        if (cls_statics.p_eigenschaften.p_stop)
                            break;
                        v_dir_exists = false;
                        v_dir_exists = cls_dateisystem.p_f_ordner_existiert(v_ordnername);
                        if (!v_dir_exists)
                        {
                            v_msgbox_text = string.Empty;
                            v_msgbox_text = v_msgbox_text + string.Format("Der hinterlegte Pfad für den {0} ist ungültig:", v_task) + System.Environment.NewLine;
                            v_msgbox_text = v_msgbox_text + System.Environment.NewLine;
                            v_msgbox_text = v_msgbox_text + l_variable_wert + System.Environment.NewLine;
                            v_msgbox_text = v_msgbox_text + System.Environment.NewLine;
                            v_msgbox_text += string.Format("Geben Sie bitte im folgenden Dialog\r\nein gültiges Verzeichnis für den {0} an.", v_task);
                            // Clearing the value routes control past the success check and into
                            // the options form, with the message built just above.
                            l_variable_wert = string.Empty;
                        }
                    }
                    #pragma warning restore CS8600
                }
                else
                {
                    v_msgbox_text = string.Empty;
                    v_msgbox_text = v_msgbox_text + string.Format("Es ist kein {0} angegeben.", v_task) + System.Environment.NewLine;
                    v_msgbox_text += string.Format("Geben Sie bitte im folgenden Dialog\r\nein Verzeichnis für den {0} an.", v_task);
                }
                // Reaching this point with a value means either "default" or an existing folder.
                if (!string.IsNullOrEmpty(l_variable_wert))
                {
                    v_rückgabe = true;
                    break;
                }
                v_frm_rückgabe = false;
                v_frm_rückgabe = cls_extras_optionen.p_f_frm_optionen_oeffnen(v_modus, v_msgbox_text);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                v_prg_pos++;
                // The options form's result only sets p_stop. It does not end the loop, so the
                // property is still read back, and p_stop is checked after the folder-name
                // correction.
                if (!v_frm_rückgabe)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", v_prg_pos));
                // The path counts only if it has been stored in the matching
                // cls_statics.p_eigenschaften property. A value entered elsewhere is not seen
                // here.
                if (l_variable_name == "p_ini_pdf_ausgabe_pfad")
                    l_variable_wert = cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad;
                else
                {
                    if (l_variable_name == "p_ini_csv_ausgabe_pfad")
                        l_variable_wert = cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad;
                    else
                        break;
                }
                // An empty value after the form ends the method with a warning and returns false.
                if (string.IsNullOrEmpty(l_variable_wert))
                {
                    v_msgbox_text = string.Empty;
                    v_msgbox_text = v_msgbox_text + string.Format("Es wurde kein {0} angegeben.", v_task) + System.Environment.NewLine;
                    v_msgbox_text += "Die Funktion wird abgebrochen.";
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(v_msgbox_text, false, null, true);
                    break;
                }
                v_ordnername = string.Empty;
                v_ordnername = cls_dateisystem.p_f_ordner_namen_korrektur(l_variable_wert, pc_enum.dateisystem_modus.ordner);
                v_prg_pos++;
                if (string.IsNullOrEmpty(v_ordnername))
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                v_dir_exists = false;
                v_dir_exists = cls_dateisystem.p_f_ordner_existiert(v_ordnername);
                // A path that still does not exist is rejected with a warning. Unlike the first
                // check, this one opens no second form.
                if (!v_dir_exists)
                {
                    v_msgbox_text = string.Empty;
                    v_msgbox_text = v_msgbox_text + "Das angegebene Verzeichnis konnte nicht gefunden werden:" + System.Environment.NewLine;
                    v_msgbox_text = v_msgbox_text + l_variable_wert + System.Environment.NewLine;
                    v_msgbox_text = v_msgbox_text + System.Environment.NewLine;
                    v_msgbox_text += "Die Funktion wird abgebrochen.";
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(v_msgbox_text, false, null, true);
                    break;
                }
                v_rückgabe = true;
            }
            v_ablauf = 0;
            return v_rückgabe;
        }

        internal static string p_f_datei_speichern_unter(string l_dateipfad, string l_dateiendung)
        {
            // Shows a save dialog and returns the chosen full file name, or the empty string on
            // cancel or if the dialog throws. The start directory is the argument, else the
            // last-used folder, else the dialog's own default. Only ".txt", ".pdf" and ".csv" set
            // a default extension and file filter. Other endings leave both unset.
            cls_startwerte.p_v_default();
            SaveFileDialog v_saveFileDialog = null;
            System.Windows.Forms.DialogResult v_dlgresult = System.Windows.Forms.DialogResult.None;
            string v_rückgabe = null;
            int v_prg_pos = 0;
            v_rückgabe = string.Empty;
            v_saveFileDialog = null;
            v_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            v_saveFileDialog.AddExtension = true;
            v_saveFileDialog.CheckPathExists = true;
            v_saveFileDialog.Title = "Datei speichern unter:";
            v_saveFileDialog.ValidateNames = true;
            if (!string.IsNullOrEmpty(l_dateipfad))
                v_saveFileDialog.InitialDirectory = l_dateipfad;
            else
            {
                if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_letzter_ordner))
                    v_saveFileDialog.InitialDirectory = cls_statics.p_eigenschaften.p_letzter_ordner;
            }
            if (l_dateiendung == ".txt")
            {
                v_saveFileDialog.DefaultExt = ".txt";
                v_saveFileDialog.Filter = "txt Dateien(*.txt)|*.txt|Alle Dateien(*.*)|*.*";
            }
            else
            {
                if (l_dateiendung == ".pdf")
                {
                    v_saveFileDialog.DefaultExt = ".pdf";
                    v_saveFileDialog.Filter = "pdf Dateien(*.pdf)|*.pdf|Alle Dateien(*.*)|*.*";
                }
                else
                {
                    if (l_dateiendung == ".csv")
                    {
                        v_saveFileDialog.DefaultExt = ".csv";
                        v_saveFileDialog.Filter = "csv Dateien(*.csv)|*.csv|Alle Dateien(*.*)|*.*";
                    }
                }
            }
            v_dlgresult = System.Windows.Forms.DialogResult.None;
            try
            {
                v_prg_pos++;
                v_dlgresult = v_saveFileDialog.ShowDialog();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_prg_pos));
            }
            if (v_dlgresult == System.Windows.Forms.DialogResult.OK)
            {
                v_rückgabe = v_saveFileDialog.FileName;
                // The directory of the chosen file becomes the last-used folder, which
                // p_f_ordner_auswaehlen and later save dialogs start from.
                cls_statics.p_eigenschaften.p_letzter_ordner = new System.IO.FileInfo(v_saveFileDialog.FileName).DirectoryName;
            }
            v_saveFileDialog.Dispose();
            return v_rückgabe;
        }

        internal static void p_v_text_zu_liste_hinzufuegen_ohne_duplikate(List<string> l_liste, string l_text)
        {
            // List.Contains compares strings exactly and case-sensitively, so "A.txt" and "a.txt"
            // are both kept. The development hook below runs only for texts that are actually
            // added.
            if (l_liste.Contains(l_text))
                return;
            cls_meldungen.p_v_daten_sammeln_bei_der_entwicklung();
            l_liste.Add(l_text);
        }

        ///<summary>
        /// Summiert die Spalteninhalte einer DataTable auf.
        ///<param name="l_tabelle">=DataTable, Datentabelle in der die Spalte der Summierung enthalten ist</param>
        ///<param name="l_spaltenname">=string, Spaltenname in der Datentabelle auswerten</param>
        ///</summary>
        ///<returns>Gibt decimal auf die Spalte bezogen die Summe aus.</returns>
        internal static decimal p_f_summe_von_spalte(DataTable l_tabelle, string l_spaltenname)
        {
            // Sums the named column through cls_konvertierung.p_f_convert_to_decimal_v1 with the
            // argument 2, and an empty table gives 0. There is no check or catch, so a null table
            // or a missing column throws to the caller.
            decimal v_rückgabe = 0;
            foreach (DataRow i in l_tabelle.Rows)
                v_rückgabe += cls_konvertierung.p_f_convert_to_decimal_v1(i[l_spaltenname], 2);
            return v_rückgabe;
        }

        ///<summary>
        /// Erstellt über die Liste der Dateipfade zu Dateien den Dateipfad mit Programmverzeichnis zum Datencheck
        ///<param name="l_programm_ordner">=string, Programmverzeichnis</param>
        ///<param name="l_liste_texte">=List{string}, Liste der zu checkenden Dateipfäde</param>
        ///</summary>
        ///<returns>Gibt die Pfade der nicht existierenden Dateien zurück.</returns>
        internal static string p_f_liste_dateien_checken(string l_programm_ordner, List<string> l_liste_texte)
        {
            // Each entry is prefixed with the program folder plus "\\" unless it already starts
            // with that prefix. For example, with the folder "C:\\prg", "daten\\a.txt" becomes
            // "C:\\prg\\daten\\a.txt", while "C:\\prg\\b.txt" is kept. Returns the full paths that
            // do not exist, each followed by a line break. The result is empty when all files
            // exist, when the list is empty, or when a check fails.
            cls_startwerte.p_v_default();
            string v_error_text = null;
            string v_text = null;
            string v_check_pfad = null;
            string v_zeilentext = null;
            int v_liste_anzahl = 0;
            bool v_pfad_existiert = false;
            string v_rückgabe = null;
            int v_zeilen_anzahl = 0;
            int i = 0;
            int v_prg_pos = 0;
            byte v_status = 0;
            byte v_pruefung = 0;
            byte v_ablauf = 0;
            v_rückgabe = string.Empty;
            v_status = 1;
            v_pruefung = 1;
            for (; v_pruefung == v_status; v_pruefung++)
            {
                v_prg_pos++;
                if (string.IsNullOrEmpty(l_programm_ordner))
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                v_prg_pos++;
                if (l_liste_texte == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            v_pruefung = 0;
            if (cls_statics.p_eigenschaften.p_stop)
                v_status = 0;
            for (v_ablauf = 1; v_ablauf == v_status; v_ablauf++)
            {
                v_liste_anzahl = 0;
                v_liste_anzahl = l_liste_texte.Count;
                if (v_liste_anzahl == 0)
                    break;
                v_check_pfad = string.Empty;
                v_check_pfad += l_programm_ordner;
                v_check_pfad += "\\";
                v_error_text = string.Empty;
                v_zeilen_anzahl = 0;
                v_zeilen_anzahl = l_liste_texte.Count;
                for (i = 0; i < v_zeilen_anzahl; i++)
                {
                    v_zeilentext = string.Empty;
                    v_zeilentext = l_liste_texte[i];
                    v_text = string.Empty;
                    #pragma warning disable CS8604
                    // The prefix test compares exact text, so an entry starting with "c:\\prg\\"
                    // instead of "C:\\prg\\" is prefixed a second time.
                    if (!v_zeilentext.StartsWith(v_check_pfad))
                        v_text += v_check_pfad;
                    v_text += v_zeilentext;
                    #pragma warning restore CS8604
                    v_pfad_existiert = false;
                    v_pfad_existiert = cls_dateisystem.p_f_datei_existenz_pruefung(v_text, string.Empty);
                    if (!v_pfad_existiert)
                        v_error_text = v_error_text + v_text + System.Environment.NewLine;
                }
                i = 0;
                // If p_stop is set by the time the loop ends, the collected list is discarded and
                // the empty string is returned.
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                v_rückgabe = v_error_text;
            }
            v_ablauf = 0;
            return v_rückgabe;
        }

    }
    #pragma warning restore CS8600
}

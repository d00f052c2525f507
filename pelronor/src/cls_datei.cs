/*
 * Saves and reads files for the invoice program. It writes the attachments embedded in an
 * electronic invoice into a folder the user picks, saves an invoice descriptor as XRechnung or
 * ZUGFeRD XML, makes timestamped backup copies, creates empty text or binary files, appends lines
 * of text, writes byte arrays and reads a text file into a list of lines. Most methods use one
 * pattern: numbered checks sit inside for-loops that run at most once and serve as breakable
 * blocks. The result of cls_stop.p_f_err or cls_try.p_f_err is stored in the shared flag
 * cls_statics.p_eigenschaften.p_stop, and later checks leave their block when it is true.
 * p_f_datei_schreiben builds on p_f_datei_anlegen and pr_f_datei_zugriff_pruefen, and
 * p_v_dateien_speichern uses pr_f_dateiname_ohne_pfad to name each output file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Holds only static methods and keeps no state of its own; the state shared between calls is
    /// in cls_statics.p_eigenschaften: p_stop, p_letzter_ordner, the ini save format and the
    /// program name.
    /// </summary>
    internal class cls_datei
    {
        /// <summary>
        /// Writes each supporting document attached to the invoice into a folder the user chooses.
        /// Rows of l_rechnung_02.p_dt_enthaltene_dateien give the file names, and the same index
        /// into the filtered BG-24 list gives the bytes. Existing targets trigger an overwrite
        /// prompt or a save-as prompt. Cancelling the folder dialog or a save-as dialog leaves the
        /// method at once, with no summary message.
        /// </summary>
        internal static void p_v_dateien_speichern(cls_rechnung l_rechnung_02, frm_enthaltene_dateien l_frm_enthaltene_dateien)
        {
            cls_startwerte.p_v_default();

            List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS> gr_liste_zugferd_bg_24_2020 = null;
            Stream gr_datei = null;
            FileInfo gr_xml_datei = null;
            SaveFileDialog gr_speicherpfad_dialog = null;
            FolderBrowserDialog gr_dialog_richtung = null;
            DialogResult gr_result = DialogResult.None;
            List<string> gr_erfolg_liste = null;
            byte[] gr_bits_bytes_array = null;
            string gr_meldung = null;
            string gr_speicherpfad = null;
            string gr_datei_alt = null;
            string gr_datei_neu = null;
            // gr_ddd is the row index that is shared with the BG-24 list, gr_ccc numbers the try
            // blocks and gr_bbb numbers the argument checks. Each number is passed as text to the
            // error report, so a report points to the exact step that produced it.
            int gr_ddd = 0;
            int gr_ccc = 0;
            int gr_bbb = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;
            byte b_schleife_c = 0;

            // With a = 1 and b starting at 1, the loop body runs exactly once: after the first
            // pass b becomes 2 and the condition fails. A break inside works as an early exit from
            // the argument checks.
            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                gr_bbb += 1;
                // gr_bbb is 1 when this check runs and 2 for the form check, so the reported
                // number tells which argument was null.
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_bbb));
                }
                // Each check has its own break, so a failed check never goes on to the next one.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_bbb += 1;
                if (l_frm_enthaltene_dateien == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_bbb));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_b = 0;
            // Setting b_schleife_a to 0 makes the main loop condition (c, starting at 1, equal to
            // a) false. After a failed argument check nothing below runs.
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            b_schleife_c = 1;
            for (; b_schleife_c == b_schleife_a; b_schleife_c++)
            {

                gr_xml_datei = null;
                gr_speicherpfad = string.Empty;
                // The dialog's starting folder comes from the directory of the invoice's XML file.
                // If building the FileInfo throws, the exception is reported and gr_speicherpfad
                // stays empty, so the fallback to the last folder is used further down.
                try
                {
                    gr_ccc += 1;
                    gr_xml_datei = new FileInfo(l_rechnung_02.p_xml_datei);
                    gr_speicherpfad = gr_xml_datei.DirectoryName;
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                }

                gr_liste_zugferd_bg_24_2020 = null;
                // The ZUGFeRD part is preferred over the XRechnung part. If neither has a
                // descriptor, the list stays null and each later lookup of bytes throws inside its
                // try, so no row gets written.
                if (l_rechnung_02.p_zugferd.p_zugferd_descriptor != null)
                {
                    gr_liste_zugferd_bg_24_2020 = l_rechnung_02.p_zugferd.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
                }
                else if (l_rechnung_02.p_xrechnung.p_zugferd_descriptor != null)
                {
                    gr_liste_zugferd_bg_24_2020 = l_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
                }
                // only the entries with a file name, as cls_rechnung lists them in p_dt_enthaltene_dateien (row i = entry i)
                if (gr_liste_zugferd_bg_24_2020 != null) { gr_liste_zugferd_bg_24_2020 = gr_liste_zugferd_bg_24_2020.FindAll(l_bg_24 => !string.IsNullOrEmpty(l_bg_24.attached_document_filename) || !string.IsNullOrEmpty(l_bg_24.zgf_attached_document_dateiname)); }

                gr_dialog_richtung = null;
                gr_dialog_richtung = new FolderBrowserDialog();
                gr_dialog_richtung.Description = "Wählen Sie bitte einen Zielordner aus:";
                // Preselects the invoice's folder, else the folder remembered in p_letzter_ordner,
                // else the dialog's own default.
                if (!string.IsNullOrEmpty(gr_speicherpfad))
                {
                    gr_dialog_richtung.SelectedPath = gr_speicherpfad;
                }
                else
                {
                    if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_letzter_ordner))
                    {
                        gr_dialog_richtung.SelectedPath = cls_statics.p_eigenschaften.p_letzter_ordner;
                    }
                }
                // Lets the user create the target folder inside the dialog.
                gr_dialog_richtung.ShowNewFolderButton = true;

                gr_result = DialogResult.None;
                // If ShowDialog throws, gr_result stays None, and the test below returns as if the
                // user had cancelled.
                try
                {
                    gr_ccc += 1;
                    gr_result = gr_dialog_richtung.ShowDialog();
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                }

                // On cancel the method returns without changing p_letzter_ordner and without any
                // message.
                if (gr_result != DialogResult.OK)
                {
                    return;
                }

                gr_speicherpfad = string.Empty;
                gr_speicherpfad = gr_dialog_richtung.SelectedPath;
                // The chosen folder is stored as a full path, so the next folder or file dialog
                // that reads p_letzter_ordner starts there.
                cls_statics.p_eigenschaften.p_letzter_ordner = new DirectoryInfo(gr_dialog_richtung.SelectedPath).FullName;

                gr_erfolg_liste = null;
                gr_erfolg_liste = new List<string>();

                // gr_ddd must grow exactly once per row, including the path that skips a row.
                // Otherwise later rows would take the bytes of a different attachment.
                gr_ddd = 0;
                foreach (DataRow gr_datarow in l_rechnung_02.p_dt_enthaltene_dateien.Rows)
                {

                    //wenn datei bereits existiert ...
                    gr_datei_neu = string.Empty;
                    // The target is folder + backslash + the bare name from column 0. For example,
                    // folder C:\out and row value sub\rechnung.pdf give C:\out\rechnung.pdf.
                    gr_datei_neu += gr_speicherpfad;
                    gr_datei_neu += @"\";
                    gr_datei_neu += pr_f_dateiname_ohne_pfad(gr_datarow[0]);
                    // An existing target has to be deleted or renamed first, because the write
                    // below opens with FileMode.CreateNew, which throws when the file is present.
                    if (File.Exists(gr_datei_neu))
                    {

                        //meldung        
                        gr_meldung = string.Empty;
                        gr_meldung += "Soll die bereits existierende Datei";
                        gr_meldung += Environment.NewLine;
                        gr_meldung += gr_datei_neu;
                        gr_meldung += Environment.NewLine;
                        gr_meldung += "überschrieben werden?";

                        gr_result = DialogResult.None;
                        try
                        {
                            gr_ccc += 1;
                            // If the message box throws, gr_result stays None. That counts as No
                            // and leads to the rename question.
                            gr_result = MessageBox.Show(gr_meldung, "Warnung", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                        catch (Exception gl)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                        }

                        // Yes deletes the existing file. A failed delete is only reported, and the
                        // row still goes on to the write step.
                        if (gr_result == DialogResult.Yes)
                        {
                            try
                            {
                                gr_ccc += 1;
                                File.Delete(gr_datei_neu);
                            }
                            catch (Exception gl)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                            }
                        }
                        else
                        {
                            gr_meldung = string.Empty;
                            gr_meldung += "Soll die Datei";
                            gr_meldung += Environment.NewLine;
                            gr_meldung += "unter einem anderen Namen gespeichert werden?";

                            gr_result = DialogResult.None;
                            try
                            {
                                gr_ccc += 1;
                                // Here too, a message box that throws leaves None, which counts as
                                // No and skips the row.
                                gr_result = MessageBox.Show(gr_meldung, "Warnung", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            }
                            catch (Exception gl)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                            }

                            // Declining the rename skips this row. gr_ddd is advanced here because
                            // continue jumps past the increment at the end of the loop body. The
                            // file is not added to gr_erfolg_liste, so a skipped row does not
                            // block the all-saved message.
                            if (gr_result != DialogResult.Yes)
                            {
                                gr_ddd += 1;
                                continue;
                            }

                            gr_speicherpfad_dialog = null;
                            gr_speicherpfad_dialog = new SaveFileDialog();
                            gr_speicherpfad_dialog.Title = "Datei speichern unter:";
                            gr_speicherpfad_dialog.CheckPathExists = true;
                            gr_datei_alt = string.Empty;
                            gr_datei_alt += gr_speicherpfad;
                            gr_datei_alt += @"\";
                            gr_datei_alt += pr_f_dateiname_ohne_pfad(gr_datarow[0]);
                            // The save-as dialog starts on the original name in the chosen folder.
                            // The name picked there replaces gr_datei_neu, and its folder becomes
                            // p_letzter_ordner.
                            gr_speicherpfad_dialog.FileName = gr_datei_alt;

                            gr_result = DialogResult.None;
                            try
                            {
                                gr_ccc += 1;
                                gr_result = gr_speicherpfad_dialog.ShowDialog();
                            }
                            catch (Exception gl)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                            }

                            // Cancelling this dialog ends the whole method: later rows stay
                            // unwritten and no summary is shown.
                            if (gr_result != DialogResult.OK)
                            {
                                return;
                            }

                            gr_datei_neu = string.Empty;
                            gr_datei_neu = gr_speicherpfad_dialog.FileName;
                            cls_statics.p_eigenschaften.p_letzter_ordner = new FileInfo(gr_speicherpfad_dialog.FileName).DirectoryName;
                        }
                    }

                    gr_bits_bytes_array = null;
                    try
                    {
                        gr_ccc += 1;
                        // The bytes come from the filtered list at the row's index. An index past
                        // the end or a null list throws, the exception is reported, and
                        // gr_bits_bytes_array stays null, so this row writes nothing.
                        gr_bits_bytes_array = gr_liste_zugferd_bg_24_2020[gr_ddd].bits_bytes;
                    }
                    catch (Exception gl)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                    }

                    if (gr_bits_bytes_array != null)
                    {

                        gr_datei = null;
                        try
                        {
                            gr_ccc += 1;
                            // Disposing the BinaryWriter at the end of its using block also
                            // disposes the FileStream it wraps. The file is therefore closed
                            // before the existence check below.
                            gr_datei = new FileStream(gr_datei_neu, FileMode.CreateNew);
                            using (BinaryWriter gr_schreiber = new BinaryWriter(gr_datei))
                            {
                                gr_schreiber.Write(gr_bits_bytes_array, 0, gr_bits_bytes_array.Length);
                            }
                        }
                        catch (Exception gl)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                        }
                    }

                    // gr_erfolg_liste collects the targets that are not on disk after the write
                    // attempt, so it is a list of failures. An empty list means every row that got
                    // this far ended with a file present.
                    if (!File.Exists(gr_datei_neu))
                    {
                        gr_erfolg_liste.Add(gr_datei_neu);
                    }

                    gr_ddd += 1;
                } // foreach (DataRow gr_datarow in l_rechnung_02.p_dt_enthaltene_dateien.Rows)

                //erfolgsmeldung ...
                if (gr_erfolg_liste.Count == 0)
                {
                    // Only when nothing is listed: confirm, then close the attachments form.
                    cls_msgbox.p_f_frm_msgbox_information_ok("Alle Dateien wurden erfolgreich gespeichert.", false, null, true);

                    try
                    {
                        gr_ccc += 1;
                        // Invoke runs p_v_frm_close on the thread that created the form reached
                        // through the invoice object. An exception from Invoke is reported and
                        // does not propagate.
                        l_rechnung_02.p_frm_enthaltene_dateien.Invoke((MethodInvoker)delegate ()
                        {
                            l_rechnung_02.p_frm_enthaltene_dateien.p_v_frm_close();
                        });
                    }
                    catch (Exception gl)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_ccc));
                    }
                }
                else
                {
                    // Each missing file gets its own line under the heading, for example "-
                    // C:\out\a.pdf".
                    gr_meldung = string.Empty;
                    gr_meldung += "Diese Dateien wurden nicht gespeichert:";
                    foreach (var gr_erfolg in gr_erfolg_liste)
                    {
                        gr_meldung += Environment.NewLine;
                        gr_meldung += $"- {gr_erfolg}";
                    }
                    cls_msgbox.p_f_frm_msgbox_information_ok(gr_meldung, false, null, true);
                }
            } //for (; b_schleife_c == b_schleife_a; b_schleife_c++)
            b_schleife_c = 0;

            gr_liste_zugferd_bg_24_2020 = null;
            gr_datei = null;
            gr_xml_datei = null;
            gr_speicherpfad_dialog = null;
            gr_dialog_richtung = null;
            gr_erfolg_liste = null;
            gr_bits_bytes_array = null;
        }

        /// <summary>
        /// Saves the invoice descriptor l_zgf as an XML file picked in a save dialog. It returns
        /// true only after the file exists and the success message was shown. The format comes from
        /// the argument, or from the ini setting p_ini_e_rechnung_speichern_format when the
        /// argument is none. Individuell in either place opens frm_rechnung_speichern_optionen to
        /// ask. XRechnung writes version 2.3 with the XRechnung profile in UBL syntax; ZUGFeRD
        /// writes version 2.3 with the Comfort profile in CII syntax.
        /// </summary>
        internal static bool p_f_e_rechnung_speichern(s2industries.ZUGFeRD.InvoiceDescriptor l_zgf, pc_enum.xml_speichern_format l_xml_speichern_format)
        {
            cls_startwerte.p_v_default();

            frm_rechnung_speichern_optionen gr_frm = null;
            FileStream gr_fwrite = null;
            SaveFileDialog gr_speichern_dialog = null;
            DialogResult gr_result = DialogResult.None;
            string gr_datei = null;
            bool gr_erfolg = false;
            bool gr_bool = false;
            int gr_aaa = 0;
            int gr_abfrage = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;

            gr_erfolg = false;

            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                // The user is asked for the format when the caller passes Individuell, or passes
                // none while the ini setting is Individuell. Cancel, or any choice other than
                // XRechnung or ZUGFeRD, leaves the block, and the method returns false.
                if (l_xml_speichern_format == pc_enum.xml_speichern_format.Individuell
                    || (l_xml_speichern_format == pc_enum.xml_speichern_format.none && cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format == pc_enum.xml_speichern_format.Individuell))
                {

                    gr_frm = null;
                    gr_frm = new frm_rechnung_speichern_optionen();

                    gr_result = DialogResult.None;
                    gr_result = gr_frm.ShowDialog();

                    if (gr_result != DialogResult.OK)
                    {
                        break;
                    }

                    if (gr_frm.p_xml_speichern_format == pc_enum.xml_speichern_format.XRechnung)
                    {
                        // Overwriting l_xml_speichern_format with a concrete format sends the save
                        // step below into the argument branch rather than the ini branch.
                        l_xml_speichern_format = pc_enum.xml_speichern_format.XRechnung;
                    }
                    else if (gr_frm.p_xml_speichern_format == pc_enum.xml_speichern_format.ZUGFeRD)
                    {
                        l_xml_speichern_format = pc_enum.xml_speichern_format.ZUGFeRD;
                    }
                    else
                    {
                        break;
                    }
                }

                gr_speichern_dialog = null;
                gr_speichern_dialog = new SaveFileDialog();
                // With AddExtension and DefaultExt xml, a name typed without an extension is
                // completed, for example "rechnung" becomes "rechnung.xml".
                gr_speichern_dialog.AddExtension = true;
                gr_speichern_dialog.CheckPathExists = true;
                gr_speichern_dialog.Title = "Datei speichern unter";
                gr_speichern_dialog.ValidateNames = true;
                gr_speichern_dialog.DefaultExt = "xml";
                gr_speichern_dialog.Filter = "xml Dateien(*.xml)|*.xml|Alle Dateien(*.*)|*.*";

                gr_result = DialogResult.None;
                try
                {
                    gr_aaa += 1;
                    gr_result = gr_speichern_dialog.ShowDialog();
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_aaa));
                }

                // Cancel or a throwing dialog leaves the block with the result still false and no
                // message.
                if (gr_result != DialogResult.OK)
                {
                    break;
                }

                gr_datei = string.Empty;
                gr_datei = gr_speichern_dialog.FileName;
                try
                {
                    gr_aaa += 1;
                    gr_fwrite = null;
                    // FileMode.Create truncates an existing file, so the chosen file is replaced.
                    // The only confirmation is the save dialog's own overwrite prompt.
                    gr_fwrite = new FileStream(gr_datei, FileMode.Create, FileAccess.Write);
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_aaa));
                }

                //abfrage ...
                gr_abfrage += 1;
                // A null stream means opening failed. The report is numbered 1 by gr_abfrage, and
                // the break runs when p_stop comes back true.
                if (gr_fwrite == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                //speichern ...

                //optionen-format aus program.ini
                if (l_xml_speichern_format == pc_enum.xml_speichern_format.none)
                {
                    // When none was passed, the ini value picks one of the same two save variants
                    // as the argument branch below.
                    if (cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format == pc_enum.xml_speichern_format.Individuell)
                    {
                    }
                    else if (cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format == pc_enum.xml_speichern_format.XRechnung)
                    {
                        // Save writes directly into the open stream. Version, profile and syntax
                        // are fixed for each format and are not taken from the descriptor.
                        l_zgf.Save(gr_fwrite, s2industries.ZUGFeRD.ZUGFeRDVersion.Version23, s2industries.ZUGFeRD.Profile.XRechnung, s2industries.ZUGFeRD.ZUGFeRDFormats.UBL);
                    }
                    else if (cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format == pc_enum.xml_speichern_format.ZUGFeRD)
                    {
                        l_zgf.Save(gr_fwrite, s2industries.ZUGFeRD.ZUGFeRDVersion.Version23, s2industries.ZUGFeRD.Profile.Comfort, s2industries.ZUGFeRD.ZUGFeRDFormats.CII);
                    }
                }
                //aus userform
                else
                {
                    if (l_xml_speichern_format == pc_enum.xml_speichern_format.Individuell)
                    {
                    }
                    else if (l_xml_speichern_format == pc_enum.xml_speichern_format.XRechnung)
                    {
                        l_zgf.Save(gr_fwrite, s2industries.ZUGFeRD.ZUGFeRDVersion.Version23, s2industries.ZUGFeRD.Profile.XRechnung, s2industries.ZUGFeRD.ZUGFeRDFormats.UBL);
                    }
                    else if (l_xml_speichern_format == pc_enum.xml_speichern_format.ZUGFeRD)
                    {
                        l_zgf.Save(gr_fwrite, s2industries.ZUGFeRD.ZUGFeRDVersion.Version23, s2industries.ZUGFeRD.Profile.Comfort, s2industries.ZUGFeRD.ZUGFeRDFormats.CII);
                    }
                }

                try
                {
                    gr_aaa += 1;
                    gr_bool = false;
                    // Flush, then Close. gr_bool becomes true only if both calls return, and the
                    // check below uses it to end the method otherwise.
                    gr_fwrite.Flush();
                    gr_fwrite.Close();
                    gr_bool = true;
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_aaa));
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // The first existence test shows the user an error box with the path. The second
                // one, numbered 3, goes to the stop report. A file that is missing therefore gives
                // both a message and a false result.
                if (!File.Exists(gr_datei))
                {
                    cls_msgbox.p_f_frm_msgbox_error_ok($"Fehler beim Erstellen dieser Datei:\r\n{gr_datei}", false, null, true);
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!File.Exists(gr_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                cls_msgbox.p_f_frm_msgbox_information_ok($"Die Datei wurde erfolgreich erstellt.", false, null, true);
                // This is the only assignment that makes the method return true.
                gr_erfolg = true;
            }
            b_schleife_b = 0;

            gr_frm = null;
            gr_fwrite = null;
            gr_speichern_dialog = null;

            return gr_erfolg;
        }

        /// <summary>
        /// Copies l_datei to a sibling file named base_timestamp.ext; the timestamp comes from
        /// cls_texte.p_f_datum_zeit_string. A source file that does not exist counts as success and
        /// nothing is copied. An existing backup is deleted first when l_backup_ueberschreiben is
        /// true; otherwise it is kept and the method returns true without copying.
        /// l_meldung_anzeigen controls only the warning box shown when no backup exists at the end.
        /// </summary>
        internal static bool p_f_datei_backup_anlegen_v2(string l_datei, bool l_backup_ueberschreiben, bool l_meldung_anzeigen)
        {
            cls_startwerte.p_v_default();

            FileInfo gr_fi = null;
            string gr_neuer_pfad = null;
            string gr_meldung = null;
            string gr_name = null;
            string gr_pfad = null;
            string gr_ext = null;
            string gr_name_o_ext = null;
            int gr_length = 0;
            bool gr_erfolg = false;
            bool gr_bool_a = false;
            bool gr_bool_b = false;
            bool gr_exists = false;
            int gr_err = 0;
            int gr_abfrage = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;

            gr_erfolg = false;

            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                gr_abfrage += 1;
                // A null or empty path is check 1, and no file access happens before it.
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // An exception here is reported without being stored in p_stop. The null check on
                // gr_fi just below is what ends the method.
                try
                {
                    gr_err += 1;
                    gr_fi = null;
                    gr_fi = new FileInfo(l_datei);
                }
                catch (Exception gl)
                {
                    cls_try.p_f_err(gl, true, true, false, string.Format("{0}", gr_err));
                }

                //abfrage ...
                gr_abfrage += 1;
                if (gr_fi == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // When there is nothing to back up, the method succeeds without creating a file.
                if (!gr_fi.Exists)
                {
                    gr_erfolg = true;
                    break;
                }

                gr_name = string.Empty;
                gr_name = gr_fi.Name;          // der name mit der dateiendung      

                gr_pfad = string.Empty;
                gr_pfad = gr_fi.DirectoryName; // das verzeichnis

                gr_ext = string.Empty;
                gr_ext = gr_fi.Extension;      // die endung

                gr_length = 0;
                gr_length = gr_name.Length;

                //die endung wird abgeschnitten ...
                gr_length -= gr_ext.Length;

                //abfrage ...
                gr_abfrage += 1;
                // The base length is the name length minus the extension length. For example,
                // "rechnung.xml" gives 12 - 4 = 8, and "rechnung" is kept. A name that consists
                // only of an extension, such as ".xml", gives 0 and ends here. A name without an
                // extension keeps its full length.
                if (gr_length < 1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                //den text in der variablen 'gr_name_o_ext' abschneiden
                gr_name_o_ext = string.Empty;
                gr_name_o_ext = gr_name.Substring(0, gr_length);

                //abfrage ...
                gr_abfrage += 1;
                if (string.IsNullOrEmpty(gr_name_o_ext))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_neuer_pfad = string.Empty;
                // Example: source C:\daten\rechnung.xml gives C:\daten\rechnung_ + timestamp +
                // .xml. The backup lands in the same folder as the source.
                gr_neuer_pfad += gr_pfad + @"\";
                gr_neuer_pfad += gr_name_o_ext + "_";
                gr_neuer_pfad += cls_texte.p_f_datum_zeit_string();
                gr_neuer_pfad += gr_ext;

                //backup-datei gibt es bereits
                try
                {
                    gr_err += 1;
                    gr_bool_b = false;
                    gr_exists = false;
                    // gr_bool_b turns true only after File.Exists returns. The check below uses it
                    // to tell a completed test from one that threw.
                    gr_exists = File.Exists(gr_neuer_pfad);
                    gr_bool_b = true;
                }
                catch (Exception gl)
                {
                    cls_try.p_f_err(gl, true, true, false, string.Format("{0}", gr_err));
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool_b)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // If the backup exists and overwriting is off, gr_exists stays true. The copy is
                // skipped, and the method ends in success with the older backup left in place.
                if (gr_exists)
                {
                    if (l_backup_ueberschreiben == true)
                    {
                        gr_meldung = string.Empty;
                        gr_meldung += "Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                        gr_meldung += gr_neuer_pfad;
                        gr_bool_a = false;
                        // cls_dateisystem.p_f_datei_loeschen receives the error text to use if
                        // deletion fails. A false result goes to the stop report.
                        gr_bool_a = cls_dateisystem.p_f_datei_loeschen(gr_neuer_pfad, gr_meldung);

                        //abfrage ...
                        gr_abfrage += 1;
                        if (!gr_bool_a)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                        }
                        if (cls_statics.p_eigenschaften.p_stop) { break; }

                        //die datei gibt es immer noch ...
                        try
                        {
                            gr_err += 1;
                            gr_bool_b = false;
                            gr_exists = false;
                            // This re-test after deletion sets gr_exists, which decides below
                            // whether the copy runs.
                            gr_exists = File.Exists(gr_neuer_pfad);
                            gr_bool_b = true;
                        }
                        catch (Exception gl)
                        {
                            cls_try.p_f_err(gl, true, true, false, string.Format("{0}", gr_err));
                        }

                        //abfrage ...
                        gr_abfrage += 1;
                        if (!gr_bool_b)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                        }
                        if (cls_statics.p_eigenschaften.p_stop) { break; }
                    }
                }

                if (!gr_exists)
                {
                    //backup-datei anlegen ...
                    try
                    {
                        gr_err += 1;
                        gr_bool_b = false;
                        // With overwrite set to false, File.Copy throws if the target appeared in
                        // the meantime. The exception ends the method through gr_bool_b.
                        File.Copy(l_datei, gr_neuer_pfad, false);
                        gr_bool_b = true;
                    }
                    catch (Exception gl)
                    {
                        cls_try.p_f_err(gl, true, true, false, string.Format("{0}", gr_err));
                    }

                    //abfrage ...
                    gr_abfrage += 1;
                    if (!gr_bool_b)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }

                    //überprüfung ...
                    try
                    {
                        gr_err += 1;
                        gr_bool_b = false;
                        gr_exists = false;
                        // Confirms that the copy landed. This gr_exists value is what the final
                        // checks use.
                        gr_exists = File.Exists(gr_neuer_pfad);
                        gr_bool_b = true;
                    }
                    catch (Exception gl)
                    {
                        cls_try.p_f_err(gl, true, true, false, string.Format("{0}", gr_err));
                    }

                    //abfrage ...
                    gr_abfrage += 1;
                    if (!gr_bool_b)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                    }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }

                //überprüfung ...
                if (!gr_exists)
                {
                    // The warning box appears only on request; the stop report below runs in
                    // either case.
                    if (l_meldung_anzeigen)
                    {
                        gr_meldung = string.Empty;
                        gr_meldung += "Diese Datei konnte nicht angelegt/erstellt werden: ";
                        gr_meldung += Environment.NewLine;
                        gr_meldung += gr_neuer_pfad;
                        cls_msgbox.p_f_frm_msgbox_warnung_ok(gr_meldung, true, null, true);
                    }
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_exists)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_erfolg = true;
            }
            b_schleife_b = 0;

            gr_fi = null;

            return gr_erfolg;
        }

        /// <summary>
        /// Makes sure l_datei exists, creating it empty when needed and leaving an existing file
        /// unchanged. Returns true when the file is present afterwards. A null or empty path, or a
        /// null encoding, ends the method before any file access.
        /// </summary>
        internal static bool p_f_datei_anlegen(string l_datei, Encoding l_encoding)
        {
            cls_startwerte.p_v_default();

            StreamWriter gr_sw = null;
            bool gr_erfolg = false;
            bool gr_bool = false;
            bool gr_bool_erfolg = false;
            int gr_err = 0;
            int gr_abfrage = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;
            byte b_schleife_c = 0;

            gr_erfolg = false;
            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                gr_abfrage += 1;
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_abfrage += 1;
                if (l_encoding == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            b_schleife_c = 1;
            for (; b_schleife_c == b_schleife_a; b_schleife_c++)
            {
                gr_bool = false;
                // An existing file counts as success without being opened, so its content and
                // encoding stay as they are.
                gr_bool = File.Exists(l_datei);
                if (gr_bool)
                {
                    gr_erfolg = true;
                    break;
                }

                //datei anlegen und direkt mit close schließen
                //!!!
                //bekannte fehlermeldungen
                //wenn datei anlegen nicht geht
                //The caller of the method doesn't have access permission to the path
                //keine schreibrecht für verzeichnis
                //Unable to access the drive or container with specified path
                //Drive/Container doesn't exist with the specified path

                gr_sw = null;
                try
                {
                    gr_err += 1;
                    gr_bool_erfolg = false;

                    // l_encoding is compared by reference with the shared Encoding.UTF8 instance.
                    // File.CreateText uses UTF-8 without a byte order mark, so a new UTF-8 file
                    // stays at zero bytes. A StreamWriter with an encoding that has a preamble
                    // writes that preamble when it is disposed, even without text.
                    if (l_encoding == Encoding.UTF8)
                    {
                        using (gr_sw = File.CreateText(l_datei))
                        {
                        }
                    }
                    else
                    {
                        using (gr_sw = new StreamWriter(l_datei, false, l_encoding))
                        {
                        }
                    }

                    // Reached only if the using block closed without an exception.
                    gr_bool_erfolg = true;
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_err));
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool_erfolg)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                //abfrage, nachdem der vorgang abgeschlossen ist
                gr_bool = false;
                // Re-checks the disk after the writer has been disposed; creation counts as done
                // only if the file is visible.
                gr_bool = File.Exists(l_datei);

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_erfolg = true;
            }
            b_schleife_c = 0;

            gr_sw = null;

            return gr_erfolg;

            //bekannte fehlermeldungen
            //wenn bereits geöffnet ...
            //The process cannot access the file 'W:\TEST-Text.txt' because it is being used by another process.
        }

        /// <summary>
        /// Appends l_meldung as one line to l_datei in l_encoding. It runs in stages: argument
        /// checks, the empty-message case, creating the file through p_f_datei_anlegen unless it
        /// already exists, waiting until it opens for writing through pr_f_datei_zugriff_pruefen,
        /// and then the append. A failure in any stage shows a warning with the text and returns
        /// false.
        /// </summary>
        internal static bool p_f_datei_schreiben(string l_datei, string l_meldung, Encoding l_encoding)
        {
            cls_startwerte.p_v_default();

            StreamWriter gr_sw = null;
            bool gr_erfolg = false;
            bool gr_bool = false;
            bool gr_bool_erfolg = false;
            int gr_err = 0;
            int gr_abfrage = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;
            byte b_schleife_c = 0;
            byte b_schleife_d = 0;
            byte b_schleife_e = 0;
            byte b_schleife_f = 0;

            gr_erfolg = false;
            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                gr_abfrage += 1;
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_abfrage += 1;
                if (l_encoding == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            //meldung ist leer
            b_schleife_c = 1;
            for (; b_schleife_c == b_schleife_a; b_schleife_c++)
            {
                //keine meldung
                if (string.IsNullOrEmpty(l_meldung))
                {
                    // b_schleife_a = 0 skips creation, the access check and writing, and gr_erfolg
                    // = true keeps the final warning quiet. So null or empty text returns true
                    // without touching the file, even if the file does not exist.
                    b_schleife_a = 0;
                    gr_erfolg = true;
                    break;
                }

                //datei gibt es bereits
                gr_bool = false;
                // gr_bool carries the existence result into the next block, where true skips
                // creation.
                gr_bool = File.Exists(l_datei);
            }
            b_schleife_c = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            //datei- anlegen und direkt mit close schließen
            b_schleife_d = 1;
            for (; b_schleife_d == b_schleife_a; b_schleife_d++)
            {
                //hat schon funktioniert
                if (gr_bool) { break; }

                //datei anlegen ...
                gr_bool = false;
                // p_f_datei_anlegen repeats the argument checks and also returns true for a file
                // that already exists. Its own failures may already have changed p_stop.
                gr_bool = p_f_datei_anlegen(l_datei, l_encoding);

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_bool = false;
                gr_bool = File.Exists(l_datei);

                //fehlermeldung
                if (!gr_bool)
                {
                    // The visible warning comes first; the numbered stop below handles the same
                    // condition.
                    cls_meldungen.p_v_warn_meldung_anzeigen("Diese Datei konnte nicht angelegt/erstellt werden: ", l_datei);
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_d = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            //datei muss geöffnet sein
            b_schleife_e = 1;
            for (; b_schleife_e == b_schleife_a; b_schleife_e++)
            {
                //ist die datei offen, geladen, gleich welcher prozeß?
                gr_bool = false;
                // Waits up to about a second for the file to open for writing before giving up;
                // see pr_f_datei_zugriff_pruefen.
                gr_bool = pr_f_datei_zugriff_pruefen(l_datei);

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_e = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            //die meldung wird in die datei geschrieben
            b_schleife_f = 1;
            for (; b_schleife_f == b_schleife_a; b_schleife_f++)
            {
                gr_sw = null;
                try
                {
                    gr_err += 1;
                    gr_bool_erfolg = false;

                    // With append true the text goes to the end of the file, and WriteLine adds
                    // the writer's line break. For example, writing "abc" into a file that holds
                    // "x" plus a line break gives two lines.
                    using (gr_sw = new StreamWriter(l_datei, true, l_encoding))
                    {
                        gr_sw.WriteLine(l_meldung);
                    }

                    gr_bool_erfolg = true;
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_err));
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool_erfolg)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_erfolg = true;
            }
            b_schleife_f = 0;

            // Also warns when p_stop is true, so a stop in any earlier stage shows the text that
            // was not written.
            if ((!gr_erfolg) || (cls_statics.p_eigenschaften.p_stop))
            {
                cls_meldungen.p_v_warn_meldung_anzeigen("Diese Meldung konnte nicht geschrieben werden: ", l_meldung);
            }

            //aufräumen ...
            gr_sw = null;

            return gr_erfolg;
        }

        /// <summary>
        /// Creates l_datei with zero bytes through File.Create. It returns true when
        /// cls_dateisystem.p_f_datei_ordner_existiert then reports the file. Unlike
        /// p_f_datei_anlegen, an existing file is emptied rather than kept.
        /// </summary>
        internal static bool p_f_datei_bytestream_anlegen(string l_datei)
        {
            cls_startwerte.p_v_default();

            FileStream gr_fstream = null;
            bool gr_erfolg = false;
            bool gr_bool = false;
            bool gr_bool_erfolg = false;
            int gr_err = 0;
            int gr_abfrage = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;
            byte b_schleife_c = 0;

            gr_erfolg = false;
            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                gr_abfrage += 1;
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            //datei anlegen und direkt mit close schließen
            //!!!
            //bekannte fehlermeldungen
            //wenn datei anlegen nicht geht
            //The caller of the method doesn't have access permission to the path
            //keine schreibrecht für verzeichnis
            //Unable to access the drive or container with specified path
            //Drive/Container doesn't exist with the specified path

            b_schleife_c = 1;
            for (; b_schleife_c == b_schleife_a; b_schleife_c++)
            {
                gr_fstream = null;
                try
                {
                    gr_err += 1;
                    gr_bool_erfolg = false;
                    // The empty using block closes the stream right away, so the file is not left
                    // open for later writers.
                    using (gr_fstream = File.Create(l_datei))
                    {
                    }
                    gr_bool_erfolg = true;
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_err));
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool_erfolg)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                //abfrage, nachdem der vorgang abgeschlossen ist
                gr_bool = false;
                // Existence is checked through cls_dateisystem instead of File.Exists, and a false
                // result goes to the stop report.
                gr_bool = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_erfolg = true;
            }
            b_schleife_c = 0;

            gr_fstream = null;

            return gr_erfolg;

            //bekannte fehlermeldungen
            //wenn bereits geöffnet ...
            //The process cannot access the file 'W:\TEST-Text.txt' because it is being used by another process.
        }

        /// <summary>
        /// Writes l_byte_array to l_datei, replacing any previous content, and returns true when
        /// the file is found afterwards. A null array returns true without touching the file. An
        /// empty array still creates the file, or truncates it to zero bytes.
        /// </summary>
        internal static bool p_f_bytestream_schreiben(string l_datei, byte[] l_byte_array)
        {
            cls_startwerte.p_v_default();

            FileStream gr_fstream = null;
            bool gr_erfolg = false;
            bool gr_bool = false;
            bool gr_bool_erfolg = false;
            int gr_err = 0;
            int gr_abfrage = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;
            byte b_schleife_c = 0;

            gr_erfolg = false;
            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                gr_abfrage += 1;
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            b_schleife_c = 1;
            for (; b_schleife_c == b_schleife_a; b_schleife_c++)
            {
                if (l_byte_array == null)
                {
                    // Null data counts as success, and no file is created or changed.
                    b_schleife_a = 0;
                    gr_erfolg = true;
                    break;
                }

                gr_fstream = null;
                try
                {
                    gr_err += 1;
                    gr_bool_erfolg = false;
                    // FileMode.Create truncates an existing file, so no old bytes remain. For
                    // example, 10 bytes written over a 100-byte file give a 10-byte file.
                    using (gr_fstream = new FileStream(l_datei, FileMode.Create, FileAccess.Write))
                    {
                        gr_fstream.Write(l_byte_array, 0, l_byte_array.Length);
                    }
                    gr_bool_erfolg = true;
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_err));
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool_erfolg)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                //abfrage, nachdem der vorgang abgeschlossen ist
                gr_bool = false;
                // The method succeeds only if this existence check finds the file after the stream
                // was closed.
                gr_bool = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, false);

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                gr_erfolg = true;
            }
            b_schleife_c = 0;

            gr_fstream = null;

            return gr_erfolg;

            //bekannte fehlermeldungen
            //wenn bereits geöffnet ...
            //The process cannot access the file 'W:\TEST-Text.txt' because it is being used by another process.
        }

        /// <summary>
        /// Reads a text file line by line into a new list. Returns null when the path is empty, the
        /// existence check fails or reading throws. An existing empty file gives an empty list, not
        /// null.
        /// </summary>
        internal static List<string> p_f_datei_in_string_liste_einlesen(string l_datei, System.Text.Encoding l_codepage)
        {
            cls_startwerte.p_v_default();

            StreamReader gr_sr = null;
            List<string> l_liste_string = null;
            List<string> gr_liste = null;
            bool gr_bool = false;
            int gr_err = 0;
            int gr_abfrage = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;
            byte b_schleife_c = 0;

            gr_liste = null;

            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                gr_abfrage += 1;
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            b_schleife_c = 1;
            for (; b_schleife_c == b_schleife_a; b_schleife_c++)
            {
                //datei-existiert-abfrage
                gr_bool = false;
                // The file must already exist; a false result ends the method before anything is
                // opened.
                gr_bool = cls_dateisystem.p_f_datei_ordner_existiert(l_datei, pc_enum.dateisystem_modus.datei, true);

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                if (l_codepage == null)
                {
                    // Encoding.Default depends on the runtime and the system, so the same file may
                    // decode differently on another machine.
                    l_codepage = System.Text.Encoding.Default;
                }

                l_liste_string = null;
                l_liste_string = new List<string>();

                gr_sr = null;
                try
                {
                    gr_err += 1;
                    gr_bool = false;
                    gr_sr = null;
                    using (gr_sr = new StreamReader(l_datei, l_codepage))
                    {
                        // ReadLine removes CR, LF or CRLF, and a final line break adds no empty
                        // entry: "a\r\nb\r\n" yields a and b, while "a\r\n\r\nb" yields a, an
                        // empty string and b. A byte order mark in the file overrides l_codepage,
                        // because this StreamReader constructor detects it.
                        while (!gr_sr.EndOfStream)
                        {
                            l_liste_string.Add(gr_sr.ReadLine());
                        }
                    }
                    gr_bool = true;
                }
                catch (Exception gl)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_err));
                }

                //abfrage ...
                gr_abfrage += 1;
                if (!gr_bool)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // The list is returned only after a complete read, so a failure part-way through
                // never hands out a partial list.
                gr_liste = l_liste_string;
            }
            b_schleife_c = 0;

            gr_sr = null;
            l_liste_string = null;

            return gr_liste;
        }

        /// <summary>
        /// Returns the part after the last backslash, slash or colon, so a row value with a path or
        /// drive prefix still gives a plain name. For example, C:\a\b.pdf gives b.pdf, x/y.txt
        /// gives y.txt and C:b.pdf gives b.pdf. Null or DBNull give an empty string, and so does a
        /// value ending in a separator.
        /// </summary>
        private static string pr_f_dateiname_ohne_pfad(object l_name)
        {
            string gr_name = Convert.ToString(l_name) ?? string.Empty;
            int gr_pos = gr_name.LastIndexOfAny(new[] { '\\', '/', ':' });
            return gr_pos >= 0 ? gr_name.Substring(gr_pos + 1) : gr_name;
        }

        /// <summary>
        /// Returns true as soon as l_datei can be opened for writing, trying up to 11 times with
        /// 100 ms pauses. A file that does not exist also fails, because FileMode.Open does not
        /// create it. On failure it shows a warning box with the path and returns false.
        /// </summary>
        private static bool pr_f_datei_zugriff_pruefen(string l_datei)
        {
            cls_startwerte.p_v_default();

            string gr_meldung = null;
            bool gr_erfolg = false;
            bool gr_schleife_datei_steht_schon = false;
            int gr_max_anzahl_schleifen = 0;
            int gr_schleife_zaehler = 0;
            int gr_err = 0;
            int gr_abfrage = 0;
            byte b_schleife_a = 0;
            byte b_schleife_b = 0;
            byte b_schleife_c = 0;

            gr_erfolg = false;

            b_schleife_a = 1;
            b_schleife_b = 1;
            for (; b_schleife_b == b_schleife_a; b_schleife_b++)
            {
                gr_abfrage += 1;
                // Unlike the other methods here, this check passes a different flag pattern to
                // cls_stop.p_f_err.
                if (string.IsNullOrEmpty(l_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, true, string.Format("{0}", gr_abfrage));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            b_schleife_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) { b_schleife_a = 0; }

            //die datei muss existieren und sich im schreib-modus öffnen lassen
            //bis zu 11mal, alle 100 millisekunden, wird versucht, die datei zu öffnen
            //die geschlossene datei sollte immer ein true als übergabewert bekommen.
            b_schleife_c = 1;
            for (; b_schleife_c == b_schleife_a; b_schleife_c++)
            {
                gr_schleife_datei_steht_schon = false;
                gr_max_anzahl_schleifen = 0;
                // There are 11 attempts, with a 100 ms sleep after each failed one. A file that
                // stays locked therefore costs 11 sleeps, about 1.1 seconds, before the message.
                gr_max_anzahl_schleifen = 11;
                gr_schleife_zaehler = 0;
                while (gr_schleife_zaehler < gr_max_anzahl_schleifen)
                {
                    try
                    {
                        // FileShare.Write lets other writers open the file while the test holds
                        // it. The using block releases the handle at once, so the caller can open
                        // the file next.
                        using (File.Open(l_datei, FileMode.Open, FileAccess.Write, FileShare.Write))
                        {
                            gr_schleife_datei_steht_schon = true;
                        }
                    }
                    catch (Exception)
                    {
                        gr_schleife_datei_steht_schon = false;
                    }

                    if (gr_schleife_datei_steht_schon == true) { break; }
                    System.Threading.Thread.Sleep(100);
                    gr_schleife_zaehler += 1;
                }
                gr_schleife_zaehler = 0;

                if (!gr_schleife_datei_steht_schon)
                {
                    gr_meldung = string.Empty;
                    gr_meldung += "Auf diese Datei kann nicht zugegriffen werden: ";
                    gr_meldung += Environment.NewLine;
                    gr_meldung += Environment.NewLine;
                    gr_meldung += l_datei;

                    try
                    {
                        gr_err += 1;
                        // A TopMost form that is never displayed serves as the owner, so the
                        // warning appears above other windows. The using block disposes the form
                        // afterwards.
                        using (Form gr_hilfe_form = new Form { TopMost = true }) MessageBox.Show(gr_hilfe_form, gr_meldung, cls_statics.p_eigenschaften.p_programm_name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception gl)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(gl, false, true, false, string.Format("{0}", gr_err));
                    }
                }

                // The result reflects only the last attempt of the retry loop.
                if (gr_schleife_datei_steht_schon)
                {
                    gr_erfolg = true;
                }                
            }
            b_schleife_c = 0;

            return gr_erfolg;
        }
    } //	internal class cls_datei
} //namespace pelronor

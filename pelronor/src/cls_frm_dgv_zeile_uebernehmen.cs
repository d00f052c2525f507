/*
 * Copies what a user entered in a frm_dgv_zeile dialog into the invoice model and mirrors it into
 * a grid of the form p_frm_rechnung_erstellen_03, with one method per kind of row. A typical
 * method first checks its argument. It then picks the target object by p_frm_arbeit_modus: neu
 * builds one, and bearbeiten takes the edited row's Tag. It fills that object through private
 * helpers that find dialog controls by name suffix, stores it on p_BG_00_INVOICE, and adds or
 * changes the grid row through Invoke on the form's UI thread. Several methods then recalculate
 * amounts. Failures set the shared flag cls_statics.p_eigenschaften.p_stop, and every method works
 * in single-pass for loops that break can leave early.
 */
namespace pelronor
{
    /// <summary>
    /// The class has no fields and every member is static. State flows only through the
    /// frm_dgv_zeile argument, the objects it references, and the shared
    /// cls_statics.p_eigenschaften properties p_stop and p_dummy.
    /// </summary>
    internal class cls_frm_dgv_zeile_uebernehmen
    {
        /// <summary>
        /// Stores one additional supporting document (reference, description, external location)
        /// from the dialog and shows it in the grid. Returns true once the pass reaches its end. A
        /// null argument, or a missing or wrongly typed row in bearbeiten mode, makes it return
        /// false.
        /// </summary>
        internal static bool p_f_referenzen(frm_dgv_zeile l_frm_dgv_zeile)
        {
            // von hier
            /// <summary>
            /// "Invokation" verwenden (siehe unten)
            /// Quelle: https://stackoverflow.com/a/6480240
            /// Quelle: https://www.codeproject.com/Tips/491597/Understanding-threads-in-Csharp
            /// </summary>
            // bis hier

            cls_startwerte.p_v_default();

            // Target object of the pass. In neu mode it is freshly built; in bearbeiten mode it is
            // the very object held as the grid row's Tag, so writing its fields changes that Tag
            // object in place.
            cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;

            bool f_rueckgabe = false;

            // Numbers each check in order, so the text passed to cls_stop.p_f_err tells which
            // check failed. Traced for bearbeiten: a null argument gives "1", a null row "2", a
            // wrong Tag type "3" and a null target "4". In neu mode the row checks are skipped, so
            // the null-target check reports "2".
            int f_excspt_count = 0;

            // Loop counters for the single-pass idiom: one counter is set to 1 and the loop runs
            // while another equals it, so the body runs at most once and break jumps past the rest
            // of the pass.
            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = false;

            s0 = 1;
            // Guard pass: it runs once, because s1 starts at 1 and becomes 2 after the increment,
            // which no longer equals s0.
            for (s1 = 1; s1 == s0; s1++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    // Whatever p_f_err returns becomes the shared stop flag, and the check after
                    // the loop reads only that flag to decide whether the work pass runs.
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s1 = 0;
            // Zeroing s0 makes the work loop condition s2 == s0 false from the start (1 is not 0),
            // so the body is skipped and the method returns false.
            if (cls_statics.p_eigenschaften.p_stop == true) { s0 = 0; }
            for (s2 = 1; s2 == s0; s2++)
            {
                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;

                // neu mode builds a new document bound to the form's invoice p_rechnung_02; it
                // goes into the invoice list only further down, after its fields are filled.
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
                        = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_rechnung_02);
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        // Writes a marker string to the shared p_dummy property; nothing in this
                        // class reads it back, so it does not change the flow.
                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        // bearbeiten mode needs the grid row being edited, because the document to
                        // change is taken from its Tag.
                        if (l_frm_dgv_zeile.p_dgv_row == null)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        // Leaves the pass even when p_f_err did not set the stop flag, so the row
                        // is never dereferenced while it is null.
                        if (l_frm_dgv_zeile.p_dgv_row == null) { break; }

                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        // Compares exact runtime types, so a Tag object of a derived type counts
                        // as a mismatch just like an unrelated one.
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS))
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        // As with the null row, this break does not depend on the stop flag, so a
                        // wrong Tag type ends the pass.
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)) { break; }
                        // After the exact type check above, this as-cast cannot yield null.
                        l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
                            = l_frm_dgv_zeile.p_dgv_row.Tag as cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
                    }
                    else
                    {
                        // datenbank_uebernahme assigns nothing, so the target stays null and
                        // reaches the null check below.
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                f_excspt_count++;
                // Last gate before the fields are written; it covers any mode that produced no
                // object, such as datenbank_uebernahme.
                if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                // Each field comes from the text control whose name ends with the given suffix; a
                // missing control yields an empty string rather than null.
                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference
                    = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_kennung");

                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description
                    = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_beschreibung");

                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.external_document_location
                    = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_verweis");

                // Only neu adds the document to p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS; in
                // bearbeiten the object taken from the row is changed in place and not added
                // again.
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    l_frm_dgv_zeile.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT);

                    try
                    {
                        // Control.Invoke runs the delegate synchronously on the thread that owns
                        // the form and rethrows any exception from it here, so the catch below
                        // also covers failures inside the grid update. The list entry is already
                        // added at that point and is not removed if this fails.
                        l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                        {
                            // Passes the display values in the order reference, description,
                            // location, the same order the change call below uses, plus the
                            // document itself as a separate argument.
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_hinzufuegen
                                (new object[]
                                {
                                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference,
                                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description,
                                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.external_document_location
                                }
                                , l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT);
                        });
                    }
                    catch (System.Exception f_try_exception)
                    {
                        // A caught exception only updates the stop flag through cls_try.p_f_err.
                        // The count text here is the fixed "1" rather than f_excspt_count, and the
                        // pass still runs on to set the result true.
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err
                                (
                                f_try_exception
                                , false
                                , true
                                , false
                                , string.Format("{0}", 1)
                                );
                    }
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        try
                        {
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                            {
                                // The change call gets only the values, in the same order as the
                                // add call; the object is not passed because the row's Tag already
                                // is this document.
                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_aendern
                                (new object[]
                                        {
                                            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference,
                                            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description,
                                            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.external_document_location
                                }
                                );
                            });
                        }
                        catch (System.Exception f_try_exception)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_try.p_f_err
                                    (
                                    f_try_exception
                                    , false
                                    , true
                                    , false
                                    , string.Format("{0}", 1)
                                    );
                        }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                // Reached after either grid call, including one whose exception was caught above,
                // so true here means the pass got to its end.
                f_rueckgabe = true;
            }
            s2 = 0;
            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;

            return f_rueckgabe;
        }

        /// <summary>
        /// Stores one invoice note (subject code and note text) from the dialog and shows it in the
        /// grid, with the same mode handling and checks as p_f_referenzen. Returns true once the
        /// pass reaches its end, and false when the argument, row or Tag check stops it.
        /// </summary>
        internal static bool p_f_bemerkung(frm_dgv_zeile l_frm_dgv_zeile)
        {
            // von hier
            /// <summary>
            /// "Invokation" verwenden (siehe unten)
            /// Quelle: https://stackoverflow.com/a/6480240
            /// Quelle: https://www.codeproject.com/Tips/491597/Understanding-threads-in-Csharp
            /// </summary>
            // bis hier

            cls_startwerte.p_v_default();

            cls_BG_01_INVOICE_NOTE l_BG_01_INVOICE_NOTE = null;

            string lStr_x = null;

            bool f_rueckgabe = false;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = false;

            s0 = 1;
            s1 = 1;
            // Same single-pass guard with the counters rotated: s2 loops while it equals s1, and
            // the work loop uses s0 against s1, so s1 is the counter zeroed on a stop.
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {
                l_BG_01_INVOICE_NOTE = null;

                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    // neu builds a new note bound to the form's p_rechnung_02.
                    l_BG_01_INVOICE_NOTE = new cls_BG_01_INVOICE_NOTE(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_rechnung_02);
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        if (l_frm_dgv_zeile.p_dgv_row == null)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row == null) { break; }

                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        // The Tag must be exactly a cls_BG_01_INVOICE_NOTE; a Tag of any other
                        // type ends the pass through the unconditional break below.
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_01_INVOICE_NOTE))
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_01_INVOICE_NOTE)) { break; }
                        l_BG_01_INVOICE_NOTE
                            = l_frm_dgv_zeile.p_dgv_row.Tag as cls_BG_01_INVOICE_NOTE;
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                f_excspt_count++;
                if (l_BG_01_INVOICE_NOTE == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lStr_x = string.Empty;
                lStr_x = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_bemerkung");
                // The raw text from the control ending in "_bemerkung" goes through
                // cls_texte.p_f_dgv_text_aufbereiten before it is stored, and the grid later shows
                // this stored value, not the raw input.
                l_BG_01_INVOICE_NOTE.note = cls_texte.p_f_dgv_text_aufbereiten(lStr_x);

                // The subject code comes from the list control named "kennung" inside the
                // "cls_BG_01_INVOICE_NOTE" group; if no such control exists, the helper returns an
                // empty string and reports no error.
                l_BG_01_INVOICE_NOTE.subject_code = pr_f_wert_aus_uc_cob_liste_uebernehmen(l_frm_dgv_zeile, "kennung", "cls_BG_01_INVOICE_NOTE");

                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    // Only neu appends to p_liste_BG_01_INVOICE_NOTES; bearbeiten already works on
                    // the row's own object.
                    l_frm_dgv_zeile.p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Add(l_BG_01_INVOICE_NOTE);

                    try
                    {
                        l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                        {
                            // Grid values are the subject code first, then the note, matching the
                            // order the change call uses below.
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_hinzufuegen
                            (new object[]
                                {
                                    l_BG_01_INVOICE_NOTE.subject_code,
                                    l_BG_01_INVOICE_NOTE.note,
                                }
                            , l_BG_01_INVOICE_NOTE);
                        });
                    }
                    catch (System.Exception f_try_exception)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err
                                (
                                f_try_exception
                                , false
                                , true
                                , false
                                , string.Format("{0}", 1)
                                );
                    }
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        try
                        {
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                            {
                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_aendern
                                (new object[]
                                        {
                                            l_BG_01_INVOICE_NOTE.subject_code,
                                            l_BG_01_INVOICE_NOTE.note,
                                        }
                                );
                            });
                            // The result is set here as well as at the end of the pass; no break
                            // lies between the two, so the outcome is the same.
                            f_rueckgabe = true;
                        }
                        catch (System.Exception f_try_exception)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_try.p_f_err
                                    (
                                    f_try_exception
                                    , false
                                    , true
                                    , false
                                    , string.Format("{0}", 1)
                                    );
                        }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                f_rueckgabe = true;
            }
            s0 = 0;
            l_BG_01_INVOICE_NOTE = null;
            return f_rueckgabe;
        }

        /// <summary>
        /// Stores one document-level charge (when p_zuschlag is set) or allowance (when p_abschlag
        /// is set) from the dialog, shows it in the grid, and then recalculates the invoice
        /// amounts. Returns true only when the recalculation also succeeds. A failed check, a
        /// missing mode choice or a false result from p_f_berechnen makes it return false.
        /// </summary>
        internal static bool p_f_zu_und_abschlaege(frm_dgv_zeile l_frm_dgv_zeile)
        {
            // von hier
            /// <summary>
            /// "Invokation" verwenden (siehe unten)
            /// Quelle: https://stackoverflow.com/a/6480240
            /// Quelle: https://www.codeproject.com/Tips/491597/Understanding-threads-in-Csharp
            /// </summary>
            // bis hier

            cls_startwerte.p_v_default();

            // At most one of these two is set by the mode branches below, chosen by the dialog's
            // p_zuschlag and p_abschlag flags.
            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
            cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGE = null;

            // Calculator object, rebuilt at the start of the pass and used once, after the grid is
            // updated.
            cls_berechnungen_betraege_neu_neu l_berechnung = null;

            bool f_rueckgabe = false;

            bool lBoo_due;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;
            byte s3 = 0;

            f_rueckgabe = false;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s3 = 1; s3 == s1; s3++)
            {
                l_berechnung = null;
                l_berechnung = new cls_berechnungen_betraege_neu_neu();

                l_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
                l_BG_21_DOCUMENT_LEVEL_CHARGE = null;

                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    // p_zuschlag is tested first here and in every later branch, so with both
                    // flags set the entry becomes a charge and p_abschlag is ignored. Example:
                    // p_zuschlag true and p_abschlag true build only a
                    // cls_BG_21_DOCUMENT_LEVEL_CHARGES.
                    if (l_frm_dgv_zeile.p_zuschlag == true)
                    {
                        l_BG_21_DOCUMENT_LEVEL_CHARGE
                            = new cls_BG_21_DOCUMENT_LEVEL_CHARGES(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_rechnung_02);
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_abschlag == true)
                        {
                            l_BG_20_DOCUMENT_LEVEL_ALLOWANCE
                                = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_rechnung_02);
                        }
                    }
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        if (l_frm_dgv_zeile.p_dgv_row == null)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row == null) { break; }

                        // In bearbeiten the expected Tag type follows the flags: a charge needs
                        // cls_BG_21_DOCUMENT_LEVEL_CHARGES and an allowance needs
                        // cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES. With neither flag set, no Tag is
                        // read and both targets stay null.
                        if (l_frm_dgv_zeile.p_zuschlag == true)
                        {
                            cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                            f_excspt_count++;
                            if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_21_DOCUMENT_LEVEL_CHARGES))
                            {
                                cls_statics.p_eigenschaften.p_stop =
                                    cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                            }
                            if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                            if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_21_DOCUMENT_LEVEL_CHARGES)) { break; }
                            l_BG_21_DOCUMENT_LEVEL_CHARGE
                                = l_frm_dgv_zeile.p_dgv_row.Tag as cls_BG_21_DOCUMENT_LEVEL_CHARGES;
                        }
                        else
                        {
                            if (l_frm_dgv_zeile.p_abschlag == true)
                            {
                                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                                f_excspt_count++;
                                if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES))
                                {
                                    cls_statics.p_eigenschaften.p_stop =
                                        cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                                }
                                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                                if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES)) { break; }
                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCE
                                    = l_frm_dgv_zeile.p_dgv_row.Tag as cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES;
                            }
                        }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                f_excspt_count++;
                // Passes when at least one target exists; with neither flag set both are null and
                // this check hands the failure to p_f_err.
                if (l_BG_20_DOCUMENT_LEVEL_ALLOWANCE == null && l_BG_21_DOCUMENT_LEVEL_CHARGE == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                // Shows the request to choose a mode and leaves the pass when neither flag is set.
                // With both targets null, this point is reached only if the null check above left
                // the stop flag unset.
                if (l_frm_dgv_zeile.p_abschlag == false)
                {
                    if (l_frm_dgv_zeile.p_zuschlag == false)
                    {
                        cls_msgbox.p_f_frm_msgbox_information_ok("Bitte einen Modus wählen:\r\nZuschlag oder Abschlag", false);

                        break;
                    }
                }

                if (l_frm_dgv_zeile.p_zuschlag == true)
                {
                    lBoo_due = false;
                    // Fills the charge through the shared helper, which accepts either kind as
                    // cls_BG_99_ALLOWANCES_CHARGES; "reason_code" names the list control holding
                    // the reason code.
                    lBoo_due =
                        pr_f_zu_und_abschlagwerte_uebernehmen(l_frm_dgv_zeile, l_BG_21_DOCUMENT_LEVEL_CHARGE, "reason_code");
                    // Copies p_prozent_grundbetrag_ist_positionssumme from the dialog onto the
                    // object's matching bits_ field after the helper has written the amounts.
                    l_BG_21_DOCUMENT_LEVEL_CHARGE.bits_prozent_grundbetrag_ist_positionssumme =
                        l_frm_dgv_zeile.p_prozent_grundbetrag_ist_positionssumme;
                }
                else
                {
                    if (l_frm_dgv_zeile.p_abschlag == true)
                    {
                        lBoo_due = false;
                        lBoo_due =
                            pr_f_zu_und_abschlagwerte_uebernehmen(l_frm_dgv_zeile, l_BG_20_DOCUMENT_LEVEL_ALLOWANCE, "reason_code");
                        // Same copy for the allowance branch.
                        l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.bits_prozent_grundbetrag_ist_positionssumme =
                            l_frm_dgv_zeile.p_prozent_grundbetrag_ist_positionssumme;
                    }
                }

                // Only neu appends to the invoice's charge or allowance list. The append happens
                // before the grid row is added, so the list already holds the entry when the row
                // appears.
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    if (l_frm_dgv_zeile.p_zuschlag == true)
                    {
                        l_frm_dgv_zeile.p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(l_BG_21_DOCUMENT_LEVEL_CHARGE);


                        try
                        {
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                            {
                                // Six grid values in fixed order: VAT category code, reason,
                                // percentage, base amount, VAT rate, amount. The allowance branch
                                // and both change calls use the same order.
                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_hinzufuegen
                                (new object[]
                                {
                                    l_BG_21_DOCUMENT_LEVEL_CHARGE.vat_category_code,
                                    l_BG_21_DOCUMENT_LEVEL_CHARGE.reason,
                                    l_BG_21_DOCUMENT_LEVEL_CHARGE.percentage,
                                    l_BG_21_DOCUMENT_LEVEL_CHARGE.base_amount,
                                    l_BG_21_DOCUMENT_LEVEL_CHARGE.vat_rate,
                                    l_BG_21_DOCUMENT_LEVEL_CHARGE.amount
                                }
                                , l_BG_21_DOCUMENT_LEVEL_CHARGE);
                            });
                        }
                        catch (System.Exception f_try_exception)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_try.p_f_err
                                    (
                                    f_try_exception
                                    , false
                                    , true
                                    , false
                                    , string.Format("{0}", 1)
                                    );
                        }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_abschlag == true)
                        {
                            l_frm_dgv_zeile.p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(l_BG_20_DOCUMENT_LEVEL_ALLOWANCE);

                            try
                            {
                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                                {
                                    // The same six values for an allowance, in the same order as
                                    // for a charge, with the allowance object as the second
                                    // argument.
                                    l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_hinzufuegen
                                    (new object[]
                                    {
                                        l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.vat_category_code,
                                        l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.reason,
                                        l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.percentage,
                                        l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.base_amount,
                                        l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.vat_rate,
                                        l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount
                                    }
                                    , l_BG_20_DOCUMENT_LEVEL_ALLOWANCE);
                                });
                            }
                            catch (System.Exception f_try_exception)
                            {
                                cls_statics.p_eigenschaften.p_stop =
                                    cls_try.p_f_err
                                        (
                                        f_try_exception
                                        , false
                                        , true
                                        , false
                                        , string.Format("{0}", 1)
                                        );
                            }
                        }
                    }
                }
                else
                {
                    // bearbeiten changes only the row's values; the object itself was already
                    // updated in place by the helper above.
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        if (l_frm_dgv_zeile.p_zuschlag == true)
                        {
                            try
                            {
                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                                {
                                    l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_aendern
                                    (new object[]
                                        {
                                            l_BG_21_DOCUMENT_LEVEL_CHARGE.vat_category_code,
                                            l_BG_21_DOCUMENT_LEVEL_CHARGE.reason,
                                            l_BG_21_DOCUMENT_LEVEL_CHARGE.percentage,
                                            l_BG_21_DOCUMENT_LEVEL_CHARGE.base_amount,
                                            l_BG_21_DOCUMENT_LEVEL_CHARGE.vat_rate,
                                            l_BG_21_DOCUMENT_LEVEL_CHARGE.amount
                                        }
                                    );
                                });
                            }
                            catch (System.Exception f_try_exception)
                            {
                                cls_statics.p_eigenschaften.p_stop =
                                    cls_try.p_f_err
                                        (
                                        f_try_exception
                                        , false
                                        , true
                                        , false
                                        , string.Format("{0}", 1)
                                        );
                            }
                        }
                        else
                        {
                            if (l_frm_dgv_zeile.p_abschlag == true)
                            {
                                try
                                {
                                    l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                                    {
                                        l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_aendern
                                        (new object[]
                                            {
                                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.vat_category_code,
                                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.reason,
                                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.percentage,
                                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.base_amount,
                                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.vat_rate,
                                                l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount
                                            }
                                        );
                                    });
                                }
                                catch (System.Exception f_try_exception)
                                {
                                    cls_statics.p_eigenschaften.p_stop =
                                        cls_try.p_f_err
                                            (
                                            f_try_exception
                                            , false
                                            , true
                                            , false
                                            , string.Format("{0}", 1)
                                            );
                                }
                            }
                        }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                lBoo_due = false;
                // Runs the calculation on p_frm_rechnung_erstellen_03 after the grid and list are
                // updated. A false result makes the method return false, while the entry just
                // added or changed stays in place.
                lBoo_due = l_berechnung.p_f_berechnen(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03);
                f_excspt_count++;
                if (lBoo_due == false)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_rueckgabe = true;
            }
            s3 = 0;
            l_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
            l_BG_21_DOCUMENT_LEVEL_CHARGE = null;
            l_berechnung = null;

            return f_rueckgabe;
        }

        /// <summary>
        /// Takes the optional paid amount and rounding amount from the dialog into the invoice's
        /// document totals, recalculates, and refills the totals display. Each value is read only
        /// when its node under "cls_BG_22_DOCUMENT_TOTALS" in the form's tree view is checked.
        /// Returns false when a needed numeric box is missing or the calculation fails.
        /// </summary>
        internal static bool p_f_vorauszahlung_und_rundungswert(frm_dgv_zeile l_frm_dgv_zeile)
        {
            // von hier
            /// <summary>
            /// "Invokation" verwenden (siehe unten)
            /// Quelle: https://stackoverflow.com/a/6480240
            /// Quelle: https://www.codeproject.com/Tips/491597/Understanding-threads-in-Csharp
            /// </summary>
            // bis hier

            cls_startwerte.p_v_default();

            cls_berechnungen_betraege_neu_neu l_berechnung = null;

            // Numeric box looked up per total; it is reused for the paid amount and then for the
            // rounding amount.
            ns_bits_controls.uc_textbox_zahl l_uc_textbox_zahl = null;

            string lStr_x = null;
            decimal lDec_x;
            lDec_x = 0;

            bool f_rueckgabe = false;
            bool lBoo_x = false;

            int f_try_count = 0;
            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = false;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s0 = 0; }
            for (s1 = 1; s1 == s0; s1++)
            {
                l_berechnung = null;
                l_berechnung = new cls_berechnungen_betraege_neu_neu();

                // All three mode branches are empty, so what follows runs the same for every mode.
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                lBoo_x = false;
                // The checked state of the "paid_amount" node under "cls_BG_22_DOCUMENT_TOTALS"
                // decides whether the paid amount is taken at all; an unchecked node leaves the
                // stored total untouched.
                lBoo_x = l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes["paid_amount"].Checked;
                if (lBoo_x == true)
                {
                    l_uc_textbox_zahl = null;
                    // Looks up the numeric box whose name ends in "paid_amount"; a missing box
                    // counts as an error only because the checked node says a value is expected.
                    l_uc_textbox_zahl = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("paid_amount");
                    f_excspt_count++;
                    if (l_uc_textbox_zahl == null)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                    // Empty text leaves the previous paid_amount in place instead of writing a
                    // zero.
                    if (string.IsNullOrEmpty(l_uc_textbox_zahl.Text) == false)
                    {
                        lStr_x = string.Empty;
                        lStr_x = l_uc_textbox_zahl.Text;

                        lDec_x = 0;
                        // The text is parsed to a decimal (with 2 as the second argument) and then
                        // formatted by cls_konvertierung.p_f_decimal_to_string_v1, so the total
                        // holds that converter's format rather than the text as typed.
                        lDec_x = cls_zahlen.p_f_convert_to_decimal_v1(lStr_x, 2);

                        lStr_x = string.Empty;
                        lStr_x = cls_konvertierung.p_f_decimal_to_string_v1(lDec_x);
                        l_frm_dgv_zeile.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount = lStr_x;
                    }
                }

                lBoo_x = false;
                // Same steps for the rounding amount, driven by the "rounding_amount" node and box
                // and written to rounding_amount.
                lBoo_x = l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes["rounding_amount"].Checked;
                if (lBoo_x == true)
                {
                    l_uc_textbox_zahl = null;
                    l_uc_textbox_zahl = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("rounding_amount");
                    f_excspt_count++;
                    if (l_uc_textbox_zahl == null)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                    if (string.IsNullOrEmpty(l_uc_textbox_zahl.Text) == false)
                    {
                        lStr_x = string.Empty;
                        lStr_x = l_uc_textbox_zahl.Text;

                        lDec_x = 0;
                        lDec_x = cls_zahlen.p_f_convert_to_decimal_v1(lStr_x, 2);

                        lStr_x = string.Empty;
                        lStr_x = cls_konvertierung.p_f_decimal_to_string_v1(lDec_x);
                        l_frm_dgv_zeile.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount = lStr_x;
                    }
                }

                lBoo_x = false;
                // Runs after both totals are written; a false result ends the pass before the
                // display is refilled.
                lBoo_x = l_berechnung.p_f_berechnen(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03);
                f_excspt_count++;
                if (lBoo_x == false)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                try
                {
                    f_try_count++;
                    // Refills the document totals controls on the UI thread, using the form and
                    // its p_zgf_neu. f_try_count is 1 here, which is the text passed on a caught
                    // exception, and the result is still set true afterwards.
                    l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                    {
                        cls_vorbefuellen.p_v_vorbefuellen_BG_22_DOCUMENT_TOTALS(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03, l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_zgf_neu);
                    });
                }
                catch (System.Exception f_try_exception)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err
                            (
                            f_try_exception
                            , false
                            , true
                            , false
                            , string.Format("{0}", f_try_count)
                            );
                }

                f_rueckgabe = true;
            }
            s1 = 0;
            l_berechnung = null;
            l_uc_textbox_zahl = null;

            return f_rueckgabe;
        }

        /// <summary>
        /// Applies an edited VAT breakdown row. Category id, exemption reason code and exemption
        /// reason go into the row's cls_BG_99_TAX_SUB_TOTAL, the grid row is redrawn, and the
        /// matching tax rate entry is updated. Only bearbeiten sets a target; in neu and
        /// datenbank_uebernahme the object stays null and the null check below hands that to
        /// p_f_err.
        /// </summary>
        internal static bool p_f_umsatzsteueraufschluesselung(frm_dgv_zeile l_frm_dgv_zeile)
        {
            // von hier
            /// <summary>
            /// "Invokation" verwenden (siehe unten)
            /// Quelle: https://stackoverflow.com/a/6480240
            /// Quelle: https://www.codeproject.com/Tips/491597/Understanding-threads-in-Csharp
            /// </summary>
            // bis hier

            cls_startwerte.p_v_default();

            cls_steuersatz l_steuersatz = null;

            cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_SUB_TOTAL = null;

            ns_bits_controls.uc_cob_liste l_uc_cob_liste = null;
            ns_bits_controls.uc_textbox_text l_uc_textbox_text = null;

            string lStr_id_alt = null;
            string lStr_id = null;

            bool f_rueckgabe = false;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = false;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s0 = 0; }
            for (s1 = 1; s1 == s0; s1++)
            {
                l_BG_99_TAX_SUB_TOTAL = null;

                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        if (l_frm_dgv_zeile.p_dgv_row == null)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row == null) { break; }

                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        // The Tag must be exactly cls_BG_99_TAX_SUB_TOTAL; any other type ends the
                        // pass through the unconditional break below.
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_99_TAX_SUB_TOTAL))
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_99_TAX_SUB_TOTAL)) { break; }
                        l_BG_99_TAX_SUB_TOTAL
                            = l_frm_dgv_zeile.p_dgv_row.Tag as cls_BG_99_TAX_SUB_TOTAL;
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                f_excspt_count++;
                if (l_BG_99_TAX_SUB_TOTAL == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                l_uc_cob_liste = null;
                // Reads the category id from the list control "id" in the
                // "cls_BG_23_VAT_BREAKDOWN" group. If the control is missing, the pass ends with
                // false without touching the stop flag.
                l_uc_cob_liste = l_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("id", "cls_BG_23_VAT_BREAKDOWN");
                if (l_uc_cob_liste == null) { break; }
                lStr_id = string.Empty;
                lStr_id = l_uc_cob_liste.p_textbox.Text;

                cls_statics.p_eigenschaften.p_dummy = "TODO";

                lStr_id_alt = string.Empty;
                // Keeps the id from before this edit; the tax rate lookup further down needs it,
                // because the subtotal's own id is overwritten next.
                lStr_id_alt = l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id;

                cls_statics.p_eigenschaften.p_dummy = "TODO";
                l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id = lStr_id;

                l_uc_cob_liste = null;
                l_uc_cob_liste = l_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("steuerbefreiungsgrund_code", "cls_BG_23_VAT_BREAKDOWN");
                if (l_uc_cob_liste == null) { break; }
                // The exemption reason code comes from the list control ending in
                // "steuerbefreiungsgrund_code". A missing control ends the pass silently, and by
                // then the id has already been changed.
                l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code = l_uc_cob_liste.p_textbox.Text;

                l_uc_textbox_text = null;
                l_uc_textbox_text = l_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_f_uc_textbox_text_nach_name_endswith("steuerbefreiungsgrund");
                if (l_uc_textbox_text == null) { break; }
                // The exemption reason text comes from the text box ending in
                // "steuerbefreiungsgrund"; a missing box ends the pass silently as well.
                l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason = l_uc_textbox_text.Text;

                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        try
                        {
                            cls_statics.p_eigenschaften.p_dummy = "TODO";
                            // Redraws the row with id, reason code and reason, then taxable
                            // amount, percent and tax amount. The last three pass through
                            // cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung for
                            // display only; the stored strings are not changed.
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                            {
                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_aendern
                                (new object[]
                                {
                                    l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id,
                                    l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code,
                                    l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason,
                                    cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_99_TAX_SUB_TOTAL.category_taxable_amount),
                                    cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent),
                                    cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_99_TAX_SUB_TOTAL.category_tax_amount)
                                }
                                );
                            });

                            l_steuersatz = null;
                            // Finds the tax rate entry from the subtotal and the pre-edit id kept
                            // in lStr_id_alt; no match leaves the tax rate list unchanged.
                            l_steuersatz = l_frm_dgv_zeile.p_BG_00_INVOICE.p_rechnung_02.p_liste_steuersaetze.p_f_steuersatz(l_BG_99_TAX_SUB_TOTAL, lStr_id_alt);
                            if (l_steuersatz != null)
                            {
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                // Enum.Parse turns the new id into a TaxCategoryCodes member by
                                // name or numeric value. Text that matches neither throws
                                // ArgumentException, which the catch below turns into the stop
                                // flag after the grid row has already been redrawn.
                                l_steuersatz.p_tax_category_code_enum
                                    = (s2industries.ZUGFeRD.TaxCategoryCodes)System.Enum.Parse(typeof(s2industries.ZUGFeRD.TaxCategoryCodes), l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id);
                                cls_statics.p_eigenschaften.p_dummy = "TODO";
                                // Keeps the id on the tax rate's own subtotal in step with the
                                // edited one.
                                l_steuersatz.p_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id
                                    = l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id;
                            }
                        }
                        catch (System.Exception f_try_exception)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_try.p_f_err
                                    (
                                    f_try_exception
                                    , false
                                    , true
                                    , false
                                    , string.Format("{0}", 1)
                                    );
                        }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                f_rueckgabe = true;
            }
            s1 = 0;
            l_steuersatz = null;
            l_BG_99_TAX_SUB_TOTAL = null;
            l_uc_cob_liste = null;
            l_uc_textbox_text = null;

            return f_rueckgabe;
        }

        /// <summary>
        /// Stores an invoice line from the dialog. It sets the line's level, copies bookkeeping
        /// fields onto the dialog's p_BG_25_INVOICE_LINE, adds or changes the row in the grid whose
        /// name ends in "BG_25_INVOICE_LINE", and recalculates amounts. Returns true only if every
        /// check passes, the line grid is found and the calculation succeeds.
        /// </summary>
        internal static bool p_f_positionen(frm_dgv_zeile l_frm_dgv_zeile)
        {
            // von hier
            /// <summary>
            /// "Invokation" verwenden (siehe unten)
            /// Quelle: https://stackoverflow.com/a/6480240
            /// Quelle: https://www.codeproject.com/Tips/491597/Understanding-threads-in-Csharp
            /// </summary>
            // bis hier

            cls_startwerte.p_v_default();

            cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE = null;

            cls_berechnungen_betraege_neu_neu l_berechnung = null;

            ns_bits_controls.uc_dgv l_uc_dgv = null;

            System.Windows.Forms.TextBox l_textbox = null;

            System.Data.DataTable lDat_tab_basis = null;
            System.Data.DataTable lDat_tab_detail = null;

            bool f_rueckgabe = false;
            bool lBoo_due;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = false;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {

                l_berechnung = null;
                l_berechnung = new cls_berechnungen_betraege_neu_neu();

                l_BG_25_INVOICE_LINE = null;
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    // neu works directly on the line object the dialog already holds.
                    l_BG_25_INVOICE_LINE = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE;
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        if (l_frm_dgv_zeile.p_dgv_row == null)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row == null) { break; }

                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        // Exact type match: the row's Tag must be a cls_BG_25_INVOICE_LINE itself.
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_25_INVOICE_LINE))
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_25_INVOICE_LINE)) { break; }
                        // bearbeiten takes the line from the edited row's Tag, which can be a
                        // different object from the dialog's p_BG_25_INVOICE_LINE.
                        l_BG_25_INVOICE_LINE = l_frm_dgv_zeile.p_dgv_row.Tag as cls_BG_25_INVOICE_LINE;
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                            // datenbank_uebernahme also uses the dialog's line, and later adds it
                            // the same way neu does.
                            l_BG_25_INVOICE_LINE = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE;
                        }
                    }
                }

                f_excspt_count++;
                if (l_BG_25_INVOICE_LINE == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                l_textbox = null;
                // The level comes from the numeric box ending in "_ebene". Empty text keeps the
                // current bits_ebene; otherwise Convert.ToInt32 parses the text, so "2" sets level
                // 2.
                l_textbox = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("_ebene");
                if (string.IsNullOrEmpty(l_textbox.Text) == false)
                {
                    l_BG_25_INVOICE_LINE.bits_ebene = System.Convert.ToInt32(l_textbox.Text);
                }

                // Copies level, index, parent index and the analysed flag from the working line
                // onto the dialog's line. In neu and datenbank_uebernahme both are the same
                // object, so these are self-assignments; in bearbeiten they carry the row's values
                // over.
                l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.bits_ebene = l_BG_25_INVOICE_LINE.bits_ebene;
                l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.bits_index = l_BG_25_INVOICE_LINE.bits_index;
                l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.bits_parent_index = l_BG_25_INVOICE_LINE.bits_parent_index;
                l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.p_wurde_analysiert = l_BG_25_INVOICE_LINE.p_wurde_analysiert;

                // From here on the dialog's line is the one stored and shown, also in bearbeiten,
                // where the row's Tag object was used until now.
                l_BG_25_INVOICE_LINE = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE;

                l_uc_dgv = null;
                // Substring(4) drops the first four characters, so the lookup searches for a grid
                // whose name ends in "BG_25_INVOICE_LINE".
                l_uc_dgv = l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_dic_aller_uc_dgv.p_f_uc_dgv_liste_nach_name_endswith("cls_BG_25_INVOICE_LINE".Substring(4));
                f_excspt_count++;
                // Without the line grid nothing can be added or changed. If the stop flag gets
                // set, the pass ends here before any list change.
                if (l_uc_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    // neu appends the line to p_liste_BG_25_INVOICE_LINES before giving it an
                    // index.
                    l_frm_dgv_zeile.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Add(l_BG_25_INVOICE_LINE);

                    // Inside this try the index becomes the grid's current row count plus one,
                    // read before the row is added; with 4 rows the new line gets index 5.
                    try
                    {
                        // von hier
                        /// <summary>
                        /// bits_index muss mindestens die Zeilenanzahl + 1 sein
                        /// </summary>
                        // bis hier
                        l_BG_25_INVOICE_LINE.bits_index = l_uc_dgv.Rows.Count + 1;

                        l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                        {
                            // Ten display values: index, level, line identifier, the seller's item
                            // id and the item name (both passed through
                            // cls_texte.p_f_xml_text_aufbereiten), quantity, unit code, net price,
                            // VAT rate and line net amount. The change call and the
                            // datenbank_uebernahme add use the same order.
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_hinzufuegen
                            (new object[]
                                {
                                    l_BG_25_INVOICE_LINE.bits_index,
                                    l_BG_25_INVOICE_LINE.bits_ebene,
                                    l_BG_25_INVOICE_LINE.line_identifier.identifier,
                                    cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier),
                                    cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name),
                                    l_BG_25_INVOICE_LINE.bits_quantity_dec,
                                    l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code,
                                    l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec,
                                    l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_item_vat_rate_dec,
                                    l_BG_25_INVOICE_LINE.bits_line_net_amount_dec
                                }
                                , l_BG_25_INVOICE_LINE);
                        });
                    }
                    catch (System.Exception f_try_exception)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err
                                (
                                f_try_exception
                                , false
                                , true
                                , false
                                , string.Format("{0}", 1)
                                );
                    }
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        try
                        {
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                            {
                                // bearbeiten only changes the row's values; the index shown is the
                                // one copied from the Tag object above.
                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_aendern
                                (new object[]
                                        {
                                            l_BG_25_INVOICE_LINE.bits_index,
                                            l_BG_25_INVOICE_LINE.bits_ebene,
                                            l_BG_25_INVOICE_LINE.line_identifier.identifier,
                                            cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier),
                                            cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name),
                                            l_BG_25_INVOICE_LINE.bits_quantity_dec,
                                            l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code,
                                            l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec,
                                            l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_item_vat_rate_dec,
                                            l_BG_25_INVOICE_LINE.bits_line_net_amount_dec
                                        }
                                );
                            });
                        }
                        catch (System.Exception f_try_exception)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_try.p_f_err
                                    (
                                    f_try_exception
                                    , false
                                    , true
                                    , false
                                    , string.Format("{0}", 1)
                                    );
                        }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                            // datenbank_uebernahme repeats the neu steps: append to the list, set
                            // the index to the row count plus one, and add a row with the line
                            // object.
                            l_frm_dgv_zeile.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Add(l_BG_25_INVOICE_LINE);

                            try
                            {
                                l_BG_25_INVOICE_LINE.bits_index = l_uc_dgv.Rows.Count + 1;

                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                                {
                                    l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_hinzufuegen
                                    (new object[]
                                        {
                                    l_BG_25_INVOICE_LINE.bits_index,
                                    l_BG_25_INVOICE_LINE.bits_ebene,
                                    l_BG_25_INVOICE_LINE.line_identifier.identifier,
                                    cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier),
                                            cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name),
                                    l_BG_25_INVOICE_LINE.bits_quantity_dec,
                                    l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code,
                                    l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec,
                                    l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.bits_item_vat_rate_dec,
                                    l_BG_25_INVOICE_LINE.bits_line_net_amount_dec
                                        }
                                    , l_BG_25_INVOICE_LINE);
                                });
                            }
                            catch (System.Exception f_try_exception)
                            {
                                cls_statics.p_eigenschaften.p_stop =
                                    cls_try.p_f_err
                                        (
                                        f_try_exception
                                        , false
                                        , true
                                        , false
                                        , string.Format("{0}", 1)
                                        );
                            }


                        }
                    }
                }

                lBoo_due = false;
                // The calculation runs after the row is in place; a false result makes the method
                // return false while the line stays in the list and the grid.
                lBoo_due = l_berechnung.p_f_berechnen(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03);
                f_excspt_count++;
                if (lBoo_due == false)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_rueckgabe = true;
            }
            s1 = 0;

            lDat_tab_basis = cls_dispose.p_f_dispose_datatable(lDat_tab_basis);
            lDat_tab_detail = cls_dispose.p_f_dispose_datatable(lDat_tab_detail);

            l_BG_25_INVOICE_LINE = null;
            l_berechnung = null;
            l_uc_dgv = null;
            l_textbox = null;

            lDat_tab_basis = null;
            lDat_tab_detail = null;

            return f_rueckgabe;
        }

        /// <summary>
        /// Stores a supporting document that can carry an embedded file. The identifier in
        /// "_kennung" is required. In neu the file named in "_dateiname" is read and kept as bytes
        /// and as Base64; in bearbeiten the entry is removed from list and grid and then added back
        /// with the new field values. Returns false when the identifier is empty, a row or Tag
        /// check fails, or the remove, delete or add step fails.
        /// </summary>
        internal static bool p_f_anlage_dateien(frm_dgv_zeile l_frm_dgv_zeile)
        {
            cls_startwerte.p_v_default();

            cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;

            System.Windows.Forms.TextBox l_textbox = null;

            System.IO.FileInfo lfit_x = null;

            string lStr_x = null;
            string lStr_kennung = null;

            byte[] lByt_bytes = null;

            bool f_rueckgabe = false;
            bool lBoo_x = false;

            // f_try_count numbers the guarded steps for cls_try.p_f_err: in bearbeiten the remove
            // is 1, the delete 2 and the add 3; in neu only the add runs, as 1.
            int f_try_count = 0;
            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = false;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {
                l_textbox = null;
                // Identifier box ending in "_kennung"; a missing box stops the method before any
                // mode handling.
                l_textbox = l_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_f_uc_textbox_text_nach_name_endswith("_kennung");
                f_excspt_count++;
                if (l_textbox == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                lStr_kennung = string.Empty;
                lStr_kennung = l_textbox.Text;

                // Both this block and the next test the same condition, so an empty identifier
                // first shows a message to the user and then is reported to p_f_err.
                if (string.IsNullOrEmpty(lStr_kennung) == true)
                {
                    lStr_x = string.Empty;
                    lStr_x += "Es muss eine Kennung angegeben werden.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(lStr_x, true);
                }

                f_excspt_count++;
                if (string.IsNullOrEmpty(lStr_kennung) == true)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;

                // The target is chosen as in p_f_referenzen: a new object in neu, the row's Tag in
                // bearbeiten, and nothing in datenbank_uebernahme.
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
                        = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_rechnung_02);
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        if (l_frm_dgv_zeile.p_dgv_row == null)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row == null) { break; }

                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS))
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                        if (l_frm_dgv_zeile.p_dgv_row.Tag.GetType() != typeof(cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)) { break; }
                        l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
                            = l_frm_dgv_zeile.p_dgv_row.Tag as cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                f_excspt_count++;
                // Catches datenbank_uebernahme, where no document is assigned.
                if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                // bearbeiten replaces rather than edits in place. The object is removed from the
                // invoice list and its grid row deleted, then both are added back below with the
                // new values, so the entry ends up last in the list.
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                {
                    try
                    {
                        f_try_count++;
                        lBoo_x = false;
                        // lBoo_x becomes true whenever Remove returns without throwing, including
                        // when the object was not in the list and Remove returned false.
                        l_frm_dgv_zeile.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Remove(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT);
                        lBoo_x = true;
                    }
                    catch (System.Exception f_try_exception)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err
                                (
                                f_try_exception
                                , false
                                , true
                                , false
                                , string.Format("{0}", f_try_count)
                                );
                    }

                    f_excspt_count++;
                    if (lBoo_x == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                    try
                    {
                        f_try_count++;
                        lBoo_x = false;
                        // Deletes, on the UI thread, the row that
                        // p_v_aktuelles_uc_dgv_selektierte_zeile_loeschen treats as selected in
                        // the current grid; lBoo_x turns true only if Invoke returns without an
                        // exception.
                        l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                        {
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_aktuelles_uc_dgv_selektierte_zeile_loeschen();
                        });
                        lBoo_x = true;
                    }
                    catch (System.Exception f_try_exception)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err
                                (
                                f_try_exception
                                , false
                                , true
                                , false
                                , string.Format("{0}", f_try_count)
                                );
                    }

                    f_excspt_count++;
                    if (lBoo_x == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                }

                // The fields are written after the remove step, so in bearbeiten the object is off
                // the list while it changes.
                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference
                    = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_kennung");

                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description
                    = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_beschreibung");

                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.external_document_location
                    = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_verweis");

                // Also takes the MIME format from the box ending in "_mime", a field
                // p_f_referenzen does not set.
                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_attached_doc_mime_format
                    = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_mime");

                // eingebettetes Dokument wird nur bei Neuanlage aus der Datei eingelesen;
                // bei geänderten Einträgen wird nur der Dateiname übernommen
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    l_textbox = null;
                    // Only neu reads the file. The plain text box ending in "_dateiname" holds its
                    // path, and an empty or missing box leaves the file name, bytes and Base64
                    // unset.
                    l_textbox = l_frm_dgv_zeile.p_dic_aller_textbox.p_f_textbox_nach_name_endswith("_dateiname");
                    if (l_textbox != null && !string.IsNullOrEmpty(l_textbox.Text))
                    {
                        lfit_x = null;
                        lfit_x = new System.IO.FileInfo(l_textbox.Text);

                        if (lfit_x != null)
                        {
                            // FileInfo.Name keeps only the last path part; a path ending in
                            // \belege\scan.pdf stores "scan.pdf".
                            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_attached_document_dateiname = lfit_x.Name;
                        }

                        lByt_bytes = null;
                        lByt_bytes = System.IO.File.ReadAllBytes(l_textbox.Text);
                        l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.bits_bytes = lByt_bytes;
                        // Both the raw bytes and their Base64 form are kept. Base64 needs four
                        // characters for each started group of three bytes, so a 10-byte file
                        // becomes 16 characters.
                        l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.attached_document = System.Convert.ToBase64String(lByt_bytes);
                    }
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        // bearbeiten keeps the bytes already on the object and takes only the file
                        // name, from the plain text box (l_alte_textbox true) instead of the
                        // uc_textbox_text set.
                        l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_attached_document_dateiname
                            = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_dateiname", true);
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                // Runs in every mode that got this far, so neu adds the new entry and bearbeiten
                // puts the removed one back.
                l_frm_dgv_zeile.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT);

                try
                {
                    f_try_count++;
                    lBoo_x = false;
                    // Adds five values to the grid (the three from p_f_referenzen plus MIME format
                    // and file name), with the document as the second argument.
                    l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                    {
                        l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_hinzufuegen
                        (new object[]
                            {
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference,
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description,
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.external_document_location,
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_attached_doc_mime_format,
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_attached_document_dateiname
                            }
                        , l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT);
                    });
                    lBoo_x = true;
                }
                catch (System.Exception f_try_exception)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err
                            (
                            f_try_exception
                            , false
                            , true
                            , false
                            , string.Format("{0}", f_try_count)
                            );
                }

                f_excspt_count++;
                if (lBoo_x == false)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_rueckgabe = true;
            }
            s1 = 0;
            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;
            l_textbox = null;
            lfit_x = null;
            lByt_bytes = null;
            return f_rueckgabe;
        }

        /// <summary>
        /// Copies the payment due date and payment terms into p_BG_00_INVOICE itself, not into a
        /// list, and shows them as a grid row. In neu the form's add button is switched off after
        /// the row is added. Returns true once the pass reaches its end.
        /// </summary>
        internal static bool p_f_zahlungsbedingung(frm_dgv_zeile l_frm_dgv_zeile)
        {
            cls_startwerte.p_v_default();

            bool f_rueckgabe = false;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = false;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {
                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                        f_excspt_count++;
                        // bearbeiten only checks that a row exists; the row is not read later, so
                        // only the stop flag can end the pass here.
                        if (l_frm_dgv_zeile.p_dgv_row == null)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                // The due date is the shown text of the date control ending in
                // "_faelligkeitsdatum", so it is stored as text; it is an empty string when the
                // control is missing.
                l_frm_dgv_zeile.p_BG_00_INVOICE.payment_due_date = p_f_wert_aus_uc_dtp_uebernehmen(l_frm_dgv_zeile, "_faelligkeitsdatum");
                l_frm_dgv_zeile.p_BG_00_INVOICE.payment_terms = pr_f_wert_aus_textbox_uebernehmen_endswith(l_frm_dgv_zeile, "_zahlungsbedingung");

                if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.neu)
                {
                    try
                    {
                        cls_statics.p_eigenschaften.p_dummy = "TODO";
                        l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                        {
                            // Passes the invoice object itself as the second argument, where the
                            // other methods pass the element they created.
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_hinzufuegen
                            (new object[]
                                {
                                    l_frm_dgv_zeile.p_BG_00_INVOICE.payment_due_date,
                                    l_frm_dgv_zeile.p_BG_00_INVOICE.payment_terms
                                }
                            , l_frm_dgv_zeile.p_BG_00_INVOICE);
                        });
                    }
                    catch (System.Exception f_try_exception)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err
                                (
                                f_try_exception
                                , false
                                , true
                                , false
                                , string.Format("{0}", 1)
                                );
                    }

                    try
                    {
                        // damit nur eine einzige Datentabelle vorhanden ist
                        l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                        {
                            // Calls p_v_btn_hinzufuegen_enable_setzen(false) on the UI thread
                            // right after the row is added; a failure here only sets the stop
                            // flag.
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_btn_hinzufuegen_enable_setzen(false);
                        });
                    }
                    catch (System.Exception f_try_exception)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_try.p_f_err
                                (
                                f_try_exception
                                , false
                                , true
                                , false
                                , string.Format("{0}", 1)
                                );
                    }
                }
                else
                {
                    if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.bearbeiten)
                    {
                        try
                        {
                            cls_statics.p_eigenschaften.p_dummy = "TODO";
                            l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                            {
                                // bearbeiten changes the row's due date and terms, in the same
                                // order as the add call.
                                l_frm_dgv_zeile.p_frm_rechnung_erstellen_03.p_v_uc_dgv_zeile_aendern
                                (new object[]
                                        {
                                            l_frm_dgv_zeile.p_BG_00_INVOICE.payment_due_date,
                                            l_frm_dgv_zeile.p_BG_00_INVOICE.payment_terms
                                        }
                                );
                            });
                        }
                        catch (System.Exception f_try_exception)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_try.p_f_err
                                    (
                                    f_try_exception
                                    , false
                                    , true
                                    , false
                                    , string.Format("{0}", 1)
                                    );
                        }
                    }
                    else
                    {
                        if (l_frm_dgv_zeile.p_frm_arbeit_modus == pc_enum.frm_arbeit_modus.datenbank_uebernahme)
                        {
                        }
                    }
                }

                f_rueckgabe = true;
            }
            s0 = 0;

            return f_rueckgabe;
        }

        /// <summary>
        /// Returns the shown text of the date control whose name ends with l_dtp_name. It returns
        /// an empty string if the dialog is null, the name is empty or no control matches; a
        /// missing control is also passed to p_f_err.
        /// </summary>
        internal static string p_f_wert_aus_uc_dtp_uebernehmen(frm_dgv_zeile l_frm_dgv_zeile, string l_dtp_name)
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_dtp l_uc_dtp = null;

            string f_rueckgabe = null;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = string.Empty;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_excspt_count++;
                if (string.IsNullOrEmpty(l_dtp_name) == true)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {
                l_uc_dtp = null;
                l_uc_dtp = l_frm_dgv_zeile.p_dic_aller_uc_dtp.p_f_uc_dtp_liste_nach_name_endswith(l_dtp_name);
                f_excspt_count++;
                if (l_uc_dtp == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                }
                // Breaks whether or not p_f_err set the stop flag, so the result stays empty.
                if (l_uc_dtp == null) { break; }

                f_rueckgabe = l_uc_dtp.p_textbox.Text;
            }
            s1 = 0;
            l_uc_dtp = null;

            return f_rueckgabe;
        }

        /// <summary>
        /// Werte aus den Eingabefenstern 2. Eben herausholen
        /// </summary>
        private static bool pr_f_zu_und_abschlagwerte_uebernehmen(frm_dgv_zeile l_frm_dgv_zeile, cls_BG_99_ALLOWANCES_CHARGES l_BG_ALLOWANCE_CHARGE, string l_reason_code_name)
        {
            // Fills a charge or allowance from the second-level dialog controls. The reason comes
            // from "_art", and the reason code from the list named by l_reason_code_name in the
            // group matching the object's exact type. Then come the entry mode (Betrag or
            // Prozent), the base choice, percentage, amount, VAT rate and category code. Returns
            // true once all fields are written, and false on a null dialog or object, an empty
            // control name or a missing "_art" box.
            cls_startwerte.p_v_default();

            System.Windows.Forms.TextBox l_textbox = null;

            string lStr_x;
            lStr_x = null;
            decimal lDec_base_amount;
            decimal lDec_amount;
            decimal lDec_percentage;
            decimal lDec_vat_rate;

            bool f_rueckgabe = false;
            bool lBoolZuschlag = false;
            bool lBoolGrundbetragIstPositionssumme = false;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = false;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_excspt_count++;
                if (l_BG_ALLOWANCE_CHARGE == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_excspt_count++;
                if (string.IsNullOrEmpty(l_reason_code_name) == true)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {
                l_textbox = null;
                // The reason box ending in "_art" is the only control whose absence is reported;
                // every later read falls back to an empty string.
                l_textbox = l_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_f_uc_textbox_text_nach_name_endswith("_art");
                f_excspt_count++;
                if (l_textbox == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                l_BG_ALLOWANCE_CHARGE.reason = l_textbox.Text;
                // The exact type picks the group name for the reason code lookup; an object of any
                // other type keeps its old reason_code.
                if (l_BG_ALLOWANCE_CHARGE.GetType() == typeof(cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES))
                {
                    l_BG_ALLOWANCE_CHARGE.reason_code =
                        pr_f_wert_aus_uc_cob_liste_uebernehmen(l_frm_dgv_zeile, l_reason_code_name, "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES");
                }
                else
                {
                    if (l_BG_ALLOWANCE_CHARGE.GetType() == typeof(cls_BG_21_DOCUMENT_LEVEL_CHARGES))
                    {
                        l_BG_ALLOWANCE_CHARGE.reason_code =
                            pr_f_wert_aus_uc_cob_liste_uebernehmen(l_frm_dgv_zeile, l_reason_code_name, "cls_BG_21_DOCUMENT_LEVEL_CHARGES");
                    }
                }

                string lStr_SelectedValue = null;
                // The entry mode is first read from a list control "betrag_prozent". When that
                // gives an empty string, the radio button ending in "rbprozent" decides.
                lStr_SelectedValue = pr_f_wert_aus_uc_cob_liste_uebernehmen(l_frm_dgv_zeile, "betrag_prozent", "cls_BG_99_ALLOWANCES_CHARGES");
                if (string.IsNullOrEmpty(lStr_SelectedValue) == true)
                {
                    // im Dialog werden Betrag/Prozent über die Knöpfe rbbetrag/rbprozent gewählt (keine Liste)
                    System.Windows.Forms.RadioButton l_rb_prozent = l_frm_dgv_zeile.p_liste_aller_radio_buttons.p_f_radiobutton_nach_name_endswith("rbprozent");
                    // Only a checked percent button sets the "Prozent" name; an unchecked or
                    // missing button leaves the value empty, which the next step treats like
                    // Betrag.
                    if (l_rb_prozent != null && l_rb_prozent.Checked == true)
                    {
                        lStr_SelectedValue = System.Enum.GetName(typeof(pc_enum.zuschlag_abschlag_eingabe), pc_enum.zuschlag_abschlag_eingabe.Prozent);
                    }
                }
                lBoolZuschlag = false;
                // lBoolZuschlag becomes true only for the Prozent enum name; Betrag and any other
                // value leave it false. Example: with the list empty and rbprozent checked the
                // value is "Prozent", so the amount is computed from base and percentage.
                if (lStr_SelectedValue == System.Enum.GetName(typeof(pc_enum.zuschlag_abschlag_eingabe), pc_enum.zuschlag_abschlag_eingabe.Betrag))
                {
                    lBoolZuschlag = false;
                }
                else
                {
                    if (lStr_SelectedValue == System.Enum.GetName(typeof(pc_enum.zuschlag_abschlag_eingabe), pc_enum.zuschlag_abschlag_eingabe.Prozent))
                    {
                        lBoolZuschlag = true;
                    }
                }

                lStr_SelectedValue = null;
                // Only the two exact texts below change the flag; any other text, including an
                // empty one, leaves it false.
                lStr_SelectedValue = pr_f_wert_aus_uc_cob_liste_uebernehmen(l_frm_dgv_zeile, "positionssumme", "cls_BG_99_ALLOWANCES_CHARGES");
                lBoolGrundbetragIstPositionssumme = false;
                if (lStr_SelectedValue == "Grundbetrag = manuelle Eingabe")
                {
                    lBoolGrundbetragIstPositionssumme = false;
                }
                else
                {
                    if (lStr_SelectedValue == "Grundbetrag = netto Summe aller Positionen")
                    {
                        lBoolGrundbetragIstPositionssumme = true;
                    }
                }

                lStr_x = null;
                lStr_x = pr_f_wert_aus_uc_textbox_zahl_uebernehmen_endswith(l_frm_dgv_zeile, "_prozentsatz");
                lDec_percentage = 0;
                lDec_percentage = cls_zahlen.p_f_convert_to_decimal_v1(lStr_x, 2);
                // A percentage that parses to 0 is stored as null, so the object then carries no
                // percentage value at all.
                if (lDec_percentage == 0)
                {
                    l_BG_ALLOWANCE_CHARGE.percentage = null;
                }
                else
                {
                    l_BG_ALLOWANCE_CHARGE.percentage = cls_zahlen.p_f_decimal_to_string_v1(lDec_percentage);
                }

                // zu-und-abschlag-basis-amount
                if (lBoolZuschlag == true)
                {
                    if (lBoolGrundbetragIstPositionssumme == true)
                    {
                        // für Berechnung ausgelassen
                    }

                    lStr_x = null;
                    // In percent mode the base amount is read from the numeric box ending in
                    // "tb_grundbetrag" and stored after parsing and reformatting.
                    lStr_x = pr_f_wert_aus_uc_textbox_zahl_uebernehmen_endswith(l_frm_dgv_zeile, "tb_" + "grundbetrag");
                    lDec_base_amount = 0;
                    lDec_base_amount = cls_zahlen.p_f_convert_to_decimal_v1(lStr_x, 2);
                    l_BG_ALLOWANCE_CHARGE.base_amount = cls_zahlen.p_f_decimal_to_string_v1(lDec_base_amount);

                    lDec_amount = 0;
                    // The amount is the base divided by 100 times the percentage, handed to
                    // p_f_dec_gerundet with 2. A base of 250 and 3 percent give 7.5; a base of
                    // 199.99 and 7 percent give 13.9993 before that call.
                    lDec_amount = cls_zahlen.p_f_dec_gerundet(lDec_base_amount / 100.0m * lDec_percentage, 2);
                    l_BG_ALLOWANCE_CHARGE.amount = cls_zahlen.p_f_decimal_to_string_v1(lDec_amount);
                }
                else
                {
                    lStr_x = null;
                    // In amount mode only the amount from "tb_betrag" is written; base_amount
                    // keeps whatever the object held, and the percentage set above stays as well.
                    lStr_x = pr_f_wert_aus_uc_textbox_zahl_uebernehmen_endswith(l_frm_dgv_zeile, "tb_" + "betrag");
                    lDec_amount = 0;
                    lDec_amount = cls_zahlen.p_f_convert_to_decimal_v1(lStr_x, 2);
                    l_BG_ALLOWANCE_CHARGE.amount = cls_zahlen.p_f_decimal_to_string_v1(lDec_amount);
                }

                lStr_x = null;
                // The VAT rate comes from the box ending in "_mwst", parsed and reformatted like
                // the amounts.
                lStr_x = pr_f_wert_aus_uc_textbox_zahl_uebernehmen_endswith(l_frm_dgv_zeile, "_mwst");
                lDec_vat_rate = 0;
                lDec_vat_rate = cls_zahlen.p_f_convert_to_decimal_v1(lStr_x, 2);
                l_BG_ALLOWANCE_CHARGE.vat_rate = cls_zahlen.p_f_decimal_to_string_v1(lDec_vat_rate);

                // The VAT category code comes from the list "vat_category_code" in the shared
                // "cls_BG_99_ALLOWANCES_CHARGES" group; it is empty if the control is missing.
                l_BG_ALLOWANCE_CHARGE.vat_category_code =
                    pr_f_wert_aus_uc_cob_liste_uebernehmen(l_frm_dgv_zeile, "vat_category_code", "cls_BG_99_ALLOWANCES_CHARGES");

                f_rueckgabe = true;
            }
            s0 = 0;
            l_textbox = null;
            return f_rueckgabe;
        }

        /// <summary>
        /// Returns the text of a dialog text box matched by name suffix. It returns an empty string
        /// on a null dialog, an empty suffix or no match.
        /// </summary>
        private static string pr_f_wert_aus_textbox_uebernehmen_endswith(frm_dgv_zeile l_frm_dgv_zeile, string l_textbox_name, bool l_alte_textbox = false)
        {
            cls_startwerte.p_v_default();

            System.Windows.Forms.TextBox l_textbox = null;

            string f_rueckgabe = null;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = string.Empty;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_excspt_count++;
                if (string.IsNullOrEmpty(l_textbox_name) == true)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {
                // The default false searches the uc_textbox_text controls. Only the file name read
                // in p_f_anlage_dateien passes true, which searches the plain text boxes in
                // p_dic_aller_textbox instead.
                if (l_alte_textbox == false)
                {
                    l_textbox = null;
                    l_textbox = l_frm_dgv_zeile.p_dic_aller_uc_textbox_text.p_f_uc_textbox_text_nach_name_endswith(l_textbox_name);
                }
                else
                {
                    l_textbox = null;
                    l_textbox = l_frm_dgv_zeile.p_dic_aller_textbox.p_f_textbox_nach_name_endswith(l_textbox_name);
                }
                f_excspt_count++;
                // A missing box is passed to p_f_err, and the pass ends either way with the empty
                // default.
                if (l_textbox == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(false, true, false, string.Format("{0}", f_excspt_count));
                }
                if (l_textbox == null) { break; }

                f_rueckgabe = l_textbox.Text;
            }
            s0 = 0;

            l_textbox = null;

            return f_rueckgabe;
        }

        /// <summary>
        /// Works like the text box reader but for numeric boxes, and a missing box is not reported:
        /// the result just stays empty. Callers parse this text, so to them a missing box looks the
        /// same as an empty one.
        /// </summary>
        private static string pr_f_wert_aus_uc_textbox_zahl_uebernehmen_endswith(frm_dgv_zeile l_frm_dgv_zeile, string l_textbox_name)
        {
            cls_startwerte.p_v_default();

            System.Windows.Forms.TextBox l_textbox = null;

            string f_rueckgabe = null;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = string.Empty;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_excspt_count++;
                if (string.IsNullOrEmpty(l_textbox_name) == true)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {
                l_textbox = null;
                l_textbox = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith(l_textbox_name);
                if (l_textbox == null) { break; }

                f_rueckgabe = l_textbox.Text;
            }
            s0 = 0;

            l_textbox = null;

            return f_rueckgabe;
        }

        /// <summary>
        /// Returns the shown text of a list control found by name suffix within a named group, or
        /// an empty string on bad arguments or no match. The no-match case is silent, which lets
        /// callers such as the entry-mode read fall back to other controls.
        /// </summary>
        private static string pr_f_wert_aus_uc_cob_liste_uebernehmen(frm_dgv_zeile l_frm_dgv_zeile, string l_uc_cob_liste_name, string l_BG_name)
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_cob_liste l_uc_cob_liste = null;

            string f_rueckgabe = null;

            int f_excspt_count = 0;

            byte s0 = 0;
            byte s1 = 0;
            byte s2 = 0;

            f_rueckgabe = string.Empty;

            s0 = 1;
            s1 = 1;
            for (s2 = 1; s2 == s1; s2++)
            {
                f_excspt_count++;
                if (l_frm_dgv_zeile == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_excspt_count++;
                if (string.IsNullOrEmpty(l_uc_cob_liste_name) == true)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }

                f_excspt_count++;
                if (string.IsNullOrEmpty(l_BG_name) == true)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", f_excspt_count));
                }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }
            s2 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { s1 = 0; }
            for (s0 = 1; s0 == s1; s0++)
            {
                l_uc_cob_liste = null;
                l_uc_cob_liste = l_frm_dgv_zeile.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith(l_uc_cob_liste_name, l_BG_name);

                if (l_uc_cob_liste != null)
                {
                    f_rueckgabe = l_uc_cob_liste.p_textbox.Text;
                }
            }
            s0 = 0;
            l_uc_cob_liste = null;

            return f_rueckgabe;
        }
    }
}

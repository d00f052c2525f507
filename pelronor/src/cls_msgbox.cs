/*
 * Shows messages to the user and returns the user's choice as a DialogResult, in two ways. The std
 * methods call the standard MessageBox with a short-lived top-most Form as owner, while the frm
 * methods build a frm_msgbox through pr_f_frm_msgbox, which resets every display property, then
 * set buttons, icons and one of three text properties before showing it modal or modeless. Each
 * public method runs its text and optional title through pr_f_log_schreiben_und_titel_generieren,
 * which may log the text and picks the caption. Exceptions raised while showing are caught and
 * handed to cls_try.p_f_err, whose result is written to the shared
 * cls_statics.p_eigenschaften.p_stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// Holds only constants and static methods; the only shared state it writes is
    /// cls_statics.p_eigenschaften.p_stop, and only when showing a dialog throws.
    /// </summary>
    internal class cls_msgbox
    {
        #region deklarationen
        // konstanten der enums (msgbox)
        internal const MessageBoxButtons p_msg_btn_ok = MessageBoxButtons.OK;
        internal const MessageBoxButtons p_msg_btn_yes_no = MessageBoxButtons.YesNo;
        internal const MessageBoxButtons p_msg_btn_ok_cancel = MessageBoxButtons.OKCancel;
        internal const MessageBoxButtons p_msg_btn_yes_no_cancel = MessageBoxButtons.YesNoCancel;
        internal const MessageBoxIcon p_msg_ico_info = MessageBoxIcon.Information;
        internal const MessageBoxIcon p_msg_ico_warn = MessageBoxIcon.Warning;
        /// <summary>
        /// In the WinForms MessageBoxIcon enum, Stop, Error and Hand share one value, so
        /// p_msg_ico_stop and p_msg_ico_err produce the same icon.
        /// </summary>
        internal const MessageBoxIcon p_msg_ico_stop = MessageBoxIcon.Stop;
        internal const MessageBoxIcon p_msg_ico_err = MessageBoxIcon.Error;
        internal const MessageBoxIcon p_msg_ico_question = MessageBoxIcon.Question;
        /// <summary>
        /// Button1 is also the default button that every std method below passes directly.
        /// </summary>
        internal const MessageBoxDefaultButton p_msg_def_button_1 = MessageBoxDefaultButton.Button1;
        #endregion deklarationen

        /// <summary>
        /// Shows rich-text content in a frm_msgbox with one OK button. Unlike the other frm methods
        /// it calls cls_startwerte.p_v_default first, has no empty-text check and no default for
        /// l_modal, and skips pr_v_frm_msgbox_default_alle, so p_top_most and p_icon_anzeigen stay
        /// false from the reset. A modeless call returns OK, while p_f_frm_msgbox_rtb_ok returns
        /// None for the same input.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_rtb_ok_v2(string l_rtb_meldung, bool l_modal, bool l_log_datei_schreiben = false, string l_titel = null)
        {
            #region vorbelegungen
            // Runs before logging and before the title is built from cls_statics, so whatever
            // program state it prepares is in place for those lookups; no other method in this
            // class calls it.
            cls_startwerte.p_v_default();
            frm_msgbox la_frm_msgbox = null;
            DialogResult la_dialog_result = DialogResult.None;
            string la_titel = null;
            // Step text for the error handler. It is incremented once, as the first statement
            // inside the try block, so every exception caught below is reported with step "1".
            int la_err_sprungverteiler = 0;
            #endregion vorbelegungen


            #region erweitert lokale deklarationen und zuweisungen
            la_titel = string.Empty;
            // Logs the raw text when asked and returns l_titel, else the program title, else the
            // assembly module name. With no empty check before it, a null or empty l_rtb_meldung
            // is still handed to the logger when logging is on.
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_rtb_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen


            #region frm_msgbox definieren
            la_frm_msgbox = null;
            // New form with every display property reset to a known value; the lines below
            // overwrite only what this dialog needs.
            la_frm_msgbox = pr_f_frm_msgbox();

            la_frm_msgbox.p_button_modus = pc_enum.std_buttons.ok;
            la_frm_msgbox.p_button_default_modus = pc_enum.button_default_modus.ok;
            // Window name the form positions itself against, here the program name. Only the two
            // rtb methods set it; every other frm method leaves it null from the reset.
            la_frm_msgbox.p_fenster_name_zum_positionieren = cls_statics.p_eigenschaften.p_programm_name;

            // The reset has already set this to true, so this line keeps that value.
            la_frm_msgbox.p_anzeigetext_truetype = true;
            la_frm_msgbox.p_titeltext = la_titel;
            // The text goes into p_rtb_meldung; the methods in this class use three separate text
            // properties, and this one is filled only by the two rtb methods.
            la_frm_msgbox.p_rtb_meldung = l_rtb_meldung;
            #endregion frm_msgbox definieren			

            // Starts as None so that an exception thrown by ShowDialog leaves None as the returned
            // result.
            la_dialog_result = DialogResult.None;

            // Only the showing is guarded; building the form, setting its properties and logging
            // happen above the try, so an exception there reaches the caller instead of cls_try.
            try
            {
                la_err_sprungverteiler++;

                // ShowDialog blocks until the form closes and returns its DialogResult.
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    // A form shown with ShowDialog is hidden, not disposed, when it closes, so
                    // Dispose releases it here after the result has been read.
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    // Show returns at once without waiting for any user choice, so no real answer
                    // exists yet.
                    la_frm_msgbox.Show();
                    // Reported as OK right away, because the modeless form has not been answered;
                    // the form stays open after this method returns and is not disposed here.
                    la_dialog_result = DialogResult.OK;
                }
            }
            catch (Exception fangfehler)
            {
                // The exception is not rethrown: cls_try.p_f_err gets it with three flags and the
                // step text, its return value goes into the shared p_stop property, and the method
                // still returns the result held so far.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        #region spezialdialoge
        /// <summary>
        /// ergaenzt das feature "p_f_frm_msgbox_information_ok"
        /// </summary>
        /// <param name="l_meldung">meldungstext</param>
        /// <param name="l_log_datei_schreiben">true = logdatei schreiben</param>
        /// <param name="l_titel">null = autom.titeltext wird verwendet</param>
        /// <param name="l_modal">true = modal (anderwo wird gewartet)</param>
        internal static DialogResult p_f_frm_msgbox_question_ja_nein(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            // Empty text ends the call before logging, so nothing is written to the log and no
            // form is built; the caller gets None, the same value a modeless call returns.
            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            // The local title is overwritten here with the caption chosen from l_titel, the
            // program title or the module name.
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen


            la_frm_msgbox = null;
            // Every property of the new form starts at its reset value, including p_button_modus
            // none and p_top_most false.
            la_frm_msgbox = pr_f_frm_msgbox();
            // Yes/No buttons, yet the default mode is ok, the value every frm method in this class
            // uses; which button that marks for the ja_nein set is decided inside frm_msgbox.
            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ja_nein;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            // p_symbol and p_icon are two separate properties and the reset clears both, so each
            // dialog sets both to the same icon.
            la_frm_msgbox.p_symbol = SystemIcons.Question;
            la_frm_msgbox.p_icon = SystemIcons.Question;
            // Must come after pr_f_frm_msgbox, because the reset sets p_top_most and
            // p_icon_anzeigen to false and this call turns both on.
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            // Question dialogs put the text into p_lbl_meldung, while the information, warning,
            // stop and error forms use p_tb_anzeigetext.
            la_frm_msgbox.p_lbl_meldung = l_meldung;

            la_dialog_result = DialogResult.None;
            // As in every frm method, only the show step is inside the try; failures while
            // configuring the form propagate to the caller.
            try
            {
                la_err_sprungverteiler++;
                // Modal: the yes or no choice comes back as the form's DialogResult and the form
                // is then disposed.
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    // Modeless: the result stays None, which says nothing about the answer the
                    // user gives later.
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                // Caught exceptions go to cls_try.p_f_err with step "1" and set the shared p_stop;
                // the caller then receives None.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Same flow as p_f_frm_msgbox_question_ja_nein, differing only in the button set
        /// xrechnung_zugferd_abbrechen. The DialogResult returned for each of those buttons is
        /// assigned inside frm_msgbox; this method passes it on unchanged.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_question_xrechnung_zugferd(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;
            // Null or empty text returns None before logging or building the form.
            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen


            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();
            // Three-choice button set; the default mode stays ok as in every other frm method
            // here.
            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.xrechnung_zugferd_abbrechen;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            la_frm_msgbox.p_symbol = SystemIcons.Question;
            la_frm_msgbox.p_icon = SystemIcons.Question;
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            // Question text again goes into p_lbl_meldung.
            la_frm_msgbox.p_lbl_meldung = l_meldung;

            la_dialog_result = DialogResult.None;
            try
            {
                la_err_sprungverteiler++;
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    // Modeless: returns None at once, so the user's choice cannot be read from the
                    // return value.
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }
        #endregion spezialdialoge

        #region msgbox
        /// <summary>
        /// Shows the system MessageBox with an OK button and the information icon, always modal. A
        /// new Form with TopMost set serves as owner; it is never shown itself and is disposed
        /// after the box closes. Null or empty text returns None without logging.
        /// </summary>
        internal static DialogResult p_f_std_msgbox_information_ok(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null)
        {
            DialogResult la_dialog_result = DialogResult.None;
            string la_titel;
            int la_err_sprungverteiler = 0;

            // The empty check runs before logging, so empty messages are neither logged nor shown.
            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            // The caption comes from l_titel, the program title or the module name, in that order;
            // the message text is logged first when the flag is set.
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            try
            {
                la_err_sprungverteiler++;

                // Owner window for the box, created new for each call with TopMost set; it is
                // never shown itself.
                Form wndw_frm_msgbox = new Form() { TopMost = true };

                // Blocks until the user closes the box; the box is gone when this returns, so the
                // owner form can be disposed on the next line.
                la_dialog_result = MessageBox.Show(wndw_frm_msgbox, l_meldung, la_titel, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                wndw_frm_msgbox.Dispose();
            }
            catch (Exception fangfehler)
            {
                // A failure in creating the owner or showing the box is reported with step "1" and
                // leaves None as the result.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Same as p_f_std_msgbox_information_ok but with the warning icon; returns OK after
        /// confirmation, or None for empty text or a caught exception.
        /// </summary>
        internal static DialogResult p_f_std_msgbox_warnung_ok(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null)
        {
            DialogResult la_dialog_result = DialogResult.None;
            string la_titel;
            int la_err_sprungverteiler = 0;
            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            try
            {
                la_err_sprungverteiler++;
                Form wndw_frm_msgbox = new Form() { TopMost = true };


                // OK only with Button1 as default, so Enter confirms the box.
                la_dialog_result = MessageBox.Show(wndw_frm_msgbox, l_meldung, la_titel, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                wndw_frm_msgbox.Dispose();
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Passes MessageBoxIcon.Stop, which is the same enum value as Error, so this box looks
        /// like the one from p_f_std_msgbox_error_ok.
        /// </summary>
        internal static DialogResult p_f_std_msgbox_stop_ok(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null)
        {
            DialogResult la_dialog_result = DialogResult.None;
            string la_titel;
            int la_err_sprungverteiler = 0;
            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            try
            {
                la_err_sprungverteiler++;
                Form wndw_frm_msgbox = new Form() { TopMost = true };

                la_dialog_result = MessageBox.Show(wndw_frm_msgbox, l_meldung, la_titel, MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                wndw_frm_msgbox.Dispose();
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// OK and Cancel with the stop icon and Button1 default, so Enter picks OK. The caller
        /// should test for DialogResult.OK, since Cancel, closing the box, empty text (None) and a
        /// caught exception (None) all differ from it.
        /// </summary>
        internal static DialogResult p_f_std_msgbox_stop_ok_cancel(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null)
        {
            DialogResult la_dialog_result = DialogResult.None;
            string la_titel;
            int la_err_sprungverteiler = 0;

            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            try
            {
                la_err_sprungverteiler++;
                Form wndw_frm_msgbox = new Form() { TopMost = true };


                // Closing an OKCancel MessageBox with Escape or the title bar close button returns
                // Cancel.
                la_dialog_result = MessageBox.Show(wndw_frm_msgbox, l_meldung, la_titel, MessageBoxButtons.OKCancel, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1);
                wndw_frm_msgbox.Dispose();
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Same as p_f_std_msgbox_stop_ok_cancel with the warning icon; the same OK, Cancel or None
        /// outcomes apply.
        /// </summary>
        internal static DialogResult p_f_std_msgbox_warnung_ok_cancel(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null)
        {
            DialogResult la_dialog_result = DialogResult.None;
            string la_titel;
            int la_err_sprungverteiler = 0;
            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            try
            {
                la_err_sprungverteiler++;
                Form wndw_frm_msgbox = new Form() { TopMost = true };


                la_dialog_result = MessageBox.Show(wndw_frm_msgbox, l_meldung, la_titel, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                wndw_frm_msgbox.Dispose();
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Error icon with a single OK button; apart from the icon it behaves like
        /// p_f_std_msgbox_information_ok.
        /// </summary>
        internal static DialogResult p_f_std_msgbox_error_ok(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null)
        {
            DialogResult la_dialog_result = DialogResult.None;
            string la_titel;
            int la_err_sprungverteiler = 0;
            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            try
            {
                la_err_sprungverteiler++;
                Form wndw_frm_msgbox = new Form() { TopMost = true };


                la_dialog_result = MessageBox.Show(wndw_frm_msgbox, l_meldung, la_titel, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                wndw_frm_msgbox.Dispose();
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// The only std method with the question icon; like the other OKCancel variants it returns
        /// OK, Cancel, or None for empty text or a caught exception.
        /// </summary>
        internal static DialogResult p_f_std_msgbox_question_ok_cancel(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null)
        {
            DialogResult la_dialog_result = DialogResult.None;
            string la_titel;
            int la_err_sprungverteiler = 0;
            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            try
            {
                la_err_sprungverteiler++;
                Form wndw_frm_msgbox = new Form() { TopMost = true };


                la_dialog_result = MessageBox.Show(wndw_frm_msgbox, l_meldung, la_titel, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                wndw_frm_msgbox.Dispose();
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// frm_msgbox counterpart of p_f_std_msgbox_information_ok, with an information icon, one
        /// OK button and a modal switch that defaults to true.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_information_ok(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();
            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ok;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            la_frm_msgbox.p_symbol = SystemIcons.Information;
            la_frm_msgbox.p_icon = SystemIcons.Information;
            // Turns on p_top_most and p_icon_anzeigen after the reset cleared them.
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            // The information, warning, stop and error forms show their text through
            // p_tb_anzeigetext.
            la_frm_msgbox.p_tb_anzeigetext = l_meldung;

            la_dialog_result = DialogResult.None;
            try
            {
                la_err_sprungverteiler++;
                if (l_modal == true)
                {
                    // Modal result comes from the form; the form is disposed once ShowDialog has
                    // returned.
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Same flow as p_f_frm_msgbox_information_ok with the warning icon in p_symbol and p_icon.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_warnung_ok(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();
            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ok;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            la_frm_msgbox.p_symbol = SystemIcons.Warning;
            la_frm_msgbox.p_icon = SystemIcons.Warning;
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            la_frm_msgbox.p_tb_anzeigetext = l_meldung;

            la_dialog_result = DialogResult.None;
            try
            {
                la_err_sprungverteiler++;
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    // Modeless: returns None immediately while the form stays open.
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Unlike the std variant, which passes MessageBoxIcon.Stop, this form gets
        /// SystemIcons.Error, so it is configured exactly like p_f_frm_msgbox_error_ok.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_stop_ok(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();

            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ok;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            la_frm_msgbox.p_symbol = SystemIcons.Error;
            la_frm_msgbox.p_icon = SystemIcons.Error;
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            la_frm_msgbox.p_tb_anzeigetext = l_meldung;

            la_dialog_result = DialogResult.None;
            try
            {
                la_err_sprungverteiler++;
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Error icon with the ok_abbrechen button set; a modal call returns the DialogResult the
        /// form assigns to the chosen button, a modeless call returns None.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_stop_ok_cancel(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();

            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ok_abbrechen;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            la_frm_msgbox.p_symbol = SystemIcons.Error;
            la_frm_msgbox.p_icon = SystemIcons.Error;

            // Called after the icons are set; it touches only p_top_most and p_icon_anzeigen, so
            // the order relative to the icon lines does not matter.
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            la_frm_msgbox.p_tb_anzeigetext = l_meldung;

            la_dialog_result = DialogResult.None;
            try
            {
                la_err_sprungverteiler++;
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Same as p_f_frm_msgbox_stop_ok_cancel but with the warning icon.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_warnung_ok_cancel(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();

            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ok_abbrechen;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            la_frm_msgbox.p_symbol = SystemIcons.Warning;
            la_frm_msgbox.p_icon = SystemIcons.Warning;
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            la_frm_msgbox.p_tb_anzeigetext = l_meldung;

            la_dialog_result = DialogResult.None;
            try
            {
                la_err_sprungverteiler++;
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Error icon with one OK button; text goes into p_tb_anzeigetext like the other single-OK
        /// frm dialogs.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_error_ok(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();
            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ok;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            la_frm_msgbox.p_symbol = SystemIcons.Error;
            la_frm_msgbox.p_icon = SystemIcons.Error;
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            la_frm_msgbox.p_tb_anzeigetext = l_meldung;

            la_dialog_result = DialogResult.None;
            try
            {
                la_err_sprungverteiler++;
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// OK/Abbrechen question with the question icon; the text goes into p_lbl_meldung like the
        /// other question dialogs, not into p_tb_anzeigetext.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_question_ok_cancel(string l_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            if (String.IsNullOrEmpty(l_meldung) == true)
            {
                return DialogResult.None;
            }

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();
            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ok_abbrechen;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            la_frm_msgbox.p_symbol = SystemIcons.Question;
            la_frm_msgbox.p_icon = SystemIcons.Question;
            pr_v_frm_msgbox_default_alle(la_frm_msgbox);

            la_frm_msgbox.p_titeltext = la_titel;
            la_frm_msgbox.p_lbl_meldung = l_meldung;

            la_dialog_result = DialogResult.None;
            try
            {
                la_err_sprungverteiler++;
                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }

        /// <summary>
        /// Same setup as p_f_frm_msgbox_rtb_ok_v2, but l_modal defaults to true,
        /// cls_startwerte.p_v_default is not called, and a modeless call returns None instead of
        /// OK. There is no empty check, so null or empty text still creates and shows a form.
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_rtb_ok(string l_rtb_meldung, bool l_log_datei_schreiben = false, string l_titel = null, bool l_modal = true)
        {
            frm_msgbox la_frm_msgbox;
            DialogResult la_dialog_result;
            string la_titel;
            int la_err_sprungverteiler = 0;

            #region erweitert lokale deklarationen und zuweisungen
            la_titel = String.Empty;
            // Logging, when requested, happens even for empty text here, because this method has
            // no early return.
            la_titel = pr_f_log_schreiben_und_titel_generieren(l_log_datei_schreiben, l_rtb_meldung, l_titel);
            #endregion erweitert lokale deklarationen und zuweisungen

            la_frm_msgbox = null;
            la_frm_msgbox = pr_f_frm_msgbox();

            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.ok;
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.ok;
            // Positions against the program window, like the v2 method; the other frm dialogs
            // leave this null.
            la_frm_msgbox.p_fenster_name_zum_positionieren = cls_statics.p_eigenschaften.p_programm_name;

            la_frm_msgbox.p_anzeigetext_truetype = true;
            la_frm_msgbox.p_titeltext = la_titel;
            la_frm_msgbox.p_rtb_meldung = l_rtb_meldung;

            la_dialog_result = DialogResult.None;

            try
            {
                la_err_sprungverteiler++;

                if (l_modal == true)
                {
                    la_dialog_result = la_frm_msgbox.ShowDialog();
                    la_frm_msgbox.Dispose();
                }
                else
                {
                    // Modeless: result stays None here, whereas the v2 method reports OK in the
                    // same case.
                    la_frm_msgbox.Show();
                }
            }
            catch (Exception fangfehler)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(fangfehler, false, true, false, la_err_sprungverteiler.ToString());
            }

            return la_dialog_result;
        }
        #endregion msgbox


        #region private
        /// <summary>
        /// Creates a frm_msgbox and sets each display property to a fixed start value, so every
        /// dialog begins from the same state whatever the form's own defaults are; callers then
        /// change only what they need.
        /// </summary>
        private static frm_msgbox pr_f_frm_msgbox()
        {
            frm_msgbox la_frm_msgbox;

            la_frm_msgbox = null;
            la_frm_msgbox = new frm_msgbox();

            // Text display defaults to true; the two rtb methods set it to true again.
            la_frm_msgbox.p_anzeigetext_truetype = true;
            la_frm_msgbox.p_bitmap = null;
            // Buttons start at none; every caller sets a button set and a default mode before
            // showing the form.
            la_frm_msgbox.p_button_default_modus = pelronor.pc_enum.button_default_modus.none;
            la_frm_msgbox.p_button_modus = pelronor.pc_enum.std_buttons.none;
            // No control box, not top-most and no icon by default; pr_v_frm_msgbox_default_alle
            // turns top-most and the icon on for every frm method except the two rtb ones.
            la_frm_msgbox.p_controlbox_anzeigen = false;
            la_frm_msgbox.p_dialog_result = DialogResult.None;
            la_frm_msgbox.p_fenster_name_zum_positionieren = null;
            la_frm_msgbox.p_frm_position_modus = pelronor.pc_enum.frm_position.none;
            la_frm_msgbox.p_frm_weisser_hintergrund = false;
            la_frm_msgbox.p_icon = null;
            la_frm_msgbox.p_icon_anzeigen = false;
            // All three text properties start null; each caller fills exactly one of them.
            la_frm_msgbox.p_lbl_meldung = null;
            la_frm_msgbox.p_lbl_meldung_weisser_hintergrund = false;
            la_frm_msgbox.p_progress_bar_anzeigen = false;
            la_frm_msgbox.p_progress_bar_starten = false;
            la_frm_msgbox.p_rtb_meldung = null;
            la_frm_msgbox.p_specials = null;
            la_frm_msgbox.p_symbol = null;
            la_frm_msgbox.p_symbol_anzeigen = false;
            la_frm_msgbox.p_tb_anzeigetext = null;
            la_frm_msgbox.p_text_btn_beenden = null;
            la_frm_msgbox.p_text_btn_ok = null;
            la_frm_msgbox.p_titeltext = null;
            la_frm_msgbox.p_titelzeile_text_vollstaendig_sichtbar = true;
            la_frm_msgbox.p_top_most = false;

            return la_frm_msgbox;
        }

        /// <summary>
        /// erzeugt den log-datei titel und ermittelt den anzuzeigenden titel
        /// </summary>
        private static string pr_f_log_schreiben_und_titel_generieren(bool l_log_datei_schreiben, string l_meldung, string l_titel)
        {
            string la_titel;
            // Logging comes before the title is chosen and uses only the message text; the caption
            // itself is never logged.
            if (l_log_datei_schreiben == true)
            {
                cls_loggen.p_f_meldung_loggen(l_meldung);
            }

            la_titel = string.Empty;

            // wenn keiner uebergeben wird, den programmnamen verwenden
            if (string.IsNullOrEmpty(l_titel))
            {
                // Order of preference: caller's title, then p_programm_titel, then the module file
                // name. Example: l_titel null and p_programm_titel empty gives the main module's
                // file name, such as "app.exe" for a module of that name; l_titel "Export" gives
                // "Export" whatever the program title is.
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_titel))
                {
                    // ManifestModule.Name is the file name of the main module of the assembly that
                    // contains this class, extension included.
                    la_titel = System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name;
                }
                else
                {
                    la_titel = cls_statics.p_eigenschaften.p_programm_titel;
                }
            }
            else
            {
                // A caller's title is used as given; an empty string counts as not given and falls
                // back like null.
                la_titel = l_titel;
            }

            return la_titel;
        }

        /// <summary>
        /// Makes a frm dialog top-most and shows its icon. It must run after pr_f_frm_msgbox, which
        /// sets both to false, and every frm method except the two rtb methods calls it.
        /// </summary>
        private static void pr_v_frm_msgbox_default_alle(frm_msgbox l_frm_msgbox)
        {
            l_frm_msgbox.p_top_most = true;
            l_frm_msgbox.p_icon_anzeigen = true;
        }
        #endregion private



    }
}

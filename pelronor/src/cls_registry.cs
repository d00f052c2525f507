/*
 * Registers this program with Windows Explorer under HKEY_CURRENT_USER\Software\Classes, and
 * removes it again, in three variants: a cascading "BITS" context-menu entry on the xmlfile class,
 * an Applications entry with an open command, and a combined form that also sets the xml_auto_file
 * open command and adds the program to the .xml OpenWithList. Each add routine has a remove
 * routine that deletes what that variant writes and then checks the result. Every routine walks
 * its key path one step at a time and numbers each step in a local counter. Caught exceptions go
 * with that number to cls_try.p_f_err, whose result is stored in the shared p_stop flag, and
 * outcomes are shown through cls_msgbox or cls_meldungen. A separate helper reads the MIME content
 * type registered for a file's extension.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace pelronor
{
    /// <summary>
    /// Holds only static methods and no fields, so every call starts from the registry's current
    /// state and the shared p_stop flag. Calling an add routine again rewrites the same values,
    /// because each step opens a key before creating it.
    /// </summary>
    internal class cls_registry
    {
        /// <summary>
        /// Builds HKCU\Software\Classes\xmlfile\shell\BITS\Shell\&lt;product name&gt;...\command
        /// one level at a time, opening each key writable and creating it only when the open
        /// returns null. The command's default value is then read back, and the final message
        /// depends on whether it matches what was written.
        /// </summary>
        internal static void p_v_registry_explorer_km_hinzufuegen_v1()
        {
            // Every method in this class makes this call before it touches the registry.
            cls_startwerte.p_v_default();

            RegistryKey l_key_software = null;
            RegistryKey l_key_classes = null;
            RegistryKey l_key_xmlfile = null;
            RegistryKey l_key_shell = null;
            RegistryKey l_key_menue = null;
            RegistryKey l_key_menue_shell = null;
            RegistryKey l_key_eintrag = null;
            RegistryKey l_key_command = null;
            object l_gelesener_wert = null;
            string l_befehl = null;
            // Raised once before each registry operation, so each failure can be tagged with its
            // own step. For example, when xmlfile already exists, opening it is step 3 and opening
            // shell is step 4. When xmlfile has to be created, the reopen becomes step 4 and shell
            // moves to step 5.
            int l_schritt = 0;

            try
            {
                l_schritt++;
                // Opened with write access because subkeys are created beneath it. A user without
                // write rights gets an exception here instead of a read-only handle.
                l_key_software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            }
            catch (Exception ex)
            {
                // Each failing step follows the same pattern: the step number goes to
                // cls_try.p_f_err as text, its result is stored in the shared p_stop flag, the
                // user is told that admin rights are needed, and the method returns without
                // writing anything further.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            // OpenSubKey returns null for a missing key, and no caught exception triggers this
            // branch. A missing SOFTWARE key is reported with the same admin-rights message as an
            // access failure.
            if (l_key_software == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                l_key_classes = l_key_software.OpenSubKey("Classes", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_classes == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                // The xmlfile class key is the one Explorer consults for the verbs of that file
                // class. Entries written under HKCU\Software\Classes appear merged into
                // HKEY_CLASSES_ROOT for the current user.
                l_key_xmlfile = l_key_classes.OpenSubKey("xmlfile", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_xmlfile == null)
            {
                // The handle returned by CreateSubKey is discarded, and the key is then reopened
                // with write access. This leaves the create-or-open result in the same variable
                // the open path would have filled.
                l_key_classes.CreateSubKey("xmlfile");
                try
                {
                    l_schritt++;
                    l_key_xmlfile = l_key_classes.OpenSubKey("xmlfile", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (l_key_xmlfile != null)
            {
                try
                {
                    l_schritt++;
                    l_key_shell = l_key_xmlfile.OpenSubKey("shell", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_shell == null)
            {
                l_key_xmlfile.CreateSubKey("shell");
                try
                {
                    l_schritt++;
                    l_key_shell = l_key_xmlfile.OpenSubKey("shell", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (l_key_shell != null)
            {
                try
                {
                    l_schritt++;
                    // "BITS" is the parent verb key that groups this program's entries into one
                    // submenu.
                    l_key_menue = l_key_shell.OpenSubKey("BITS", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_menue == null)
            {
                l_key_shell.CreateSubKey("BITS");
                try
                {
                    l_schritt++;
                    l_key_menue = l_key_shell.OpenSubKey("BITS", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (l_key_menue != null)
            {
                try
                {
                    l_schritt++;
                    // MUIVerb supplies the menu text. An empty SubCommands value together with the
                    // Shell subkey created next makes Explorer show the entry as a cascading menu,
                    // whose items are read from that Shell subkey.
                    l_key_menue.SetValue("MUIVerb", "BITS", RegistryValueKind.String);
                    l_key_menue.SetValue("SubCommands", string.Empty, RegistryValueKind.String);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (l_key_menue != null)
            {
                try
                {
                    l_schritt++;
                    // This Shell key, under BITS, is a different key from the lowercase shell key
                    // above. Its children become the submenu items.
                    l_key_menue_shell = l_key_menue.OpenSubKey("Shell", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_menue_shell == null)
            {
                l_key_menue.CreateSubKey("Shell");
                try
                {
                    l_schritt++;
                    l_key_menue_shell = l_key_menue.OpenSubKey("Shell", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            // The submenu item's key name is also its visible text, for example "Tool..." when the
            // product name is "Tool".
            string l_eintrag_name = cls_statics.p_eigenschaften.p_programm_produkt_name + "...";
            if (l_key_menue_shell != null)
            {
                try
                {
                    l_schritt++;
                    l_key_eintrag = l_key_menue_shell.OpenSubKey(l_eintrag_name, true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_eintrag == null)
            {
                l_key_menue_shell.CreateSubKey(l_eintrag_name);
                try
                {
                    l_schritt++;
                    l_key_eintrag = l_key_menue_shell.OpenSubKey(l_eintrag_name, true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (l_key_eintrag != null)
            {
                try
                {
                    l_schritt++;
                    l_key_command = l_key_eintrag.OpenSubKey("command", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_command == null)
            {
                l_key_eintrag.CreateSubKey("command");
                try
                {
                    l_schritt++;
                    l_key_command = l_key_eintrag.OpenSubKey("command", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            // The executable path is quoted and followed by a quoted "%1", which Explorer replaces
            // with the clicked file's path. For example, C:\dir\p.exe gives "C:\dir\p.exe" "%1",
            // so paths containing spaces still reach the program as single arguments.
            l_befehl = "\"" + cls_statics.p_eigenschaften.p_assembly.Location + "\" \"%1\"";

            if (l_key_command != null)
            {
                try
                {
                    l_schritt++;
                    // The value is written under the empty name, which sets the key's default
                    // value. Explorer reads a verb's command line from that default value.
                    l_key_command.SetValue(string.Empty, l_befehl, RegistryValueKind.String);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            try
            {
                l_schritt++;
                // If this read throws, the exception is reported but the method carries on, so
                // l_gelesener_wert stays null and the comparison below fails.
                l_gelesener_wert = l_key_command.GetValue(string.Empty);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
            }

            // Convert.ToString turns a null value into an empty string, which never equals the
            // command. The success message therefore needs the exact string to be read back.
            if (Convert.ToString(l_gelesener_wert) == l_befehl)
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Registrierung wurde erfolgreich ausgeführt.", false, null, true);
            }
            else
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Registrierung ist ein Fehler aufgetreten.", false, null, true);
            }
        }

        /// <summary>
        /// Registers the program under HKCU\Software\Classes\Applications\&lt;program name&gt;.exe
        /// with a FriendlyAppName and a shell\open\command default value. Unlike the first variant,
        /// every level gets a second null check after the create attempt, and the method leaves
        /// with the admin-rights message when any level is still missing.
        /// </summary>
        internal static void p_v_registry_explorer_km_hinzufuegen_v2()
        {
            cls_startwerte.p_v_default();

            RegistryKey l_key_software = null;
            RegistryKey l_key_classes = null;
            RegistryKey l_key_applications = null;
            RegistryKey l_key_programm = null;
            RegistryKey l_key_shell = null;
            RegistryKey l_key_open = null;
            RegistryKey l_key_command = null;
            object l_gelesener_wert = null;
            string l_befehl = null;
            int l_schritt = 0;
            // The key name is the program name with ".exe" appended, for example "Tool.exe" for
            // "Tool". The removal routines build the same name to find this key.
            string l_programm_key_name = cls_statics.p_eigenschaften.p_programm_name + ".exe";

            try
            {
                l_schritt++;
                l_key_software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_software == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                l_key_classes = l_key_software.OpenSubKey("Classes", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_classes == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                // Keys under Classes\Applications are keyed by executable file name. The key
                // created here therefore describes the program itself and is not tied to any one
                // file class.
                l_key_applications = l_key_classes.OpenSubKey("Applications", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_applications == null)
            {
                l_key_classes.CreateSubKey("Applications");
                try
                {
                    l_schritt++;
                    l_key_applications = l_key_classes.OpenSubKey("Applications", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            // Reached when the create-and-reopen above still produced no key. Stopping here keeps
            // the next OpenSubKey from running on a null reference.
            if (l_key_applications == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                l_key_programm = l_key_applications.OpenSubKey(l_programm_key_name, true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_programm == null)
            {
                l_key_applications.CreateSubKey(l_programm_key_name);
                try
                {
                    l_schritt++;
                    l_key_programm = l_key_applications.OpenSubKey(l_programm_key_name, true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_programm == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                // FriendlyAppName sets the display name shown for this application, taken from the
                // product name and not from the executable name.
                l_key_programm.SetValue("FriendlyAppName", cls_statics.p_eigenschaften.p_programm_produkt_name, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                // The shell\open path makes "open" the verb whose command runs when this
                // application is chosen for a file.
                l_key_shell = l_key_programm.OpenSubKey("shell", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_shell == null)
            {
                l_key_programm.CreateSubKey("shell");
                try
                {
                    l_schritt++;
                    l_key_shell = l_key_programm.OpenSubKey("shell", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_shell == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                l_key_open = l_key_shell.OpenSubKey("open", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_open == null)
            {
                l_key_shell.CreateSubKey("open");
                try
                {
                    l_schritt++;
                    l_key_open = l_key_shell.OpenSubKey("open", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_open == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                l_key_command = l_key_open.OpenSubKey("command", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }
            if (l_key_command == null)
            {
                l_key_open.CreateSubKey("command");
                try
                {
                    l_schritt++;
                    l_key_command = l_key_open.OpenSubKey("command", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }
            if (l_key_command == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            // Built the same way as in the first variant, so both forms pass the clicked file as
            // one quoted argument.
            l_befehl = "\"" + cls_statics.p_eigenschaften.p_assembly.Location + "\" \"%1\"";

            try
            {
                l_schritt++;
                l_key_command.SetValue(string.Empty, l_befehl, RegistryValueKind.String);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            try
            {
                l_schritt++;
                // A failed read leaves l_gelesener_wert null, and the comparison below then shows
                // the error message.
                l_gelesener_wert = l_key_command.GetValue(string.Empty);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
            }

            if (Convert.ToString(l_gelesener_wert) == l_befehl)
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Registrierung wurde erfolgreich ausgeführt.", false, null, true);
            }
            else
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Registrierung ist ein Fehler aufgetreten.", false, null, true);
            }
        }

        /// <summary>
        /// Adds the program in two guarded blocks. The first writes the
        /// Applications\&lt;name&gt;.exe open command and FriendlyAppName. The second writes the
        /// xml_auto_file open command and appends the program to the .xml OpenWithList. Both blocks
        /// use full paths from HKEY_CURRENT_USER and create intermediate keys in one call. The
        /// final message, shown only when l_abschlussmeldung_anzeigen is true, depends on the last
        /// recorded l_erfolg.
        /// </summary>
        internal static void p_v_registry_explorer_km_hinzufuegen_v3(bool l_abschlussmeldung_anzeigen)
        {
            cls_startwerte.p_v_default();

            RegistryKey l_key = null;
            string[] l_wertnamen = null;
            string l_befehl = null;
            string l_mru_name = string.Empty;
            string l_mru_liste = string.Empty;
            // Holds a character code so it can be compared with value-name letters and
            // incremented. It starts at 0, which is below every letter.
            int l_hoechster_buchstabe = 0;
            bool l_vorhanden = false;
            bool l_erfolg = false;
            int l_schritt = 0;
            // For example, the program name "Tool" gives Software\Classes\Applications\Tool.exe,
            // the same key the Applications variant uses.
            string l_programm_key_pfad = "Software\\Classes\\Applications\\" + cls_statics.p_eigenschaften.p_programm_name + ".exe";
            // OpenWithList holds one value per letter, each naming an executable, plus an MRUList
            // string giving the order of those letters.
            string l_open_with_pfad = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\.xml\\OpenWithList";

            l_befehl = "\"" + cls_statics.p_eigenschaften.p_assembly.Location + "\" \"%1\"";

            // If p_stop is already set when the method starts, both blocks are skipped and
            // l_erfolg stays false. With the final message enabled, that shows the error message.
            bool l_fortsetzen = !cls_statics.p_eigenschaften.p_stop;

            if (l_fortsetzen)
            {
                // The do/while(false) runs its body exactly once, and each break jumps straight
                // past the rest of the block.
                do
                {
                    l_key = null;
                    try
                    {
                        l_schritt++;
                        // The two-argument CreateSubKey opens the key writable and creates any
                        // missing level on the way. The whole shell\open\command path therefore
                        // needs one call, where the other variants need one per level.
                        l_key = Registry.CurrentUser.CreateSubKey(l_programm_key_pfad + "\\shell\\open\\command", true);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (l_key == null)
                    {
                        // A null key returns from the whole method, so the second block and the
                        // final message are skipped. The admin-rights note is shown only when
                        // messages are requested.
                        if (l_abschlussmeldung_anzeigen)
                        {
                            cls_meldungen.p_v_programm_admin_rechte_noetig();
                        }
                        return;
                    }

                    try
                    {
                        l_schritt++;
                        l_erfolg = false;
                        // l_erfolg is cleared before the write and set after it, so it ends up
                        // true only when SetValue returned without throwing.
                        l_key.SetValue(string.Empty, l_befehl, RegistryValueKind.String);
                        l_erfolg = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (!l_erfolg)
                    {
                        break;
                    }

                    l_key = null;
                    try
                    {
                        l_schritt++;
                        // The program key exists at this point because the command path under it
                        // was just created. Reopening it gives a writable handle for the
                        // FriendlyAppName value. If this open fails, the value is skipped without
                        // a break.
                        l_key = Registry.CurrentUser.OpenSubKey(l_programm_key_pfad, true);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (l_key != null)
                    {
                        try
                        {
                            l_schritt++;
                            l_erfolg = false;
                            l_key.SetValue("FriendlyAppName", cls_statics.p_eigenschaften.p_programm_produkt_name, RegistryValueKind.String);
                            l_erfolg = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                        }
                        if (!l_erfolg)
                        {
                            break;
                        }
                    }
                } while (false);
            }

            // Any exception caught in the first block may have set p_stop through cls_try.p_f_err.
            // Checking the flag here keeps the second block from running after such an error.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_fortsetzen = false;
            }

            if (l_fortsetzen)
            {
                do
                {
                    l_key = null;
                    try
                    {
                        l_schritt++;
                        // The same command line goes to the open verb of the xml_auto_file class.
                        // The second argument opens the key writable, and any missing level is
                        // created.
                        l_key = Registry.CurrentUser.CreateSubKey("Software\\Classes\\xml_auto_file\\shell\\open\\command", true);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (l_key == null)
                    {
                        if (l_abschlussmeldung_anzeigen)
                        {
                            cls_meldungen.p_v_programm_admin_rechte_noetig();
                        }
                        return;
                    }

                    try
                    {
                        l_schritt++;
                        l_erfolg = false;
                        l_key.SetValue(string.Empty, l_befehl, RegistryValueKind.String);
                        l_erfolg = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (!l_erfolg)
                    {
                        break;
                    }

                    l_key = null;
                    try
                    {
                        l_schritt++;
                        // A missing OpenWithList ends the block without adding an entry. l_erfolg
                        // is still true from the command write, so the success message is shown.
                        l_key = Registry.CurrentUser.OpenSubKey(l_open_with_pfad, true);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (l_key == null)
                    {
                        break;
                    }

                    l_wertnamen = null;
                    try
                    {
                        l_schritt++;
                        // If the value names cannot be read, the block ends with l_erfolg true
                        // from the command write.
                        l_wertnamen = l_key.GetValueNames();
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (l_wertnamen == null)
                    {
                        break;
                    }

                    // One pass does three things: it finds the MRU order value, finds the highest
                    // first letter among the other value names, and notes whether any value's data
                    // already contains the program name.
                    foreach (string l_wertname in l_wertnamen)
                    {
                        // The match is by substring, so any value name containing "MRUList" is
                        // taken as the order list. If there are several, the last one enumerated
                        // wins.
                        if (l_wertname.Contains("MRUList"))
                        {
                            l_mru_name = l_wertname;
                            l_mru_liste = Convert.ToString(l_key.GetValue(l_wertname));
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(l_wertname))
                            {
                                // Only the first character of each name counts. Names "a" and "b"
                                // give 98, the code of 'b'.
                                char l_buchstabe = l_wertname[0];
                                if (l_buchstabe > l_hoechster_buchstabe)
                                {
                                    l_hoechster_buchstabe = l_buchstabe;
                                }
                            }
                            string l_wert = Convert.ToString(l_key.GetValue(l_wertname));
                            // A substring match on the data, so an existing entry such as
                            // "Tool.exe" counts as already present for the program name "Tool". In
                            // that case nothing is added.
                            if (l_wert.Contains(cls_statics.p_eigenschaften.p_programm_name))
                            {
                                l_vorhanden = true;
                            }
                        }
                    }

                    if (!l_vorhanden)
                    {
                        // With no lowercase letter names (highest still 0, or an uppercase first
                        // letter), the highest value drops to the character just before 'a'. The
                        // increment below then yields 'a'.
                        if (l_hoechster_buchstabe < 'a')
                        {
                            l_hoechster_buchstabe = 'a' - 1;
                        }
                        if (string.IsNullOrEmpty(l_mru_name))
                        {
                            l_mru_name = "MRUList";
                        }
                        // Worked example: values a and b with MRUList "ba" give the highest letter
                        // 'b', and the increment makes it 'c'. With no letter values, 96 becomes
                        // 97, which is 'a'.
                        l_hoechster_buchstabe++;
                        try
                        {
                            l_schritt++;
                            l_erfolg = false;
                            // The new value is named by the single letter, for example "c", and
                            // holds the manifest module's file name, not the full path.
                            l_key.SetValue(Convert.ToString(Convert.ToChar(l_hoechster_buchstabe)), cls_statics.p_eigenschaften.p_assembly.ManifestModule.Name);
                            l_erfolg = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                        }
                        if (!l_erfolg)
                        {
                            break;
                        }

                        try
                        {
                            l_schritt++;
                            l_erfolg = false;
                            // The new letter goes to the front of the list, so "ba" becomes "cba"
                            // and the program is listed first. An empty or missing list gives just
                            // "c".
                            l_key.SetValue(l_mru_name, ((char)l_hoechster_buchstabe).ToString() + l_mru_liste);
                            l_erfolg = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                        }
                        if (!l_erfolg)
                        {
                            break;
                        }
                    }
                } while (false);
            }

            // l_erfolg reflects the last guarded write that ran. A block ended early by a failed
            // open, or one skipped entirely, keeps whatever value the preceding write left.
            if (l_abschlussmeldung_anzeigen)
            {
                if (l_erfolg)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Registrierung wurde erfolgreich ausgeführt.", false, null, true);
                }
                else
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Registrierung ist ein Fehler aufgetreten.", false, null, true);
                }
            }
        }

        /// <summary>
        /// Deletes the BITS submenu tree under HKCU\Software\Classes\xmlfile\shell, which the first
        /// add variant creates. If the delete throws, the subkey names are listed to tell "already
        /// removed" from "could not remove". Otherwise BITS is reopened, and a null result counts
        /// as success.
        /// </summary>
        internal static void p_v_registry_explorer_km_entfernen_v1(bool l_abschlussmeldung_anzeigen)
        {
            cls_startwerte.p_v_default();

            RegistryKey l_key_software = null;
            RegistryKey l_key_classes = null;
            RegistryKey l_key_xmlfile = null;
            RegistryKey l_key_shell = null;
            RegistryKey l_key_menue = null;
            string[] l_unterschluessel = null;
            string l_meldung = null;
            bool l_gefunden = false;
            bool l_erfolg = false;
            int l_schritt = 0;

            try
            {
                l_schritt++;
                l_key_software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }
            if (l_key_software == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }

            try
            {
                l_schritt++;
                l_key_classes = l_key_software.OpenSubKey("Classes", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }
            if (l_key_classes == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }

            try
            {
                l_schritt++;
                // A missing xmlfile key is not an error here. l_key_shell stays null, both shell
                // steps are skipped, and the final check reports success because l_key_menue is
                // also null.
                l_key_xmlfile = l_key_classes.OpenSubKey("xmlfile", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }

            if (l_key_xmlfile != null)
            {
                try
                {
                    l_schritt++;
                    l_key_shell = l_key_xmlfile.OpenSubKey("shell", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }
                    return;
                }
            }

            if (l_key_shell != null)
            {
                try
                {
                    l_schritt++;
                    l_erfolg = false;
                    // The true argument makes DeleteSubKeyTree throw when BITS does not exist. A
                    // missing key therefore also lands in the fallback below, which treats it as
                    // already removed.
                    l_key_shell.DeleteSubKeyTree("BITS", true);
                    l_erfolg = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                }

                if (!l_erfolg)
                {
                    try
                    {
                        l_schritt++;
                        l_erfolg = false;
                        // Listing the remaining subkeys shows which of the two causes made the
                        // delete fail.
                        l_unterschluessel = l_key_shell.GetSubKeyNames();
                        l_erfolg = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }

                    l_gefunden = false;
                    // An exact, case-sensitive name comparison with the key name the add routine
                    // writes.
                    foreach (string l_name in l_unterschluessel)
                    {
                        if (l_name == "BITS")
                        {
                            l_gefunden = true;
                            break;
                        }
                    }

                    // If BITS is absent, the earlier exception only meant there was nothing to
                    // delete. If it is present, the delete itself was refused, and the user is
                    // told to run the program as administrator.
                    if (!l_gefunden)
                    {
                        l_meldung = "Die Registrierung wurde bereits entfernt.";
                    }
                    else
                    {
                        l_meldung = "Die Registrierung konnte nicht entfernt werden.";
                        l_meldung += Environment.NewLine;
                        l_meldung += "Starten Sie das Programm als Administrator";
                        l_meldung += Environment.NewLine;
                        l_meldung += "und führen Sie die Funktion erneut aus.";
                    }
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_msgbox.p_f_frm_msgbox_information_ok(l_meldung, true, null, true);
                    }
                    // Both fallback outcomes end here, so the later verification step runs only
                    // after a delete that did not throw.
                    return;
                }
            }

            if (l_key_shell != null)
            {
                try
                {
                    l_schritt++;
                    // BITS is reopened only to verify the deletion. A non-null handle means the
                    // key still exists.
                    l_key_menue = l_key_shell.OpenSubKey("BITS", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }
                    return;
                }
            }

            if (l_abschlussmeldung_anzeigen)
            {
                if (l_key_menue == null)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Entfernung der Registrierung wurde erfolgreich ausgeführt.", false, null, true);
                }
                else
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Entfernung der Registrierung ist ein Fehler aufgetreten.", false, null, true);
                }
            }
        }

        /// <summary>
        /// Deletes the Applications\&lt;program name&gt;.exe tree written by the Applications add
        /// variant. It uses the same fallback (list subkey names to tell an absent key from a
        /// refused delete) and the same reopen check as the xmlfile removal.
        /// </summary>
        internal static void p_v_registry_explorer_km_entfernen_v2(bool l_abschlussmeldung_anzeigen)
        {
            cls_startwerte.p_v_default();

            RegistryKey l_key_software = null;
            RegistryKey l_key_classes = null;
            RegistryKey l_key_applications = null;
            RegistryKey l_key_programm = null;
            string[] l_unterschluessel = null;
            string l_meldung = null;
            bool l_gefunden = false;
            bool l_erfolg = false;
            int l_schritt = 0;
            string l_programm_key_name = cls_statics.p_eigenschaften.p_programm_name + ".exe";

            try
            {
                l_schritt++;
                l_key_software = Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }
            if (l_key_software == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }

            try
            {
                l_schritt++;
                l_key_classes = l_key_software.OpenSubKey("Classes", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }
            if (l_key_classes == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }

            try
            {
                l_schritt++;
                l_key_applications = l_key_classes.OpenSubKey("Applications", true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }
            if (l_key_applications == null)
            {
                // The Applications key is created if it is missing, so the delete below always has
                // a parent to run against. That delete then throws because the program key cannot
                // exist yet, and the user sees the "already removed" message.
                l_key_classes.CreateSubKey("Applications");
                try
                {
                    l_schritt++;
                    l_key_applications = l_key_classes.OpenSubKey("Applications", true);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }
                    return;
                }
            }
            if (l_key_applications == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }
                return;
            }

            try
            {
                l_schritt++;
                l_erfolg = false;
                // true makes the delete throw when the program key is absent. That case flows into
                // the fallback that inspects the subkey names.
                l_key_applications.DeleteSubKeyTree(l_programm_key_name, true);
                l_erfolg = true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
            }

            if (!l_erfolg)
            {
                try
                {
                    l_schritt++;
                    l_erfolg = false;
                    l_unterschluessel = l_key_applications.GetSubKeyNames();
                    l_erfolg = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                }

                l_gefunden = false;
                // The comparison uses the same "<program name>.exe" name the add routine creates.
                foreach (string l_name in l_unterschluessel)
                {
                    if (l_name == l_programm_key_name)
                    {
                        l_gefunden = true;
                        break;
                    }
                }

                if (!l_gefunden)
                {
                    l_meldung = "Die Registrierung wurde bereits entfernt.";
                }
                else
                {
                    l_meldung = "Die Registrierung konnte nicht entfernt werden.";
                    l_meldung += Environment.NewLine;
                    l_meldung += "Starten Sie das Programm als Administrator";
                    l_meldung += Environment.NewLine;
                    l_meldung += "und führen Sie die Funktion erneut aus.";
                }
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_meldung, true, null, true);
                }
                return;
            }

            try
            {
                l_schritt++;
                // Reopening the deleted key is the verification step. A null result leads to the
                // success message.
                l_key_programm = l_key_applications.OpenSubKey(l_programm_key_name, true);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                // Unlike the earlier failures in this method, this one shows the admin-rights
                // message without checking l_abschlussmeldung_anzeigen.
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            if (l_abschlussmeldung_anzeigen)
            {
                if (l_key_programm == null)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Entfernung der Registrierung wurde erfolgreich ausgeführt.", false, null, true);
                }
                else
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Entfernung der Registrierung ist ein Fehler aufgetreten.", false, null, true);
                }
            }
        }

        /// <summary>
        /// Undoes the combined add variant in two guarded blocks: it deletes the
        /// Applications\&lt;name&gt;.exe tree, then removes the program's command value from
        /// xml_auto_file and its OpenWithList entry, including that entry's letter in MRUList. As
        /// in the add routine, p_stop set during the first block skips the second. The message
        /// reflects the last l_erfolg.
        /// </summary>
        internal static void p_v_registry_explorer_km_entfernen_v3(bool l_abschlussmeldung_anzeigen)
        {
            cls_startwerte.p_v_default();

            RegistryKey l_key = null;
            string[] l_wertnamen = null;
            bool l_erfolg = false;
            int l_schritt = 0;
            string l_applications_pfad = "Software\\Classes\\Applications";
            string l_programm_key_name = cls_statics.p_eigenschaften.p_programm_name + ".exe";
            string l_xml_command_pfad = "Software\\Classes\\xml_auto_file\\shell\\open\\command";
            string l_open_with_pfad = "Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\FileExts\\.xml\\OpenWithList";

            // A p_stop already set on entry skips both blocks. l_erfolg then stays false, which
            // gives the error message.
            bool l_fortsetzen = !cls_statics.p_eigenschaften.p_stop;

            if (l_fortsetzen)
            {
                do
                {
                    l_key = null;
                    try
                    {
                        l_schritt++;
                        // This open only tests whether the program key exists. If it does not, the
                        // block ends and the delete is skipped.
                        l_key = Registry.CurrentUser.OpenSubKey(l_applications_pfad + "\\" + l_programm_key_name, true);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (l_key == null)
                    {
                        break;
                    }

                    l_key = null;
                    try
                    {
                        l_schritt++;
                        // The delete has to be issued on the parent Applications key, which is why
                        // the parent is opened here.
                        l_key = Registry.CurrentUser.OpenSubKey(l_applications_pfad, true);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    try
                    {
                        l_schritt++;
                        l_erfolg = false;
                        // false tells DeleteSubKeyTree not to throw if the key is missing, so only
                        // access failures reach the catch.
                        l_key.DeleteSubKeyTree(l_programm_key_name, false);
                        l_erfolg = true;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                } while (false);
            }

            // The flag may have been set by any exception caught in the first block. It decides
            // whether the xml_auto_file and OpenWithList cleanup runs.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_fortsetzen = false;
            }

            if (l_fortsetzen)
            {
                do
                {
                    l_key = null;
                    try
                    {
                        l_schritt++;
                        // If the command key is missing, its cleanup is skipped and the method
                        // goes straight on to OpenWithList.
                        l_key = Registry.CurrentUser.OpenSubKey(l_xml_command_pfad, true);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (l_key != null)
                    {
                        l_wertnamen = null;
                        try
                        {
                            l_schritt++;
                            l_wertnamen = l_key.GetValueNames();
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                        }
                        if (l_wertnamen != null)
                        {
                            string l_zu_loeschen = string.Empty;
                            bool l_gefunden = false;
                            // Only the first value whose data contains the program name is taken.
                            // With the add routine's layout, that is the single command value it
                            // wrote.
                            foreach (string l_wertname in l_wertnamen)
                            {
                                string l_wert = Convert.ToString(l_key.GetValue(l_wertname));
                                if (l_wert.Contains(cls_statics.p_eigenschaften.p_programm_name))
                                {
                                    l_zu_loeschen = l_wertname;
                                    l_gefunden = true;
                                    break;
                                }
                            }

                            if (l_gefunden)
                            {
                                try
                                {
                                    l_schritt++;
                                    l_erfolg = false;
                                    // true makes DeleteValue throw if the value vanished between
                                    // the scan and this call. A failure ends the block and leaves
                                    // the OpenWithList entry in place.
                                    l_key.DeleteValue(l_zu_loeschen, true);
                                    l_erfolg = true;
                                }
                                catch (Exception ex)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                                }
                                if (!l_erfolg)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // No matching command value counts as nothing to undo, so l_erfolg
                                // is set true and the OpenWithList step still runs.
                                l_erfolg = true;
                            }
                        }
                    }

                    l_key = null;
                    try
                    {
                        l_schritt++;
                        l_key = Registry.CurrentUser.OpenSubKey(l_open_with_pfad, true);
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    // A missing OpenWithList ends the block. l_erfolg keeps the outcome of the
                    // command-key step, or stays false if that key was missing.
                    if (l_key == null)
                    {
                        break;
                    }

                    l_wertnamen = null;
                    try
                    {
                        l_schritt++;
                        l_wertnamen = l_key.GetValueNames();
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                    }
                    if (l_wertnamen == null)
                    {
                        break;
                    }

                    string l_mru_name = string.Empty;
                    string l_mru_liste = string.Empty;
                    string l_eintrag_name = string.Empty;
                    bool l_eintrag_gefunden = false;
                    // Unlike the command-key scan, this loop does not stop at a match. If several
                    // values contain the program name, the last one enumerated is the one removed.
                    foreach (string l_wertname in l_wertnamen)
                    {
                        if (l_wertname.Contains("MRUList"))
                        {
                            l_mru_name = l_wertname;
                            l_mru_liste = Convert.ToString(l_key.GetValue(l_wertname));
                        }
                        else
                        {
                            string l_wert = Convert.ToString(l_key.GetValue(l_wertname));
                            if (l_wert.Contains(cls_statics.p_eigenschaften.p_programm_name))
                            {
                                l_eintrag_name = l_wertname;
                                l_eintrag_gefunden = true;
                            }
                        }
                    }

                    // The entry is removed only when both an MRU list value and a non-empty list
                    // were found. Otherwise the block ends and l_erfolg keeps its earlier value.
                    if (l_eintrag_gefunden)
                    {
                        if (string.IsNullOrEmpty(l_mru_name))
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_mru_liste))
                        {
                            break;
                        }
                        if (string.IsNullOrEmpty(l_eintrag_name))
                        {
                            break;
                        }

                        try
                        {
                            l_schritt++;
                            l_erfolg = false;
                            // false means no exception if the value is already gone. Only access
                            // problems make this step fail.
                            l_key.DeleteValue(l_eintrag_name, false);
                            l_erfolg = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                        }
                        if (!l_erfolg)
                        {
                            break;
                        }

                        try
                        {
                            l_schritt++;
                            l_erfolg = false;
                            // The entry's value name is removed from the order string wherever it
                            // appears. For example, entry "c" with MRUList "cba" leaves "ba",
                            // which matches the list the add routine started from.
                            l_key.SetValue(l_mru_name, l_mru_liste.Replace(l_eintrag_name, string.Empty));
                            l_erfolg = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schritt));
                        }
                    }
                    else
                    {
                        l_erfolg = true;
                    }
                } while (false);
            }

            // l_erfolg is the outcome of the last guarded step that ran. After a successful
            // MRUList rewrite, or when no entry was found, it is true.
            if (l_abschlussmeldung_anzeigen)
            {
                if (l_erfolg)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Entfernung der Registrierung wurde erfolgreich ausgeführt.", false, null, true);
                }
                else
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Entfernung der Registrierung ist ein Fehler aufgetreten.", false, null, true);
                }
            }
        }

        /// <summary>
        /// Returns the lowercased "Content Type" value registered under HKEY_CLASSES_ROOT for the
        /// extension of the given file name. The result is empty when the extension key or the
        /// value is missing.
        /// </summary>
        internal static string p_f_mime_code_zu_datei_auslesen(string l_datei)
        {
            cls_startwerte.p_v_default();

            string l_mime_code = string.Empty;
            // FileInfo is used only to split off the extension. It does not need the file to
            // exist, but it throws for a null or malformed path.
            FileInfo l_datei_info = new FileInfo(l_datei);
            // Extension includes the leading dot, for example ".xml" for "data.xml". That is the
            // form of the extension key names under HKEY_CLASSES_ROOT.
            string l_endung = l_datei_info.Extension;

            // The single-argument OpenSubKey opens read-only, which is all this lookup needs. It
            // returns null when no key exists for the extension.
            RegistryKey l_key = Registry.ClassesRoot.OpenSubKey(l_endung);
            if (l_key == null)
            {
                return l_mime_code;
            }

            object l_wert = l_key.GetValue("Content Type");
            // The key is closed right after the one read, before the value is converted.
            l_key.Close();
            // Convert.ToString turns a missing (null) value into an empty string. Lowercasing
            // makes "Text/XML" and "text/xml" compare equal for callers.
            l_mime_code = Convert.ToString(l_wert).ToLower();
            return l_mime_code;
        }
    }
}

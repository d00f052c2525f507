/*
 * Holds the program's fixed German texts for dialogs, the log file and the ini files, as constants
 * and as getters that build multi-line strings with Environment.NewLine. Getters rebuild their
 * string on every read, and several of them mix in live data: process and version information, OS
 * details, or settings from cls_statics.p_eigenschaften. Some messages embed other constants, so
 * editing one constant changes every message that uses it. aktuelles_programm_datum is read by
 * log_datei_header and sollelin_its_info_v2 and should be set by the caller first, because a null
 * value just leaves the date empty. The db_dt_ fields turn class-style names into table names by
 * cutting off a fixed 10-character prefix.
 */
using System;
using System.Diagnostics;

namespace pelronor
{
    // ---------------------
    // Virtuelle Klasse fuer konstanten Strings
    // ---------------------
    internal class pc_txt
    {
        // ---------------------
        // Variablen welche vom hauptprogramm uebergeben werden
        // ---------------------
        internal static string aktuelles_programm_datum = null;


        // ---------------------
        // Konstanten Texte
        // ---------------------
        internal const string txt_version = "Version";
        /// <summary>
        /// These prefixes end with " = ", and log_datei_header appends the value directly after
        /// them, e.g. "Maschine = " followed by the machine name.
        /// </summary>
        internal const string maschine = "Maschine = ";
        internal const string os_bit_breite = "OS 64Bit Version = ";
        internal const string os_platform = "OS Platform = ";
        internal const string os_version = "OS Version = ";

        //
        // pfad_ini_datei
        //
        internal const string ini_parameter = "[Parameter]";

        // ---------------------

        internal static string fehler_ini_datei_auswertung(string l_name)
        {
            // In a verbatim string "" produces one quote character, so l_name = "a.ini" gives
            // `Beim Schliessen von "a.ini" werden ...`; a null l_name concatenates as empty and
            // leaves "" in the text. The result is two lines without a trailing line break.
            string my_retval = string.Empty;
            my_retval = my_retval + @"Beim Schliessen von """ + l_name + @""" werden für unbekannte Werte";
            my_retval = my_retval + System.Environment.NewLine + @"Standard Werte in die ini Datei übernommen.";
            return my_retval;
        }

        // ---------------------
        internal static string alte_ini_gefunden
        {
            // Built again on each read; three lines joined by NewLine, with no line break after
            // the last one.
            get
            {
                string my_retval = string.Empty;
                my_retval += "Es wurde eine ini Datei mit einem alten Format erkannt.";
                my_retval = my_retval + System.Environment.NewLine + "Diese Datei wurde umbenannt und eine neue Datei";
                my_retval = my_retval + System.Environment.NewLine + "mit Standard Werten angelegt.";
                return my_retval;
            }
        }


        /// <summary>
        /// konnte_verbindung_zu_catia_nicht_herstellen is reused by
        /// keine_verbindung_zu_catia_hergestellt and zu_viele_catia_sessions_gefunden_v1, and
        /// catia_session_kann_nicht_verbunden_werden by nicht_angezeigte_catia_session_gefunden, so
        /// changes here show up in those messages too.
        /// </summary>
        internal const string catia_session_kann_nicht_verbunden_werden = "Diese CATIA Session kann nicht verbunden werden.";
        internal const string konnte_verbindung_zu_catia_nicht_herstellen = "Die Verbindung zu CATIA konnnte nicht hergestellt werden.";
        internal const string www = "www";
        internal const string programm_wird_beendet = "Das Programm wird beendet.";

        //
        // pfad_ini_datei
        //
        internal const string ini_pdf_ausgabe_pfad = "PDFAusgabePfad";
        /// <summary>
        /// The two key names are also inserted into the note text of ini_header_v2 through
        /// string.Format, so renaming a key changes that header as well.
        /// </summary>
        internal const string ini_csv_ausgabe_pfad = "CSVAusgabePfad";


        // ---------------------
        internal static string ini_header
        {
            // Every line starts with ';', and the final NewLine lets whatever is written after the
            // header begin on its own line.
            get
            {
                string my_retval = string.Empty;
                my_retval += @"; !!! Unbedingt auf die Schreibweise achten !!!";
                my_retval = my_retval + System.Environment.NewLine + @"; Zeilen, die mit ; beginnen werden ignoriert.";
                my_retval = my_retval + System.Environment.NewLine + @"; Leerzeilen werden ignoriert, sind aber wichtig.";
                my_retval += System.Environment.NewLine;
                return my_retval;
            }
        }

        // ---------------------
        internal static string log_datei_header
        {
            get
            {
                string my_retval = string.Empty;
                // The header starts with a line break so it is set off from earlier log content;
                // ProcessName is the executable name without extension.
                my_retval = my_retval + System.Environment.NewLine + Process.GetCurrentProcess().ProcessName;
                my_retval = my_retval + " - " + txt_version + " ";
                my_retval = my_retval + System.Windows.Forms.Application.ProductVersion + " - ";
                // A null aktuelles_programm_datum concatenates as empty, so the line then ends
                // after " - ".
                my_retval = my_retval + aktuelles_programm_datum;
                // Read from the AppDomain setup information; a null value only adds an empty line.
                my_retval = my_retval + System.Environment.NewLine + System.AppDomain.CurrentDomain.SetupInformation.TargetFrameworkName;
                my_retval = my_retval + System.Environment.NewLine + System.Windows.Forms.Application.ProductName;
                my_retval += System.Environment.NewLine;
                my_retval = my_retval + System.Environment.NewLine + System.Windows.Forms.Application.ExecutablePath;
                my_retval = my_retval + System.Environment.NewLine + os_version + System.Environment.OSVersion.VersionString;
                my_retval = my_retval + System.Environment.NewLine + os_platform + System.Environment.OSVersion.Platform;
                // Is64BitOperatingSystem is a bool, so the line reads "OS 64Bit Version = True" or
                // "... = False"; the Platform value above prints as its enum name.
                my_retval = my_retval + System.Environment.NewLine + os_bit_breite + System.Environment.Is64BitOperatingSystem;
                my_retval = my_retval + System.Environment.NewLine + maschine + System.Environment.MachineName;
                // Two closing line breaks leave a blank line between the header and the first log
                // entry.
                my_retval += System.Environment.NewLine;
                my_retval += System.Environment.NewLine;
                return my_retval;
            }
        }

        // ---------------------

        internal static string keine_verbindung_zu_catia_hergestellt
        {
            // The second line is the shared constant konnte_verbindung_zu_catia_nicht_herstellen,
            // not its own text.
            get
            {
                string my_retval = string.Empty;
                my_retval += "Es wurde keine laufende CATIA V5 Session gefunden.";
                my_retval = my_retval + System.Environment.NewLine + konnte_verbindung_zu_catia_nicht_herstellen;
                return my_retval;
            }
        }

        // ---------------------

        internal static string keine_catia_session_gefunden_v1
        {
            // v1 and v2 share the first line; v2 adds a second request to close the message with
            // OK after starting CATIA V5.
            get
            {
                string my_retval = string.Empty;
                my_retval += "Es wurde keine laufende CATIA V5 Sessions gefunden.";
                my_retval = my_retval + System.Environment.NewLine + "Bitte starten Sie CATIA V5.";
                return my_retval;
            }
        }

        // ---------------------

        internal static string keine_catia_session_gefunden_v2
        {
            get
            {
                string my_retval = string.Empty;
                my_retval += @"Es wurde keine laufende CATIA V5 Sessions gefunden.";
                my_retval = my_retval + System.Environment.NewLine + @"Bitte starten Sie CATIA V5 und anschliessend";
                my_retval = my_retval + System.Environment.NewLine + @"diese Meldung mit OK schliessen.";
                return my_retval;
            }
        }

        // ---------------------
        internal static string zu_viele_catia_sessions_gefunden_v1
        {
            // The three zu_viele variants build on one another: v1 ends with the shared connection
            // constant, v2 replaces it with instructions to end sessions, and v3 adds the request
            // to close the message with OK.
            get
            {
                string my_retval = string.Empty;
                my_retval += "Es wurden zu viele laufende CATIA V5 Sessions gefunden.";
                my_retval = my_retval + System.Environment.NewLine + "Es ist nur eine laufende CATIA V5 Session zulässig.";
                my_retval = my_retval + System.Environment.NewLine + konnte_verbindung_zu_catia_nicht_herstellen;
                return my_retval;
            }
        }

        // ---------------------
        internal static string zu_viele_catia_sessions_gefunden_v2
        {
            get
            {
                string my_retval = string.Empty;
                my_retval += "Es wurden zu viele laufende CATIA V5 Sessions gefunden.";
                my_retval = my_retval + System.Environment.NewLine + "Es ist nur eine laufende CATIA V5 Session zulässig.";
                my_retval = my_retval + System.Environment.NewLine + "Bitte beenden Sie alle CATIA V5 Sessions bis auf eine,";
                my_retval = my_retval + System.Environment.NewLine + "oder beenden Sie alle Sessions und starten CATIA V5 erneut.";
                return my_retval;
            }
        }

        // ---------------------
        internal static string zu_viele_catia_sessions_gefunden_v3
        {
            get
            {
                string my_retval = string.Empty;
                my_retval += "Es wurden zu viele laufende CATIA V5 Sessions gefunden.";
                my_retval = my_retval + System.Environment.NewLine + "Es ist nur eine laufende CATIA V5 Session zulässig.";
                my_retval = my_retval + System.Environment.NewLine + "Bitte beenden Sie alle CATIA V5 Sessions bis auf eine,";
                my_retval = my_retval + System.Environment.NewLine + "oder beenden Sie alle Sessions und starten CATIA V5 erneut.";
                my_retval = my_retval + System.Environment.NewLine + "Anschliessend diese Meldung mit OK schliessen.";
                return my_retval;
            }
        }

        // ---------------------
        internal static string catia_sprache_anfrage
        {
            get
            {
                string my_retval = string.Empty;
                my_retval += "Die in CATIA V5 eingestellte Sprache";
                my_retval = my_retval + System.Environment.NewLine + "konnte nicht eindeutig ermittelt werden.";
                // The verbatim "" pairs put quotes around English, OK and Abbrechen, and the
                // double spaces before the quoted button names are kept in the output.
                my_retval = my_retval + System.Environment.NewLine + @"Bei ""English"" bestätigen Sie bitte mit  ""OK""";
                my_retval = my_retval + System.Environment.NewLine + @"Ansonsten mit  ""Abbrechen""  bestätigen.";
                return my_retval;
            }
        }
        // ---------------------

        internal static string catia_sprache_nicht_erkannt
        {
            // Ends with the shared programm_wird_beendet line, as do hardware_nicht_gefunden and
            // netzwerkkarte_bzw_wlan_nicht_gefunden.
            get
            {
                string my_retval = string.Empty;
                my_retval += @"Die eingestellten Sprache wurde nicht als ""English"" identifiziert.";
                my_retval = my_retval + System.Environment.NewLine + "Das Programm ist darauf ausgelegt, dass CATIA V5 in der Sprache";
                my_retval = my_retval + System.Environment.NewLine + @"""English"" ausgeführt wird.";
                my_retval = my_retval + System.Environment.NewLine + programm_wird_beendet;
                return my_retval;
            }
        }
        // ---------------------

        internal static string nicht_angezeigte_catia_session_gefunden
        {
            get
            {
                string my_retval = string.Empty;
                my_retval += "Es wurde eine nicht angezeigte CATIA V5 Session gefunden.";
                my_retval = my_retval + System.Environment.NewLine + catia_session_kann_nicht_verbunden_werden;
                return my_retval;
            }
        }

        // ---------------------
        internal static string optionen_hilfe
        {
            get
            {
                string my_retval = string.Empty;
                // The program name comes from cls_info.p_f_programm_name() at each read, while the
                // example line below uses the fixed text "Programmname". Blank lines separate the
                // title, the option list and the examples.
                my_retval = my_retval + System.Environment.NewLine + @" " + cls_info.p_f_programm_name() + " Befehlszeilenargumente: ";
                my_retval += System.Environment.NewLine;
                my_retval = my_retval + System.Environment.NewLine + @" /h oder /?   " + "Zeigt diese Hilfe an";
                my_retval += System.Environment.NewLine;
                my_retval = my_retval + System.Environment.NewLine + @" " + "Beispiele:";
                my_retval += System.Environment.NewLine;
                my_retval = my_retval + System.Environment.NewLine + @" " + @"Programmname /h ";
                my_retval += System.Environment.NewLine;
                my_retval += System.Environment.NewLine;
                return my_retval;
            }
        }

        // ---------------------
        internal static string sollelin_its_info
        {
            get
            {
                string env_infotext = string.Empty;
                // Both info strings read the version resource of the process main module, i.e. the
                // running executable, which may not be the assembly that contains this class.
                env_infotext = Process.GetCurrentProcess().MainModule.FileVersionInfo.ProductName;
                // Removes every case-sensitive occurrence of FileDescription followed by " - "
                // from ProductName; e.g. ProductName "Tool - Desktop" and FileDescription "Tool"
                // give "Desktop" for the Umgebung line.
                env_infotext = env_infotext.Replace(Process.GetCurrentProcess().MainModule.FileVersionInfo.FileDescription + " - ", "");

                string mif_info = string.Empty;

                mif_info = mif_info + System.Environment.NewLine + @" Beispiel Softwarehaus ";
                mif_info = mif_info + System.Environment.NewLine + @" Musterstadt, Germany ";
                mif_info = mif_info + System.Environment.NewLine + @" © COPYRIGHT 2024 - 2025 ";
                mif_info += System.Environment.NewLine;
                mif_info = mif_info + System.Environment.NewLine + @" Author:  " + "\t" + @" Max Mustermann ";
                mif_info = mif_info + System.Environment.NewLine + @" E-Mail:  " + "\t" + @" info@softwarehaus.example ";
                mif_info = mif_info + System.Environment.NewLine + @" Homepage:" + "\t" + @" www.softwarehaus.example ";
                mif_info += System.Environment.NewLine;
                mif_info = mif_info + System.Environment.NewLine + @" Programm:" + "\t" + @" " + Process.GetCurrentProcess().MainModule.FileVersionInfo.FileDescription;
                mif_info = mif_info + System.Environment.NewLine + @" Version: " + "\t" + @" " + Process.GetCurrentProcess().MainModule.FileVersionInfo.FileVersion;
                // The Datum line shows the LegalTrademarks entry of the version resource, not
                // aktuelles_programm_datum.
                mif_info = mif_info + System.Environment.NewLine + @" Datum:   " + "\t" + @" " + Process.GetCurrentProcess().MainModule.FileVersionInfo.LegalTrademarks;
                mif_info = mif_info + System.Environment.NewLine + @" Umgebung:" + "\t" + @" " + env_infotext;
                mif_info += System.Environment.NewLine;
                mif_info += System.Environment.NewLine;
                return mif_info;
            }
        }


        // ---------------------
        internal static string fehler_beim_ausfuehren_sql_string
        {
            get
            {
                // Starts as null, and += on a null string treats it as empty, so the result begins
                // directly with the first sentence.
                string my_retval = null;

                my_retval += "Beim Ausführen des SQL Strings ist ein Fehler aufgetreten.";
                my_retval += System.Environment.NewLine;
                my_retval += "Die Aktion wird rückgängig gemacht (Rollback).";

                return my_retval;
            }
        }

        // ---------------------
        internal static string p_f_blatt_einstellungen_ini_default()
        {
            // Builds the default sheet-settings ini content: comment lines, one empty line, the
            // [Parameter] section and eight key=value pairs whose values come from
            // cls_statics.p_eigenschaften at call time.
            string my_retval = null;

            my_retval = string.Empty;
            my_retval = my_retval + @"; !!! Unbedingt auf die Schreibweise achten !!!" + System.Environment.NewLine;
            my_retval = my_retval + @"; Zeilen, die mit ; beginnen werden ignoriert." + System.Environment.NewLine;
            my_retval = my_retval + @"; Leerzeilen werden ignoriert." + System.Environment.NewLine;
            my_retval = my_retval + @";" + System.Environment.NewLine;
            my_retval = my_retval + @"; Alle Werte sind in mm anzugeben" + System.Environment.NewLine;
            my_retval = my_retval + @"; ausser der Name der Variablen weist speziell drauf hin zB 'inch.'" + System.Environment.NewLine;
            my_retval = my_retval + @"; Als Dezimaltrennzeichen ist ein Komma , zu verwenden." + System.Environment.NewLine;
            my_retval = my_retval + @"; Tausendertrennzeichen sind unzulässig." + System.Environment.NewLine;
            // Concatenating string.Empty only adds the line break, giving the empty line between
            // the comments and the section.
            my_retval = my_retval + string.Empty + System.Environment.NewLine;
            // Same text as the constant ini_parameter, written here as a literal.
            my_retval = my_retval + @"[Parameter]" + System.Environment.NewLine;
            // The values are appended in their default string form; the comment lines above ask
            // for a comma as decimal separator and no thousands separators in the file.
            my_retval = my_retval + @"BlattFormat=" + cls_statics.p_eigenschaften.p_ini_blatt_format + System.Environment.NewLine;
            my_retval = my_retval + @"BlattAusrichtung=" + cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung + System.Environment.NewLine;
            my_retval = my_retval + @"BlattBreite=" + cls_statics.p_eigenschaften.p_ini_blatt_breite_mm + System.Environment.NewLine;
            my_retval = my_retval + @"BlattHoehe=" + cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm + System.Environment.NewLine;
            my_retval = my_retval + @"SeitenrandOben=" + cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm + System.Environment.NewLine;
            my_retval = my_retval + @"SeitenrandUnten=" + cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm + System.Environment.NewLine;
            my_retval = my_retval + @"SeitenrandLinks=" + cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm + System.Environment.NewLine;
            // The last pair has no trailing NewLine, so the text ends directly after the
            // SeitenrandRechts value.
            my_retval = my_retval + @"SeitenrandRechts=" + cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm;

            return my_retval;
        }

        // ---------------------
        internal static string keine_lizenz_gefunden(string l_zur_lizenzanfrage)
        {
            string my_retval = string.Empty;
            my_retval += @"Es konnte keine Lizenz gefunden werden!";
            my_retval += System.Environment.NewLine;
            my_retval += @"Senden Sie bitte diesen Code an den Softwarehersteller";
            my_retval += System.Environment.NewLine;
            my_retval += @"um einen gültigen LizenzCode zu erhalten:";
            my_retval += System.Environment.NewLine;
            my_retval += System.Environment.NewLine;
            // The request code is appended last, after an empty line, without a trailing line
            // break, so it stands alone at the end of the message.
            my_retval += l_zur_lizenzanfrage;
            return my_retval;
        }


        // --------------------------
        internal static string hardware_nicht_gefunden
        {
            get
            {
                string my_retval = string.Empty;
                my_retval += "Es konnte keine benötigte Hardware gefunden werden.";
                my_retval += System.Environment.NewLine;
                my_retval += programm_wird_beendet;
                return my_retval;
            }
        }

        // --------------------------
        internal static string netzwerkkarte_bzw_wlan_nicht_gefunden
        {
            get
            {
                string my_retval = string.Empty;
                // Starts with the same sentence as hardware_nicht_gefunden and then adds the
                // network or WLAN requirement before the shared closing line.
                my_retval += "Es konnte keine benötigte Hardware gefunden werden.";
                my_retval += System.Environment.NewLine;
                my_retval += @"Das Programm benötigt eine aktive Netzwerkkarte";
                my_retval += System.Environment.NewLine;
                my_retval += @"bzw. einen aktiven WLAN Adapter.";
                my_retval += System.Environment.NewLine;
                my_retval += programm_wird_beendet;
                return my_retval;
            }
        }

        // ---------------------
        internal static string ini_header_v2
        {
            get
            {
                string my_retval = string.Empty;
                my_retval = my_retval + "; !!! Unbedingt auf die Schreibweise achten !!!" + System.Environment.NewLine;
                my_retval = my_retval + "; Zeilen, die mit ; beginnen werden als Kommentare ausgewertet." + System.Environment.NewLine;
                my_retval = my_retval + "; Leerzeilen werden ignoriert, sind aber wichtig." + System.Environment.NewLine;
                my_retval = my_retval + "; " + System.Environment.NewLine;
                // Fills {0} and {1} with "PDFAusgabePfad" and "CSVAusgabePfad", giving ";
                // Hinweis_fuer PDFAusgabePfad und CSVAusgabePfad".
                my_retval = my_retval + string.Format("; Hinweis_fuer {0} und {1}", ini_pdf_ausgabe_pfad, ini_csv_ausgabe_pfad) + System.Environment.NewLine;
                my_retval = my_retval + "; Die Grundeinstellung ist \"default\"" + System.Environment.NewLine;
                my_retval = my_retval + "; Die Datei (*.pdf bzw *.cvs) wird mit dem Namen" + System.Environment.NewLine;
                my_retval = my_retval + "; und im Ordner der E-Rechnung (*.xml Datei) gespeichert." + System.Environment.NewLine;
                my_retval = my_retval + "; " + System.Environment.NewLine;
                my_retval = my_retval + "; Für den 'ServerTyp' sind fogende Einstellungen zugelassen:" + System.Environment.NewLine;
                my_retval = my_retval + "; Die Grundeinstellung ist \"Embedded\"" + System.Environment.NewLine;
                my_retval = my_retval + "; - \"Default\"" + System.Environment.NewLine;
                my_retval = my_retval + "; - \"Embedded\"" + System.Environment.NewLine;
                my_retval = my_retval + "; " + System.Environment.NewLine;
                my_retval = my_retval + "; Hinweise zum 'DatenbankOrdner'" + System.Environment.NewLine;
                my_retval = my_retval + "; Es kann ein Verzeichnispfad oder ein Datenbank Alias angegeben werden." + System.Environment.NewLine;
                my_retval = my_retval + "; Wird ein Verzeichnispfad angegeben, bekommt die Datenbank Datei immer den Namen des Programms." + System.Environment.NewLine;
                my_retval = my_retval + "; Wird ein Datenbank Alias angegeben, muss ein \"@\" voran gestellt werden." + System.Environment.NewLine;
                // In these normal (non-verbatim) strings \" is a quote and \\ a single backslash,
                // so the file shows "C:\Datenbanken".
                my_retval = my_retval + "; Verzeichnispfad z.B. \"C:\\Datenbanken\"" + System.Environment.NewLine;
                // The braces stay literal because this line does not go through string.Format;
                // moving it into the Format call would need them doubled as {{ }}.
                my_retval = my_retval + "; Alias           z.B. \"{Rechnungen}\"" + System.Environment.NewLine;
                my_retval = my_retval + "; Bei der Verwendung eines 'Alias' für eine Datenbank muss dies in der Datei \"databases.conf\"" + System.Environment.NewLine;
                my_retval = my_retval + "; im Verzeichnis der Firebird Server Dienst Software konfiguriert sein." + System.Environment.NewLine;
                my_retval = my_retval + "; Z.B.  Rechnungen = C:\\Datenbanken\\Rechnungen.FDB" + System.Environment.NewLine;
                my_retval = my_retval + ";";

                my_retval += System.Environment.NewLine;
                return my_retval;
            }
        }


        // ---------------------
        internal static string sollelin_its_info_v2
        {
            get
            {
                string mif_info = string.Empty;

                mif_info = mif_info + System.Environment.NewLine + @" Beispiel Softwarehaus ";
                mif_info = mif_info + System.Environment.NewLine + @" Musterstadt, Germany ";
                mif_info = mif_info + System.Environment.NewLine + @" © COPYRIGHT 2024 - 2026";
                mif_info += System.Environment.NewLine;
                mif_info = mif_info + System.Environment.NewLine + @" Author:   " + "\t" + @" Max Mustermann ";
                mif_info = mif_info + System.Environment.NewLine + @" E-Mail:   " + "\t" + @" info@softwarehaus.example ";
                mif_info = mif_info + System.Environment.NewLine + @" Homepage: " + "\t" + @" www.softwarehaus.example ";

                mif_info += System.Environment.NewLine;
                mif_info = mif_info + System.Environment.NewLine + @" Programm: " + "\t" + @" " + cls_statics.p_eigenschaften.p_programm_produkt_name;
                // This version comes from the file of the assembly that contains this class,
                // located through GetExecutingAssembly().Location, unlike sollelin_its_info, which
                // reads the process main module.
                mif_info = mif_info + System.Environment.NewLine + @" Version:  " + "\t" + @" " + FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;
                // Uses aktuelles_programm_datum, so the Datum line stays empty until the caller
                // has set that field.
                mif_info = mif_info + System.Environment.NewLine + @" Datum:    " + "\t" + @" " + aktuelles_programm_datum;

                // The database block is added only when p_lite is false; otherwise the text goes
                // straight from the Datum line to the standards block.
                if (!cls_statics.p_eigenschaften.p_lite)
                {
                    mif_info += System.Environment.NewLine;
                    mif_info = mif_info + System.Environment.NewLine + @" Datenbank " + "\t" + " ";
                    mif_info = mif_info + System.Environment.NewLine + @" Version:  " + "\t" + @" " + cls_statics.p_eigenschaften.p_datenbank_version;
                }

                mif_info += System.Environment.NewLine;
                mif_info = mif_info + System.Environment.NewLine + @" Integrierte Standards ";
                mif_info = mif_info + System.Environment.NewLine + @" XRechnung: " + "\t" + @" " + "Version 3.0.2";
                mif_info = mif_info + System.Environment.NewLine + @" ZUGFeRD:   " + "\t" + @" " + "Version 2.3";

                mif_info += System.Environment.NewLine;
                mif_info = mif_info + System.Environment.NewLine + @" Lizenz ";
                mif_info = mif_info + System.Environment.NewLine + @" Typ:      " + "\t" + @" " + cls_statics.p_eigenschaften.p_en_lizenztyp;
                // License type and instance count are appended in their default string form from
                // the global properties at the time of reading.
                mif_info = mif_info + System.Environment.NewLine + @" Anzahl:   " + "\t" + @" " + cls_statics.p_eigenschaften.p_laufende_programm_instanz;
                mif_info += System.Environment.NewLine;

                return mif_info;
            }
        }

        // ---------------------
        internal static string info_SubjectCodes
        {
            get
            {
                string my_retval = string.Empty;

                // Tabs between the parts line up the code, the "=" and the meaning as columns in a
                // tab-aware display; each entry is a three-letter code followed by its German
                // meaning.
                my_retval = my_retval + System.Environment.NewLine + "Bedeutung" + "\t" + "der" + "\t" + "Kennung Codes:";
                my_retval += System.Environment.NewLine;
                my_retval = my_retval + System.Environment.NewLine + "AAC" + "\t" + "=" + "\t" + "Gefahrgut Informationen";
                my_retval = my_retval + System.Environment.NewLine + "AAI" + "\t" + "=" + "\t" + "Allgemeine Informationen";
                my_retval = my_retval + System.Environment.NewLine + "AAJ" + "\t" + "=" + "\t" + "Zusätzliche Verkaufs-/Kaufbedingungen";
                my_retval = my_retval + System.Environment.NewLine + "AAK" + "\t" + "=" + "\t" + "Preiskonditionen";
                my_retval = my_retval + System.Environment.NewLine + "ABN" + "\t" + "=" + "\t" + "Buchhaltungsinformationen";
                my_retval = my_retval + System.Environment.NewLine + "ACB" + "\t" + "=" + "\t" + "Weitere Informationen";
                my_retval = my_retval + System.Environment.NewLine + "ADU" + "\t" + "=" + "\t" + "Notiz";
                my_retval = my_retval + System.Environment.NewLine + "AET" + "\t" + "=" + "\t" + "Anweisungen an den Zahlungsempfänger oder Zahlenden";
                my_retval = my_retval + System.Environment.NewLine + "COI" + "\t" + "=" + "\t" + "Bestellinformationen";
                my_retval = my_retval + System.Environment.NewLine + "PMT" + "\t" + "=" + "\t" + "Zahlungsinformationen";
                my_retval = my_retval + System.Environment.NewLine + "PRF" + "\t" + "=" + "\t" + "Preisberechnungsformel";
                my_retval = my_retval + System.Environment.NewLine + "REG" + "\t" + "=" + "\t" + "Regulatorische Informationen";
                my_retval = my_retval + System.Environment.NewLine + "SUR" + "\t" + "=" + "\t" + "Anmerkungen des Lieferanten";
                my_retval = my_retval + System.Environment.NewLine + "TXD" + "\t" + "=" + "\t" + "Informationen zur Steuer";
                my_retval += System.Environment.NewLine;

                return my_retval;
            }
        }

        // ------------------------
        internal static string db_dt_ARCHIV = "ARCHIV";
        /// <summary>
        /// Substring(10) drops the first 10 characters, which for this naming is exactly
        /// "cls_BG_nn_"; e.g. "cls_BG_00_INVOICE" becomes "INVOICE". Any literal here must keep a
        /// 10-character prefix and be at least 10 characters long, or type initialization fails
        /// with an out-of-range error.
        /// </summary>
        internal static string db_dt_INVOICE = "cls_BG_00_INVOICE".Substring(10);
        internal static string db_dt_INVOICE_NOTE = "cls_BG_01_INVOICE_NOTE".Substring(10);
        internal static string db_dt_PROCESS_CONTROL = "cls_BG_02_PROCESS_CONTROL".Substring(10);
        internal static string db_dt_PRECEDING_INVOICE_REFERENCE = "cls_BG_03_PRECEDING_INVOICE_REFERENCE".Substring(10);
        internal static string db_dt_SELLER = "cls_BG_04_SELLER".Substring(10);
        internal static string db_dt_SELLER_POSTAL_ADDRESS = "cls_BG_05_SELLER_POSTAL_ADDRESS".Substring(10);
        internal static string db_dt_SELLER_CONTACT = "cls_BG_06_SELLER_CONTACT".Substring(10);
        internal static string db_dt_BUYER = "cls_BG_07_BUYER".Substring(10);
        internal static string db_dt_BUYER_POSTAL_ADDRESS = "cls_BG_08_BUYER_POSTAL_ADDRESS".Substring(10);
        internal static string db_dt_BUYER_CONTACT = "cls_BG_09_BUYER_CONTACT".Substring(10);
        internal static string db_dt_PAYEE = "cls_BG_10_PAYEE".Substring(10);
        internal static string db_dt_INVOICEE = "cls_BG_11_INVOICEE".Substring(10);
        /// <summary>
        /// Written out directly, with no cls_BG_ prefix to cut off.
        /// </summary>
        internal static string db_dt_INVOICEE_POSTAL_ADDRESS = "INVOICEE_POSTAL_ADDRESS";
        /// <summary>
        /// Shares the number 11 with db_dt_INVOICEE in its prefix; only the part after the prefix
        /// matters, giving "SELLER_TAX_REPRESENTATIVE_PARTY".
        /// </summary>
        internal static string db_dt_SELLER_TAX_REPRESENTATIVE_PARTY = "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY".Substring(10);
        internal static string db_dt_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS = "cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS".Substring(10);
        internal static string db_dt_DELIVERY_INFORMATION = "cls_BG_13_DELIVERY_INFORMATION".Substring(10);
        internal static string db_dt_INVOICING_PERIOD = "cls_BG_14_INVOICING_PERIOD".Substring(10);
        internal static string db_dt_DELIVER_TO_ADDRESS = "cls_BG_15_DELIVER_TO_ADDRESS".Substring(10);
        internal static string db_dt_PAYMENT_INSTRUCTIONS = "cls_BG_16_PAYMENT_INSTRUCTIONS".Substring(10);
        internal static string db_dt_CREDIT_TRANSFER = "cls_BG_17_CREDIT_TRANSFER".Substring(10);
        internal static string db_dt_PAYMENT_CARD_INFORMATION = "cls_BG_18_PAYMENT_CARD_INFORMATION".Substring(10);
        internal static string db_dt_DIRECT_DEBIT = "cls_BG_19_DIRECT_DEBIT".Substring(10);
        internal static string db_dt_DOCUMENT_LEVEL_ALLOWANCES = "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES".Substring(10);
        internal static string db_dt_DOCUMENT_LEVEL_CHARGES = "cls_BG_21_DOCUMENT_LEVEL_CHARGES".Substring(10);
        internal static string db_dt_DOCUMENT_TOTALS = "cls_BG_22_DOCUMENT_TOTALS".Substring(10);
        internal static string db_dt_VAT_BREAKDOWN = "cls_BG_23_VAT_BREAKDOWN".Substring(10);
        internal static string db_dt_ADDITIONAL_SUPPORTING_DOCUMENTS = "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS".Substring(10);
        internal static string db_dt_INVOICE_LINE = "cls_BG_25_INVOICE_LINE".Substring(10);
        internal static string db_dt_INVOICE_LINE_PERIOD = "cls_BG_26_INVOICE_LINE_PERIOD".Substring(10);
        internal static string db_dt_INVOICE_LINE_ALLOWANCE = "cls_BG_27_INVOICE_LINE_ALLOWANCE".Substring(10);
        internal static string db_dt_INVOICE_LINE_CHARGE = "cls_BG_28_INVOICE_LINE_CHARGE".Substring(10);
        internal static string db_dt_INVOICE_LINE_PRICE_DETAILS = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS".Substring(10);
        internal static string db_dt_INVOICE_LINE_VAT_INFORMATION = "cls_BG_30_INVOICE_LINE_VAT_INFORMATION".Substring(10);
        internal static string db_dt_INVOICE_LINE_ITEM_INFORMATION = "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION".Substring(10);
        internal static string db_dt_INVOICE_LINE_ITEM_ATTRIBUTES = "cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES".Substring(10);
        internal static string db_dt_THIRD_PARTY_PAYMENT = "cls_BG_99_THIRD_PARTY_PAYMENT".Substring(10);
        /// <summary>
        /// The value is the text after the prefix, "ALLOWANCES_CHARGES", not the field name.
        /// </summary>
        internal static string db_dt_ALLOWANCE_CHARGE = "cls_BG_99_ALLOWANCES_CHARGES".Substring(10);
        internal static string db_dt_COMPANY = "cls_BG_99_COMPANY".Substring(10);
        internal static string db_dt_CONTACT = "cls_BG_99_CONTACT".Substring(10);
        internal static string db_dt_IDENTIFIER = "cls_BG_99_IDENTIFIER".Substring(10);
        internal static string db_dt_INVOICE_LINE_PRICE_ALLOWANCES = "cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES".Substring(10);
        internal static string db_dt_INVOICE_LINE_PRICE_CHARGES = "cls_BG_99_INVOICE_LINE_PRICE_CHARGES".Substring(10);
        internal static string db_dt_ITEM_ATTRIBUTES = "cls_BG_99_ITEM_ATTRIBUTES".Substring(10);
        internal static string db_dt_PERIOD = "cls_BG_99_PERIOD".Substring(10);
        internal static string db_dt_POSTAL_ADDRESS = "cls_BG_99_POSTAL_ADDRESS".Substring(10);
        internal static string db_dt_TAX_CATEGORY = "cls_BG_99_TAX_CATEGORY".Substring(10);
        internal static string db_dt_TAX_SCHEME = "cls_BG_99_TAX_SCHEME".Substring(10);
        internal static string db_dt_TAX_SUB_TOTAL = "cls_BG_99_TAX_SUB_TOTAL".Substring(10);
        // ------------------------
        internal static string BG_20_reason_code_frm_uebergabe = "BG_20" + "_" + "reason_code";
        internal static string BG_21_reason_code_frm_uebergabe = "BG_21" + "_" + "reason_code";

    }
}

/*
 * Wraps all access to the Firebird archive database around one shared connection object,
 * cls_statics.p_eigenschaften.p_fb_db_verbindung, so every method here opens, reuses or closes
 * that same FbConnection instead of owning one of its own. Reads and writes first go through
 * pr_f_sql_pruefen_und_db_oeffnen, which opens the connection on demand. They then go through
 * pr_f_sql_namen_kuerzen, which cuts quoted names down to the server's length, before a command is
 * built with optional @-parameters. Exceptions are caught and passed to cls_try or cls_stop, whose
 * result is stored in the shared p_stop flag, and the methods return false, null or an empty
 * string instead of throwing. Backup and restore do not use the open connection but reach the
 * server's service manager through a connection string rebuilt from the same settings.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Services;

#endregion

namespace pelronor
{
    /// <summary>
    /// Zugriff auf die Firebird Datenbank (Archiv der E-Rechnungen, Stammdaten):
    /// öffnen, lesen, schreiben und schliessen über die Verbindung
    /// cls_statics.p_eigenschaften.p_fb_db_verbindung (cls_fb_db_verbindung baut sie aus den Einstellungen),
    /// Prüfung der Archiv Ordner, Datenbank Info, Backup und Restore.
    /// </summary>
    internal class cls_fb_code
    {
        #region Verbindung

        /// <summary>
        /// Datenbank anschliessen und prüfen (Programmstart):
        /// die Verbindung wird aus den Einstellungen neu erstellt, geöffnet und die Tabellen des Archivs werden geprüft.
        /// </summary>
        /// <param name="l_datenbank_verbindung_schliessen">true = die Verbindung wird danach geschlossen</param>
        /// <returns>true, wenn die Datenbank geöffnet werden konnte</returns>
        internal static bool p_f_fb_db_auslesen(bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();
            DataTable l_dt_tabellen = null;
            List<string> l_liste_tabellen = null;
            string l_meldung = null;
            bool l_erfolg = false;
            bool l_fertig = false;
            int l_try = 0;
            int l_stop = 0;

            // The loop body runs exactly once, because l_schleife goes from 1 to 2 and the
            // condition then fails. Each break therefore jumps to the closing and disposal code
            // after the loop, so that code runs on every path.
            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // l_stop counts the checks passed so far and is handed to cls_stop.p_f_err as
                // text, giving each failure point in this method its own number: 1 for a missing
                // connection holder, 2 for a failed rebuild, 3 for a failed open, 4 for a failed
                // schema read.
                l_stop++;
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                // eine noch offene alte Verbindung schliessen
                p_f_fb_db_schliessen();

                // The old connection object is dropped and p_f_connection_erstellen builds a new
                // one from the current settings. Changed settings therefore take effect here,
                // unlike in p_f_fb_db_oeffnen, which creates a connection only when none exists.
                cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection = null;
                cls_statics.p_eigenschaften.p_fb_db_verbindung.p_f_connection_erstellen();

                l_stop++;
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_erfolg = false;
                // A failed open ends the method with false, since the table check below needs a
                // live connection.
                l_erfolg = p_f_fb_db_oeffnen();

                l_stop++;
                if (!l_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                try
                {
                    l_try++;
                    l_dt_tabellen = null;
                    // The fourth restriction of the Tables schema collection is the table type, so
                    // only rows of the type cls_fb_tabellen_typ.TABLE come back.
                    l_dt_tabellen = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.GetSchema(cls_fb_db_objekte.Tables, new string[] { null, null, null, cls_fb_tabellen_typ.TABLE });
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }

                l_stop++;
                // If GetSchema threw, l_dt_tabellen is still null and the catch has already
                // reported the exception. This check stops the method so the loop below never runs
                // on null.
                if (l_dt_tabellen == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_liste_tabellen = new List<string>();
                foreach (DataRow l_row in l_dt_tabellen.Rows)
                {
                    // Names are trimmed because Firebird can return object names padded with
                    // trailing blanks. Without Trim, the Contains test below would miss the
                    // archive tables.
                    l_liste_tabellen.Add(Convert.ToString(l_row[cls_fb_tabellen_parameter.TABLE_NAME]).Trim());
                }

                // die Tabellen des Archivs müssen vorhanden sein
                l_meldung = string.Empty;
                // Missing archive tables are only logged. The method still returns true, because
                // l_fertig is set whatever l_meldung holds. For example, if only the seller table
                // is absent, the log shows a single line " - " followed by that table name.
                foreach (string l_tabelle in new string[] { pc_txt.db_dt_ARCHIV, pc_txt.db_dt_INVOICE, pc_txt.db_dt_SELLER, pc_txt.db_dt_BUYER })
                {
                    if (!l_liste_tabellen.Contains(l_tabelle))
                    {
                        l_meldung += " - " + l_tabelle + Environment.NewLine;
                    }
                }
                if (!string.IsNullOrEmpty(l_meldung))
                {
                    cls_loggen.p_f_meldung_loggen("Dem Archiv (Datenbank) fehlen diese Tabellen:" + Environment.NewLine + l_meldung);
                }

                l_fertig = true;
            }

            // Closing comes after the loop, so it also happens when a check broke out early. With
            // false, the connection opened above stays open for the calls that follow.
            if (l_datenbank_verbindung_schliessen) p_f_fb_db_schliessen();

            l_dt_tabellen = cls_dispose.p_f_dispose_datatable(l_dt_tabellen);
            l_dt_tabellen = null;
            l_liste_tabellen = null;

            return l_fertig;
        }

        /// <summary>
        /// öffnet die Verbindung zur Datenbank, falls sie noch nicht offen ist
        /// (die Verbindung wird bei Bedarf aus den Einstellungen erstellt)
        /// </summary>
        internal static bool p_f_fb_db_oeffnen()
        {
            cls_startwerte.p_v_default();
            FbConnection l_connection = null;
            bool l_fertig = false;
            int l_try = 0;
            int l_stop = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_stop++;
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                // A connection object is created only when none exists. An existing one is reused
                // with its settings unchanged.
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_fb_db_verbindung.p_f_connection_erstellen();
                }

                l_connection = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection;

                l_stop++;
                if (l_connection == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                // An already open connection counts as success and is left untouched, so the read
                // and write methods can call this before every statement.
                if (l_connection.State == ConnectionState.Open)
                {
                    l_fertig = true;
                    break;
                }

                try
                {
                    l_try++;
                    // A state that is neither Open nor Closed, such as Broken, is closed first,
                    // because Open expects a closed connection.
                    if (l_connection.State != ConnectionState.Closed)
                    {
                        l_connection.Close();
                    }
                    l_connection.Open();
                    l_fertig = true;
                }
                catch (Exception ex)
                {
                    // On failure l_fertig stays false, and the handler's result becomes the shared
                    // stop flag that the callers' next checks read.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
            }

            // Only the local reference is cleared. The connection itself stays held by
            // p_fb_db_verbindung.
            l_connection = null;

            return l_fertig;
        }

        /// <summary>
        /// schliesst die Verbindung zur Datenbank
        /// </summary>
        internal static bool p_f_fb_db_schliessen()
        {
            FbConnection l_connection = null;
            bool l_fertig = false;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // This method does not call p_v_default and tolerates a missing settings object or
                // connection holder; both cases return false without throwing.
                if (cls_statics.p_eigenschaften == null) break;
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung == null) break;

                l_connection = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection;

                // A missing connection object means there is nothing to close, which counts as
                // success.
                if (l_connection == null)
                {
                    l_fertig = true;
                    break;
                }

                try
                {
                    l_try++;
                    // Only the connection is closed. The object stays in p_fb_connection, so
                    // p_f_fb_db_oeffnen can reopen it later without rebuilding it.
                    if (l_connection.State != ConnectionState.Closed)
                    {
                        l_connection.Close();
                    }
                    l_fertig = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
            }

            l_connection = null;

            return l_fertig;
        }

        #endregion

        #region lesen und schreiben

        /// <summary>
        /// prüft die SQL Anweisung und öffnet die Datenbank (der Anfang jeder Abfrage und jeder schreibenden Anweisung)
        /// </summary>
        /// <param name="l_sql">SQL Anweisung</param>
        /// <returns>true, wenn die Anweisung ausgeführt werden kann</returns>
        private static bool pr_f_sql_pruefen_und_db_oeffnen(string l_sql)
        {
            bool l_erfolg = false;
            int l_stop = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_stop++;
                // An empty statement is rejected before any connection is opened.
                if (string.IsNullOrEmpty(l_sql)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_erfolg = false;
                l_erfolg = p_f_fb_db_oeffnen();

                l_stop++;
                if (!l_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;
            }

            // The result is the negated shared stop flag, not l_erfolg. A stop flag that is
            // already set when this runs makes the loop break at once, so the caller also skips
            // its statement.
            return !cls_statics.p_eigenschaften.p_stop;
        }

        /// <summary>
        /// führt eine Abfrage aus und gibt das Ergebnis als DataTable zurück
        /// </summary>
        /// <param name="l_sql">SQL Anweisung</param>
        /// <param name="l_datenbank_verbindung_schliessen">true = die Verbindung wird danach geschlossen</param>
        /// <returns>das Ergebnis, null bei einem Fehler</returns>
        internal static DataTable p_f_fb_db_daten_auslesen(string l_sql, bool l_datenbank_verbindung_schliessen = false)
        {
            // Passing null for the parameters makes pr_v_parameter_setzen add none, so the SQL
            // must not contain @-placeholders.
            return p_f_fb_db_daten_auslesen(l_sql, null, l_datenbank_verbindung_schliessen);
        }

        /// <summary>
        /// führt eine Abfrage mit Parametern aus und gibt das Ergebnis als DataTable zurück
        /// </summary>
        /// <param name="l_sql">SQL Anweisung mit @-Parametern</param>
        /// <param name="l_dic_parameter">Name (mit @) und Wert der Parameter</param>
        /// <param name="l_datenbank_verbindung_schliessen">true = die Verbindung wird danach geschlossen</param>
        /// <returns>das Ergebnis, null bei einem Fehler</returns>
        internal static DataTable p_f_fb_db_daten_auslesen(string l_sql, Dictionary<string, object> l_dic_parameter, bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();
            DataTable l_dt = null;
            DataTable l_ergebnis = null;
            FbCommand l_command = null;
            FbDataAdapter l_adapter = null;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // Opens the connection on demand. If that fails, the method returns null without
                // building a command.
                if (!pr_f_sql_pruefen_und_db_oeffnen(l_sql)) break;

                try
                {
                    l_try++;
                    // The SQL first passes through pr_f_sql_namen_kuerzen, so long quoted names in
                    // the statement match the shortened names stored in the database.
                    l_command = new FbCommand(pr_f_sql_namen_kuerzen(l_sql), cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection);
                    pr_v_parameter_setzen(l_command, l_dic_parameter);
                    l_adapter = new FbDataAdapter(l_command);
                    l_dt = new DataTable();
                    // Fill leaves an already open connection open, so the connection state after
                    // this call depends only on l_datenbank_verbindung_schliessen.
                    l_adapter.Fill(l_dt);
                    // l_ergebnis is set only after Fill completed. From then on the table belongs
                    // to the caller, who has to dispose it.
                    l_ergebnis = l_dt;
                }
                catch (Exception ex)
                {
                    // The statement is logged as it was passed in, before any names were
                    // shortened.
                    cls_loggen.p_f_meldung_loggen("Fehler bei der Abfrage: " + l_sql);
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
            }

            if (l_datenbank_verbindung_schliessen) p_f_fb_db_schliessen();

            // On failure the partly filled table is disposed here. On success it is returned to
            // the caller and must not be disposed.
            if (l_ergebnis == null)
            {
                l_dt = cls_dispose.p_f_dispose_datatable(l_dt);
            }
            if (l_adapter != null) l_adapter.Dispose();
            if (l_command != null) l_command.Dispose();
            l_adapter = null;
            l_command = null;
            l_dt = null;

            return l_ergebnis;
        }

        /// <summary>
        /// liest einen einzelnen Wert (erste Spalte der ersten Zeile)
        /// </summary>
        /// <returns>der Wert, null wenn nichts gefunden wurde oder bei einem Fehler</returns>
        internal static object p_f_fb_wert_auslesen(string l_sql)
        {
            return p_f_fb_wert_auslesen(l_sql, null);
        }

        /// <summary>
        /// liest einen einzelnen Wert (erste Spalte der ersten Zeile) mit Parametern
        /// </summary>
        /// <returns>der Wert, null wenn nichts gefunden wurde oder bei einem Fehler</returns>
        internal static object p_f_fb_wert_auslesen(string l_sql, Dictionary<string, object> l_dic_parameter)
        {
            cls_startwerte.p_v_default();
            FbCommand l_command = null;
            object l_wert = null;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (!pr_f_sql_pruefen_und_db_oeffnen(l_sql)) break;

                try
                {
                    l_try++;
                    l_command = new FbCommand(pr_f_sql_namen_kuerzen(l_sql), cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection);
                    pr_v_parameter_setzen(l_command, l_dic_parameter);
                    // ExecuteScalar returns the first column of the first row, null when there is
                    // no row, and DBNull.Value when that cell is SQL NULL. DBNull is turned into
                    // null, so callers see the same null for no row, a NULL value and an error.
                    // For example, MAX over an empty table yields DBNull and thus null.
                    l_wert = l_command.ExecuteScalar();
                    if (l_wert == DBNull.Value)
                    {
                        l_wert = null;
                    }
                }
                catch (Exception ex)
                {
                    cls_loggen.p_f_meldung_loggen("Fehler bei der Abfrage: " + l_sql);
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
            }

            // This method never closes the connection. It stays open for the next call until some
            // caller closes it.
            if (l_command != null) l_command.Dispose();
            l_command = null;

            return l_wert;
        }

        /// <summary>
        /// führt eine schreibende Anweisung aus (INSERT, UPDATE, DELETE, CREATE/ALTER/DROP)
        /// </summary>
        /// <param name="l_sql">SQL Anweisung</param>
        /// <param name="l_datenbank_verbindung_schliessen">true = die Verbindung wird danach geschlossen</param>
        /// <returns>true bei Erfolg</returns>
        internal static bool p_f_fb_datenbank_schreiben(string l_sql, bool l_datenbank_verbindung_schliessen)
        {
            return p_f_fb_datenbank_schreiben(l_sql, null, l_datenbank_verbindung_schliessen);
        }

        /// <summary>
        /// führt eine schreibende Anweisung mit Parametern aus
        /// </summary>
        internal static bool p_f_fb_datenbank_schreiben(string l_sql, Dictionary<string, object> l_dic_parameter, bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();
            FbCommand l_command = null;
            FbTransaction l_transaction = null;
            bool l_fertig = false;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (!pr_f_sql_pruefen_und_db_oeffnen(l_sql)) break;

                try
                {
                    l_try++;
                    // Each statement runs in its own transaction that is committed at once. A
                    // sequence of calls is therefore not atomic: a statement that was already
                    // committed stays in place when a later one fails.
                    l_transaction = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.BeginTransaction();
                    l_command = new FbCommand(pr_f_sql_namen_kuerzen(l_sql), cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection, l_transaction);
                    pr_v_parameter_setzen(l_command, l_dic_parameter);
                    l_command.ExecuteNonQuery();
                    l_transaction.Commit();
                    l_fertig = true;
                }
                catch (Exception ex)
                {
                    try
                    {
                        // Errors during rollback are swallowed, so that the original exception,
                        // not the rollback failure, is the one logged and reported below.
                        if (l_transaction != null) l_transaction.Rollback();
                    }
                    catch (Exception)
                    {
                    }
                    cls_loggen.p_f_meldung_loggen("Fehler beim Schreiben: " + l_sql);
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
            }

            // The connection is closed only after the transaction has been committed or rolled
            // back.
            if (l_datenbank_verbindung_schliessen) p_f_fb_db_schliessen();

            if (l_command != null) l_command.Dispose();
            if (l_transaction != null) l_transaction.Dispose();
            l_command = null;
            l_transaction = null;

            return l_fertig;
        }

        /// <summary>
        /// löscht einen (temporären) View
        /// </summary>
        internal static bool p_f_view_loeschen(string l_view_name, bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();
            bool l_fertig = false;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (string.IsNullOrEmpty(l_view_name)) break;

                // Double quotes in the view name are doubled, which keeps it a single quoted
                // identifier: a name with one quote has two in the statement.
                // pr_f_sql_namen_kuerzen later reads the pair back as one character while
                // shortening the name.
                l_fertig = p_f_fb_datenbank_schreiben(string.Format("DROP VIEW \"{0}\";", l_view_name.Replace("\"", "\"\"")), l_datenbank_verbindung_schliessen);
            }

            return l_fertig;
        }

        /// <summary>
        /// gibt den höchsten Wert einer Spalte einer Tabelle zurück (0 wenn die Tabelle leer ist)
        /// </summary>
        internal static long p_f_max_wert_der_spalte_aus_tabelle_als_long(string l_tabellenname, string l_spaltenname)
        {
            cls_startwerte.p_v_default();
            object l_wert = null;
            long l_max = 0;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (string.IsNullOrEmpty(l_tabellenname)) break;
                if (string.IsNullOrEmpty(l_spaltenname)) break;

                // Both names are quoted and escaped as in p_f_view_loeschen. On an empty table MAX
                // returns NULL, which p_f_fb_wert_auslesen hands back as null, so the method
                // returns 0. A failed query also returns 0.
                l_wert = p_f_fb_wert_auslesen(string.Format("SELECT MAX(\"{1}\") FROM \"{0}\";", l_tabellenname.Replace("\"", "\"\""), l_spaltenname.Replace("\"", "\"\"")));
                if (l_wert == null) break;

                try
                {
                    l_try++;
                    // Convert.ToInt64 accepts integer and decimal results and rounds decimals, for
                    // example 12.4 gives 12. A result it cannot convert is reported through
                    // cls_try, and the method returns 0.
                    l_max = Convert.ToInt64(l_wert);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
            }

            return l_max;
        }

        /// <summary>
        /// die höchste Länge der Namen in der Datenbank (Tabellen, Spalten)
        /// </summary>
        private static int pr_f_namen_max_laenge()
        {
            // The server's own limit, stored on the connection holder, is used once it is known
            // (greater than 0). Otherwise, for example when no connection holder exists yet,
            // cls_statics.p_fb_database_namen_max_laenge_default applies.
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung != null)
            {
                if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_namen_max_laenge > 0) return cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_namen_max_laenge;
            }
            return cls_statics.p_fb_database_namen_max_laenge_default;
        }

        /// <summary>
        /// kürzt die in "..." gesetzten Namen einer SQL Anweisung, die länger sind als die Datenbank erlaubt,
        /// auf die erlaubte Länge (so heissen sie in der Datenbank, siehe db/schema.sql);
        /// Texte in '...' bleiben unverändert
        /// </summary>
        private static string pr_f_sql_namen_kuerzen(string l_sql)
        {
            System.Text.StringBuilder l_ergebnis = null;
            System.Text.StringBuilder l_name = null;
            int l_max_laenge = 0;
            int l_pos = 0;
            bool l_in_text = false;
            char l_zeichen;

            // The limit is read once, so every name in the statement is cut to the same length.
            l_max_laenge = pr_f_namen_max_laenge();
            l_ergebnis = new System.Text.StringBuilder(l_sql.Length);

            while (l_pos < l_sql.Length)
            {
                l_zeichen = l_sql[l_pos];
                // Each single quote flips l_in_text, so double quotes inside string literals are
                // copied unchanged. An escaped quote '' inside a literal flips the state twice and
                // leaves it as it was, so 'it''s' stays one literal.
                if (l_zeichen == '\'')
                {
                    l_in_text = !l_in_text;
                    l_ergebnis.Append(l_zeichen);
                    l_pos++;
                    continue;
                }
                // Every character that does not open a quoted name outside a literal is copied as
                // it is.
                if (l_zeichen != '"' || l_in_text)
                {
                    l_ergebnis.Append(l_zeichen);
                    l_pos++;
                    continue;
                }

                // Name in "..." lesen ("" steht für ein " im Namen)
                l_name = new System.Text.StringBuilder();
                // Skips the opening quote. The inner loop then collects the name up to the closing
                // quote and turns each doubled quote into a single character.
                l_pos++;
                while (l_pos < l_sql.Length)
                {
                    if (l_sql[l_pos] == '"')
                    {
                        if (l_pos + 1 < l_sql.Length && l_sql[l_pos + 1] == '"')
                        {
                            l_name.Append('"');
                            l_pos += 2;
                            continue;
                        }
                        // A single quote mark ends the name. If the statement ends first, the name
                        // runs to the end of the text.
                        break;
                    }
                    l_name.Append(l_sql[l_pos]);
                    l_pos++;
                }
                // Steps past the closing quote, or past the end of the text, which also ends the
                // outer loop.
                l_pos++;

                // Truncation counts the characters of the unescaped name. With a limit of 31, a
                // 40-character name keeps its first 31 characters, and shorter names are written
                // back unchanged. Quotes are then doubled again so the identifier stays valid.
                if (l_name.Length > l_max_laenge) l_name.Length = l_max_laenge;
                l_ergebnis.Append('"');
                l_ergebnis.Append(l_name.ToString().Replace("\"", "\"\""));
                l_ergebnis.Append('"');
            }

            return l_ergebnis.ToString();
        }

        /// <summary>
        /// setzt die Parameter eines Befehls
        /// </summary>
        private static void pr_v_parameter_setzen(FbCommand l_command, Dictionary<string, object> l_dic_parameter)
        {
            // null stands for a statement without parameters.
            if (l_dic_parameter == null) return;

            foreach (KeyValuePair<string, object> l_parameter in l_dic_parameter)
            {
                // Keys are used as given, including the @ prefix, and must match the placeholders
                // in the SQL. A null value is sent as DBNull.Value, because ADO.NET parameters
                // express SQL NULL that way and not as null.
                l_command.Parameters.AddWithValue(l_parameter.Key, l_parameter.Value ?? DBNull.Value);
            }
        }

        #endregion

        #region Archiv

        /// <summary>
        /// prüft ob die Rechnung (gleiche Rechnungsnummer und gleicher Verkäufer) bereits im Archiv ist;
        /// wenn ja, wird es gemeldet
        /// </summary>
        /// <returns>true, wenn die Rechnung bereits archiviert wurde</returns>
        internal static bool p_f_rechnung_bereits_gespeichert(cls_rechnung l_rechnung_02)
        {
            cls_startwerte.p_v_default();
            cls_BG_00_INVOICE l_BG_00_INVOICE = null;
            Dictionary<string, object> l_dic_parameter = null;
            object l_wert = null;
            string l_sql = null;
            string l_rechnungsnummer = null;
            string l_verkaeufer = null;
            string l_meldung = null;
            bool l_gespeichert = false;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (l_rechnung_02 == null) break;

                // The invoice data is taken from the XRechnung or ZUGFeRD structure, whichever the
                // invoice has. Any other structure or a missing part ends the check with false,
                // meaning not yet archived.
                if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    if (l_rechnung_02.p_xrechnung != null) l_BG_00_INVOICE = l_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                }
                else if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    if (l_rechnung_02.p_zugferd != null) l_BG_00_INVOICE = l_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                }
                if (l_BG_00_INVOICE == null) break;

                l_rechnungsnummer = null;
                if (l_BG_00_INVOICE.invoice_number != null) l_rechnungsnummer = l_BG_00_INVOICE.invoice_number.identifier;
                // Without an invoice number no comparison is made, and the method returns false.
                if (string.IsNullOrEmpty(l_rechnungsnummer)) break;

                l_verkaeufer = null;
                if (l_BG_00_INVOICE.BG_04_SELLER != null) l_verkaeufer = l_BG_00_INVOICE.BG_04_SELLER.name;
                // An empty seller name becomes null, so it is compared as SQL NULL rather than as
                // an empty string.
                if (string.IsNullOrEmpty(l_verkaeufer)) l_verkaeufer = null;

                l_sql = string.Empty;
                // Counts active invoice rows (bits_aktiv = TRUE) joined to their seller by
                // invoice_id, where both the invoice number and the seller name match.
                l_sql += "SELECT COUNT(*) FROM \"" + pc_txt.db_dt_INVOICE + "\"";
                l_sql += " JOIN \"" + pc_txt.db_dt_SELLER + "\" ON \"" + pc_txt.db_dt_SELLER + "\".\"invoice_id\" = \"" + pc_txt.db_dt_INVOICE + "\".\"invoice_id\"";
                l_sql += " WHERE \"" + pc_txt.db_dt_INVOICE + "\".\"bits_aktiv\" = TRUE";
                l_sql += " AND \"" + pc_txt.db_dt_INVOICE + "\".\"invoice_number\" = @rechnungsnummer";
                // IS NOT DISTINCT FROM treats two NULLs as equal, so an invoice without a seller
                // name matches an archived one that also has none; a plain = would never match in
                // that case. The CAST gives the parameter an explicit VARCHAR(1000) type.
                l_sql += " AND \"" + pc_txt.db_dt_SELLER + "\".\"name\" IS NOT DISTINCT FROM CAST(@verkaeufer AS VARCHAR(1000));";

                l_dic_parameter = new Dictionary<string, object>();
                l_dic_parameter.Add("@rechnungsnummer", l_rechnungsnummer);
                l_dic_parameter.Add("@verkaeufer", l_verkaeufer);

                l_wert = p_f_fb_wert_auslesen(l_sql, l_dic_parameter);
                // A failed query returns null and ends the check with false.
                if (l_wert == null) break;

                try
                {
                    l_try++;
                    // Any count above 0 means the invoice is archived, for example 2 when two
                    // active copies exist. If the conversion fails, l_gespeichert stays false.
                    l_gespeichert = Convert.ToInt64(l_wert) > 0;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }

                // Besides returning true, the method logs and shows the message itself. The seller
                // line is included only when a name exists.
                if (l_gespeichert)
                {
                    l_meldung = string.Empty;
                    l_meldung += "Die E-Rechnung wurde bereits archiviert." + Environment.NewLine;
                    l_meldung += "Rechnungsnummer: " + l_rechnungsnummer;
                    if (!string.IsNullOrEmpty(l_verkaeufer)) l_meldung += Environment.NewLine + "Verkäufer: " + l_verkaeufer;

                    cls_loggen.p_f_meldung_loggen(l_meldung);
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_meldung);
                }
            }

            l_BG_00_INVOICE = null;
            l_dic_parameter = null;

            return l_gespeichert;
        }

        /// <summary>
        /// prüft ob die Ordner für das Archiv und das Archiv Backup angegeben sind und existieren;
        /// ist keiner angegeben, werden die Optionen zur Auswahl geöffnet
        /// </summary>
        internal static bool p_f_archiv_und_archiv_backup_ordner_pruefung_v1()
        {
            cls_startwerte.p_v_default();
            string l_text = null;
            string l_hinweis = null;
            string l_ordner = null;
            bool l_fertig = false;
            bool l_erfolg = false;
            int l_stop = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                // If the stop flag is already set, the whole check returns false at once.
                if (cls_statics.p_eigenschaften.p_stop) break;

                cls_loggen.p_f_meldung_loggen("Archiv Pfade prüfen ...");

                #region Archiv Ordner
                // Only a missing setting opens the options dialog. A folder that is set but does
                // not exist goes straight to the existence check below.
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_ordner))
                {
                    l_text = string.Empty;
                    l_text += "Es ist kein Verzeichnis für das \"Archiv\" angegeben." + Environment.NewLine;
                    l_text += "Geben Sie bitte im folgenden Dialog ein Verzeichnis für das \"Archiv\" an.";

                    l_erfolg = false;
                    // If the dialog does not succeed, p_stop is set, and the break after the
                    // folder name correction ends the method with false. The backup folder is then
                    // not checked.
                    l_erfolg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_optionen_modus.archivierung, l_text);

                    l_stop++;
                    if (!l_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_stop));
                }

                l_hinweis = string.Empty;
                l_hinweis += "Es wurde kein Verzeichnis für das \"Archiv\" angegeben" + Environment.NewLine;
                l_hinweis += "oder das Verzeichnis existiert nicht." + Environment.NewLine;
                l_hinweis += "Die Funktion wird abgebrochen.";

                l_ordner = string.Empty;
                // The setting is read from cls_statics only now, after the dialog may have run.
                l_ordner = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner);

                l_stop++;
                if (string.IsNullOrEmpty(l_ordner)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_erfolg = false;
                l_erfolg = cls_dateisystem.p_f_ordner_existenz_pruefung(l_ordner, l_hinweis);

                l_stop++;
                if (!l_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;
                #endregion

                #region Archiv Backup Ordner
                // The same steps for the backup folder, reached only after the archive folder
                // passed its checks.
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner))
                {
                    l_text = string.Empty;
                    l_text += "Es ist kein Verzeichnis für das \"Archiv Backup\" angegeben." + Environment.NewLine;
                    l_text += "Geben Sie bitte im folgenden Dialog ein Verzeichnis für das \"Archiv Backup\" an.";

                    l_erfolg = false;
                    l_erfolg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_optionen_modus.archivierung, l_text);

                    l_stop++;
                    if (!l_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_stop));
                }

                l_hinweis = string.Empty;
                l_hinweis += "Es wurde kein Verzeichnis für das \"Archiv Backup\" angegeben" + Environment.NewLine;
                l_hinweis += "oder das Verzeichnis existiert nicht." + Environment.NewLine;
                l_hinweis += "Die Funktion wird abgebrochen.";

                l_ordner = string.Empty;
                l_ordner = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner, pc_enum.dateisystem_modus.ordner);

                l_stop++;
                if (string.IsNullOrEmpty(l_ordner)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_erfolg = false;
                l_erfolg = cls_dateisystem.p_f_ordner_existenz_pruefung(l_ordner, l_hinweis);

                l_stop++;
                if (!l_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;
                #endregion

                // Set only when both folders are given and exist.
                l_fertig = true;
            }

            return l_fertig;
        }

        /// <summary>
        /// prüft die Spaltennamen einer Tabelle auf ihre Länge: Namen, die länger sind als die Datenbank erlaubt,
        /// werden beim Zugriff auf die erlaubte Länge gekürzt (pr_f_sql_namen_kuerzen);
        /// zu lang sind die Namen, die danach nicht mehr eindeutig sind
        /// </summary>
        /// <param name="l_liste_namen">Liste, in die die zu langen Namen (Tabelle.Spalte) eingetragen werden</param>
        /// <param name="l_dt_tabelle">zu prüfende Tabelle</param>
        internal static void p_f_pruefung_lange_spaltennamen(List<string> l_liste_namen, DataTable l_dt_tabelle)
        {
            Dictionary<string, int> l_dic_kurze_namen = null;
            string l_kurzer_name = null;
            int l_max_laenge = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (l_liste_namen == null) break;
                if (l_dt_tabelle == null) break;

                // Uses the same limit as pr_f_sql_namen_kuerzen, so the check shows what
                // shortening will do to these column names.
                l_max_laenge = pr_f_namen_max_laenge();

                // The first pass counts how many columns end up with each shortened name. Names
                // within the limit count under themselves.
                l_dic_kurze_namen = new Dictionary<string, int>();
                foreach (DataColumn l_column in l_dt_tabelle.Columns)
                {
                    l_kurzer_name = l_column.ColumnName.Length > l_max_laenge ? l_column.ColumnName.Substring(0, l_max_laenge) : l_column.ColumnName;
                    if (l_dic_kurze_namen.ContainsKey(l_kurzer_name)) l_dic_kurze_namen[l_kurzer_name]++;
                    else l_dic_kurze_namen.Add(l_kurzer_name, 1);
                }

                foreach (DataColumn l_column in l_dt_tabelle.Columns)
                {
                    // Only long columns are reported. A short name that collides with a shortened
                    // one is not listed, but the long column is. With a limit of 31, two
                    // 40-character columns sharing their first 31 characters are both listed,
                    // while a single long column with a unique prefix is not.
                    if (l_column.ColumnName.Length <= l_max_laenge) continue;

                    l_kurzer_name = l_column.ColumnName.Substring(0, l_max_laenge);
                    if (l_dic_kurze_namen[l_kurzer_name] > 1)
                    {
                        // Entries are appended as Tabelle.Spalte. The caller's list is not cleared
                        // here, so it can collect names across several tables.
                        l_liste_namen.Add(l_dt_tabelle.TableName + "." + l_column.ColumnName);
                    }
                }
            }

            l_dic_kurze_namen = null;
        }

        #endregion

        #region Info, Backup, Restore

        /// <summary>
        /// zeigt die Informationen zur Datenbank an (Verbindung, Server, Grösse, Anzahl der archivierten E-Rechnungen)
        /// </summary>
        /// <param name="l_datenbank_verbindung_schliessen">true = die Verbindung wird danach geschlossen</param>
        internal static bool p_f_fb_db_verbindung_info(bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();
            FbConnection l_connection = null;
            FbDatabaseInfo l_info = null;
            object l_anzahl = null;
            string l_meldung = null;
            bool l_erfolg = false;
            bool l_fertig = false;
            int l_seiten = 0;
            int l_seitengroesse = 0;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_erfolg = false;
                // Opens the connection on demand. If that fails, the user sees server and database
                // from the settings instead of the info dialog, and the method returns false.
                l_erfolg = p_f_fb_db_oeffnen();
                if (!l_erfolg)
                {
                    l_meldung = string.Empty;
                    l_meldung += "Die Verbindung zur Datenbank konnte nicht hergestellt werden." + Environment.NewLine;
                    if (cls_statics.p_eigenschaften.p_fb_db_verbindung != null)
                    {
                        l_meldung += "Server: " + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source + Environment.NewLine;
                        l_meldung += "Datenbank: " + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database;
                    }
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true);
                    break;
                }

                l_connection = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection;

                // The archive count is read before the info block. If that query fails, the dialog
                // still appears with "-" as the count.
                l_anzahl = p_f_fb_wert_auslesen("SELECT COUNT(*) FROM \"" + pc_txt.db_dt_ARCHIV + "\" WHERE \"bits_aktiv\" = TRUE;");

                try
                {
                    l_try++;
                    // FbDatabaseInfo reads page size, page count, ODS version and creation date
                    // through the open connection.
                    l_info = new FbDatabaseInfo(l_connection);
                    l_seitengroesse = l_info.GetPageSize();
                    l_seiten = l_info.GetDatabaseSizeInPages();

                    l_meldung = string.Empty;
                    l_meldung += "Server: " + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_data_source + Environment.NewLine;
                    l_meldung += "Server Typ: " + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_server_typ + Environment.NewLine;
                    l_meldung += "Datenbank: " + l_connection.Database + Environment.NewLine;
                    l_meldung += "Server Version: " + l_connection.ServerVersion + Environment.NewLine;
                    l_meldung += "ODS Version: " + l_info.GetOdsVersion() + "." + l_info.GetOdsMinorVersion() + Environment.NewLine;
                    l_meldung += "Dialekt: " + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_dialect + Environment.NewLine;
                    l_meldung += "Zeichensatz: " + cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_charset + Environment.NewLine;
                    l_meldung += "Seitengröße: " + l_seitengroesse + " Byte" + Environment.NewLine;
                    l_meldung += "Seiten: " + l_seiten + Environment.NewLine;
                    // Size in KB is pages times page size divided by 1024, computed as long so
                    // that large databases do not overflow int. For example, 300000 pages of 8192
                    // bytes are 2457600000 bytes, beyond int, which gives 2400000 KB.
                    l_meldung += "Größe: " + ((long)l_seiten * l_seitengroesse / 1024) + " KB" + Environment.NewLine;
                    l_meldung += "Erstellt am: " + l_info.GetCreationDate().ToString("dd.MM.yyyy HH:mm") + Environment.NewLine;
                    l_meldung += "Programm Datenbank Version: " + cls_statics.p_eigenschaften.p_datenbank_version + Environment.NewLine;
                    l_meldung += "Archivierte E-Rechnungen: " + (l_anzahl == null ? "-" : Convert.ToString(l_anzahl));
                    l_fertig = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }

                // The dialog appears only when every value was read. A failure has already been
                // reported through cls_try.
                if (!l_fertig) break;

                cls_msgbox.p_f_frm_msgbox_information_ok(l_meldung, false, "Datenbank Info");
            }

            // Placed after the loop, so the connection is also closed after a failed open or a
            // failed info read.
            if (l_datenbank_verbindung_schliessen) p_f_fb_db_schliessen();

            l_info = null;
            l_connection = null;

            return l_fertig;
        }

        /// <summary>
        /// erstellt ein Backup der Datenbank (gbak über den Service Manager des Servers) im angegebenen Ordner
        /// </summary>
        /// <param name="l_db_datei">Datenbank (Datei auf dem Server oder Alias); leer = die Datenbank der Verbindung</param>
        /// <param name="l_ordner">Ordner für die Backup Datei</param>
        /// <returns>die Backup Datei, string.Empty bei einem Fehler</returns>
        internal static string p_f_fb_db_backup(string l_db_datei, string l_ordner)
        {
            cls_startwerte.p_v_default();
            FbStreamingBackup l_backup = null;
            FileStream l_stream = null;
            string l_datenbank = null;
            string l_backup_datei = null;
            string l_ergebnis = null;
            int l_try = 0;
            int l_stop = 0;

            // An empty string, not null, tells the caller that no backup was made.
            l_ergebnis = string.Empty;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_stop++;
                if (string.IsNullOrEmpty(l_ordner)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                // An empty l_db_datei means the database from the current connection settings,
                // which may be a file path or an alias.
                l_datenbank = pr_f_datenbank(l_db_datei);

                l_stop++;
                if (string.IsNullOrEmpty(l_datenbank)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                // The backup file is named after the database without folder and extension, plus
                // .fbk: for example, C:\Daten\ARCHIV.FDB gives ARCHIV.fbk in l_ordner.
                // FileMode.Create below overwrites an earlier backup of the same name.
                l_backup_datei = Path.Combine(l_ordner, pr_f_datei_name_ohne_endung(l_datenbank) + ".fbk");

                cls_loggen.p_f_meldung_loggen("Datenbank Backup erstellen: " + l_backup_datei);

                try
                {
                    l_try++;
                    // The service streams the backup data back to this process, which writes it to
                    // the local file. l_ordner is therefore a local folder, while the database
                    // name is as the server sees it.
                    l_stream = new FileStream(l_backup_datei, FileMode.Create, FileAccess.Write);
                    l_backup = new FbStreamingBackup(pr_f_service_connection_string(l_datenbank));
                    l_backup.OutputStream = l_stream;
                    l_backup.Execute();
                    l_stream.Flush();
                    // The file name is returned only after Execute and Flush have both succeeded.
                    l_ergebnis = l_backup_datei;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
                finally
                {
                    // Closing the stream in finally releases the file handle before a failed
                    // backup file is deleted below.
                    if (l_stream != null) l_stream.Dispose();
                }

                // A failed backup can leave a partial or empty file, which is removed. Errors
                // while deleting are ignored, so the original failure stays the one reported.
                if (string.IsNullOrEmpty(l_ergebnis))
                {
                    try
                    {
                        if (File.Exists(l_backup_datei)) File.Delete(l_backup_datei);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            l_backup = null;
            l_stream = null;

            return l_ergebnis;
        }

        /// <summary>
        /// stellt eine Datenbank aus einer Backup Datei wieder her (neue Datenbank Datei auf dem Server)
        /// </summary>
        /// <param name="l_backup_datei">Backup Datei</param>
        /// <param name="l_db_datei_neu">neue Datenbank (Datei auf dem Server)</param>
        internal static bool p_f_fb_db_restore(string l_backup_datei, string l_db_datei_neu)
        {
            cls_startwerte.p_v_default();
            FbStreamingRestore l_restore = null;
            FileStream l_stream = null;
            bool l_fertig = false;
            int l_try = 0;
            int l_stop = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                l_stop++;
                // The backup file must exist locally, because it is read here and streamed to the
                // server.
                if (string.IsNullOrEmpty(l_backup_datei) || !File.Exists(l_backup_datei)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                l_stop++;
                if (string.IsNullOrEmpty(l_db_datei_neu)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop));
                if (cls_statics.p_eigenschaften.p_stop) break;

                cls_loggen.p_f_meldung_loggen("Datenbank wiederherstellen: " + l_db_datei_neu);

                try
                {
                    l_try++;
                    l_stream = new FileStream(l_backup_datei, FileMode.Open, FileAccess.Read);
                    // The new database name goes into the service connection string, and the
                    // server interprets that path.
                    l_restore = new FbStreamingRestore(pr_f_service_connection_string(l_db_datei_neu));
                    l_restore.InputStream = l_stream;
                    // The Create flag asks the server to create a new database rather than replace
                    // an existing one.
                    l_restore.Options = FbRestoreFlags.Create;
                    l_restore.Execute();
                    l_fertig = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                }
                finally
                {
                    // The stream is closed whether the restore succeeded or not.
                    if (l_stream != null) l_stream.Dispose();
                }
            }

            l_restore = null;
            l_stream = null;

            return l_fertig;
        }

        /// <summary>
        /// die Datenbank für Backup/Restore: die angegebene oder die der Verbindung (Datei oder Alias)
        /// </summary>
        private static string pr_f_datenbank(string l_db_datei)
        {
            // An explicit name wins. Without a connection holder the result is empty, and
            // p_f_fb_db_backup then stops at its second check.
            if (!string.IsNullOrEmpty(l_db_datei)) return l_db_datei;
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung == null) return string.Empty;
            return cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_database;
        }

        /// <summary>
        /// Name einer Datenbank Datei ohne Ordner und Endung (Windows- oder Unix-Pfad)
        /// </summary>
        private static string pr_f_datei_name_ohne_endung(string l_datei)
        {
            string l_name = l_datei;
            // Takes the last separator of either kind, so both C:\a\b.fdb and /srv/b.fdb give
            // b.fdb. A value of -1 means there is no folder part.
            int l_pos = Math.Max(l_name.LastIndexOf('\\'), l_name.LastIndexOf('/'));
            if (l_pos >= 0) l_name = l_name.Substring(l_pos + 1);
            l_pos = l_name.LastIndexOf('.');
            // The extension is cut only when the dot is not the first character, so .fdb stays
            // whole, and an alias without a dot stays unchanged.
            if (l_pos > 0) l_name = l_name.Substring(0, l_pos);
            return l_name;
        }

        /// <summary>
        /// Verbindungstext für den Service Manager aus den Einstellungen der Datenbank Verbindung
        /// </summary>
        private static string pr_f_service_connection_string(string l_datenbank)
        {
            FbConnectionStringBuilder l_builder = null;
            cls_fb_db_verbindung l_verbindung = null;

            l_verbindung = cls_statics.p_eigenschaften.p_fb_db_verbindung;

            // Server type and credentials come from the shared connection settings, and client
            // library, host and port only when they are set; otherwise the builder's defaults
            // remain. Database is set to the given name, so backup and restore can target a
            // database other than the open one.
            l_builder = new FbConnectionStringBuilder();
            l_builder.ServerType = l_verbindung.p_fb_server_typ;
            if (!string.IsNullOrEmpty(l_verbindung.p_fb_client_library)) l_builder.ClientLibrary = l_verbindung.p_fb_client_library;
            if (!string.IsNullOrEmpty(l_verbindung.p_fb_data_source)) l_builder.DataSource = l_verbindung.p_fb_data_source;
            if (l_verbindung.p_fb_port > 0) l_builder.Port = l_verbindung.p_fb_port;
            l_builder.UserID = l_verbindung.p_fb_user_id;
            l_builder.Password = l_verbindung.p_fb_password;
            l_builder.Database = l_datenbank;

            return l_builder.ConnectionString;
        }

        #endregion
    }
}

/*
 * Holds the settings for one Firebird connection and turns them into a connection string and then
 * into an unopened FbConnection. Callers fill the properties first and then call
 * p_f_connection_erstellen. That method calls p_f_conn_string_erstellen and keeps the string in
 * p_fb_connection_string and the object in p_fb_connection. Failures go to cls_try or cls_stop,
 * and their result is written to the shared flag cls_statics.p_eigenschaften.p_stop. Each method
 * leaves its single-pass while block as soon as that flag is true. p_f_ist_datenbank_alias tells
 * from the surrounding braces whether a name is written as an alias.
 */
#region using

#region system

using System;
using System.Linq;

#endregion

using System.Windows.Forms;
using System.Data.Common;
using System.Xml;//XmlReader, XmlWriter

#region firebird

using FirebirdSql.Data.FirebirdClient;

#endregion

#endregion

namespace pelronor
{
/// <summary>
/// One instance carries state across calls: the builder, the string and the connection from the
/// last run stay in the properties until the next run replaces them.
/// </summary>
internal class cls_fb_db_verbindung
{
    #region prs

    internal FbServerType p_fb_server_typ
    {
        get {return pr_fb_server_typ;}
        set {
            // The setters of these five properties return early when the value is unchanged, so
            // assigning the same value again does nothing.
            if (pr_fb_server_typ == value)
            {
                return;
            }
            pr_fb_server_typ = value;
        }
    }
    internal string p_db_datei_komplett
    {
        get {return pr_db_datei_komplett;}
        set {
            if (pr_db_datei_komplett == value)
            {
                return;
            }
            pr_db_datei_komplett = value;
        }
    }
    internal string p_fb_datenbank_alias
    {
        get {return pr_fb_datenbank_alias;}
        set {
            if (pr_fb_datenbank_alias == value)
            {
                return;
            }
            pr_fb_datenbank_alias = value;
        }
    }
    /// <summary>
    /// Der Servername wenn embedded-gestartet wird, kann entweder localhost volgefolgt von 
    /// einem doppel-punkt :, oder eine beliebige Zeichenkette auf die kein :-wert folgt. <br/>
    /// Die Methode GetHostAddresses muss in diesem Fall ein Fehlerwert geben.
    /// </summary>
    internal string p_fb_data_source
    {
        get {return pr_fb_data_source;}
        set {
            if (pr_fb_data_source == value)
            {
                return;
            }
            pr_fb_data_source = value;
        }
    }
    internal string p_fb_database
    {
        get {return pr_fb_database;}
        set {
            if (pr_fb_database == value)
            {
                return;
            }
            pr_fb_database = value;
        }
    }
    /// <summary>
    /// Filled by p_f_connection_erstellen; it stays null if no string could be built, a check on
    /// the string failed or the constructor threw.
    /// </summary>
    internal FbConnection p_fb_connection { get; set; } = null;
    /// <summary>
    /// A new builder replaces this one on every pass of p_f_conn_string_erstellen.
    /// alt_pr_f_rechner_pruefung in cls_netzwerk reads its DataSource, so that method depends on
    /// this one having run first.
    /// </summary>
    internal FbConnectionStringBuilder p_fb_connection_string_builder { get; set; } = null;
    internal FbCharset p_fb_charset_en { get; set; } = FbCharset.None;
    internal string p_fb_connection_string { get; set; } = null;
    internal string p_fb_charset { get; set; } = null;
    internal string p_fb_client_library { get; set; } = null;
    internal string p_fb_ods_version { get; set; } = null;
    internal string p_fb_password { get; set; } = null;
    internal string p_fb_role { get; set; } = null;
    internal string p_fb_user_id { get; set; } = null;
    /// <summary>
    /// The numeric settings start at 0 and are copied to the builder unchanged, so any value the
    /// caller never set reaches the builder as 0.
    /// </summary>
    internal int p_fb_dialect { get; set; } = 0;
    internal int p_fb_fetch_size { get; set; } = 0;
    internal int p_fb_lifetime { get; set; } = 0;
    internal int p_fb_max_pool_size { get; set; } = 0;
    internal int p_fb_min_pool_size { get; set; } = 0;
    internal int p_fb_namen_max_laenge { get; set; } = 0;
    internal int p_fb_packet_size { get; set; } = 0;
    internal int p_fb_page_size { get; set; } = 0;
    internal int p_fb_port { get; set; } = 0;
    internal bool p_fb_pooling { get; set; } = false;
    /// <summary>
    /// gibt an ob ein Datenbank_Alias verwendet wird. <br/>
    /// wird am Start des Programms gesetzt 
    /// und bei jeder neuen Anmeldung im Anmeldefenster neu gesetzt
    /// </summary>
    internal bool p_ist_datenbank_alias { get; set; } = false;


    #region prv

    private FbServerType pr_fb_server_typ = FbServerType.Default;
    private string pr_db_datei_komplett = null;
    private string pr_fb_datenbank_alias = null;
    private string pr_fb_data_source = null;
    private string pr_fb_database = null;

    #endregion

    #endregion

    internal cls_fb_db_verbindung() { }

    /// <summary>
    /// Builds the connection string from the properties, stores it in p_fb_connection_string and
    /// returns it. The while block runs at most once: n_schleifen_zaehler starts equal to
    /// n_schleifen_auswahl and is incremented at the end, so each break is only an early exit.
    /// </summary>
    internal string p_f_conn_string_erstellen()
    {
        cls_startwerte.p_v_default();
        byte n_schleifen_auswahl;
        byte n_schleifen_zaehler;
        bool l_try;
        string l_fb_connection_string;
        Int32 l_anz_logs_try;
        Int32 l_anz_logs_while;

        l_fb_connection_string = string.Empty;
        n_schleifen_auswahl = 1;
        n_schleifen_zaehler = 1;
        while (n_schleifen_zaehler == n_schleifen_auswahl)
        {
            // With neither alias nor database set, the method returns p_fb_connection_string as it
            // already was. p_f_connection_erstellen clears that property beforehand, so in that
            // path the result is empty. The alias is only tested here and is never copied into the
            // builder.
            if (string.IsNullOrEmpty(p_fb_datenbank_alias)
                && string.IsNullOrEmpty(p_fb_database))
            {
                break;
            }
            // A fresh builder on every call keeps values from an earlier call out of this one.
            this.p_fb_connection_string_builder = null;
            this.p_fb_connection_string_builder = new FbConnectionStringBuilder();
            this.p_fb_connection_string_builder.ServerType = this.p_fb_server_typ;
            this.p_fb_connection_string_builder.ClientLibrary = this.p_fb_client_library;
            this.p_fb_connection_string_builder.DataSource = this.p_fb_data_source;
            // With the default server type the path gets the data source and a colon in front,
            // e.g. data source localhost and database C:\db\kasse.fdb give
            // localhost:C:\db\kasse.fdb. The embedded type uses the path alone, and any other
            // server type leaves Database unset.
            if (this.p_fb_connection_string_builder.ServerType == FbServerType.Default)
            {
                this.p_fb_connection_string_builder.Database = this.p_fb_data_source + ":" + this.p_fb_database;
            }
            else if (this.p_fb_connection_string_builder.ServerType == FbServerType.Embedded)
            {
                this.p_fb_connection_string_builder.Database = this.p_fb_database;
            }
            this.p_fb_connection_string_builder.Charset = this.p_fb_charset;
            this.p_fb_connection_string_builder.Password = this.p_fb_password;
            this.p_fb_connection_string_builder.Role = this.p_fb_role;
            this.p_fb_connection_string_builder.UserID = this.p_fb_user_id;
            this.p_fb_connection_string_builder.Dialect = this.p_fb_dialect;
            this.p_fb_connection_string_builder.FetchSize = this.p_fb_fetch_size;
            this.p_fb_connection_string_builder.ConnectionLifeTime = this.p_fb_lifetime;
            this.p_fb_connection_string_builder.MaxPoolSize = this.p_fb_max_pool_size;
            this.p_fb_connection_string_builder.MinPoolSize = this.p_fb_min_pool_size;
            this.p_fb_connection_string_builder.PacketSize = this.p_fb_packet_size;
            this.p_fb_connection_string_builder.Port = this.p_fb_port;
            
            l_anz_logs_try = 0;
            l_try = false;
            try
            {
                l_anz_logs_try++;
                l_try = false;
                p_fb_connection_string = string.Empty;
                // Reading ConnectionString is the step that can throw, so it sits inside the try;
                // l_try turns true only if the read succeeded.
                p_fb_connection_string = p_fb_connection_string_builder.ConnectionString;
                l_try = true;

            }
            catch (Exception ex_conn_string)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                    ex_conn_string, 
                    false, 
                    true, 
                    false, 
                    $"{l_anz_logs_try}" 
                );
            }
            l_anz_logs_while = 0;
            l_anz_logs_while++;
            // A failed read is also passed to cls_stop, and its result overwrites the p_stop value
            // set in the catch.
            if (!l_try)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    true
                    , true
                    , false
                    , $"{l_anz_logs_while}");
            }
            if (cls_statics.p_eigenschaften.p_stop) { break;}
            n_schleifen_zaehler++;
        }
        n_schleifen_zaehler = 0;

        // Returns the property rather than a local, so an early break hands back whatever the
        // property held before the call.
        return p_fb_connection_string;
    }

    /// <summary>
    /// Produces an FbConnection for the current settings and stores it in p_fb_connection. It
    /// returns null when the string is empty, when a check on the string fails or when the
    /// constructor throws. As in the string method, the while block runs at most once.
    /// </summary>
    internal FbConnection p_f_connection_erstellen()
    {
        cls_startwerte.p_v_default();
        byte n_schleifen_auswahl;
        byte n_schleifen_zaehler;
        bool l_try;
        Int32 l_anz_logs_try;
        Int32 l_anz_logs_while; 

        // Cleared first so that every early exit returns null rather than a connection left over
        // from an earlier call.
        p_fb_connection = null;
        n_schleifen_auswahl = 1;
        n_schleifen_zaehler = 1;
        while (n_schleifen_zaehler == n_schleifen_auswahl)
        {
            // Emptying the property before the call makes p_f_conn_string_erstellen return an
            // empty string when neither alias nor database is set, and the break below then ends
            // the method with null.
            p_fb_connection_string = string.Empty;
            p_fb_connection_string = p_f_conn_string_erstellen();
            if (string.IsNullOrEmpty(p_fb_connection_string))
            {
                break;
            }

            l_anz_logs_while = 0;
            l_anz_logs_while++;
            // Both checks look at the finished text. It must contain "initial catalog", and that
            // entry must not be followed directly by a semicolon. Either failure goes to cls_stop
            // and ends the method with null.
            if (!p_fb_connection_string.Contains("initial catalog"))
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    false
                    , true
                    , false
                    , $"{l_anz_logs_while}");
                break;
            }
            l_anz_logs_while++;
            if (p_fb_connection_string.Contains("initial catalog;"))
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    false
                    , true
                    , false
                    , $"{l_anz_logs_while}");
                break;
            }
            l_anz_logs_try = 0;
            l_try = false;
            try
            {
                l_anz_logs_try++;
                l_try = false;
                p_fb_connection = null;
                // Only constructs the object; no connection is opened here.
                p_fb_connection = new FbConnection(p_fb_connection_string);
                l_try = true;
            }
            catch (Exception ex_connection)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                    ex_connection, 
                    false, 
                    true, 
                    false, 
                    $"{l_anz_logs_try}" 
                );
            }
            l_anz_logs_while++;
            if (!l_try)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    true
                    , true
                    , false
                    , $"{l_anz_logs_while}");
            }
            // The while counter passed to cls_stop grows before each check, so each check point in
            // this method is reported with its own number.
            if (cls_statics.p_eigenschaften.p_stop) { break; }
            n_schleifen_zaehler++;

        }
        n_schleifen_zaehler = 0;

        return p_fb_connection;
    }

    /// <summary>
    /// Tells whether l_datei is written as an alias, that is, enclosed in braces: "{kunden}" gives
    /// true, while "{kunden", "kunden" and null give false. If p_stop is already set, no check is
    /// made and the result is false.
    /// </summary>
    internal bool p_f_ist_datenbank_alias(string l_datei)
    {
        cls_startwerte.p_v_default();
        bool l_mit_alias;
        byte n_schleifen_auswahl;
        byte n_schleifen_zaehler;
        byte schleife2_zaehler;

        l_mit_alias = false;
        n_schleifen_auswahl = 1;
        n_schleifen_zaehler = 1;
        // This first block only counts up once and has no other effect.
        while (n_schleifen_zaehler == n_schleifen_auswahl)
        {
            n_schleifen_zaehler++;
        }
        n_schleifen_zaehler = 0;
        // With the stop flag set, n_schleifen_auswahl becomes 0, so the check loop below never
        // starts and false is returned.
        if (cls_statics.p_eigenschaften.p_stop)
        {
            n_schleifen_auswahl = 0;
        }
        schleife2_zaehler = 1;
        while (schleife2_zaehler == n_schleifen_auswahl)
        {
            if (l_datei == null)
            {
                break;
            }
            // Only a string that both starts with { and ends with } counts; each break leaves
            // l_mit_alias false.
            if (l_datei.StartsWith("{"))
            {
                if (l_datei.EndsWith("}"))
                {
                    l_mit_alias = true;
                }
            }
            else
            {
                break;
            }
            schleife2_zaehler++;
        }
        schleife2_zaehler = 0;
        return l_mit_alias;
    }

    /// <summary>
    /// Die Datenbank-Aliase müssen {} umschlongen sein und dann erst mit FirebirdSql.Data.FirebirdClient aufgerufen werden <br/>
    /// Diese Funktion koorigiert den Aufruf, falslch.
    /// <br/>
    /// nicht verwenden!!!!!!! die Datenbank-Alias-Datei im Embedded-Betrieb ist nicht zugänglich<br/>
    /// und im Normal-Betrieb ist sie immer in {} geklammert.
    /// </summary>
    private string alt_pr_f_fb_datenbank_alias_korrektur()
    {
        string l_datenbank_alias;

        if (string.IsNullOrEmpty(p_fb_datenbank_alias))
        {
            return p_fb_datenbank_alias;
        }

        // Strips the braces, so "{kunden}" becomes "kunden". A null or empty alias comes back
        // unchanged, and a name without both braces comes back as an empty string.
        l_datenbank_alias = string.Empty;
        if (p_fb_datenbank_alias.StartsWith("{"))
        {
            if (p_fb_datenbank_alias.EndsWith("}"))
            {
                // Substring(1) drops the leading brace and the second Substring drops the trailing
                // one; "{}" therefore ends up as an empty string.
                l_datenbank_alias = p_fb_datenbank_alias.Substring(1);
                l_datenbank_alias = l_datenbank_alias.Substring(0, l_datenbank_alias.Length - 1);
            }
        }

        return l_datenbank_alias;
    }

    /// <summary>
    /// Die Datenbank-Aliase müssen {} umschlongen sein und dann erst mit FirebirdSql.Data.FirebirdClient aufgerufen werden <br/>
    /// Diese Funktion koorigiert den Aufruf, falslch.
    /// <br/>
    /// nicht verwenden!!!!!!! im Embedded-Betrieb verbirgt er den alias<br/> 
    /// im Normal-Betrieb ist p_fb_dataabseim immer in {} geklammert.
    /// </summary>
    private string alt_pr_f_fb_datenbase_korrektur()
    {
        string l_datenbase;

        if (string.IsNullOrEmpty(p_fb_database))
        {
            return p_fb_database;
        }

        // Adds braces only when both are missing and keeps a name that has both: "kunden" gives
        // "{kunden}" and "{kunden}" stays as it is. A name with only one brace, such as "{kunden"
        // or "kunden}", gives an empty string, and null or empty is returned unchanged.
        l_datenbase = string.Empty;
        if (!p_fb_database.StartsWith("{"))
        {
            if (!p_fb_database.EndsWith("}"))
            {
                l_datenbase = "{" + p_fb_database + "}";
            }
        }
        else
        {
            if (p_fb_database.EndsWith("}"))
            {
                l_datenbase = p_fb_database;
            }

        }

        return l_datenbase;
    }

}
}

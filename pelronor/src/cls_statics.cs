/*
 * Holds program-wide static settings: shared fonts, colors and brushes for screen display and for
 * PdfSharp output, assorted limits and sizes, and the default values for Firebird connections and
 * databases. They are read through the class name; most are get-only properties, while the plain
 * static fields and p_eigenschaften can be reassigned at run time.
 */
namespace pelronor
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using PdfSharp.Drawing;

    using FirebirdSql.Data.FirebirdClient;


    /// <summary>
    /// Klasse für allgemeine Einstellungen
    /// </summary>
    internal class cls_statics
    {
        
        internal const int p_max_anz_stack_stop = 4;        
        internal const int p_max_anz_stack_try = 4;     


        /// <summary>
        /// Eigenschaften.
        /// </summary>
        internal static cls_eigenschaften p_eigenschaften { get; set; } = null;


        internal static Color p_schrift_farbe_rot { get; } = Color.Red;

        /// <summary>
        /// Fonts are created once when the class is first used and are shared, so callers should
        /// not dispose them.
        /// </summary>
        internal static Font p_font_consolas_9 = new Font("Consolas", 9, FontStyle.Regular);
        internal static Font p_font_ms_sans_serif_9 = new Font("Microsoft Sans Serif", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        internal static Font p_font_ms_sans_serif_9_75 = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        internal static Font p_schrift_text = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// Size and style kept as separate values beside the Font; the style 0 matches
        /// FontStyle.Regular.
        /// </summary>
        internal static float p_schrift_text_groesse = 9;
        internal static int p_schrift_text_stil = 0;

        internal static Font p_schrift_zahlen = new Font("Consolas", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        internal static float p_schrift_zahlen_groesse = 9;
        internal static int p_schrift_zahlen_stil = 0;

        internal static Color p_schrift_farbe = Color.Blue;
        /// <summary>
        /// The plain Brush is for GDI+ printing and the X-prefixed brush is the PdfSharp
        /// equivalent, so printed and PDF output use the same colors.
        /// </summary>
        internal static Brush p_schrift_farbe_drucken = Brushes.Black;
        internal static XBrush p_schrift_farbe_drucken_x = XBrushes.Black;

        internal static Color p_hintergrund_farbe = SystemColors.Control;
        internal static Color p_hintergrund_farbe_abschnitt_ueberschrift = Color.LightSkyBlue;
        internal static XBrush p_hintergrund_farbe_abschnitt_ueberschrift_x = XBrushes.LightSkyBlue;

        internal static FontStyle p_schrift_stil_bold = FontStyle.Bold;
        /// <summary>
        /// FontStyle and XFontStyle are separate types, so the bold style is kept once for each
        /// library.
        /// </summary>
        internal static XFontStyle p_schrift_stil_bold_x = XFontStyle.Bold;
        internal static float p_schrift_groesse_9F = 9F;
        internal static float p_schrift_groesse_10F = 10F;

        internal static DateTime p_dtp_min_date = new DateTime(1800, 01, 01);
        /// <summary>
        /// Convert.ToString formats the value with the current culture and includes a time part, so
        /// this text differs between culture settings.
        /// </summary>
        internal static string p_dtp_min_date_short = Convert.ToString(new DateTime(1800, 01, 01));

        /// <summary>
        /// Equal to 1 but written with a scale of 28; decimal keeps trailing zeros, so this is not
        /// the same representation as 1m even though both compare equal.
        /// </summary>
        internal static decimal p_dec_konstante = 1.0000000000000000000000000000m;

        internal static int p_max_anz_zeichen_pro_zeile_plausibilitaetsmeldung { get; } = 110;

        internal static int p_suche_min_breite_letzte_spalte { get; } = 150;

        internal static int p_zeilenhoehe_vorgabe { get; } = 20;


        // Verbindungszeichenfolge oder Login    ===================================
        internal static string p_fb_connection_character_none { get; } = "NONE";                                   // ODER!!! UNICODE_FSS als Charset
        /// <summary>
        /// Character set used by default for new databases and connections.
        /// </summary>
        internal static FbCharset p_fb_database_character_set_default { get; } = FbCharset.Utf8;

        /// <summary>
        /// Embedded means the Firebird engine is loaded in-process from the client library instead
        /// of being reached over a server connection.
        /// </summary>
        internal static FbServerType p_fb_connection_server_type_default { get; } = FbServerType.Embedded;
        
        /// <summary>
        /// Built from the folder of the running executable when the class is initialized, so it
        /// always points beside the program.
        /// </summary>
        internal static string p_fb_client_library_default { get; } = Application.StartupPath + @"\fb40x64\fbclient.dll";  // DLL!

        internal static string p_fb_database_ods_version_default { get; } = "13.0"; // https://firebirdsql.org/file/documentation/reference_manuals/fblangref25-en/html/fblangref25-appx06-odsxref.html
                                                                                    
        /// <summary>
        /// Credentials and role sent with a connection when no others are given.
        /// </summary>
        internal static string p_fb_password_default { get; } = "masterkey";                // User-ID und Role nur aus FireBirdSQL CLIENT Installation!!! 
        
        internal static string p_fb_database_role_default { get; } = "ADMIN";
        internal static string p_fb_user_id_default { get; } = "SYSDBA";

        /// <summary>
        /// The only connection default with a setter, so the data source can be changed while the
        /// program runs.
        /// </summary>
        internal static string p_fb_connection_data_source_default { get; set; } = "localhost";

        // DIALECT-3 zwingend!!! keine ausnahmen!!! ansonsten geht insert into intitial nicht!! =================================
        internal static int p_fb_connection_dialect_default { get; } = 3;


        /// <summary>
        /// Number of rows the provider fetches per round trip.
        /// </summary>
        internal static int p_fb_connection_fetch_size_default { get; } = 32762;
        /// <summary>
        /// Pool settings: a pooled connection older than this many seconds is not reused, at most
        /// 100 may be pooled, and the pool may be empty.
        /// </summary>
        internal static int p_fb_connection_connection_lifetime_default { get; } = 15; // [seconds]
        internal static int p_fb_connection_max_pool_size_default { get; } = 100;
        internal static int p_fb_connection_min_pool_size_default { get; } = 0;

        internal static int p_fb_database_namen_max_laenge_default { get; } = 31;

        /// <summary>
        /// Both packet size and page size evaluate to 16384 bytes; the page size is a field, not a
        /// get-only property, and can be reassigned.
        /// </summary>
        internal static int p_fb_connection_packet_size_default { get; } = 8192 * 2;

        internal static int p_fb_database_page_size_default = 8192 * 2;

        /// <summary>
        /// The standard Firebird port, used when a server rather than the embedded engine is
        /// addressed.
        /// </summary>
        internal static int p_fb_connection_port_number_default { get; } = 3050;

        internal static bool p_fb_connection_pooling_default { get; } = true;


    }



}

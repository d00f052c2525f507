  /*
   * Decides whether a given host is this computer or another machine on the network, and for a
   * local host checks that a Firebird server process is running. It also turns a path on a mapped
   * drive into its UNC form through WNetGetUniversalName in mpr.dll. p_f_rechner_ist_erreichbar
   * resolves both the local machine and the given name through DNS and compares their address
   * bytes. It writes the outcome to cls_statics.p_eigenschaften.p_en_rechner_typ and calls
   * pr_f_lokaler_server_dienst_ist_gestartet for local hosts. Problems are reported through
   * cls_try, cls_stop and message boxes, and the shared p_stop flag makes later steps be skipped.
   */
  #region using

  #region system

  using System;
  using System.Net;
  using System.Diagnostics;
  using System.Runtime.InteropServices;

  #endregion

  #endregion

namespace pelronor
{
internal class cls_netzwerk
{
    /// <summary>
    /// These are the return codes of WNetGetUniversalName that p_f_path_to_unc tells apart;
    /// UNIVERSAL_NAME_INFO_LEVEL asks for the UNIVERSAL_NAME_INFO layout.
    /// </summary>
    protected const int NO_ERROR = 0;
    protected const int ERROR_MORE_DATA = 234;
    protected const int ERROR_NOT_CONNECTED = 2250;
    protected const int UNIVERSAL_NAME_INFO_LEVEL = 1;

    /// <summary>
    /// Two overloads of the same import: the first fills the struct directly and is used to learn
    /// the size that is needed, and the second writes into an unmanaged buffer.
    /// </summary>
    [DllImport("mpr.dll", CharSet = CharSet.Auto)]
    static extern int WNetGetUniversalName(string lpLocalPath,
        int dwInfoLevel, ref UNIVERSAL_NAME_INFO lpBuffer,
        ref int lpBufferSize);

    [DllImport("mpr.dll", CharSet = CharSet.Auto)]
    protected static extern int WNetGetUniversalName(string lpLocalPath,
        int dwInfoLevel, IntPtr lpBuffer, ref int lpBufferSize);

    /// <summary>
    /// Sequential layout with one LPTStr field, so marshaling reads a single pointer to the
    /// universal name string from the start of the buffer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct UNIVERSAL_NAME_INFO
    {
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpUniversalName;
    }


    /// <summary>
    /// Returns true for a remote host whose addresses share none with this machine, and for a local
    /// host only when a Firebird process is running. It returns false when the name is empty, when
    /// the lookup fails or when no local server process is found. It uses three while blocks that
    /// each run at most once, and the stop flag decides whether the later ones start.
    /// </summary>
    internal static bool p_f_rechner_ist_erreichbar(string l_rechner_name_bzw_host_name, bool l_meldungen_anzeigen = true)
    {
        cls_startwerte.p_v_default();

        Exception v_ex_zugriff_fehler;
        IPAddress[] l_lokale_ip_adressen;
        IPAddress[] l_ip_adressen;
        IPHostEntry l_host_entry;
        IPHostEntry l_host;
        byte[] l_ip_adresse_bytes;
        byte[] l_vergleich_ip_adresse_bytes;
        String l_host_name;
        String l_host_database;
        String l_meldung;
        Int32 l_quer_summe;
        Int32 l_zaehler = 0;
        Int32 l_anzahl_ip_adressen;
        Boolean l_ist_erreichbar;
        Boolean l_protokoll_try = false;
        Int32 l_anz_logs_try = 0;
        Int32 l_anz_logs_while = 0;
        Byte n_schleifen_auswahl = 0;
        Byte n_schleifen_abbruch = 0;
        Byte n_schleifen_wahl = 0;
        Byte n_schleifen_zaehler = 0;

        l_ist_erreichbar = false;
        n_schleifen_auswahl = 1;
        n_schleifen_zaehler = 1;
        while (n_schleifen_zaehler == n_schleifen_auswahl)
        {
            l_anz_logs_while++;
            // An empty name leads to cls_stop. Its result is stored in p_stop, so the remaining
            // blocks are skipped and false is returned.
            if (String.IsNullOrEmpty(l_rechner_name_bzw_host_name))
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    true
                    , true
                    , false
                    , $"{l_anz_logs_while}");
            }
            if (cls_statics.p_eigenschaften.p_stop) { break; }
            n_schleifen_zaehler++;
        }
        n_schleifen_zaehler = 0;
        if (cls_statics.p_eigenschaften.p_stop) { n_schleifen_auswahl = 0; }

        n_schleifen_wahl = 1;
        while (n_schleifen_wahl == n_schleifen_auswahl)
        {
            l_host_database = string.Empty;
            l_host_database = Environment.MachineName;
            l_host_entry = null;
            l_host_entry = Dns.GetHostEntry(l_host_database);
            l_lokale_ip_adressen = null;
            l_lokale_ip_adressen = Dns.GetHostAddresses(l_host_entry.HostName);
            l_host_name = string.Empty;
            l_host_name = l_rechner_name_bzw_host_name;
            // A name equal to Environment.MachineName counts as local without any lookup and goes
            // straight to the process check. The comparison is case-sensitive, so a name that
            // differs only in letter case goes through DNS instead.
            if (l_host_name == l_host_database)
            {
                cls_statics.p_eigenschaften.p_en_rechner_typ = pc_enum.rechner_typ.lokal;
                break;
            }
            try
            {
                l_anz_logs_try++;
                v_ex_zugriff_fehler = null;
                l_protokoll_try = false;
                l_host = null;
                // When DNS reports a host name equal to the given one, that name is resolved;
                // otherwise the given name is resolved again. Either way the target addresses end
                // up in l_ip_adressen.
                l_host = Dns.GetHostEntry(l_host_name);
                l_ip_adressen = null;
                if (l_host_name == l_host.HostName)
                {
                    l_ip_adressen = Dns.GetHostAddresses(l_host.HostName);
                }
                else
                {
                    l_ip_adressen = Dns.GetHostAddresses(l_host_name);
                }
                l_zaehler = 0;
                foreach (IPAddress l_lokale_ip_adresse in l_lokale_ip_adressen)
                {
                    l_ip_adresse_bytes = null;
                    l_ip_adresse_bytes = l_lokale_ip_adresse.GetAddressBytes();
                    l_quer_summe = 0;
                    foreach (byte l_ip_adresse_byte in l_ip_adresse_bytes)
                    {
                        l_quer_summe += l_ip_adresse_byte;
                    }
                    if (l_quer_summe < 2)
                    {
                        continue;
                    }
                    l_anzahl_ip_adressen = 0;
                    l_anzahl_ip_adressen = l_ip_adresse_bytes.Length;
                    // l_zaehler counts the matching bytes of one candidate and drops to 0 at the
                    // first mismatch. The length check keeps an IPv4 address from ever being
                    // compared with an IPv6 one.
                    foreach (IPAddress l_ip_adresse in l_ip_adressen)
                    {
                        l_vergleich_ip_adresse_bytes = null;
                        l_vergleich_ip_adresse_bytes = l_ip_adresse.GetAddressBytes();
                        if (l_vergleich_ip_adresse_bytes.Length != l_anzahl_ip_adressen)
                        {
                            continue;
                        }
                        for (Int32 i = 0; i < l_vergleich_ip_adresse_bytes.Length; i++)
                        {
                            if (l_ip_adresse_bytes[i] == l_vergleich_ip_adresse_bytes[i])
                            {
                                l_zaehler++;
                            }
                            else
                            {
                                l_zaehler = 0;
                                break;
                            }
                        }
                        if (l_zaehler == l_vergleich_ip_adresse_bytes.Length) { break; }
                        l_zaehler = 0;
                    }
                    if (l_zaehler == l_ip_adresse_bytes.Length) { break; }
                    l_zaehler = 0;
                }
                // Any loopback address among the target's addresses also counts as local, because
                // l_zaehler is forced to 1.
                if (Array.Exists(l_ip_adressen, IPAddress.IsLoopback)) { l_zaehler = 1; }
                l_protokoll_try = true;
            }
            catch (Exception ex)
            {
                v_ex_zugriff_fehler = ex;
            }

            #region catch untersuchen

            // A lookup exception is logged through cls_try. l_protokoll_try is then still false,
            // so the text built from the exception is replaced by the fixed warning below.
            if (v_ex_zugriff_fehler != null)
            {
                cls_try.p_f_err(
                    v_ex_zugriff_fehler
                    , true
                    , true
                    , false
                    , $"{l_anz_logs_try}"
                );
                l_meldung = string.Empty;
                l_meldung = cls_texte.p_f_text_aufbereiten(v_ex_zugriff_fehler.Message, 50);
            }
            // The warning box is shown first; after that, cls_stop's result decides through p_stop
            // whether the method ends here.
            if (!l_protokoll_try)
            {
                l_meldung = string.Empty;
                l_meldung +=  "Der angegebene Host/DataSource konnte nicht gefunden werden." + Environment.NewLine;
                l_meldung +=  "Stellen Sie sicher" + Environment.NewLine;
                l_meldung +=  "- dass der Host/DataSource Name korrekt ist" + Environment.NewLine;
                l_meldung += "- der angegebene Host/DataSource gestartet ist.";
                cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung,true, null, true);
            }

            #endregion

            l_anz_logs_while++;
            if (!l_protokoll_try)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    true
                    , true
                    , false
                    , $"{l_anz_logs_while}");
            }
            if (cls_statics.p_eigenschaften.p_stop) { break;}

            // l_zaehler 0 means the two sides share no address: the host is marked as network and
            // counted as reachable with no further check. Any other value marks it local.
            if (l_zaehler == 0)
            {
                cls_statics.p_eigenschaften.p_en_rechner_typ = pc_enum.rechner_typ.netzwerk;
                l_ist_erreichbar = true;
            }
            else { cls_statics.p_eigenschaften.p_en_rechner_typ = pc_enum.rechner_typ.lokal; }

            // The second block leaves after one pass in every case.
            break;
        }
        n_schleifen_wahl = 0;
        if (cls_statics.p_eigenschaften.p_stop) { n_schleifen_auswahl = 0; }

        n_schleifen_abbruch = 1;
        while (n_schleifen_abbruch == n_schleifen_auswahl)
        {
            // Only local hosts reach the process check; for a network host, l_ist_erreichbar keeps
            // the true set above.
            if (cls_statics.p_eigenschaften.p_en_rechner_typ != pc_enum.rechner_typ.lokal) { break; }

            l_ist_erreichbar = false;
            l_ist_erreichbar = pr_f_lokaler_server_dienst_ist_gestartet();

            l_anz_logs_while++;
            if (!l_ist_erreichbar)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    true
                    , true
                    , false
                    , $"{l_anz_logs_while}");
            }
            if (cls_statics.p_eigenschaften.p_stop) { break; }

            // Reached only when the process check succeeded and p_stop stayed false.
            l_ist_erreichbar = true;
            n_schleifen_abbruch++;
        }
        n_schleifen_abbruch = 0;

        l_lokale_ip_adressen = null;
        l_ip_adressen = null;
        l_host_entry = null;
        l_host = null;
        l_ip_adresse_bytes = null;
        l_vergleich_ip_adresse_bytes = null;
        v_ex_zugriff_fehler = null;

        return l_ist_erreichbar;

    }

    /// <summary>
    /// uri path to unc path
    /// </summary>
    /// <param name="l_pfad"></param>
    internal static string p_f_path_to_unc(string l_pfad)
    {
        // Returns the universal name for l_pfad. It returns an empty string when the path is not
        // on a connected share or when the call fails in any other way.
        UNIVERSAL_NAME_INFO uncInfo = new UNIVERSAL_NAME_INFO();
        string l_meldung;
        string l_pfad_unc;
        IntPtr buffer = IntPtr.Zero;
        Int32 l_size = 0;
        Int32 l_ret_value = 0;

        uncInfo = new UNIVERSAL_NAME_INFO();
        uncInfo = new UNIVERSAL_NAME_INFO();
        l_size = 0;
        // First, call WNetGetUniversalName to get the size.
        l_size = Marshal.SizeOf(uncInfo);
        l_ret_value = 0;
        // When the struct is too small for the name string, the call returns ERROR_MORE_DATA and
        // writes the required byte count into l_size, which sizes the buffer below.
        l_ret_value = WNetGetUniversalName(l_pfad, UNIVERSAL_NAME_INFO_LEVEL, ref uncInfo, ref l_size);

        if (ERROR_MORE_DATA == l_ret_value)
        {
            buffer = IntPtr.Zero;
            // Allocate the memory.
            buffer = Marshal.AllocHGlobal(l_size);
            // The buffer is freed in finally, after PtrToStructure has copied the string into a
            // managed string, so the returned value does not depend on the freed memory.
            try
            {
                // Now make the call.
                l_ret_value = 0;
                l_ret_value = WNetGetUniversalName(l_pfad, UNIVERSAL_NAME_INFO_LEVEL, buffer, ref l_size);

                if (l_ret_value == NO_ERROR)
                {
                    // Let the .NET Marshaler create a 
                    // UNIVERSAL_NAME_INFO structure and copy the 
                    // unmanaged memory to the structure for us.
                    uncInfo = new UNIVERSAL_NAME_INFO();
                    uncInfo = (UNIVERSAL_NAME_INFO)System.Runtime.InteropServices
                              .Marshal.PtrToStructure(buffer
                                                      , typeof(UNIVERSAL_NAME_INFO)
                                                      );
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }



        // If the first call already returned NO_ERROR, the struct it filled is read here. Any code
        // other than the two named ones gives an empty string.
        switch (l_ret_value)
        {
            case NO_ERROR:
                l_pfad_unc = string.Empty;
                l_pfad_unc = uncInfo.lpUniversalName;
                return l_pfad_unc;
            // Only this case writes a note, and it goes to the console rather than to a message
            // box.
            case ERROR_NOT_CONNECTED:
                l_meldung = string.Empty;
                l_meldung = "Share not connected";
                System.Console.WriteLine(l_meldung);
                return string.Empty;
            default:
                // The WNetGetUniversalName function could not provide an
                // easy UNC format. Instead, consider 
                // the share not connected, and use the local name.
                return string.Empty;
        }
    }
    /// <summary>
    /// Looks through the running processes for one named firebird in any letter case. With none
    /// found it shows a warning, passes to cls_stop and returns false; otherwise it returns true.
    /// The outer loop runs once and ends either by the break or when l_n_everflow becomes 1.
    /// </summary>
    private static bool pr_f_lokaler_server_dienst_ist_gestartet()
    {
        cls_startwerte.p_v_default();
        Process[] l_prozesse;
        Process l_prozess;
        string l_firebird_prozess;
        Int32 l_n_anzahl_firebird_server;
        Boolean l_ist_gestartet;
        Int32 l_n_zaehler;
        Int32 l_n_anzahl_elemente;
        Int32 l_n_everflow = 0;
        Int32 l_anz_logs_while = 0;

        l_ist_gestartet = false;
        while (l_n_everflow == 0)
        {
            l_prozesse = null;
            l_prozesse = Process.GetProcesses();
            l_n_anzahl_firebird_server = 0;
            l_n_anzahl_elemente = 0;
            l_n_anzahl_elemente = l_prozesse.Length;
            l_n_zaehler = 0;
            while (l_n_zaehler < l_n_anzahl_elemente)
            {
                l_prozess = null;
                l_prozess = l_prozesse[l_n_zaehler];
                l_firebird_prozess = string.Empty;
                l_firebird_prozess = l_prozess.ProcessName;
                l_firebird_prozess = l_firebird_prozess.ToLower();
                if (l_firebird_prozess == "firebird")
                {
                    l_n_anzahl_firebird_server++;
                    // Counting stops at the second match, since the result only tells none apart
                    // from at least one.
                    if (l_n_anzahl_firebird_server > 1) { break; }
                }
                l_n_zaehler++;
            }
        l_n_zaehler = 0;
        if (l_n_anzahl_firebird_server == 0)
        {
            string l_meldung = string.Empty;
            l_meldung +=  "Es konnte kein gestarteter Server Dientst\r\nauf dem lokalen rechner festgestellt werden";
            cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung,true, null, true);
        }

        l_anz_logs_while++;
        if (l_n_anzahl_firebird_server == 0)
        {
            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                true
                , true
                , false
                , $"{l_anz_logs_while}");
        }
        // With the flag set, the loop ends before l_ist_gestartet turns true, so false is
        // returned.
        if (cls_statics.p_eigenschaften.p_stop) { break; }

        l_ist_gestartet = true;
        l_n_everflow++;

        }

        l_n_everflow = 0;
        l_prozesse = null;
        l_prozess = null;

        return l_ist_gestartet;
    }

    /// <summary>
    /// Rechneranalyse 
    /// überprüft ob der angegebene Server lokal ist, gibt einen Programmabbruch wenn notwendig
    /// </summary>
    private static bool alt_pr_f_rechner_pruefung(bool l_meldungen_anzeigen = true)
    {

        // Checks whether the DataSource of the shared connection builder resolves to an address of
        // this machine. It returns true only on a match and shows a warning on a mismatch when
        // l_meldungen_anzeigen is true. It reads
        // cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection_string_builder, which
        // exists only after p_f_conn_string_erstellen has run on that object.
        cls_startwerte.p_v_default();
        Exception v_ex_zugriff_fehler;
        IPAddress[] l_lokale_ip_adressen;
        IPAddress[] l_ip_adressen;
        IPHostEntry l_host_entry;
        IPHostEntry l_host;
        byte[] l_ip_adresse_bytes;
        byte[] l_vergleich_ip_adresse_bytes;
        string l_host_name;
        string l_host_database;
        string l_meldung;
        Int32 l_zaehler = 0;
        Boolean l_ist_erreichbar;
        Boolean l_protokoll_try = false;
        Int32 l_anz_logs_try = 0;
        Int32 l_anz_logs_while = 0;
        Byte n_schliefen_auswahl;
        Byte n_schliefen_zaehler;
        Byte n_schliefen_wahl;

        l_ist_erreichbar = false;
        n_schliefen_auswahl = 1;
        n_schliefen_zaehler = 1;
        while (n_schliefen_zaehler == n_schliefen_auswahl)
        {
            l_anz_logs_while++;
            // A missing shared connection object goes to cls_stop. With p_stop set, the lookup
            // block is skipped and false is returned.
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    true
                    , true
                    , false
                    , $"{l_anz_logs_while}");
            }
            if (cls_statics.p_eigenschaften.p_stop) { break; }
            n_schliefen_zaehler++;
        }
        n_schliefen_zaehler = 0;
        if (cls_statics.p_eigenschaften.p_stop) { n_schliefen_auswahl = 0; }

        n_schliefen_wahl = 1;
        while (n_schliefen_wahl == n_schliefen_auswahl)
        {
            l_host_database = string.Empty;
            l_host_database = Environment.MachineName;
            l_host_entry = null;
            l_host_entry = Dns.GetHostEntry(l_host_database);
            l_lokale_ip_adressen = null;
            l_lokale_ip_adressen = Dns.GetHostAddresses(l_host_entry.HostName);
            l_host_name = string.Empty;
            l_host_name = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection_string_builder.DataSource;
            try
            {
                l_anz_logs_try++;
                v_ex_zugriff_fehler = null;
                l_protokoll_try = false;
                l_host = null;
                l_host = Dns.GetHostEntry(l_host_name);
                l_ip_adressen = null;
                if (l_host_name == l_host.HostName)
                {
                    l_ip_adressen = Dns.GetHostAddresses(l_host.HostName);
                }
                else
                {
                    l_ip_adressen = Dns.GetHostAddresses(l_host_name);
                }
                l_zaehler = 0;
                
                foreach (IPAddress l_lokale_ip_adresse in l_lokale_ip_adressen)
                {
                    l_ip_adresse_bytes = null;
                    l_ip_adresse_bytes = l_lokale_ip_adresse.GetAddressBytes();
                    // All 16-byte IPv6 addresses are skipped on both sides and loopback gets no
                    // special handling. Only IPv4 addresses are compared, byte by byte, with the
                    // same count-and-reset scheme as in p_f_rechner_ist_erreichbar.
                    if (l_ip_adresse_bytes.Length == 16)
                    {
                        continue;
                    }

                    foreach (IPAddress l_ip_adresse in l_ip_adressen)
                    {
                        l_vergleich_ip_adresse_bytes = null;
                        l_vergleich_ip_adresse_bytes = l_ip_adresse.GetAddressBytes();
                        if (l_vergleich_ip_adresse_bytes.Length == 16)
                        {
                            continue;
                        }
                        for (Int32 i = 0; i < l_vergleich_ip_adresse_bytes.Length; i++)
                        {
                            if (l_ip_adresse_bytes[i] == l_vergleich_ip_adresse_bytes[i])
                            {
                                l_zaehler++;
                            }
                            else
                            {
                                l_zaehler = 0;
                                break;
                            }
                        }
                        if (l_zaehler == l_vergleich_ip_adresse_bytes.Length) { break; }
                        l_zaehler = 0;
                    }
                    if (l_zaehler == l_ip_adresse_bytes.Length) { break; }
                    l_zaehler = 0;
                }

                l_protokoll_try = true;
            }
            catch (Exception ex)
            {
                v_ex_zugriff_fehler = ex;
            }

            #region catch untersuchen

            if (v_ex_zugriff_fehler != null)
            {
                cls_try.p_f_err(
                    v_ex_zugriff_fehler
                    , true
                    , true
                    , false
                    , $"{l_anz_logs_try}"
                );
                l_meldung = string.Empty;
                l_meldung = cls_texte.p_f_text_aufbereiten(v_ex_zugriff_fehler.Message, 50);
            }
            if (!l_protokoll_try)
            {
                l_meldung = string.Empty;
                l_meldung +=  "Der angegebene Host/DataSource konnte nicht gefunden werden." + Environment.NewLine;
                l_meldung +=  "Stellen Sie sicher" + Environment.NewLine;
                l_meldung +=  "- dass der Host/DataSource Name korrekt ist" + Environment.NewLine;
                l_meldung += "- der angegebene Host/DataSource gestartet ist.";
                cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung,true, null, true);
            }

            #endregion

            l_anz_logs_while++;
            if (!l_protokoll_try)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                    true
                    , true
                    , false
                    , $"{l_anz_logs_while}");
            }
            if (cls_statics.p_eigenschaften.p_stop) { break; }

            // No common IPv4 address means the data source is another computer. The warning is
            // shown only when l_meldungen_anzeigen is true, and false is returned.
            if (l_zaehler == 0)
            {
                l_meldung = string.Empty;
                l_meldung +=  "Der angegebene Host/DataSource ist nicht der lokale Rechner." + Environment.NewLine;
                l_meldung +=  "Mit diesem Programm können keine Datenbanken auf anderen Rechnern erstellt werden." + Environment.NewLine;
                l_meldung +=  "Stellen Sie sicher" + Environment.NewLine;
                l_meldung +=  "- dass die angegebene Datenbank (als Datei oder Alias) existiert" + Environment.NewLine;
                l_meldung +=  "- dass der Server Dienst auf dem angegebenen Host/DataSource gestartet ist.";
                if (l_meldungen_anzeigen)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung,true, null, true);
                }
                break;
            }
            l_ist_erreichbar = true;
            break;
        }
        n_schliefen_wahl = 0;

        l_lokale_ip_adressen = null;
        l_ip_adressen = null;
        l_host_entry = null;
        l_host = null;
        l_ip_adresse_bytes = null;
        l_vergleich_ip_adresse_bytes = null;
        v_ex_zugriff_fehler = null;

        return l_ist_erreichbar;
    }

}
}

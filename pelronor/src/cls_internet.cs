/*
 * Checks whether the machine can reach the internet in two stages: a native connected-state query,
 * then one ICMP ping to a fixed host. It reads and writes the shared stop flag in
 * cls_statics.p_eigenschaften: if the flag is already set, the check is skipped, and the results
 * of the error handlers are written back into it. It returns true only when the connected-state
 * query succeeds and the ping reply has status Success. When no reply arrives it shows a message
 * box, so it must run where UI is allowed. It also changes process-wide ServicePointManager
 * settings as a side effect.
 */
using System;
using System.Windows;
using System.Net;
using System.Net.NetworkInformation;

namespace pelronor
{
    class cls_internet
    {
        // ---------------------------------------------------------------------------------
        internal static bool p_f_internet_verbindung_vorhanden()
        // ---------------------------------------------------------------------------------
        // Innerhalb dieser Methode/Funktion wird zur Erkennung einer Ethernetverbindung
        // der Internet Controll Message Protokoll verwendet (ICMP)
        // ---------------------------------------------------------------------------------
        {
            // Variablen geerbt
            cls_startwerte.p_v_default();
            // lokale Variablen
            System.Net.NetworkInformation.Ping pingSender = null;
            System.Net.NetworkInformation.PingOptions options = null;
            System.Net.NetworkInformation.PingReply reply = null;
            System.Net.NetworkInformation.IPStatus success = System.Net.NetworkInformation.IPStatus.Success;
            // IP-Adr.
            System.Net.IPAddress ip_adr = null;
            // GetInternetState
            // Rückgabewert für die Anforderung mit der Verbindungsmethode
            NativeMethods.InternetConnectionState flags = 0;
            // Buffer
            byte[] buffer = null;
            // HostName
            string host_name = null;
            // HostName oder Ip
            string ping_host = null;
            // Timeout
            int timeout = 0;
            // Antwort 
            bool isCharged = false;
            bool isSuccess = false;
            bool pingSuccess = false;
            bool connState = false;
            // Fehlerzählung /Fehlerhochzählung
            int fehler = 0;
            // fehler counts ping attempts and goes to cls_try.p_f_err, while fehlerHz counts
            // evaluations and goes to cls_stop.p_f_err; because the loop runs at most once, both
            // are passed as "1".
            int fehlerHz = 0;
            // Start Ende
            byte start = 0;
            byte end = 0;
            byte repeat = 0;

            // default
            isCharged = false;

            // start doubles as the loop guard: 1 lets the check run once, and 0, set below when a
            // stop is already requested, skips it entirely.
            start = 1;
            end = 1;
            while (end == start)
            {
                end++;
            }
            end = 0;

            // wenn Abbruch angefragt, Schleife nicht durchlaufen
            if (cls_statics.p_eigenschaften.p_stop)
            {
                start = 0;
            }

            // The loop continues while repeat equals start, so with start = 1 it runs exactly once
            // (repeat then becomes 2), and with start = 0 it never runs and the method returns
            // false.
            repeat = 1;
            for (; repeat == start; repeat++)
            {
                // Erwarte 100-Continue 
                System.Net.ServicePointManager.Expect100Continue = true;
                // SecurityProtocol Type
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                // Auswertung Verbindung
                flags = 0;
                // Verbindung mit flags anbieten
                connState = false;
                // flags is filled by reference with the connection-state bits; 0 is passed as the
                // reserved argument.
                connState = NativeMethods.InternetGetConnectedState(ref flags, 0);

                // wenn Verbindung fehlgeschlagen
                if (!connState)
                {
                    host_name = string.Empty;
                    host_name += "Es konnte keine Verbindung zum Internet hergestellt werden.";
                }

                // wenn Verbindung fehlgeschlagen
                if (!connState)
                {
                    // A failed connected-state query returns false at once, before any ping is
                    // sent and without showing a message.
                    return isCharged;
                }

                host_name = string.Empty;
                host_name += System.Convert.ToString(connState);
                host_name += System.Environment.NewLine;
                host_name += System.Convert.ToString(flags);

                // New Ping und unter pingSender ablegen - Out Ping
                pingSender = null;
                pingSender = new System.Net.NetworkInformation.Ping();
                // options erstellen und Klasse PingOptions übergeben
                options = null;
                options = new System.Net.NetworkInformation.PingOptions();
                ping_host = string.Empty;
                // The target is a host name, so Send must resolve it first; a resolution failure
                // raises a PingException rather than returning a status.
                ping_host = "www.pinghost.example";
                // byte[] buffer erstellen und Initialisiert im Out-Ping
                buffer = null;
                // The payload is a 32-byte zeroed buffer with a 1000 ms timeout; a timeout
                // produces a reply with status TimedOut rather than an exception, so pingSuccess
                // stays false.
                buffer = new byte[32];
                timeout = 1000;

                pingSuccess = false;


                // fehler is incremented before Send, so the count handed to the error handler
                // includes the attempt that failed.
                try
                {
                    // Tries / Fehlerhochzählung
                    fehler++;

                    // Buffer im Out-Ping senden, Zeit / wartezeit
                    reply = null;
                    reply = pingSender.Send(ping_host, timeout, buffer, options);

                    // Rückgabefälle
                    // 1 success / 2 Destination_Net_Unreachable / 3 Destination_host_unreachable / 4 Destination_prohibited
                    // etc 5 und 6 / 11002 Time-to-live-exceeded-in-transit / respons_sucess_roud_trip...
                    success = System.Net.NetworkInformation.IPStatus.Success;
                    success = reply.Status;

                    // Testabfrage auf Succses
                    isSuccess = false;
                    isSuccess = (success == System.Net.NetworkInformation.IPStatus.Success);

                    // Rückgabewert Test
                    pingSuccess = (reply.Status == System.Net.NetworkInformation.IPStatus.Success);
                }
                catch (Exception ex)
                {
                    // The handler's return value becomes the shared stop flag, and reply stays
                    // null on this path, which triggers the message and stop evaluation below.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex,
                                                                      false,
                                                                      true,
                                                                      false,
                                                                      fehler + "");
                }

                // Disposing after the try block releases the Ping whether or not Send threw.
                pingSender.Dispose();

                // ---------------------------------------------------------------
                // Auswertung Ping-Rückgabewert
                // ---------------------------------------------------------------

                // wenn Rückgabewert nicht geladen
                if (reply == null)
                {
                    host_name = string.Empty;
                    host_name += "Es konnte keine Verbindung zum Internet hergestellt werden.";
                    // Reached only when Send threw, because a completed Send always yields a reply
                    // object.
                    cls_msgbox.p_f_frm_msgbox_information_ok(host_name,
                                                             true,
                                                             null,
                                                             true);
                }

                fehlerHz++;

                // wenn Rückgabewert nicht geladen
                if (reply == null)
                {
                    // The result of cls_stop.p_f_err overwrites the stop flag and decides whether
                    // the loop is left before reply is used.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                   true,
                                                                   false,
                                                                   fehlerHz + "");
                }

                // wenn Abbruch angefragt, Schleife verlassen
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    // Breaking out leaves isCharged at its default of false, so a requested stop
                    // always reports no connection.
                    break;
                }

                // wenn kein Abbruch angefragt, Rückgabewert Ip holen
                ip_adr = null;
                // This is reached only when the stop flag is clear; the address is read from the
                // reply before the result is copied out.
                ip_adr = reply.Address;

                // Rückgabewert von zustand_/Charged
                isCharged = pingSuccess;
            }

            // initialisieren von repeat
            repeat = 0;
            // ---------------------------------------------------------------

            // lokale Variablen leeren
            pingSender = null;
            options = null;
            reply = null;
            ip_adr = null;
            buffer = null;

            // Rückgabewert
            return isCharged;
        }
    }
}

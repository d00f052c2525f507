/*
 * Checks online for a newer program version and reports the result in message boxes. One run first
 * confirms an internet connection through wininet, then pings the update host, downloads the
 * version text once through WebClient and once more through WebRequest, and compares the second
 * download part by part with the running version. After every failed step the shared p_stop flag
 * is set through cls_try or cls_stop; the byte gate x then skips the rest of the check, and the
 * used objects are released at the end.
 */
namespace pelronor
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.NetworkInformation;



    /// <summary>
    /// Suchroutinen für Update
    /// </summary>
    internal class cls_update
    {

        /// <summary>
        /// Runs one update check; it reads and writes cls_statics.p_eigenschaften, which must
        /// already be set.
        /// </summary>
        internal static void p_v_update_check()
        {
            // Runs before any setting is read.
            cls_startwerte.p_v_default();

            Ping l_ping_pinger = null;
            PingOptions l_ping_options = null;
            PingReply l_ping_reply = null;
            IPStatus l_ipstatus = IPStatus.Success;
            IPAddress l_ip_address = null;
            WebClient l_webclient = null;
            WebRequest l_webrequest = null;
            HttpWebResponse l_httpwebresponse = null;
            Stream l_stream = null;
            StreamReader l_streamreader = null;

            byte[] l_buffer = null;
            string[] l_str_version_neu = null;
            string[] l_str_version_aktuell = null;

            string l_str_msg = string.Empty;
            string l_str_version_webclient = string.Empty;
            string l_str_version = null;

            int l_int_anz_try = 0;
            int l_int_anz_stop = 0;

            byte x = 1;
            byte y = 1;

            // With x and y both 1 the loop body runs once, leaving y at 2, and y is reset to 0
            // just after.
            while (y == x)
            {
                y += 1;
            }
            y = 0;

            // x gates the two blocks below: each is a while loop that runs only while its own
            // counter, 1, equals x, so setting x to 0 skips it.
            if (cls_statics.p_eigenschaften.p_stop) x = 0;



            byte x2 = 1;

            // Runs at most once, since it always ends with break; each break before that end
            // leaves early when p_stop has become true.
            while (x2 == x)
            {
                System.Net.ServicePointManager.Expect100Continue = true;
                // Process-wide setting made before the HTTPS requests below, so they negotiate TLS
                // 1.2.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                NativeMethods.InternetConnectionState l_state = 0;
                bool l_isConnected = false;
                // The result says whether any connection exists; the flags written to l_state are
                // only formatted into a message that is not shown.
                l_isConnected = NativeMethods.InternetGetConnectedState(ref l_state, 0);

                if (l_isConnected == false)
                {
                    l_str_msg = string.Empty;
                    l_str_msg += @"Es konnte keine Verbindung zum Internet hergestellt werden.";

                    cls_msgbox.p_f_frm_msgbox_information_ok(l_str_msg, true, null, true);
                }
                else
                {
                    l_str_msg = string.Empty;
                    l_str_msg += Convert.ToString(l_isConnected);
                    l_str_msg += Environment.NewLine;
                    l_str_msg += Convert.ToString(l_state); ;
                }

                // Without a connection the method returns at once, skipping the comparison and the
                // release block.
                if (l_isConnected == false) return;



                l_ping_pinger = new Ping();

                l_ping_options = new PingOptions();

                string l_str_url_or_ip_adresse = string.Empty;
                l_str_url_or_ip_adresse = "www.sollelin-its.de";

                // A 32-byte payload and a 1000 ms timeout; Send returns a reply with a non-success
                // status on timeout instead of throwing.
                l_buffer = new byte[32];

                int l_int_timeout = 1000;


                bool l_bool_erfolgreich = false;

                l_ping_reply = null;
                l_ipstatus = IPStatus.Success;

                bool l_bool_einmal_erfolgreich = false;

                try
                {
                    l_int_anz_try += 1;
                    l_ping_reply = l_ping_pinger.Send(l_str_url_or_ip_adresse, l_int_timeout, l_buffer, l_ping_options);
                    l_ipstatus = l_ping_reply.Status;
                    l_bool_einmal_erfolgreich = l_ipstatus == IPStatus.Success;

                    l_bool_erfolgreich = l_ping_reply.Status == IPStatus.Success;
                }
                catch (Exception e)
                {
                    // Whatever cls_try returns becomes the stop flag; the attempt counter is
                    // passed as text.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, string.Format("{0}", l_int_anz_try));
                }





                if (l_ping_reply == null)
                {
                    l_str_msg = string.Empty;
                    l_str_msg += @"Es konnte keine Verbindung zum Internet hergestellt werden.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_str_msg, true, null, true);
                }


                l_int_anz_stop += 1;

                // A null reply means Send threw, so cls_stop decides whether the check stops.
                if (l_ping_reply == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_anz_stop));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) break;

                l_ip_address = null;
                l_ip_address = l_ping_reply.Address;

                l_webclient = null;


                l_webclient = new WebClient();

                l_bool_erfolgreich = false;

                try
                {
                    l_int_anz_try += 1;
                    l_bool_erfolgreich = false;
                    l_str_version_webclient = string.Empty;
                    // The text downloaded here is kept apart; only the second download below feeds
                    // the comparison.
                    l_str_version_webclient = l_webclient.DownloadString("https://www.sollelin-its.de/downloads/ER-Viewer_Version.txt");
                    l_bool_erfolgreich = true;
                }
                catch (Exception e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, string.Format("{0}", l_int_anz_try));
                }

                if (l_bool_erfolgreich == false)
                {
                    l_str_msg = string.Empty;
                    l_str_msg += @"Es konnte keine Verbindung zum Internet hergestellt werden.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_str_msg, true, null, true);
                }


                l_int_anz_stop += 1;

                if (l_bool_erfolgreich == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_anz_stop));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) break;


                try
                {
                    l_int_anz_try += 1;
                    l_bool_erfolgreich = false;
                    l_webrequest = WebRequest.Create("https://www.sollelin-its.de/downloads/ER-Viewer_Version.txt");
                    l_webrequest.Credentials = CredentialCache.DefaultCredentials;
                    // The version file is read again through WebRequest, using the default
                    // credentials of the current user.
                    l_httpwebresponse = l_webrequest.GetResponse() as HttpWebResponse;
                    l_stream = l_httpwebresponse.GetResponseStream();

                    l_str_version = string.Empty;

                    // Disposing the reader also closes the response stream it wraps.
                    using (l_streamreader = new StreamReader(l_stream))
                    {
                        l_str_version = l_streamreader.ReadToEnd();


                    }


                    l_bool_erfolgreich = true;
                }
                catch (Exception e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e, false, true, false, string.Format("{0}", l_int_anz_try));
                }

                if (l_bool_erfolgreich == false)
                {
                    l_str_msg = string.Empty;
                    l_str_msg += @"Es konnte keine Verbindung zum Internet hergestellt werden.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_str_msg, true, null, true);
                }


                l_int_anz_stop += 1;

                if (l_bool_erfolgreich == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_int_anz_stop));
                }

                if (cls_statics.p_eigenschaften.p_stop == true) break;

                break;
            }
            x2 = 0;

            // A stop from any step above closes the gate, so the comparison never runs on a
            // missing version text.
            if (cls_statics.p_eigenschaften.p_stop) x = 0;


            byte x3 = 1;

            while (x3 == x)
            {

                // Both versions are split on dots and compared numerically over the first four
                // parts; int.TryParse accepts surrounding whitespace, so a trailing line break in
                // the file does no harm.
                l_str_version_neu = l_str_version.Split('.');
                l_str_version_aktuell = cls_statics.p_eigenschaften.p_programm_version_nummer.Split('.');

                int l_int_teile = 4;

                int l_int = 0;
                int l_int_aktuell = 0;
                bool l_bool_gefunden_neuere_version = false;
                bool l_bool_parse = false;

                int i = 0;

                for (i = 0; i < l_int_teile; i++)
                {
                    // Only reached while every earlier part was equal; running out of parts before
                    // four counts as a failed comparison.
                    if (i >= l_str_version_neu.Length || i >= l_str_version_aktuell.Length)
                    {
                        l_bool_parse = false;
                        break;
                    }

                    l_int = 0;
                    l_bool_parse = false;
                    l_bool_parse = int.TryParse(l_str_version_neu[i], out l_int);

                    if (l_bool_parse == false) break;

                    l_int_aktuell = 0;
                    l_bool_parse = false;
                    l_bool_parse = int.TryParse(l_str_version_aktuell[i], out l_int_aktuell);

                    if (l_bool_parse == false) break;

                    if (l_int > l_int_aktuell)
                    {
                        l_bool_gefunden_neuere_version = true;
                        break;
                    }

                    // An older remote version ends the loop with l_bool_parse true, so it is
                    // reported as up to date.
                    if (l_int < l_int_aktuell) break;
                }
                i = 0;

                // A parse failure shows an error and skips both result messages.
                if (l_bool_parse == false)
                {
                    l_str_msg = string.Empty;
                    l_str_msg += "Beim Versionsvergleich ist ein Fehler aufgetreten.";

                    cls_msgbox.p_f_frm_msgbox_error_ok(l_str_msg, true, null, true);
                }

                if (l_bool_parse == false) break;

                if (l_bool_gefunden_neuere_version == false)
                {
                    l_str_msg = string.Empty;
                    l_str_msg += @"Das Programm ist auf dem neusten Stand.";
                    l_str_msg += Environment.NewLine;
                    l_str_msg += @"Diese Version: " + cls_statics.p_eigenschaften.p_programm_version_nummer;
                    cls_msgbox.p_f_frm_msgbox_information_ok(l_str_msg, true, null, true);
                }

                if (l_bool_gefunden_neuere_version == true)
                {
                    l_str_msg = string.Empty;
                    l_str_msg += @"Es steht eine neue Version zur Verfügung: ";
                    l_str_msg += Environment.NewLine;
                    l_str_msg += Environment.NewLine;
                    l_str_msg += @"Diese Version: " + cls_statics.p_eigenschaften.p_programm_version_nummer;
                    l_str_msg += Environment.NewLine;
                    l_str_msg += @"Neue Version: " + l_str_version;
                    l_str_msg += Environment.NewLine;
                    l_str_msg += Environment.NewLine;
                    l_str_msg += @"https://www.sollelin-its.de";
                    l_str_msg += Environment.NewLine;
                    // The new-version message shows both version texts and the download site.
                    cls_msgbox.p_f_frm_msgbox_rtb_ok_v2(l_str_msg, false, true, null);
                }



                break;
            }
            x3 = 0;



            // The reader was already disposed by its using block; the helper's return value
            // replaces the reference.
            l_streamreader = cls_dispose.p_f_dispose_streamreader(l_streamreader);
            #region Dispose

            // Ping and WebClient are disposed; the other references are only cleared.
            if (l_ping_pinger != null) l_ping_pinger.Dispose();
            l_ping_pinger = null;
            l_ping_options = null;
            l_ping_reply = null;
            l_ip_address = null;
            if (l_webclient != null) l_webclient.Dispose();
            l_webclient = null;
            l_webrequest = null;
            l_httpwebresponse = null;
            l_stream = null;
            l_streamreader = null;

            l_buffer = null;
            l_str_version_neu = null;
            l_str_version_aktuell = null;

            #endregion






        }       // p_v_update_check() - ENDE


    }       // CLASS - ENDE






}       // namespace - ENDE

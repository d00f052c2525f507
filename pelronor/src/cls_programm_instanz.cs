/*
 * Running instances of the program: how many processes of this program run on the machine (the
 * start compares it with the licensed number) and which top-level windows carry a given text in
 * their title (frm_bedienung counts its own windows with it). Windows are listed with user32
 * EnumWindows; where user32 is not there (Mono on Linux/X11) the open forms of this process stand
 * in for the top-level windows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace pelronor
{
    internal class cls_programm_instanz
    {
        /// <summary>
        /// Number of processes that run this program (this one included); 0 when they can't be
        /// counted.
        /// </summary>
        internal static int p_f_laufende_programm_instanz_pruefen()
        {
            cls_startwerte.p_v_default();

            Process l_process = null;
            Process[] l_processe = null;
            int l_anzahl = 0;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                try
                {
                    l_try++;
                    l_process = Process.GetCurrentProcess();
                    l_processe = Process.GetProcessesByName(l_process.ProcessName);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                    break;
                }

                l_anzahl = 0;
                foreach (Process l_item in l_processe)
                {
                    // only the same program: a process of another user or session with the same
                    // name counts too, a process that has ended meanwhile does not
                    try
                    {
                        if (l_item.HasExited)
                        {
                            continue;
                        }
                    }
                    catch
                    {
                        // no right to look at the process: it runs, so it counts
                    }
                    l_anzahl++;
                }

                // this process runs in any case
                if (l_anzahl == 0)
                {
                    l_anzahl = 1;
                }
            }

            if (l_processe != null)
            {
                foreach (Process l_item in l_processe)
                {
                    l_item.Dispose();
                }
            }

            return l_anzahl;
        }

        /// <summary>
        /// Handles of all top-level windows whose title contains l_text.
        /// </summary>
        internal static IEnumerable<IntPtr> FindWindowsWithText(string l_text)
        {
            List<IntPtr> l_liste = new List<IntPtr>();

            if (pr_f_user32_vorhanden())
            {
                NativeMethods.EnumWindows(delegate (IntPtr l_hwnd, IntPtr l_param)
                {
                    if (pr_f_fenster_text(l_hwnd).Contains(l_text))
                    {
                        l_liste.Add(l_hwnd);
                    }
                    return true;
                }, IntPtr.Zero);
            }
            else
            {
                foreach (Form l_form in Application.OpenForms)
                {
                    if (l_form.IsDisposed || l_form.IsHandleCreated == false)
                    {
                        continue;
                    }
                    if (l_form.Text != null && l_form.Text.Contains(l_text))
                    {
                        l_liste.Add(l_form.Handle);
                    }
                }
            }

            return l_liste;
        }

        private static bool pr_f_user32_vorhanden()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT
                || Environment.OSVersion.Platform == PlatformID.Win32Windows;
        }

        private static string pr_f_fenster_text(IntPtr l_hwnd)
        {
            StringBuilder l_sb = null;
            int l_laenge = 0;

            l_laenge = NativeMethods.GetWindowTextLength(l_hwnd);
            if (l_laenge <= 0)
            {
                return string.Empty;
            }
            l_sb = new StringBuilder(l_laenge + 1);
            NativeMethods.GetWindowText(l_hwnd, l_sb, l_sb.Capacity);
            return l_sb.ToString();
        }
    }
}

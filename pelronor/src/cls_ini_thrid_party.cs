/*
 * Reads an INI file ([Sektion], Schluessel=Wert) once when it is created and hands out its values
 * as text, bool, int or double. A missing section, key or a value that can't be read gives the
 * default the caller passes; numbers outside min/max are held at the bound. The file is only read,
 * never written (cls_ini writes the INI files itself).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace pelronor
{
    internal class cls_ini_thrid_party
    {
        /// <summary>
        /// Sektion -> (Schluessel -> Wert), both case-insensitive as INI files are on Windows.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> pr_dic_sektionen { get; set; } = null;

        /// <summary>
        /// Characters that start a comment line; ";" and "#" when none are given.
        /// </summary>
        private string pr_kommentar_zeichen { get; set; } = null;

        private string pr_datei { get; set; } = null;

        internal cls_ini_thrid_party(string l_datei) : this(l_datei, null)
        {
        }

        /// <summary>
        /// l_kommentar_zeichen: characters that begin a comment line (empty or null = ";#").
        /// </summary>
        internal cls_ini_thrid_party(string l_datei, string l_kommentar_zeichen)
        {
            pr_datei = l_datei;
            pr_kommentar_zeichen = string.IsNullOrEmpty(l_kommentar_zeichen) ? ";#" : l_kommentar_zeichen;
            pr_dic_sektionen = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            pr_v_einlesen();
        }

        private void pr_v_einlesen()
        {
            string[] l_zeilen = null;
            string l_zeile = null;
            string l_schluessel = null;
            string l_wert = null;
            Dictionary<string, string> l_sektion = null;
            int l_pos = 0;
            int l_try = 0;

            for (byte l_schleife = 1; l_schleife == 1; l_schleife++)
            {
                if (string.IsNullOrEmpty(pr_datei))
                {
                    break;
                }
                if (File.Exists(pr_datei) == false)
                {
                    break;
                }

                try
                {
                    l_try++;
                    l_zeilen = File.ReadAllLines(pr_datei, Encoding.Default);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_try));
                    break;
                }

                // keys before the first section belong to the section ""
                l_sektion = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                pr_dic_sektionen[string.Empty] = l_sektion;

                foreach (string l_roh in l_zeilen)
                {
                    l_zeile = l_roh.Trim();
                    if (l_zeile.Length == 0)
                    {
                        continue;
                    }
                    if (pr_kommentar_zeichen.IndexOf(l_zeile[0]) >= 0)
                    {
                        continue;
                    }
                    if (l_zeile.StartsWith("[") && l_zeile.EndsWith("]"))
                    {
                        l_schluessel = l_zeile.Substring(1, l_zeile.Length - 2).Trim();
                        if (pr_dic_sektionen.TryGetValue(l_schluessel, out l_sektion) == false)
                        {
                            l_sektion = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                            pr_dic_sektionen[l_schluessel] = l_sektion;
                        }
                        continue;
                    }
                    l_pos = l_zeile.IndexOf('=');
                    if (l_pos <= 0)
                    {
                        continue;
                    }
                    l_schluessel = l_zeile.Substring(0, l_pos).Trim();
                    // the first entry of a key counts, as with GetPrivateProfileString
                    if (l_sektion.ContainsKey(l_schluessel))
                    {
                        continue;
                    }
                    l_wert = l_zeile.Substring(l_pos + 1).Trim();
                    // a value in double quotes (cls_ini writes texts so) is taken without them,
                    // as GetPrivateProfileString does
                    if (l_wert.Length >= 2 && l_wert.StartsWith("\"") && l_wert.EndsWith("\""))
                    {
                        l_wert = l_wert.Substring(1, l_wert.Length - 2);
                    }
                    l_sektion[l_schluessel] = l_wert;
                }
            }
        }

        /// <summary>
        /// The text of the key, or null when the section or key is missing.
        /// </summary>
        private string pr_f_wert(string l_sektion, string l_schluessel)
        {
            Dictionary<string, string> l_dic = null;
            string l_wert = null;

            if (l_sektion == null || l_schluessel == null)
            {
                return null;
            }
            if (pr_dic_sektionen.TryGetValue(l_sektion, out l_dic) == false)
            {
                return null;
            }
            if (l_dic.TryGetValue(l_schluessel, out l_wert) == false)
            {
                return null;
            }
            return l_wert;
        }

        internal string GetValue(string l_sektion, string l_schluessel, string l_default)
        {
            string l_wert = pr_f_wert(l_sektion, l_schluessel);
            if (l_wert == null)
            {
                return l_default;
            }
            return l_wert;
        }

        /// <summary>
        /// true/false, 1/0, ja/nein, yes/no, on/off; anything else gives the default.
        /// </summary>
        internal bool GetBoolean(string l_sektion, string l_schluessel, bool l_default)
        {
            string l_wert = pr_f_wert(l_sektion, l_schluessel);
            bool l_bool = false;

            if (string.IsNullOrEmpty(l_wert))
            {
                return l_default;
            }
            if (bool.TryParse(l_wert, out l_bool))
            {
                return l_bool;
            }
            switch (l_wert.ToLowerInvariant())
            {
                case "1":
                case "ja":
                case "yes":
                case "on":
                    return true;
                case "0":
                case "nein":
                case "no":
                case "off":
                    return false;
            }
            return l_default;
        }

        internal int GetInteger(string l_sektion, string l_schluessel, int l_default, int l_min, int l_max)
        {
            string l_wert = pr_f_wert(l_sektion, l_schluessel);
            int l_int = 0;

            if (string.IsNullOrEmpty(l_wert))
            {
                return l_default;
            }
            if (int.TryParse(l_wert, NumberStyles.Integer, CultureInfo.InvariantCulture, out l_int) == false)
            {
                return l_default;
            }
            if (l_int < l_min)
            {
                l_int = l_min;
            }
            if (l_int > l_max)
            {
                l_int = l_max;
            }
            return l_int;
        }

        /// <summary>
        /// The value is read in the current culture (as cls_ini writes it) and, failing that, with
        /// a decimal point.
        /// </summary>
        internal double GetDouble(string l_sektion, string l_schluessel, double l_default, double l_min, double l_max)
        {
            string l_wert = pr_f_wert(l_sektion, l_schluessel);
            double l_double = 0;

            if (string.IsNullOrEmpty(l_wert))
            {
                return l_default;
            }
            if (double.TryParse(l_wert, NumberStyles.Float, CultureInfo.CurrentCulture, out l_double) == false)
            {
                if (double.TryParse(l_wert, NumberStyles.Float, CultureInfo.InvariantCulture, out l_double) == false)
                {
                    return l_default;
                }
            }
            if (l_double < l_min)
            {
                l_double = l_min;
            }
            if (l_double > l_max)
            {
                l_double = l_max;
            }
            return l_double;
        }
    }
}

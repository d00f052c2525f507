/*
 * Reads the sheet format, orientation, height, width and the four page margins from the Parameter
 * section of an INI file into the shared cls_statics.p_eigenschaften settings. It returns true
 * only when the file exists, could be opened and every value was read. Failures are reported
 * through cls_stop or cls_try, and the result is stored in the global p_stop flag. A p_stop that
 * is already set before the call ends the run early, and nothing is read.
 */
using System;

namespace pelronor
{
    #pragma warning disable CS8602

    internal class cls_blatt_einstellungen
    {
        ///<param name="l_dateiname">=string, INI Datei mit Blattformat, Blattausrichtung, Blattgröße und Seitenrändern</param>
        internal static bool p_f_blatt_einstellungen_ini_auswerten(string l_dateiname)
        {
            cls_startwerte.p_v_default();
            cls_ini_thrid_party v_ini = null;
            bool v_ini_gelesen = false;
            bool v_blatt_formatiert = false;
            bool v_datei_ist_valide = false;
            int v_try_pos = 0;
            int v_prg_pos = 0;
            byte v_status = 0;
            byte v_pruefung = 0;
            byte v_ablauf = 0;
            v_ini_gelesen = false;
            v_status = 1;
            // The loop body runs at most once. v_pruefung starts at 1, equal to v_status, and
            // becomes 2 after one pass, so break works as an early exit from the block. The same
            // pattern guards the second block with v_ablauf.
            for (v_pruefung = 1; v_pruefung == v_status; v_pruefung++)
            {
                v_prg_pos++;
                if (string.IsNullOrEmpty(l_dateiname))
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
            }
            v_pruefung = 0;
            // A stop raised by the name check, or one already set before the call, sets v_status
            // to 0. The reading block is then skipped and false is returned.
            if (cls_statics.p_eigenschaften.p_stop)
                v_status = 0;
            for (v_ablauf = 1; v_ablauf == v_status; v_ablauf++)
            {
                v_datei_ist_valide = false;
                v_datei_ist_valide = cls_dateisystem.p_f_datei_ordner_existiert(l_dateiname, pc_enum.dateisystem_modus.datei, false);
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                // A file that does not exist ends the block without raising a stop, so the caller
                // only sees false.
                if (!v_datei_ist_valide)
                    break;
                v_ini = null;
                v_ini = new cls_ini_thrid_party(l_dateiname);
                v_prg_pos++;
                #pragma warning disable CS8600
                if (v_ini == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                #pragma warning restore CS8600
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                try
                {
                    v_try_pos++;
                    v_blatt_formatiert = false;
                    // Each call gets the setting's current value and writes its result back to
                    // that same setting. The double reads are given double.MinValue and
                    // double.MaxValue as limits.
                    cls_statics.p_eigenschaften.p_ini_blatt_format = v_ini.GetValue("Parameter", "BlattFormat", cls_statics.p_eigenschaften.p_ini_blatt_format);
                    cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung = v_ini.GetValue("Parameter", "BlattAusrichtung", cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung);
                    cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm = v_ini.GetDouble("Parameter", "BlattHoehe", cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm, double.MinValue, double.MaxValue);
                    cls_statics.p_eigenschaften.p_ini_blatt_breite_mm = v_ini.GetDouble("Parameter", "BlattBreite", cls_statics.p_eigenschaften.p_ini_blatt_breite_mm, double.MinValue, double.MaxValue);
                    cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm = v_ini.GetDouble("Parameter", "SeitenrandOben", cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm, double.MinValue, double.MaxValue);
                    cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm = v_ini.GetDouble("Parameter", "SeitenrandUnten", cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm, double.MinValue, double.MaxValue);
                    cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm = v_ini.GetDouble("Parameter", "SeitenrandLinks", cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm, double.MinValue, double.MaxValue);
                    cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm = v_ini.GetDouble("Parameter", "SeitenrandRechts", cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm, double.MinValue, double.MaxValue);
                    v_blatt_formatiert = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_try_pos));
                }
                v_prg_pos++;
                // v_blatt_formatiert becomes true only after all eight reads. An exception leaves
                // it false, and this check then raises a stop tagged with the position counter.
                if (!v_blatt_formatiert)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_prg_pos));
                if (cls_statics.p_eigenschaften.p_stop)
                    break;
                v_ini_gelesen = true;
            }
            v_ablauf = 0;
            #pragma warning disable CS8625
            v_ini = null;
            #pragma warning restore CS8625
            // This is true only when the name was given, the file existed and all values were
            // read. Otherwise it is false.
            return v_ini_gelesen;
        }

    }
    #pragma warning restore CS8602
}

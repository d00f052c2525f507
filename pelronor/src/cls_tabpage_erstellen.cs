using System;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using s2industries.ZUGFeRD;

namespace pelronor
{
    internal class cls_tabpage_erstellen
    {
        /// <summary>
        /// Diese Methode ruft die Methode zum Erstellen der Tabseite auf. Danach wird die erstellte Tabseite,
        /// je nach Ausführungsmodus der Rechnung, hinten an die vorhandenen Tabseiten angehängt.
        /// </summary>
        /// <param name="l_frm_rechnung_erstellen_03"></param>
        /// <param name="l_treenode"></param>
        internal static TabPage p_f_tabpage_erstellen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03, TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();

            TabPage ltabpage_erstellt = null;
            TabPage ltabpage_erstellt_03 = null;

            bool l_ok = false;
            int lv_fehler_stelle = 0;
            int sm_b_p_uebersicht = 0;
            byte l_exit = 0;
            byte l_zaehler = 0;
            byte l_zaehler_02 = 0;

            ltabpage_erstellt_03 = null;
            l_exit = 1;

            for (l_zaehler = 1; (l_zaehler == l_exit); l_zaehler++)
            {
                sm_b_p_uebersicht++;
                #region Teil 1, Sicherheitsabfrage
                #region Beschreibung
                //Hier wird untersucht, ob vom geklickten TreeNode ein TabPage zugehörig hat. Wenn das nicht zutrifft
                //gibt es keinen Reiter der erstellt werden soll und die Methode wird mit "exit" beendet.
                #endregion Beschreibung
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}",
                                (sm_b_p_uebersicht)));
                }

                if (cls_statics.p_eigenschaften.p_stop) { break; }
                #endregion Teil 1, Sicherheitsabfrage
            }

            l_zaehler = 0;

            if (cls_statics.p_eigenschaften.p_stop) { l_exit = 0; }

            for (l_zaehler_02 = 1; (l_zaehler_02 == l_exit); l_zaehler_02++)
            {
                #region Teil 01, TabPage erstellen

                #region Beschreibung
                //Wenn ein TreeNode aufgerufen wird, muss dazu immer ein TabPage von der Klasse
                //cls_abpage_erstellen erstellt werden. Diese Klasse erstellt wiederum immer
                //ein neues TabPage-Objekt und stellt es von der Methode "p_f_tabpage_und_elemente_erstellen"
                //immer wieder zur Verfügung.
                #endregion Beschreibung
                ltabpage_erstellt = null;
                ltabpage_erstellt = l_frm_rechnung_erstellen_03.p_tabpages_erstellen.p_f_tabpage_und_elemente_erstellen(l_treenode);

                sm_b_p_uebersicht++;
                if (ltabpage_erstellt == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}",
                                (sm_b_p_uebersicht)));
                }

                if (cls_statics.p_eigenschaften.p_stop) { break; }

                #region Beschreibung
                //Es werden temporär einige Controls ausgebelendet (SuspendLayout) und wieder aufgewacht (ResumeLayout).
                #endregion Beschreibung
                ltabpage_erstellt.SuspendLayout();
                ltabpage_erstellt.Controls[0].SuspendLayout();
                ltabpage_erstellt.Controls[0].Controls[0].SuspendLayout();
                #endregion Teil 01, Tabellenabschnitt erstellen
                #region Teil 02, Tabellenabschnitt hinzufügen

                try //2. Try ab hier, Fehlerstellensuche
                {
                    lv_fehler_stelle++;

                    l_ok = false;

                    #region Beschreibung
                    //Dieser Abschnitt legt fest, wie neue Tabseiten am Ende hinzugefügt werden.
                    #endregion
                    if (l_frm_rechnung_erstellen_03.p_rechnung_02.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu)
                    {// Hier werden die geklickten Tabpages nun dargestellt...
                        cls_statics.p_eigenschaften.p_binding_aktualisierung_unterbrechen = true;

                        ltabpage_erstellt.Hide();
                        ltabpage_erstellt.Controls[0].Hide();

                        l_frm_rechnung_erstellen_03.p_tabs.Controls.Add(ltabpage_erstellt);
                        // sichtbar macht die Seite das TabControl, sobald sie gewählt ist (Mono blendet nur die abgewählte Seite aus)

                        cls_statics.p_eigenschaften.p_binding_aktualisierung_unterbrechen = false;
                    }
                    else if (l_frm_rechnung_erstellen_03.p_rechnung_02.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu_von)
                    {
                        l_frm_rechnung_erstellen_03.p_tabs.Controls.Add(ltabpage_erstellt);
                    }

                    l_ok = true;
                }
                catch (Exception ex)
                {// Hier ist der Fehler 2
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}",
                                    (lv_fehler_stelle)));
                }
                
                sm_b_p_uebersicht++;

                if (!l_ok)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}",
                                    (sm_b_p_uebersicht)));
                }

                if (cls_statics.p_eigenschaften.p_stop) { break; }

                ltabpage_erstellt_03 = ltabpage_erstellt;

                #endregion Teil 02, Tabellenabschnitt hinzufügen
            }

            l_zaehler_02 = 0;

            if (ltabpage_erstellt != null)
            {
                #region Beschreibung
                //Hier werden auf der Tabseite alle Steuerelemente wieder zeichnen gestellt (ResumeLayout),
                //sowohl die gerade hoch geladenen als auch die bereits vorhandenen
                #endregion Beschreibung
                ltabpage_erstellt.Controls[0].Controls[0].ResumeLayout(true);
                ltabpage_erstellt.Controls[0].ResumeLayout(true);
                ltabpage_erstellt.ResumeLayout(true);

                #region Beschreibung
                //Die Tabseite wird wieder anzeigt.
                #endregion Beschreibung
                ltabpage_erstellt.Controls[0].Show();
            }

            System.Windows.Forms.Application.DoEvents();

            ltabpage_erstellt = null;

            return ltabpage_erstellt_03;
        }
    }
}

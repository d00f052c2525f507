using System;
using System.Data;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// klasse datenbank suche zur befüllung
    /// </summary>
    internal class cls_db_suche_zur_befuellung
    {
        #region private Methoden

        #endregion private Methoden

        #region Internal Methoden

        /// <summary>
        /// diese Methode startet eine Datenbank Suche mit dem Erstellformular als Referenz
        /// </summary>
        /// <param name="l_frm_rechnung_erstellen_03"></param>
        /// <returns></returns>
        internal static bool p_f_db_suche(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
        {
            cls_startwerte.p_v_default();
            #region Variablen

            pc_enum.tabellen_typ gv_verwendung = pc_enum.tabellen_typ.none;
            cls_thread_frm_datenbank_suche gv_thread_frm_datanbank_suche = null;
            DataTable gv_DataTable = null;
            TabPage gv_TabPage = null;
            string gv_str = null;
            string gv_abfrage = null;

            string tbl_car_Text = null;
            string tbl_car_Text_01 = null;
            string gv_asking_data_DBNAME = null;
            string gv_adres_data_DBNAME = null;
            string clm_car_Text_02 = null;
            string clm_car_Text_03 = null;
            string clm_car_Text_01 = null;
            string gv_clm_str_0101 = null;
            string gv_clm_str_0102 = null;
            int gv_z = 0;

            bool gv_erfolg = false;
            bool gv_return = false;
            int gv_catch = 0;
            byte gv_catch_while = 0;
            byte gv_catch_start = 0;
            byte gv_catch_durchlauf = 0;

            #endregion Variablen

            #region Vorbesetzung

            gv_erfolg = false;

            #region gv_catch_while

            gv_catch_while = 1;
            for (gv_catch_start = 1; gv_catch_start == gv_catch_while; gv_catch_start++)
            {
                #region initialisiere den Fehlercounter

                gv_catch++;

                #endregion initialisiere den Fehlercounter

                #region , bei null, als Fehlerwert ist Parameter
                if (l_frm_rechnung_erstellen_03 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, gv_catch + "");
                }
                #endregion , bei null, als Fehlerwert ist Parameter

                // verlasse die gv_catch_while-Schleife
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            gv_catch_start = 0;

            #endregion gv_catch_while

            #region Vorbereitung überspringen, wenn irgendein Fehler gefunden wird

            if (cls_statics.p_eigenschaften.p_stop)
            {
                gv_catch_while = 0;
            }

            #endregion Vorbereitung überspringen, wenn irgendein Fehler gefunden wird

            #endregion Vorbesetzung

            #region Vorbereitung

            for (gv_catch_durchlauf = 1; gv_catch_durchlauf == gv_catch_while; gv_catch_durchlauf++)
            {
                #region Variable Ergebnisanzahl

                gv_z = 0;

                #endregion Variable Ergebnisanzahl

                #region Tab holen

                gv_TabPage = null;
                gv_TabPage = l_frm_rechnung_erstellen_03.p_tabs.SelectedTab;

                #endregion Tab holen

                #region verkaeufer und kaeufer

                if (gv_TabPage.Name == "cls_BG_04_SELLER" || gv_TabPage.Name == "cls_BG_07_BUYER")
                {
                    #region DatenName holen

                    tbl_car_Text = String.Empty;
                    tbl_car_Text_01 = String.Empty;
                    if (gv_TabPage.Name == "cls_BG_04_SELLER")
                    {
                        tbl_car_Text = pc_txt.db_dt_SELLER;
                        tbl_car_Text_01 = pc_txt.db_dt_SELLER_POSTAL_ADDRESS;
                    }
                    else if (gv_TabPage.Name == "cls_BG_07_BUYER")
                    {
                        tbl_car_Text = pc_txt.db_dt_BUYER;
                        tbl_car_Text_01 = pc_txt.db_dt_BUYER_POSTAL_ADDRESS;
                    }

                    #endregion DatenName holen

                    #region colum namen holen

                    clm_car_Text_01 = String.Empty;
                    clm_car_Text_01 += @"SELECT DISTINCT ";
                    clm_car_Text_01 += "\"" + tbl_car_Text + "\".\"" + "identifier" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text + "\".\"" + "name" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text_01 + "\".\"" + "address_line_1" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text_01 + "\".\"" + "address_line_2" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text_01 + "\".\"" + "post_code" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text_01 + "\".\"" + "city" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text + "\".\"" + "trading_name" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text + "\".\"" + "electronic_address" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text + "\".\"" + "legal_registration_identifier" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text + "\".\"" + "vat_identifier" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text + "\".\"" + "tax_registration_identifier" + "\", ";
                    clm_car_Text_01 += "\"" + tbl_car_Text_01 + "\".\"" + "country_code" + "\"";

                    #endregion colum namen holen

                    #region from

                    gv_clm_str_0101 = String.Empty;
                    gv_clm_str_0101 += " FROM ";
                    gv_clm_str_0101 += "\"" + tbl_car_Text + "\"" + ", ";
                    gv_clm_str_0101 += "\"" + tbl_car_Text_01 + "\"";

                    #endregion from

                    #region where

                    gv_clm_str_0102 = String.Empty;
                    gv_clm_str_0102 += " WHERE ";
                    gv_clm_str_0102 += "\"" + tbl_car_Text + "\".\"" + "invoice_id" + "\" = \"" + tbl_car_Text_01 + "\".\"" + "invoice_id" + "\"";

                    #endregion where

                    #region gesamt

                    gv_abfrage = String.Empty;
                    gv_abfrage += clm_car_Text_01 + gv_clm_str_0101 + gv_clm_str_0102 + ";";

                    gv_DataTable = null;
                    gv_DataTable = cls_fb_code.p_f_fb_db_daten_auslesen(gv_abfrage, false);

                    gv_catch++;
                    if (gv_DataTable == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, gv_catch + "");
                    }

                    // verlasse die gv_catch_while-Schleife
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    #region Ergebnisanzahl

                    gv_z = 0;
                    gv_z = gv_DataTable.Rows.Count;

                    #endregion Ergebnisanzahl

                    #region - wenn keine Datenen gefunden werden

                    if (gv_z == 0)
                    {
                        break;
                    }

                    #endregion - wenn keine Datenen gefunden werden

                    #region columm namen aus der Tabelle holen und deren columm überschriften ersätzen

                    foreach (DataColumn col_00_clm in gv_DataTable.Columns)
                    {
                        col_00_clm.Caption = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift[col_00_clm.ColumnName];
                        col_00_clm.ColumnName = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift[col_00_clm.ColumnName];
                    }

                    #endregion columm namen aus der Tabelle holen und deren columm überschriften ersätzen

                    #region enum für thread frm datenbank suche

                    if (gv_TabPage.Name == "cls_BG_04_SELLER")
                    {
                        gv_verwendung = pc_enum.tabellen_typ.verkaeufer;
                    }
                    else if (gv_TabPage.Name == "cls_BG_07_BUYER")
                    {
                        gv_verwendung = pc_enum.tabellen_typ.kaeufer;
                    }

                    #endregion enum für thread frm datenbank suche

                    #endregion gesamt
                }

                #endregion verkaeufer und kaeufer

                #region positionen

                else if (gv_TabPage.Name == "cls_BG_25_INVOICE_LINE")
                {
                    #region DatenName holen

                    gv_asking_data_DBNAME = String.Empty;
                    gv_asking_data_DBNAME = pc_txt.db_dt_INVOICE_LINE;

                    gv_adres_data_DBNAME = String.Empty;
                    gv_adres_data_DBNAME = pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS;

                    clm_car_Text_02 = String.Empty;
                    clm_car_Text_02 = pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION;

                    clm_car_Text_03 = String.Empty;
                    clm_car_Text_03 = pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION;

                    #endregion DatenName holen

                    #region colum namen holen

                    clm_car_Text_01 = String.Empty;
                    clm_car_Text_01 += @"SELECT DISTINCT";
                    clm_car_Text_01 += "\"" + clm_car_Text_03 + "\".\"" + "sellers_identifier" + "\", ";
                    clm_car_Text_01 += "\"" + clm_car_Text_03 + "\".\"" + "name" + "\", ";
                    clm_car_Text_01 += "\"" + clm_car_Text_03 + "\".\"" + "description" + "\", ";
                    clm_car_Text_01 += "\"" + clm_car_Text_03 + "\".\"" + "buyers_identifier" + "\", ";
                    clm_car_Text_01 += "\"" + gv_asking_data_DBNAME + "\".\"" + "line_note" + "\", ";
                    clm_car_Text_01 += "\"" + gv_adres_data_DBNAME + "\".\"" + "net_price" + "\"";

                    #endregion colum namen holen

                    #region from

                    gv_clm_str_0101 = String.Empty;
                    gv_clm_str_0101 += " FROM ";
                    gv_clm_str_0101 += "\"" + gv_asking_data_DBNAME + "\", ";
                    gv_clm_str_0101 += "\"" + clm_car_Text_03 + "\", ";
                    gv_clm_str_0101 += "\"" + gv_adres_data_DBNAME + "\"";

                    #endregion from

                    #region where

                    gv_clm_str_0102 = String.Empty;
                    gv_clm_str_0102 += " WHERE ";

                    gv_clm_str_0102 += "\"" + gv_asking_data_DBNAME + "\".\"" + "invoice_id" + "\" = \"" + clm_car_Text_03 + "\".\"" + "invoice_id" + "\"";
                    gv_clm_str_0102 += " AND ";
                    gv_clm_str_0102 += "\"" + gv_asking_data_DBNAME + "\".\"" + "index" + "\" = \"" + clm_car_Text_03 + "\".\"" + "parent_index" + "\"";
                    gv_clm_str_0102 += " AND ";
                    gv_clm_str_0102 += "\"" + gv_asking_data_DBNAME + "\".\"" + "invoice_id" + "\" = \"" + gv_adres_data_DBNAME + "\".\"" + "invoice_id" + "\"";
                    gv_clm_str_0102 += " AND ";
                    gv_clm_str_0102 += "\"" + gv_asking_data_DBNAME + "\".\"" + "index" + "\" = \"" + gv_adres_data_DBNAME + "\".\"" + "parent_index" + "\"";

                    #endregion where

                    #region gesamt

                    gv_abfrage = String.Empty;
                    gv_abfrage += clm_car_Text_01 + gv_clm_str_0101 + gv_clm_str_0102 + ";";

                    gv_DataTable = null;
                    gv_DataTable = cls_fb_code.p_f_fb_db_daten_auslesen(gv_abfrage, false);

                    gv_catch++;
                    if (gv_DataTable == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, gv_catch + "");
                    }

                    // verlasse die gv_catch_while-Schleife
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    #region Ergebnisanzahl

                    gv_z = 0;
                    gv_z = gv_DataTable.Rows.Count;

                    #endregion Ergebnisanzahl

                    #region - wenn keine Datenen gefunden werden

                    if (gv_z == 0)
                    {
                        break;
                    }

                    #endregion - wenn keine Datenen gefunden werden

                    #region columm namen aus der Tabelle holen und deren columm überschriften ersätzen

                    foreach (DataColumn dataCol in gv_DataTable.Columns)
                    {
                        dataCol.Caption = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift[dataCol.ColumnName];
                        dataCol.ColumnName = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift[dataCol.ColumnName];
                    }

                    #endregion columm namen aus der Tabelle holen und deren columm überschriften ersätzen

                    #region enum für thread frm datenbank suche

                    gv_verwendung = pc_enum.tabellen_typ.positionen;

                    #endregion enum für thread frm datenbank suche

                    #endregion gesamt
                }

                #endregion positionen

                #region start thread frm_datenbank_suche

                if (gv_verwendung == pc_enum.tabellen_typ.none)
                {
                    break;
                }

                gv_thread_frm_datanbank_suche = null;
                gv_thread_frm_datanbank_suche = new cls_thread_frm_datenbank_suche(gv_DataTable, l_frm_rechnung_erstellen_03, gv_verwendung);

                gv_thread_frm_datanbank_suche.p_v_task_start();

                #endregion start thread frm_datenbank_suche

                #region Erfolg

                gv_erfolg = true;

                #endregion Erfolg
            }
            gv_catch_durchlauf = 0;

            #endregion Vorbereitung

            #region Nachbereitung

            #region keine Daten Meldung

            if (gv_z == 0)
            {
                gv_str = string.Empty;
                gv_str += "Es wurden keine Daten gefunden.";

                cls_msgbox.p_f_frm_msgbox_information_ok(gv_str, true, null, true);
            }

            #endregion keine Daten Meldung

            #region Datenbank schließen

            gv_return = false;
            gv_return = cls_fb_code.p_f_fb_db_schliessen();

            #endregion Datenbank schließen

            #region enden

            gv_thread_frm_datanbank_suche = null;
            gv_DataTable = null;
            gv_TabPage = null;

            #endregion enden

            return gv_erfolg;

            #endregion Nachbereitung
        }

        #endregion Internal Methoden

        #region Eregnisse

        #endregion Eregnisse

        #region Internal

        #endregion Internal
    }
}

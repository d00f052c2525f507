/*
 * Runs a database search for the selected tab of the invoice-creation form and hands the result to
 * a search window that runs on its own thread. p_f_db_suche first checks its argument. It then
 * reads the selected tab in a single pass and builds a SELECT, either for the seller/buyer tabs or
 * for the invoice-line tab. It loads the rows through cls_fb_code, renames the result columns with
 * the shared p_dic_spalten_name_ueberschrift lookup, and starts cls_thread_frm_datenbank_suche
 * with the table, the form and a tabellen_typ value. Errors go through cls_stop.p_f_err, whose
 * result is stored in the shared cls_statics.p_eigenschaften.p_stop flag that ends each step loop.
 * On every path a 'no data' message appears when no rows were counted, and p_f_fb_db_schliessen is
 * called before returning.
 */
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

            // Stays none unless one of the supported tab branches completes with rows; still being
            // none at the end of the pass stops the method before any search window is started.
            pc_enum.tabellen_typ gv_verwendung = pc_enum.tabellen_typ.none;
            cls_thread_frm_datenbank_suche gv_thread_frm_datanbank_suche = null;
            DataTable gv_DataTable = null;
            TabPage gv_TabPage = null;
            string gv_str = null;
            string gv_abfrage = null;

            string gv_tabelle_firma = null;
            string gv_tabelle_firma_adresse = null;
            string gv_tabelle_position = null;
            string gv_tabelle_preis_details = null;
            string gv_tabelle_mwst_informationen = null;
            string gv_tabelle_artikel_informationen = null;
            string gv_select = null;
            string gv_from = null;
            string gv_where = null;
            // Row count of the last query. It stays 0 on every early exit, and that is what later
            // triggers the 'no data' message.
            int gv_z = 0;

            bool gv_erfolg = false;
            bool gv_return = false;
            // Running step counter, passed as text to the error reporter so the reported number
            // shows which check failed: a null form reports 1 and a null result table in either
            // branch reports 2.
            int gv_catch = 0;
            byte gv_catch_while = 0;
            byte gv_catch_start = 0;
            byte gv_catch_durchlauf = 0;

            #endregion Variablen

            #region Vorbesetzung

            gv_erfolg = false;

            #region gv_catch_while

            // Each step loop is a single-pass for loop. The counter starts at 1 and must equal
            // gv_catch_while, so the body runs once, and break jumps straight to the code after
            // the loop.
            gv_catch_while = 1;
            for (gv_catch_start = 1; gv_catch_start == gv_catch_while; gv_catch_start++)
            {
                #region initialisiere den Fehlercounter

                gv_catch++;

                #endregion initialisiere den Fehlercounter

                #region , bei null, als Fehlerwert ist Parameter
                // A null form is reported as an error. The stop flag this sets makes the main
                // block below skip, since every later step dereferences the form.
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

            // Setting gv_catch_while to 0 makes the main loop's condition false on entry (1 == 0),
            // so none of the search runs if the shared stop flag is set at this point.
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
                // The selected tab decides which tables are searched; its Name is compared against
                // fixed control names below.
                gv_TabPage = l_frm_rechnung_erstellen_03.p_tabs.SelectedTab;

                #endregion Tab holen

                #region verkaeufer und kaeufer

                // Seller and buyer share one query shape; only the pair of table names taken from
                // pc_txt differs.
                if (gv_TabPage.Name == "cls_BG_04_SELLER" || gv_TabPage.Name == "cls_BG_07_BUYER")
                {
                    #region DatenName holen

                    gv_tabelle_firma = String.Empty;
                    gv_tabelle_firma_adresse = String.Empty;
                    if (gv_TabPage.Name == "cls_BG_04_SELLER")
                    {
                        gv_tabelle_firma = pc_txt.db_dt_SELLER;
                        gv_tabelle_firma_adresse = pc_txt.db_dt_SELLER_POSTAL_ADDRESS;
                    }
                    else if (gv_TabPage.Name == "cls_BG_07_BUYER")
                    {
                        gv_tabelle_firma = pc_txt.db_dt_BUYER;
                        gv_tabelle_firma_adresse = pc_txt.db_dt_BUYER_POSTAL_ADDRESS;
                    }

                    #endregion DatenName holen

                    #region colum namen holen

                    gv_select = String.Empty;
                    // Columns come from the company table and its postal-address table. Every
                    // identifier is wrapped in double quotes, so in standard SQL table and column
                    // names are matched with their exact case.
                    gv_select += @"SELECT DISTINCT ";
                    gv_select += "\"" + gv_tabelle_firma + "\".\"" + "identifier" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma + "\".\"" + "name" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma_adresse + "\".\"" + "address_line_1" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma_adresse + "\".\"" + "address_line_2" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma_adresse + "\".\"" + "post_code" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma_adresse + "\".\"" + "city" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma + "\".\"" + "trading_name" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma + "\".\"" + "electronic_address" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma + "\".\"" + "legal_registration_identifier" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma + "\".\"" + "vat_identifier" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma + "\".\"" + "tax_registration_identifier" + "\", ";
                    gv_select += "\"" + gv_tabelle_firma_adresse + "\".\"" + "country_code" + "\"";

                    #endregion colum namen holen

                    #region from

                    gv_from = String.Empty;
                    gv_from += " FROM ";
                    // Both tables are listed with a comma, so the WHERE clause below is what turns
                    // this into an inner join.
                    gv_from += "\"" + gv_tabelle_firma + "\"" + ", ";
                    gv_from += "\"" + gv_tabelle_firma_adresse + "\"";

                    #endregion from

                    #region where

                    gv_where = String.Empty;
                    gv_where += " WHERE ";
                    // Rows are paired by invoice_id, giving SELECT DISTINCT ... FROM "<company>",
                    // "<address>" WHERE "<company>"."invoice_id" = "<address>"."invoice_id";.
                    // DISTINCT folds a company that appears on several invoices into one row when
                    // all twelve selected fields are equal.
                    gv_where += "\"" + gv_tabelle_firma + "\".\"" + "invoice_id" + "\" = \"" + gv_tabelle_firma_adresse + "\".\"" + "invoice_id" + "\"";

                    #endregion where

                    #region gesamt

                    gv_abfrage = String.Empty;
                    gv_abfrage += gv_select + gv_from + gv_where + ";";

                    gv_DataTable = null;
                    // A null return is treated as a failed read and reported below.
                    gv_DataTable = cls_fb_code.p_f_fb_db_daten_auslesen(gv_abfrage, false);

                    gv_catch++;
                    if (gv_DataTable == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, gv_catch + "");
                    }

                    // verlasse die gv_catch_while-Schleife
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        // Leaves the single-pass loop, so no window starts, but the message and
                        // the closing call after the loop still run.
                        break;
                    }

                    #region Ergebnisanzahl

                    gv_z = 0;
                    gv_z = gv_DataTable.Rows.Count;

                    #endregion Ergebnisanzahl

                    #region - wenn keine Datenen gefunden werden

                    // An empty result ends the pass here. gv_z stays 0, and the message after the
                    // loop informs the user.
                    if (gv_z == 0)
                    {
                        break;
                    }

                    #endregion - wenn keine Datenen gefunden werden

                    #region columm namen aus der Tabelle holen und deren columm überschriften ersätzen

                    // Each column gets its display text from the shared lookup, keyed by its
                    // database column name, so the lookup must contain every selected column name.
                    // Caption is set first because the ColumnName lookup on the next line must
                    // still use the original name; swapping the two lines would look up the
                    // already translated name.
                    foreach (DataColumn col_00_clm in gv_DataTable.Columns)
                    {
                        col_00_clm.Caption = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift[col_00_clm.ColumnName];
                        col_00_clm.ColumnName = cls_statics.p_eigenschaften.p_dic_spalten_name_ueberschrift[col_00_clm.ColumnName];
                    }

                    #endregion columm namen aus der Tabelle holen und deren columm überschriften ersätzen

                    #region enum für thread frm datenbank suche

                    // The tabellen_typ value tells the search window which kind of record the
                    // table holds.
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

                    // The invoice-line search reads from three tables: the line itself, its item
                    // information and its price details.
                    gv_tabelle_position = String.Empty;
                    gv_tabelle_position = pc_txt.db_dt_INVOICE_LINE;

                    gv_tabelle_preis_details = String.Empty;
                    gv_tabelle_preis_details = pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS;

                    gv_tabelle_mwst_informationen = String.Empty;
                    gv_tabelle_mwst_informationen = pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION;

                    gv_tabelle_artikel_informationen = String.Empty;
                    gv_tabelle_artikel_informationen = pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION;

                    #endregion DatenName holen

                    #region colum namen holen

                    gv_select = String.Empty;
                    gv_select += @"SELECT DISTINCT";
                    // Six columns: seller and buyer item identifiers, name and description from
                    // the item information, the line note, and the net price.
                    gv_select += "\"" + gv_tabelle_artikel_informationen + "\".\"" + "sellers_identifier" + "\", ";
                    gv_select += "\"" + gv_tabelle_artikel_informationen + "\".\"" + "name" + "\", ";
                    gv_select += "\"" + gv_tabelle_artikel_informationen + "\".\"" + "description" + "\", ";
                    gv_select += "\"" + gv_tabelle_artikel_informationen + "\".\"" + "buyers_identifier" + "\", ";
                    gv_select += "\"" + gv_tabelle_position + "\".\"" + "line_note" + "\", ";
                    gv_select += "\"" + gv_tabelle_preis_details + "\".\"" + "net_price" + "\"";

                    #endregion colum namen holen

                    #region from

                    gv_from = String.Empty;
                    gv_from += " FROM ";
                    gv_from += "\"" + gv_tabelle_position + "\", ";
                    gv_from += "\"" + gv_tabelle_artikel_informationen + "\", ";
                    gv_from += "\"" + gv_tabelle_preis_details + "\"";

                    #endregion from

                    #region where

                    gv_where = String.Empty;
                    gv_where += " WHERE ";

                    // Item and price rows are tied to their line by the same invoice_id and by
                    // parent_index matching the line's index. Matching on index alone would pair
                    // lines of different invoices that share an index. Example: a line with
                    // invoice_id 7 and index 2 matches only item and price rows with invoice_id 7
                    // and parent_index 2.
                    gv_where += "\"" + gv_tabelle_position + "\".\"" + "invoice_id" + "\" = \"" + gv_tabelle_artikel_informationen + "\".\"" + "invoice_id" + "\"";
                    gv_where += " AND ";
                    gv_where += "\"" + gv_tabelle_position + "\".\"" + "index" + "\" = \"" + gv_tabelle_artikel_informationen + "\".\"" + "parent_index" + "\"";
                    gv_where += " AND ";
                    gv_where += "\"" + gv_tabelle_position + "\".\"" + "invoice_id" + "\" = \"" + gv_tabelle_preis_details + "\".\"" + "invoice_id" + "\"";
                    gv_where += " AND ";
                    gv_where += "\"" + gv_tabelle_position + "\".\"" + "index" + "\" = \"" + gv_tabelle_preis_details + "\".\"" + "parent_index" + "\"";

                    #endregion where

                    #region gesamt

                    gv_abfrage = String.Empty;
                    gv_abfrage += gv_select + gv_from + gv_where + ";";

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

                    // Set only after a non-empty result, so reaching the thread start with this
                    // value means gv_DataTable holds rows.
                    gv_verwendung = pc_enum.tabellen_typ.positionen;

                    #endregion enum für thread frm datenbank suche

                    #endregion gesamt
                }

                #endregion positionen

                #region start thread frm_datenbank_suche

                // Reached with none when the selected tab is neither seller, buyer nor invoice
                // line. gv_z is still 0 then, so the 'no data' message is shown for such tabs as
                // well.
                if (gv_verwendung == pc_enum.tabellen_typ.none)
                {
                    break;
                }

                gv_thread_frm_datanbank_suche = null;
                // The search window gets the renamed table, the form and the usage type. gv_erfolg
                // becomes true only once this start call has returned.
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

            // Shown whenever no rows were counted, which also covers a null form, a failed read
            // and an unsupported tab.
            if (gv_z == 0)
            {
                gv_str = string.Empty;
                gv_str += "Es wurden keine Daten gefunden.";

                cls_msgbox.p_f_frm_msgbox_information_ok(gv_str, true, null, true);
            }

            #endregion keine Daten Meldung

            #region Datenbank schließen

            gv_return = false;
            // Called on every path, including early exits and errors. Its result does not affect
            // the returned value.
            gv_return = cls_fb_code.p_f_fb_db_schliessen();

            #endregion Datenbank schließen

            #region enden

            gv_thread_frm_datanbank_suche = null;
            gv_DataTable = null;
            gv_TabPage = null;

            #endregion enden

            // True only if the search window was started.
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

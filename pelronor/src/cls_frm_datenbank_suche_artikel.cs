/*
 * Identifies one stored invoice-line article from the values of a single search-result row and
 * adds it to an invoice-creation form as a new position. p_f_suche_ausfuehren reads the criteria
 * from the row, using the names of the search form's criterion text boxes as column names. It
 * builds three chained temporary database views that narrow active invoice lines by line note,
 * item information and net price. It takes the article id from the last view, or from a looser
 * search by name and net price when that view is empty. It then loads the article's line, item,
 * price, VAT and identifier rows, copies them into a new cls_BG_25_INVOICE_LINE and passes that to
 * cls_thread_frm_dgv_zeile. Failures set the shared cls_statics.p_eigenschaften.p_stop flag, which
 * decides whether later blocks run; the views and the database connection are released at the end.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

#pragma warning disable 0168 //Variable wird deklariert, wird aber nie verwendet.
#pragma warning disable 0219 //Der Variable ist ein Wert zugeordnet, der aber nie verwendet wird.

namespace pelronor
{
    /// <summary>
    /// Holds the search form whose criterion text boxes name the columns of the result row, and the
    /// form that receives the found article. Both are set once in the constructor and read by
    /// p_f_suche_ausfuehren.
    /// </summary>
    class cls_frm_datenbank_suche_artikel
    {
        //Parameter
        internal frm_datenbank_suche p_frm_datenbank_suche { get; set; } = null;
        /// <summary>
        /// Target form. p_f_suche_ausfuehren stops with an error unless its runtime type is exactly
        /// frm_rechnung_erstellen, so a derived type fails the GetType comparison. Later the form
        /// is cast with as, and the code relies on that check to get a non-null form.
        /// </summary>
        internal Form p_form { get; set; } = null;

        /// <summary>
        /// Stores both forms. p_form must already be the invoice form when p_f_suche_ausfuehren is
        /// called, or the search stops at its type check.
        /// </summary>
        internal cls_frm_datenbank_suche_artikel(frm_datenbank_suche l_frm_datenbank_suche, Form l_form)
        {
            this.p_frm_datenbank_suche = null;
            this.p_frm_datenbank_suche = l_frm_datenbank_suche;
            this.p_form = null;
            this.p_form = l_form;
        }

        //Text für einen SQL-Textvergleich absichern.
        private static string p_f_sql_text(string l_text)
        {
            // A null text is returned as null; otherwise each single quote is doubled, so O'Neil
            // becomes O''Neil and the value stays inside the quoted literal it is placed in.
            // Callers only pass non-empty text here, because empty criteria become IS NULL
            // conditions instead.
            if (l_text == null) { return l_text; }
            return l_text.Replace("'", "''");
        }

        //Zahl für einen SQL-Zahlenvergleich absichern.
        private static string p_f_sql_zahl(string l_zahl)
        {
            decimal hf_zahl = 0;
            // Null or empty input is returned unchanged. Callers check for emptiness first and
            // write an IS NULL test instead, so this branch is not reached from the search.
            if (string.IsNullOrEmpty(l_zahl)) { return l_zahl; }
            // Parsing uses the invariant culture and allows only a leading sign, a decimal point
            // and surrounding whitespace. So "1234.56" and " -3.5 " pass, while "1,234.56" and
            // "1234,56" fail because commas are not accepted. On success the original text, not
            // the parsed decimal, is returned, so surrounding spaces stay in the SQL.
            if (decimal.TryParse(l_zahl, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out hf_zahl))
            {
                return l_zahl;
            }
            // Text that is not a plain invariant number becomes the literal NULL. The caller's
            // condition then reads net_price = NULL, which in SQL is never true and matches no
            // row.
            return "NULL";
        }

        /// <summary>
        /// Returns true only when an article was identified, its rows were loaded and a new invoice
        /// line was handed to cls_thread_frm_dgv_zeile. It returns false when the row is null, the
        /// target form has the wrong type, a database step fails, no article is found, or a
        /// per-article table does not hold exactly one active row. Message boxes are shown for
        /// ambiguous or missing matches, and the connection is closed before returning.
        /// </summary>
        internal bool p_f_suche_ausfuehren(DataRow l_row)
        {
            cls_startwerte.p_v_default();

            // hh_case drives the block pattern used below. Each while loop runs at most once,
            // because its control variable is set to 1 and compared with hh_case, and break serves
            // as an early exit. Once p_stop is set, hh_case becomes 0, so the following blocks are
            // skipped entirely.
            byte hh_case = 1;
            bool hf_return = false;
            //Standardwerte.
            hf_return = false;

            frm_rechnung_erstellen hp_frm_rechnung_erstellen = null;

            cls_BG_25_INVOICE_LINE hp_cls_BG_25_INVOICE_LINE = null;
            cls_thread_frm_dgv_zeile hp_cls_thread_frm_dgv_zeile = null;

            DataTable hp_DataTable_01 = null;
            DataTable hp_DataTable_02 = null;
            DataTable hp_DataTable_03 = null;
            DataTable hp_DataTable_04 = null;
            DataTable hp_DataTable_05 = null;
            DataTable hp_DataTable_06 = null;
            DataRow[] hp_DataRows_01 = null;

            DataRow hp_DataRow_artikel = null;
            DataRow hp_DataRow_01 = null;
            DataRow hp_DataRow_02 = null;
            DataRow hp_DataRow_03 = null;
            DataRow hp_DataRow_04 = null;

            string hf_such_ArtikelNr_kaeufer = string.Empty;
            string hf_such_Bezeichnung = string.Empty;
            string hf_such_Beschreibung = string.Empty;
            string hf_such_Zeilennotiz = string.Empty;
            string hf_such_NettoPreis = string.Empty;

            string hf_suchtext = string.Empty;
            string hf_suchtext_from = string.Empty;
            string hf_suchtext_where = string.Empty;

            string hf_tabelle_02 = string.Empty;
            string hf_tabelle_03 = string.Empty;
            string hf_tabelle_04 = string.Empty;

            string hf_view_01 = string.Empty;
            string hf_view_02 = string.Empty;
            string hf_view_03 = string.Empty;

            string hf_abfrage_1 = string.Empty;
            string hf_abfrage_3 = string.Empty;
            string hf_abfrage_4 = string.Empty;
            string hf_abfrage_5 = string.Empty;
            string hf_abfrage_6 = string.Empty;
            string hf_abfrage_7 = string.Empty;
            string hf_abfrage_8 = string.Empty;

            string hi_display = string.Empty;
            string hi = string.Empty;

            int hf_count_col = -1;
            int hf_count_row = -1;
            bool hf_return_02 = false;
            bool hf_return_06 = false;

            int hf_Try = 0;

            // hh is incremented before each checked step, and its value is passed as text to
            // cls_stop.p_f_err. The number reported with an error therefore differs for each
            // failing step in the sequence.
            int hh = 0;
            byte ha = 0;
            byte hz = 0;
            byte hy = 0;

            //Variablendeklaration Ende

            hf_return_06 = false;
            ha = 1;
            // Precondition block: a null result row sets p_stop through cls_stop.p_f_err, and all
            // later blocks are skipped.
            while (ha == hh_case)
            {
                hh++;
                if (l_row == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                    true,
                    false,
                    $"{hh}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                ha = 0;
            }
            ha = 0;
            if (cls_statics.p_eigenschaften.p_stop) { hh_case = 0; }
            hz = 1;
            while (hz == hh_case)
            {
                hh++;
                // Exact type comparison. The method later builds the invoice line from
                // frm_rechnung_erstellen.p_rechnung_02 and passes the form on, so any other form
                // stops the search here.
                if (this.p_form.GetType() != typeof(frm_rechnung_erstellen))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                    true,
                    false,
                    $"{hh}");
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_such_ArtikelNr_kaeufer = string.Empty;
                // Each criterion is read from the result row by the Name of the matching criterion
                // text box on the search form, so those names must equal the row's column names.
                // Convert.ToString turns DBNull into an empty string. Every empty criterion later
                // becomes an IS NULL condition; none is left out of the filter.
                hf_such_ArtikelNr_kaeufer = Convert.ToString(l_row[this.p_frm_datenbank_suche.p_tb_kriterium_02.Name]);

                hf_such_Bezeichnung = string.Empty;
                hf_such_Bezeichnung = Convert.ToString(l_row[this.p_frm_datenbank_suche.p_tb_kriterium_03.Name]);

                hf_such_Beschreibung = string.Empty;
                hf_such_Beschreibung = Convert.ToString(l_row[this.p_frm_datenbank_suche.p_tb_kriterium_04.Name]);

                hf_such_Zeilennotiz = string.Empty;

                hf_such_NettoPreis = string.Empty;
                hf_such_NettoPreis = Convert.ToString(l_row[this.p_frm_datenbank_suche.p_tb_kriterium_06.Name]);
                // When the sixth criterion is the NettoPreis column, the displayed amount is
                // turned into invariant notation: dots are removed and the comma becomes the
                // decimal point. So "1.234,56" becomes "1234,56" and then "1234.56", which
                // p_f_sql_zahl accepts. Under any other column name the text is used as it stands.
                if (this.p_frm_datenbank_suche.p_tb_kriterium_06.Name == "NettoPreis")
                {
                    hf_such_NettoPreis = hf_such_NettoPreis.Replace(".", string.Empty);
                    hf_such_NettoPreis = hf_such_NettoPreis.Replace(",", ".");
                }

                hf_such_Zeilennotiz = string.Empty;
                // The line-note criterion comes from the seventh criterion box. It filters the
                // first view and the direct check query.
                hf_such_Zeilennotiz = Convert.ToString(l_row[this.p_frm_datenbank_suche.p_tb_kriterium_07.Name]);

                string hf_such_NettoBetrag = string.Empty;
                // The eighth criterion is compared as a quoted text value with the
                // buyers_identifier column of the item information, both in the second view and in
                // the direct check query.
                hf_such_NettoBetrag = Convert.ToString(l_row[this.p_frm_datenbank_suche.p_tb_kriterium_08.Name]);



                hi_display = string.Empty;
                // Message for an ambiguous match, shown when the direct check query returns more
                // than one distinct combination. hi_display is later replaced by a shorter message
                // if nothing is found at all.
                hi_display = hi_display + "Der Artikel konnte nicht eindeutig identifiziert werden." + System.Environment.NewLine;
                hi_display = hi_display + "Die gefundenen Artikel stimmen mit allen Daten dieser Suche überein." + System.Environment.NewLine;
                hi_display = hi_display + "Eventuell unterscheiden sich die Artikel in zusätzlichen Daten die in der Suche nicht aufgelistet werden.";

                hp_DataRow_artikel = null;


                hf_view_01 = string.Empty;
                // Each of the three view names joins a fixed prefix with the text from
                // cls_texte.p_f_datum_zeit_string and is quoted as an identifier. The names are
                // kept in hf_view_01 to hf_view_03 so the views can be dropped again, either after
                // the search or in the stop cleanup. The stop cleanup only drops names that have
                // been assigned.
                hf_view_01 = hf_view_01 + "BITS_TMP_ALLE_IN_LI_" + cls_texte.p_f_datum_zeit_string();

                hf_tabelle_02 = string.Empty;
                hf_tabelle_02 += "CREATE VIEW ";
                hf_tabelle_02 += string.Format("\"{0}\"", hf_view_01);

                hf_tabelle_03 = string.Empty;
                hf_tabelle_03 += " AS SELECT ";
                // In debug mode invoice_id, index and parent_index are added before
                // bits_artikel_id. The second and third views select these same columns from the
                // view before them, so they rely on that earlier view having been built with the
                // flag set too.
                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE, "invoice_id");
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE, "index");
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE, "parent_index");
                }
                hf_tabelle_03 += string.Format("\"{0}\".\"{1}\"", pc_txt.db_dt_INVOICE_LINE, "bits_artikel_id");

                hf_tabelle_04 = string.Empty;
                hf_tabelle_04 += " FROM ";
                hf_tabelle_04 += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE);

                hf_suchtext_where = string.Empty;
                hf_suchtext_where += " WHERE ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = TRUE", pc_txt.db_dt_INVOICE_LINE, "bits_aktiv");

                hf_suchtext_where += " AND ";
                // First filter level: active invoice lines whose line_note equals the criterion.
                // When the criterion is empty, only lines whose line_note is NULL are kept, never
                // all lines.
                if (!string.IsNullOrEmpty(hf_such_Zeilennotiz))
                {
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE, "line_note", p_f_sql_text(hf_such_Zeilennotiz));
                }
                else
                {
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE, "line_note");
                }

                hf_abfrage_1 = string.Empty;
                // The CREATE VIEW statement is sent through p_f_fb_datenbank_schreiben. A false
                // result sets p_stop, and the break leads to the stop cleanup, which drops every
                // view name assigned so far.
                hf_abfrage_1 = hf_abfrage_1 + hf_tabelle_02 + hf_tabelle_03 + hf_tabelle_04 + hf_suchtext_where + ";";
                hf_return_02 = false;
                hf_return_02 = cls_fb_code.p_f_fb_datenbank_schreiben(hf_abfrage_1, false);
                hh++;
                if (!hf_return_02) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }



                hf_view_02 = string.Empty;
                // Second level: built from the first view and the active item information rows
                // that share its bits_artikel_id, so only articles that passed the line-note
                // filter remain.
                hf_view_02 = hf_view_02 + "BITS_TMP_ALLE_IN_LI_ITEM_INFORMATION_" + cls_texte.p_f_datum_zeit_string();

                hf_tabelle_02 = string.Empty;
                hf_tabelle_02 += "CREATE VIEW ";
                hf_tabelle_02 += string.Format("\"{0}\"", hf_view_02);

                hf_tabelle_03 = string.Empty;
                hf_tabelle_03 += " AS SELECT ";
                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", hf_view_01, "invoice_id");
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", hf_view_01, "index");
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", hf_view_01, "parent_index");
                }
                hf_tabelle_03 += string.Format("\"{0}\".\"{1}\"", hf_view_01, "bits_artikel_id");

                hf_tabelle_04 = string.Empty;
                hf_tabelle_04 += " FROM ";
                hf_tabelle_04 += string.Format("\"{0}\", ", hf_view_01);
                hf_tabelle_04 += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION);

                hf_suchtext_where = string.Empty;
                hf_suchtext_where += " WHERE ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = TRUE", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "bits_aktiv");

                hf_suchtext_where += " AND ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "bits_artikel_id", hf_view_01, "bits_artikel_id");

                // Each text criterion adds either an equality with the quoted value or an IS NULL
                // test. For example, a row with Bezeichnung "Schraube" and an empty Beschreibung
                // yields name = 'Schraube' AND description IS NULL.
                if (!string.IsNullOrEmpty(hf_such_ArtikelNr_kaeufer))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "sellers_identifier", p_f_sql_text(hf_such_ArtikelNr_kaeufer));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "sellers_identifier");
                }
                if (!string.IsNullOrEmpty(hf_such_Bezeichnung))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name", p_f_sql_text(hf_such_Bezeichnung));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name");
                }
                if (!string.IsNullOrEmpty(hf_such_Beschreibung))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "description", p_f_sql_text(hf_such_Beschreibung));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "description");
                }
                if (!string.IsNullOrEmpty(hf_such_NettoBetrag))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "buyers_identifier", p_f_sql_text(hf_such_NettoBetrag));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "buyers_identifier");
                }

                hf_abfrage_3 = string.Empty;
                hf_abfrage_3 = hf_abfrage_3 + hf_tabelle_02 + hf_tabelle_03 + hf_tabelle_04 + hf_suchtext_where + ";";
                hf_return_02 = false;
                hf_return_02 = cls_fb_code.p_f_fb_datenbank_schreiben(hf_abfrage_3, false);
                hh++;
                if (!hf_return_02) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }



                hf_view_03 = string.Empty;
                // Third level: keeps the articles of view two whose active price details match the
                // net price. Its bits_artikel_id column thus holds the articles that passed every
                // criterion of the three levels.
                hf_view_03 = hf_view_03 + "BITS_TMP_ALLE_IN_LI_PRICE_DETAILS_" + cls_texte.p_f_datum_zeit_string();

                hf_tabelle_02 = string.Empty;
                hf_tabelle_02 += "CREATE VIEW ";
                hf_tabelle_02 += string.Format("\"{0}\"", hf_view_03);

                hf_tabelle_03 = string.Empty;
                hf_tabelle_03 += " AS SELECT ";
                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", hf_view_02, "invoice_id");
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", hf_view_02, "index");
                    hf_tabelle_03 += string.Format("\"{0}\".\"{1}\", ", hf_view_02, "parent_index");
                }
                hf_tabelle_03 += string.Format("\"{0}\".\"{1}\"", hf_view_02, "bits_artikel_id");

                hf_tabelle_04 = string.Empty;
                hf_tabelle_04 += " FROM ";
                hf_tabelle_04 += string.Format("\"{0}\", ", hf_view_02);
                hf_tabelle_04 += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS);

                hf_suchtext_where = string.Empty;
                hf_suchtext_where += " WHERE ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = TRUE", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "bits_aktiv");

                hf_suchtext_where += " AND ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "bits_artikel_id", hf_view_02, "bits_artikel_id");

                if (!string.IsNullOrEmpty(hf_such_NettoPreis))
                {
                    hi = string.Empty;
                    hi = hf_such_NettoPreis;
                    hf_suchtext_where += " AND ";
                    // The net price is inserted without quotes, as a number. p_f_sql_zahl passes a
                    // valid invariant number through and replaces anything else with NULL, so a
                    // price the normalisation could not convert matches nothing.
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = {2}", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "net_price", p_f_sql_zahl(hi));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "net_price");
                }

                hf_abfrage_4 = string.Empty;
                hf_abfrage_4 = hf_abfrage_4 + hf_tabelle_02 + hf_tabelle_03 + hf_tabelle_04 + hf_suchtext_where + ";";
                hf_return_02 = false;
                hf_return_02 = cls_fb_code.p_f_fb_datenbank_schreiben(hf_abfrage_4, false);
                hh++;
                if (!hf_return_02) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }



                hf_suchtext = string.Empty;
                // Reads distinct display columns for the articles in view three by joining active
                // invoice lines, item information and price details on bits_artikel_id. A null
                // result stops the search.
                hf_suchtext += "SELECT DISTINCT ";
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE, "line_object_identifier");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE, "line_note");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "sellers_identifier");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "description");
                hf_suchtext += string.Format("\"{0}\".\"{1}\"", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "net_price");

                hf_suchtext_from = string.Empty;
                hf_suchtext_from += " FROM ";
                hf_suchtext_from += string.Format("\"{0}\", ", pc_txt.db_dt_INVOICE_LINE);
                hf_suchtext_from += string.Format("\"{0}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION);
                hf_suchtext_from += string.Format("\"{0}\", ", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS);
                hf_suchtext_from += string.Format("\"{0}\"", hf_view_03);

                hf_suchtext_where = string.Empty;
                hf_suchtext_where += " WHERE ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = TRUE", pc_txt.db_dt_INVOICE_LINE, "bits_aktiv");

                hf_suchtext_where += " AND ";
                // All three tables are linked to view three on bits_artikel_id. When a table holds
                // several rows for one article, DISTINCT collapses rows whose selected columns are
                // identical.
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pc_txt.db_dt_INVOICE_LINE, "bits_artikel_id", hf_view_03, "bits_artikel_id");

                hf_suchtext_where += " AND ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "bits_artikel_id", hf_view_03, "bits_artikel_id");

                hf_suchtext_where += " AND ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "bits_artikel_id", hf_view_03, "bits_artikel_id");

                hf_abfrage_5 = string.Empty;
                hf_abfrage_5 = hf_abfrage_5 + hf_suchtext + hf_suchtext_from + hf_suchtext_where + ";";
                hp_DataTable_01 = null;
                hp_DataTable_01 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_abfrage_5, false);
                hh++;
                if (hp_DataTable_01 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_count_col = -1;
                hf_count_col = hp_DataTable_01.Columns.Count;
                hf_count_row = -1;
                hf_count_row = hp_DataTable_01.Rows.Count;



                // Direct check without views: the same criteria are applied to the base tables
                // joined on the invoice line's bits_artikel_id, this time including the VAT
                // information table. Because DISTINCT covers ten columns, several article ids with
                // identical values count as one row. Differing VAT data, country of origin or
                // standard identifier produce separate rows.
                hf_suchtext = string.Empty;
                hf_suchtext += "SELECT DISTINCT ";
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE, "line_note");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE, "line_object_identifier");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "net_price");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION, "item_vat_category_code");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION, "item_vat_rate");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "country_of_origin");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "description");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name");
                hf_suchtext += string.Format("\"{0}\".\"{1}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "sellers_identifier");
                hf_suchtext += string.Format("\"{0}\".\"{1}\"", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "standard_identifier");

                hf_suchtext_from = string.Empty;
                hf_suchtext_from += " FROM ";
                hf_suchtext_from += string.Format("\"{0}\", ", pc_txt.db_dt_INVOICE_LINE);
                hf_suchtext_from += string.Format("\"{0}\", ", pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION);
                hf_suchtext_from += string.Format("\"{0}\", ", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS);
                hf_suchtext_from += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION);

                hf_suchtext_where = string.Empty;
                hf_suchtext_where += " WHERE ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = TRUE", pc_txt.db_dt_INVOICE_LINE, "bits_aktiv");

                hf_suchtext_where += " AND ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "bits_artikel_id", pc_txt.db_dt_INVOICE_LINE, "bits_artikel_id");

                hf_suchtext_where += " AND ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION, "bits_artikel_id", pc_txt.db_dt_INVOICE_LINE, "bits_artikel_id");

                hf_suchtext_where += " AND ";
                hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "bits_artikel_id", pc_txt.db_dt_INVOICE_LINE, "bits_artikel_id");

                if (!string.IsNullOrEmpty(hf_such_ArtikelNr_kaeufer))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "sellers_identifier", p_f_sql_text(hf_such_ArtikelNr_kaeufer));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "sellers_identifier");
                }
                if (!string.IsNullOrEmpty(hf_such_Bezeichnung))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name", p_f_sql_text(hf_such_Bezeichnung));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name");
                }
                if (!string.IsNullOrEmpty(hf_such_Beschreibung))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "description", p_f_sql_text(hf_such_Beschreibung));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "description");
                }
                if (!string.IsNullOrEmpty(hf_such_NettoPreis))
                {
                    hi = string.Empty;
                    hi = hf_such_NettoPreis;
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = {2}", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "net_price", p_f_sql_zahl(hi));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "net_price");
                }
                if (!string.IsNullOrEmpty(hf_such_Zeilennotiz))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE, "line_note", p_f_sql_text(hf_such_Zeilennotiz));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE, "line_note");
                }
                if (!string.IsNullOrEmpty(hf_such_NettoBetrag))
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "buyers_identifier", p_f_sql_text(hf_such_NettoBetrag));
                }
                else
                {
                    hf_suchtext_where += " AND ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "buyers_identifier");
                }

                hf_abfrage_6 = string.Empty;
                hf_abfrage_6 = hf_abfrage_6 + hf_suchtext + hf_suchtext_from + hf_suchtext_where + ";";
                hp_DataTable_01 = null;
                hp_DataTable_01 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_abfrage_6, false);
                hh++;
                if (hp_DataTable_01 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_count_col = -1;
                hf_count_col = hp_DataTable_01.Columns.Count;
                hf_count_row = -1;
                hf_count_row = hp_DataTable_01.Rows.Count;
                // More than one distinct combination triggers the ambiguity message. The search
                // still goes on and uses the first article id read from view three below.
                if (hf_count_row > 1)
                {
                    cls_msgbox.p_f_frm_msgbox_information_ok(hi_display, false, null, true);
                }



                hf_suchtext = string.Empty;
                // Reads bits_artikel_id directly from view three, without DISTINCT and without
                // ordering. The row taken below as the article is therefore whichever row the
                // database returns first.
                hf_suchtext += "SELECT ";
                hf_suchtext += string.Format("\"{0}\"", "bits_artikel_id");

                hf_suchtext_from = string.Empty;
                hf_suchtext_from += " FROM ";
                hf_suchtext_from += string.Format("\"{0}\"", hf_view_03);

                hf_abfrage_7 = string.Empty;
                hf_abfrage_7 = hf_abfrage_7 + hf_suchtext + hf_suchtext_from + ";";
                hp_DataTable_01 = null;
                hp_DataTable_01 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_abfrage_7, false);
                hh++;
                if (hp_DataTable_01 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_count_col = -1;
                hf_count_col = hp_DataTable_01.Columns.Count;
                hf_count_row = -1;
                hf_count_row = hp_DataTable_01.Rows.Count;
                hp_DataRow_artikel = null;
                // Fallback when view three is empty: searches active item information and price
                // details by name and net price alone, with the same IS NULL rule for empty
                // values. Line note, identifiers and description play no part here. The row count
                // is overwritten, so the checks below use this fallback result.
                if (hf_count_row == 0)
                {
                    hf_suchtext = string.Empty;
                    hf_suchtext += "SELECT DISTINCT ";
                    hf_suchtext += string.Format("\"{0}\".\"{1}\"", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "bits_artikel_id");

                    hf_suchtext_from = string.Empty;
                    hf_suchtext_from += " FROM ";
                    hf_suchtext_from += string.Format("\"{0}\", ", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION);
                    hf_suchtext_from += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS);

                    hf_suchtext_where = string.Empty;
                    hf_suchtext_where += " WHERE ";
                    hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = TRUE", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "bits_aktiv");

                    if (!string.IsNullOrEmpty(hf_such_Bezeichnung))
                    {
                        hf_suchtext_where += " AND ";
                        hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name", p_f_sql_text(hf_such_Bezeichnung));
                    }
                    else
                    {
                        hf_suchtext_where += " AND ";
                        hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, "name");
                    }

                    if (!string.IsNullOrEmpty(hf_such_NettoPreis))
                    {
                        hf_suchtext_where += " AND ";
                        hf_suchtext_where += string.Format("\"{0}\".\"{1}\" = {2}", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "net_price", p_f_sql_zahl(hf_such_NettoPreis));
                    }
                    else
                    {
                        hf_suchtext_where += " AND ";
                        hf_suchtext_where += string.Format("\"{0}\".\"{1}\" IS NULL", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, "net_price");
                    }

                    hf_abfrage_8 = string.Empty;
                    hf_abfrage_8 = hf_abfrage_8 + hf_suchtext + hf_suchtext_from + hf_suchtext_where + ";";
                    hp_DataTable_01 = null;
                    hp_DataTable_01 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_abfrage_8, false);
                    hh++;
                    if (hp_DataTable_01 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                    hf_count_col = -1;
                    hf_count_col = hp_DataTable_01.Columns.Count;
                    hf_count_row = -1;
                    hf_count_row = hp_DataTable_01.Rows.Count;
                }
                // The first row of whichever query ran last supplies the article id, which is
                // later read as column 0.
                if (hf_count_row > 0)
                {
                    hp_DataRow_artikel = hp_DataTable_01.Rows[0];
                }
                // When neither query found anything, the shorter message is shown and
                // hp_DataRow_artikel stays null. The loading block below then ends without adding
                // a line.
                if (hf_count_row == 0)
                {
                    hi_display = string.Empty;
                    hi_display += "Der Artikel konnte nicht eindeutig identifiziert werden.";
                    cls_msgbox.p_f_frm_msgbox_information_ok(hi_display, false, null, true);
                }

                //Temporäre Views wieder löschen.
                hf_return_02 = false;
                // Regular cleanup: the views are dropped in reverse order of creation, because
                // view three selects from view two and view two from view one.
                hf_return_02 = cls_fb_code.p_f_view_loeschen(hf_view_03, false);
                hf_return_02 = false;
                hf_return_02 = cls_fb_code.p_f_view_loeschen(hf_view_02, false);
                hf_return_02 = false;
                hf_return_02 = cls_fb_code.p_f_view_loeschen(hf_view_01, false);

                break;
            }

            hz = 0;
            //Temporäre Views bei Abbruch wieder löschen.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // Stop cleanup, reached when a break left the block because of p_stop, before the
                // regular drops ran. Only assigned names are dropped, in the same reverse order. A
                // name is assigned before its CREATE VIEW is sent, so a drop can target a view
                // whose creation failed.
                if (!string.IsNullOrEmpty(hf_view_03)) { hf_return_02 = cls_fb_code.p_f_view_loeschen(hf_view_03, false); }
                if (!string.IsNullOrEmpty(hf_view_02)) { hf_return_02 = cls_fb_code.p_f_view_loeschen(hf_view_02, false); }
                if (!string.IsNullOrEmpty(hf_view_01)) { hf_return_02 = cls_fb_code.p_f_view_loeschen(hf_view_01, false); }
            }
            if (cls_statics.p_eigenschaften.p_stop) { hh_case = 0; }

            hy = 1;
            while (hy == hh_case)
            {
                // Without an identified article the block ends at once, and the method returns
                // false.
                if (hp_DataRow_artikel == null)
                {
                    break;
                }

                hf_suchtext = string.Empty;
                hf_suchtext += "SELECT * FROM ";
                hf_suchtext += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE);

                hf_suchtext += " WHERE ";
                hf_suchtext += string.Format("\"{0}\" = TRUE", "bits_aktiv");

                hf_suchtext += " AND ";
                // hp_DataRow_artikel[0] is inserted unquoted through string.Format, which uses the
                // object's default text form. The same id filters each of the three following
                // tables.
                hf_suchtext += string.Format("\"{0}\" = {1}", "bits_artikel_id", hp_DataRow_artikel[0]);
                hf_suchtext += ";";
                hp_DataTable_02 = null;
                hp_DataTable_02 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_suchtext, false);
                hh++;
                if (hp_DataTable_02 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_count_row = -1;
                hf_count_row = hp_DataTable_02.Rows.Count;
                // Each per-article table must hold exactly one active row for that id. Zero or
                // several rows end the block without a message, and the method returns false.
                if (hf_count_row != 1)
                {
                    break;
                }


                hf_suchtext = string.Empty;
                hf_suchtext += "SELECT * FROM ";
                hf_suchtext += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION);

                hf_suchtext += " WHERE ";
                hf_suchtext += string.Format("\"{0}\" = TRUE", "bits_aktiv");

                hf_suchtext += " AND ";
                hf_suchtext += string.Format("\"{0}\" = {1}", "bits_artikel_id", hp_DataRow_artikel[0]);
                hf_suchtext += ";";
                hp_DataTable_03 = null;
                hp_DataTable_03 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_suchtext, false);
                hh++;
                if (hp_DataTable_03 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_count_row = -1;
                hf_count_row = hp_DataTable_03.Rows.Count;
                if (hf_count_row != 1)
                {
                    break;
                }


                hf_suchtext = string.Empty;
                hf_suchtext += "SELECT * FROM ";
                hf_suchtext += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS);

                hf_suchtext += " WHERE ";
                hf_suchtext += string.Format("\"{0}\" = TRUE", "bits_aktiv");

                hf_suchtext += " AND ";
                hf_suchtext += string.Format("\"{0}\" = {1}", "bits_artikel_id", hp_DataRow_artikel[0]);
                hf_suchtext += ";";
                hp_DataTable_04 = null;
                hp_DataTable_04 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_suchtext, false);
                hh++;
                if (hp_DataTable_04 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_count_row = -1;
                hf_count_row = hp_DataTable_04.Rows.Count;
                if (hf_count_row != 1)
                {
                    break;
                }


                hf_suchtext = string.Empty;
                hf_suchtext += "SELECT * FROM ";
                hf_suchtext += string.Format("\"{0}\"", pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION);

                hf_suchtext += " WHERE ";
                hf_suchtext += string.Format("\"{0}\" = TRUE", "bits_aktiv");

                hf_suchtext += " AND ";
                hf_suchtext += string.Format("\"{0}\" = {1}", "bits_artikel_id", hp_DataRow_artikel[0]);
                hf_suchtext += ";";
                hp_DataTable_05 = null;
                hp_DataTable_05 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_suchtext, false);
                hh++;
                if (hp_DataTable_05 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_count_row = -1;
                hf_count_row = hp_DataTable_05.Rows.Count;
                if (hf_count_row != 1)
                {
                    break;
                }


                hf_suchtext = string.Empty;
                hf_suchtext += "SELECT * FROM ";
                // Loads identifier rows for this article from the invoice of the loaded invoice
                // line. They are restricted to the two group names of the invoice line and its
                // item information, and to non-null identifiers. Both bits_artikel_id and
                // invoice_id come from the invoice line row and are inserted unquoted. Any row
                // count, including zero, is accepted here.
                hf_suchtext += string.Format("\"{0}\"", pc_txt.db_dt_IDENTIFIER);

                hf_suchtext += " WHERE ";
                hf_suchtext += string.Format("\"{0}\" = TRUE", "bits_aktiv");

                hf_suchtext += " AND ";
                hf_suchtext += string.Format("\"{0}\" = {1}", "bits_artikel_id", hp_DataTable_02.Rows[0]["bits_artikel_id"]);

                hf_suchtext += " AND (";
                hf_suchtext += string.Format("\"{0}\" = '{1}'", "bg_name", "cls_BG_25_INVOICE_LINE");
                hf_suchtext += " OR ";
                hf_suchtext += string.Format("\"{0}\" = '{1}'", "bg_name", "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION");
                hf_suchtext += ")";

                hf_suchtext += " AND ";
                hf_suchtext += string.Format("\"{0}\" IS NOT NULL", "identifier");

                hf_suchtext += " AND ";
                hf_suchtext += string.Format("\"{0}\" = {1}", "invoice_id", hp_DataTable_02.Rows[0]["invoice_id"]);
                hf_suchtext += ";";
                hp_DataTable_06 = null;
                hp_DataTable_06 = cls_fb_code.p_f_fb_db_daten_auslesen(hf_suchtext, false);
                hh++;
                if (hp_DataTable_06 == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                hf_count_row = -1;
                hf_count_row = hp_DataTable_06.Rows.Count;


                try
                {
                    hf_Try++;
                    hf_return = false;
                    hp_DataRow_01 = null;
                    hp_DataRow_01 = hp_DataTable_02.Rows[0];
                    hp_DataRow_02 = null;
                    hp_DataRow_02 = hp_DataTable_03.Rows[0];
                    hp_DataRow_03 = null;
                    hp_DataRow_03 = hp_DataTable_04.Rows[0];
                    hp_DataRow_04 = null;
                    hp_DataRow_04 = hp_DataTable_05.Rows[0];

                    hp_frm_rechnung_erstellen = null;
                    hp_frm_rechnung_erstellen = this.p_form as frm_rechnung_erstellen;
                    hp_cls_BG_25_INVOICE_LINE = null;
                    // The as cast cannot yield null here, because the type check at the start of
                    // the search required exactly frm_rechnung_erstellen. The new line is created
                    // for that form's p_rechnung_02.
                    hp_cls_BG_25_INVOICE_LINE = new cls_BG_25_INVOICE_LINE(hp_frm_rechnung_erstellen.p_rechnung_02);

                    //Notiz für Zeile:
                    hp_cls_BG_25_INVOICE_LINE.line_note = Convert.ToString(hp_DataRow_01["line_note"]);
                    //********************************************
                    hp_DataRows_01 = null;
                    // Identifier lookup pattern, repeated for the seller and standard identifiers.
                    // With no matching var_name row, the plain value from the table row is used
                    // and scheme_id is not set. With exactly one row, both identifier and
                    // scheme_id come from it. With two or more rows neither branch runs, and the
                    // field keeps what the new line object holds.
                    hp_DataRows_01 = hp_DataTable_06.Select(string.Format("{0} = '{1}'", "var_name", "line_object_identifier"));
                    if (hp_DataRows_01.Length == 0)
                    {
                        hp_cls_BG_25_INVOICE_LINE.line_object_identifier.identifier = Convert.ToString(hp_DataRow_01["line_object_identifier"]);
                    }
                    else if (hp_DataRows_01.Length == 1)
                    {
                        hp_cls_BG_25_INVOICE_LINE.line_object_identifier.identifier = Convert.ToString(hp_DataRows_01[0]["identifier"]);
                        hp_cls_BG_25_INVOICE_LINE.line_object_identifier.scheme_id = Convert.ToString(hp_DataRows_01[0]["scheme_id"]);
                    }

                    //Artikel-Einheit:
                    hp_cls_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = Convert.ToString(hp_DataRow_01["quantity_unit_of_measure_code"]);
                    //********************************************

                    //Zeilen-Nettobetrag.
                    hp_cls_BG_25_INVOICE_LINE.line_net_amount = "0,00";
                    //********************************************


                    //Artikel_name für Zeile:
                    hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name = Convert.ToString(hp_DataRow_02["name"]);
                    //********************************************

                    //Artikel_beschreibung für Zeile:
                    hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.description = Convert.ToString(hp_DataRow_02["description"]);
                    //********************************************
                    hp_DataRows_01 = null;
                    // Seller identifier follows the same rule, with the item information row as
                    // fallback.
                    hp_DataRows_01 = hp_DataTable_06.Select(string.Format("{0} = '{1}'", "var_name", "sellers_identifier"));
                    if (hp_DataRows_01.Length == 0)
                    {
                        hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier = Convert.ToString(hp_DataRow_02["sellers_identifier"]);
                    }
                    else if (hp_DataRows_01.Length == 1)
                    {
                        hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier = Convert.ToString(hp_DataRows_01[0]["identifier"]);
                        hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.scheme_id = Convert.ToString(hp_DataRows_01[0]["scheme_id"]);
                    }

                    //Standard ID:
                    hp_DataRows_01 = null;
                    // Standard identifier follows the same rule, again falling back to the item
                    // information row.
                    hp_DataRows_01 = hp_DataTable_06.Select(string.Format("{0} = '{1}'", "var_name", "standard_identifier"));
                    if (hp_DataRows_01.Length == 0)
                    {
                        hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.identifier = Convert.ToString(hp_DataRow_02["standard_identifier"]);
                    }
                    else if (hp_DataRows_01.Length == 1)
                    {
                        hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.identifier = Convert.ToString(hp_DataRows_01[0]["identifier"]);
                        hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier.scheme_id = Convert.ToString(hp_DataRows_01[0]["scheme_id"]);
                    }

                    //Produktursprungsland:
                    hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.country_of_origin = Convert.ToString(hp_DataRow_02["country_of_origin"]);
                    //********************************************

                    //Zusatzinformationen zu direkten Produkteigenschaften.
                    hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_unit_quantity = Convert.ToString(hp_DataRow_02["zgf_unit_quantity"]);
                    // These zgf_ values, like the other copied columns, become empty strings when
                    // the stored value is NULL, because Convert.ToString maps DBNull to an empty
                    // string.
                    hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_unit_code = Convert.ToString(hp_DataRow_02["zgf_unit_code"]);
                    hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_classname = Convert.ToString(hp_DataRow_02["zgf_classname"]);
                    hp_cls_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_classcode = Convert.ToString(hp_DataRow_02["zgf_classcode"]);
                    //********************************************

                    //MwSt.-Kategorie:
                    hp_cls_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code = Convert.ToString(hp_DataRow_04["item_vat_category_code"]);
                    //MwSt.-Satz in Prozent:
                    hp_cls_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate = Convert.ToString(hp_DataRow_04["item_vat_rate"]);

                    //Steuertyp:
                    hp_cls_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_tax_type_code = Convert.ToString(hp_DataRow_04["zgf_tax_type_code"]);
                    //Steuerbefreiungsgrund:
                    hp_cls_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_exemption_reason = Convert.ToString(hp_DataRow_04["zgf_exemption_reason"]);
                    //********************************************

                    //Netto-Preis des Artikels, ohne Umsatzsteuer, ohne Rabatte und Zuschläge.
                    hp_cls_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price = Convert.ToString(hp_DataRow_03["net_price"]);
                    //Brutto-Preis des Artikels, ohne Umsatzsteuer, ohne Rabatte und Zuschläge.
                    hp_cls_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price = Convert.ToString(hp_DataRow_03["gross_price"]);
                    //Mengeneinheit für den Artikel-Grundpreis:
                    hp_cls_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quantity = Convert.ToString(hp_DataRow_03["price_base_quantity"]);
                    //********************************************
                    hf_return = true;
                }
                catch (Exception ex)
                {
                    // Any exception while reading columns or filling the line, such as a column
                    // missing from one of the tables, is passed with hf_Try to cls_try.p_f_err.
                    // Its result becomes p_stop, and hf_return stays false.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex,
                        false,
                        true,
                        false,
                        $"{hf_Try}");
                }
                hh++;
                // A false hf_return is also reported through cls_stop.p_f_err with the step
                // counter. Once p_stop is set, the line is not handed on.
                if (!hf_return) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{hh}"); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                hp_cls_thread_frm_dgv_zeile = null;
                // The finished line goes to cls_thread_frm_dgv_zeile, created for the invoice form
                // with pc_enum.frm_arbeit_modus.datenbank_uebernahme and started with
                // pc_enum.frm_typ_modus.positionen. hf_return_06 is set only after p_v_task_start
                // has been called.
                hp_cls_thread_frm_dgv_zeile = new cls_thread_frm_dgv_zeile(hp_frm_rechnung_erstellen, pc_enum.frm_arbeit_modus.datenbank_uebernahme);
                hp_cls_thread_frm_dgv_zeile.p_v_task_start(pc_enum.frm_typ_modus.positionen, null, hp_cls_BG_25_INVOICE_LINE);
                hf_return_06 = true;
                break;
            }
            hy = 0;

            //Verbindung beenden.
            hf_return_02 = false;
            // Every path through the blocks ends here, including breaks after a stop, so the
            // connection is closed once per call unless an exception escapes first.
            hf_return_02 = cls_fb_code.p_f_fb_db_schliessen();

            // Each table is passed to cls_dispose.p_f_dispose_datatable and replaced by its return
            // value. Tables that were never loaded are passed in as null.
            hp_DataTable_01 = cls_dispose.p_f_dispose_datatable(hp_DataTable_01);
            hp_DataTable_02 = cls_dispose.p_f_dispose_datatable(hp_DataTable_02);
            hp_DataTable_03 = cls_dispose.p_f_dispose_datatable(hp_DataTable_03);
            hp_DataTable_04 = cls_dispose.p_f_dispose_datatable(hp_DataTable_04);
            hp_DataTable_05 = cls_dispose.p_f_dispose_datatable(hp_DataTable_05);
            hp_DataTable_06 = cls_dispose.p_f_dispose_datatable(hp_DataTable_06);
            hp_cls_BG_25_INVOICE_LINE = null;
            hp_DataTable_01 = null;
            hp_DataTable_02 = null;
            hp_DataTable_03 = null;
            hp_DataTable_04 = null;
            hp_DataTable_05 = null;
            hp_DataTable_06 = null;
            hp_DataRows_01 = null;
            hp_DataRow_artikel = null;
            hp_DataRow_01 = null;
            hp_DataRow_02 = null;
            hp_DataRow_03 = null;
            hp_DataRow_04 = null;
            // True only after a line was handed to cls_thread_frm_dgv_zeile. Every other outcome,
            // including a stop, returns false.
            return hf_return_06;
        }
    }
}

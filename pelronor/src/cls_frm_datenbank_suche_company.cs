/*
 * Looks up one seller or buyer from a row of eight search criteria and copies the match into the
 * invoice being edited on a frm_rechnung_erstellen form. The constructor stores the search form,
 * whose criterion text box names serve as column names of that row, and the target form.
 * p_f_suche_ausfuehren then runs three single-pass blocks in order: input checks, a search through
 * two temporary database views that are dropped again, and loading the company, address and
 * identifier rows into the invoice objects before refreshing the form on its UI thread. All blocks
 * report through the shared flag cls_statics.p_eigenschaften.p_stop, and a stop raised in one
 * block skips the blocks after it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace pelronor
{
    #region cls_frm_datenbank_suche_company

    /// <summary>
    /// cls_frm_datenbank_suche_company
    /// </summary>
    internal class cls_frm_datenbank_suche_company
    {
        #region Properties

        // Formular
        internal System.Windows.Forms.Form p_form { get; set; } = null;

        // Formular
        private frm_datenbank_suche pr_frm_datenbank_suche { get; set; } = null;

        #endregion Properties

        #region Methods

        #region Construcktor cls_frm_datenbank_suche_company

        /// <summary>
        ///   cls_frm_datenbank_suche_company
        /// </summary>
        internal cls_frm_datenbank_suche_company(frm_datenbank_suche l_frm_datenbank_suche, System.Windows.Forms.Form l_form)
        {
            // Keeps the search form so its criterion text box Name values can address the columns
            // of the row passed to p_f_suche_ausfuehren. The target form is kept as given; the
            // search only goes on when its exact runtime type is frm_rechnung_erstellen.
            pr_frm_datenbank_suche = null;
            pr_frm_datenbank_suche = l_frm_datenbank_suche;

            p_form = null;
            p_form = l_form;
        }

        #endregion Construcktor cls_frm_datenbank_suche_company

        #region p_f_suche_ausfuehren

        /// <summary>
        ///   p_f_suche_ausfuehren
        /// </summary>
        internal bool p_f_suche_ausfuehren(System.Data.DataRow l_row, pc_enum.tabellen_typ pr_tabellen_typ)
        {
            // Returns true only when block three reaches its end, that is when exactly one
            // candidate was found, its company and address rows were loaded and the form update
            // was reached; every other path returns false. The method has a single return, so
            // every path, including stops and early breaks, falls through to the closing and
            // disposal steps at the end.
            cls_startwerte.p_v_default();


            // --------------------------------------------

            frm_rechnung_erstellen l_frm_rechnung_erstellen_03 = null;

            // Declared as cls_BG_99_COMPANY but later set to the invoice's seller or buyer object;
            // the tree node lookup in the form update uses its runtime type name, not this
            // declared type.
            cls_BG_99_COMPANY l_BG_X = null;

            cls_BG_99_POSTAL_ADDRESS l_BG_POSTAL_ADDRESS = null;

            cls_BG_99_IDENTIFIER l_identifier = null;

            // 01 is reused for the three search queries, 02 holds the company row, 03 the postal
            // address row and 04 the identifier rows; all four go through cls_dispose at the end.
            System.Data.DataTable dt_abfrage_01 = null;
            System.Data.DataTable dt_abfrage_02 = null;
            System.Data.DataTable dt_abfrage_03 = null;
            System.Data.DataTable dt_abfrage_04 = null;

            // Holds the identifier rows filtered by var_name, reused for each identifier kind in
            // turn.
            System.Data.DataRow[] l_row_schemeid = null;

            // Set only when the search finds a candidate; its first column is the company id used
            // by every lookup in block three, and null makes block three end at once.
            System.Data.DataRow l_row_effektiv = null;
            System.Data.DataRow l_row_firma_01 = null;
            System.Data.DataRow l_row_firma_02 = null;

            // l_text_vorlage is built once per search and formatted into l_text whenever a search
            // query does not return exactly one row.
            string l_text = null;
            string l_text_vorlage = null;

            // --------------------------------------------

            string pr_sql_in_view_company = null;
            string pr_sql_in_view_postal_address = null;
            string pr_sql_in_create = null;
            string pr_sql_in_select = null;
            string pr_sql_in_from = null;
            string pr_sql_in_where = null;
            string pr_sql_in_befehl = null;

            // Filled per table type: 01 is the company table, 02 its postal address table and 03
            // the id column shared by both tables and both views.
            string pr_sql_in_spalte_01 = null;
            string pr_sql_in_spalte_02 = null;
            string pr_sql_in_spalte_03 = null;


            // --------------------------------------------

            int l_anzahl_columns = 0;
            int l_anzahl_rows = 0;

            // l_try becomes true only when the copy step finishes; l_dispose receives the results
            // of the drop and close calls, which are not checked.
            bool l_try = false;
            bool l_dispose = false;

            // l_f_suche_ausfuehren holds the result of each CREATE VIEW; l_f_suche_company is the
            // method result and is set only at the end of block three.
            bool l_f_suche_ausfuehren = false;
            bool l_f_suche_company = false;

            // l_zaehler_err is raised before each checkpoint and passed as text to the error
            // handler, so each stop carries a fixed number: 1 null row, 2 wrong form, 3 company
            // view, 4 address view, 5 candidate query, 6 detail query, 7 id query, then 8 to 11
            // for the company, address and identifier lookups and the copy step. l_zaehler_try
            // numbers the two try blocks: 1 for copying, 2 for the form update.
            int l_zaehler_err = 0;
            int l_zaehler_try = 0;
            int l_zaehler_rows = 0;

            // l_if_01 gates all three single-pass loops: it starts at 1 and is set to 0 once a
            // stop is raised, and each loop counter starts at 1, so a body runs only while the
            // gate is still 1.
            byte l_if_01 = 0;
            byte l_do_01 = 0;
            byte l_do_02 = 0;
            byte l_do_03 = 0;



            // --------------------------------------------

            l_f_suche_company = false;

            l_if_01 = 1;
            l_do_01 = 1;
            // The body runs once: the counter starts equal to the gate and becomes 2 after the
            // first pass, so the condition fails. A break therefore jumps straight past the block
            // and serves as an early exit.
            for (; l_do_01 == l_if_01; l_do_01++)
            {
                l_zaehler_err += 1;

                // A null search row raises stop number 1. The shared flag is read just below, so a
                // stop that is still set at this point also ends the block.
                if (l_row == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }

            // Reset after the pass; only the gate decides whether the next blocks run.
            l_do_01 = 0;

            // Closing the gate makes the test 1 == 0 fail for the next loops, so neither the view
            // search nor the data copy runs, and no view names are set yet, so the stop path has
            // nothing to drop.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_if_01 = 0;
            }

            // --------------------------------------------

            l_do_02 = 1;
            for (; l_do_02 == l_if_01; l_do_02++)
            {
                l_zaehler_err += 1;

                // The exact type is compared, so a form derived from frm_rechnung_erstellen is
                // refused as well, with stop number 2. Block three casts p_form with as and relies
                // on this check having passed.
                if (p_form.GetType() != typeof(frm_rechnung_erstellen))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // --------------------------------------------

                string pr_kriterium_01 = string.Empty;
                string pr_kriterium_02 = string.Empty;
                string pr_kriterium_03 = string.Empty;
                string pr_kriterium_04 = string.Empty;
                string pr_kriterium_05 = string.Empty;
                string pr_kriterium_06 = string.Empty;
                string pr_kriterium_07 = string.Empty;
                string pr_kriterium_08 = string.Empty;

                // Each criterion is read from the row column named after the matching text box on
                // the search form, and single quotes are doubled so the value can sit inside a
                // quoted SQL literal: O'Brien becomes 'O''Brien'. A DBNull cell converts to an
                // empty string, which the queries below turn into an IS NULL test instead of an
                // equality.
                pr_kriterium_01 = System.Convert.ToString(l_row[pr_frm_datenbank_suche.p_tb_kriterium_01.Name]).Replace("'", "''");
                pr_kriterium_02 = System.Convert.ToString(l_row[pr_frm_datenbank_suche.p_tb_kriterium_02.Name]).Replace("'", "''");
                pr_kriterium_03 = System.Convert.ToString(l_row[pr_frm_datenbank_suche.p_tb_kriterium_03.Name]).Replace("'", "''");
                pr_kriterium_04 = System.Convert.ToString(l_row[pr_frm_datenbank_suche.p_tb_kriterium_04.Name]).Replace("'", "''");
                pr_kriterium_05 = System.Convert.ToString(l_row[pr_frm_datenbank_suche.p_tb_kriterium_05.Name]).Replace("'", "''");
                pr_kriterium_06 = System.Convert.ToString(l_row[pr_frm_datenbank_suche.p_tb_kriterium_06.Name]).Replace("'", "''");
                pr_kriterium_07 = System.Convert.ToString(l_row[pr_frm_datenbank_suche.p_tb_kriterium_07.Name]).Replace("'", "''");
                pr_kriterium_08 = System.Convert.ToString(l_row[pr_frm_datenbank_suche.p_tb_kriterium_08.Name]).Replace("'", "''");

                // --------------------------------------------

                pr_sql_in_spalte_01 = string.Empty;
                pr_sql_in_spalte_02 = string.Empty;
                pr_sql_in_spalte_03 = string.Empty;

                // Only these two table types set the names. The queries use the same column names
                // for seller and buyer and differ only in the two table names and the id column.
                if (pr_tabellen_typ == pc_enum.tabellen_typ.verkaeufer)
                {
                    pr_sql_in_spalte_01 = pc_txt.db_dt_SELLER;
                    pr_sql_in_spalte_02 = pc_txt.db_dt_SELLER_POSTAL_ADDRESS;
                    pr_sql_in_spalte_03 = "bits_verkaeufer_id";
                }
                else if (pr_tabellen_typ == pc_enum.tabellen_typ.kaeufer)
                {
                    pr_sql_in_spalte_01 = pc_txt.db_dt_BUYER;
                    pr_sql_in_spalte_02 = pc_txt.db_dt_BUYER_POSTAL_ADDRESS;
                    pr_sql_in_spalte_03 = "bits_kaeufer_id";
                }



                // --------------------------------------------

                l_text_vorlage = string.Empty;

                // Message shown when a search does not end with exactly one row; {0} is filled at
                // the point of use with the German word for seller or buyer.
                l_text_vorlage = l_text_vorlage + "Der {0} konnte nicht eindeutig ermittelt werden." + Environment.NewLine;
                l_text_vorlage = l_text_vorlage + "Die gefundenen {0} stimmen mit allen Daten dieser Suche überein." + Environment.NewLine;
                l_text_vorlage = l_text_vorlage + "Eventuell unterscheiden sich die {0} in zusätzlichen Daten die in der Suche nicht aufgelistet werden.";



                // --------------------------------------------

                l_row_effektiv = null;

                // --------------------------------------------

                pr_sql_in_view_company = string.Empty;

                // The name carries a date-time stamp from cls_texte so a run creates its own view,
                // and it is kept so both drop paths can find the view again.
                pr_sql_in_view_company = pr_sql_in_view_company + "BITS_TMP_ALLE_CO_" + cls_texte.p_f_datum_zeit_string();

                // --------------------------------------------

                pr_sql_in_create = string.Empty;
                // First view: ids of active company rows whose identifier and name match criteria
                // 1 and 2. With identifier DE123 and an empty name, a seller search builds CREATE
                // VIEW "BITS_TMP_ALLE_CO_<stamp>" AS SELECT "<seller table>"."bits_verkaeufer_id"
                // FROM "<seller table>" WHERE "<seller table>"."bits_aktiv" = TRUE AND "<seller
                // table>"."identifier" = 'DE123' AND "<seller table>"."name" IS NULL;
                pr_sql_in_create += "CREATE VIEW ";
                pr_sql_in_create += string.Format("\"{0}\"", pr_sql_in_view_company);

                pr_sql_in_select = string.Empty;
                pr_sql_in_select += " AS SELECT ";
                

                // Debug mode adds readable columns to the view for inspection; the search only
                // uses the id column.
                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "invoice_id");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "name");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "electronic_address");
                }

                // The id column is appended last and has no trailing comma, so it closes the
                // select list in both modes.
                pr_sql_in_select += string.Format("\"{0}\".\"{1}\"", pr_sql_in_spalte_01, pr_sql_in_spalte_03);

                pr_sql_in_from = string.Empty;
                pr_sql_in_from += " FROM ";
                pr_sql_in_from += string.Format("\"{0}\"", pr_sql_in_spalte_01);

                pr_sql_in_where = string.Empty;
                pr_sql_in_where += " WHERE ";
                // Only active company rows count. Each criterion is then added as an equality when
                // present or as IS NULL when empty, so an empty search field matches only rows
                // where that column is NULL, not rows holding an empty string.
                pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = TRUE", pr_sql_in_spalte_01, "bits_aktiv");

                // The AND is added without a condition because the identifier test below always
                // adds either an equality or an IS NULL term.
                pr_sql_in_where += " AND ";

                if (!string.IsNullOrEmpty(pr_kriterium_01))
                {
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_01, "identifier", pr_kriterium_01);
                }
                else
                {
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_01, "identifier");
                }

                if (!string.IsNullOrEmpty(pr_kriterium_02))
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_01, "name", pr_kriterium_02);
                }
                else
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_01, "name");
                }

                if (!string.IsNullOrEmpty(pr_kriterium_05))
                {
                    cls_statics.p_eigenschaften.p_dummy = pr_sql_in_where + " AND ";
                    cls_statics.p_eigenschaften.p_dummy = pr_sql_in_where + string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_01, "electronic_address", pr_kriterium_05);
                }
                else
                {
                    cls_statics.p_eigenschaften.p_dummy = pr_sql_in_where + " AND ";
                    cls_statics.p_eigenschaften.p_dummy = pr_sql_in_where + string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_01, "electronic_address");
                }

                pr_sql_in_befehl = string.Empty;
                // Parts are joined in a fixed order: CREATE VIEW, AS SELECT list, FROM, WHERE and
                // a closing semicolon.
                pr_sql_in_befehl = pr_sql_in_befehl + pr_sql_in_create + pr_sql_in_select + pr_sql_in_from + pr_sql_in_where + ";";

                // --------------------------------------------

                l_f_suche_ausfuehren = false;
                // The CREATE VIEW goes through the write call, which reports success as a bool.
                // False raises stop number 3 and leaves block two; the view name is already set,
                // so the stop path after the loop still tries to drop it.
                l_f_suche_ausfuehren = cls_fb_code.p_f_fb_datenbank_schreiben(
                    pr_sql_in_befehl,
                    false);

                l_zaehler_err += 1;

                if (!l_f_suche_ausfuehren)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // --------------------------------------------

                pr_sql_in_view_postal_address = string.Empty;

                // Stamped the same way as the company view name; set before the CREATE runs, so
                // the stop path can find it.
                pr_sql_in_view_postal_address = pr_sql_in_view_postal_address + "BITS_TMP_ALLE_CO_POSTAL_ADDRESS_" + cls_texte.p_f_datum_zeit_string();

                // --------------------------------------------

                pr_sql_in_create = string.Empty;
                pr_sql_in_create += "CREATE VIEW ";
                pr_sql_in_create += string.Format("\"{0}\"", pr_sql_in_view_postal_address);

                pr_sql_in_select = string.Empty;
                pr_sql_in_select += " AS SELECT ";

                if (cls_statics.p_eigenschaften.p_ini_debug_mode)
                {
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "invoice_id");                  
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "address_line_1");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "address_line_2");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "post_code");                   
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "city");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "country_code");
                }

                pr_sql_in_select += string.Format("\"{0}\".\"{1}\"", pr_sql_in_spalte_02, pr_sql_in_spalte_03);

                pr_sql_in_from = string.Empty;
                pr_sql_in_from += " FROM ";
                // The first view and the address table are both listed in FROM; their join is made
                // by the id equality in the WHERE clause.
                pr_sql_in_from += string.Format("\"{0}\", ", pr_sql_in_view_company);
                pr_sql_in_from += string.Format("\"{0}\"", pr_sql_in_spalte_02);

                pr_sql_in_where = string.Empty;
                pr_sql_in_where += " WHERE ";
                pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = TRUE", pr_sql_in_spalte_02, "bits_aktiv");

                pr_sql_in_where += " AND ";
                // Joining the first view to the address table over the shared id column limits the
                // addresses to companies that passed the first view.
                pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pr_sql_in_view_company, pr_sql_in_spalte_03, pr_sql_in_spalte_02, pr_sql_in_spalte_03);                

                if (!string.IsNullOrEmpty(pr_kriterium_03))
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "address_line_1", pr_kriterium_03);
                }
                else
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "address_line_1");
                }

                if (!string.IsNullOrEmpty(pr_kriterium_04))
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "city", pr_kriterium_04);
                }
                else
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "city");
                }

                if (!string.IsNullOrEmpty(pr_kriterium_06))
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "address_line_2", pr_kriterium_06);
                }
                else
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "address_line_2");
                }

                if (!string.IsNullOrEmpty(pr_kriterium_07))
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "post_code", pr_kriterium_07);
                }
                else
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "post_code");
                }

                if (!string.IsNullOrEmpty(pr_kriterium_08))
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "country_code", pr_kriterium_08);
                }
                else
                {
                    pr_sql_in_where += " AND ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "country_code");
                }

                pr_sql_in_befehl = string.Empty;
                pr_sql_in_befehl = pr_sql_in_befehl + pr_sql_in_create + pr_sql_in_select + pr_sql_in_from + pr_sql_in_where + ";";

                // --------------------------------------------

                l_f_suche_ausfuehren = false;
                // A failure raises stop number 4; the first view already exists here and is
                // dropped by the stop path after the loop.
                l_f_suche_ausfuehren = cls_fb_code.p_f_fb_datenbank_schreiben(
                    pr_sql_in_befehl,
                    false);

                l_zaehler_err += 1;

                if (!l_f_suche_ausfuehren)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        false,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }


                // --------------------------------------------

                pr_sql_in_select = string.Empty;
                // Candidate query: joins the company table, address table and second view over the
                // id column and lists the fields a search shows. DISTINCT collapses candidates
                // whose listed fields are all equal, so the count below is the number of different
                // field combinations, not of companies.
                pr_sql_in_select += "SELECT DISTINCT ";

                pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "identifier");
                pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "name");

                pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "address_line_1");
                pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "address_line_2");
                pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "post_code");
                pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "city");
                pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "country_code");
                pr_sql_in_select += string.Format("\"{0}\".\"{1}\"", pr_sql_in_spalte_01, "electronic_address");

                pr_sql_in_from = string.Empty;
                pr_sql_in_from += " FROM ";
                pr_sql_in_from += string.Format("\"{0}\", ", pr_sql_in_spalte_01);
                pr_sql_in_from += string.Format("\"{0}\", ", pr_sql_in_spalte_02);
                pr_sql_in_from += string.Format("\"{0}\"", pr_sql_in_view_postal_address);

                pr_sql_in_where = string.Empty;
                pr_sql_in_where += " WHERE ";
                pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = TRUE ", pr_sql_in_spalte_01, "bits_aktiv");

                pr_sql_in_where += " AND ";
                // These two id equalities tie the company row and the address row to the ids kept
                // in the second view.
                pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pr_sql_in_spalte_01, pr_sql_in_spalte_03, pr_sql_in_view_postal_address, pr_sql_in_spalte_03);

                pr_sql_in_where += " AND ";
                pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pr_sql_in_spalte_02, pr_sql_in_spalte_03, pr_sql_in_view_postal_address, pr_sql_in_spalte_03);

                pr_sql_in_befehl = string.Empty;
                pr_sql_in_befehl = pr_sql_in_befehl + pr_sql_in_select + pr_sql_in_from + pr_sql_in_where + ";";

                // --------------------------------------------

                dt_abfrage_01 = null;
                // The read call returns null on failure, which raises stop number 5.
                dt_abfrage_01 = cls_fb_code.p_f_fb_db_daten_auslesen(
                    pr_sql_in_befehl,
                    false);

                l_zaehler_err += 1;

                if (dt_abfrage_01 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anzahl_columns = 0;
                l_anzahl_columns = dt_abfrage_01.Columns.Count;

                l_anzahl_rows = 0;
                l_anzahl_rows = dt_abfrage_01.Rows.Count;

                // Zero or several rows both show the same information message and leave
                // l_row_effektiv null, so block three ends at once and the method returns false
                // without a stop. Example: two active sellers that match all criteria but have
                // different electronic addresses give two distinct rows here.
                if (l_anzahl_rows != 1)
                {
                    l_text = string.Empty;

                    // For a table type other than seller or buyer, l_text stays empty and the
                    // message box shows no text.
                    if (pr_tabellen_typ == pc_enum.tabellen_typ.verkaeufer)
                    {
                        l_text = string.Format(l_text_vorlage, "Verkäufer");
                    }
                    else if (pr_tabellen_typ == pc_enum.tabellen_typ.kaeufer)
                    {
                        l_text = string.Format(l_text_vorlage, "Käufer");
                    }

                    cls_msgbox.p_f_frm_msgbox_information_ok(l_text, false, null, true);
                }
                else
                {
                    // --------------------------------------------

                    pr_sql_in_select = string.Empty;
                    // Exactly one candidate: a second query reads the full company and address
                    // fields, joining the two tables directly and filtering by criteria 2, 3, 4,
                    // 6, 7 and 8; the identifier criterion is not part of this filter.
                    pr_sql_in_select += "SELECT DISTINCT ";

                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "name");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "trading_name");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "identifier");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "legal_registration_identifier");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "vat_identifier");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "tax_registration_identifier");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "additional_legal_information");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_01, "electronic_address");

                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "address_line_1");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "address_line_2");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "address_line_3");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "post_code");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "city");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\", ", pr_sql_in_spalte_02, "country_subdivision");
                    pr_sql_in_select += string.Format("\"{0}\".\"{1}\"", pr_sql_in_spalte_02, "country_code");

                    pr_sql_in_from = string.Empty;
                    pr_sql_in_from += " FROM ";
                    pr_sql_in_from += string.Format("\"{0}\", ", pr_sql_in_spalte_01);
                    pr_sql_in_from += string.Format("\"{0}\"", pr_sql_in_spalte_02);

                    pr_sql_in_where = string.Empty;
                    pr_sql_in_where += " WHERE ";
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = TRUE ", pr_sql_in_spalte_01, "bits_aktiv");

                    pr_sql_in_where += " AND ";
                    // Without this id equality the two tables in FROM would pair every company row
                    // with every address row.
                    pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = \"{2}\".\"{3}\"", pr_sql_in_spalte_01, pr_sql_in_spalte_03, pr_sql_in_spalte_02, pr_sql_in_spalte_03);

                    if (!string.IsNullOrEmpty(pr_kriterium_02))
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_01, "name", pr_kriterium_02);
                    }
                    else
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_01, "name");
                    }

                    if (!string.IsNullOrEmpty(pr_kriterium_03))
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "address_line_1", pr_kriterium_03);
                    }
                    else
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "address_line_1");
                    }

                    if (!string.IsNullOrEmpty(pr_kriterium_04))
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "city", pr_kriterium_04);
                    }
                    else
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "city");
                    }

                    if (!string.IsNullOrEmpty(pr_kriterium_06))
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "address_line_2", pr_kriterium_06);
                    }
                    else
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "address_line_2");
                    }

                    if (!string.IsNullOrEmpty(pr_kriterium_07))
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "post_code", pr_kriterium_07);
                    }
                    else
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "post_code");
                    }

                    if (!string.IsNullOrEmpty(pr_kriterium_08))
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_02, "country_code", pr_kriterium_08);
                    }
                    else
                    {
                        pr_sql_in_where += " AND ";
                        pr_sql_in_where += string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_02, "country_code");
                    }

                    if (!string.IsNullOrEmpty(pr_kriterium_08))
                    {
                        cls_statics.p_eigenschaften.p_dummy = pr_sql_in_where + " AND ";
                        cls_statics.p_eigenschaften.p_dummy = pr_sql_in_where + string.Format("\"{0}\".\"{1}\" = '{2}'", pr_sql_in_spalte_01, "electronic_address", pr_kriterium_08);
                    }
                    else
                    {
                        cls_statics.p_eigenschaften.p_dummy = pr_sql_in_where + " AND ";
                        cls_statics.p_eigenschaften.p_dummy = pr_sql_in_where + string.Format("\"{0}\".\"{1}\" IS NULL", pr_sql_in_spalte_01, "electronic_address");
                    }

                    pr_sql_in_befehl = string.Empty;
                    pr_sql_in_befehl = pr_sql_in_befehl + pr_sql_in_select + pr_sql_in_from + pr_sql_in_where + ";";

                    // --------------------------------------------

                    dt_abfrage_01 = null;
                    dt_abfrage_01 = cls_fb_code.p_f_fb_db_daten_auslesen(
                        pr_sql_in_befehl,
                        false);

                    l_zaehler_err += 1;

                    // The read failing raises stop number 6.
                    if (dt_abfrage_01 == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            String.Format("{0}",
                            l_zaehler_err));
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_anzahl_columns = 0;
                    l_anzahl_columns = dt_abfrage_01.Columns.Count;

                    l_anzahl_rows = 0;
                    l_anzahl_rows = dt_abfrage_01.Rows.Count;

                    // A count other than one only shows the message here; there is no break, so
                    // the id is still read from the second view below.
                    if (l_anzahl_rows != 1)
                    {
                        l_text = string.Empty;

                        if (pr_tabellen_typ == pc_enum.tabellen_typ.verkaeufer)
                        {
                            l_text = string.Format(l_text_vorlage, "Verkäufer");
                        }
                        else if (pr_tabellen_typ == pc_enum.tabellen_typ.kaeufer)
                        {
                            l_text = string.Format(l_text_vorlage, "Käufer");
                        }

                        cls_msgbox.p_f_frm_msgbox_information_ok(l_text, false, null, true);
                    }

                    // --------------------------------------------

                    pr_sql_in_select = string.Empty;
                    // Reads the id column of the second view without a WHERE clause or ORDER BY.
                    // The first returned row becomes the chosen company, so when the view holds
                    // several rows the database's row order decides which one.
                    pr_sql_in_select += "SELECT ";

                    pr_sql_in_select += string.Format("\"{0}\"", pr_sql_in_spalte_03);

                    pr_sql_in_from = string.Empty;
                    pr_sql_in_from += " FROM ";
                    pr_sql_in_from += string.Format("\"{0}\"", pr_sql_in_view_postal_address);

                    pr_sql_in_where = string.Empty;

                    pr_sql_in_befehl = string.Empty;
                    pr_sql_in_befehl = pr_sql_in_befehl + pr_sql_in_select + pr_sql_in_from + pr_sql_in_where + ";";

                    // --------------------------------------------

                    dt_abfrage_01 = null;
                    dt_abfrage_01 = cls_fb_code.p_f_fb_db_daten_auslesen(
                        pr_sql_in_befehl,
                        false);

                    l_zaehler_err += 1;

                    // The read failing raises stop number 7.
                    if (dt_abfrage_01 == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            String.Format("{0}",
                            l_zaehler_err));
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_anzahl_columns = 0;
                    l_anzahl_columns = dt_abfrage_01.Columns.Count;

                    l_anzahl_rows = 0;
                    l_anzahl_rows = dt_abfrage_01.Rows.Count;

                    l_row_effektiv = null;

                    // An empty result leaves l_row_effektiv null, which block three treats as no
                    // match.
                    if (l_anzahl_rows > 0)
                    {
                        l_row_effektiv = dt_abfrage_01.Rows[0];
                    }
                }

                // --------------------------------------------

                l_dispose = false;
                // On the normal path both views are dropped here, the address view first because
                // it is defined on the company view. Neither drop result is checked.
                l_dispose = cls_fb_code.p_f_view_loeschen(
                    (pr_sql_in_view_postal_address),
                    false);

                // --------------------------------------------

                l_dispose = false;
                l_dispose = cls_fb_code.p_f_view_loeschen(
                    (pr_sql_in_view_company),
                    false);
            }

            l_do_02 = 0;

            // After a stop inside block two the drops above were skipped, so any view whose name
            // was already set is dropped here. A name is set before its CREATE VIEW runs, so a
            // drop may be tried on a view that was never created; the result is ignored either
            // way. Closing the gate then skips block three.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                if (!string.IsNullOrEmpty(pr_sql_in_view_postal_address))
                {
                    l_dispose = cls_fb_code.p_f_view_loeschen(
                        (pr_sql_in_view_postal_address),
                        false);
                }

                if (!string.IsNullOrEmpty(pr_sql_in_view_company))
                {
                    l_dispose = cls_fb_code.p_f_view_loeschen(
                        (pr_sql_in_view_company),
                        false);
                }

                l_if_01 = 0;
            }

            // --------------------------------------------

            l_do_03 = 1;
            // Block three runs only when no stop was raised; it loads the chosen company into the
            // invoice.
            for (; l_do_03 == l_if_01; l_do_03++)
            {
                // l_row_effektiv is null after a failed or ambiguous search, which ends this block
                // quietly and keeps the result false.
                if (l_row_effektiv == null)
                {
                    break;
                }

                // --------------------------------------------

                l_frm_rechnung_erstellen_03 = null;
                // The form type was checked in block two, which is the only place l_row_effektiv
                // gets set, so this cast is reached only after that check passed.
                l_frm_rechnung_erstellen_03 = p_form as frm_rechnung_erstellen;

                l_BG_X = null;
                l_BG_POSTAL_ADDRESS = null;

                string l_invoice_id_spalte_name = string.Empty;
                string l_postal_address_spalte_name = string.Empty;

                // --------------------------------------------

                if (pr_tabellen_typ == pc_enum.tabellen_typ.verkaeufer)
                {
                    // A seller search fills the invoice's BG_04_SELLER and its postal address, a
                    // buyer search BG_07_BUYER. The objects are changed in place through these
                    // references.
                    l_BG_X = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_04_SELLER;
                    l_BG_POSTAL_ADDRESS = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS;

                    // These are the same table constants that block two stored in
                    // pr_sql_in_spalte_01 and pr_sql_in_spalte_02.
                    l_invoice_id_spalte_name = pc_txt.db_dt_SELLER;
                    l_postal_address_spalte_name = pc_txt.db_dt_SELLER_POSTAL_ADDRESS;
                }
                else if (pr_tabellen_typ == pc_enum.tabellen_typ.kaeufer)
                {
                    l_BG_X = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_07_BUYER;
                    l_BG_POSTAL_ADDRESS = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS;

                    l_invoice_id_spalte_name = pc_txt.db_dt_BUYER;
                    l_postal_address_spalte_name = pc_txt.db_dt_BUYER_POSTAL_ADDRESS;
                }

                // --------------------------------------------

                pr_sql_in_select = string.Empty;
                // Reads the whole active company row for the chosen id. The id is written without
                // quotes, as the text form of the cell: id 42 gives "bits_verkaeufer_id" = 42 for
                // a seller.
                pr_sql_in_select += "SELECT * FROM ";
                pr_sql_in_select += string.Format("\"{0}\"", l_invoice_id_spalte_name);

                pr_sql_in_where = string.Empty;
                pr_sql_in_where += " WHERE ";
                pr_sql_in_where += string.Format("\"{0}\" = TRUE", "bits_aktiv");
                pr_sql_in_where += " AND ";
                pr_sql_in_where += string.Format("\"{0}\" = {1}", pr_sql_in_spalte_03, l_row_effektiv[0]);

                pr_sql_in_befehl = string.Empty;
                pr_sql_in_befehl = pr_sql_in_befehl + pr_sql_in_select + pr_sql_in_where + ";";

                // --------------------------------------------

                dt_abfrage_02 = null;
                dt_abfrage_02 = cls_fb_code.p_f_fb_db_daten_auslesen(
                    pr_sql_in_befehl,
                    false);

                l_zaehler_err += 1;

                // The read failing raises stop number 8.
                if (dt_abfrage_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anzahl_rows = 0;
                l_anzahl_rows = dt_abfrage_02.Rows.Count;

                // No active row or several active rows with that id end block three without a
                // message or a stop, and the method returns false.
                if (l_anzahl_rows != 1)
                {
                    break;
                }

                // --------------------------------------------

                pr_sql_in_select = string.Empty;
                // Same lookup on the postal address table with the same id; failure is stop number
                // 9, and a count other than one again ends the block quietly.
                pr_sql_in_select += "SELECT * FROM ";
                pr_sql_in_select += string.Format("\"{0}\"", l_postal_address_spalte_name);

                pr_sql_in_where = string.Empty;
                pr_sql_in_where += " WHERE ";
                pr_sql_in_where += string.Format("\"{0}\" = TRUE", "bits_aktiv");
                pr_sql_in_where += " AND ";
                pr_sql_in_where += string.Format("\"{0}\" = {1}", pr_sql_in_spalte_03, l_row_effektiv[0]);

                pr_sql_in_befehl = string.Empty;
                pr_sql_in_befehl = pr_sql_in_befehl + pr_sql_in_select + pr_sql_in_where + ";";

                // --------------------------------------------

                dt_abfrage_03 = null;
                dt_abfrage_03 = cls_fb_code.p_f_fb_db_daten_auslesen(
                    pr_sql_in_befehl,
                    false);

                l_zaehler_err += 1;

                if (dt_abfrage_03 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anzahl_rows = 0;
                l_anzahl_rows = dt_abfrage_03.Rows.Count;

                if (l_anzahl_rows != 1)
                {
                    break;
                }

                // --------------------------------------------

                pr_sql_in_select = string.Empty;
                // Identifier rows are matched by the company row's invoice_id rather than by the
                // company id, plus the fixed bg_name text for the table type and a non-null
                // identifier. Any row count, including zero, is accepted.
                pr_sql_in_select += "SELECT * FROM ";
                pr_sql_in_select += string.Format("\"{0}\"", pc_txt.db_dt_IDENTIFIER);

                pr_sql_in_where = string.Empty;
                pr_sql_in_where += " WHERE ";
                pr_sql_in_where += string.Format("\"{0}\" = TRUE", "bits_aktiv");
                pr_sql_in_where += " AND ";

                if (pr_tabellen_typ == pc_enum.tabellen_typ.verkaeufer)
                {
                    pr_sql_in_where += string.Format("\"{0}\" = '{1}'", "bg_name", "cls_BG_04_SELLER");
                }
                else if (pr_tabellen_typ == pc_enum.tabellen_typ.kaeufer)
                {
                    pr_sql_in_where += string.Format("\"{0}\" = '{1}'", "bg_name", "cls_BG_07_BUYER");
                }

                pr_sql_in_where += " AND ";
                pr_sql_in_where += string.Format("\"{0}\" IS NOT NULL", "identifier");
                pr_sql_in_where += " AND ";
                // invoice_id comes from the single company row and, like the id above, is written
                // without quotes.
                pr_sql_in_where += string.Format("\"{0}\" = {1}", "invoice_id", dt_abfrage_02.Rows[0]["invoice_id"]);

                pr_sql_in_befehl = string.Empty;
                pr_sql_in_befehl = pr_sql_in_befehl + pr_sql_in_select + pr_sql_in_where + ";";

                // --------------------------------------------

                dt_abfrage_04 = null;
                dt_abfrage_04 = cls_fb_code.p_f_fb_db_daten_auslesen(
                    pr_sql_in_befehl,
                    false);

                l_zaehler_err += 1;

                // The read failing raises stop number 10.
                if (dt_abfrage_04 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anzahl_rows = 0;
                l_anzahl_rows = dt_abfrage_04.Rows.Count;

                // --------------------------------------------
                // --------------------------------------------

                try
                {
                    // Copies the company row into the seller or buyer object. NULL cells become
                    // empty strings through Convert.ToString; a missing column throws and jumps to
                    // the catch, and fields assigned before it keep their new values.
                    l_zaehler_try += 1;

                    l_try = false;

                    // --------------------------------------------

                    l_row_firma_01 = null;
                    l_row_firma_01 = dt_abfrage_02.Rows[0];

                    l_BG_X.name = System.Convert.ToString(l_row_firma_01["name"]);
                    l_BG_X.trading_name = System.Convert.ToString(l_row_firma_01["trading_name"]);

                    // DataTable.Select filters the identifier rows in memory by var_name. Each row
                    // named identifier is appended to p_liste_identifier with a running index 0,
                    // 1, 2 in the order returned; the list is not emptied here, so entries already
                    // in it stay.
                    l_row_schemeid = dt_abfrage_04.Select(string.Format("{0} = '{1}'", "var_name", "identifier"));
                    l_zaehler_rows = 0;
                    foreach (System.Data.DataRow l_row_identifier in l_row_schemeid)
                    {
                        l_identifier = null;
                        // Arguments are the company table name, the field name identifier, the
                        // running index, and the row's identifier and scheme_id as text.
                        l_identifier = new cls_BG_99_IDENTIFIER(l_invoice_id_spalte_name, "identifier", l_zaehler_rows, System.Convert.ToString(l_row_identifier["identifier"]), System.Convert.ToString(l_row_identifier["scheme_id"]));
                        l_BG_X.p_liste_identifier.Add(l_identifier);
                        l_zaehler_rows += 1;
                    }

                    l_row_schemeid = dt_abfrage_04.Select(string.Format("{0} = '{1}'", "var_name", "legal_registration_identifier"));
                    // For each single identifier: no identifier row means the value comes from the
                    // company row's own column and scheme_id keeps its current value; exactly one
                    // row supplies both identifier and scheme_id; two or more rows match neither
                    // branch and leave the field unchanged. Example: with no vat_identifier row,
                    // vat_identifier.identifier gets the company's vat_identifier column.
                    if (l_row_schemeid.Length == 0)
                    {
                        l_BG_X.legal_registration_identifier.identifier = System.Convert.ToString(l_row_firma_01["legal_registration_identifier"]);
                    }
                    else if (l_row_schemeid.Length == 1)
                    {
                        l_BG_X.legal_registration_identifier.identifier = System.Convert.ToString(l_row_schemeid[0]["identifier"]);
                        l_BG_X.legal_registration_identifier.scheme_id = System.Convert.ToString(l_row_schemeid[0]["scheme_id"]);
                    }

                    l_row_schemeid = dt_abfrage_04.Select(string.Format("{0} = '{1}'", "var_name", "vat_identifier"));
                    if (l_row_schemeid.Length == 0)
                    {
                        l_BG_X.vat_identifier.identifier = System.Convert.ToString(l_row_firma_01["vat_identifier"]);
                    }
                    else if (l_row_schemeid.Length == 1)
                    {
                        l_BG_X.vat_identifier.identifier = System.Convert.ToString(l_row_schemeid[0]["identifier"]);
                        l_BG_X.vat_identifier.scheme_id = System.Convert.ToString(l_row_schemeid[0]["scheme_id"]);
                    }

                    l_row_schemeid = dt_abfrage_04.Select(string.Format("{0} = '{1}'", "var_name", "tax_registration_identifier"));
                    if (l_row_schemeid.Length == 0)
                    {
                        l_BG_X.tax_registration_identifier.identifier = System.Convert.ToString(l_row_firma_01["tax_registration_identifier"]);
                    }
                    else if (l_row_schemeid.Length == 1)
                    {
                        l_BG_X.tax_registration_identifier.identifier = System.Convert.ToString(l_row_schemeid[0]["identifier"]);
                        l_BG_X.tax_registration_identifier.scheme_id = System.Convert.ToString(l_row_schemeid[0]["scheme_id"]);
                    }

                    // additional_legal_information has no identifier rows and is always taken from
                    // the company row.
                    l_BG_X.additional_legal_information = System.Convert.ToString(l_row_firma_01["additional_legal_information"]);

                    // Electronic address follows the same zero, one or several rule, falling back
                    // to the company row's electronic_address column.
                    l_row_schemeid = dt_abfrage_04.Select(string.Format("{0} = '{1}'", "var_name", "electronic_address"));
                    if (l_row_schemeid.Length == 0)
                    {
                        l_BG_X.electronic_address.identifier = System.Convert.ToString(l_row_firma_01["electronic_address"]);
                    }
                    else if (l_row_schemeid.Length == 1)
                    {
                        l_BG_X.electronic_address.identifier = System.Convert.ToString(l_row_schemeid[0]["identifier"]);
                        l_BG_X.electronic_address.scheme_id = System.Convert.ToString(l_row_schemeid[0]["scheme_id"]);
                    }

                    // The zgf columns are copied straight from the company row; zgf_uri fills the
                    // identifier part of zgf_uri and zgf_tax_registration fills only the scheme_id
                    // part of zgf_tax_registration.
                    l_BG_X.zgf_name = System.Convert.ToString(l_row_firma_01["zgf_name"]);
                    l_BG_X.zgf_description = System.Convert.ToString(l_row_firma_01["zgf_description"]);
                    l_BG_X.zgf_uri_universal_communication = System.Convert.ToString(l_row_firma_01["zgf_uri_universal_communication"]);
                    l_BG_X.zgf_uri.identifier = System.Convert.ToString(l_row_firma_01["zgf_uri"]);
                    l_BG_X.zgf_tax_registration.scheme_id = System.Convert.ToString(l_row_firma_01["zgf_tax_registration"]);
                    l_BG_X.zgf_org_unit = System.Convert.ToString(l_row_firma_01["zgf_org_unit"]);
                    l_BG_X.zgf_fax_no = System.Convert.ToString(l_row_firma_01["zgf_fax_no"]);

                    // --------------------------------------------

                    l_row_firma_02 = null;
                    // Address fields come from the single active address row read with the same
                    // id.
                    l_row_firma_02 = dt_abfrage_03.Rows[0];

                    l_BG_POSTAL_ADDRESS.address_line_1 = System.Convert.ToString(l_row_firma_02["address_line_1"]);
                    l_BG_POSTAL_ADDRESS.address_line_2 = System.Convert.ToString(l_row_firma_02["address_line_2"]);
                    l_BG_POSTAL_ADDRESS.address_line_3 = System.Convert.ToString(l_row_firma_02["address_line_3"]);

                    l_BG_POSTAL_ADDRESS.city = System.Convert.ToString(l_row_firma_02["city"]);
                    l_BG_POSTAL_ADDRESS.post_code = System.Convert.ToString(l_row_firma_02["post_code"]);
                    l_BG_POSTAL_ADDRESS.country_subdivision = System.Convert.ToString(l_row_firma_02["country_subdivision"]);
                    l_BG_POSTAL_ADDRESS.country_code = System.Convert.ToString(l_row_firma_02["country_code"]);

                    // --------------------------------------------

                    l_try = true;
                }
                catch (System.Exception l_exep)
                {
                    // An exception raises the stop through the try handler with try number 1;
                    // l_try stays false, so the check below also raises stop number 11.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        l_exep,
                        false,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_try));
                }

                l_zaehler_err += 1;

                // l_try is true only when every assignment in the try block completed.
                if (!l_try)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    l_zaehler_try += 1;

                    // Control.Invoke runs the delegate on the thread that owns the form and waits
                    // for it, so the refresh sees the values just copied. It refreshes the current
                    // tab page, re-checks which fields to show under the tree node keyed by the
                    // target object's runtime type name, then runs the identifier prefill for that
                    // object.
                    l_frm_rechnung_erstellen_03.Invoke(new MethodInvoker(delegate
                    {
                        l_frm_rechnung_erstellen_03.p_v_aktuelle_tabpage_aktualisieren();
                        // TreeNodeCollection's string indexer returns the node whose Key matches,
                        // or null when no node has that key.
                        cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
                            l_frm_rechnung_erstellen_03.p_trv.Nodes[l_BG_X.GetType().Name], null);
                        cls_vorbefuellen.pr_v_vorbefuellen_BG_04_07_identifier(l_frm_rechnung_erstellen_03, l_BG_X);
                    }));
                }
                catch (System.Exception l_exep)
                {
                    // An exception here, for example from Invoke on a form whose handle is not yet
                    // created, raises a stop with try number 2.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        l_exep,
                        false,
                        true,
                        false,
                        String.Format("{0}",
                        l_zaehler_try));
                }

                // Set after the form update even when that update threw; only the breaks earlier
                // in block three keep the result false.
                l_f_suche_company = true;
            }

            l_do_03 = 0;

            // --------------------------------------------

            l_dispose = false;
            // Runs on every path, because every exit from the three blocks is a break that lands
            // here; its result is not checked.
            l_dispose = cls_fb_code.p_f_fb_db_schliessen();

            // --------------------------------------------

            dt_abfrage_01 = cls_dispose.p_f_dispose_datatable(dt_abfrage_01);

            // Each table goes through cls_dispose and is set to null below along with the other
            // references; by now dt_abfrage_01 holds only the last of the search results read into
            // it.
            dt_abfrage_02 = cls_dispose.p_f_dispose_datatable(dt_abfrage_02);

            dt_abfrage_03 = cls_dispose.p_f_dispose_datatable(dt_abfrage_03);

            dt_abfrage_04 = cls_dispose.p_f_dispose_datatable(dt_abfrage_04);

            l_frm_rechnung_erstellen_03 = null;

            l_BG_X = null;

            l_BG_POSTAL_ADDRESS = null;

            l_identifier = null;

            dt_abfrage_01 = null;
            dt_abfrage_02 = null;
            dt_abfrage_03 = null;
            dt_abfrage_04 = null;

            l_row_schemeid = null;

            l_row_effektiv = null;
            l_row_firma_01 = null;
            l_row_firma_02 = null;

            // --------------------------------------------

            return l_f_suche_company;
        }

        #endregion p_f_suche_ausfuehren

        #endregion Methods
    }

    #endregion cls_frm_datenbank_suche_company
}

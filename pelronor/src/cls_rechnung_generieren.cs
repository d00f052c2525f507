/*
 * Loads one stored invoice from the database into a new cls_rechnung object tree, then either
 * shows it in a form or saves it as an e-invoice through the ZUGFeRD library's InvoiceDescriptor.
 * p_f_rechnung_generieren copies the selected invoice's rows into the tables of the new
 * cls_rechnung. It then calls one fill method per business group in a fixed order, and each maps
 * its table onto p_xrechnung.p_BG_00_INVOICE. The identifier step runs last because it writes into
 * objects the earlier steps built. Failures set the global flag cls_statics.p_eigenschaften.p_stop
 * instead of reaching the caller, and p_v_initialisieren must run first.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace pelronor
{
    /// <summary>
    /// klasse für das generieren der rechnungen aus datenbank
    /// </summary>
    internal class cls_rechnung_generieren
    {
        /// <summary>
        /// The invoice being rebuilt. A new cls_rechnung is created per run. Every fill method
        /// reads from its p_liste_datenbank_tabellen and writes into its p_xrechnung tree.
        /// </summary>
        private cls_rechnung pr_rechnung_02 { get; set; } = null;

        /// <summary>
        /// The search form whose grid's current row supplies the invoice id. While it is null,
        /// p_f_rechnung_generieren leaves its loop at once and returns false.
        /// </summary>
        private frm_suche_02 pr_frm_suche_02 { get; set; } = null;

        /// <summary>
        /// The invoice-line table of the current run, set by the BG_25 step.
        /// pr_f_invoice_line_rekursiv removes each row it turns into a line, so after the build the
        /// table holds only rows that were not placed.
        /// </summary>
        private DataTable pr_tabelle_invoice_line { get; set; } = null;

        /// <summary>
        /// The per-line price table. It is read and trimmed by row position together with the line
        /// table, so its row n must belong to line row n.
        /// </summary>
        private DataTable pr_tabelle_invoice_line_price_details { get; set; } = null;

        /// <summary>
        /// The per-line VAT table, paired with the line table by row position in the same way as
        /// the price table.
        /// </summary>
        private DataTable pr_tabelle_invoice_line_vat_information { get; set; } = null;

        /// <summary>
        /// The per-line item table, paired with the line table by row position. Its name,
        /// description and classification texts end up in BG_31_INVOICE_LINE_ITEM_INFORMATION.
        /// </summary>
        private DataTable pr_tabelle_invoice_line_item_information { get; set; } = null;

        /// <summary>
        /// The per-line period table, paired with the line table by row position. Its start and end
        /// dates may be DBNull.
        /// </summary>
        private DataTable pr_tabelle_invoice_line_period { get; set; } = null;

        /// <summary>
        /// The line-allowance table. It is fetched with the other line tables in the BG_25 step and
        /// released with them.
        /// </summary>
        private DataTable pr_tabelle_invoice_line_allowance { get; set; } = null;

        /// <summary>
        /// The line-charge table. It is fetched and released together with the other line tables in
        /// the BG_25 step.
        /// </summary>
        private DataTable pr_tabelle_invoice_line_charge { get; set; } = null;

        /// <summary>
        /// The item-attribute table. Its rows are matched to lines by parent_index equal to the
        /// line's index, not by position, and each matched row is removed once it is attached.
        /// </summary>
        private DataTable pr_tabelle_invoice_line_item_attribute { get; set; } = null;

        /// <summary>
        /// The four column names of a classification identifier row. These are the same four
        /// columns that pr_v_bg_99_classification_identifier_befuellen reads.
        /// </summary>
        private string[] pr_BG_99_IDENTIFIER_variable { get; set; } = null;

        /// <summary>
        /// Sets nothing. p_v_initialisieren has to be called before generating so the form
        /// reference is in place.
        /// </summary>
        internal cls_rechnung_generieren()
        {
        }

        /// <summary>
        /// Stores the search form and builds the identifier column-name list. Call it before
        /// p_f_rechnung_generieren, and call it again to switch to another form.
        /// </summary>
        internal void p_v_initialisieren(frm_suche_02 l_frm_suche_02)
        {
            pr_frm_suche_02 = null;

            pr_frm_suche_02 = l_frm_suche_02;

            pr_BG_99_IDENTIFIER_variable = null;
            pr_BG_99_IDENTIFIER_variable = new string[] { "identifier", "scheme_id", "list_id", "list_version_id" };
        }

        /// <summary>
        /// Generates one invoice for the grid's current row. It returns true only when loading,
        /// filling and the mode-specific end step finished without a stop. l_ausfuehrung_modus
        /// picks the end step: oeffnen shows the invoice, speichern writes the e-invoice file, and
        /// any other value only builds the object tree. The cls_rechnung is initialised with mode
        /// neu whatever is passed. When l_datenbank_verbindung_schliessen is true, the connection
        /// is closed at the end on success and on failure alike.
        /// </summary>
        internal bool p_f_rechnung_generieren(bool l_datenbank_verbindung_schliessen, 
                                              pc_enum.ausfuehrung_modus l_ausfuehrung_modus)
        {
            cls_startwerte.p_v_default();

            InvoiceDescriptor l_descriptor = null;

            DataTable l_datatable_Query_02 = null;

            DataRow NewRow_01 = null;

            object[] param = null;

            bool l_return = false;

            int l_try = 0;

            int l_fehler_zaehler = 0;

            bool l_dt_return = false;

            bool l_return_thread = false;

            byte l_while = 0;

            byte l_while_counter = 0;

            byte l_while_stop = 1;

            l_return = false;

            l_while_stop = 1;

            l_while_counter = 1;

            // The body runs exactly once: l_while_counter starts at 1, equals l_while_stop, and
            // becomes 2 after the first pass.
            while (l_while_counter == l_while_stop)
            {
                //fehler pruefen

                l_while_counter++;
            }

            l_while_counter = 0;

            // A stop flag left over from an earlier step sets l_while_stop to 0. The main loop
            // then never runs, and the method returns false without reading the grid or the
            // database.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_while_stop = 0;
            }

            // l_while starts at 1 and is incremented at the end of the body, so the main loop
            // makes at most one pass. break is how every error leaves it early with l_return still
            // false.
            l_while = 1;

            while (l_while == l_while_stop)
            {
                // Without a form there is no invoice id to read. Leaving here skips the database
                // work entirely, and the method returns false.
                if (pr_frm_suche_02 == null)
                {
                    break;
                }

                // Any exception from reading the grid, loading the tables or the fill calls lands
                // in the catch below and becomes p_stop, so none reaches the caller.
                try
                {
                    // l_try counts the entries into this try block and is passed to the exception
                    // helper. With the single-pass loop its value is 1.
                    l_try++;

                    l_dt_return = false;

                    int l_dgv_zeilen = 0;
                    // CurrentCell is null when no cell is selected. The resulting exception is
                    // caught below and ends the run.
                    l_dgv_zeilen = pr_frm_suche_02.dgv.CurrentCell.RowIndex;

                    long l_db_id = 0;
                    // The first cell of the selected row must hold the invoice's database id.
                    // Convert.ToInt32 throws on text that is not a number, and on values outside
                    // the int range even though the target is a long.
                    l_db_id = Convert.ToInt32(pr_frm_suche_02.dgv.Rows[l_dgv_zeilen].Cells[0].Value);

                    pr_rechnung_02 = null;
                    // A new object for each run, so nothing from an earlier generation carries
                    // over into this invoice.
                    pr_rechnung_02 = new cls_rechnung();

                    l_return_thread = false;

                    //dataset erstellen
                    l_return_thread = pr_rechnung_02.p_f_initialisieren(pc_enum.ausfuehrung_modus.neu);

                    //*****************

                    foreach (DataTable tableiterator in pr_rechnung_02.p_liste_datenbank_tabellen)
                    {

                        string l_table_name = string.Empty;
                        // Each table of the new invoice is queried by its own name in upper case
                        // and restricted to this invoice's rows. Tables with no result or no rows
                        // stay empty.
                        l_table_name = tableiterator.TableName.ToUpper();

                        int l_cols = 0;
                        l_cols = tableiterator.Columns.Count;

                        string l_query = string.Empty;
                        // Example: for a table named seller and id 42 the query is SELECT * FROM
                        // "SELLER" WHERE "invoice_id" = 42; as a quoted identifier the name is
                        // matched exactly as written. Every table read this way needs an
                        // invoice_id column.
                        l_query = "SELECT * FROM \"" + l_table_name + "\" WHERE \"" + "invoice_id" + "\" = " + l_db_id + ";";

                        //daten aus datenbank
                        l_datatable_Query_02 = null;
                        // A null result skips this table, leaving it without rows, and the loop
                        // moves on to the next one.
                        l_datatable_Query_02 = cls_fb_code.p_f_fb_db_daten_auslesen(l_query, false);

                        if (l_datatable_Query_02 == null)
                        {
                            continue;
                        }
                        else
                        {
                            int l_cols_db = 0;
                            l_cols_db = l_datatable_Query_02.Columns.Count;

                            int l_rows = 0;
                            l_rows = l_datatable_Query_02.Rows.Count;

                            // No stored rows for this invoice also leaves the table empty. Fill
                            // methods that read Rows[0] of such a table then throw, and the catch
                            // below turns that into p_stop.
                            if (l_rows == 0)
                            {
                                continue;
                            }

                            foreach (DataRow rowiterator in l_datatable_Query_02.Rows)
                            {
                                //Variables
                                param = null;
                                param = new object[l_cols];

                                NewRow_01 = null;
                                // NewRow gives a row with this table's own schema. The stored row
                                // is therefore copied column by column by name rather than by
                                // position.
                                NewRow_01 = tableiterator.NewRow();

                                foreach (DataColumn columniterator in tableiterator.Columns)
                                {
                                    string l_column_name = string.Empty;
                                    l_column_name = columniterator.ColumnName;

                                    // Columns the database does not return keep the new row's
                                    // default value. Database columns without a counterpart in the
                                    // in-memory table are dropped.
                                    if (!l_datatable_Query_02.Columns.Contains(l_column_name))
                                    {
                                        continue;
                                    }

                                    // The DataRow setter converts the value to the column type. A
                                    // value it cannot store throws, which ends the run through the
                                    // catch.
                                    NewRow_01[l_column_name] = rowiterator[l_column_name];
                                }

                                // Rows are added in the order the query returns them. The line
                                // tables are later paired by this position, so their row orders
                                // must match one another.
                                tableiterator.Rows.Add(NewRow_01);
                            }
                        }
                    }

                    // The fill order matters where a step writes into objects made by an earlier
                    // one. The credit transfers (BG_17) and invoice lines (BG_25) must exist
                    // before the BG_99 step assigns identifiers to them by lookup or position.
                    pr_v_BG_00_INVOICE_befuellen();
                    pr_v_BG_01_INVOICE_NOTE_befuellen();
                    pr_v_BG_02_PROCESS_CONTROL_befuellen();
                    pr_v_BG_04_SELLER_befuellen();
                    pr_v_BG_05_SELLER_POSTAL_ADDRESS_befuellen();
                    pr_v_BG_06_SELLER_CONTACT_befuellen();
                    pr_v_BG_07_BUYER_befuellen();
                    pr_v_BG_08_BUYER_POSTAL_ADDRESS_befuellen();
                    pr_v_BG_09_BUYER_CONTACT_befuellen();
                    pr_v_BG_10_PAYEE_befuellen();
                    pr_v_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_befuellen();
                    pr_v_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS_befuellen();
                    pr_v_BG_13_DELIVERY_INFORMATION_befuellen();
                    pr_v_BG_14_INVOICING_PERIOD_befuellen();
                    pr_v_BG_15_DELIVER_TO_ADDRESS_befuellen();
                    pr_v_BG_16_PAYMENT_INSTRUCTIONS_befuellen();
                    pr_v_BG_17_CREDIT_TRANSFER_befuellen();
                    pr_v_BG_18_PAYMENT_CARD_INFORMATION_befuellen();
                    pr_v_BG_19_DIRECT_DEBIT_befuellen();
                    pr_v_BG_20_DOCUMENT_LEVEL_ALLOWANCES_befuellen();
                    pr_v_BG_21_DOCUMENT_LEVEL_CHARGES_befuellen();
                    pr_v_BG_22_DOCUMENT_TOTALS_befuellen();
                    pr_v_BG_23_VAT_BREAKDOWN_befuellen();
                    pr_v_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS_befuellen();
                    // If the line build fails it sets p_stop, but the remaining call below still
                    // runs. The flag is only checked after the try block.
                    pr_v_BG_25_INVOICE_LINE_befuellen();
                    // Runs last because it looks up credit transfers and invoice lines that the
                    // calls above created.
                    pr_v_BG_99_IDENTIFIER_befuellen();

                    // Marks the result as XRechnung structure. This is reached only when every
                    // fill call returned without an exception.
                    pr_rechnung_02.p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.xrechnung;

                    // Stays false when an exception jumped to the catch, and that triggers the
                    // second error report below.
                    l_dt_return = true;
                }
                catch (Exception e)
                {
                    // The helper's return value becomes the global stop flag, so whether the run
                    // ends is decided there and not here.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e,
                                                                         false,
                                                                         true,
                                                                         false,
                                                                         l_try.ToString());
                }

                // The counter numbers the checkpoints of this method for cls_stop.p_f_err: 1 here
                // after loading and filling, 2 after the e-invoice conversion.
                l_fehler_zaehler++;

                if (!l_dt_return)
                {
                    // A failed try is reported a second time through cls_stop, and its result
                    // again overwrites p_stop.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                          true,
                                                                          false,
                                                                          l_fehler_zaehler.ToString());
                }

                // This also stops on a flag set inside a fill method without an exception, for
                // example after a failed line build or a failed identifier copy.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                //HIER ERST DIE DATEN in die Ausgabetabelle schreiben
                if (l_ausfuehrung_modus == pc_enum.ausfuehrung_modus.oeffnen)
                {
                    l_return_thread = false;
                    // The output tables are built from the filled invoice first. The same
                    // cls_rechnung object is then handed to the form thread.
                    l_return_thread = cls_ausgabetabellen.p_f_ausgabe_tabellen_erstellen_v2(pr_rechnung_02);

                    cls_thread_frm_rechnung_02 l_cls_Thread_frm_rechnung_02 = null;

                    l_cls_Thread_frm_rechnung_02 = new cls_thread_frm_rechnung_02(pr_rechnung_02);

                    l_cls_Thread_frm_rechnung_02.p_v_sta_thread();
                }

                //HIER DAS ZUGFERD-XML erstellen
                if (l_ausfuehrung_modus == pc_enum.ausfuehrung_modus.speichern)
                {
                    l_descriptor = null;

                    //Create a new InvoiceDescriptor that will hold our invoice information
                    l_descriptor = new InvoiceDescriptor();

                    //Wir erstellen das XML-Filepart
                    l_return_thread = false;
                    // Maps the BG_00 invoice and its sub-groups onto the descriptor. On false,
                    // cls_stop is asked below and, if it sets p_stop, the run ends before anything
                    // is saved.
                    l_return_thread = cls_invoice_to_zugferd.p_f_invoice_to_zugferd(pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE,
                                                                     l_descriptor,
                                                                     pr_rechnung_02);

                    // The second checkpoint, so a conversion failure is reported with number 2.
                    l_fehler_zaehler++;

                    if (!l_return_thread)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                              true,
                                                                              false,
                                                                              l_fehler_zaehler.ToString());
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    //*******************

                    //ist die Rechnung eine normale oder Korrekturrechnung
                    if (l_descriptor.Type != InvoiceType.Invoice
                        && l_descriptor.Type != InvoiceType.CorrectionInvoice
                        && l_descriptor.Type != InvoiceType.Prepayment)
                    {
                        // The conversion sets Type from the invoice data. Any type other than
                        // Invoice, CorrectionInvoice or Prepayment is replaced by Invoice before
                        // saving, so only those three types reach the file.
                        l_descriptor.Type = InvoiceType.Invoice;
                    }

                    l_return_thread = false;
                    // The output format comes from the program settings held in cls_statics.
                    // l_return below becomes true whatever this save call returns.
                    l_return_thread = cls_datei.p_f_e_rechnung_speichern(l_descriptor,
                                                                       cls_statics.p_eigenschaften.p_ini_e_rechnung_speichern_format);

                }

                // Reached only when no break fired, so true means no stop was raised up to and
                // including the end step.
                l_return = true;

                // Moves l_while to 2, so the loop ends after this single pass.
                l_while++;
            }

            l_while = 0;

            // Runs after the loop both on success and after every break, so the connection is
            // closed even when generation stopped early.
            if (l_datenbank_verbindung_schliessen)
            {
                l_return_thread = false;
                l_return_thread = cls_fb_code.p_f_fb_db_schliessen();
            }

            //objecte entsorgen
            cls_dispose.p_f_dispose_datatable(l_datatable_Query_02);
            // The line tables were already handed to the disposal helper at the end of the BG_25
            // step, and their fields were set to its return value. This pass and the nulling below
            // clear the references before the next run.
            cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line);
            cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_price_details);
            cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_vat_information);
            cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_item_information);
            cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_period);
            cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_allowance);
            cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_charge);
            cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_item_attribute);

            l_descriptor = null;
            l_datatable_Query_02 = null;
            NewRow_01 = null;
            param = null;

            //objecte entsorgen
            pr_tabelle_invoice_line = null;
            pr_tabelle_invoice_line_price_details = null;
            pr_tabelle_invoice_line_vat_information = null;
            pr_tabelle_invoice_line_item_information = null;
            pr_tabelle_invoice_line_period = null;
            pr_tabelle_invoice_line_allowance = null;
            pr_tabelle_invoice_line_charge = null;
            pr_tabelle_invoice_line_item_attribute = null;

            return l_return;
        }

        /// <summary>
        /// Copies the invoice header from the first row of the INVOICE table into p_BG_00_INVOICE.
        /// Further rows are ignored. An empty table makes Rows[0] throw, which ends the run through
        /// the caller's catch.
        /// </summary>
        private void pr_v_BG_00_INVOICE_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            // Substring(10) drops the 10-character prefix cls_BG_00_, so the table is looked up as
            // INVOICE. Every fill method uses this pattern; for example, cls_BG_04_SELLER gives
            // SELLER and cls_BG_99_TAX_SUB_TOTAL gives TAX_SUB_TOTAL.
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_00_INVOICE".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            // The issue date below is converted without a DBNull check, so a stored null there
            // throws InvalidCastException. The optional dates after it are guarded.
            l_rows = l_tabelle.Rows.Count;

            //Lese die Rechnungsdaten aus der Datenbank
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.invoice_issue_date = Convert.ToDateTime(l_tabelle.Rows[0]["invoice_issue_date"]).ToShortDateString();
            // Convert.ToString turns DBNull into an empty string, so text columns need no null
            // check and missing values arrive as empty strings.
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.invoice_type_code = Convert.ToString(l_tabelle.Rows[0]["invoice_type_code"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.invoice_currency_code = Convert.ToString(l_tabelle.Rows[0]["invoice_currency_code"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.vat_accounting_currency_code = Convert.ToString(l_tabelle.Rows[0]["vat_accounting_currency_code"]);

            // Convert.ToDateTime cannot convert DBNull, so optional dates are set only when
            // present. Otherwise the property keeps the value it had when cls_rechnung was
            // created.
            if (!(l_tabelle.Rows[0]["value_added_tax_point_date"] is DBNull))
            {
                // ToShortDateString formats with the current culture, so the stored text depends
                // on the machine's regional settings, e.g. day.month.year under a German culture.
                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.value_added_tax_point_date = Convert.ToDateTime(l_tabelle.Rows[0]["value_added_tax_point_date"]).ToShortDateString();
            }

            if (!(l_tabelle.Rows[0]["value_added_tax_point_date_code"] is DBNull))
            {
                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.value_added_tax_point_date_code = Convert.ToString(l_tabelle.Rows[0]["value_added_tax_point_date_code"]);
            }

            if (!(l_tabelle.Rows[0]["payment_due_date"] is DBNull))
            {
                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.payment_due_date = Convert.ToDateTime(l_tabelle.Rows[0]["payment_due_date"]).ToShortDateString();
            }

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.buyer_reference = Convert.ToString(l_tabelle.Rows[0]["buyer_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.project_reference = Convert.ToString(l_tabelle.Rows[0]["project_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.contract_reference = Convert.ToString(l_tabelle.Rows[0]["contract_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.purchase_order_reference = Convert.ToString(l_tabelle.Rows[0]["purchase_order_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.sales_order_reference = Convert.ToString(l_tabelle.Rows[0]["sales_order_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.receiving_advice_reference = Convert.ToString(l_tabelle.Rows[0]["receiving_advice_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.despatch_advice_reference = Convert.ToString(l_tabelle.Rows[0]["despatch_advice_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.tender_or_lot_reference = Convert.ToString(l_tabelle.Rows[0]["tender_or_lot_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.buyer_accounting_reference = Convert.ToString(l_tabelle.Rows[0]["buyer_accounting_reference"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.payment_terms = Convert.ToString(l_tabelle.Rows[0]["payment_terms"]);

            // The zgf_ columns are read the same way as the standard fields. Each named column
            // must exist in the INVOICE table, or the row indexer throws ArgumentException.
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.zgf_name = Convert.ToString(l_tabelle.Rows[0]["zgf_name"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.zgf_specified_procuring_project = Convert.ToString(l_tabelle.Rows[0]["zgf_specified_procuring_project"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.zgf_seller_order_ref_doc = Convert.ToString(l_tabelle.Rows[0]["zgf_seller_order_ref_doc"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.zgf_payment_terms_description = Convert.ToString(l_tabelle.Rows[0]["zgf_payment_terms_description"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.zgf_pay_trms_trad_pay_disc_trms = Convert.ToString(l_tabelle.Rows[0]["zgf_pay_trms_trad_pay_disc_trms"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.zgf_pay_trms_bas_period_meas = Convert.ToString(l_tabelle.Rows[0]["zgf_pay_trms_bas_period_meas"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.zgf_pay_trms_calc_percent = Convert.ToString(l_tabelle.Rows[0]["zgf_pay_trms_calc_percent"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            // Each fill method ends by handing its table to cls_dispose and dropping the
            // reference. No later step of this run reads the same table again.
            l_tabelle = null;
        }

        /// <summary>
        /// Adds one note object per row of the INVOICE_NOTE table, in row order. Unlike the
        /// single-row groups, an empty table simply leaves the note list unchanged.
        /// </summary>
        private void pr_v_BG_01_INVOICE_NOTE_befuellen()
        {
            cls_startwerte.p_v_default();

            cls_BG_01_INVOICE_NOTE l_BG_01_INVOICE_NOTE = null;

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_01_INVOICE_NOTE".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            foreach (DataRow rowiterator in l_tabelle.Rows)
            {
                //Variables
                l_BG_01_INVOICE_NOTE = null;
                // Each note gets the invoice as constructor argument and is appended to
                // p_liste_BG_01_INVOICE_NOTES, so notes keep the order of their rows.
                l_BG_01_INVOICE_NOTE = new cls_BG_01_INVOICE_NOTE(pr_rechnung_02);

                l_BG_01_INVOICE_NOTE.subject_code = Convert.ToString(rowiterator["subject_code"]);
                l_BG_01_INVOICE_NOTE.note = Convert.ToString(rowiterator["note"]);
                l_BG_01_INVOICE_NOTE.zgf_contentcode = Convert.ToString(rowiterator["zgf_contentcode"]);

                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Add(l_BG_01_INVOICE_NOTE);
            }

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_BG_01_INVOICE_NOTE = null;
            l_tabelle = null;
        }

        /// <summary>
        /// Fetches the PROCESS_CONTROL table but sets no fields. The process-control specification
        /// identifier is filled later by the BG_99 step from the identifier table.
        /// </summary>
        private void pr_v_BG_02_PROCESS_CONTROL_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_02_PROCESS_CONTROL".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Copies the seller's name fields and zgf_ texts from the first row of the SELLER table.
        /// The seller's identifiers, VAT and registration ids are set later by the BG_99 step. An
        /// empty table throws at Rows[0] and stops the run.
        /// </summary>
        private void pr_v_BG_04_SELLER_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_04_SELLER".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.name = Convert.ToString(l_tabelle.Rows[0]["name"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.trading_name = Convert.ToString(l_tabelle.Rows[0]["trading_name"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.additional_legal_information = Convert.ToString(l_tabelle.Rows[0]["additional_legal_information"]);

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.zgf_name = Convert.ToString(l_tabelle.Rows[0]["zgf_name"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.zgf_description = Convert.ToString(l_tabelle.Rows[0]["zgf_description"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.zgf_uri_universal_communication = Convert.ToString(l_tabelle.Rows[0]["zgf_uri_universal_communication"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.zgf_org_unit = Convert.ToString(l_tabelle.Rows[0]["zgf_org_unit"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.zgf_fax_no = Convert.ToString(l_tabelle.Rows[0]["zgf_fax_no"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Copies the seller postal address from the first row of SELLER_POSTAL_ADDRESS into
        /// BG_04_SELLER.BG_POSTAL_ADDRESS. All seven fields, including the country code, are taken
        /// as stored text without checks.
        /// </summary>
        private void pr_v_BG_05_SELLER_POSTAL_ADDRESS_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_05_SELLER_POSTAL_ADDRESS".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_1 = Convert.ToString(l_tabelle.Rows[0]["address_line_1"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_2 = Convert.ToString(l_tabelle.Rows[0]["address_line_2"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_3 = Convert.ToString(l_tabelle.Rows[0]["address_line_3"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.city = Convert.ToString(l_tabelle.Rows[0]["city"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.post_code = Convert.ToString(l_tabelle.Rows[0]["post_code"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_subdivision = Convert.ToString(l_tabelle.Rows[0]["country_subdivision"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_code = Convert.ToString(l_tabelle.Rows[0]["country_code"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Fills the seller contact under BG_04_SELLER.BG_CONTACT from the first row. Point, phone,
        /// e-mail and department arrive as empty strings when the database holds null.
        /// </summary>
        private void pr_v_BG_06_SELLER_CONTACT_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_06_SELLER_CONTACT".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.point = Convert.ToString(l_tabelle.Rows[0]["point"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.telephone_number = Convert.ToString(l_tabelle.Rows[0]["telephone_number"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.email_address = Convert.ToString(l_tabelle.Rows[0]["email_address"]);

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.zgf_department_name = Convert.ToString(l_tabelle.Rows[0]["zgf_department_name"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Applies the same mapping as the seller step to BG_07_BUYER, from the first row of the
        /// BUYER table. The buyer's identifiers come from the BG_99 step.
        /// </summary>
        private void pr_v_BG_07_BUYER_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_07_BUYER".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.name = Convert.ToString(l_tabelle.Rows[0]["name"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.trading_name = Convert.ToString(l_tabelle.Rows[0]["trading_name"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.additional_legal_information = Convert.ToString(l_tabelle.Rows[0]["additional_legal_information"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.zgf_name = Convert.ToString(l_tabelle.Rows[0]["zgf_name"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.zgf_description = Convert.ToString(l_tabelle.Rows[0]["zgf_description"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.zgf_uri_universal_communication = Convert.ToString(l_tabelle.Rows[0]["zgf_uri_universal_communication"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.zgf_org_unit = Convert.ToString(l_tabelle.Rows[0]["zgf_org_unit"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.zgf_fax_no = Convert.ToString(l_tabelle.Rows[0]["zgf_fax_no"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Copies the buyer postal address from the first row of BUYER_POSTAL_ADDRESS into
        /// BG_07_BUYER.BG_POSTAL_ADDRESS, column for column like the seller address.
        /// </summary>
        private void pr_v_BG_08_BUYER_POSTAL_ADDRESS_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_08_BUYER_POSTAL_ADDRESS".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_1 = Convert.ToString(l_tabelle.Rows[0]["address_line_1"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_2 = Convert.ToString(l_tabelle.Rows[0]["address_line_2"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_3 = Convert.ToString(l_tabelle.Rows[0]["address_line_3"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.city = Convert.ToString(l_tabelle.Rows[0]["city"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.post_code = Convert.ToString(l_tabelle.Rows[0]["post_code"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_subdivision = Convert.ToString(l_tabelle.Rows[0]["country_subdivision"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_code = Convert.ToString(l_tabelle.Rows[0]["country_code"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Copies the buyer contact from the first row of BUYER_CONTACT into
        /// BG_07_BUYER.BG_CONTACT. An empty table throws at Rows[0] like the other single-row
        /// groups.
        /// </summary>
        private void pr_v_BG_09_BUYER_CONTACT_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_09_BUYER_CONTACT".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.point = Convert.ToString(l_tabelle.Rows[0]["point"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.telephone_number = Convert.ToString(l_tabelle.Rows[0]["telephone_number"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.email_address = Convert.ToString(l_tabelle.Rows[0]["email_address"]);

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.zgf_department_name = Convert.ToString(l_tabelle.Rows[0]["zgf_department_name"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Only the payee's name and description come from the PAYEE table; its identifiers are
        /// filled by the BG_99 step. The table must hold a row for the invoice, or Rows[0] throws
        /// and the run stops.
        /// </summary>
        private void pr_v_BG_10_PAYEE_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_10_PAYEE".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_10_PAYEE.name = Convert.ToString(l_tabelle.Rows[0]["name"]);

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_10_PAYEE.zgf_description = Convert.ToString(l_tabelle.Rows[0]["zgf_description"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Reads the tax representative's name and description from the first row. Its VAT
        /// identifier and tax registration are set later from the identifier table.
        /// </summary>
        private void pr_v_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name = Convert.ToString(l_tabelle.Rows[0]["tax_representative_name"]);

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_description = Convert.ToString(l_tabelle.Rows[0]["zgf_description"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// The tax representative's address lives inside BG_11_SELLER_TAX_REPRESENTATIVE_PARTY, so
        /// it is written into that object's SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS and not
        /// directly under the invoice.
        /// </summary>
        private void pr_v_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_1 = Convert.ToString(l_tabelle.Rows[0]["address_line_1"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_2 = Convert.ToString(l_tabelle.Rows[0]["address_line_2"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_3 = Convert.ToString(l_tabelle.Rows[0]["address_line_3"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.city = Convert.ToString(l_tabelle.Rows[0]["city"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.post_code = Convert.ToString(l_tabelle.Rows[0]["post_code"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_subdivision = Convert.ToString(l_tabelle.Rows[0]["country_subdivision"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_code = Convert.ToString(l_tabelle.Rows[0]["country_code"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Reads delivery information from the first row of DELIVERY_INFORMATION. The location
        /// identifier and its zgf_uri come from the BG_99 step.
        /// </summary>
        private void pr_v_BG_13_DELIVERY_INFORMATION_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_13_DELIVERY_INFORMATION".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name = Convert.ToString(l_tabelle.Rows[0]["party_name"]);

            // Only the delivery date is guarded, because Convert.ToDateTime fails on DBNull. The
            // party name and the zgf_ fields fall back to empty strings through Convert.ToString.
            if (!(l_tabelle.Rows[0]["actual_delivery_date"] is DBNull))
            {
                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date = Convert.ToDateTime(l_tabelle.Rows[0]["actual_delivery_date"]).ToShortDateString();
            }

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_defined_trade_contact = Convert.ToString(l_tabelle.Rows[0]["zgf_defined_trade_contact"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc = Convert.ToString(l_tabelle.Rows[0]["zgf_delivery_note_ref_doc"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_universal_communication = Convert.ToString(l_tabelle.Rows[0]["zgf_universal_communication"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_description = Convert.ToString(l_tabelle.Rows[0]["zgf_description"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// The invoicing period is stored under BG_13_DELIVERY_INFORMATION, not directly under the
        /// invoice. An empty INVOICING_PERIOD table throws at Rows[0].
        /// </summary>
        private void pr_v_BG_14_INVOICING_PERIOD_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_14_INVOICING_PERIOD".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            // Each side of the period is set on its own. For example, start_date present and
            // end_date null gives a period with only start_date filled, and end_date keeps its
            // initial value.
            if (!(l_tabelle.Rows[0]["start_date"] is DBNull))
            {
                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date = Convert.ToDateTime(l_tabelle.Rows[0]["start_date"]).ToShortDateString();
            }
            if (!(l_tabelle.Rows[0]["end_date"] is DBNull))
            {
                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date = Convert.ToDateTime(l_tabelle.Rows[0]["end_date"]).ToShortDateString();
            }

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Reads the deliver-to address from the first row of DELIVER_TO_ADDRESS. It is also nested
        /// under the delivery information object.
        /// </summary>
        private void pr_v_BG_15_DELIVER_TO_ADDRESS_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_15_DELIVER_TO_ADDRESS".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_1 = Convert.ToString(l_tabelle.Rows[0]["address_line_1"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_2 = Convert.ToString(l_tabelle.Rows[0]["address_line_2"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_3 = Convert.ToString(l_tabelle.Rows[0]["address_line_3"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.city = Convert.ToString(l_tabelle.Rows[0]["city"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.post_code = Convert.ToString(l_tabelle.Rows[0]["post_code"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_subdivision = Convert.ToString(l_tabelle.Rows[0]["country_subdivision"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code = Convert.ToString(l_tabelle.Rows[0]["country_code"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Reads the payment means code, text and remittance information from the first row of
        /// PAYMENT_INSTRUCTIONS. The credit transfers, card and direct debit hang below this object
        /// and are filled by the following steps.
        /// </summary>
        private void pr_v_BG_16_PAYMENT_INSTRUCTIONS_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_16_PAYMENT_INSTRUCTIONS".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code = Convert.ToString(l_tabelle.Rows[0]["means_type_code"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text = Convert.ToString(l_tabelle.Rows[0]["means_text"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information = Convert.ToString(l_tabelle.Rows[0]["remittance_information"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Adds one credit transfer per row of CREDIT_TRANSFER, in row order. The BG_99 step relies
        /// on that order when it assigns account and service provider identifiers by position.
        /// </summary>
        private void pr_v_BG_17_CREDIT_TRANSFER_befuellen()
        {
            cls_startwerte.p_v_default();

            cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT = null;

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_17_CREDIT_TRANSFER".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            foreach (DataRow rowiterator in l_tabelle.Rows)
            {
                l_BG_17_CREDIT = null;
                l_BG_17_CREDIT = new cls_BG_17_CREDIT_TRANSFER(pr_rechnung_02);

                // Only the identifier text is set here. The BG_99 step may later overwrite it and
                // add the scheme id from the identifier table.
                l_BG_17_CREDIT.account_identifier.identifier = Convert.ToString(rowiterator["account_identifier"]);
                l_BG_17_CREDIT.account_name = Convert.ToString(rowiterator["account_name"]);
                l_BG_17_CREDIT.service_provider_identifier.identifier = Convert.ToString(rowiterator["service_provider_identifier"]);
                l_BG_17_CREDIT.zgf_iban_id = Convert.ToString(rowiterator["zgf_iban_id"]);

                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Add(l_BG_17_CREDIT);
            }

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_BG_17_CREDIT = null;
            l_tabelle = null;
        }

        /// <summary>
        /// Reads the card number and holder name from the first row of PAYMENT_CARD_INFORMATION.
        /// Like the other single-row groups, the table must hold a row for this invoice.
        /// </summary>
        private void pr_v_BG_18_PAYMENT_CARD_INFORMATION_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_18_PAYMENT_CARD_INFORMATION".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number = Convert.ToString(l_tabelle.Rows[0]["primary_account_number"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.holder_name = Convert.ToString(l_tabelle.Rows[0]["holder_name"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Sets no fields. The direct debit's mandate, creditor and debited account identifiers are
        /// written by the BG_99 step.
        /// </summary>
        private void pr_v_BG_19_DIRECT_DEBIT_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_19_DIRECT_DEBIT".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Adds one allowance object per row of DOCUMENT_LEVEL_ALLOWANCES, in row order. An empty
        /// table leaves the list empty without error.
        /// </summary>
        private void pr_v_BG_20_DOCUMENT_LEVEL_ALLOWANCES_befuellen()
        {
            cls_startwerte.p_v_default();

            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            foreach (DataRow rowiterator in l_tabelle.Rows)
            {
                //Variables
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES(pr_rechnung_02);

                // Amounts, percentages and rates are stored as text. Convert.ToString renders
                // numeric columns with the current culture, e.g. a stored 19.5 becomes "19,5"
                // under a German culture, so a later parse has to use the same culture.
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount = Convert.ToString(rowiterator["amount"]);
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount = Convert.ToString(rowiterator["base_amount"]);
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage = Convert.ToString(rowiterator["percentage"]);
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code = Convert.ToString(rowiterator["vat_category_code"]);
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate = Convert.ToString(rowiterator["vat_rate"]);
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason = Convert.ToString(rowiterator["reason"]);
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason_code = Convert.ToString(rowiterator["reason_code"]);

                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_description = Convert.ToString(rowiterator["zgf_description"]);
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_tax_type_code = Convert.ToString(rowiterator["zgf_tax_type_code"]);
                l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_charge_indicator = Convert.ToString(rowiterator["zgf_charge_indicator"]);

                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES);
            }

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
            l_tabelle = null;
        }

        /// <summary>
        /// Uses the same mapping as the allowances, into p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.
        /// Charges and allowances come from separate tables and land in separate lists.
        /// </summary>
        private void pr_v_BG_21_DOCUMENT_LEVEL_CHARGES_befuellen()
        {
            cls_startwerte.p_v_default();

            cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGES = null;

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_21_DOCUMENT_LEVEL_CHARGES".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            foreach (DataRow rowiterator in l_tabelle.Rows)
            {
                //Variables
                l_BG_21_DOCUMENT_LEVEL_CHARGES = null;
                l_BG_21_DOCUMENT_LEVEL_CHARGES = new cls_BG_21_DOCUMENT_LEVEL_CHARGES(pr_rechnung_02);

                l_BG_21_DOCUMENT_LEVEL_CHARGES.amount = Convert.ToString(rowiterator["amount"]);
                l_BG_21_DOCUMENT_LEVEL_CHARGES.base_amount = Convert.ToString(rowiterator["base_amount"]);
                l_BG_21_DOCUMENT_LEVEL_CHARGES.percentage = Convert.ToString(rowiterator["percentage"]);
                l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code = Convert.ToString(rowiterator["vat_category_code"]);
                l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate = Convert.ToString(rowiterator["vat_rate"]);
                l_BG_21_DOCUMENT_LEVEL_CHARGES.reason = Convert.ToString(rowiterator["reason"]);
                l_BG_21_DOCUMENT_LEVEL_CHARGES.reason_code = Convert.ToString(rowiterator["reason_code"]);

                l_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_description = Convert.ToString(rowiterator["zgf_description"]);
                l_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_tax_type_code = Convert.ToString(rowiterator["zgf_tax_type_code"]);
                l_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_charge_indicator = Convert.ToString(rowiterator["zgf_charge_indicator"]);

                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(l_BG_21_DOCUMENT_LEVEL_CHARGES);
            }

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_BG_21_DOCUMENT_LEVEL_CHARGES = null;
            l_tabelle = null;
        }

        /// <summary>
        /// Reads the document totals from the first row of DOCUMENT_TOTALS, all as text. Nothing
        /// here recomputes them or checks them against the lines or the VAT breakdown.
        /// </summary>
        private void pr_v_BG_22_DOCUMENT_TOTALS_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_22_DOCUMENT_TOTALS".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount = Convert.ToString(l_tabelle.Rows[0]["sum_of_invoice_line_net_amount"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level = Convert.ToString(l_tabelle.Rows[0]["sum_of_allowances_on_doc_level"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level = Convert.ToString(l_tabelle.Rows[0]["sum_of_charges_on_document_level"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat = Convert.ToString(l_tabelle.Rows[0]["total_amount_without_vat"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount = Convert.ToString(l_tabelle.Rows[0]["total_vat_amount"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr = Convert.ToString(l_tabelle.Rows[0]["total_vat_amount_in_account_curr"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat = Convert.ToString(l_tabelle.Rows[0]["total_amount_with_vat"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount = Convert.ToString(l_tabelle.Rows[0]["paid_amount"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount = Convert.ToString(l_tabelle.Rows[0]["rounding_amount"]);
            pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment = Convert.ToString(l_tabelle.Rows[0]["amount_due_for_payment"]);

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_tabelle = null;
        }

        /// <summary>
        /// Builds the VAT breakdowns and attaches tax subtotals with their category and scheme.
        /// Every breakdown row receives the full set of subtotal rows, and the n-th subtotal is
        /// paired with the n-th category and scheme row by position. Example: two breakdown rows
        /// and three subtotal rows give six subtotal objects, three per breakdown, each using
        /// category rows 0 to 2.
        /// </summary>
        private void pr_v_BG_23_VAT_BREAKDOWN_befuellen()
        {
            cls_startwerte.p_v_default();

            cls_BG_23_VAT_BREAKDOWN l_BG_23_VAT_BREAKDOWN = null;

            cls_BG_99_TAX_SUB_TOTAL l_cls_BG_99_TAX_SUB_TOTAL = null;

            cls_BG_99_TAX_CATEGORY l_cls_BG_99_TAX_CATEGORY = null;

            cls_BG_99_TAX_SCHEME l_cls_BG_99_TAX_SCHEME = null;

            DataTable l_datatable_Taxsubtotal = null;
            DataTable l_datatable_TaxCategory = null;
            DataTable l_datatable_TaxSchemeId = null;
            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            int l_taxcount = 0;

            int l_taxrows = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_23_VAT_BREAKDOWN".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            l_datatable_Taxsubtotal = null;
            // The three tax tables are read once and reused for every breakdown row, which is why
            // they are released only after the outer loop.
            l_datatable_Taxsubtotal = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_99_TAX_SUB_TOTAL".Substring(10));

            l_datatable_TaxCategory = null;
            l_datatable_TaxCategory = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_99_TAX_CATEGORY".Substring(10));

            l_datatable_TaxSchemeId = null;
            l_datatable_TaxSchemeId = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_99_TAX_SCHEME".Substring(10));

            foreach (DataRow rowiterator in l_tabelle.Rows)
            {
                //Variables
                l_BG_23_VAT_BREAKDOWN = null;
                l_BG_23_VAT_BREAKDOWN = new cls_BG_23_VAT_BREAKDOWN(pr_rechnung_02);

                l_BG_23_VAT_BREAKDOWN.zgf_tax_type_code = Convert.ToString(rowiterator["zgf_tax_type_code"]);
                l_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount = Convert.ToString(rowiterator["zgf_line_total_basis_amount"]);
                l_BG_23_VAT_BREAKDOWN.zgf_allow_charge_basis_amount = Convert.ToString(rowiterator["zgf_allow_charge_basis_amount"]);

                l_taxrows = 0;
                l_taxrows = l_datatable_Taxsubtotal.Rows.Count;

                // l_taxcount restarts at 0 for each breakdown, so the positional pairing of
                // subtotal, category and scheme is the same for every breakdown.
                l_taxcount = 0;

                foreach (DataRow Notes_row in l_datatable_Taxsubtotal.Rows)
                {
                    l_cls_BG_99_TAX_SUB_TOTAL = null;
                    l_cls_BG_99_TAX_SUB_TOTAL = new cls_BG_99_TAX_SUB_TOTAL(pr_rechnung_02);

                    l_cls_BG_99_TAX_SUB_TOTAL.category_taxable_amount = Convert.ToString(Notes_row["category_taxable_amount"]);
                    l_cls_BG_99_TAX_SUB_TOTAL.category_tax_amount = Convert.ToString(Notes_row["category_tax_amount"]);

                    // When category rows exist, there must be at least as many as there are
                    // subtotal rows, or Rows[l_taxcount] throws. With no category rows at all, the
                    // subtotal gets neither category nor scheme.
                    if (l_datatable_TaxCategory.Rows.Count > 0)
                    {
                        l_cls_BG_99_TAX_CATEGORY = null;
                        l_cls_BG_99_TAX_CATEGORY = new cls_BG_99_TAX_CATEGORY(pr_rechnung_02);

                        l_cls_BG_99_TAX_CATEGORY.id = Convert.ToString(l_datatable_TaxCategory.Rows[l_taxcount]["id"]);
                        l_cls_BG_99_TAX_CATEGORY.percent = Convert.ToString(l_datatable_TaxCategory.Rows[l_taxcount]["percent"]);
                        l_cls_BG_99_TAX_CATEGORY.tax_exemption_reason = Convert.ToString(l_datatable_TaxCategory.Rows[l_taxcount]["tax_exemption_reason"]);
                        l_cls_BG_99_TAX_CATEGORY.tax_exemption_reason_code = Convert.ToString(l_datatable_TaxCategory.Rows[l_taxcount]["tax_exemption_reason_code"]);

                        l_cls_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY = l_cls_BG_99_TAX_CATEGORY;

                        // A scheme is attached only when a category was made, and the same count
                        // rule holds: one scheme row per subtotal row, paired by position.
                        if (l_datatable_TaxSchemeId.Rows.Count > 0)
                        {
                            l_cls_BG_99_TAX_SCHEME = null;
                            l_cls_BG_99_TAX_SCHEME = new cls_BG_99_TAX_SCHEME(pr_rechnung_02);

                            l_cls_BG_99_TAX_SCHEME.scheme_id = Convert.ToString(l_datatable_TaxSchemeId.Rows[l_taxcount]["scheme_id"]);

                            l_cls_BG_99_TAX_CATEGORY.TAXSCHEME = l_cls_BG_99_TAX_SCHEME;
                        }
                    }

                    // The subtotal is added even without a category, so each breakdown gets
                    // exactly as many subtotals as there are subtotal rows.
                    l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Add(l_cls_BG_99_TAX_SUB_TOTAL);

                    l_taxcount++;
                }

                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(l_BG_23_VAT_BREAKDOWN);
            }

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            // Released after the loop because every breakdown row read them.
            l_datatable_Taxsubtotal = cls_dispose.p_f_dispose_datatable(l_datatable_Taxsubtotal);
            l_datatable_TaxCategory = cls_dispose.p_f_dispose_datatable(l_datatable_TaxCategory);
            l_datatable_TaxSchemeId = cls_dispose.p_f_dispose_datatable(l_datatable_TaxSchemeId);

            l_BG_23_VAT_BREAKDOWN = null;
            l_datatable_Taxsubtotal = null;
            l_datatable_TaxCategory = null;
            l_datatable_TaxSchemeId = null;
            l_tabelle = null;
        }

        /// <summary>
        /// Adds one supporting-document object per row of ADDITIONAL_SUPPORTING_DOCUMENTS, in row
        /// order. All fields, including the attached document, its file name, its MIME code and the
        /// formatted issue date, are copied as text.
        /// </summary>
        private void pr_v_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS_befuellen()
        {
            cls_startwerte.p_v_default();

            cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;
            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            foreach (DataRow rowiterator in l_tabelle.Rows)
            {
                //Variables
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(pr_rechnung_02);

                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference = Convert.ToString(rowiterator["supporting_document_reference"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description = Convert.ToString(rowiterator["supporting_document_description"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location = Convert.ToString(rowiterator["external_document_location"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document = Convert.ToString(rowiterator["attached_document"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename = Convert.ToString(rowiterator["attached_document_filename"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code = Convert.ToString(rowiterator["attached_document_mime_code"]);

                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_issuer_assigned_id = Convert.ToString(rowiterator["zgf_issuer_assigned_id"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code = Convert.ToString(rowiterator["zgf_type_code"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_reference_type_code = Convert.ToString(rowiterator["zgf_reference_type_code"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name = Convert.ToString(rowiterator["zgf_name"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_doc_mime_format = Convert.ToString(rowiterator["zgf_attached_doc_mime_format"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname = Convert.ToString(rowiterator["zgf_attached_document_dateiname"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_uri = Convert.ToString(rowiterator["zgf_uri"]);
                l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_formatted_issue_date_time = Convert.ToString(rowiterator["zgf_formatted_issue_date_time"]);

                pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS);
            }

            //objecte entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
            l_tabelle = null;
        }

        /// <summary>
        /// Loads the invoice-line table and its per-line tables into the fields, then builds the
        /// line tree into the invoice's top-level line list, starting at level 0. A failed build
        /// sets p_stop through cls_stop, and the tables are released afterwards whatever the
        /// outcome.
        /// </summary>
        private void pr_v_BG_25_INVOICE_LINE_befuellen()
        {
            cls_startwerte.p_v_default();

            DataTable l_tabelle = null;

            int l_rows = 0;

            int l_cols = 0;

            bool l_return_thread = false;

            int l_fehler_zaehler = 0;

            pr_tabelle_invoice_line = null;
            pr_tabelle_invoice_line = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_25_INVOICE_LINE".Substring(10));

            l_cols = 0;
            l_cols = pr_tabelle_invoice_line.Columns.Count;

            l_rows = 0;
            l_rows = pr_tabelle_invoice_line.Rows.Count;

            //arbeitstabellen müssen entladen werden alle
            pr_tabelle_invoice_line_period = null;
            // The period, price, VAT and item tables are read at the same row position as the line
            // table. Each must hold one row per line, in the same order.
            pr_tabelle_invoice_line_period = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_26_INVOICE_LINE_PERIOD".Substring(10));

            pr_tabelle_invoice_line_allowance = null;
            pr_tabelle_invoice_line_allowance = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_27_INVOICE_LINE_ALLOWANCE".Substring(10));

            pr_tabelle_invoice_line_charge = null;
            pr_tabelle_invoice_line_charge = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_28_INVOICE_LINE_CHARGE".Substring(10));

            pr_tabelle_invoice_line_price_details = null;
            pr_tabelle_invoice_line_price_details = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_29_INVOICE_LINE_PRICE_DETAILS".Substring(10));

            pr_tabelle_invoice_line_vat_information = null;
            pr_tabelle_invoice_line_vat_information = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_30_INVOICE_LINE_VAT_INFORMATION".Substring(10));

            pr_tabelle_invoice_line_item_information = null;
            pr_tabelle_invoice_line_item_information = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_31_INVOICE_LINE_ITEM_INFORMATION".Substring(10));

            pr_tabelle_invoice_line_item_attribute = null;
            pr_tabelle_invoice_line_item_attribute = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES".Substring(10));

            l_return_thread = false;
            // Level 0 means the top-level lines are the rows whose parent_index is 0. Deeper rows
            // are nested by recursion into the child lists.
            l_return_thread = pr_f_invoice_line_rekursiv(pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES, 0);

            l_fehler_zaehler++;

            if (!l_return_thread)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                      true,
                                                                      false,
                                                                      l_fehler_zaehler.ToString());
            }

            //objects entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            // The tables are consumed row by row during the build, so anything left over is
            // discarded here.
            pr_tabelle_invoice_line = cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line);
            pr_tabelle_invoice_line_price_details = cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_price_details);
            pr_tabelle_invoice_line_vat_information = cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_vat_information);
            pr_tabelle_invoice_line_item_information = cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_item_information);
            pr_tabelle_invoice_line_period = cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_period);
            pr_tabelle_invoice_line_allowance = cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_allowance);
            pr_tabelle_invoice_line_charge = cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_charge);
            pr_tabelle_invoice_line_item_attribute = cls_dispose.p_f_dispose_datatable(pr_tabelle_invoice_line_item_attribute);
            l_tabelle = null;
        }

        /// <summary>
        /// Distributes the single IDENTIFIER table. In each row, bg_name names the object, var_name
        /// names the identifier property, and the row supplies identifier and scheme_id. Each
        /// handled row is removed, so the loop keeps reading the first row until the table is
        /// empty. Rows for one invoice line are grouped by invoice_line_line_id and handled
        /// together, and rows whose bg_name or var_name match no branch are dropped without effect.
        /// </summary>
        private void pr_v_BG_99_IDENTIFIER_befuellen()
        {
            cls_startwerte.p_v_default();

            cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE = null;

            cls_BG_99_IDENTIFIER l_cls_BG_99_IDENTIFIER = null;

            DataTable l_tabelle = null;

            DataRow[] foundRows = null;

            DataRow l_row = null;

            string l_query_2 = null;
            string l_table_name = null;
            string l_column_name = null;
            string l_line_identifier = null;

            int l_rows = 0;
            int l_cols = 0;
            int l_line_ID = 0;
            int l_index_account_identifier = 0;
            int l_index_service_provider_identifier = 0;
            int l_for = 0;
            int l_for_counter = 0;
            int l_fehler_zaehler = 0;

            //sonderlocke eine einzige Tabelle, werden anhand der Tabellenzeilen verteilt
            l_tabelle = null;
            l_tabelle = pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item("cls_BG_99_IDENTIFIER".Substring(10));

            l_cols = 0;
            l_cols = l_tabelle.Columns.Count;

            l_rows = 0;
            l_rows = l_tabelle.Rows.Count;

            l_for_counter = 0;
            // l_for_counter tracks the remaining row count and is decremented with every removal.
            // The loop ends when it reaches 0.
            l_for_counter = l_tabelle.Rows.Count;

            l_for = 0;

            while (l_for < l_for_counter)
            {
                l_row = null;
                // l_for is 0 on every pass, because each single removal is followed by l_for-- and
                // l_for++ and a group removal ends in continue. So this always reads the current
                // first row.
                l_row = l_tabelle.Rows[l_for];

                l_table_name = string.Empty;
                // A DBNull bg_name or var_name becomes an empty string, which matches no branch,
                // so such a row is only removed.
                l_table_name = Convert.ToString(l_row["bg_name"]);

                l_column_name = string.Empty;
                l_column_name = Convert.ToString(l_row["var_name"]);

                // bg_name must match the class name exactly, including the cls_ prefix and case,
                // since C# string equality is ordinal.
                if (l_table_name == "cls_BG_00_INVOICE")
                {
                    cls_meldungen.p_v_erreicht();

                    // invoice_number is set only here, from the identifier table; the header step
                    // does not read it.
                    if (l_column_name == "invoice_number")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.invoice_number);
                    }
                    else if (l_column_name == "invoiced_object_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.invoiced_object_identifier);
                    }
                }
                else if (l_table_name == "cls_BG_02_PROCESS_CONTROL")
                {
                    cls_meldungen.p_v_erreicht();

                    // Every row for PROCESS_CONTROL goes to the specification identifier, whatever
                    // its var_name.
                    pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                    l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier);
                }
                else if (l_table_name == "cls_BG_04_SELLER")
                {
                    cls_meldungen.p_v_erreicht();

                    if (l_column_name == "identifier")
                    {
                        l_cls_BG_99_IDENTIFIER = null;
                        // Seller identifiers form a list. Each identifier row creates its own
                        // cls_BG_99_IDENTIFIER, fills it and appends it, so three rows give three
                        // entries in row order.
                        l_cls_BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER("cls_BG_04_SELLER", "identifier", 0);

                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: l_cls_BG_99_IDENTIFIER);

                        pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.p_liste_identifier.Add(l_cls_BG_99_IDENTIFIER);
                    }
                    else if (l_column_name == "legal_registration_identifier")
                    {
                        // The remaining seller identifiers are single objects inside the seller,
                        // so a later row with the same var_name overwrites the values of an
                        // earlier one.
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.legal_registration_identifier);
                    }
                    else if (l_column_name == "vat_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.vat_identifier);
                    }
                    else if (l_column_name == "tax_registration_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier);
                    }
                    else if (l_column_name == "electronic_address")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.electronic_address);
                    }
                    else if (l_column_name == "zgf_uri")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.zgf_uri);
                    }
                    else if (l_column_name == "zgf_tax_registration")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_04_SELLER.zgf_tax_registration);
                    }
                }
                else if (l_table_name == "cls_BG_07_BUYER")
                {
                    cls_meldungen.p_v_erreicht();

                    if (l_column_name == "identifier")
                    {
                        l_cls_BG_99_IDENTIFIER = null;
                        // As for the seller, each buyer identifier row adds a new list entry,
                        // while the named single identifiers below are overwritten in place.
                        l_cls_BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER("cls_BG_07_BUYER", "identifier", 0);

                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: l_cls_BG_99_IDENTIFIER);

                        pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier.Add(l_cls_BG_99_IDENTIFIER);
                    }
                    else if (l_column_name == "legal_registration_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.legal_registration_identifier);
                    }
                    else if (l_column_name == "vat_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.vat_identifier);
                    }
                    else if (l_column_name == "tax_registration_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier);
                    }
                    else if (l_column_name == "electronic_address")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.electronic_address);
                    }
                    else if (l_column_name == "zgf_uri")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.zgf_uri);
                    }
                    else if (l_column_name == "zgf_tax_registration")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_07_BUYER.zgf_tax_registration);
                    }
                }
                else if (l_table_name == "cls_BG_10_PAYEE")
                {
                    cls_meldungen.p_v_erreicht();

                    if (l_column_name == "identifier")
                    {
                        l_cls_BG_99_IDENTIFIER = null;
                        // Payee identifiers are listed the same way. Only
                        // legal_registration_identifier is a single object here; other var_names
                        // for the payee are dropped.
                        l_cls_BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER("cls_BG_10_PAYEE", "identifier", 0);

                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: l_cls_BG_99_IDENTIFIER);

                        pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier.Add(l_cls_BG_99_IDENTIFIER);
                    }
                    else if (l_column_name == "legal_registration_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier);
                    }
                }
                else if (l_table_name == "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY")
                {
                    cls_meldungen.p_v_erreicht();

                    if (l_column_name == "tax_rep_vat_ident")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident);
                    }
                    else if (l_column_name == "zgf_spec_tax_reg")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                         l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.zgf_spec_tax_reg);
                    }
                }
                else if (l_table_name == "cls_BG_13_DELIVERY_INFORMATION")
                {
                    cls_meldungen.p_v_erreicht();

                    if (l_column_name == "location_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.location_identifier);
                    }
                    else if (l_column_name == "zgf_uri")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_uri);
                    }
                }
                else if (l_table_name == "cls_BG_17_CREDIT_TRANSFER")
                {
                    cls_meldungen.p_v_erreicht();

                    // With exactly one transfer, every identifier row goes to transfer 0, and a
                    // later row replaces an earlier one. With no transfers, the rows are dropped.
                    if (pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count == 1)
                    {
                        if (l_column_name == "account_identifier")
                        {
                            pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                            l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[0].account_identifier);
                        }
                        else if (l_column_name == "service_provider_identifier")
                        {
                            pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                            l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[0].service_provider_identifier);
                        }
                    }
                    else if (pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count > 1)
                    {
                        //die Zeilen kommen in der Reihenfolge der Überweisungen, die n-te Zeile einer Kennung gehört zur n-ten Überweisung
                        if (l_column_name == "account_identifier")
                        {
                            // The post-increment uses the current index and then advances it: the
                            // first account_identifier row fills transfer 0 and the second fills
                            // transfer 1. More rows than transfers throw
                            // ArgumentOutOfRangeException from the list indexer, which the
                            // caller's catch turns into p_stop.
                            pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                            l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[l_index_account_identifier++].account_identifier);
                        }
                        else if (l_column_name == "service_provider_identifier")
                        {
                            // Service provider identifiers use their own counter. Account and
                            // provider rows may therefore be interleaved in any way, as long as
                            // each kind is in transfer order.
                            pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                            l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[l_index_service_provider_identifier++].service_provider_identifier);
                        }
                    }
                }
                else if (l_table_name == "cls_BG_19_DIRECT_DEBIT")
                {
                    cls_meldungen.p_v_erreicht();

                    if (l_column_name == "mandate_reference_identifier")
                    {
                        // The direct-debit object is reached through the payment instruction
                        // object, so these three identifiers are written below
                        // BG_16_PAYMENT_INSTRUCTION.
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier);
                    }
                    else if (l_column_name == "bank_assigned_creditor_id")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.bank_assigned_creditor_id);
                    }
                    else if (l_column_name == "debited_account_identifier")
                    {
                        pr_v_bg_99_identifier_befuellen(l_row: l_row,
                                                        l_BG_99_IDENTIFIER: pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier);
                    }
                }
                else if (l_table_name == "cls_BG_25_INVOICE_LINE")
                {
                    cls_meldungen.p_v_erreicht();

                    //im Gegensatz zu allen anderen Tabellen, die Line_ID ist hier nicht die ID eines einzelnen Datensatzes, sondern identifiziert eine Gruppe von Datensätzen
                    l_line_identifier = string.Empty;
                    l_line_identifier = Convert.ToString(l_row["identifier"]);

                    l_line_ID = 0;
                    // invoice_line_line_id must convert to an int. It keys the group of identifier
                    // rows that belong to one line.
                    l_line_ID = Convert.ToInt32(l_row["invoice_line_line_id"]);

                    l_BG_25_INVOICE_LINE = null;
                    // The line is found by its line_identifier text across the whole nested line
                    // tree built in the BG_25 step, so this step must run after it.
                    l_BG_25_INVOICE_LINE = cls_bg_funktionen.p_f_BG_25_INVOICE_LINE_nach_line_identifier_suchen_rekursiv(pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES, l_line_identifier);

                    l_fehler_zaehler++;

                    if (l_BG_25_INVOICE_LINE == null)
                    {
                        // A line that cannot be found is reported here. The loop breaks below only
                        // if the helper's result sets p_stop.
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false,
                                                                              true,
                                                                              false,
                                                                              l_fehler_zaehler.ToString());
                    }

                    // p_stop may also still be true from an earlier step. In that case the first
                    // line-group row ends the loop, and the remaining identifiers stay unassigned.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    //hier alle ID suchen
                    l_query_2 = string.Empty;
                    // Example: l_line_ID 7 gives the filter invoice_line_line_id = 7, which
                    // DataTable.Select evaluates against all rows of the identifier table.
                    l_query_2 = l_query_2 + "invoice_line_line_id = " + l_line_ID;

                    foundRows = null;
                    // The result includes l_row itself, so that row is also processed in the loop
                    // below by its own bg_name and var_name.
                    foundRows = l_tabelle.Select(l_query_2);

                    foreach (DataRow foundrow in foundRows)
                    {
                        //erst hier das eigentliche Element beschreiben
                        l_table_name = string.Empty;
                        l_table_name = Convert.ToString(foundrow["bg_name"]);

                        l_column_name = string.Empty;
                        l_column_name = Convert.ToString(foundrow["var_name"]);

                        if (l_table_name == "cls_BG_25_INVOICE_LINE")
                        {
                            cls_meldungen.p_v_erreicht();

                            if (l_column_name == "line_identifier")
                            {
                                pr_v_bg_99_identifier_befuellen(l_row: foundrow,
                                                                l_BG_99_IDENTIFIER: l_BG_25_INVOICE_LINE.line_identifier);
                            }
                            else if (l_column_name == "line_object_identifier")
                            {
                                pr_v_bg_99_identifier_befuellen(l_row: foundrow,
                                                                l_BG_99_IDENTIFIER: l_BG_25_INVOICE_LINE.line_object_identifier);
                            } 
                        }
                        else if (l_table_name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
                        {
                            cls_meldungen.p_v_erreicht();

                            if (l_column_name == "sellers_identifier")
                            {
                                pr_v_bg_99_identifier_befuellen(l_row: foundrow,
                                                                l_BG_99_IDENTIFIER: l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
                            }
                            else if (l_column_name == "buyers_identifier")
                            {
                                pr_v_bg_99_identifier_befuellen(l_row: foundrow,
                                                                l_BG_99_IDENTIFIER: l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.buyers_identifier);
                            }
                            else if (l_column_name == "standard_identifier")
                            {
                                pr_v_bg_99_identifier_befuellen(l_row: foundrow,
                                                                l_BG_99_IDENTIFIER: l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.standard_identifier);
                            }
                            else if (l_column_name == "classification_identifier")
                            {
                                l_cls_BG_99_IDENTIFIER = null;
                                // Classification identifiers use the four-column variant and are
                                // listed, one entry per row, in the order Select returns them.
                                l_cls_BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER("cls_BG_31_INVOICE_LINE_ITEM_INFORMATION", "classification_identifier", 0);

                                pr_v_bg_99_classification_identifier_befuellen(l_row: foundrow,
                                                                               l_BG_99_IDENTIFIER: l_cls_BG_99_IDENTIFIER);

                                l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_classification_identifier.Add(l_cls_BG_99_IDENTIFIER);
                            }
                        }
                    }

                    //Rows entfernen
                    foreach (DataRow foundrow in foundRows)
                    {
                        // Removing the whole group, the current row included, shrinks the table
                        // and the counter together. The next group or single row then moves up to
                        // position 0.
                        l_tabelle.Rows.Remove(foundrow);
                        l_for_counter--;
                    }

                    // continue skips the single-row removal below, since l_row was already removed
                    // with its group.
                    continue;
                }
                else if (l_table_name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
                {
                    // An item-information row reaches this branch only when it was not part of a
                    // line group handled above. It is removed without being assigned.
                    cls_meldungen.p_v_erreicht();
                }

                //Rows entfernen
                l_tabelle.Rows.Remove(l_row);
                // This decrement and the increment below cancel out, keeping l_for at 0 while the
                // next row moves up to that position.
                l_for--;
                l_for_counter--;

                l_for++;
            }

            l_for = 0;

            //objects entsorgen
            l_tabelle = cls_dispose.p_f_dispose_datatable(l_tabelle);
            l_BG_25_INVOICE_LINE = null;
            l_cls_BG_99_IDENTIFIER = null;
            l_tabelle = null;
            foundRows = null;
            l_row = null;
        }

        /// <summary>
        /// Copies identifier and scheme_id from an identifier row into the given object. Exceptions
        /// such as a null target or a missing column are caught here and turned into p_stop, so the
        /// caller only learns of them through the flag.
        /// </summary>
        private void pr_v_bg_99_identifier_befuellen(DataRow l_row, cls_BG_99_IDENTIFIER l_BG_99_IDENTIFIER)
        {
            cls_startwerte.p_v_default();

            bool l_dt_return = false;

            int l_try = 0;

            int l_fehler_zaehler = 0;

            try
            {
                l_try++;

                l_dt_return = false;

                l_BG_99_IDENTIFIER.identifier = Convert.ToString(l_row["identifier"]);
                l_BG_99_IDENTIFIER.scheme_id = Convert.ToString(l_row["scheme_id"]);

                l_dt_return = true;
            }
            catch (Exception e)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e,
                                                                     false,
                                                                     true,
                                                                     false,
                                                                     l_try.ToString());
            }

            // Error number 1 marks the single checkpoint of this method in the cls_stop report.
            l_fehler_zaehler++;

            if (!l_dt_return)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                      true,
                                                                      false,
                                                                      l_fehler_zaehler.ToString());
            }
        }

        /// <summary>
        /// Works like pr_v_bg_99_identifier_befuellen but also copies list_id and list_version_id,
        /// which only classification identifiers carry. The row must have all four columns.
        /// </summary>
        private void pr_v_bg_99_classification_identifier_befuellen(DataRow l_row, cls_BG_99_IDENTIFIER l_BG_99_IDENTIFIER)
        {
            cls_startwerte.p_v_default();

            bool l_dt_return = false;

            int l_try = 0;

            int l_fehler_zaehler = 0;

            try
            {
                l_try++;

                l_dt_return = false;

                l_BG_99_IDENTIFIER.identifier = Convert.ToString(l_row["identifier"]);
                l_BG_99_IDENTIFIER.scheme_id = Convert.ToString(l_row["scheme_id"]);
                // The list columns are read after identifier and scheme_id. A missing list column
                // therefore leaves the first two already set when the catch reports the error.
                l_BG_99_IDENTIFIER.list_id = Convert.ToString(l_row["list_id"]);
                l_BG_99_IDENTIFIER.list_version_id = Convert.ToString(l_row["list_version_id"]);

                l_dt_return = true;
            }
            catch (Exception e)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e,
                                                                     false,
                                                                     true,
                                                                     false,
                                                                     l_try.ToString());
            }

            l_fehler_zaehler++;

            if (!l_dt_return)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                      true,
                                                                      false,
                                                                      l_fehler_zaehler.ToString());
            }
        }

        /// <summary>
        /// Builds the invoice lines of one nesting level into the given list, always scanning
        /// pr_tabelle_invoice_line from its first remaining row. Rows whose parent_index equals the
        /// level become lines here; a higher parent_index starts a recursive call that fills the
        /// child list of the line added last; a lower one ends this level. Each placed row is
        /// removed from the line table and, at the same position, from the period, price, VAT and
        /// item tables. Returns true when the level finished without p_stop.
        /// </summary>
        private bool pr_f_invoice_line_rekursiv(List<cls_BG_25_INVOICE_LINE> l_liste_BG_25_INVOICE_LINE, int l_parent_index_uebergabe)
        {
            cls_startwerte.p_v_default();

            cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE = null;

            cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE_parent = null;

            cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;

            DataRow l_row = null;

            DataRow l_row_attribute = null;

            int l_rows = 0;
            int l_rows_attribute = 0;
            int l_index = 0;
            int l_parent_index = 0;
            int l_parent_index_merken = 0;
            int l_parent_index_attribute = 0;

            bool l_return = false;
            bool l_return_rekursiv = false;
            bool l_dt_return = false;

            int l_zeile = 0;
            int l_zeile_attribute = 0;

            int l_try = 0;

            int l_fehler_zaehler = 0;

            byte l_while = 0;
            byte l_while_counter = 0;
            byte l_while_stop = 1;

            l_return = false;

            l_while_stop = 1;

            l_while_counter = 1;

            // Runs its checks once. A null list sets p_stop, which then keeps the main loop below
            // from running.
            while (l_while_counter == l_while_stop)
            {
                //fehler pruefen

                l_fehler_zaehler++;
                if (l_liste_BG_25_INVOICE_LINE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_fehler_zaehler.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_while_counter++;
            }

            l_while_counter = 0;

            // This is also true when p_stop was set before the call. The method then returns false
            // without reading any row.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_while_stop = 0;
            }

            l_while = 1;

            while (l_while == l_while_stop)
            {
                l_rows = 0;
                l_rows = pr_tabelle_invoice_line.Rows.Count;

                try
                {
                    l_try++;

                    l_dt_return = false;

                    l_zeile = 0;

                    // l_zeile returns to 0 after every removal or recursion, so each pass reads
                    // the first remaining row and rows are consumed strictly in table order.
                    while (l_zeile < l_rows)
                    {
                        l_row = null;
                        l_row = pr_tabelle_invoice_line.Rows[l_zeile];

                        l_BG_25_INVOICE_LINE = null;
                        // A line object is created for every visited row, but only rows of this
                        // level keep theirs. For a deeper or shallower row it is discarded.
                        l_BG_25_INVOICE_LINE = new cls_BG_25_INVOICE_LINE(pr_rechnung_02);

                        l_index = 0;
                        // index is what attribute rows refer to through their parent_index. The
                        // row's own parent_index is the level it belongs to.
                        l_index = Convert.ToInt32(l_row["index"]);

                        l_parent_index = 0;
                        l_parent_index = Convert.ToInt32(l_row["parent_index"]);

                        // Example with rows (index, parent_index) A(1,0), B(2,1), C(3,1), D(4,0)
                        // at level 0: A is added, and B's higher level starts a call with level 1.
                        // That call adds B and C under A and breaks at D. Back here the scan
                        // restarts at the first row and adds D.
                        if (l_parent_index > l_parent_index_uebergabe)
                        {
                            //unterpositionen an die letzte position anhängen
                            l_return_rekursiv = false;
                            // Children attach to the line added last at this level, not to the
                            // line whose index equals their parent_index. If no line was added yet
                            // at this level, the parent is null, the call throws, and the catch
                            // sets p_stop.
                            l_return_rekursiv = pr_f_invoice_line_rekursiv(l_BG_25_INVOICE_LINE_parent.p_liste_BG_25_INVOICE_LINES, l_parent_index);

                            //fehler der unterposition: sie bleibt stehen, p_stop ist gesetzt, kein neuer durchlauf ab zeile 0
                            if (!l_return_rekursiv)
                            {
                                break;
                            }

                            // The child call removed rows, so the count is refreshed. The scan
                            // restarts at the first row after the l_zeile++ below.
                            l_rows = pr_tabelle_invoice_line.Rows.Count;

                            l_zeile = -1;
                        }
                        else
                        {
                            if (l_parent_index < l_parent_index_uebergabe)
                            {
                                // A lower level belongs to an ancestor. This call returns and
                                // leaves the row for the caller to place.
                                break;
                            }

                            l_BG_25_INVOICE_LINE_parent = null;
                            // Remembered as the parent for any following deeper rows.
                            l_BG_25_INVOICE_LINE_parent = l_BG_25_INVOICE_LINE;

                            l_parent_index_merken = 0;
                            l_parent_index_merken = l_parent_index;

                            // line_identifier.identifier is also the key the BG_99 step later uses
                            // to find this line in the tree.
                            l_BG_25_INVOICE_LINE.line_identifier.identifier = Convert.ToString(l_row["line_identifier"]);
                            l_BG_25_INVOICE_LINE.line_note = Convert.ToString(l_row["line_note"]);
                            l_BG_25_INVOICE_LINE.line_object_identifier.identifier = Convert.ToString(l_row["line_object_identifier"]);
                            l_BG_25_INVOICE_LINE.quantity = Convert.ToString(l_row["quantity"]);
                            l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = Convert.ToString(l_row["quantity_unit_of_measure_code"]);
                            l_BG_25_INVOICE_LINE.line_net_amount = Convert.ToString(l_row["line_net_amount"]);
                            l_BG_25_INVOICE_LINE.referenced_purch_order_line_ref = Convert.ToString(l_row["referenced_purch_order_line_ref"]);
                            l_BG_25_INVOICE_LINE.buyer_accounting_reference = Convert.ToString(l_row["buyer_accounting_reference"]);
                            l_BG_25_INVOICE_LINE.zgf_parent_line_id = Convert.ToString(l_row["zgf_parent_line_id"]);

                            // The period row is taken at the same position as the line row. With
                            // fewer period rows than line rows, the indexer throws and the build
                            // stops through the catch.
                            if (!(pr_tabelle_invoice_line_period.Rows[l_zeile]["start_date"] is DBNull))
                            {
                                l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date = Convert.ToDateTime(pr_tabelle_invoice_line_period.Rows[l_zeile]["start_date"]).ToShortDateString();
                            }

                            if (!(pr_tabelle_invoice_line_period.Rows[l_zeile]["end_date"] is DBNull))
                            {
                                l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.end_date = Convert.ToDateTime(pr_tabelle_invoice_line_period.Rows[l_zeile]["end_date"]).ToShortDateString();
                            }

                            // Prices, quantity and net amount are copied as text. Nothing here
                            // recomputes them or checks them against each other.
                            l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price = Convert.ToString(pr_tabelle_invoice_line_price_details.Rows[l_zeile]["net_price"]);
                            l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount = Convert.ToString(pr_tabelle_invoice_line_price_details.Rows[l_zeile]["price_discount"]);
                            l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_percent = Convert.ToString(pr_tabelle_invoice_line_price_details.Rows[l_zeile]["bits_price_discount_percent"]);
                            l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price = Convert.ToString(pr_tabelle_invoice_line_price_details.Rows[l_zeile]["gross_price"]);
                            l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quantity = Convert.ToString(pr_tabelle_invoice_line_price_details.Rows[l_zeile]["price_base_quantity"]);
                            l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quant_unit_meas_code = Convert.ToString(pr_tabelle_invoice_line_price_details.Rows[l_zeile]["price_base_quant_unit_meas_code"]);

                            l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code = Convert.ToString(pr_tabelle_invoice_line_vat_information.Rows[l_zeile]["item_vat_category_code"]);
                            l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate = Convert.ToString(pr_tabelle_invoice_line_vat_information.Rows[l_zeile]["item_vat_rate"]);
                            l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_tax_type_code = Convert.ToString(pr_tabelle_invoice_line_vat_information.Rows[l_zeile]["zgf_tax_type_code"]);
                            l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.zgf_exemption_reason = Convert.ToString(pr_tabelle_invoice_line_vat_information.Rows[l_zeile]["zgf_exemption_reason"]);

                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["name"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.description = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["description"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.country_of_origin = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["country_of_origin"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_applicable_prod_character = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["zgf_applicable_prod_character"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_unit_quantity = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["zgf_unit_quantity"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_unit_code = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["zgf_unit_code"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_class_ident_list_id = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["zgf_class_ident_list_id"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_class_ident_list_version_id = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["zgf_class_ident_list_version_id"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_classname = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["zgf_classname"]);
                            l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.zgf_classcode = Convert.ToString(pr_tabelle_invoice_line_item_information.Rows[l_zeile]["zgf_classcode"]);

                            //attribute der position zuordnen
                            l_rows_attribute = 0;
                            l_rows_attribute = pr_tabelle_invoice_line_item_attribute.Rows.Count;

                            l_zeile_attribute = 0;

                            // Scans every attribute row, not only the ones near this line, so
                            // attribute rows may be stored in any order.
                            while (l_zeile_attribute < l_rows_attribute)
                            {
                                l_row_attribute = null;
                                l_row_attribute = pr_tabelle_invoice_line_item_attribute.Rows[l_zeile_attribute];

                                l_parent_index_attribute = 0;
                                l_parent_index_attribute = Convert.ToInt32(l_row_attribute["parent_index"]);

                                if (l_parent_index_attribute == l_index)
                                {
                                    l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
                                    l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = new cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES(pr_rechnung_02);

                                    l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_name = Convert.ToString(l_row_attribute["attribute_name"]);
                                    l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.attribute_value = Convert.ToString(l_row_attribute["attribute_value"]);

                                    l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Add(l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES);

                                    // The matched row is removed so that later lines do not scan
                                    // it again. The count is refreshed, and l_zeile_attribute
                                    // steps back to read the row that moved into this position.
                                    pr_tabelle_invoice_line_item_attribute.Rows.Remove(l_row_attribute);

                                    l_rows_attribute = pr_tabelle_invoice_line_item_attribute.Rows.Count;

                                    l_zeile_attribute--;
                                }

                                l_zeile_attribute++;
                            }

                            l_zeile_attribute = 0;

                            // Lines are added in table order, which becomes the order of the lines
                            // in the invoice.
                            l_liste_BG_25_INVOICE_LINE.Add(l_BG_25_INVOICE_LINE);

                            //Rows entfernen
                            pr_tabelle_invoice_line.Rows.Remove(l_row);
                            // RemoveAt at the same position keeps the four per-line tables aligned
                            // with the line table, so the next line's data again sits at the same
                            // index in all five.
                            pr_tabelle_invoice_line_period.Rows.RemoveAt(l_zeile);
                            pr_tabelle_invoice_line_price_details.Rows.RemoveAt(l_zeile);
                            pr_tabelle_invoice_line_vat_information.Rows.RemoveAt(l_zeile);
                            pr_tabelle_invoice_line_item_information.Rows.RemoveAt(l_zeile);

                            l_rows = pr_tabelle_invoice_line.Rows.Count;

                            // Stepping back and the l_zeile++ below cancel out, so the next line
                            // row, now at this position, is read next.
                            l_zeile--;
                        }

                        l_zeile++;
                    }

                    l_zeile = 0;

                    // Also reached after a break from the row loop, so l_dt_return alone does not
                    // show that every row was placed; p_stop decides.
                    l_dt_return = true;
                }
                catch (Exception e)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e,
                                                                         false,
                                                                         true,
                                                                         false,
                                                                         l_try.ToString());
                }

                l_fehler_zaehler++;

                if (!l_dt_return)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                          true,
                                                                          false,
                                                                          l_fehler_zaehler.ToString());
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Also true when this level ended at a row of a lower level. The caller continues
                // with that row.
                l_return = true;

                l_while++;
            }

            l_while = 0;

            //objecte entsorgen
            l_BG_25_INVOICE_LINE = null;
            l_BG_25_INVOICE_LINE_parent = null;
            l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
            l_row = null;
            l_row_attribute = null;

            return l_return;
        }
    }
}

/*
 * Builds a series of in-memory DataTable column layouts, one after another, inside a single
 * private method. Each layout starts with an Int64 ID column and an Int64 invoice_id column, then
 * adds string columns, and ends with a bits_notiz string column. Some layouts also add an Int64
 * column whose name starts with bits_ and ends in _id, placed just before bits_notiz. After each
 * layout the one local variable is pointed at a new, empty DataTable, so the next layout's columns
 * go into a separate table. No rows are added, and no table name, primary key or constraint is set
 * anywhere.
 */
using System;
using System.Data;

namespace pelronor
{
    /// <summary>
    /// Internal and without fields. Its only member is the private method below, so the layouts are
    /// built only when code inside this class calls it.
    /// </summary>
    internal class test_datenbank_tabellen_spalten
    {
        /// <summary>
        /// Takes no input and returns nothing. All of its work is adding columns to a series of
        /// DataTable instances, and each of those instances is held in l_dt only until the next
        /// layout begins.
        /// </summary>
        private void pr_v_test_datenbank_tabellen_spalten()
        {
            // A new DataTable has no columns, rows, name or primary key. Each Add below therefore
            // sets the schema in call order, and that order becomes the column ordinal: ID is
            // ordinal 0 and invoice_id is ordinal 1.
            DataTable l_dt = new DataTable();

                // typeof(Int64) makes this a typed column. A value set on a row is converted to
                // long, so "12" is stored as 12L, while text that cannot be converted, such as
                // "A1", makes the row assignment throw an ArgumentException. An unset value stays
                // DBNull. ID is not a primary key and has no AutoIncrement, so the table itself
                // accepts duplicate ID values.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                // The one-argument Add overload creates a string column. File names, dates and
                // versions are therefore kept exactly as the text given, and no date or number
                // parsing happens when rows are filled.
                l_dt.Columns.Add("file_name");
                l_dt.Columns.Add("archive_file");
                l_dt.Columns.Add("archived_date");
                l_dt.Columns.Add("program_version");
                l_dt.Columns.Add("database_version");
                l_dt.Columns.Add("bits_notiz");
                // Reassigning l_dt starts the next layout on a new table. Without this step, the
                // next Add("ID") would target the same DataColumnCollection, which already holds a
                // column named ID, and would throw a DuplicateNameException.
                l_dt = new DataTable();




                // This is the widest layout without a bits_..._id column. Everything after
                // invoice_id is a string column, including invoice_issue_date, payment_due_date
                // and both value_added_tax_point_date columns. Sorting or filtering on those
                // columns compares text, not dates.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("invoice_number");
                l_dt.Columns.Add("invoice_issue_date");
                l_dt.Columns.Add("invoice_type_code");

                l_dt.Columns.Add("invoice_currency_code");

                l_dt.Columns.Add("vat_accounting_currency_code");
                l_dt.Columns.Add("value_added_tax_point_date");

                l_dt.Columns.Add("value_added_tax_point_date_code");
                l_dt.Columns.Add("payment_due_date");
                l_dt.Columns.Add("buyer_reference");
                l_dt.Columns.Add("project_reference");
                l_dt.Columns.Add("contract_reference");
                l_dt.Columns.Add("purchase_order_reference");
                l_dt.Columns.Add("sales_order_reference");
                l_dt.Columns.Add("receiving_advice_reference");
                l_dt.Columns.Add("despatch_advice_reference");
                l_dt.Columns.Add("tender_or_lot_reference");
                l_dt.Columns.Add("invoiced_object_identifier");
                l_dt.Columns.Add("buyer_accounting_reference");
                l_dt.Columns.Add("payment_terms");
                // The zgf_ columns sit in the same table as the rest, and nothing in the schema
                // sets them apart. They are read and written by name like any other column here.
                l_dt.Columns.Add("zgf_name");
                l_dt.Columns.Add("zgf_specified_procuring_project");
                l_dt.Columns.Add("zgf_seller_order_ref_doc");
                l_dt.Columns.Add("zgf_payment_terms_description");
                l_dt.Columns.Add("zgf_pay_trms_trad_pay_disc_trms");
                l_dt.Columns.Add("zgf_pay_trms_bas_period_meas");
                // zgf_pay_trms_calc_percent is also a string column. A percentage such as 2.5 is
                // kept as the text "2.5", so any arithmetic on it needs an explicit parse by
                // whoever reads the row.
                l_dt.Columns.Add("zgf_pay_trms_calc_percent");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                // index is a string column here and in every later layout that has one. Sorting
                // rows by it therefore goes by text: "10" orders before "9". Numeric order needs
                // the value parsed first.
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("subject_code");
                l_dt.Columns.Add("note");
                l_dt.Columns.Add("zgf_contentcode");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();


                // A short layout: only two string columns sit between the shared invoice_id prefix
                // and bits_notiz.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("business_process_type");
                l_dt.Columns.Add("specification_identifier");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Both reference and issue_date are strings. A date written in any format is
                // accepted unchanged.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("reference");
                l_dt.Columns.Add("issue_date");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();


                // Nineteen columns in all. bits_verkaeufer_id is at ordinal 17 and bits_notiz at
                // ordinal 18.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("name");
                l_dt.Columns.Add("trading_name");
                l_dt.Columns.Add("identifier");
                l_dt.Columns.Add("legal_registration_identifier");

                l_dt.Columns.Add("vat_identifier");

                l_dt.Columns.Add("tax_registration_identifier");
                l_dt.Columns.Add("additional_legal_information");
                l_dt.Columns.Add("electronic_address");
                l_dt.Columns.Add("zgf_name");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_uri_universal_communication");
                l_dt.Columns.Add("zgf_uri");
                l_dt.Columns.Add("zgf_tax_registration");
                l_dt.Columns.Add("zgf_org_unit");
                l_dt.Columns.Add("zgf_fax_no");
                // bits_verkaeufer_id is the only typed column here besides ID and invoice_id. Like
                // them, it converts assigned values to long and stays DBNull when unset.
                l_dt.Columns.Add("bits_verkaeufer_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();


                // The address column set: three address lines, city, post_code,
                // country_subdivision and country_code. All are strings, so a post code such as
                // "00123" keeps its leading zero. The same address columns appear in four later
                // layouts, each with a different trailing bits_ column or none.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("address_line_1");
                l_dt.Columns.Add("address_line_2");
                l_dt.Columns.Add("address_line_3");
                l_dt.Columns.Add("city");
                l_dt.Columns.Add("post_code");
                l_dt.Columns.Add("country_subdivision");
                l_dt.Columns.Add("country_code");
                l_dt.Columns.Add("bits_verkaeufer_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Contact layout: point, telephone_number, email_address and zgf_department_name
                // are strings, so no format check happens on the phone or email values when rows
                // are set.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("point");
                l_dt.Columns.Add("telephone_number");
                l_dt.Columns.Add("email_address");
                l_dt.Columns.Add("zgf_department_name");

                l_dt.Columns.Add("bits_verkaeufer_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Same column names and order as the earlier nineteen-column layout, except that
                // bits_kaeufer_id takes ordinal 17. Ordinals 0 to 16 line up between the two
                // tables, but they are separate instances.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("name");
                l_dt.Columns.Add("trading_name");
                l_dt.Columns.Add("identifier");
                l_dt.Columns.Add("legal_registration_identifier");
                l_dt.Columns.Add("vat_identifier");
                l_dt.Columns.Add("tax_registration_identifier");
                l_dt.Columns.Add("additional_legal_information");
                l_dt.Columns.Add("electronic_address");
                l_dt.Columns.Add("zgf_name");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_uri_universal_communication");
                l_dt.Columns.Add("zgf_uri");
                l_dt.Columns.Add("zgf_tax_registration");
                l_dt.Columns.Add("zgf_org_unit");
                l_dt.Columns.Add("zgf_fax_no");
                l_dt.Columns.Add("bits_kaeufer_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();


                // Same address columns as the earlier address layout, with bits_kaeufer_id before
                // bits_notiz.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("address_line_1");
                l_dt.Columns.Add("address_line_2");
                l_dt.Columns.Add("address_line_3");
                l_dt.Columns.Add("city");
                l_dt.Columns.Add("post_code");
                l_dt.Columns.Add("country_subdivision");
                l_dt.Columns.Add("country_code");
                l_dt.Columns.Add("bits_kaeufer_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Same contact columns as the earlier contact layout, with bits_kaeufer_id before
                // bits_notiz.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("point");
                l_dt.Columns.Add("telephone_number");
                l_dt.Columns.Add("email_address");
                l_dt.Columns.Add("zgf_department_name");
                l_dt.Columns.Add("bits_kaeufer_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // A party layout with only name, identifier, legal_registration_identifier and
                // zgf_description. Unlike the two larger party layouts, it has no bits_..._id
                // column.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("name");
                l_dt.Columns.Add("identifier");
                l_dt.Columns.Add("legal_registration_identifier");
                l_dt.Columns.Add("zgf_description");

                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Tax-representative columns without a bits_..._id column. The later layout with
                // the same first six columns adds bits_steuervertreter_id.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("tax_representative_name");
                l_dt.Columns.Add("tax_rep_vat_ident");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_spec_tax_reg");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Address columns with nothing between country_code and bits_notiz, so here
                // bits_notiz is at ordinal 9, not 10 as in the address layouts that carry an id
                // column.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("address_line_1");
                l_dt.Columns.Add("address_line_2");
                l_dt.Columns.Add("address_line_3");
                l_dt.Columns.Add("city");
                l_dt.Columns.Add("post_code");
                l_dt.Columns.Add("country_subdivision");
                l_dt.Columns.Add("country_code");

                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Same columns as the earlier tax-representative layout, plus
                // bits_steuervertreter_id at ordinal 6, which moves bits_notiz to ordinal 7.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("tax_representative_name");
                l_dt.Columns.Add("tax_rep_vat_ident");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_spec_tax_reg");
                l_dt.Columns.Add("bits_steuervertreter_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Address columns again, with bits_steuervertreter_id at ordinal 9.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("address_line_1");
                l_dt.Columns.Add("address_line_2");
                l_dt.Columns.Add("address_line_3");
                l_dt.Columns.Add("city");
                l_dt.Columns.Add("post_code");
                l_dt.Columns.Add("country_subdivision");
                l_dt.Columns.Add("country_code");
                l_dt.Columns.Add("bits_steuervertreter_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // actual_delivery_date is a string column like the other dates.
                // zgf_defined_trade_contact and zgf_universal_communication are single text
                // columns, not separate contact tables.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("party_name");
                l_dt.Columns.Add("location_identifier");
                l_dt.Columns.Add("actual_delivery_date");
                l_dt.Columns.Add("zgf_defined_trade_contact");
                l_dt.Columns.Add("zgf_delivery_note_ref_doc");
                l_dt.Columns.Add("zgf_universal_communication");
                l_dt.Columns.Add("zgf_uri");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("bits_lieferinformationen_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // start_date and end_date are both text. The schema does not check that start_date
                // comes before end_date.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("start_date");
                l_dt.Columns.Add("end_date");

                l_dt.Columns.Add("bits_lieferinformationen_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Address columns with bits_lieferinformationen_id at ordinal 9.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("address_line_1");
                l_dt.Columns.Add("address_line_2");
                l_dt.Columns.Add("address_line_3");
                l_dt.Columns.Add("city");
                l_dt.Columns.Add("post_code");
                l_dt.Columns.Add("country_subdivision");
                l_dt.Columns.Add("country_code");
                l_dt.Columns.Add("bits_lieferinformationen_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // means_type_code, means_text and remittance_information are strings.
                // bits_zahlungsinformationen_id is Int64 and appears in this layout and the next
                // three.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("means_type_code");
                l_dt.Columns.Add("means_text");
                l_dt.Columns.Add("remittance_information");
                l_dt.Columns.Add("bits_zahlungsinformationen_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // parent_index sits next to index. Both are strings, so matching one row's
                // parent_index to another row's index is an exact text comparison: "01" does not
                // equal "1".
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("account_identifier");
                l_dt.Columns.Add("account_name");
                l_dt.Columns.Add("service_provider_identifier");
                l_dt.Columns.Add("zgf_iban_id");
                l_dt.Columns.Add("bits_zahlungsinformationen_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // This layout has parent_index but no index column, so its rows carry no position
                // of their own within the table.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("primary_account_number");
                l_dt.Columns.Add("holder_name");
                l_dt.Columns.Add("bits_zahlungsinformationen_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Like the previous layout, this one has parent_index without index. Its three
                // account and reference values are strings.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("mandate_reference_identifier");
                l_dt.Columns.Add("bank_assigned_creditor_id");
                l_dt.Columns.Add("debited_account_identifier");
                l_dt.Columns.Add("bits_zahlungsinformationen_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();


                // amount, base_amount, percentage and vat_rate are string columns. An amount of
                // 19.99 is stored as the exact text given, with no rounding and no conversion of
                // the decimal separator.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("amount");
                l_dt.Columns.Add("base_amount");
                l_dt.Columns.Add("percentage");
                l_dt.Columns.Add("vat_category_code");
                l_dt.Columns.Add("vat_rate");
                l_dt.Columns.Add("reason");
                l_dt.Columns.Add("reason_code");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_tax_type_code");
                l_dt.Columns.Add("zgf_charge_indicator");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Column for column, the same as the previous layout. The two are independent
                // DataTable instances, so editing one column list does not change the other.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("amount");
                l_dt.Columns.Add("base_amount");
                l_dt.Columns.Add("percentage");
                l_dt.Columns.Add("vat_category_code");
                l_dt.Columns.Add("vat_rate");
                l_dt.Columns.Add("reason");
                l_dt.Columns.Add("reason_code");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_tax_type_code");
                l_dt.Columns.Add("zgf_charge_indicator");
                l_dt.Columns.Add("bits_notiz");

                l_dt = new DataTable();
                // Every amount column is a string, so a total is not derived from other columns.
                // Any check that sums match must be done by the code that fills the rows.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("sum_of_invoice_line_net_amount");
                l_dt.Columns.Add("sum_of_allowances_on_doc_level");
                l_dt.Columns.Add("sum_of_charges_on_document_level");
                l_dt.Columns.Add("total_amount_without_vat");
                l_dt.Columns.Add("total_vat_amount");
                l_dt.Columns.Add("total_vat_amount_in_account_curr");
                l_dt.Columns.Add("total_amount_with_vat");
                l_dt.Columns.Add("paid_amount");
                l_dt.Columns.Add("rounding_amount");
                l_dt.Columns.Add("amount_due_for_payment");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // zgf_line_total_basis_amount and zgf_allow_charge_basis_amount are text, like the
                // other amounts.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("zgf_tax_type_code");
                l_dt.Columns.Add("zgf_line_total_basis_amount");
                l_dt.Columns.Add("zgf_allow_charge_basis_amount");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // category_taxable_amount and category_tax_amount are strings, and rows are tied
                // to other rows only through the text in index and parent_index.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("category_taxable_amount");
                l_dt.Columns.Add("category_tax_amount");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Ordinal 0 is the Int64 ID and ordinal 3 is a string column named id. These are
                // two separate columns with different types.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("id");
                l_dt.Columns.Add("percent");
                l_dt.Columns.Add("tax_exemption_reason");
                l_dt.Columns.Add("tax_exemption_reason_code");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // The smallest layout besides the shared columns: one parent_index and one
                // scheme_id string.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("scheme_id");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();


                // attached_document is a string column like its neighbours, not a byte[] column.
                // The filename and mime columns are separate strings.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("supporting_document_reference");
                l_dt.Columns.Add("supporting_document_description");
                l_dt.Columns.Add("external_document_location");
                l_dt.Columns.Add("attached_document");
                l_dt.Columns.Add("attached_document_filename");
                l_dt.Columns.Add("attached_document_mime_code");
                l_dt.Columns.Add("zgf_issuer_assigned_id");
                l_dt.Columns.Add("zgf_type_code");
                l_dt.Columns.Add("zgf_reference_type_code");
                l_dt.Columns.Add("zgf_name");
                l_dt.Columns.Add("zgf_attached_doc_mime_format");
                l_dt.Columns.Add("zgf_attached_document_dateiname");
                l_dt.Columns.Add("zgf_uri");
                l_dt.Columns.Add("zgf_formatted_issue_date_time");
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();




                // quantity and line_net_amount are strings, so a value such as "2.000" keeps its
                // trailing zeros exactly as set.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("line_identifier");
                l_dt.Columns.Add("line_note");
                l_dt.Columns.Add("line_object_identifier");
                l_dt.Columns.Add("quantity");
                l_dt.Columns.Add("quantity_unit_of_measure_code");
                l_dt.Columns.Add("line_net_amount");
                l_dt.Columns.Add("referenced_purch_order_line_ref");
                l_dt.Columns.Add("buyer_accounting_reference");
                l_dt.Columns.Add("zgf_parent_line_id");
                // bits_artikel_id is Int64. It is present in every layout from here to the
                // second-to-last, and absent from the last.
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // A period layout with index and parent_index, plus start_date and end_date as
                // text.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("start_date");
                l_dt.Columns.Add("end_date");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // This sixteen-column set is the fifteen-column allowance set from above with
                // bits_artikel_id inserted before bits_notiz. Four layouts use it: this one and
                // the next three of the same shape, with a price layout between the second and
                // third.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("amount");
                l_dt.Columns.Add("base_amount");
                l_dt.Columns.Add("percentage");
                l_dt.Columns.Add("vat_category_code");
                l_dt.Columns.Add("vat_rate");
                l_dt.Columns.Add("reason");
                l_dt.Columns.Add("reason_code");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_tax_type_code");
                l_dt.Columns.Add("zgf_charge_indicator");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();



                // Identical columns to the previous layout, built on its own new table.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("amount");
                l_dt.Columns.Add("base_amount");
                l_dt.Columns.Add("percentage");
                l_dt.Columns.Add("vat_category_code");
                l_dt.Columns.Add("vat_rate");
                l_dt.Columns.Add("reason");
                l_dt.Columns.Add("reason_code");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_tax_type_code");
                l_dt.Columns.Add("zgf_charge_indicator");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");

                l_dt = new DataTable();
                // bits_price_discount_percent is a plain string column, while bits_artikel_id
                // beside it is Int64. Prices and base quantities are all text.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("net_price");
                l_dt.Columns.Add("price_discount");
                l_dt.Columns.Add("gross_price");
                l_dt.Columns.Add("price_base_quantity");
                l_dt.Columns.Add("price_base_quant_unit_meas_code");
                l_dt.Columns.Add("bits_price_discount_percent");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();


                // The third of the four identical sixteen-column allowance layouts.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("amount");
                l_dt.Columns.Add("base_amount");
                l_dt.Columns.Add("percentage");
                l_dt.Columns.Add("vat_category_code");
                l_dt.Columns.Add("vat_rate");
                l_dt.Columns.Add("reason");
                l_dt.Columns.Add("reason_code");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_tax_type_code");
                l_dt.Columns.Add("zgf_charge_indicator");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // The last of the four identical allowance layouts.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("amount");
                l_dt.Columns.Add("base_amount");
                l_dt.Columns.Add("percentage");
                l_dt.Columns.Add("vat_category_code");
                l_dt.Columns.Add("vat_rate");
                l_dt.Columns.Add("reason");
                l_dt.Columns.Add("reason_code");
                l_dt.Columns.Add("zgf_description");
                l_dt.Columns.Add("zgf_tax_type_code");
                l_dt.Columns.Add("zgf_charge_indicator");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");



                l_dt = new DataTable();
                // item_vat_rate is a string, so a rate such as 19 and one such as 19.00 stay
                // different values.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("item_vat_category_code");
                l_dt.Columns.Add("item_vat_rate");
                l_dt.Columns.Add("zgf_tax_type_code");
                l_dt.Columns.Add("zgf_exemption_reason");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();



                // Twenty columns in all. zgf_unit_quantity and the classification list and version
                // columns are strings, kept as given.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("name");
                l_dt.Columns.Add("description");
                l_dt.Columns.Add("sellers_identifier");
                l_dt.Columns.Add("buyers_identifier");
                l_dt.Columns.Add("standard_identifier");
                l_dt.Columns.Add("classification_identifier");
                l_dt.Columns.Add("country_of_origin");
                l_dt.Columns.Add("zgf_applicable_prod_character");
                l_dt.Columns.Add("zgf_unit_quantity");
                l_dt.Columns.Add("zgf_unit_code");
                l_dt.Columns.Add("zgf_class_ident_list_id");
                l_dt.Columns.Add("zgf_class_ident_list_version_id");
                l_dt.Columns.Add("zgf_classname");
                l_dt.Columns.Add("zgf_classcode");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // Name and value pairs: each row holds one attribute_name and attribute_value as
                // text, tied to other rows by parent_index.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("parent_index");
                l_dt.Columns.Add("attribute_name");
                l_dt.Columns.Add("attribute_value");
                l_dt.Columns.Add("bits_artikel_id", typeof(Int64));
                l_dt.Columns.Add("bits_notiz");
                l_dt = new DataTable();

                // The last layout. No reassignment follows, so l_dt refers to this table until the
                // method returns. payment_amount is text like the other amounts.
                l_dt.Columns.Add("ID", typeof(Int64));
                l_dt.Columns.Add("invoice_id", typeof(Int64));
                l_dt.Columns.Add("index");
                l_dt.Columns.Add("payment_type");
                l_dt.Columns.Add("payment_amount");
                l_dt.Columns.Add("payment_description");

                l_dt.Columns.Add("bits_notiz");


        }
    }
}

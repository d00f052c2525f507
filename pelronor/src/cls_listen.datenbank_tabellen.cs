/*
 * Builds an empty set of DataTables, one per invoice group, and returns them in a new
 * cls_liste_datatables. After resetting start values, the single method reads the column types
 * once from cls_er_datentypen. It then calls pr_f_tabelle_anlegen for each table name from pc_txt
 * and adds that table's columns, typed where a type is passed and text otherwise. Failures are
 * reported twice: once with the exception and once because the result flag stays false. Both set
 * the shared p_stop flag, which decides whether the success message is logged. The list is
 * returned whether or not every table was built.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace pelronor {
  // Memo an mich:● Variablen dürfen nur am Anfang einer Methode deklariert und sofort initialisiert werden.

  internal partial class cls_listen {

    /// <summary>
    /// Takes no input and returns the list of tables in table-name order as built below; on failure
    /// the list holds only the tables created before the failing step, so callers cannot rely on
    /// every pc_txt table being present.
    /// </summary>
    internal static cls_liste_datatables p_f_liste_erstellen_datenbank_tabellen() {

      // Runs before the column types are read from cls_er_datentypen, so any defaults it sets are
      // already in place when the layout is built.
      cls_startwerte.p_v_default();

      DataTable l_dt = null;

      // These locals cache the column types read once in the loop and are passed to every typed
      // Columns.Add call, so all amount, date, percentage, quantity, unit-price and counter
      // columns share exactly the types cls_er_datentypen provides at that moment.
      Type l_typ_amount = null;
      Type l_typ_date = null;
      Type l_typ_percentage = null;
      Type l_typ_quantity = null;
      Type l_typ_unit_price_amount = null;
      Type l_typ_counter_int = null;
      Type l_typ_counter_lng = null;

      // l_code only receives group label strings before each table; the table itself is named by
      // the pc_txt constant passed to pr_f_tabelle_anlegen, not by this value.
      Object l_code = null;
      String l_class_code = null;

      // d_temp - Variablen
      bool l_f_ergebnis = false;

      // X - Variablen
      cls_liste_datatables lx_objekte_erstellen = null;
      // Counts entries into the try block; the catch passes it as text to the error report, so a
      // failure reports "1" because the block runs once.
      int lx_loops = 0;

      // x_schritt;
      int lx_schritt = 0;
      // Incremented after the try block whether it succeeded or not, and passed as text to the
      // stop report; with one pass its value is 1 when reported.
      int lx_index = 0;

      // g1 Blockanweisung
      l_code = l_class_code;
      // Reset here and assigned a new list inside the loop; because the loop body always runs
      // once, the returned value is never this null.
      lx_objekte_erstellen = null;

      // The loop runs exactly once: lx_schritt starts at 1, passes the == 1 test, becomes 2 after
      // the body and then fails the test. Its only role is to give break a way to skip the success
      // log.
      for (lx_schritt = 1; lx_schritt == 1; lx_schritt++) {
        // Each type variable is cleared and then assigned on the same line, following the file's
        // convention of always initialising before use; changing a type in cls_er_datentypen
        // changes every column below that uses it.
        l_typ_amount = null; l_typ_amount = cls_er_datentypen.amount.typ;
        l_typ_date = null; l_typ_date = cls_er_datentypen.date.typ;
        l_typ_percentage = null; l_typ_percentage = cls_er_datentypen.percentage.typ;
        l_typ_quantity = null; l_typ_quantity = cls_er_datentypen.quantity.typ;
        l_typ_unit_price_amount = null; l_typ_unit_price_amount = cls_er_datentypen.unit_price_amount.typ;
        l_typ_counter_int = null; l_typ_counter_int = cls_er_datentypen.counter_int.typ;
        l_typ_counter_lng = null; l_typ_counter_lng = cls_er_datentypen.counter_lng.typ;

        // Created before the try block, so even when a column step throws, the caller still
        // receives this list with whatever tables were added up to that point.
        lx_objekte_erstellen = new cls_liste_datatables();

        try {
          // Incremented before any table is built, so the value given to the catch already
          // reflects this pass.
          lx_loops = lx_loops + 1;
          // Stays false unless the try block reaches its last statement; any exception leaves it
          // false and so also triggers the stop report after the catch.
          l_f_ergebnis = false;

          l_dt = null;
          // Each table comes back from pr_f_tabelle_anlegen and only its columns are set here;
          // l_dt is overwritten by the next table, so the built table reaches the caller only
          // through lx_objekte_erstellen. Columns.Add with a name alone creates a string column,
          // so here only archived_date is a date.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_ARCHIV);
          l_dt.Columns.Add("file_name");
          l_dt.Columns.Add("archive_file");
          l_dt.Columns.Add("archived_date", l_typ_date);
          l_dt.Columns.Add("program_version");
          l_dt.Columns.Add("database_version");

          // From here a group label is stored in l_code before each table, naming the group whose
          // columns follow.
          l_code = "cls_BG_00_INVOICE";

          l_dt = null;
          // Only the three date columns get the date type; all other invoice fields, including
          // zgf_pay_trms_calc_percent, are stored as text. Adding a column name twice to one table
          // throws and ends the whole build in the catch.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE);
          l_dt.Columns.Add("invoice_number");
          l_dt.Columns.Add("invoice_issue_date", l_typ_date);
          l_dt.Columns.Add("invoice_type_code");
          l_dt.Columns.Add("invoice_currency_code");
          l_dt.Columns.Add("vat_accounting_currency_code");
          l_dt.Columns.Add("value_added_tax_point_date", l_typ_date);
          l_dt.Columns.Add("value_added_tax_point_date_code");
          l_dt.Columns.Add("payment_due_date", l_typ_date);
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
          l_dt.Columns.Add("zgf_name");
          l_dt.Columns.Add("zgf_specified_procuring_project");
          l_dt.Columns.Add("zgf_seller_order_ref_doc");
          l_dt.Columns.Add("zgf_payment_terms_description");
          l_dt.Columns.Add("zgf_pay_trms_trad_pay_disc_trms");
          l_dt.Columns.Add("zgf_pay_trms_bas_period_meas");
          l_dt.Columns.Add("zgf_pay_trms_calc_percent");

          l_code = "cls_BG_01_INVOICE_NOTE";

          l_dt = null;
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_NOTE);
          // index uses the int counter type, as it does in every table below that has an index or
          // parent_index column.
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("subject_code");
          l_dt.Columns.Add("note");
          l_dt.Columns.Add("zgf_contentcode");

          l_code = "cls_BG_02_PROCESS_CONTROL";

          l_dt = null;
          // Holds just two text columns and no index column.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_PROCESS_CONTROL);
          l_dt.Columns.Add("business_process_type");
          l_dt.Columns.Add("specification_identifier");

          l_code = "cls_BG_03_PRECEDING_INVOICE_REFERENCE";

          l_dt = null;
          // Pairs an int index with a text reference and a typed issue date.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_PRECEDING_INVOICE_REFERENCE);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("reference");
          l_dt.Columns.Add("issue_date", l_typ_date);

          // Where two labels follow each other, the first names the shared column set and the
          // second the group itself; only the second value remains in l_code.
          l_code = "cls_BG_99_COMPANY";
          l_code = "cls_BG_04_SELLER";

          l_dt = null;
          // The seller and buyer tables have the same fifteen text columns and differ only in the
          // final long id column, bits_verkaeufer_id here and bits_kaeufer_id for the buyer, so a
          // change to one layout usually needs the same change in the other.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_SELLER);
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
          l_dt.Columns.Add("bits_verkaeufer_id", l_typ_counter_lng);

          l_code = "cls_BG_99_POSTAL_ADDRESS";
          l_code = "cls_BG_05_SELLER_POSTAL_ADDRESS";

          l_dt = null;
          // This seven-column address layout is repeated for the buyer, invoicee, tax
          // representative and deliver-to tables; each copy ends with the id of its owning party,
          // except the invoicee address, which has none.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_SELLER_POSTAL_ADDRESS);
          l_dt.Columns.Add("address_line_1");
          l_dt.Columns.Add("address_line_2");
          l_dt.Columns.Add("address_line_3");
          l_dt.Columns.Add("city");
          l_dt.Columns.Add("post_code");
          l_dt.Columns.Add("country_subdivision");
          l_dt.Columns.Add("country_code");
          l_dt.Columns.Add("bits_verkaeufer_id", l_typ_counter_lng);

          l_code = "cls_BG_99_CONTACT";
          l_code = "cls_BG_06_SELLER_CONTACT";

          l_dt = null;
          // Same contact layout as the buyer contact table; the long seller id ties it to the
          // seller and seller address tables, which carry the same column.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_SELLER_CONTACT);
          l_dt.Columns.Add("point");
          l_dt.Columns.Add("telephone_number");
          l_dt.Columns.Add("email_address");
          l_dt.Columns.Add("zgf_department_name");
          l_dt.Columns.Add("zgf_uri");
          l_dt.Columns.Add("zgf_uri_universal_communication");
          l_dt.Columns.Add("bits_verkaeufer_id", l_typ_counter_lng);

          l_code = "cls_BG_99_COMPANY";
          l_code = "cls_BG_07_BUYER";

          l_dt = null;
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_BUYER);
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
          l_dt.Columns.Add("bits_kaeufer_id", l_typ_counter_lng);

          l_code = "cls_BG_99_POSTAL_ADDRESS";
          l_code = "cls_BG_08_BUYER_POSTAL_ADDRESS";

          l_dt = null;
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_BUYER_POSTAL_ADDRESS);
          l_dt.Columns.Add("address_line_1");
          l_dt.Columns.Add("address_line_2");
          l_dt.Columns.Add("address_line_3");
          l_dt.Columns.Add("city");
          l_dt.Columns.Add("post_code");
          l_dt.Columns.Add("country_subdivision");
          l_dt.Columns.Add("country_code");
          l_dt.Columns.Add("bits_kaeufer_id", l_typ_counter_lng);

          l_code = "cls_BG_99_CONTACT";
          l_code = "cls_BG_09_BUYER_CONTACT";

          l_dt = null;
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_BUYER_CONTACT);
          l_dt.Columns.Add("point");
          l_dt.Columns.Add("telephone_number");
          l_dt.Columns.Add("email_address");
          l_dt.Columns.Add("zgf_department_name");
          l_dt.Columns.Add("zgf_uri");
          l_dt.Columns.Add("zgf_uri_universal_communication");
          l_dt.Columns.Add("bits_kaeufer_id", l_typ_counter_lng);

          l_code = "cls_BG_10_PAYEE";

          l_dt = null;
          // Has four text columns and, unlike the seller and buyer tables, no long id column.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_PAYEE);
          l_dt.Columns.Add("name");
          l_dt.Columns.Add("identifier");
          l_dt.Columns.Add("legal_registration_identifier");
          l_dt.Columns.Add("zgf_description");

          l_code = "cls_BG_11_INVOICEE";

          l_dt = null;
          // The invoicee and seller tax representative tables share these four text columns; only
          // the tax representative version adds bits_steuervertreter_id, which its address table
          // also carries.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICEE);
          l_dt.Columns.Add("tax_representative_name");
          l_dt.Columns.Add("tax_rep_vat_ident");
          l_dt.Columns.Add("zgf_description");
          l_dt.Columns.Add("zgf_spec_tax_reg");

          l_code = "cls_BG_99_POSTAL_ADDRESS";
          l_code = "cls_BG_12_INVOICEE_POSTAL_ADDRESS";

          l_dt = null;
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICEE_POSTAL_ADDRESS);
          l_dt.Columns.Add("address_line_1");
          l_dt.Columns.Add("address_line_2");
          l_dt.Columns.Add("address_line_3");
          l_dt.Columns.Add("city");
          l_dt.Columns.Add("post_code");
          l_dt.Columns.Add("country_subdivision");
          l_dt.Columns.Add("country_code");

          l_code = "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY";

          l_dt = null;
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_SELLER_TAX_REPRESENTATIVE_PARTY);
          l_dt.Columns.Add("tax_representative_name");
          l_dt.Columns.Add("tax_rep_vat_ident");
          l_dt.Columns.Add("zgf_description");
          l_dt.Columns.Add("zgf_spec_tax_reg");
          l_dt.Columns.Add("bits_steuervertreter_id", l_typ_counter_lng);

          l_code = "cls_BG_99_POSTAL_ADDRESS";
          l_code = "cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS";

          l_dt = null;
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS);
          l_dt.Columns.Add("address_line_1");
          l_dt.Columns.Add("address_line_2");
          l_dt.Columns.Add("address_line_3");
          l_dt.Columns.Add("city");
          l_dt.Columns.Add("post_code");
          l_dt.Columns.Add("country_subdivision");
          l_dt.Columns.Add("country_code");
          l_dt.Columns.Add("bits_steuervertreter_id", l_typ_counter_lng);

          l_code = "cls_BG_13_DELIVERY_INFORMATION";

          l_dt = null;
          // actual_delivery_date is the only typed field here; bits_lieferinformationen_id also
          // appears in the invoicing period and deliver-to address tables.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_DELIVERY_INFORMATION);
          l_dt.Columns.Add("party_name");
          l_dt.Columns.Add("location_identifier");
          l_dt.Columns.Add("actual_delivery_date", l_typ_date);
          l_dt.Columns.Add("zgf_defined_trade_contact");
          l_dt.Columns.Add("zgf_delivery_note_ref_doc");
          l_dt.Columns.Add("zgf_universal_communication");
          l_dt.Columns.Add("zgf_uri");
          l_dt.Columns.Add("zgf_description");
          l_dt.Columns.Add("bits_lieferinformationen_id", l_typ_counter_lng);

          l_code = "cls_BG_99_PERIOD";
          l_code = "cls_BG_14_INVOICING_PERIOD";

          l_dt = null;
          // Both period bounds use the date type; no index column, only the delivery information
          // id.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICING_PERIOD);
          l_dt.Columns.Add("start_date", l_typ_date);
          l_dt.Columns.Add("end_date", l_typ_date);
          l_dt.Columns.Add("bits_lieferinformationen_id", l_typ_counter_lng);

          l_code = "cls_BG_99_POSTAL_ADDRESS";
          l_code = "cls_BG_15_DELIVER_TO_ADDRESS";

          l_dt = null;
          // Same address layout as the other postal address tables, keyed by the delivery
          // information id.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_DELIVER_TO_ADDRESS);
          l_dt.Columns.Add("address_line_1");
          l_dt.Columns.Add("address_line_2");
          l_dt.Columns.Add("address_line_3");
          l_dt.Columns.Add("city");
          l_dt.Columns.Add("post_code");
          l_dt.Columns.Add("country_subdivision");
          l_dt.Columns.Add("country_code");
          l_dt.Columns.Add("bits_lieferinformationen_id", l_typ_counter_lng);

          l_code = "cls_BG_16_PAYMENT_INSTRUCTIONS";

          l_dt = null;
          // The payment tables all carry bits_zahlungsinformationen_id. Payment instructions have
          // an index, credit transfer has index and parent_index, and card and direct debit have
          // only parent_index.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_PAYMENT_INSTRUCTIONS);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("means_type_code");
          l_dt.Columns.Add("means_text");
          l_dt.Columns.Add("remittance_information");
          l_dt.Columns.Add("bits_zahlungsinformationen_id", l_typ_counter_lng);

          l_code = "cls_BG_17_CREDIT_TRANSFER";

          l_dt = null;
          // Account data is stored as text; only the two counters and the long id are typed.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_CREDIT_TRANSFER);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("account_identifier");
          l_dt.Columns.Add("account_name");
          l_dt.Columns.Add("service_provider_identifier");
          l_dt.Columns.Add("zgf_iban_id");
          l_dt.Columns.Add("bits_zahlungsinformationen_id", l_typ_counter_lng);

          l_code = "cls_BG_18_PAYMENT_CARD_INFORMATION";

          l_dt = null;
          // Has no index of its own, only parent_index and the payment id.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_PAYMENT_CARD_INFORMATION);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("primary_account_number");
          l_dt.Columns.Add("holder_name");
          l_dt.Columns.Add("bits_zahlungsinformationen_id", l_typ_counter_lng);

          l_code = "cls_BG_19_DIRECT_DEBIT";

          l_dt = null;
          // Same counter layout as the card table: parent_index plus the payment id, with the
          // three identifiers as text.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_DIRECT_DEBIT);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("mandate_reference_identifier");
          l_dt.Columns.Add("bank_assigned_creditor_id");
          l_dt.Columns.Add("debited_account_identifier");
          l_dt.Columns.Add("bits_zahlungsinformationen_id", l_typ_counter_lng);

          l_code = "cls_BG_99_ALLOWANCES_CHARGES";
          l_code = "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES";

          l_dt = null;
          // This allowance and charge layout is shared by the document-level charges, line
          // allowances, line charges and price allowance and charge tables: amounts use the amount
          // type, percentage and vat_rate the percentage type. zgf_charge_indicator is a text
          // column, so the "true" or "false" value is kept as a string.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_DOCUMENT_LEVEL_ALLOWANCES);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("amount", l_typ_amount);
          l_dt.Columns.Add("base_amount", l_typ_amount);
          l_dt.Columns.Add("percentage", l_typ_percentage);
          l_dt.Columns.Add("vat_category_code");
          l_dt.Columns.Add("vat_rate", l_typ_percentage);
          l_dt.Columns.Add("reason");
          l_dt.Columns.Add("reason_code");
          // BT-95
          l_dt.Columns.Add("zgf_description");
          // BT-96
          l_dt.Columns.Add("zgf_tax_type_code");
          // Diese Spalte wird nur für den ZUGFeRD-Import benötigt. Wenn der Wert "true" ist, so wird
          // über die Zuschläge aggregiert. Wenn der Wert "false" ist, so wird über die Abschläge aggregiert.
          // Entweder ist der Wert "true" oder der Wert "false" (wegen CK 1 und CK2).
          l_dt.Columns.Add("zgf_charge_indicator");

          l_code = "cls_BG_99_ALLOWANCES_CHARGES";
          l_code = "cls_BG_21_DOCUMENT_LEVEL_CHARGES";

          l_dt = null;
          // Column for column the same as the document-level allowances table, with no long id
          // column.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_DOCUMENT_LEVEL_CHARGES);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("amount", l_typ_amount);
          l_dt.Columns.Add("base_amount", l_typ_amount);
          l_dt.Columns.Add("percentage", l_typ_percentage);
          l_dt.Columns.Add("vat_category_code");
          l_dt.Columns.Add("vat_rate", l_typ_percentage);
          l_dt.Columns.Add("reason");
          l_dt.Columns.Add("reason_code");
          // BT-100
          l_dt.Columns.Add("zgf_description");
          // BT-103
          l_dt.Columns.Add("zgf_tax_type_code");
          // Diese Spalte wird nur für den ZUGFeRD-Import benötigt. Wenn der Wert "true" ist, so wird
          // über die Zuschläge aggregiert. Wenn der Wert "false" ist, so wird über die Abschläge aggregiert.
          // Entweder ist der Wert "true" oder der Wert "false" (wegen CK 1 und CK2).
          l_dt.Columns.Add("zgf_charge_indicator");

          l_code = "cls_BG_22_DOCUMENT_TOTALS";

          l_dt = null;
          // All ten totals use the amount type and there is no index column.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_DOCUMENT_TOTALS);
          l_dt.Columns.Add("sum_of_invoice_line_net_amount", l_typ_amount);
          l_dt.Columns.Add("sum_of_allowances_on_doc_level", l_typ_amount);
          l_dt.Columns.Add("sum_of_charges_on_document_level", l_typ_amount);
          l_dt.Columns.Add("total_amount_without_vat", l_typ_amount);
          l_dt.Columns.Add("total_vat_amount", l_typ_amount);
          l_dt.Columns.Add("total_vat_amount_in_account_curr", l_typ_amount);
          l_dt.Columns.Add("total_amount_with_vat", l_typ_amount);
          l_dt.Columns.Add("paid_amount", l_typ_amount);
          l_dt.Columns.Add("rounding_amount", l_typ_amount);
          l_dt.Columns.Add("amount_due_for_payment", l_typ_amount);

          l_code = "cls_BG_23_VAT_BREAKDOWN";

          l_dt = null;
          // Only index is typed here; the two basis amount columns are stored as text, not with
          // the amount type.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_VAT_BREAKDOWN);
          l_dt.Columns.Add("index", l_typ_counter_int);
          // BT-118
          l_dt.Columns.Add("zgf_tax_type_code");
          // BT-111
          l_dt.Columns.Add("zgf_line_total_basis_amount");
          // BT-112
          l_dt.Columns.Add("zgf_allow_charge_basis_amount");

          l_code = "cls_BG_99_TAX_SUB_TOTAL";

          l_dt = null;
          // The taxable and tax amounts use the amount type, next to the two int counters.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_TAX_SUB_TOTAL);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("category_taxable_amount", l_typ_amount);
          l_dt.Columns.Add("category_tax_amount", l_typ_amount);

          l_code = "cls_BG_99_TAX_CATEGORY";

          l_dt = null;
          // Holds parent_index but no index of its own.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_TAX_CATEGORY);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("id");
          // Memo an mich: percent ist vom Datentyp TaxPercentType und deshalb ebenfalls vom Typ Prozent!
          l_dt.Columns.Add("percent", l_typ_percentage);
          l_dt.Columns.Add("tax_exemption_reason");
          l_dt.Columns.Add("tax_exemption_reason_code");

          l_code = "cls_BG_99_TAX_SCHEME";

          l_dt = null;
          // Holds only parent_index and a text scheme id.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_TAX_SCHEME);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("scheme_id");

          l_code = "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS";

          l_dt = null;
          // Every column except index is text, including attached_document and bits_bytes, so any
          // binary content must be held in string form.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_ADDITIONAL_SUPPORTING_DOCUMENTS);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("supporting_document_reference");
          l_dt.Columns.Add("supporting_document_description");
          l_dt.Columns.Add("external_document_location");
          l_dt.Columns.Add("attached_document");
          // Memo an mich: Das Zeichen "." im Dateinamen darf nicht vorkommen. Aber es ist auch nicht unbedingt nötig. Es reicht für uns aus, den Dateinamen ohne Suffix zu speichern.
          l_dt.Columns.Add("attached_document_filename");
          l_dt.Columns.Add("attached_document_mime_code");
          l_dt.Columns.Add("bits_bytes");
          // Benutze in der Liste der wiederholten Gruppen einfach alle möglichen Variablen, auch wenn sie manchmal nicht benötigt werden.
          // Datenbankobjekt: aeussere_datei_referenz
          l_dt.Columns.Add("zgf_issuer_assigned_id");
          l_dt.Columns.Add("zgf_type_code");
          l_dt.Columns.Add("zgf_reference_type_code");
          // Datenbankobjekt: eingebettete_datei_attribute
          l_dt.Columns.Add("zgf_name");
          l_dt.Columns.Add("zgf_attached_doc_mime_format");
          l_dt.Columns.Add("zgf_attached_document_dateiname");
          l_dt.Columns.Add("zgf_uri");
          l_dt.Columns.Add("zgf_formatted_issue_date_time");

          l_code = "cls_BG_25_INVOICE_LINE";

          l_dt = null;
          // quantity uses the quantity type and line_net_amount the amount type; bits_artikel_id,
          // typed as a long counter, also appears in every line-level table that follows.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("line_identifier");
          l_dt.Columns.Add("line_note");
          l_dt.Columns.Add("line_object_identifier");
          l_dt.Columns.Add("quantity", l_typ_quantity);
          l_dt.Columns.Add("quantity_unit_of_measure_code");
          l_dt.Columns.Add("line_net_amount", l_typ_amount);
          l_dt.Columns.Add("referenced_purch_order_line_ref");
          l_dt.Columns.Add("buyer_accounting_reference");
          // Dieser Wert ist nur nötig, damit die letzte Position beim ZUGFeRD-Import sicher aus der Datenbank geholt wird.
          l_dt.Columns.Add("zgf_parent_line_id");
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_25_INVOICE_LINE";
          l_code = "cls_BG_99_PERIOD";
          l_code = "cls_BG_26_INVOICE_LINE_PERIOD";

          l_dt = null;
          // Same index, parent_index and article id layout as the other line tables, with two
          // typed dates.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_PERIOD);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("start_date", l_typ_date);
          l_dt.Columns.Add("end_date", l_typ_date);
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_99_ALLOWANCES_CHARGES";
          l_code = "cls_BG_27_INVOICE_LINE_ALLOWANCE";

          l_dt = null;
          // Same columns as the document-level allowances table plus bits_artikel_id at the end.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_ALLOWANCE);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("amount", l_typ_amount);
          l_dt.Columns.Add("base_amount", l_typ_amount);
          l_dt.Columns.Add("percentage", l_typ_percentage);
          l_dt.Columns.Add("vat_category_code");
          l_dt.Columns.Add("vat_rate", l_typ_percentage);
          l_dt.Columns.Add("reason");
          l_dt.Columns.Add("reason_code");
          // BT-141
          l_dt.Columns.Add("zgf_description");
          // BT-145
          l_dt.Columns.Add("zgf_tax_type_code");
          // Diese Spalte wird nur für den ZUGFeRD-Import benötigt. Wenn der Wert "true" ist, so wird
          // über die Zuschläge aggregiert. Wenn der Wert "false" ist, so wird über die Abschläge aggregiert.
          // Entweder ist der Wert "true" oder der Wert "false" (wegen CK 1 und CK2).
          l_dt.Columns.Add("zgf_charge_indicator");
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_99_ALLOWANCES_CHARGES";
          l_code = "cls_BG_28_INVOICE_LINE_CHARGE";

          l_dt = null;
          // Identical to the line allowance table, including the trailing article id.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_CHARGE);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("amount", l_typ_amount);
          l_dt.Columns.Add("base_amount", l_typ_amount);
          l_dt.Columns.Add("percentage", l_typ_percentage);
          l_dt.Columns.Add("vat_category_code");
          l_dt.Columns.Add("vat_rate", l_typ_percentage);
          l_dt.Columns.Add("reason");
          l_dt.Columns.Add("reason_code");
          // BT-148
          l_dt.Columns.Add("zgf_description");
          // BT-153
          l_dt.Columns.Add("zgf_tax_type_code");
          // Diese Spalte wird nur für den ZUGFeRD-Import benötigt. Wenn der Wert "true" ist, so wird
          // über die Zuschläge aggregiert. Wenn der Wert "false" ist, so wird über die Abschläge aggregiert.
          // Entweder ist der Wert "true" oder der Wert "false" (wegen CK 1 und CK2).
          l_dt.Columns.Add("zgf_charge_indicator");
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

          l_dt = null;
          // The three prices and bits_price_discount_percent use the unit price type, and
          // price_base_quantity uses the quantity type; the unit code is text.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("net_price", l_typ_unit_price_amount);
          l_dt.Columns.Add("price_discount", l_typ_unit_price_amount);
          l_dt.Columns.Add("gross_price", l_typ_unit_price_amount);
          l_dt.Columns.Add("price_base_quantity", l_typ_quantity);
          l_dt.Columns.Add("price_base_quant_unit_meas_code");
          l_dt.Columns.Add("bits_price_discount_percent", l_typ_unit_price_amount);
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_99_ALLOWANCES_CHARGES";
          l_code = "cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES";
          l_code = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

          l_dt = null;
          // Same layout as the line allowance table, including zgf_charge_indicator and the
          // article id.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_PRICE_ALLOWANCES);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("amount", l_typ_amount);
          l_dt.Columns.Add("base_amount", l_typ_amount);
          l_dt.Columns.Add("percentage", l_typ_percentage);
          l_dt.Columns.Add("vat_category_code");
          l_dt.Columns.Add("vat_rate", l_typ_percentage);
          l_dt.Columns.Add("reason");
          l_dt.Columns.Add("reason_code");
          // Das werden wir noch öfter benötigen.
          l_dt.Columns.Add("zgf_description");
          l_dt.Columns.Add("zgf_tax_type_code");
          // Diese Spalte wird nur für den ZUGFeRD-Import benötigt. Wenn der Wert "true" ist, so wird
          // über die Zuschläge aggregiert. Wenn der Wert "false" ist, so wird über die Abschläge aggregiert.
          // Entweder ist der Wert "true" oder der Wert "false" (wegen CK 1 und CK2).
          l_dt.Columns.Add("zgf_charge_indicator");
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_99_ALLOWANCES_CHARGES";
          l_code = "cls_BG_99_INVOICE_LINE_PRICE_CHARGES";
          l_code = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

          l_dt = null;
          // Identical to the price allowance table.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_PRICE_CHARGES);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("amount", l_typ_amount);
          l_dt.Columns.Add("base_amount", l_typ_amount);
          l_dt.Columns.Add("percentage", l_typ_percentage);
          l_dt.Columns.Add("vat_category_code");
          l_dt.Columns.Add("vat_rate", l_typ_percentage);
          l_dt.Columns.Add("reason");
          l_dt.Columns.Add("reason_code");
          // BT-147, CK 10
          l_dt.Columns.Add("zgf_description");
          // BT-150, CK 154
          l_dt.Columns.Add("zgf_tax_type_code");
          // Diese Spalte wird nur für den ZUGFeRD-Import benötigt. Wenn der Wert "true" ist, so wird
          // über die Zuschläge aggregiert. Wenn der Wert "false" ist, so wird über die Abschläge aggregiert.
          // Entweder ist der Wert "true" oder der Wert "false" (wegen CK 1 und CK2).
          l_dt.Columns.Add("zgf_charge_indicator");
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_30_INVOICE_LINE_VAT_INFORMATION";

          l_dt = null;
          // item_vat_rate is the only typed value besides the two counters.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("item_vat_category_code");
          l_dt.Columns.Add("item_vat_rate", l_typ_percentage);
          // BT-151
          l_dt.Columns.Add("zgf_tax_type_code");
          // BT-121
          l_dt.Columns.Add("zgf_exemption_reason");
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION";

          l_dt = null;
          // All item descriptors, including zgf_unit_quantity, are text; only index, parent_index
          // and the article id are typed.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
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
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_99_ITEM_ATTRIBUTES";

          l_dt = null;
          // Name and value pairs are stored as text.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_INVOICE_LINE_ITEM_ATTRIBUTES);
          l_dt.Columns.Add("index", l_typ_counter_int);
          // Beziehung zwischen Position und Attribut.
          l_dt.Columns.Add("parent_index", l_typ_counter_int);
          l_dt.Columns.Add("attribute_name");
          l_dt.Columns.Add("attribute_value");
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          l_code = "cls_BG_99_THIRD_PARTY_PAYMENT";

          l_dt = null;
          // payment_amount uses the amount type; this table has no long id column.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_THIRD_PARTY_PAYMENT);
          l_dt.Columns.Add("index", l_typ_counter_int);
          l_dt.Columns.Add("payment_type");
          l_dt.Columns.Add("payment_amount", l_typ_amount);
          l_dt.Columns.Add("payment_description");

          l_code = "cls_BG_99_IDENTIFIER";

          l_dt = null;
          // invoice_line_line_id uses the int counter type; bg_name and var_name are text columns
          // alongside the identifier and its scheme and list ids.
          l_dt = pr_f_tabelle_anlegen(lx_objekte_erstellen, pc_txt.db_dt_IDENTIFIER);
          l_dt.Columns.Add("index", l_typ_counter_int);
          // Vorkommen im cls_ER_Artikel oder cls_ER_Position?
          l_dt.Columns.Add("invoice_line_line_id", l_typ_counter_int);
          l_dt.Columns.Add("bg_name");
          l_dt.Columns.Add("var_name");
          l_dt.Columns.Add("identifier");
          l_dt.Columns.Add("scheme_id");
          l_dt.Columns.Add("list_id");
          l_dt.Columns.Add("list_version_id");
          l_dt.Columns.Add("bits_artikel_id", l_typ_counter_lng);

          // d_temp - return
          l_f_ergebnis = true;
        } catch (Exception ex) {
          // The result of the error report is stored in the shared p_stop flag, which the checks
          // after the catch read; lx_loops is passed as text, so here "1".
          cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", lx_loops));
        }

        // g1 Blockende
        lx_index = lx_index + 1;

        // Also runs after an exception, since l_f_ergebnis is still false then, so a failure
        // produces this second report in addition to the one in the catch.
        if (!(l_f_ergebnis)) {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", lx_index));
        }

        // p_stop is only assigned on the failure paths above, so on success it keeps whatever
        // value it already had; if it was already true, the success message is skipped even though
        // all tables were built.
        if (cls_statics.p_eigenschaften.p_stop) {
          break;
        }
        // Reached only when p_stop is false after this single pass.
        cls_loggen.p_f_meldung_loggen("Tabellen und Spalten erfolgreich angelegt.");
      }

      // g1 Blockende
      lx_schritt = 0;

      // g2 dispose
      l_dt = cls_dispose.p_f_dispose_datatable(l_dt);

      // g99 ini
      l_dt = null;

      // Clears the cached type references after the build; the tables keep the column types
      // assigned to them.
      l_typ_amount = null;
      l_typ_date = null;
      l_typ_percentage = null;
      l_typ_quantity = null;
      l_typ_unit_price_amount = null;

      // Returned in every case, fully built on success or partly filled after a failure; callers
      // should check p_stop to tell which.
      return lx_objekte_erstellen;
    }

  }
}

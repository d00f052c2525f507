/*
 Schema of the archive database (Firebird 3, dialect 3, character set UTF8).
 The program takes the next ID of a table as its highest ID + 1 (cls_fb_archivieren.pr_f_bits_ids_auslesen),
 so a trigger gives each new row without ID exactly that value.
 One table per table of the program's layout (cls_listen.p_f_liste_erstellen_datenbank_tabellen):
 ID (generated), invoice_id, bits_aktiv, bits_archiv, bits_notiz and the columns of the table.
 Date columns are DATE, amounts and percentages DECIMAL(18,2), quantities and unit prices DOUBLE PRECISION,
 counters INTEGER/BIGINT, all other columns VARCHAR(255) (the archive widens a column when a text is longer).
 Firebird 3 allows names of at most 31 characters: longer names of the layout are cut to 31 characters here,
 and cls_fb_code cuts quoted names in the statements it runs the same way.
 Apply: isql-fb -q -user SYSDBA -password masterkey -i schema.sql localhost:pelronor
*/

CREATE TABLE "ARCHIV" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "file_name" VARCHAR(255),
  "archive_file" VARCHAR(255),
  "archived_date" DATE,
  "program_version" VARCHAR(255),
  "database_version" VARCHAR(255)
);

CREATE TABLE "INVOICE" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "invoice_number" VARCHAR(255),
  "invoice_issue_date" DATE,
  "invoice_type_code" VARCHAR(255),
  "invoice_currency_code" VARCHAR(255),
  "vat_accounting_currency_code" VARCHAR(255),
  "value_added_tax_point_date" DATE,
  "value_added_tax_point_date_code" VARCHAR(255),
  "payment_due_date" DATE,
  "buyer_reference" VARCHAR(255),
  "project_reference" VARCHAR(255),
  "contract_reference" VARCHAR(255),
  "purchase_order_reference" VARCHAR(255),
  "sales_order_reference" VARCHAR(255),
  "receiving_advice_reference" VARCHAR(255),
  "despatch_advice_reference" VARCHAR(255),
  "tender_or_lot_reference" VARCHAR(255),
  "invoiced_object_identifier" VARCHAR(255),
  "buyer_accounting_reference" VARCHAR(255),
  "payment_terms" VARCHAR(255),
  "zgf_name" VARCHAR(255),
  "zgf_specified_procuring_project" VARCHAR(255),
  "zgf_seller_order_ref_doc" VARCHAR(255),
  "zgf_payment_terms_description" VARCHAR(255),
  "zgf_pay_trms_trad_pay_disc_trms" VARCHAR(255),
  "zgf_pay_trms_bas_period_meas" VARCHAR(255),
  "zgf_pay_trms_calc_percent" VARCHAR(255)
);

CREATE TABLE "INVOICE_NOTE" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "subject_code" VARCHAR(255),
  "note" VARCHAR(255),
  "zgf_contentcode" VARCHAR(255)
);

CREATE TABLE "PROCESS_CONTROL" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "business_process_type" VARCHAR(255),
  "specification_identifier" VARCHAR(255)
);

CREATE TABLE "PRECEDING_INVOICE_REFERENCE" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "reference" VARCHAR(255),
  "issue_date" DATE
);

CREATE TABLE "SELLER" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "name" VARCHAR(255),
  "trading_name" VARCHAR(255),
  "identifier" VARCHAR(255),
  "legal_registration_identifier" VARCHAR(255),
  "vat_identifier" VARCHAR(255),
  "tax_registration_identifier" VARCHAR(255),
  "additional_legal_information" VARCHAR(255),
  "electronic_address" VARCHAR(255),
  "zgf_name" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_uri_universal_communication" VARCHAR(255),
  "zgf_uri" VARCHAR(255),
  "zgf_tax_registration" VARCHAR(255),
  "zgf_org_unit" VARCHAR(255),
  "zgf_fax_no" VARCHAR(255),
  "bits_verkaeufer_id" BIGINT
);

CREATE TABLE "SELLER_POSTAL_ADDRESS" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "address_line_1" VARCHAR(255),
  "address_line_2" VARCHAR(255),
  "address_line_3" VARCHAR(255),
  "city" VARCHAR(255),
  "post_code" VARCHAR(255),
  "country_subdivision" VARCHAR(255),
  "country_code" VARCHAR(255),
  "bits_verkaeufer_id" BIGINT
);

CREATE TABLE "SELLER_CONTACT" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "point" VARCHAR(255),
  "telephone_number" VARCHAR(255),
  "email_address" VARCHAR(255),
  "zgf_department_name" VARCHAR(255),
  "zgf_uri" VARCHAR(255),
  "zgf_uri_universal_communication" VARCHAR(255),
  "bits_verkaeufer_id" BIGINT
);

CREATE TABLE "BUYER" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "name" VARCHAR(255),
  "trading_name" VARCHAR(255),
  "identifier" VARCHAR(255),
  "legal_registration_identifier" VARCHAR(255),
  "vat_identifier" VARCHAR(255),
  "tax_registration_identifier" VARCHAR(255),
  "additional_legal_information" VARCHAR(255),
  "electronic_address" VARCHAR(255),
  "zgf_name" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_uri_universal_communication" VARCHAR(255),
  "zgf_uri" VARCHAR(255),
  "zgf_tax_registration" VARCHAR(255),
  "zgf_org_unit" VARCHAR(255),
  "zgf_fax_no" VARCHAR(255),
  "bits_kaeufer_id" BIGINT
);

CREATE TABLE "BUYER_POSTAL_ADDRESS" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "address_line_1" VARCHAR(255),
  "address_line_2" VARCHAR(255),
  "address_line_3" VARCHAR(255),
  "city" VARCHAR(255),
  "post_code" VARCHAR(255),
  "country_subdivision" VARCHAR(255),
  "country_code" VARCHAR(255),
  "bits_kaeufer_id" BIGINT
);

CREATE TABLE "BUYER_CONTACT" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "point" VARCHAR(255),
  "telephone_number" VARCHAR(255),
  "email_address" VARCHAR(255),
  "zgf_department_name" VARCHAR(255),
  "zgf_uri" VARCHAR(255),
  "zgf_uri_universal_communication" VARCHAR(255),
  "bits_kaeufer_id" BIGINT
);

CREATE TABLE "PAYEE" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "name" VARCHAR(255),
  "identifier" VARCHAR(255),
  "legal_registration_identifier" VARCHAR(255),
  "zgf_description" VARCHAR(255)
);

CREATE TABLE "INVOICEE" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "tax_representative_name" VARCHAR(255),
  "tax_rep_vat_ident" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_spec_tax_reg" VARCHAR(255)
);

CREATE TABLE "INVOICEE_POSTAL_ADDRESS" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "address_line_1" VARCHAR(255),
  "address_line_2" VARCHAR(255),
  "address_line_3" VARCHAR(255),
  "city" VARCHAR(255),
  "post_code" VARCHAR(255),
  "country_subdivision" VARCHAR(255),
  "country_code" VARCHAR(255)
);

CREATE TABLE "SELLER_TAX_REPRESENTATIVE_PARTY" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "tax_representative_name" VARCHAR(255),
  "tax_rep_vat_ident" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_spec_tax_reg" VARCHAR(255),
  "bits_steuervertreter_id" BIGINT
);

CREATE TABLE "SELLER_TAX_REPRESENTATIVE_POSTA" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "address_line_1" VARCHAR(255),
  "address_line_2" VARCHAR(255),
  "address_line_3" VARCHAR(255),
  "city" VARCHAR(255),
  "post_code" VARCHAR(255),
  "country_subdivision" VARCHAR(255),
  "country_code" VARCHAR(255),
  "bits_steuervertreter_id" BIGINT
);

CREATE TABLE "DELIVERY_INFORMATION" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "party_name" VARCHAR(255),
  "location_identifier" VARCHAR(255),
  "actual_delivery_date" DATE,
  "zgf_defined_trade_contact" VARCHAR(255),
  "zgf_delivery_note_ref_doc" VARCHAR(255),
  "zgf_universal_communication" VARCHAR(255),
  "zgf_uri" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "bits_lieferinformationen_id" BIGINT
);

CREATE TABLE "INVOICING_PERIOD" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "start_date" DATE,
  "end_date" DATE,
  "bits_lieferinformationen_id" BIGINT
);

CREATE TABLE "DELIVER_TO_ADDRESS" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "address_line_1" VARCHAR(255),
  "address_line_2" VARCHAR(255),
  "address_line_3" VARCHAR(255),
  "city" VARCHAR(255),
  "post_code" VARCHAR(255),
  "country_subdivision" VARCHAR(255),
  "country_code" VARCHAR(255),
  "bits_lieferinformationen_id" BIGINT
);

CREATE TABLE "PAYMENT_INSTRUCTIONS" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "means_type_code" VARCHAR(255),
  "means_text" VARCHAR(255),
  "remittance_information" VARCHAR(255),
  "bits_zahlungsinformationen_id" BIGINT
);

CREATE TABLE "CREDIT_TRANSFER" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "account_identifier" VARCHAR(255),
  "account_name" VARCHAR(255),
  "service_provider_identifier" VARCHAR(255),
  "zgf_iban_id" VARCHAR(255),
  "bits_zahlungsinformationen_id" BIGINT
);

CREATE TABLE "PAYMENT_CARD_INFORMATION" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "parent_index" INTEGER,
  "primary_account_number" VARCHAR(255),
  "holder_name" VARCHAR(255),
  "bits_zahlungsinformationen_id" BIGINT
);

CREATE TABLE "DIRECT_DEBIT" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "parent_index" INTEGER,
  "mandate_reference_identifier" VARCHAR(255),
  "bank_assigned_creditor_id" VARCHAR(255),
  "debited_account_identifier" VARCHAR(255),
  "bits_zahlungsinformationen_id" BIGINT
);

CREATE TABLE "DOCUMENT_LEVEL_ALLOWANCES" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "amount" DECIMAL(18,2),
  "base_amount" DECIMAL(18,2),
  "percentage" DECIMAL(18,2),
  "vat_category_code" VARCHAR(255),
  "vat_rate" DECIMAL(18,2),
  "reason" VARCHAR(255),
  "reason_code" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_tax_type_code" VARCHAR(255),
  "zgf_charge_indicator" VARCHAR(255)
);

CREATE TABLE "DOCUMENT_LEVEL_CHARGES" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "amount" DECIMAL(18,2),
  "base_amount" DECIMAL(18,2),
  "percentage" DECIMAL(18,2),
  "vat_category_code" VARCHAR(255),
  "vat_rate" DECIMAL(18,2),
  "reason" VARCHAR(255),
  "reason_code" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_tax_type_code" VARCHAR(255),
  "zgf_charge_indicator" VARCHAR(255)
);

CREATE TABLE "DOCUMENT_TOTALS" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "sum_of_invoice_line_net_amount" DECIMAL(18,2),
  "sum_of_allowances_on_doc_level" DECIMAL(18,2),
  "sum_of_charges_on_document_leve" DECIMAL(18,2),
  "total_amount_without_vat" DECIMAL(18,2),
  "total_vat_amount" DECIMAL(18,2),
  "total_vat_amount_in_account_cur" DECIMAL(18,2),
  "total_amount_with_vat" DECIMAL(18,2),
  "paid_amount" DECIMAL(18,2),
  "rounding_amount" DECIMAL(18,2),
  "amount_due_for_payment" DECIMAL(18,2)
);

CREATE TABLE "VAT_BREAKDOWN" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "zgf_tax_type_code" VARCHAR(255),
  "zgf_line_total_basis_amount" VARCHAR(255),
  "zgf_allow_charge_basis_amount" VARCHAR(255)
);

CREATE TABLE "TAX_SUB_TOTAL" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "category_taxable_amount" DECIMAL(18,2),
  "category_tax_amount" DECIMAL(18,2)
);

CREATE TABLE "TAX_CATEGORY" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "parent_index" INTEGER,
  "id" VARCHAR(255),
  "percent" DECIMAL(18,2),
  "tax_exemption_reason" VARCHAR(255),
  "tax_exemption_reason_code" VARCHAR(255)
);

CREATE TABLE "TAX_SCHEME" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "parent_index" INTEGER,
  "scheme_id" VARCHAR(255)
);

CREATE TABLE "ADDITIONAL_SUPPORTING_DOCUMENTS" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "supporting_document_reference" VARCHAR(255),
  "supporting_document_description" VARCHAR(255),
  "external_document_location" VARCHAR(255),
  "attached_document" VARCHAR(255),
  "attached_document_filename" VARCHAR(255),
  "attached_document_mime_code" VARCHAR(255),
  "bits_bytes" VARCHAR(255),
  "zgf_issuer_assigned_id" VARCHAR(255),
  "zgf_type_code" VARCHAR(255),
  "zgf_reference_type_code" VARCHAR(255),
  "zgf_name" VARCHAR(255),
  "zgf_attached_doc_mime_format" VARCHAR(255),
  "zgf_attached_document_dateiname" VARCHAR(255),
  "zgf_uri" VARCHAR(255),
  "zgf_formatted_issue_date_time" VARCHAR(255)
);

CREATE TABLE "INVOICE_LINE" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "line_identifier" VARCHAR(255),
  "line_note" VARCHAR(255),
  "line_object_identifier" VARCHAR(255),
  "quantity" DOUBLE PRECISION,
  "quantity_unit_of_measure_code" VARCHAR(255),
  "line_net_amount" DECIMAL(18,2),
  "referenced_purch_order_line_ref" VARCHAR(255),
  "buyer_accounting_reference" VARCHAR(255),
  "zgf_parent_line_id" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_PERIOD" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "start_date" DATE,
  "end_date" DATE,
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_ALLOWANCE" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "amount" DECIMAL(18,2),
  "base_amount" DECIMAL(18,2),
  "percentage" DECIMAL(18,2),
  "vat_category_code" VARCHAR(255),
  "vat_rate" DECIMAL(18,2),
  "reason" VARCHAR(255),
  "reason_code" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_tax_type_code" VARCHAR(255),
  "zgf_charge_indicator" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_CHARGE" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "amount" DECIMAL(18,2),
  "base_amount" DECIMAL(18,2),
  "percentage" DECIMAL(18,2),
  "vat_category_code" VARCHAR(255),
  "vat_rate" DECIMAL(18,2),
  "reason" VARCHAR(255),
  "reason_code" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_tax_type_code" VARCHAR(255),
  "zgf_charge_indicator" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_PRICE_DETAILS" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "parent_index" INTEGER,
  "net_price" DOUBLE PRECISION,
  "price_discount" DOUBLE PRECISION,
  "gross_price" DOUBLE PRECISION,
  "price_base_quantity" DOUBLE PRECISION,
  "price_base_quant_unit_meas_code" VARCHAR(255),
  "bits_price_discount_percent" DOUBLE PRECISION,
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_PRICE_ALLOWANCES" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "amount" DECIMAL(18,2),
  "base_amount" DECIMAL(18,2),
  "percentage" DECIMAL(18,2),
  "vat_category_code" VARCHAR(255),
  "vat_rate" DECIMAL(18,2),
  "reason" VARCHAR(255),
  "reason_code" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_tax_type_code" VARCHAR(255),
  "zgf_charge_indicator" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_PRICE_CHARGES" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "amount" DECIMAL(18,2),
  "base_amount" DECIMAL(18,2),
  "percentage" DECIMAL(18,2),
  "vat_category_code" VARCHAR(255),
  "vat_rate" DECIMAL(18,2),
  "reason" VARCHAR(255),
  "reason_code" VARCHAR(255),
  "zgf_description" VARCHAR(255),
  "zgf_tax_type_code" VARCHAR(255),
  "zgf_charge_indicator" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_VAT_INFORMATION" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "parent_index" INTEGER,
  "item_vat_category_code" VARCHAR(255),
  "item_vat_rate" DECIMAL(18,2),
  "zgf_tax_type_code" VARCHAR(255),
  "zgf_exemption_reason" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_ITEM_INFORMATION" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "name" VARCHAR(255),
  "description" VARCHAR(255),
  "sellers_identifier" VARCHAR(255),
  "buyers_identifier" VARCHAR(255),
  "standard_identifier" VARCHAR(255),
  "classification_identifier" VARCHAR(255),
  "country_of_origin" VARCHAR(255),
  "zgf_applicable_prod_character" VARCHAR(255),
  "zgf_unit_quantity" VARCHAR(255),
  "zgf_unit_code" VARCHAR(255),
  "zgf_class_ident_list_id" VARCHAR(255),
  "zgf_class_ident_list_version_id" VARCHAR(255),
  "zgf_classname" VARCHAR(255),
  "zgf_classcode" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE TABLE "INVOICE_LINE_ITEM_ATTRIBUTES" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "parent_index" INTEGER,
  "attribute_name" VARCHAR(255),
  "attribute_value" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE TABLE "THIRD_PARTY_PAYMENT" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "payment_type" VARCHAR(255),
  "payment_amount" DECIMAL(18,2),
  "payment_description" VARCHAR(255)
);

CREATE TABLE "IDENTIFIER" (
  "ID" BIGINT NOT NULL PRIMARY KEY,
  "invoice_id" BIGINT,
  "bits_aktiv" BOOLEAN DEFAULT TRUE,
  "bits_archiv" BOOLEAN,
  "bits_notiz" VARCHAR(255),
  "index" INTEGER,
  "invoice_line_line_id" INTEGER,
  "bg_name" VARCHAR(255),
  "var_name" VARCHAR(255),
  "identifier" VARCHAR(255),
  "scheme_id" VARCHAR(255),
  "list_id" VARCHAR(255),
  "list_version_id" VARCHAR(255),
  "bits_artikel_id" BIGINT
);

CREATE INDEX "IDX_INVOICE_NUMBER" ON "INVOICE" ("invoice_number");
CREATE INDEX "IDX_SELLER_NAME" ON "SELLER" ("name");
CREATE INDEX "IDX_BUYER_NAME" ON "BUYER" ("name");
CREATE INDEX "IDX_INVOICE_ID_01" ON "ARCHIV" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_02" ON "INVOICE" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_03" ON "INVOICE_NOTE" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_04" ON "PROCESS_CONTROL" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_05" ON "PRECEDING_INVOICE_REFERENCE" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_06" ON "SELLER" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_07" ON "SELLER_POSTAL_ADDRESS" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_08" ON "SELLER_CONTACT" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_09" ON "BUYER" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_10" ON "BUYER_POSTAL_ADDRESS" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_11" ON "BUYER_CONTACT" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_12" ON "PAYEE" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_13" ON "INVOICEE" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_14" ON "INVOICEE_POSTAL_ADDRESS" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_15" ON "SELLER_TAX_REPRESENTATIVE_PARTY" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_16" ON "SELLER_TAX_REPRESENTATIVE_POSTA" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_17" ON "DELIVERY_INFORMATION" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_18" ON "INVOICING_PERIOD" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_19" ON "DELIVER_TO_ADDRESS" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_20" ON "PAYMENT_INSTRUCTIONS" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_21" ON "CREDIT_TRANSFER" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_22" ON "PAYMENT_CARD_INFORMATION" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_23" ON "DIRECT_DEBIT" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_24" ON "DOCUMENT_LEVEL_ALLOWANCES" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_25" ON "DOCUMENT_LEVEL_CHARGES" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_26" ON "DOCUMENT_TOTALS" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_27" ON "VAT_BREAKDOWN" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_28" ON "TAX_SUB_TOTAL" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_29" ON "TAX_CATEGORY" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_30" ON "TAX_SCHEME" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_31" ON "ADDITIONAL_SUPPORTING_DOCUMENTS" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_32" ON "INVOICE_LINE" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_33" ON "INVOICE_LINE_PERIOD" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_34" ON "INVOICE_LINE_ALLOWANCE" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_35" ON "INVOICE_LINE_CHARGE" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_36" ON "INVOICE_LINE_PRICE_DETAILS" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_37" ON "INVOICE_LINE_PRICE_ALLOWANCES" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_38" ON "INVOICE_LINE_PRICE_CHARGES" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_39" ON "INVOICE_LINE_VAT_INFORMATION" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_40" ON "INVOICE_LINE_ITEM_INFORMATION" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_41" ON "INVOICE_LINE_ITEM_ATTRIBUTES" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_42" ON "THIRD_PARTY_PAYMENT" ("invoice_id");
CREATE INDEX "IDX_INVOICE_ID_43" ON "IDENTIFIER" ("invoice_id");

SET TERM ^ ;

CREATE TRIGGER "TRG_ID_01" FOR "ARCHIV" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "ARCHIV"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_02" FOR "INVOICE" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_03" FOR "INVOICE_NOTE" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_NOTE"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_04" FOR "PROCESS_CONTROL" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "PROCESS_CONTROL"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_05" FOR "PRECEDING_INVOICE_REFERENCE" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "PRECEDING_INVOICE_REFERENCE"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_06" FOR "SELLER" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "SELLER"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_07" FOR "SELLER_POSTAL_ADDRESS" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "SELLER_POSTAL_ADDRESS"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_08" FOR "SELLER_CONTACT" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "SELLER_CONTACT"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_09" FOR "BUYER" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "BUYER"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_10" FOR "BUYER_POSTAL_ADDRESS" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "BUYER_POSTAL_ADDRESS"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_11" FOR "BUYER_CONTACT" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "BUYER_CONTACT"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_12" FOR "PAYEE" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "PAYEE"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_13" FOR "INVOICEE" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICEE"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_14" FOR "INVOICEE_POSTAL_ADDRESS" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICEE_POSTAL_ADDRESS"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_15" FOR "SELLER_TAX_REPRESENTATIVE_PARTY" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "SELLER_TAX_REPRESENTATIVE_PARTY"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_16" FOR "SELLER_TAX_REPRESENTATIVE_POSTA" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "SELLER_TAX_REPRESENTATIVE_POSTA"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_17" FOR "DELIVERY_INFORMATION" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "DELIVERY_INFORMATION"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_18" FOR "INVOICING_PERIOD" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICING_PERIOD"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_19" FOR "DELIVER_TO_ADDRESS" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "DELIVER_TO_ADDRESS"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_20" FOR "PAYMENT_INSTRUCTIONS" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "PAYMENT_INSTRUCTIONS"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_21" FOR "CREDIT_TRANSFER" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "CREDIT_TRANSFER"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_22" FOR "PAYMENT_CARD_INFORMATION" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "PAYMENT_CARD_INFORMATION"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_23" FOR "DIRECT_DEBIT" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "DIRECT_DEBIT"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_24" FOR "DOCUMENT_LEVEL_ALLOWANCES" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "DOCUMENT_LEVEL_ALLOWANCES"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_25" FOR "DOCUMENT_LEVEL_CHARGES" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "DOCUMENT_LEVEL_CHARGES"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_26" FOR "DOCUMENT_TOTALS" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "DOCUMENT_TOTALS"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_27" FOR "VAT_BREAKDOWN" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "VAT_BREAKDOWN"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_28" FOR "TAX_SUB_TOTAL" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "TAX_SUB_TOTAL"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_29" FOR "TAX_CATEGORY" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "TAX_CATEGORY"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_30" FOR "TAX_SCHEME" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "TAX_SCHEME"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_31" FOR "ADDITIONAL_SUPPORTING_DOCUMENTS" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "ADDITIONAL_SUPPORTING_DOCUMENTS"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_32" FOR "INVOICE_LINE" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_33" FOR "INVOICE_LINE_PERIOD" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_PERIOD"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_34" FOR "INVOICE_LINE_ALLOWANCE" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_ALLOWANCE"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_35" FOR "INVOICE_LINE_CHARGE" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_CHARGE"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_36" FOR "INVOICE_LINE_PRICE_DETAILS" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_PRICE_DETAILS"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_37" FOR "INVOICE_LINE_PRICE_ALLOWANCES" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_PRICE_ALLOWANCES"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_38" FOR "INVOICE_LINE_PRICE_CHARGES" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_PRICE_CHARGES"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_39" FOR "INVOICE_LINE_VAT_INFORMATION" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_VAT_INFORMATION"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_40" FOR "INVOICE_LINE_ITEM_INFORMATION" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_ITEM_INFORMATION"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_41" FOR "INVOICE_LINE_ITEM_ATTRIBUTES" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "INVOICE_LINE_ITEM_ATTRIBUTES"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_42" FOR "THIRD_PARTY_PAYMENT" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "THIRD_PARTY_PAYMENT"), 0) + 1;
END^

CREATE TRIGGER "TRG_ID_43" FOR "IDENTIFIER" ACTIVE BEFORE INSERT POSITION 0 AS
BEGIN
  IF (NEW."ID" IS NULL) THEN NEW."ID" = COALESCE((SELECT MAX("ID") FROM "IDENTIFIER"), 0) + 1;
END^

SET TERM ; ^

COMMIT;

/*
 * Groups the program's named constants as enums nested in one container class. BG lists invoice
 * field groups, and BG_var_name lists the single fields inside them, using the same prefixes. The
 * remaining enums name modes, button sets, license kinds, file operations, print and sort options
 * and similar choices. No member has an explicit value, so each one's integer is its position in
 * its own enum, counting from 0. Inserting or reordering a member therefore changes every later
 * integer, and any value saved as a number or cast between these enums changes with it.
 */
namespace pelronor
{
    /// <summary>
    /// Holds only nested enum types and no fields or methods, so it is used only as a qualifier, as
    /// in pc_enum.BG.
    /// </summary>
    internal class pc_enum
    {
        /// <summary>
        /// The int base is the C# default anyway. Values run from 0 in declaration order, so the
        /// number in a name is only part of the label: the first 11 members match their numbers
        /// (BG_00_INVOICE is 0, BG_10_PAYEE is 10).
        /// </summary>
        internal enum BG : int
        {
            BG_00_INVOICE,
            BG_01_INVOICE_NOTE,
            BG_02_PROCESS_CONTROL,
            BG_03_PRECEDING_INVOICE_REFERENCE,
            BG_04_SELLER,
            BG_05_SELLER_POSTAL_ADDRESS,
            BG_06_SELLER_CONTACT,
            BG_07_BUYER,
            BG_08_BUYER_POSTAL_ADDRESS,
            BG_09_BUYER_CONTACT,
            BG_10_PAYEE,
            BG_11_INVOICEE,
            /// <summary>
            /// A second member labelled BG_11 takes the next value, 12. From here every numbered
            /// member's int is one higher than its label:
            /// BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS is 13 and
            /// BG_32_INVOICE_LINE_ITEM_ATTRIBUTE is 33.
            /// </summary>
            BG_11_SELLER_TAX_REPRESENTATIVE_PARTY,
            BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS,
            BG_13_DELIVERY_INFORMATION,
            BG_14_INVOICING_PERIOD,
            BG_15_DELIVER_TO_ADDRESS,
            BG_16_PAYMENT_INSTRUCTION,
            BG_17_CREDIT_TRANSFER,
            BG_18_PAYMENT_CARD_INFORMATION,
            BG_19_DIRECT_DEBIT,
            BG_20_DOCUMENT_LEVEL_ALLOWANCE,
            BG_21_DOCUMENT_LEVEL_CHARGE,
            BG_22_DOCUMENT_TOTALS,
            BG_23_VAT_BREAKDOWN,
            BG_24_ADDITIONAL_SUPPORTING_DOCUMENT,
            BG_25_INVOICE_LINE,
            BG_26_INVOICE_LINE_PERIOD,
            BG_27_INVOICE_LINE_ALLOWANCE,
            BG_28_INVOICE_LINE_CHARGE,
            BG_29_INVOICE_LINE_PRICE_DETAILS,
            BG_30_INVOICE_LINE_VAT_INFORMATION,
            BG_31_INVOICE_LINE_ITEM_INFORMATION,
            BG_32_INVOICE_LINE_ITEM_ATTRIBUTE,
            /// <summary>
            /// The unnumbered groups start at 34 and the enum ends at 47. A member appended after
            /// the last one keeps every existing value intact, while an insertion here shifts all
            /// of them after the insertion point.
            /// </summary>
            BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE,
            BG_ALLOWANCE_CHARGE,
            BG_CLASSIFIED_TAX_CATEGORY,
            BG_COMPANY,
            BG_CONTACT,
            BG_INVOICE_LINE_PRICE_ALLOWANCE,
            BG_INVOICE_LINE_PRICE_CHARGE,
            BG_ITEM_ATTRIBUTE,
            BG_PERIOD,
            BG_POSTAL_ADDRESS,
            BG_TAXSCHEME,
            BG_TAXSUBTOTAL,
            BG_ZAHLUNGSBEDINGUNG,
            /// <summary>
            /// Placed last, with value 47, although its label carries the 00 prefix; its position,
            /// not its label, decides its number.
            /// </summary>
            BG_00_INVOICE_invoiced_object_identifier
        }

        /// <summary>
        /// Each member names one field, and its prefix is the BG group it belongs to. The integer
        /// counts across the whole list, not within a group: the 22 BG_00 members take 0 to 21, so
        /// BG_01_subject_code is 22 and BG_02_business_process_type is 25.
        /// </summary>
        internal enum BG_var_name : int
        {
            BG_00_invoice_number,
            BG_00_invoice_issue_date,
            BG_00_invoice_type_code,
            BG_00_invoice_currency_code,
            BG_00_vat_accounting_currency_code,
            BG_00_value_added_tax_point_date,
            BG_00_value_added_tax_point_date_code,
            BG_00_payment_due_date,
            BG_00_buyer_reference,
            BG_00_project_reference,
            BG_00_contract_reference,
            BG_00_purchase_order_reference,
            BG_00_sales_order_reference,
            BG_00_receiving_advice_reference,
            BG_00_despatch_advice_reference,
            BG_00_tender_or_lot_reference,
            BG_00_invoiced_object_identifier,
            BG_00_buyer_accounting_reference,
            BG_00_payment_terms,
            /// <summary>
            /// Within a group, the members containing zgf follow the group's other fields. Adding a
            /// field to any group moves the value of every member in the groups after it.
            /// </summary>
            BG_00_zgf_name,
            BG_00_zgf_specified_procuring_project,
            BG_00_zgf_seller_order_referenced_document,
            BG_01_subject_code,
            BG_01_note,
            BG_01_zgf_contentcode,
            BG_02_business_process_type,
            BG_02_specification_identifier,
            BG_03_reference,
            BG_03_issue_date,
            BG_04_name,
            BG_04_trading_name,
            BG_04_identifier,
            BG_04_legal_registration_identifier,
            BG_04_vat_identifier,
            BG_04_tax_registration_identifier,
            BG_04_additional_legal_information,
            BG_04_electronic_address,
            BG_04_zgf_name,
            BG_04_zgf_description,
            BG_04_zgf_uri_universal_communication,
            BG_04_zgf_uri_id,
            BG_04_zgf_tax_registration_scheme_id,
            BG_04_zgf_org_unit,
            BG_04_zgf_fax_no,
            BG_05_address_line_1,
            BG_05_address_line_2,
            BG_05_address_line_3,
            BG_05_city,
            BG_05_post_code,
            BG_05_country_subdivision,
            BG_05_country_code,
            BG_06_point,
            BG_06_telephone_number,
            BG_06_email_address,
            BG_06_zgf_department_name,
            BG_07_name,
            BG_07_trading_name,
            BG_07_identifier,
            BG_07_legal_registration_identifier,
            BG_07_vat_identifier,
            BG_07_tax_registration_identifier,
            BG_07_additional_legal_information,
            BG_07_electronic_address,
            BG_07_zgf_name,
            BG_07_zgf_description,
            BG_07_zgf_universal_communication,
            BG_07_zgf_uriid,
            BG_07_zgf_tax_registration_scheme_id,
            BG_07_zgf_org_unit,
            BG_07_zgf_fax_no,
            BG_08_address_line_1,
            BG_08_address_line_2,
            BG_08_address_line_3,
            BG_08_city,
            BG_08_post_code,
            BG_08_country_subdivision,
            BG_08_country_code,
            BG_09_point,
            BG_09_telephone_number,
            BG_09_email_address,
            BG_09_zgf_department_name,
            BG_10_name,
            BG_10_identifier,
            BG_10_legal_registration_identifier,
            BG_10_zgf_description,
            /// <summary>
            /// Unlike BG, which has two groups labelled BG_11, this enum has only one BG_11 group
            /// here, and its member names match the tax representative group.
            /// </summary>
            BG_11_tax_representative_name,
            BG_11_tax_representative_vat_identifier,
            BG_11_zgf_description,
            BG_11_zgf_specified_tax_registration,
            BG_12_address_line_1,
            BG_12_address_line_2,
            BG_12_address_line_3,
            BG_12_city,
            BG_12_post_code,
            BG_12_country_subdivision,
            BG_12_country_code,
            BG_13_party_name,
            BG_13_location_identifier,
            BG_13_actual_delivery_date,
            BG_13_zgf_defined_trade_contact,
            BG_13_zgf_delivery_note_referenced_document,            
            BG_13_zgf_description,
            BG_14_start_date,
            BG_14_end_date,
            BG_15_address_line_1,
            BG_15_address_line_2,
            BG_15_address_line_3,
            BG_15_city,
            BG_15_post_code,
            BG_15_country_subdivision,
            BG_15_country_code,
            BG_16_means_type_code,
            BG_16_means_text,
            BG_16_remittance_information,
            BG_17_account_identifier,
            BG_17_account_name,
            BG_17_service_provider_identifier,
            BG_17_zgf_iban_id,
            BG_18_primary_account_number,
            BG_18_holder_name,
            BG_19_mandate_reference_identifier,
            BG_19_bank_assigned_creditor_identifier,
            BG_19_debited_account_identifier,
            BG_20_amount,
            BG_20_base_amount,
            BG_20_percentage,
            BG_20_vat_category_code,
            BG_20_vat_rate,
            BG_20_reason,
            BG_20_reason_code,
            BG_20_zgf_description,
            BG_20_zgf_tax_type_code,
            BG_20_zgf_charge_indicator,
            BG_21_amount,
            BG_21_base_amount,
            BG_21_percentage,
            BG_21_vat_category_code,
            BG_21_vat_rate,
            BG_21_reason,
            BG_21_reason_code,
            BG_21_zgf_description,
            BG_21_zgf_tax_type_code,
            BG_21_zgf_charge_indicator,
            BG_22_sum_of_invoice_line_net_amount,
            BG_22_sum_of_allowances_on_document_level,
            BG_22_sum_of_charges_on_document_level,
            BG_22_total_amount_without_vat,
            BG_22_total_vat_amount,
            BG_22_total_vat_amount_in_accounting_currency,
            BG_22_total_amount_with_vat,
            BG_22_paid_amount,
            BG_22_rounding_amount,
            BG_22_amount_due_for_payment,
            BG_23_category_taxable_amount,
            BG_23_category_tax_amount,
            BG_23_vat_category_code,
            BG_23_category_rate,
            BG_23_exemption_reason_text,
            BG_23_exemption_reason_code,
            BG_23_zgf_tax_type_code,
            BG_23_zgf_line_total_basis_amount,
            BG_23_zgf_allowance_charge_basis_amount,
            BG_24_supporting_document_reference,
            BG_24_supporting_document_description,
            BG_24_external_document_location,
            BG_24_attached_document,
            BG_24_zgf_type_code,
            BG_24_zgf_reference_type_code,
            BG_24_zgf_name,
            BG_24_zgf_attached_document_mime_format,
            BG_24_zgf_attached_document_dateiname,
            BG_25_line_identifier,
            BG_25_line_note,
            BG_25_line_object_identifier,
            BG_25_quantity,
            BG_25_quantity_unit_of_measure_code,
            BG_25_line_net_amount,
            BG_25_referenced_purchase_order_line_reference,
            BG_25_buyer_accounting_reference,
            BG_25_zgf_parent_line_id,
            BG_26_start_date,
            BG_26_end_date,
            BG_27_amount,
            BG_27_base_amount,
            BG_27_percentage,
            BG_27_vat_category_code,
            BG_27_vat_rate,
            BG_27_reason,
            BG_27_reason_code,
            BG_27_zgf_description,
            BG_27_zgf_tax_type_code,
            BG_27_zgf_charge_indicator,
            BG_28_amount,
            BG_28_base_amount,
            BG_28_percentage,
            BG_28_vat_category_code,
            BG_28_vat_rate,
            BG_28_reason,
            BG_28_reason_code,
            BG_28_zgf_description,
            BG_28_zgf_tax_type_code,
            BG_28_zgf_charge_indicator,
            BG_29_net_price,
            BG_29_price_discount,
            BG_29_gross_price,
            BG_29_price_base_quantity,
            BG_29_price_base_quantity_unit_of_measure_code,
            BG_30_item_vat_category_code,
            BG_30_item_vat_rate,
            BG_30_zgf_tax_type_code,
            BG_30_zgf_exemption_reason,
            BG_31_name,
            BG_31_description,
            BG_31_sellers_identifier,
            BG_31_buyers_identifier,
            BG_31_standard_identifier,
            BG_31_classification_identifier,
            BG_31_country_of_origin,
            BG_31_zgf_applicable_product_characteristic,
            BG_31_zgf_unit_quantity,
            BG_31_zgf_unit_code,
            BG_31_zgf_classification_identifier_list_id,
            BG_31_zgf_classification_identifier_list_version_id,
            BG_31_zgf_classname,
            BG_32_attribute_name,
            BG_32_attribute_value,
            /// <summary>
            /// The unnumbered groups follow in the same order as BG's unnumbered members. There is
            /// no member with a PERIOD prefix, although BG has BG_PERIOD.
            /// </summary>
            BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE_attribute_name,
            BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE_attribute_value,
            BG_ALLOWANCE_CHARGE_amount,
            BG_ALLOWANCE_CHARGE_base_amount,
            BG_ALLOWANCE_CHARGE_percentage,
            BG_ALLOWANCE_CHARGE_vat_category_code,
            BG_ALLOWANCE_CHARGE_vat_rate,
            BG_ALLOWANCE_CHARGE_reason,
            BG_ALLOWANCE_CHARGE_reason_code,
            BG_ALLOWANCE_CHARGE_zgf_description,
            BG_ALLOWANCE_CHARGE_zgf_tax_type_code,
            BG_ALLOWANCE_CHARGE_zgf_charge_indicator,
            BG_CLASSIFIED_TAX_CATEGORY_id,
            BG_CLASSIFIED_TAX_CATEGORY_percent,
            BG_CLASSIFIED_TAX_CATEGORY_tax_exemption_reason,
            BG_CLASSIFIED_TAX_CATEGORY_tax_exemption_reason_code,
            BG_COMPANY_name,
            BG_COMPANY_trading_name,
            BG_COMPANY_identifier,
            BG_COMPANY_legal_registration_identifier,
            BG_COMPANY_vat_identifier,
            BG_COMPANY_tax_registration_identifier,
            BG_COMPANY_additional_legal_information,
            BG_COMPANY_electronic_address,
            BG_COMPANY_zgf_name,
            BG_COMPANY_zgf_description,
            BG_COMPANY_zgf_universal_communication,
            BG_COMPANY_zgf_uriid,
            BG_COMPANY_zgf_tax_registration_scheme_id,
            BG_COMPANY_zgf_org_unit,
            BG_COMPANY_zgf_fax_no,
            BG_CONTACT_point,
            BG_CONTACT_telephone_number,
            BG_CONTACT_email_address,
            BG_CONTACT_zgf_department_name,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_amount,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_base_amount,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_percentage,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_vat_category_code,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_vat_rate,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_reason,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_reason_code,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_zgf_description,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_zgf_tax_type_code,
            BG_INVOICE_LINE_PRICE_ALLOWANCE_zgf_charge_indicator,
            BG_INVOICE_LINE_PRICE_CHARGE_amount,
            BG_INVOICE_LINE_PRICE_CHARGE_base_amount,
            BG_INVOICE_LINE_PRICE_CHARGE_percentage,
            BG_INVOICE_LINE_PRICE_CHARGE_vat_category_code,
            BG_INVOICE_LINE_PRICE_CHARGE_vat_rate,
            BG_INVOICE_LINE_PRICE_CHARGE_reason,
            BG_INVOICE_LINE_PRICE_CHARGE_reason_code,
            BG_INVOICE_LINE_PRICE_CHARGE_zgf_description,
            BG_INVOICE_LINE_PRICE_CHARGE_zgf_tax_type_code,
            BG_INVOICE_LINE_PRICE_CHARGE_zgf_charge_indicator,
            BG_ITEM_ATTRIBUTE_attribute_name,
            BG_ITEM_ATTRIBUTE_attribute_value,
            BG_POSTAL_ADDRESS_address_line_1,
            BG_POSTAL_ADDRESS_address_line_2,
            BG_POSTAL_ADDRESS_address_line_3,
            BG_POSTAL_ADDRESS_city,
            BG_POSTAL_ADDRESS_post_code,
            BG_POSTAL_ADDRESS_country_subdivision,
            BG_POSTAL_ADDRESS_country_code,
            BG_TAXSCHEME_scheme_id,
            BG_TAXSUBTOTAL_category_taxable_amount,
            BG_TAXSUBTOTAL_category_tax_amount,
            BG_TAXSUBTOTAL_category_code,
            BG_TAXSUBTOTAL_category_rate,
            BG_TAXSUBTOTAL_exemption_reason_text,
            BG_TAXSUBTOTAL_exemption_reason_code,
            BG_ZAHLUNGSBEDINGUNG_payment_due_date,
            BG_ZAHLUNGSBEDINGUNG_payment_terms,
            BG_ZAHLUNGSBEDINGUNG_zgf_payment_terms_description,
            BG_ZAHLUNGSBEDINGUNG_zgf_payment_terms_applicable_trade_payment_discount_terms,
            BG_ZAHLUNGSBEDINGUNG_zgf_payment_terms_basis_period_measure,
            BG_ZAHLUNGSBEDINGUNG_zgf_payment_terms_calculation_percent,
            /// <summary>
            /// BG has no member with this prefix. These three fields are the last values of the
            /// enum, so members appended after them leave all earlier numbers unchanged.
            /// </summary>
            BG_99_THIRD_PARTY_PAYMENT_payment_type,
            BG_99_THIRD_PARTY_PAYMENT_payment_amount,
            BG_99_THIRD_PARTY_PAYMENT_payment_description
        }


        /// <summary>
        /// none is 0, the value an uninitialised field or default(anwender_modus) holds, so only an
        /// explicit assignment gives admin (1).
        /// </summary>
        internal enum anwender_modus : int
        {
            none,
            admin
        }

        /// <summary>
        /// Each member names a distinct action, with none (0) as the default. The print and save
        /// variants are separate members rather than combinations, so drucken is 5 and
        /// drucken_vorschau is 6.
        /// </summary>
        internal enum ausfuehrung_modus : int
        {
            none,
            analyse,
            archivieren,
            anzeige,
            berechnen,
            drucken,
            drucken_vorschau,
            drucken_windows_standard_drucker,
            erstellen_csv,
            erstellen_pdf,
            generieren_erechnung,
            neu,
            neu_von,
            oeffnen,
            optionen,
            speichern,
            speichern_csv,
            speichern_pdf,
            speichern_erechnung,
            speichern_xrechnung,
            speichern_zugferd,
            suche,
            suche_artikel,
            suche_kaufer,
            suche_rechnung,
            suche_verkaufer
        }

        /// <summary>
        /// Beside the none default, the two states are ausgelesen (1) and berechnet (2).
        /// </summary>
        internal enum berechnungsmodus : int
        {
            none,
            ausgelesen,
            berechnet
        }// enum berechnungsmodus : int

        /// <summary>
        /// Its integers differ from button_modus for the same names: abbrechen is 3 here but 5 in
        /// button_modus, so a cast between the two types keeps the number and lands on a different
        /// member.
        /// </summary>
        internal enum button_default_modus : int
        {
            none,
            ok,
            beenden,
            abbrechen
        }//internal enum button_default_modus : int

        /// <summary>
        /// Single buttons come first, then the combinations. For example, ok is 2, and
        /// ok_abbrechen, which combines it with abbrechen, is 11.
        /// </summary>
        internal enum button_modus : int
        {
            none,
            alle,
            ok,
            ja,
            nein,
            abbrechen,
            beenden,
            eingabe,
            schliessen,
            uebernehmen,
            ok_beenden,
            ok_abbrechen,
            ok_schliessen,
            ja_nein,
            uebernehmen_abbrechen,
            tabelle_aktualisieren_beenden,
            ja_nein_abbrechen
        }//enum button_modus : int

        /// <summary>
        /// Three named kinds follow the none default; dgv_row_header is 1 and dgv_funktionen is 3.
        /// </summary>
        internal enum cms_typ : int
        {
            none,
            dgv_row_header,
            dgv_column_header,
            dgv_funktionen
        }

        /// <summary>
        /// Two choices beside none: erstellen (1) and speichern_unter (2).
        /// </summary>
        internal enum datei_erstellen_modus : int
        {
            none,
            erstellen,
            speichern_unter
        }// enum datei_erstellen_modus : int

        /// <summary>
        /// Six file operations (1 to 6) come before six folder operations (7 to 12).
        /// ordner_loeschen_rekursiv is a separate member, 12, rather than a flag added to
        /// ordner_loeschen (11).
        /// </summary>
        internal enum datei_ordner_operation : int
        {
            none,
            datei_neu,
            datei_text_neu,
            datei_umbenennen,
            datei_verschieben,
            datei_kopieren,
            datei_loeschen,
            ordner_neu,
            ordner_umbenennen,
            ordner_verschieben,
            ordner_kopieren,
            ordner_loeschen,
            ordner_loeschen_rekursiv
        }

        /// <summary>
        /// Beside none, selects between datei (1) and ordner (2); none stays the default.
        /// </summary>
        internal enum dateisystem_modus : int
        {
            none,
            datei,
            ordner
        } // enum dateisystem_modus : int

        /// <summary>
        /// Beside none, gives the two directions rauf (1) and runter (2).
        /// </summary>
        internal enum dgv_zeile_verschieben : int
        {
            none,
            rauf,
            runter
        }

        /// <summary>
        /// The two preview members come before ausdrucken, which is therefore 3.
        /// </summary>
        internal enum drucken_modus : int
        {
            none,
            preview_eine_seite,
            preview_mehrere_seiten,
            ausdrucken
        }

        // encoding
        internal enum en_encoding : int
        {
            /// <summary>
            /// The members carry only names and integers and hold no System.Text.Encoding object.
            /// ISO_8859_1 uses underscores because C# identifiers cannot contain hyphens.
            /// </summary>
            none,
            standard,
            ansi,
            utf7,
            utf8,
            utf32,
            ascii,
            unicode,
            ISO_8859_1
        }// enum en_encoding : int

        /// <summary>
        /// none is 0, and neu, bearbeiten and datenbank_uebernahme follow as 1 to 3.
        /// </summary>
        internal enum frm_arbeit_modus : int
        {
            none,
            neu,
            bearbeiten,
            datenbank_uebernahme
        }

        /// <summary>
        /// lb, tb and rtb take 1 to 3, with none as the default.
        /// </summary>
        internal enum frm_msgbox_simple_tlp_element : int
        {
            none,
            lb,
            tb,
            rtb
        }

        /// <summary>
        /// Each member, numbered 1 to 7 after none, names one option area; the order here fixes
        /// those numbers.
        /// </summary>
        internal enum frm_optionen_modus : int
        {
            none,
            archivierung,
            blatt_einstellungen,
            datenbank,
            drucker,
            darstellung,
            pfade,
            speichern
        }

        /// <summary>
        /// Beside none, two placements: mittig (1) and drunter (2).
        /// </summary>
        internal enum frm_position : int
        {
            none,
            mittig,
            drunter
        }

        /// <summary>
        /// Eleven form kinds follow none. zu_abschlaege (10) and zu_und_abschlaege (11) are
        /// separate members with separate values.
        /// </summary>
        internal enum frm_typ_modus : int
        {
            none,
            abschlaege,
            anlage_dateien,
            bemerkungen,
            positionen,
            referenzen,
            rundungsbetrag,
            umsatzsteueraufschluesselung,
            vorrauszahlung,
            zahlungsbedingungen,
            zu_abschlaege,
            zu_und_abschlaege
        }

        /// <summary>
        /// 17 members follow none, so zuschlaege, the last, is 17.
        /// </summary>
        internal enum hilfe_modus : int
        {
            none,
            abschlaege,
            bemerkung,
            index,
            kennnung,
            land,
            masseinheit,
            positionen,
            rechnungstyp,
            steuer_kathegorie,
            steuerart,
            steuerbefreinungsgrund,
            umsatzsteueraufschluesselung,
            waehrung,
            zahlungsanweisung,
            zahlungsart,
            zu_und_abschlaege,
            zuschlaege
        }

        /// <summary>
        /// Has the same member names as lizenz_version, but the two are distinct types, so mixing
        /// them needs an explicit cast. v01 is 1 in both.
        /// </summary>
        internal enum lizenz_server : int
        {
            none,
            v01,
            v02
        }

        internal enum lizenz_version : int
        {
            none,
            v01,
            v02
        }

        /// <summary>
        /// Enum.ToString returns the member name as written, so these give Lite, Person and
        /// Rechner, with capitals.
        /// </summary>
        internal enum lizenztypen : int
        {
            none,
            Lite,
            Person,
            Rechner
        }


        /// <summary>
        /// Three functions follow none, numbered 1 to 3.
        /// </summary>
        internal enum programm_funktion : int
        {
            none,
            dgv_spaltenbreite_einstellen,
            dgv_zeilenhoehen_einstellen,
            pfadeingabe
        }

        /// <summary>
        /// The only mode beside the none default is debug (1).
        /// </summary>
        internal enum programm_modus : int
        {
            none,
            debug
        }

        /// <summary>
        /// The only version is V_01, with value 1.
        /// </summary>
        internal enum programm_versionen : int
        {
            none,
            V_01
        }


        /// <summary>
        /// unbekannt (1) is a member of its own, distinct from none (0).
        /// </summary>
        internal enum rechner_typ : int
        {
            none,
            unbekannt,
            lokal,
            netzwerk
        }

        /// <summary>
        /// Beside none, the two structures are xrechnung (1) and zugferd (2).
        /// </summary>
        internal enum rechnungsstruktur : int
        {
            none,
            xrechnung,
            zugferd
        }

        /// <summary>
        /// key (1) and key_numerisch (2) are separate members, followed by value (3).
        /// </summary>
        internal enum sortiermodus : int
        {
            none,
            key,
            key_numerisch,
            value
        }

        /// <summary>
        /// Matches std_buttons_v2 only up to ok_abbrechen (8). Here ja_nein_abbrechen is 9, while
        /// in std_buttons_v2 it is 10 because ok_speichern comes first there. Casting an integer of
        /// 9 or more between the two types therefore gives a different member.
        /// </summary>
        internal enum std_buttons : int
        {
            none,
            ok,
            ja,
            nein,
            abbrechen,
            beenden,
            ja_nein,
            ok_beenden,
            ok_abbrechen,
            ja_nein_abbrechen,
            erstellen_laden_abbrechen,
            xrechnung_zugferd_abbrechen
        }

        /// <summary>
        /// Extends the older set with ok_speichern and the four schliessen members.
        /// erstellen_laden_abbrechen is 11 here but 10 in std_buttons.
        /// </summary>
        internal enum std_buttons_v2 : int
        {
            none,
            ok,
            ja,
            nein,
            abbrechen,
            beenden,
            ja_nein,
            ok_beenden,
            ok_abbrechen,
            ok_speichern,
            ja_nein_abbrechen,
            erstellen_laden_abbrechen,
            schliessen,
            schliessen_weiter,
            schliessen_speichern,
            schliessen_weiter_speichern
        }

        /// <summary>
        /// The members only name a search mode: equal is 1, endswith 2 and startwith 3. No
        /// comparison logic is attached to the enum.
        /// </summary>
        internal enum string_such_modus : int
        {
            none,
            equal,
            endswith,
            startwith
        }

        internal enum tabellen_typ : int
        {
            none,
            rechnung,
            verkaeufer,
            verkaeufer_ansprechpartner,
            kaeufer,
            kaeufer_ansprechpartner,
            lieferinformationen,
            steuervertreter,
            zahlungsempfaenger,
            bemerkunden,
            zahlungsbedingungen,
            zahlungsanweisung,
            positionen,
            gesamt_betraege,
            positionen_subpositionen,
            positionen_details,
            steuerdetails,
            zu_und_abschlaege,
            anlage_dateien
        }

        /// <summary>
        /// Beside none, the three modes alle, keine and individuell take 1 to 3.
        /// </summary>
        internal enum try_stop_modus : int
        {
            none,
            alle,
            keine,
            individuell
        }

        /// <summary>
        /// The comma after ZUGFeRD is allowed in C# and adds no member, so ZUGFeRD is 3 and the
        /// last value.
        /// </summary>
        internal enum xml_speichern_format : int
        {
            none,
            Individuell,
            XRechnung,
            ZUGFeRD,
        }


        /// <summary>
        /// Three payment kinds follow none: ueberweisung (1), kreditkarte (2) and lastschrift (3).
        /// </summary>
        internal enum zahlungsart : int
        {
            none,
            ueberweisung,
            kreditkarte,
            lastschrift
        }

        /// <summary>
        /// There is no none member, so Zuschlag is 0 and is the value of
        /// default(zuschlag_abschlag_art) and of any unassigned field of this type.
        /// </summary>
        internal enum zuschlag_abschlag_art : int
        {
            Zuschlag,
            Abschlag
        }

        /// <summary>
        /// As with zuschlag_abschlag_art, the first member is the default: an unassigned value
        /// reads as Betrag (0), and Prozent is 1.
        /// </summary>
        internal enum zuschlag_abschlag_eingabe : int
        {
            Betrag,
            Prozent
        }
    }// internal class pc_enum
} // namespace pelronor

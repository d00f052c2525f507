/*
 * Archives one loaded e-invoice (cls_rechnung) into the database and into an archive folder and an
 * archive-backup folder. p_f_archivieren checks the folders and the schema, skips an invoice that
 * is already stored, and reads the next free IDs. The befuellen methods then copy property values
 * of the BG_00_INVOICE object tree by reflection into rows of the invoice's in-memory DataTables.
 * Those rows become INSERT statements, the XML file is copied to <year>\<invoice id>.xml in both
 * folders, and an ARCHIV row is written last. Failures travel through the shared p_stop flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using pelronor;
using s2industries.ZUGFeRD;

namespace pelronor
{
   /// <summary>
   /// klsfbarchivieren
   /// 
   /// erstellt am: 10.12.2020
   /// geändert am: 25.02.2023
   /// 
   /// Library: symeDex
   /// Namespace: pelroNor
   /// </summary>
   internal class cls_fb_archivieren
   {
      #region private Eigenschaften 

      /// <summary>
      /// in dieser Eigenschaft steht das Rechnungsobjekt mit den zu archivierenden Daten
      /// </summary>
      private cls_rechnung pr_rechnung_02 { get; set; } = null;

      /// <summary>
      /// in dieser Eigenschaft steht die geladene Rechnung (BG_00_INVOICE)
      /// </summary>
      private cls_BG_00_INVOICE pr_BG_00_INVOICE { get; set; } = null;

      /// <summary>
      /// in dieser Eigenschaft steht die geladene Rechnung (InvoiceDescriptor)
      /// </summary>
      private InvoiceDescriptor pr_zugferd_descriptor { get; set; } = null;

      /// <summary>
      /// in dieser Eigenschaft stehen die ermittelten Identifiers
      /// </summary>
      private List<cls_BG_99_IDENTIFIER> pr_liste_BG_99_IDENTIFIER { get; set; } = null;

      /// <summary>
      /// Kennung der Rechnung
      /// </summary>
      private Int64 pr_invoice_id { get; set; } = 0;

      /// <summary>
      /// Kennung des Verkäufers
      /// </summary>
      private Int64 pr_bits_verkaeufer_id { get; set; } = 0;

      /// <summary>
      /// Kennung des Käufers
      /// </summary>
      private Int64 pr_bits_kaeufer_id { get; set; } = 0;

      /// <summary>
      /// Kennung des Steuervertreters
      /// </summary>
      private Int64 pr_bits_steuervertreter_id { get; set; } = 0;

      /// <summary>
      /// Kennung der Lieferinformationen
      /// </summary>
      private Int64 pr_bits_lieferinformationen_id { get; set; } = 0;

      /// <summary>
      /// Kennung der Zahlungsinformationen
      /// </summary>
      private Int64 pr_bits_zahlungsinformationen_id { get; set; } = 0;

      /// <summary>
      /// Kennung der Artikel
      /// </summary>
      private Int64 pr_bits_artikel_id { get; set; } = 0;

      #endregion
      #region private Methoden

      /// <summary>
      /// in dieser Methode wird die Anzahl der Spalten der Rechnungstabelle im Archiv (der Datenbank) ermittelt
      /// </summary>
      /// <returns></returns>
      private Int32 pr_f_pruefung_invoice()
      {
         // Returns the number of fields that the database system catalog lists for the invoice
         // table, or 0 on any failure. p_f_archivieren refuses to archive when this count is below
         // 6. Like every single-pass for loop in this class, the loop runs once: its counter
         // starts equal to the repeat value 1 and becomes 2 afterwards, so each break is an early
         // exit from the block.
         cls_startwerte.p_v_default();

         DataTable lo_schema_table = null;
         String ls_sql = null;
         Int32 li_anzahl_spalten = 0;
         Int32 li_anzahl_spalten_insgesamt = 0;
         Int32 li_stop = 0;
         Int32 __lit_wiederholung = 1;

         li_anzahl_spalten_insgesamt = 0;

         #region lese alle Feldnamen
         for (Int32 __li_zaehler = 1; __li_zaehler == __lit_wiederholung; __li_zaehler++)
         {
            ls_sql = String.Empty;
            // The query returns one row per field of the table named by pc_txt.db_dt_INVOICE. The
            // table name is inserted as a quoted literal, so it must match the stored relation
            // name exactly.
            ls_sql = cls_texte.p_f_format_1_parameter("SELECT \"RDB$FIELD_NAME\" FROM \"RDB$RELATION_FIELDS\" WHERE \"RDB$RELATION_NAME\" = '{0}';", pc_txt.db_dt_INVOICE);

            li_stop++;
            // A stop that is already set when the method starts is reported again here, and ends
            // the block before any query runs.
            if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            lo_schema_table = null;
            lo_schema_table = cls_fb_code.p_f_fb_db_daten_auslesen(ls_sql);

            li_stop++;
            if (lo_schema_table == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_anzahl_spalten = 0;
            // The result table has one column, the field name. A result with no columns raises a
            // stop.
            li_anzahl_spalten = lo_schema_table.Columns.Count;

            li_stop++;
            if (li_anzahl_spalten == 0) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_anzahl_spalten_insgesamt = 0;
            // The row count, not the column count, is the result. Example: an invoice table with
            // 40 fields gives 40 rows, and the method returns 40.
            li_anzahl_spalten_insgesamt = lo_schema_table.Rows.Count;
         }
         #endregion

         #region freigabe
         __lit_wiederholung = 0;

         // This runs on the failure path too, so a table read before a failing check is still
         // handed to cls_dispose.
         lo_schema_table = cls_dispose.p_f_dispose_datatable(lo_schema_table);
         lo_schema_table = null;
         #endregion

         return li_anzahl_spalten_insgesamt;
      }

      /// <summary>
      /// in dieser Methode werden die höchsten IDs der ID Spalten in der Datenbank ausgelesen
      /// und jeweils um eins erhöht
      /// </summary>
      /// <returns></returns>
      private Boolean pr_f_bits_ids_auslesen()
      {
         // Fills pr_invoice_id and the six pr_bits_*_id fields with the highest value in the
         // matching database column plus one. These values are the keys that tie together all rows
         // written for this invoice. lb_fertig is set once the block has run, so the result does
         // not tell whether any read found data.
         cls_startwerte.p_v_default();

         String ls_tabellenname = null;
         String ls_spaltenname = null;
         Boolean lb_fertig = false;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_fertig = false;
         __lit_wiederholung = 1;

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            // All IDs are zeroed first, so no value from an earlier run on this object survives a
            // step that is reached later.
            this.pr_bits_verkaeufer_id = 0;
            this.pr_bits_kaeufer_id = 0;
            this.pr_bits_steuervertreter_id = 0;
            this.pr_bits_lieferinformationen_id = 0;
            this.pr_bits_zahlungsinformationen_id = 0;
            this.pr_bits_artikel_id = 0;

            ls_tabellenname = String.Empty;
            ls_tabellenname = pc_txt.db_dt_INVOICE;

            ls_spaltenname = String.Empty;
            ls_spaltenname = "ID";

            this.pr_invoice_id = 0;
            this.pr_invoice_id = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(ls_tabellenname, ls_spaltenname);
            // Example: if the highest ID in the invoice table is 41, the new invoice gets 42.
            // p_f_archivieren later uses this value for the invoice_id of every inserted row, for
            // the UPDATE of the invoice row and for every DELETE during clean-up.
            this.pr_invoice_id++;

            #region pr_bits_verkaeufer_id
            ls_tabellenname = String.Empty;
            ls_tabellenname = pc_txt.db_dt_SELLER;

            ls_spaltenname = String.Empty;
            ls_spaltenname = "bits_verkaeufer_id";

            this.pr_bits_verkaeufer_id = 0;
            // The seller, its postal address and its contact rows all share this one value.
            // pr_f_datenbank_tabellen_befuellen passes it to v1 as l_bits_id.
            this.pr_bits_verkaeufer_id = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(ls_tabellenname, ls_spaltenname);
            this.pr_bits_verkaeufer_id++;
            #endregion

            #region pr_bits_kaeufer_id
            ls_tabellenname = String.Empty;
            ls_tabellenname = pc_txt.db_dt_BUYER;

            ls_spaltenname = String.Empty;
            ls_spaltenname = "bits_kaeufer_id";

            this.pr_bits_kaeufer_id = 0;
            // The buyer, its postal address and its contact rows share this value, the same way
            // the seller rows share theirs.
            this.pr_bits_kaeufer_id = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(ls_tabellenname, ls_spaltenname);
            this.pr_bits_kaeufer_id++;
            #endregion

            #region pr_bits_steuervertreter_id
            ls_tabellenname = String.Empty;
            ls_tabellenname = pc_txt.db_dt_SELLER_TAX_REPRESENTATIVE_PARTY;

            ls_spaltenname = String.Empty;
            ls_spaltenname = "bits_steuervertreter_id";

            this.pr_bits_steuervertreter_id = 0;
            // The tax representative and its postal address rows share this value.
            this.pr_bits_steuervertreter_id = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(ls_tabellenname, ls_spaltenname);
            this.pr_bits_steuervertreter_id++;
            #endregion

            #region pr_bits_lieferinformationen_id
            ls_tabellenname = String.Empty;
            ls_tabellenname = pc_txt.db_dt_DELIVERY_INFORMATION;

            ls_spaltenname = String.Empty;
            ls_spaltenname = "bits_lieferinformationen_id";

            this.pr_bits_lieferinformationen_id = 0;
            // The delivery information and deliver-to address rows share this value. The invoicing
            // period in between is written without it.
            this.pr_bits_lieferinformationen_id = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(ls_tabellenname, ls_spaltenname);
            this.pr_bits_lieferinformationen_id++;
            #endregion

            #region pr_bits_zahlungsinformationen_id
            ls_tabellenname = String.Empty;
            ls_tabellenname = pc_txt.db_dt_PAYMENT_INSTRUCTIONS;

            ls_spaltenname = String.Empty;
            ls_spaltenname = "bits_zahlungsinformationen_id";

            this.pr_bits_zahlungsinformationen_id = 0;
            // v2 writes this value into every row of the payment instruction, credit transfer,
            // payment card and direct debit tables.
            this.pr_bits_zahlungsinformationen_id = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(ls_tabellenname, ls_spaltenname);
            this.pr_bits_zahlungsinformationen_id++;
            #endregion

            #region pr_bits_artikel_id
            ls_tabellenname = String.Empty;
            ls_tabellenname = pc_txt.db_dt_INVOICE_LINE;

            ls_spaltenname = String.Empty;
            ls_spaltenname = "bits_artikel_id";

            this.pr_bits_artikel_id = 0;
            // v1 and v2 write pr_bits_artikel_id into a bits_artikel_id column that has no
            // matching property. Invoice lines get their own numbers from a separate counter that
            // starts from the same column maximum.
            this.pr_bits_artikel_id = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(ls_tabellenname, ls_spaltenname);
            this.pr_bits_artikel_id++;
            #endregion

            lb_fertig = true;
         }

         __lit_wiederholung = 0;

         return lb_fertig;
      }

      /// <summary>
      /// in dieser Methode werden die Datenbanktabellen befüllt
      /// </summary>
      /// <returns></returns>
      private Boolean pr_f_datenbank_tabellen_befuellen()
      {
         // Walks the whole BG_00 invoice tree in a fixed order and adds one in-memory DataTable
         // row per object or list element; nothing is written to the database here. A failed row
         // raises a stop and ends the walk, and the rows added before it stay in the tables. It
         // returns true only when every group, including the queued identifiers, was added.
         // pr_BG_00_INVOICE and the pr_bits_* IDs must be set first, as p_f_archivieren does.
         cls_startwerte.p_v_default();

         String ls_tabellenname = null;
         String ls_spaltenname = null;
         Int64 li_letzter_wert = 0;
         Int32 li_index = 0;
         Boolean lb_fertig = false;
         Boolean lb_fertig_01 = false;
         Int32 li_index_01 = 0;
         Int32 li_index_02 = 0;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_fertig_01 = false;
         __lit_wiederholung = 1;

         #region fehler ?
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_stop++;
            // Without a loaded invoice, the first block raises a stop and the filling block never
            // runs.
            if (this.pr_BG_00_INVOICE == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;
         #endregion

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            #region this.pr_liste_BG_99_IDENTIFIER
            this.pr_liste_BG_99_IDENTIFIER = null;
            // A fresh list is created for each run. v1, v2 and v3 call Add on it without a null
            // check for every identifier object they meet, so it must exist before any of them
            // runs. The final section writes its contents to the identifier table.
            this.pr_liste_BG_99_IDENTIFIER = new List<cls_BG_99_IDENTIFIER>();
            #endregion

            #region invoice
            lb_fertig = false;
            // The invoice header goes through v1 without a bits id. v1 writes l_bits_id only into
            // the seller, buyer, tax representative and delivery tables.
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE, pc_txt.db_dt_INVOICE);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region invoice_notes
            // li_index is the note's position in its list. v2 writes it into an index column when
            // the table has one, so the notes get 0, 1, 2 and so on.
            li_index = 0;
            foreach (cls_BG_01_INVOICE_NOTE lo_BG_01_INVOICE_NOTE in this.pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
            {
               lb_fertig = false;
               lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_01_INVOICE_NOTE, pc_txt.db_dt_INVOICE_NOTE, li_index);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               // This break only leaves the foreach. The check after the loop is needed to leave
               // the outer block as well, and the same pair of checks follows every list below.
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region process_control
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_02_PROCESS_CONTROL, pc_txt.db_dt_PROCESS_CONTROL);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region preceding_invoice_reference
            li_index = 0;
            foreach (cls_BG_03_PRECEDING_INVOICE_REFERENCE lo_BG_03_PRECEDING_INVOICE_REFERENCE in this.pr_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE)
            {
               lb_fertig = false;
               lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_03_PRECEDING_INVOICE_REFERENCE, pc_txt.db_dt_PRECEDING_INVOICE_REFERENCE, li_index);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region seller
            lb_fertig = false;
            // The seller, its postal address and its contact are linked by passing the same
            // pr_bits_verkaeufer_id to each v1 call.
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_04_SELLER, pc_txt.db_dt_SELLER, this.pr_bits_verkaeufer_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region seller_postal_address
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS, pc_txt.db_dt_SELLER_POSTAL_ADDRESS, this.pr_bits_verkaeufer_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region seller_contact
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT, pc_txt.db_dt_SELLER_CONTACT, this.pr_bits_verkaeufer_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region buyer
            lb_fertig = false;
            // The buyer, its address and its contact share pr_bits_kaeufer_id, in the same way as
            // the seller group.
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_07_BUYER, pc_txt.db_dt_BUYER, this.pr_bits_kaeufer_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region buyer_postal_address
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS, pc_txt.db_dt_BUYER_POSTAL_ADDRESS, this.pr_bits_kaeufer_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region buyer_contact
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT, pc_txt.db_dt_BUYER_CONTACT, this.pr_bits_kaeufer_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region payee
            lb_fertig = false;
            // Payee and invoicee rows get no bits id. Their only link to the invoice is the
            // invoice_id that p_f_archivieren adds to every inserted row.
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_10_PAYEE, pc_txt.db_dt_PAYEE);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region invoicee
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_11_INVOICEE, pc_txt.db_dt_INVOICEE);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region invoicee_postal_address
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_11_INVOICEE.INVOICEE_POSTAL_ADDRESS, pc_txt.db_dt_INVOICEE_POSTAL_ADDRESS);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region seller_tax_representative_party
            lb_fertig = false;
            // The tax representative and its postal address share pr_bits_steuervertreter_id.
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY, pc_txt.db_dt_SELLER_TAX_REPRESENTATIVE_PARTY, this.pr_bits_steuervertreter_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region seller_tax_representative_postal_address
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, pc_txt.db_dt_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, this.pr_bits_steuervertreter_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region delivery_information
            lb_fertig = false;
            // The delivery information and the deliver-to address share
            // pr_bits_lieferinformationen_id. The invoicing period is written without it.
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION, pc_txt.db_dt_DELIVERY_INFORMATION, this.pr_bits_lieferinformationen_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region invoicing_period
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD, pc_txt.db_dt_INVOICING_PERIOD);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region deliver_to_address
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, pc_txt.db_dt_DELIVER_TO_ADDRESS, this.pr_bits_lieferinformationen_id);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region payment_instructions
            // The payment instruction is a single object stored at index 0. li_index_01 keeps that
            // 0, so its credit transfers, card and direct debit rows name it as their
            // parent_index.
            li_index_01 = 0;
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(this.pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION, pc_txt.db_dt_PAYMENT_INSTRUCTIONS, li_index_01);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            #region credit_transfer
            li_index_02 = 0;
            foreach (cls_BG_17_CREDIT_TRANSFER lo_BG_17_CREDIT_TRANSFER in this.pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
            {
               lb_fertig = false;
               // Credit transfers are numbered from 0 by li_index_02 within the instruction, and
               // carry li_index_01 as their parent.
               lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_17_CREDIT_TRANSFER, pc_txt.db_dt_CREDIT_TRANSFER, li_index_02, li_index_01);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index_02++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region payment_card_information
            lb_fertig = false;
            // The card and direct debit data are single objects, so their own index is 0 and their
            // parent is the instruction.
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(this.pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION, pc_txt.db_dt_PAYMENT_CARD_INFORMATION, 0, li_index_01);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region direct_debit
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(this.pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT, pc_txt.db_dt_DIRECT_DEBIT, 0, li_index_01);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region document_level_allowances
            li_index = 0;
            foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES lo_BG_20_DOCUMENT_LEVEL_ALLOWANCES in this.pr_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
            {
               lb_fertig = false;
               lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_20_DOCUMENT_LEVEL_ALLOWANCES, pc_txt.db_dt_DOCUMENT_LEVEL_ALLOWANCES, li_index);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region document_level_charges
            li_index = 0;
            foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES lo_BG_21_DOCUMENT_LEVEL_CHARGES in this.pr_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
            {
               lb_fertig = false;
               lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_21_DOCUMENT_LEVEL_CHARGES, pc_txt.db_dt_DOCUMENT_LEVEL_CHARGES, li_index);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region document_totals
            lb_fertig = false;
            lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(this.pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS, pc_txt.db_dt_DOCUMENT_TOTALS);

            li_stop++;
            if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region vat_breakdown
            li_index = 0;
            // Each VAT breakdown gets its list position. Its tax sub totals are numbered from 0
            // inside that breakdown and name the breakdown's position as their parent_index.
            foreach (cls_BG_23_VAT_BREAKDOWN lo_BG_23_VAT_BREAKDOWN in this.pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
            {
               lb_fertig = false;
               lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_23_VAT_BREAKDOWN, pc_txt.db_dt_VAT_BREAKDOWN, li_index);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index_01 = 0;
               foreach (cls_BG_99_TAX_SUB_TOTAL lo_BG_99_TAX_SUB_TOTAL in lo_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS)
               {
                  #region tax_sub_total
                  lb_fertig = false;
                  lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_99_TAX_SUB_TOTAL, pc_txt.db_dt_TAX_SUB_TOTAL, li_index_01, li_index);

                  li_stop++;
                  if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;
                  #endregion

                  #region tax_category
                  lb_fertig = false;
                  // The category and scheme rows use index 0 and the sub total's position as
                  // parent. Example: with two sub totals in a breakdown, they are written with
                  // parent_index 0 and 1.
                  lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY, pc_txt.db_dt_TAX_CATEGORY, 0, li_index_01);

                  li_stop++;
                  if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;
                  #endregion

                  #region tax_scheme
                  lb_fertig = false;
                  lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.TAXSCHEME, pc_txt.db_dt_TAX_SCHEME, 0, li_index_01);

                  li_stop++;
                  if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;
                  #endregion

                  li_index_01++;
               }
               // The inner break ends only the sub total loop. This check, and the one after the
               // outer loop, carry the stop out of the block.
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region additional_supporting_documents
            li_index = 0;
            foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS in this.pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
            {
               lb_fertig = false;
               lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS, pc_txt.db_dt_ADDITIONAL_SUPPORTING_DOCUMENTS, li_index);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index_01 = 0;
               cls_statics.p_eigenschaften.p_dummy = "TODO";

               li_index++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region invoice_line
            ls_tabellenname = String.Empty;
            ls_tabellenname = pc_txt.db_dt_INVOICE_LINE;

            ls_spaltenname = String.Empty;
            ls_spaltenname = "bits_artikel_id";

            li_letzter_wert = 0;
            // li_letzter_wert starts at the current highest bits_artikel_id. The recursive pass
            // increments it before each line. Example: with a maximum of 10, the first line gets
            // 11 and its first child gets 12, across all nesting levels.
            li_letzter_wert = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(ls_tabellenname, ls_spaltenname);

            li_index = 0;
            foreach (cls_BG_25_INVOICE_LINE lo_BG_25_INVOICE_LINE in this.pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
            {
               lb_fertig = false;
               // li_index and li_letzter_wert are passed by reference, so child lines advance the
               // same counters. Example: a line at index 0 with two children raises li_index to 2
               // inside the call, and the increment below makes the next top-level line index 3.
               lb_fertig = this.pr_f_BG_25_INVOICE_LINE_auswerten_rekursiv(lo_BG_25_INVOICE_LINE, ref li_index, ref li_letzter_wert, 0);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region third_party_payment_datas
            li_index = 0;
            foreach (cls_BG_99_THIRD_PARTY_PAYMENT lo_BG_99_THIRD_PARTY_PAYMENT in this.pr_BG_00_INVOICE.p_liste_BG_99_THIRD_PARTY_PAYMENTS)
            {
               #region third_party_payment
               lb_fertig = false;
               // Third-party payments are plain list elements, each written through v2 with its
               // list position as index.
               lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v2(lo_BG_99_THIRD_PARTY_PAYMENT, pc_txt.db_dt_THIRD_PARTY_PAYMENT, li_index);

               li_stop++;
               if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;
               #endregion

               li_index++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            // Identifiers go last because they are queued while the other groups are filled. Each
            // one is written through v1, which copies bits_artikel_id from identifiers that belong
            // to an invoice line or its item information.
            if (this.pr_liste_BG_99_IDENTIFIER != null)
            {
               li_index = 0;
               foreach (cls_BG_99_IDENTIFIER lo_BG_99_IDENTIFIER in this.pr_liste_BG_99_IDENTIFIER)
               {
                  lb_fertig = false;
                  lb_fertig = this.pr_f_datenbank_tabelle_befuellen_v1(lo_BG_99_IDENTIFIER, pc_txt.db_dt_IDENTIFIER);

                  li_stop++;
                  if (!lb_fertig) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;

                  li_index++;
               }
            }
            if (cls_statics.p_eigenschaften.p_stop) break;

            cls_statics.p_eigenschaften.p_dummy = "TODO";
            // This is reached only when no section broke out, so true here means the whole tree
            // was added.
            lb_fertig_01 = true;
         }

         __lit_wiederholung = 0;

         return lb_fertig_01;
      }

      /// <summary>
      /// in dieser Methode wird eine Datensatz in einer Datenbanktabelle erstellt
      /// </summary>
      /// <param name="l_klasse"></param>
      /// <param name="l_tabellenname"></param>
      /// <param name="l_bits_id"></param>
      /// <returns></returns>
      private Boolean pr_f_datenbank_tabelle_befuellen_v1(Object l_klasse, String l_tabellenname, Int64? l_bits_id = null)
      {
         // Adds one row for l_klasse to the in-memory table named l_tabellenname and fills it by
         // reflection. Each column of a structural copy of the table is matched to a public or
         // non-public property of the same name, and the value is converted to the column type.
         // When l_bits_id is given, it goes into the shared key column of the seller, buyer, tax
         // representative and delivery tables. Identifier objects found in properties are queued
         // in pr_liste_BG_99_IDENTIFIER.
         cls_startwerte.p_v_default();

         List<cls_BG_99_IDENTIFIER> lo_liste_BG_99_IDENTIFIER = null;
         cls_BG_99_IDENTIFIER lo_BG_99_IDENTIFIER = null;
         DataTable lo_tabelle = null;
         DataTable lo_tabelle_klon = null;
         DataRow lo_datarow = null;
         BindingFlags lo_flags = BindingFlags.Default;
         PropertyInfo lo_property = null;
         PropertyInfo lo_attribute_property = null;
         TypeInfo lo_type_info = null;
         Type lt_type = null;
         Type t_type_column = null;
         Type t_type_value = null;
         Object lo_value = null;
         String ls_tabellenname = null;
         String ls_property_name = null;
         String ls_column_name = null;
         String ls_wert = null;
         Int32 li_invoice_line_line_id = 0;
         Boolean lb_erfolg = false;
         Boolean lb_fertig = false;
         Int32 li_stop_try = 0;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_fertig = false;
         __lit_wiederholung = 1;

         #region fehler ?
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_stop++;
            // A null object or an empty table name raises a stop. If p_stop was already set before
            // the call, the first block breaks at once and the method returns false without adding
            // a row.
            if (l_klasse == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_stop++;
            if (String.IsNullOrEmpty(l_tabellenname)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;
         #endregion

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            #region type
            lt_type = null;
            lt_type = l_klasse.GetType();

            li_stop++;
            if (lt_type == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region tabellenname bereinigen
            ls_tabellenname = String.Empty;
            // The test runs on a lower-cased copy, but the cut is taken from the original
            // spelling. A name that starts with cls_BG_ loses its first 10 characters, so
            // cls_BG_04_SELLER becomes SELLER; any other cls_ name loses only cls_.
            ls_tabellenname = l_tabellenname.ToLower();
            if (ls_tabellenname.StartsWith("cls_bg_"))
            {
               cls_meldungen.p_v_erreicht();
               l_tabellenname = l_tabellenname.Substring(10);
            }
            else if (ls_tabellenname.StartsWith("cls_"))
            {
               cls_meldungen.p_v_erreicht();
               l_tabellenname = l_tabellenname.Substring(4);
            }
            #endregion

            #region tabelle ermitteln
            lo_tabelle = null;
            // The table is looked up by name in the invoice's own table list. A name with no table
            // there raises a stop.
            lo_tabelle = this.pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item(l_tabellenname);

            li_stop++;
            if (lo_tabelle == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region neue dataRow erstellen
            try
            {
               li_stop_try++;
               lo_datarow = null;
               // Rows.Add() without arguments appends an empty row to the table at once. A row
               // that fails to fill later therefore stays in the table.
               lo_datarow = lo_tabelle.Rows.Add();
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }

            li_stop++;
            if (lo_datarow == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region Wert einstellen
            if (l_bits_id != null)
            {
               // EndsWith tests whether the cleaned table name is a case-sensitive tail of the
               // literal class name, so a table named SELLER matches cls_BG_04_SELLER. The first
               // literal that matches wins. Only the listed tables receive l_bits_id; for any
               // other table it is ignored.
               if ("cls_BG_04_SELLER".EndsWith(l_tabellenname)) lo_datarow["bits_verkaeufer_id"] = l_bits_id;
               else if ("cls_BG_05_SELLER_POSTAL_ADDRESS".EndsWith(l_tabellenname)) lo_datarow["bits_verkaeufer_id"] = l_bits_id;
               else if ("cls_BG_06_SELLER_CONTACT".EndsWith(l_tabellenname)) lo_datarow["bits_verkaeufer_id"] = l_bits_id;

               else if ("cls_BG_07_BUYER".EndsWith(l_tabellenname)) lo_datarow["bits_kaeufer_id"] = l_bits_id;
               else if ("cls_BG_08_BUYER_POSTAL_ADDRESS".EndsWith(l_tabellenname)) lo_datarow["bits_kaeufer_id"] = l_bits_id;
               else if ("cls_BG_09_BUYER_CONTACT".EndsWith(l_tabellenname)) lo_datarow["bits_kaeufer_id"] = l_bits_id;

               else if ("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY".EndsWith(l_tabellenname)) lo_datarow["bits_steuervertreter_id"] = l_bits_id;
               else if ("cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS".EndsWith(l_tabellenname)) lo_datarow["bits_steuervertreter_id"] = l_bits_id;

               else if ("cls_BG_13_DELIVERY_INFORMATION".EndsWith(l_tabellenname)) lo_datarow["bits_lieferinformationen_id"] = l_bits_id;
               else if ("cls_BG_15_DELIVER_TO_ADDRESS".EndsWith(l_tabellenname)) lo_datarow["bits_lieferinformationen_id"] = l_bits_id;
            }
            #endregion

            #region parameterdefinition

            lo_flags = BindingFlags.Default;
            // Both public and non-public instance properties are searched, so a column can match a
            // private property.
            lo_flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            #endregion
            #region befüllen datarow

            try
            {
               li_stop_try++;
               lb_erfolg = false;
               lo_tabelle_klon = null;
               // Clone copies the columns but no rows. The loop below iterates this copy, so
               // columns can be renamed or dropped for property matching without touching the real
               // table that holds the row.
               lo_tabelle_klon = lo_tabelle.Clone();

               #region spaltennamen ändern
               // In the copy, the identifier column of the seller, buyer and payee tables is
               // renamed to p_liste_identifier so that it matches the list property. The value is
               // written back under identifier later.
               if (lt_type.Name == "cls_BG_04_SELLER")
               {
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
               }
               else if (lt_type.Name == "cls_BG_07_BUYER")
               {
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
               }
               else if (lt_type.Name == "cls_BG_10_PAYEE")
               {
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
               }
               else if (lt_type.Name == "cls_BG_99_IDENTIFIER")
               {
                  lo_BG_99_IDENTIFIER = null;
                  lo_BG_99_IDENTIFIER = l_klasse as cls_BG_99_IDENTIFIER;

                  // An identifier row takes its bits_artikel_id from the identifier object when
                  // that object came from an invoice line or its item information. The column loop
                  // below deliberately leaves bits_artikel_id alone for this type.
                  if (lo_BG_99_IDENTIFIER.bg_name == "cls_BG_25_INVOICE_LINE")
                  {
                     lo_datarow["bits_artikel_id"] = lo_BG_99_IDENTIFIER.bits_db_bits_artikel_id;
                  }

                  else if (lo_BG_99_IDENTIFIER.bg_name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
                  {
                     lo_datarow["bits_artikel_id"] = lo_BG_99_IDENTIFIER.bits_db_bits_artikel_id;
                  }
               }
               #endregion

               #region lo_tabelle_klon columns
               else if (lt_type.Name == "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS")
               {
                  cls_meldungen.p_v_erreicht();
                  // Attached documents are dropped from the copy, so their property is never read
                  // and the real column stays DBNull. Both INSERT builders in p_f_archivieren also
                  // skip this column.
                  if (lo_tabelle.Columns.Contains("attached_document"))
                  {
                     lo_tabelle_klon.Columns.Remove("attached_document");
                  }
               }
               else if (lt_type.Name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
               {
                  cls_meldungen.p_v_erreicht();
                  #region spaltenname ändern
                  if (lo_tabelle_klon.Columns.Contains("classification_identifier"))
                  {
                     // classification_identifier is renamed in the copy so that it matches the
                     // list property of item information. It is mapped back before the value is
                     // written.
                     lo_tabelle_klon.Columns["classification_identifier"].ColumnName = "p_liste_classification_identifier";
                  }
                  #endregion
               }
               #endregion

               #region DataRow.p_.. befüllen
               foreach (DataColumn lo_datacolumn in lo_tabelle_klon.Columns)
               {
                  #region variablen vorbereiten
                  ls_column_name = String.Empty;
                  ls_property_name = String.Empty;
                  ls_wert = String.Empty;
                  ls_column_name = lo_datacolumn.ColumnName;
                  ls_property_name = ls_column_name;
                  #endregion

                  #region property ermitteln
                  lo_property = null;
                  // A column is matched to a property by exact name. A column with no matching
                  // property stays DBNull, with the one exception handled just below.
                  lo_property = lt_type.GetProperty(ls_column_name, lo_flags);
                  #endregion

                  #region property oder Spalte extra behandeln
                  if (lo_property == null)
                  {
                     if (ls_column_name == "bits_artikel_id")
                     {
                        // For every type except identifiers, a bits_artikel_id column with no
                        // property gets pr_bits_artikel_id.
                        if (lt_type.Name != "cls_BG_99_IDENTIFIER") lo_datarow[ls_column_name] = this.pr_bits_artikel_id;
                     }
                  }
                  #endregion
                  else
                  #region property vorhanden
                  {
                     #region variablen vorbereiten
                     lo_value = null;
                     ls_wert = String.Empty;
                     #endregion

                     #region wert auslesen
                     #region wert auslesen  -->  p_liste_BG_99_IDENTIFIER (BG-25, BG-31, AdditionalReferencedDocument, Seller, Buyer, Payee)
                     // For a single identifier property, its identifier text becomes the cell
                     // value and the object itself is queued for the identifier table.
                     if (lo_property.PropertyType == typeof(cls_BG_99_IDENTIFIER))
                     {
                        try
                        {
                           #region variablen allgemein
                           t_type_column = null;
                           t_type_column = lo_property.PropertyType;

                           lo_value = null;
                           lo_value = lo_property.GetValue(l_klasse);

                           lo_BG_99_IDENTIFIER = null;
                           lo_BG_99_IDENTIFIER = (cls_BG_99_IDENTIFIER)lo_value;

                           lo_type_info = null;
                           lo_type_info = t_type_column.GetTypeInfo();

                           lo_attribute_property = null;
                           lo_attribute_property = lo_type_info.GetDeclaredProperty("identifier");

                           // GetDeclaredProperty looks up identifier on cls_BG_99_IDENTIFIER
                           // itself. A null identifier object makes GetValue throw; the exception
                           // is caught below and raises a stop.
                           ls_wert = Convert.ToString(lo_attribute_property.GetValue(lo_value));
                           #endregion

                           #region bei Bedarf invoice_line_line_id, bits_artikel_id setzen und zu liste hinzufügen
                           // v1 never changes li_invoice_line_line_id from 0, so an identifier
                           // queued from here gets line id 0 and the current pr_bits_artikel_id.
                           if (lt_type.Name == "cls_BG_25_INVOICE_LINE")
                           {
                              cls_meldungen.p_v_erreicht();
                              lo_BG_99_IDENTIFIER.invoice_line_line_id = li_invoice_line_line_id;
                              lo_BG_99_IDENTIFIER.bits_db_bits_artikel_id = this.pr_bits_artikel_id;
                           }

                           else if (lt_type.Name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
                           {
                              cls_meldungen.p_v_erreicht();
                              lo_BG_99_IDENTIFIER.invoice_line_line_id = li_invoice_line_line_id;
                              lo_BG_99_IDENTIFIER.bits_db_bits_artikel_id = this.pr_bits_artikel_id;
                           }

                           this.pr_liste_BG_99_IDENTIFIER.Add(lo_BG_99_IDENTIFIER);
                           #endregion
                        }
                        catch (Exception lo_ex)
                        {
                           cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
                        }
                     }
                     #endregion

                     #region wert auslesen   -->   p_BG_99_IDENTIFIERS (BG-24)
                     else if (lo_property.PropertyType == typeof(List<cls_BG_99_IDENTIFIER>))
                     {
                        #region the ID Name deffinition (fix !)
                        // The renamed copy column is mapped back to its real name, so the value
                        // lands in the identifier or classification_identifier column of the row.
                        if (ls_property_name == "p_liste_identifier") ls_property_name = "identifier";
                        else if (ls_property_name == "p_liste_classification_identifier")
                        {
                           cls_meldungen.p_v_erreicht();
                           ls_property_name = "classification_identifier";
                        }
                        #endregion

                        try
                        {
                           #region variablen allgemein
                           t_type_column = null;
                           t_type_column = lo_property.PropertyType;

                           lo_value = null;
                           lo_value = lo_property.GetValue(l_klasse);

                           lo_liste_BG_99_IDENTIFIER = null;
                           lo_liste_BG_99_IDENTIFIER = (List<cls_BG_99_IDENTIFIER>)lo_value;
                           #endregion

                           #region bei Bedarf invoice_line_line_id und Liste befüllen
                           // Every identifier in the list is queued for the identifier table, but
                           // only the text of the first one is stored in this row.
                           foreach (cls_BG_99_IDENTIFIER lo_BG_99_IIDENTIFIERS in lo_liste_BG_99_IDENTIFIER)
                           {
                              #region bei Bedarf invoice_line_line_id einstellen
                              if (lt_type.Name == "cls_BG_25_INVOICE_LINE")
                              {
                                 cls_meldungen.p_v_erreicht();
                                 lo_BG_99_IIDENTIFIERS.invoice_line_line_id = li_invoice_line_line_id;
                              }
                              #endregion
                              this.pr_liste_BG_99_IDENTIFIER.Add(lo_BG_99_IIDENTIFIERS);
                           }
                           #endregion

                           if (lo_liste_BG_99_IDENTIFIER.Count > 0) ls_wert = lo_liste_BG_99_IDENTIFIER[0].identifier;
                        }
                        catch (Exception lo_ex)
                        {
                           cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
                        }
                     }
                     #endregion

                     #region wert auslesen  -->  alles andere
                     else
                     {
                        ls_wert = Convert.ToString(lo_property.GetValue(l_klasse, null));
                     }
                     #endregion

                     // A null or empty text skips the column and leaves the cell DBNull. A numeric
                     // 0 has the text 0 and is still written.
                     if (String.IsNullOrEmpty(ls_wert)) continue;
                     #endregion

                     #region Wert einstellen
                     // After a rename, ls_property_name holds the original column name; in every
                     // other case it equals the column name.
                     ls_column_name = ls_property_name;

                     t_type_value = null;
                     t_type_value = lo_datacolumn.DataType;

                     if (t_type_value == typeof(String))
                     {
                        lo_datarow[ls_column_name] = ls_wert;
                     }
                     else if (t_type_value == typeof(DateTime))
                     {
                        // Dates are converted from the property's text form. The numeric branches
                        // below read the raw property value again instead of using the text.
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_text_in_datetime(ls_wert);
                     }
                     else if (t_type_value == typeof(Decimal))
                     {
                        // The decimal conversion is given 2 as its second argument.
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_decimal_v1(lo_property.GetValue(l_klasse, null), 2);
                     }
                     else if (t_type_value == typeof(Int32))
                     {
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_int(lo_property.GetValue(l_klasse, null));
                     }
                     else if (t_type_value == typeof(Int64))
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_long(lo_property.GetValue(l_klasse, null));
                     }
                     else if (t_type_value == typeof(Double))
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_double(lo_property.GetValue(l_klasse, null));
                     }
                     else
                     {
                        cls_meldungen.p_v_erreicht();
                        // Any column type that is not listed gets the text form of the value.
                        lo_datarow[ls_column_name] = ls_wert;
                     }
                     #endregion
                  }
                  #endregion
               }
               #endregion

               // An exception anywhere in the filling leaves lb_erfolg false. The stop below is
               // then raised even though the row has already been added to the table.
               lb_erfolg = true;
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }

            li_stop++;
            if (!lb_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            lb_fertig = true;

         }

         #region Freigabe
         __lit_wiederholung = 0;

         lo_tabelle = cls_dispose.p_f_dispose_datatable(lo_tabelle);
         lo_tabelle_klon = cls_dispose.p_f_dispose_datatable(lo_tabelle_klon);

         lo_liste_BG_99_IDENTIFIER = null;
         lo_BG_99_IDENTIFIER = null;
         lo_tabelle = null;
         lo_tabelle_klon = null;
         lo_datarow = null;
         lo_property = null;
         lo_attribute_property = null;
         lo_type_info = null;
         lt_type = null;
         t_type_column = null;
         t_type_value = null;
         lo_value = null;
         #endregion

         return lb_fertig;
      }

      /// <summary>
      /// in dieser Methode wird eine Datensatz in einer Datenbanktabelle erstellt
      /// </summary>
      /// <param name="l_klasse"></param>
      /// <param name="l_tabellenname"></param>
      /// <param name="l_index"></param>
      /// <param name="l_parent_index"></param>
      /// <returns></returns>
      private Boolean pr_f_datenbank_tabelle_befuellen_v2(Object l_klasse, String l_tabellenname, Int32 l_index = 0, Int32 l_parent_index = 0)
      {
         // Fills a row the same way as v1, for list elements and nested single objects. Every row
         // of the four payment tables gets pr_bits_zahlungsinformationen_id. Index and
         // parent_index columns, when present, receive l_index and l_parent_index. Identifiers
         // found here get l_parent_index as their invoice line id, or l_index when the object is
         // an invoice line.
         cls_startwerte.p_v_default();

         List<cls_BG_99_IDENTIFIER> lo_liste_BG_99_IDENTIFIER = null;
         cls_BG_99_IDENTIFIER lo_BG_99_IDENTIFIER = null;
         DataTable lo_tabelle = null;
         DataTable lo_tabelle_klon = null;
         DataRow lo_datarow = null;
         BindingFlags lo_flags = BindingFlags.Default;
         PropertyInfo lo_property = null;
         PropertyInfo lo_attribute_property = null;
         TypeInfo lo_type_info = null;
         Type lt_type = null;
         Type t_type_column = null;
         Type t_type_value = null;
         Object lo_value = null;
         String ls_tabellenname = null;
         String ls_property_name = null;
         String ls_column_name = null;
         String ls_wert = null;
         Int32 li_invoice_line_line_id = 0;
         Boolean lb_erfolg = false;
         Boolean lb_fertig = false;
         Int32 li_stop_try = 0;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_fertig = false;
         __lit_wiederholung = 1;

         #region fehler ?
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_stop++;
            if (l_klasse == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_stop++;
            if (String.IsNullOrEmpty(l_tabellenname)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;
         #endregion

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            #region type
            lt_type = null;
            lt_type = l_klasse.GetType();

            li_stop++;
            if (lt_type == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region tabellenname bereinigen
            ls_tabellenname = String.Empty;
            ls_tabellenname = l_tabellenname.ToLower();
            if (ls_tabellenname.StartsWith("cls_bg_"))
            {
               cls_meldungen.p_v_erreicht();
               l_tabellenname = l_tabellenname.Substring(10);
            }
            else if (ls_tabellenname.StartsWith("cls_"))
            {
               cls_meldungen.p_v_erreicht();
               l_tabellenname = l_tabellenname.Substring(4);
            }
            #endregion

            #region tabelle ermitteln
            lo_tabelle = null;
            lo_tabelle = this.pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item(l_tabellenname);

            li_stop++;
            if (lo_tabelle == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region neue dataRow erstellen
            try
            {
               li_stop_try++;
               lo_datarow = null;
               lo_datarow = lo_tabelle.Rows.Add();
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }

            li_stop++;
            if (lo_datarow == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region Type zuordnen / Wert einstellen
            // Example: a table named CREDIT_TRANSFER matches cls_BG_17_CREDIT_TRANSFER and
            // receives the payment id. Other tables get no payment id.
            if ("cls_BG_16_PAYMENT_INSTRUCTIONS".EndsWith(l_tabellenname)) lo_datarow["bits_zahlungsinformationen_id"] = this.pr_bits_zahlungsinformationen_id;
            else if ("cls_BG_17_CREDIT_TRANSFER".EndsWith(l_tabellenname)) lo_datarow["bits_zahlungsinformationen_id"] = this.pr_bits_zahlungsinformationen_id;
            else if ("cls_BG_18_PAYMENT_CARD_INFORMATION".EndsWith(l_tabellenname)) lo_datarow["bits_zahlungsinformationen_id"] = this.pr_bits_zahlungsinformationen_id;
            else if ("cls_BG_19_DIRECT_DEBIT".EndsWith(l_tabellenname)) lo_datarow["bits_zahlungsinformationen_id"] = this.pr_bits_zahlungsinformationen_id;

            #endregion

            #region parameterdefinition

            lo_flags = BindingFlags.Default;
            lo_flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

            #endregion
            #region befüllen datarow
            try
            {
               li_stop_try++;
               lb_erfolg = false;

               li_invoice_line_line_id = 0;
               // For a child object, the parent's position serves as the invoice line id. An
               // invoice line uses its own index.
               li_invoice_line_line_id = l_parent_index;
               if (lt_type.Name == "cls_BG_25_INVOICE_LINE")
               {
                  cls_meldungen.p_v_erreicht();
                  li_invoice_line_line_id = l_index;
               }

               lo_tabelle_klon = null;
               lo_tabelle_klon = lo_tabelle.Clone();

               #region datacolumn "index" und "parent_index" einstellen
               // The value goes into the real row. Removing the column from the copy keeps the
               // loop from overwriting it through a property of the same name.
               if (lo_tabelle.Columns.Contains("index"))
               {
                  lo_datarow["index"] = l_index;
                  lo_tabelle_klon.Columns.Remove("index");
               }

               if (lo_tabelle.Columns.Contains("parent_index"))
               {
                  lo_datarow["parent_index"] = l_parent_index;
                  lo_tabelle_klon.Columns.Remove("parent_index");
               }
               #endregion

               #region lo_tabelle_klon columns
               // This chain of renames and drops matches v1, so the same properties supply the
               // same columns in both methods.
               if (lt_type.Name == "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS")
               {
                  if (lo_tabelle.Columns.Contains("attached_document"))
                  {
                     lo_tabelle_klon.Columns.Remove("attached_document");
                  }
               }
               else if (lt_type.Name == "cls_BG_04_SELLER")
               {
                  #region spaltenname ändern    --->   identifier zu p_liste_identifier
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     cls_meldungen.p_v_erreicht();
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
                  #endregion
               }
               else if (lt_type.Name == "cls_BG_07_BUYER")
               {
                  #region spaltenname ändern    --->   identifier zu p_liste_identifier
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     cls_meldungen.p_v_erreicht();
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
                  #endregion
               }
               else if (lt_type.Name == "cls_BG_10_PAYEE")
               {
                  #region spaltenname ändern    --->   identifier zu p_liste_identifier
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     cls_meldungen.p_v_erreicht();
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
                  #endregion
               }
               else if (lt_type.Name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
               {
                  #region spaltenname ändern    --->   classification_identifier zu p_liste_classification_identifier
                  if (lo_tabelle_klon.Columns.Contains("classification_identifier"))
                  {
                     cls_meldungen.p_v_erreicht();
                     lo_tabelle_klon.Columns["classification_identifier"].ColumnName = "p_liste_classification_identifier";
                  }
                  #endregion
               }
               #endregion

               #region DataRow.p_.. befüllen
               foreach (DataColumn lo_datacolumn in lo_tabelle_klon.Columns)
               {
                  #region variablen vorbereiten
                  ls_column_name = String.Empty;
                  ls_property_name = String.Empty;
                  ls_wert = String.Empty;
                  ls_column_name = lo_datacolumn.ColumnName;
                  ls_property_name = ls_column_name;
                  #endregion

                  #region property ermitteln
                  lo_property = null;
                  lo_property = lt_type.GetProperty(ls_column_name, lo_flags);
                  #endregion

                  #region property nicht vorhanden  || sonderhandlung
                  if (lo_property == null)
                  {
                     #region sonderwert hinzufügen   --->   pr_artikel_id
                     if (ls_column_name == "bits_artikel_id")
                     {
                        cls_meldungen.p_v_erreicht();
                        // Here every type gets pr_bits_artikel_id for a bits_artikel_id column
                        // without a property, identifiers included.
                        lo_datarow[ls_column_name] = this.pr_bits_artikel_id;
                     }
                     #endregion
                  }
                  #endregion
                  else
                  #region property vorhanden
                  {
                     #region variablen vorbereiten
                     lo_value = null;
                     ls_wert = String.Empty;
                     #endregion

                     #region wert auslesen
                     #region wert auslesen  -->  p_liste_BG_99_IDENTIFIER (BG-25, BG-31, AdditionalReferencedDocument, Seller, Buyer, Payee)
                     if (lo_property.PropertyType == typeof(cls_BG_99_IDENTIFIER))
                     {
                        try
                        {
                           #region variablen allgemein
                           t_type_column = null;
                           t_type_column = lo_property.PropertyType;

                           lo_value = null;
                           lo_value = lo_property.GetValue(l_klasse);

                           lo_BG_99_IDENTIFIER = null;
                           lo_BG_99_IDENTIFIER = (cls_BG_99_IDENTIFIER)lo_value;

                           lo_type_info = null;
                           lo_type_info = t_type_column.GetTypeInfo();

                           lo_attribute_property = null;
                           lo_attribute_property = lo_type_info.GetDeclaredProperty("identifier");

                           ls_wert = Convert.ToString(lo_attribute_property.GetValue(lo_value));
                           #endregion

                           #region bei Bedarf invoice_line_line_id, bits_artikel_id setzen und zu liste hinzufügen
                           if (lt_type.Name == "cls_BG_25_INVOICE_LINE")
                           {
                              cls_meldungen.p_v_erreicht();
                              lo_BG_99_IDENTIFIER.invoice_line_line_id = li_invoice_line_line_id;
                              lo_BG_99_IDENTIFIER.bits_db_bits_artikel_id = this.pr_bits_artikel_id;
                           }

                           else if (lt_type.Name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
                           {
                              cls_meldungen.p_v_erreicht();
                              lo_BG_99_IDENTIFIER.invoice_line_line_id = li_invoice_line_line_id;
                              lo_BG_99_IDENTIFIER.bits_db_bits_artikel_id = this.pr_bits_artikel_id;
                           }

                           this.pr_liste_BG_99_IDENTIFIER.Add(lo_BG_99_IDENTIFIER);
                           #endregion
                        }
                        catch (Exception lo_ex)
                        {
                           cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
                        }
                     }
                     #endregion

                     #region wert auslesen   -->   p_BG_99_IDENTIFIERS (BG-24)
                     else if (lo_property.PropertyType == typeof(List<cls_BG_99_IDENTIFIER>))
                     {
                        cls_meldungen.p_v_erreicht();

                        #region the ID Name deffinition (fix !)
                        if (ls_property_name == "p_liste_identifier")
                        {
                           cls_meldungen.p_v_erreicht();
                           ls_property_name = "identifier";
                        }
                        else if (ls_property_name == "p_liste_classification_identifier")
                        {
                           cls_meldungen.p_v_erreicht();
                           ls_property_name = "classification_identifier";
                        }
                        #endregion

                        try
                        {
                           #region variablen allgemein
                           t_type_column = null;
                           t_type_column = lo_property.PropertyType;

                           lo_value = null;
                           lo_value = lo_property.GetValue(l_klasse);

                           lo_liste_BG_99_IDENTIFIER = null;
                           lo_liste_BG_99_IDENTIFIER = (List<cls_BG_99_IDENTIFIER>)lo_value;
                           #endregion

                           #region bei Bedarf invoice_line_line_id und Liste befüllen
                           foreach (cls_BG_99_IDENTIFIER lo_BG_99_IIDENTIFIERS in lo_liste_BG_99_IDENTIFIER)
                           {
                              #region bei Bedarf invoice_line_line_id einstellen
                              if (lt_type.Name == "cls_BG_25_INVOICE_LINE")
                              {
                                 cls_meldungen.p_v_erreicht();
                                 lo_BG_99_IIDENTIFIERS.invoice_line_line_id = li_invoice_line_line_id;
                              }
                              #endregion
                              this.pr_liste_BG_99_IDENTIFIER.Add(lo_BG_99_IIDENTIFIERS);
                           }
                           #endregion

                           if (lo_liste_BG_99_IDENTIFIER.Count > 0)
                           {
                              cls_meldungen.p_v_erreicht();
                              // Only the first identifier's text is stored in this row; all
                              // identifiers in the list were queued above.
                              ls_wert = lo_liste_BG_99_IDENTIFIER[0].identifier;
                           }
                        }
                        catch (Exception lo_ex)
                        {
                           cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
                        }
                     }
                     #endregion

                     #region wert auslesen  -->  alles andere
                     else
                     {
                        ls_wert = Convert.ToString(lo_property.GetValue(l_klasse, null));
                     }
                     #endregion

                     if (String.IsNullOrEmpty(ls_wert)) continue;
                     #endregion

                     #region Wert einstellen
                     ls_column_name = ls_property_name;

                     t_type_value = null;
                     t_type_value = lo_datacolumn.DataType;

                     // Strings and dates use the text form. Decimal, Int32, Int64 and Double
                     // columns read the property again and convert it with cls_konvertierung.
                     if (t_type_value == typeof(String))
                     {
                        lo_datarow[ls_column_name] = ls_wert;
                     }
                     else if (t_type_value == typeof(Decimal))
                     {
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_decimal_v1(lo_property.GetValue(l_klasse, null), 2);
                     }
                     else if (t_type_value == typeof(Int32))
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_int(lo_property.GetValue(l_klasse, null));
                     }
                     else if (t_type_value == typeof(Int64))
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_long(lo_property.GetValue(l_klasse, null));
                     }
                     else if (t_type_value == typeof(Double))
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_double(lo_property.GetValue(l_klasse, null));
                     }
                     else if (t_type_value == typeof(DateTime))
                     {
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_text_in_datetime(ls_wert);
                     }
                     else
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = ls_wert;
                     }
                     #endregion
                  }
                  #endregion
               }
               #endregion

               lb_erfolg = true;
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }

            li_stop++;
            if (!lb_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            lb_fertig = true;

         }

         #region Freigabe
         __lit_wiederholung = 0;

         lo_tabelle = cls_dispose.p_f_dispose_datatable(lo_tabelle);
         lo_tabelle_klon = cls_dispose.p_f_dispose_datatable(lo_tabelle_klon);

         lo_liste_BG_99_IDENTIFIER = null;
         lo_BG_99_IDENTIFIER = null;
         lo_tabelle = null;
         lo_tabelle_klon = null;
         lo_datarow = null;
         lo_property = null;
         lo_attribute_property = null;
         lo_type_info = null;
         lt_type = null;
         t_type_column = null;
         t_type_value = null;
         lo_value = null;
         #endregion

         return lb_fertig;
      }

      /// <summary>
      /// in dieser Methode wird eine Datensatz in einer Datenbanktabelle erstellt
      /// </summary>
      /// <param name="l_klasse"></param>
      /// <param name="l_tabellenname"></param>
      /// <param name="l_index"></param>
      /// <param name="l_parent_index"></param>
      /// <param name="l_bits_artikel_id"></param>
      /// <returns></returns>
      private Boolean pr_f_datenbank_tabelle_befuellen_v3(Object l_klasse, String l_tabellenname, Int32 l_index = 0, Int32 l_parent_index = 0, Int64 l_bits_artikel_id = 0)
      {
         // Fills a row for invoice lines and their sub-objects, like v2 but with an explicit
         // l_bits_artikel_id. The five invoice-line tables listed below get it directly, and any
         // other bits_artikel_id column without a property gets it as well. Identifiers found in
         // invoice lines and item information are stamped with it. l_index and l_parent_index go
         // into the index and parent_index columns as in v2.
         cls_startwerte.p_v_default();

         List<cls_BG_99_IDENTIFIER> lo_liste_BG_99_IDENTIFIER = null;
         cls_BG_99_IDENTIFIER lo_BG_99_IDENTIFIER = null;
         DataTable lo_tabelle = null;
         DataTable lo_tabelle_klon = null;
         DataRow lo_datarow = null;
         BindingFlags lo_flags = BindingFlags.Default;
         PropertyInfo lo_property = null;
         PropertyInfo lo_attribute_property = null;
         TypeInfo lo_type_info = null;
         Type lt_type = null;
         Type t_type_column = null;
         Type t_type_value = null;
         Object lo_value = null;
         String ls_tabellenname = null;
         String ls_property_name = null;
         String ls_column_name = null;
         String ls_wert = null;
         Int32 li_invoice_line_line_id = 0;
         Boolean lb_erfolg = false;
         Boolean lb_fertig = false;
         Int32 li_stop_try = 0;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_fertig = false;
         __lit_wiederholung = 1;

         #region fehler ?
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_stop++;
            if (l_klasse == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_stop++;
            if (String.IsNullOrEmpty(l_tabellenname)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;

         #endregion

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            #region type
            lt_type = null;
            lt_type = l_klasse.GetType();

            li_stop++;
            if (lt_type == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region tabellenname bereinigen
            ls_tabellenname = String.Empty;
            ls_tabellenname = l_tabellenname.ToLower();
            if (ls_tabellenname.StartsWith("cls_bg_"))
            {
               cls_meldungen.p_v_erreicht();
               l_tabellenname = l_tabellenname.Substring(10);
            }
            else if (ls_tabellenname.StartsWith("cls_"))
            {
               cls_meldungen.p_v_erreicht();
               l_tabellenname = l_tabellenname.Substring(4);
            }
            #endregion

            #region tabelle ermitteln
            lo_tabelle = null;
            lo_tabelle = this.pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item(l_tabellenname);

            li_stop++;
            if (lo_tabelle == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region neue dataRow erstellen
            try
            {
               li_stop_try++;
               lo_datarow = null;
               lo_datarow = lo_tabelle.Rows.Add();
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }

            li_stop++;
            if (lo_datarow == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region bits_artikel_id zuordnen / Wert einstellen
            // Example: a table named INVOICE_LINE_PERIOD matches cls_BG_26_INVOICE_LINE_PERIOD and
            // receives l_bits_artikel_id at once. Allowance, charge and attribute tables get it
            // only through the column loop below.
            if ("cls_BG_25_INVOICE_LINE".EndsWith(l_tabellenname)) lo_datarow["bits_artikel_id"] = l_bits_artikel_id;
            else if ("cls_BG_26_INVOICE_LINE_PERIOD".EndsWith(l_tabellenname)) lo_datarow["bits_artikel_id"] = l_bits_artikel_id;
            else if ("cls_BG_29_INVOICE_LINE_PRICE_DETAILS".EndsWith(l_tabellenname)) lo_datarow["bits_artikel_id"] = l_bits_artikel_id;
            else if ("cls_BG_30_INVOICE_LINE_VAT_INFORMATION".EndsWith(l_tabellenname)) lo_datarow["bits_artikel_id"] = l_bits_artikel_id;
            else if ("cls_BG_31_INVOICE_LINE_ITEM_INFORMATION".EndsWith(l_tabellenname)) lo_datarow["bits_artikel_id"] = l_bits_artikel_id;
            #endregion

            #region parameterdefinition
            lo_flags = BindingFlags.Default;
            lo_flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            #endregion

            #region befüllen datarow

            try
            {
               li_stop_try++;
               lb_erfolg = false;

               li_invoice_line_line_id = 0;
               li_invoice_line_line_id = l_parent_index;
               // An invoice line's identifiers carry its own index as line id. Sub-objects pass
               // the line's index in as l_parent_index.
               if (lt_type.Name == "cls_BG_25_INVOICE_LINE") li_invoice_line_line_id = l_index;

               lo_tabelle_klon = null;
               lo_tabelle_klon = lo_tabelle.Clone();

               #region datacolumn "index" und "parent_index" einstellen
               if (lo_tabelle.Columns.Contains("index"))
               {
                  lo_datarow["index"] = l_index;
                  lo_tabelle_klon.Columns.Remove("index");
               }

               if (lo_tabelle.Columns.Contains("parent_index"))
               {
                  lo_datarow["parent_index"] = l_parent_index;
                  lo_tabelle_klon.Columns.Remove("parent_index");
               }
               #endregion

               #region lo_tabelle_klon columns
               // The renames and the dropped column are the same as in v1 and v2. Only the order
               // of the checks differs.
               if (lt_type.Name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
               {
                  #region spaltenname ändern    --->   classification_identifier zu p_liste_classification_identifier
                  if (lo_tabelle_klon.Columns.Contains("classification_identifier"))
                  {
                     lo_tabelle_klon.Columns["classification_identifier"].ColumnName = "p_liste_classification_identifier";
                  }
                  #endregion
               }
               else if (lt_type.Name == "cls_BG_04_SELLER")
               {
                  #region spaltenname ändern    --->   identifier zu p_liste_identifier
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     cls_meldungen.p_v_erreicht();
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
                  #endregion
               }
               else if (lt_type.Name == "cls_BG_07_BUYER")
               {
                  #region spaltenname ändern    --->   identifier zu p_liste_identifier
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     cls_meldungen.p_v_erreicht();
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
                  #endregion
               }
               else if (lt_type.Name == "cls_BG_10_PAYEE")
               {
                  #region spaltenname ändern    --->   identifier zu p_liste_identifier
                  if (lo_tabelle_klon.Columns.Contains("identifier"))
                  {
                     cls_meldungen.p_v_erreicht();
                     lo_tabelle_klon.Columns["identifier"].ColumnName = "p_liste_identifier";
                  }
                  #endregion
               }
               else if (lt_type.Name == "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS")
               {
                  #region spalte löschen
                  if (lo_tabelle.Columns.Contains("attached_document"))
                  {
                     cls_meldungen.p_v_erreicht();
                     lo_tabelle_klon.Columns.Remove("attached_document");
                  }
                  #endregion
               }
               #endregion

               #region DataRow.p_.. befüllen
               foreach (DataColumn lo_datacolumn in lo_tabelle_klon.Columns)
               {
                  #region variablen vorbereiten
                  ls_column_name = String.Empty;
                  ls_property_name = String.Empty;
                  ls_wert = String.Empty;
                  ls_column_name = lo_datacolumn.ColumnName;
                  ls_property_name = ls_column_name;
                  #endregion

                  #region property ermitteln
                  lo_property = null;
                  lo_property = lt_type.GetProperty(ls_column_name, lo_flags);
                  #endregion

                  #region property nicht vorhanden  || sonderhandlung
                  if (lo_property == null)
                  {
                     #region sonderwert hinzufügen   --->   pr_artikel_id (BG-25)
                     if (ls_column_name == "bits_artikel_id")
                     {
                        lo_datarow[ls_column_name] = l_bits_artikel_id;
                     }
                     #endregion
                  }
                  #endregion
                  else
                  #region property vorhanden
                  {
                     #region variablen vorbereiten
                     lo_value = null;
                     ls_wert = String.Empty;
                     #endregion

                     #region wert auslesen
                     #region wert auslesen  -->  p_liste_BG_99_IDENTIFIER (BG-25, BG-31, AdditionalReferencedDocument, Seller, Buyer, Payee)
                     if (lo_property.PropertyType == typeof(cls_BG_99_IDENTIFIER))
                     {
                        try
                        {
                           #region variablen allgemein
                           t_type_column = null;
                           t_type_column = lo_property.PropertyType;

                           lo_value = null;
                           lo_value = lo_property.GetValue(l_klasse);

                           lo_BG_99_IDENTIFIER = null;
                           lo_BG_99_IDENTIFIER = (cls_BG_99_IDENTIFIER)lo_value;

                           lo_type_info = null;
                           lo_type_info = t_type_column.GetTypeInfo();

                           lo_attribute_property = null;
                           lo_attribute_property = lo_type_info.GetDeclaredProperty("identifier");

                           ls_wert = Convert.ToString(lo_attribute_property.GetValue(lo_value));
                           #endregion

                           #region bei Bedarf invoice_line_line_id, bits_artikel_id setzen und zu liste hinzufügen
                           if (lt_type.Name == "cls_BG_25_INVOICE_LINE")
                           {
                              lo_BG_99_IDENTIFIER.invoice_line_line_id = li_invoice_line_line_id;
                              // A single identifier of an invoice line or item information is tied
                              // to the line by its index and by the article id passed in.
                              lo_BG_99_IDENTIFIER.bits_db_bits_artikel_id = l_bits_artikel_id;
                           }
                           else if (lt_type.Name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
                           {
                              lo_BG_99_IDENTIFIER.invoice_line_line_id = li_invoice_line_line_id;
                              lo_BG_99_IDENTIFIER.bits_db_bits_artikel_id = l_bits_artikel_id;
                           }

                           this.pr_liste_BG_99_IDENTIFIER.Add(lo_BG_99_IDENTIFIER);
                           #endregion
                        }
                        catch (Exception lo_ex)
                        {
                           cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
                        }
                     }
                     #endregion

                     #region wert auslesen   -->   p_BG_99_IDENTIFIERS (BG-24)
                     else if (lo_property.PropertyType == typeof(List<cls_BG_99_IDENTIFIER>))
                     {
                        #region the ID Name deffinition (fix !)
                        if (ls_property_name == "p_liste_identifier")
                        {
                           cls_meldungen.p_v_erreicht();
                           ls_property_name = "identifier";
                        }
                        else if (ls_property_name == "p_liste_classification_identifier") ls_property_name = "classification_identifier";
                        #endregion

                        try
                        {
                           #region variablen allgemein
                           t_type_column = null;
                           t_type_column = lo_property.PropertyType;

                           lo_value = null;
                           lo_value = lo_property.GetValue(l_klasse);

                           lo_liste_BG_99_IDENTIFIER = null;
                           lo_liste_BG_99_IDENTIFIER = (List<cls_BG_99_IDENTIFIER>)lo_value;
                           #endregion

                           #region bei Bedarf invoice_line_line_id und Liste befüllen
                           foreach (cls_BG_99_IDENTIFIER lo_BG_99_IIDENTIFIERS in lo_liste_BG_99_IDENTIFIER)
                           {
                              #region bei Bedarf invoice_line_line_id einstellen
                              if (lt_type.Name == "cls_BG_25_INVOICE_LINE")
                              {
                                 cls_meldungen.p_v_erreicht();
                                 lo_BG_99_IIDENTIFIERS.invoice_line_line_id = li_invoice_line_line_id;
                                 // Listed identifiers of an invoice line get both the line id and
                                 // the article id. Those of item information get only the article
                                 // id and keep their line id.
                                 lo_BG_99_IIDENTIFIERS.bits_db_bits_artikel_id = l_bits_artikel_id;
                              }
                              else if (lt_type.Name == "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION")
                              {
                                 lo_BG_99_IIDENTIFIERS.bits_db_bits_artikel_id = l_bits_artikel_id;
                              }
                              #endregion
                              this.pr_liste_BG_99_IDENTIFIER.Add(lo_BG_99_IIDENTIFIERS);
                           }
                           #endregion

                           if (lo_liste_BG_99_IDENTIFIER.Count > 0) ls_wert = lo_liste_BG_99_IDENTIFIER[0].identifier;
                        }
                        catch (Exception lo_ex)
                        {
                           cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
                        }
                     }
                     #endregion

                     #region wert auslesen  -->  alles andere
                     else
                     {
                        ls_wert = Convert.ToString(lo_property.GetValue(l_klasse, null));
                     }
                     #endregion

                     if (String.IsNullOrEmpty(ls_wert)) continue;
                     #endregion

                     #region Wert einstellen
                     ls_column_name = ls_property_name;

                     t_type_value = null;
                     t_type_value = lo_datacolumn.DataType;

                     if (t_type_value == typeof(String))
                     {
                        lo_datarow[ls_column_name] = ls_wert;
                     }
                     else if (t_type_value == typeof(DateTime))
                     {
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_text_in_datetime(ls_wert);
                     }
                     else if (t_type_value == typeof(Decimal))
                     {
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_decimal_v1(lo_property.GetValue(l_klasse, null), 2);
                     }
                     else if (t_type_value == typeof(Int32))
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_int(lo_property.GetValue(l_klasse, null));
                     }
                     else if (t_type_value == typeof(Int64))
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_long(lo_property.GetValue(l_klasse, null));
                     }
                     else if (t_type_value == typeof(Double))
                     {
                        // Double columns re-read the property value and convert it with
                        // cls_konvertierung.
                        lo_datarow[ls_column_name] = cls_konvertierung.p_f_convert_to_double(lo_property.GetValue(l_klasse, null));
                     }
                     else
                     {
                        cls_meldungen.p_v_erreicht();
                        lo_datarow[ls_column_name] = ls_wert;
                     }
                     #endregion
                  }
                  #endregion
               }
               #endregion

               lb_erfolg = true;
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }

            li_stop++;
            if (!lb_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            lb_fertig = true;

         }

         #region Freigabe
         __lit_wiederholung = 0;

         lo_tabelle = cls_dispose.p_f_dispose_datatable(lo_tabelle);
         lo_tabelle_klon = cls_dispose.p_f_dispose_datatable(lo_tabelle_klon);

         lo_liste_BG_99_IDENTIFIER = null;
         lo_BG_99_IDENTIFIER = null;
         lo_tabelle = null;
         lo_tabelle_klon = null;
         lo_datarow = null;
         lo_property = null;
         lo_attribute_property = null;
         lo_type_info = null;
         lt_type = null;
         t_type_column = null;
         t_type_value = null;
         lo_value = null;
         #endregion

         return lb_fertig;
      }

      /// <summary>
      /// in dieser Methode werden alle Datensätze von BG-25 und den Unterklassen rekursiv ausgelesen
      /// </summary>
      /// <param name="l_BG_25_INVOICE_LINE"></param>
      /// <param name="l_index"></param>
      /// <param name="l_bits_artikel_id"></param>
      /// <param name="l_parent_index"></param>
      /// <returns></returns>
      private Boolean pr_f_BG_25_INVOICE_LINE_auswerten_rekursiv(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, ref Int32 l_index, ref Int64 l_bits_artikel_id, Int32 l_parent_index)
      {
         // Writes one invoice line and all its sub-groups through v3, then recurses into its child
         // lines. l_bits_artikel_id is incremented first, so every line, child lines included,
         // gets its own article id that all of its sub-rows share. l_index is shared by reference
         // with the caller and counts lines in depth-first order.
         cls_startwerte.p_v_default();

         Int32 li_index_01 = 0;
         Int32 li_index_02 = 0;
         Boolean lb_fertig = false;
         Boolean lb_fertig_01 = false;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_fertig = false;
         __lit_wiederholung = 1;

         #region fehler ?
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_stop++;
            if (l_BG_25_INVOICE_LINE == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;

         #endregion

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            l_bits_artikel_id++;

            #region InvoiceLine
            lb_fertig_01 = false;
            // The line row carries its own index and the parent value that was passed in.
            lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(l_BG_25_INVOICE_LINE, pc_txt.db_dt_INVOICE_LINE, l_index, l_parent_index, l_bits_artikel_id);

            li_stop++;
            if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region InvoiceLinePeriod
            lb_fertig_01 = false;
            // The period, price details, VAT information and item information are single objects.
            // They are written with index 0 and the line's l_index as parent_index.
            lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD, pc_txt.db_dt_INVOICE_LINE_PERIOD, 0, l_index, l_bits_artikel_id);

            li_stop++;
            if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region InvoiceLineAllowance
            li_index_01 = 0;
            foreach (cls_BG_27_INVOICE_LINE_ALLOWANCE lo_BG_27_INVOICE_LINE_ALLOWANCE in l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
            {
               lb_fertig_01 = false;
               // Allowances and charges are numbered from 0 for each line and name the line's
               // index as their parent.
               lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(lo_BG_27_INVOICE_LINE_ALLOWANCE, pc_txt.db_dt_INVOICE_LINE_ALLOWANCE, li_index_01, l_index, l_bits_artikel_id);

               li_stop++;
               if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index_01++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region InvoiceLineCharge
            li_index_01 = 0;
            foreach (cls_BG_28_INVOICE_LINE_CHARGE lo_BG_28_INVOICE_LINE_CHARGE in l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
            {
               lb_fertig_01 = false;
               lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(lo_BG_28_INVOICE_LINE_CHARGE, pc_txt.db_dt_INVOICE_LINE_CHARGE, li_index_01, l_index, l_bits_artikel_id);

               li_stop++;
               if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index_01++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region InvoiceLinePriceDetails
            lb_fertig_01 = false;
            lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS, pc_txt.db_dt_INVOICE_LINE_PRICE_DETAILS, 0, l_index, l_bits_artikel_id);

            li_stop++;
            if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region invoice_line_price_allowances
            li_index_01 = 0;
            // Price allowances and charges belong to the price details object, but they name the
            // line's l_index as their parent, not the price details row.
            foreach (cls_BG_99_INVOICE_LINE_PRICE_ALLOWANCES lo_BG_99_INVOICE_LINE_PRICE_ALLOWANCES in l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.p_liste_PRICE_ALLOWANCES)
            {
               lb_fertig_01 = false;
               lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(lo_BG_99_INVOICE_LINE_PRICE_ALLOWANCES, pc_txt.db_dt_INVOICE_LINE_PRICE_ALLOWANCES, li_index_01, l_index, l_bits_artikel_id);

               li_stop++;
               if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index_01++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region invoice_line_price_charges
            li_index_01 = 0;
            foreach (cls_BG_99_INVOICE_LINE_PRICE_CHARGES lo_BG_99_INVOICE_LINE_PRICE_CHARGES in l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.p_liste_PRICE_CHARGES)
            {
               lb_fertig_01 = false;
               lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(lo_BG_99_INVOICE_LINE_PRICE_CHARGES, pc_txt.db_dt_INVOICE_LINE_PRICE_CHARGES, li_index_01, l_index, l_bits_artikel_id);

               li_stop++;
               if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index_01++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region InvoiceLineVatInformation
            lb_fertig_01 = false;
            lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION, pc_txt.db_dt_INVOICE_LINE_VAT_INFORMATION, 0, l_index, l_bits_artikel_id);

            li_stop++;
            if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region InvoiceLineItem
            li_index_01 = 0;
            lb_fertig_01 = false;
            lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION, pc_txt.db_dt_INVOICE_LINE_ITEM_INFORMATION, li_index_01, l_index, l_bits_artikel_id);

            li_stop++;
            if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            #region InvoiceLineItemAttributes
            li_index_02 = 0;
            // Item attributes are numbered from 0 by li_index_02 and carry the line's index as
            // their parent.
            foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES lo_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES in l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
            {
               lb_fertig_01 = false;
               lb_fertig_01 = this.pr_f_datenbank_tabelle_befuellen_v3(lo_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES, pc_txt.db_dt_INVOICE_LINE_ITEM_ATTRIBUTES, li_index_02, l_index, l_bits_artikel_id);

               li_stop++;
               if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;

               li_index_02++;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            li_index_01++;
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region gehe zu nächstem BG-25
            // Children get l_parent_index plus one, so a top-level call with 0 passes 1 to its
            // children and they pass 2 to theirs. This value counts nesting depth, while the
            // children's sub-rows use each child's own l_index as their parent.
            if (l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES.Count > 0)
            {
               l_parent_index++;
               foreach (cls_BG_25_INVOICE_LINE lo_BG_25_INVOICE_LINE_child in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
               {
                  // l_index is raised before each child. A line at index 0 gives its children 1
                  // and 2, and grandchildren advance the same counter, so every line's index stays
                  // unique.
                  l_index++;

                  lb_fertig_01 = false;
                  lb_fertig_01 = this.pr_f_BG_25_INVOICE_LINE_auswerten_rekursiv(lo_BG_25_INVOICE_LINE_child, ref l_index, ref l_bits_artikel_id, l_parent_index);

                  li_stop++;
                  if (!lb_fertig_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;
               }

               if (cls_statics.p_eigenschaften.p_stop) break;
            }
            #endregion

            // Only reached when the line, its sub-groups and every child line were added.
            lb_fertig = true;
         }

         __lit_wiederholung = 0;

         return lb_fertig;
      }

      /// <summary>
      /// in dieser Methode wird die Länge einer Tabellenspalte geprüft und ggfs. angepasst
      /// </summary>
      /// <param name="l_tabellenname"></param>
      /// <param name="l_spaltenname"></param>
      /// <param name="l_geforderte_laenge"></param>
      /// <param name="l_datenbank_verbindung_schliessen"></param>
      /// <returns></returns>
      private Boolean pr_f_spaltenlaenge_pruefen_und_anpassen(String l_tabellenname, String l_spaltenname, Int32 l_geforderte_laenge, Boolean l_datenbank_verbindung_schliessen)
      {
         // Makes sure a text column can hold l_geforderte_laenge characters. It reads the column's
         // domain from the system tables, then the domain's type code and its character length.
         // When the current length is not larger than needed, it widens the column to the required
         // length plus 10. It returns true when no change was needed or the ALTER succeeded.
         cls_startwerte.p_v_default();

         Object lo_ergebnis = null;
         String ls_sql = null;
         String ls_text = null;
         Int32 li_maximale_breite = 0;
         Int32 li_anzahl_varchar_spalten = 0;
         Boolean lb_erfolg = false;
         Boolean lb_db_schliessen = false;
         Boolean lb_fertig = false;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_fertig = false;
         __lit_wiederholung = 1;

         #region fehler ?
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_stop++;
            // Without a connection object no query can run, so a stop is raised before anything
            // else.
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_stop++;
            if (String.IsNullOrEmpty(l_tabellenname)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_stop++;
            if (String.IsNullOrEmpty(l_spaltenname)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;
         #endregion

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            // The connection is opened if needed. Whether it is closed again depends only on
            // l_datenbank_verbindung_schliessen, not on who opened it.
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
            {
               lb_db_schliessen = false;
               lb_db_schliessen = cls_fb_code.p_f_fb_db_oeffnen();

               li_stop++;
               if (!lb_db_schliessen) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;
            }

            #region    (A.) field_source
            ls_sql = String.Empty;
            // Step A: RDB$FIELD_SOURCE names the domain that holds the column's type. It is
            // trimmed because the value may carry trailing spaces that would break the next
            // lookup.
            ls_sql = cls_texte.p_f_format_2_parameter("SELECT \"RDB$FIELD_SOURCE\" FROM \"RDB$RELATION_FIELDS\" WHERE \"RDB$RELATION_NAME\" = '{0}' AND \"RDB$FIELD_NAME\" = '{1}';", l_tabellenname, l_spaltenname);

            li_stop++;
            if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            lo_ergebnis = null;
            lo_ergebnis = cls_fb_code.p_f_fb_wert_auslesen(ls_sql);

            li_stop++;
            if (lo_ergebnis == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            ls_text = String.Empty;
            ls_text = Convert.ToString(lo_ergebnis);
            ls_text = ls_text.Trim();
            #endregion

            #region (B.)  field_type
            ls_sql = String.Empty;
            // Step B: the domain's type code is read and parsed as an integer. A value that cannot
            // be parsed raises a stop.
            ls_sql = cls_texte.p_f_format_1_parameter("SELECT \"RDB$FIELD_TYPE\" FROM \"RDB$FIELDS\" WHERE \"RDB$FIELD_NAME\" = '{0}';", ls_text);

            li_stop++;
            if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            lo_ergebnis = null;
            lo_ergebnis = cls_fb_code.p_f_fb_wert_auslesen(ls_sql);

            li_stop++;
            if (lo_ergebnis == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_anzahl_varchar_spalten = 0;
            lb_erfolg = false;
            lb_erfolg = Int32.TryParse(Convert.ToString(lo_ergebnis), out li_anzahl_varchar_spalten);

            li_stop++;
            if (!lb_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            // Columns whose type is neither the Char code nor the VarChar code end the block here
            // with lb_fertig still false. The caller in p_f_archivieren treats that as a failure.
            if (li_anzahl_varchar_spalten != cls_fb_type.Char.p_fb_typ_int && li_anzahl_varchar_spalten != cls_fb_type.VarChar.p_fb_typ_int) break;

            #region  (C.)   character_length
            ls_sql = String.Empty;
            ls_sql = cls_texte.p_f_format_1_parameter("SELECT \"RDB$CHARACTER_LENGTH\" FROM \"RDB$FIELDS\" WHERE \"RDB$FIELD_NAME\" = '{0}';", ls_text);

            li_stop++;
            if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            lo_ergebnis = null;
            lo_ergebnis = cls_fb_code.p_f_fb_wert_auslesen(ls_sql);

            li_stop++;
            if (lo_ergebnis == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_maximale_breite = 0;
            ls_text = String.Empty;
            ls_text = Convert.ToString(lo_ergebnis);
            ls_text = ls_text.Trim();
            lb_erfolg = false;
            lb_erfolg = Int32.TryParse(ls_text, out li_maximale_breite);

            li_stop++;
            if (!lb_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            // Example: a column of length 500 and a 300-character value need no change. At a
            // length of 300 or less the column is altered, because the test is strictly greater
            // than.
            if (li_maximale_breite > l_geforderte_laenge)
            {
               lb_fertig = true;
               break;
            }

            // Example: a required length of 300 becomes VARCHAR(310), so the column ends up 10
            // characters longer than the value.
            l_geforderte_laenge = l_geforderte_laenge + 10;

            #region ALTER
            ls_sql = String.Empty;
            // The new type is always VARCHAR, also for a column that was CHAR before.
            ls_sql = cls_texte.p_f_format_3_parameter("ALTER TABLE \"{0}\" ALTER COLUMN \"{1}\" TYPE VARCHAR({2});", l_tabellenname, l_spaltenname, l_geforderte_laenge);

            li_stop++;
            if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            lb_db_schliessen = false;
            lb_db_schliessen = cls_fb_code.p_f_fb_datenbank_schreiben(ls_sql, false);

            li_stop++;
            if (!lb_db_schliessen) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            lb_fertig = true;
         }

         __lit_wiederholung = 0;
         // The close happens on both paths, including after a stop, when the flag asks for it.
         if (l_datenbank_verbindung_schliessen) lb_db_schliessen = cls_fb_code.p_f_fb_db_schliessen();

         lo_ergebnis = null;

         return lb_fertig;
      }

      /// <summary>
      /// in dieser Methode wird ein Datensatz in der Datenbank gelöscht
      /// </summary>
      /// <param name="l_tabellenname"></param>
      /// <param name="l_invoice_id"></param>
      /// <param name="l_datenbank_verbindung_schliessen"></param>
      /// <returns></returns>
      private Boolean pr_f_datensatz_loeschen(String l_tabellenname, Int64 l_invoice_id, Boolean l_datenbank_verbindung_schliessen)
      {
         // Deletes every row of l_tabellenname whose invoice_id equals l_invoice_id, and logs
         // before and after the delete. The connection is opened if needed and closed afterwards
         // when l_datenbank_verbindung_schliessen is true. It returns true when the statement was
         // written.
         cls_startwerte.p_v_default();

         String ls_sql = null;
         Boolean lb_erfolg = false;
         Boolean lb_db_schliessen = false;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_erfolg = false;
         __lit_wiederholung = 1;

         #region fehler ?
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_stop++;
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_stop++;
            if (String.IsNullOrEmpty(l_tabellenname)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;

         #endregion

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
            {
               lb_db_schliessen = false;
               lb_db_schliessen = cls_fb_code.p_f_fb_db_oeffnen();

               li_stop++;
               if (!lb_db_schliessen) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;
            }

            cls_loggen.p_f_meldung_loggen("Datensätze aus der Datenbank löschen ...");

            #region SQL String
            ls_sql = String.Empty;
            // Example: a table named INVOICE and the id 42 give DELETE FROM "INVOICE" WHERE
            // "invoice_id" = 42;
            ls_sql = cls_texte.p_f_format_3_parameter("DELETE FROM \"{0}\" WHERE \"{1}\" = {2};", l_tabellenname, "invoice_id", l_invoice_id);

            li_stop++;
            if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            lb_db_schliessen = false;
            lb_db_schliessen = cls_fb_code.p_f_fb_datenbank_schreiben(ls_sql, false);

            li_stop++;
            if (!lb_db_schliessen) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            cls_loggen.p_f_meldung_loggen("Datensätze wurden aus der Datenbank gelöscht");

            lb_erfolg = true;
            #endregion

         }

         __lit_wiederholung = 0;
         if (l_datenbank_verbindung_schliessen) lb_db_schliessen = cls_fb_code.p_f_fb_db_schliessen();

         return lb_erfolg;
      }
      #endregion
      #region internal Methoden

      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="l_rechnung_02"></param>
      internal cls_fb_archivieren(cls_rechnung l_rechnung_02)
      {
         // Only stores the invoice. Every other field is set inside p_f_archivieren.
         this.pr_rechnung_02 = null;
         this.pr_rechnung_02 = l_rechnung_02;
      }

      /// <summary>
      /// in dieser Methode wird eine Rechnung in einer Datenbank archiviert
      /// </summary>
      /// <param name="l_datenbank_verbindung_schliessen"></param>
      /// <returns></returns>
      internal Boolean p_f_archivieren(Boolean l_datenbank_verbindung_schliessen)
      {
         // Runs the archiving as a chain of single-pass blocks. Once p_stop is set, every
         // following block is skipped by setting __lit_wiederholung to 0. It returns true when the
         // invoice was archived. It also returns true when the invoice was found to be archived
         // already, in which case nothing is written.
         cls_startwerte.p_v_default();

         DataTable lo_tabelle_method = null;
         DataTable lo_tabelle_protokoll = null;
         DataTable lo_tabelle_schliessen = null;
         DataRow lo_offene_tabellen_row = null;
         DataTable lo_schliessen_tabelle = null;
         DataRow lo_tabelle_schliessen_row = null;
         StringBuilder lo_spaltenname = null;
         StringBuilder lo_spaltenwert = null;
         Type lt_datentype = null;
         Object lo_wert = null;
         String ls_unterordner = null;
         String ls_archiv_pfad = null;
         String ls_pfad_01 = null;
         String ls_pfad_02 = null;
         String ls_pfad_03 = null;
         String ls_tabellenname_aktuell = null;
         String ls_sql = null;
         String ls_feldname = null;
         String ls_hinweis = null;
         String ls_info = null;
         Int32 li_anzahl_tabellen = 0;
         Int32 li_anzahl_datarows = 0;
         Int32 li_anzahl_felder = 0;
         Int32 li_spalte = 0;
         Boolean lb_erfolg = false;
         Boolean lb_stop_00 = false;
         Boolean lb_stop_01 = false;
         Boolean lb_stop_02 = false;
         Boolean lb_stop_03 = false;
         Boolean lb_hochkomma_entfernt = false;
         Boolean lb_archiv_angelegt = false;
         Int32 li_stop_try = 0;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;
         Byte __lit_zaehler_01 = 0;
         Byte __lit_wiederholung_01 = 0;

         lb_erfolg = false;
         __lit_wiederholung = 1;
         // __lit_wiederholung_01 stays 1 so that the two nested single-pass blocks run once each.
         __lit_wiederholung_01 = 1;

         #region fehler ?
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_stop++;
            if (this.pr_rechnung_02 == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            li_stop++;
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;
         #endregion

         #region prüfung Archiv.Archiv_Backup
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            lb_stop_00 = false;
            // The archive folder and the backup folder are checked before the database is touched.
            lb_stop_00 = cls_fb_code.p_f_archiv_und_archiv_backup_ordner_pruefung_v1();

            li_stop++;
            if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            #region Datenbank muss offen sein
            if (cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.State != ConnectionState.Open)
            {
               lb_stop_01 = false;
               lb_stop_01 = cls_fb_code.p_f_fb_db_oeffnen();

               li_stop++;
               if (!lb_stop_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               if (cls_statics.p_eigenschaften.p_stop) break;
            }
            #endregion

            lo_tabelle_method = null;
            // GetSchema("Tables") is only checked for null. pr_f_pruefung_invoice below decides
            // whether the schema is good enough to archive.
            lo_tabelle_method = cls_statics.p_eigenschaften.p_fb_db_verbindung.p_fb_connection.GetSchema("Tables");

            li_stop++;
            if (lo_tabelle_method == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;
         #endregion

         #region prüfungId, ID in der Datenbank
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            li_anzahl_tabellen = 0;
            li_anzahl_tabellen = this.pr_f_pruefung_invoice();
            if (cls_statics.p_eigenschaften.p_stop) break;

            // Example: an invoice table with 5 fields gets the message and a stop, while 6 or more
            // lets the run go on.
            if (li_anzahl_tabellen < 6)
            {
               ls_info = String.Empty;
               ls_info = ls_info + "Das Archiv (Datenbank) enthält nicht alle benötigten Tabellen und/oder Spalten." + System.Environment.NewLine;
               ls_info = ls_info + "Eine Archivierung kann nicht ausgeführt werden.";

               cls_msgbox.p_f_frm_msgbox_information_ok(ls_info);
            }

            li_stop++;
            if (li_anzahl_tabellen < 6) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            #region prüfung Rechnung ist schon in der Datenbank registriert
            if (li_anzahl_tabellen > 5)
            {
               #region   Hinweis / Meldung
               cls_meldungen.p_v_datenbank_aktivieren();
               cls_loggen.p_f_meldung_loggen("Prüfung ob die E-Rechnung bereits archiviert wurde ...");
               #endregion

               lb_stop_00 = false;
               lb_stop_00 = cls_fb_code.p_f_rechnung_bereits_gespeichert(this.pr_rechnung_02);
               // An invoice that is already stored ends all later blocks with lb_erfolg true.
               // Nothing is written, no files are copied, and the method returns true.
               if (lb_stop_00)
               {
                  __lit_wiederholung = 0;
                  lb_erfolg = true;
                  break;
               }
            }
            #endregion
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;
         #endregion

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            #region prüfung ob die Suchmaske geöffnet ist
            // An open search window only triggers a notice. Archiving goes on regardless.
            if (cls_statics.p_eigenschaften.p_frm_suche_02 != null)
            {
               if (cls_statics.p_eigenschaften.p_frm_suche_02.Visible)
               {
                  ls_info = String.Empty;
                  ls_info = ls_info + "Es wurde festgestellt, dass das Fenster zur Suche von E-Rechnungen noch geöffnet ist." + System.Environment.NewLine;
                  ls_info = ls_info + "Dadurch kann es vorkommen, dass eine Suche nach dem Archivieren ein unvollständiges Ergebnis ergibt." + System.Environment.NewLine;
                  ls_info = ls_info + "Schliessen Sie bitte die Suche und starten Sie die Suche bei Bedarf erneut" + System.Environment.NewLine;
                  ls_info = ls_info + "um ein vollständiges Ergebnis zu erhalten.";

                  cls_msgbox.p_f_frm_msgbox_information_ok(ls_info);
               }
            }
            #endregion

            #region auswahl der geladenen rechnung
            this.pr_BG_00_INVOICE = null;
            this.pr_zugferd_descriptor = null;

            // The invoice object and the ZUGFeRD InvoiceDescriptor come from the xrechnung part or
            // the zugferd part, depending on the invoice structure. Any other structure leaves
            // both null and raises a stop.
            if (this.pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
            {
               this.pr_BG_00_INVOICE = this.pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
               this.pr_zugferd_descriptor = this.pr_rechnung_02.p_xrechnung.p_zugferd_descriptor;
            }
            else if (this.pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
            {
               this.pr_BG_00_INVOICE = this.pr_rechnung_02.p_zugferd.p_BG_00_INVOICE;
               this.pr_zugferd_descriptor = this.pr_rechnung_02.p_zugferd.p_zugferd_descriptor;
            }

            li_stop++;
            if (this.pr_BG_00_INVOICE == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            // In mode neu, a descriptor kept on the invoice itself is used when the chosen part
            // has none, and it is also copied into the zugferd part.
            if (this.pr_zugferd_descriptor == null)
            {
               if (this.pr_rechnung_02.p_zugferd_descriptor != null)
               {
                  if (this.pr_rechnung_02.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu)
                  {
                     this.pr_rechnung_02.p_zugferd.p_zugferd_descriptor = this.pr_rechnung_02.p_zugferd_descriptor;
                     this.pr_zugferd_descriptor = this.pr_rechnung_02.p_zugferd_descriptor;
                  }
               }
            }
            #endregion

            #region Xml Datei Info auf null falls Modus == ausfuehrung_modus.neu_von
            // In mode neu_von the XML file reference is cleared. The ARCHIV row then gets no file
            // name, and no XML file is copied to the folders later.
            if (this.pr_rechnung_02.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu)
            {
            }
            else if (this.pr_rechnung_02.p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu_von)
            {
               this.pr_rechnung_02.p_xml_datei = String.Empty;
               this.pr_rechnung_02.p_xml_datei_info = null;
            }
            #endregion

            li_stop++;
            if (this.pr_zugferd_descriptor == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            #region vorhandene tabellen id prüfen und bei Bedarf erhöhen
            lb_stop_00 = false;
            // The IDs must be read before filling, because the fill writes them into the rows.
            lb_stop_00 = this.pr_f_bits_ids_auslesen();

            li_stop++;
            if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region datenbank füllen
            lb_stop_00 = false;
            // Only in-memory rows are built here. The database inserts follow below.
            lb_stop_00 = this.pr_f_datenbank_tabellen_befuellen();

            li_stop++;
            if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region Unterordner des Rechnungsjahres
            ls_unterordner = String.Empty;
            // The year of the issue date names the subfolder in both archive folders. Example:
            // invoice id 42 is stored as <year>\42.xml.
            ls_unterordner = Convert.ToString(Convert.ToDateTime(this.pr_BG_00_INVOICE.bits_invoice_issue_date_date).Year);
            #endregion

            #region Rechnung in der Archiv Datenbank registrieren
            cls_loggen.p_f_meldung_loggen("Rechnung in der Datenbank registrieren ...");

            for (__lit_zaehler_01 = 1; __lit_zaehler_01 == __lit_wiederholung_01; __lit_zaehler_01++)
            {
               ls_tabellenname_aktuell = String.Empty;
               ls_tabellenname_aktuell = pc_txt.db_dt_INVOICE;

               lo_tabelle_protokoll = null;
               // The invoice rows filled above are inserted first, one statement per row. The
               // later table loop only updates them.
               lo_tabelle_protokoll = this.pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item(ls_tabellenname_aktuell);

               foreach (DataRow lo_datarow in lo_tabelle_protokoll.Rows)
               {
                  #region instanzieren von StringBuilder
                  lo_spaltenname = null;
                  lo_spaltenname = new StringBuilder();

                  lo_spaltenwert = null;
                  lo_spaltenwert = new StringBuilder();
                  #endregion

                  #region Spalte invoice_id und bits_aktiv standardmaessig hinzufügen
                  lo_spaltenname.Append("\"");
                  // Column names always start with invoice_id and bits_aktiv, and values start
                  // with pr_invoice_id. The value true is appended only when the bits_aktiv column
                  // is reached, so the table must list bits_aktiv before any other column that
                  // gets a value.
                  lo_spaltenname.Append("invoice_id");
                  lo_spaltenname.Append("\"");
                  lo_spaltenname.Append(", \"");
                  lo_spaltenname.Append("bits_aktiv");
                  lo_spaltenname.Append("\"");

                  lo_spaltenwert.Append(this.pr_invoice_id);
                  #endregion

                  #region Werte der Datenzeile auslesen
                  li_spalte = -1;
                  // li_spalte follows the position in ItemArray, which has one entry per column in
                  // column order. This is how each value finds its column name.
                  foreach (Object lo_wert_01 in lo_datarow.ItemArray)
                  {
                     #region spalte zählen und spaltenname ermitteln
                     li_spalte++;

                     ls_feldname = String.Empty;
                     ls_feldname = lo_tabelle_protokoll.Columns[li_spalte].ColumnName;
                     #endregion

                     #region ID und invoice_id überspringen
                     // ID is left to the database, and invoice_id was already added at the front
                     // of both lists.
                     if (ls_feldname == "ID") continue;
                     else if (ls_feldname == "invoice_id") continue;
                     #endregion

                     #region bits_aktiv
                     if (ls_feldname == "bits_aktiv")
                     {
                        lo_spaltenwert.Append(", true");
                     }
                     #endregion
                     else
                     {
                        #region Additional_Supporting_Documents.Attached_document überspringen
                        if (ls_tabellenname_aktuell == pc_txt.db_dt_ADDITIONAL_SUPPORTING_DOCUMENTS)
                        {
                           // Attached documents are never sent to the database by this insert.
                           if (ls_feldname == "attached_document") continue;
                        }
                        #endregion

                        #region überspringen falls fehlender wert
                        // Null and empty values are left out of both lists, so those columns take
                        // whatever the database gives to omitted columns.
                        if (lo_wert_01 == DBNull.Value) continue;

                        ls_hinweis = String.Empty;
                        ls_hinweis = Convert.ToString(lo_wert_01);

                        if (String.IsNullOrEmpty(ls_hinweis)) continue;
                        #endregion

                        lt_datentype = null;
                        lt_datentype = lo_tabelle_protokoll.Columns[ls_feldname].DataType;

                        #region tabellenspalte auslesen und spaltenname bestimmen
                        lo_spaltenname.Append(", \"");
                        lo_spaltenname.Append(ls_feldname);
                        lo_spaltenname.Append("\"");

                        if (lt_datentype == typeof(String))
                        {
                           lo_spaltenwert.Append(", '");

                           #region einleitende und abschliessende Hochkommas entfernen
                           lb_hochkomma_entfernt = false;
                           // Example: the text 'abc' loses its enclosing quotes and becomes abc.
                           // Any quote left inside is doubled, so it's is written as 'it''s'.
                           if (ls_hinweis.Contains("'"))
                           {
                              if (ls_hinweis.StartsWith("'"))
                              {
                                 ls_hinweis = ls_hinweis.TrimStart('\'');
                                 lb_hochkomma_entfernt = true;
                              }
                              if (ls_hinweis.EndsWith("'"))
                              {
                                 ls_hinweis = ls_hinweis.TrimEnd('\'');
                                 lb_hochkomma_entfernt = true;
                              }
                           }
                           #endregion

                           if (!lb_hochkomma_entfernt) lo_spaltenwert.Append(Convert.ToString(lo_wert_01).Replace("'", "''"));
                           else lo_spaltenwert.Append(ls_hinweis.Replace("'", "''"));
                           lo_spaltenwert.Append("'");
                        }
                        else if (lt_datentype == typeof(DateTime))
                        {
                           lo_spaltenwert.Append(", CAST('");
                           // Dates are written with the current culture's short date pattern
                           // inside CAST(... AS DATE).
                           lo_spaltenwert.Append(Convert.ToDateTime(lo_wert_01).ToShortDateString());
                           lo_spaltenwert.Append("' AS DATE)");
                        }
                        else if (lt_datentype == typeof(Boolean))
                        {
                           lo_spaltenwert.Append(", ");
                           // Booleans become TRUE or FALSE, taken from their text form.
                           lo_spaltenwert.Append(Convert.ToString(lo_wert_01).ToUpper());
                        }
                        else if (lt_datentype == typeof(Int64))
                        {
                           lo_spaltenwert.Append(", CAST('");
                           lo_spaltenwert.Append(lo_wert_01);
                           lo_spaltenwert.Append("' AS BIGINT)");
                        }
                        else if (lt_datentype == typeof(Int32))
                        {
                           lo_spaltenwert.Append(", CAST('");
                           lo_spaltenwert.Append(lo_wert_01);
                           lo_spaltenwert.Append("' AS INTEGER)");
                        }
                        else if (lt_datentype == typeof(Decimal))
                        {
                           lo_spaltenwert.Append(", CAST('");
                           // Decimal commas are swapped for points. Example: 12,50 is sent as
                           // CAST('12.50' AS DECIMAL(18, 2)).
                           lo_spaltenwert.Append(Convert.ToString(lo_wert_01).Replace(",", "."));
                           lo_spaltenwert.Append("' AS DECIMAL(18, 2))");
                        }
                        else if (lt_datentype == typeof(Double))
                        {
                           lo_spaltenwert.Append(", CAST('");
                           lo_spaltenwert.Append(Convert.ToString(lo_wert_01).Replace(",", "."));
                           lo_spaltenwert.Append("' AS DOUBLE PRECISION)");
                        }
                        #endregion
                     }
                  }
                  #endregion

                  #region SQL Befehl erstellen
                  ls_sql = String.Empty;
                  // Example: INSERT INTO "<table>" ("invoice_id", "bits_aktiv", "<column>") VALUES
                  // (42, true, '<text>');
                  ls_sql = cls_texte.p_f_format_3_parameter("INSERT INTO \"{0}\" ({1}) VALUES ({2});", ls_tabellenname_aktuell, lo_spaltenname.ToString(), lo_spaltenwert.ToString());
                  #endregion
                  #region Datenbank schreiben
                  li_stop++;
                  if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;

                  lb_stop_00 = false;
                  lb_stop_00 = cls_fb_code.p_f_fb_datenbank_schreiben(ls_sql, false);

                  li_stop++;
                  if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;
                  #endregion
               }
            }
            // The breaks above only leave the row loop. This message and the id assignment below
            // therefore also run after a failed insert, and the p_stop check after the block stops
            // the later steps.
            cls_loggen.p_f_meldung_loggen("Rechnung wurde in der Datenbank registriert");
            #endregion

            this.pr_BG_00_INVOICE.p_invoice_id = 0;
            // From here on, the invoice object carries the new id. That id names the XML copies
            // and the ARCHIV row.
            this.pr_BG_00_INVOICE.p_invoice_id = this.pr_invoice_id;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            ls_pfad_01 = String.Empty;

            try
            {
               li_stop_try++;
               lb_stop_02 = false;
               // The path is the corrected archive folder plus the year. An exception while
               // building it raises a stop.
               ls_pfad_01 = ls_pfad_01 + cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner);
               ls_pfad_01 = ls_pfad_01 + "\\" + ls_unterordner;
               lb_stop_02 = true;
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }

            li_stop++;
            if (!lb_stop_02) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            ls_pfad_02 = String.Empty;
            ls_pfad_02 = ls_pfad_01;

            ls_info = String.Empty;
            ls_info = ls_info + "Beim Anlegen dieses Ordners ist ein Fehler aufgetreten:" + System.Environment.NewLine;
            ls_info = ls_info + ls_pfad_02;

            lb_stop_00 = false;
            // If the year folder cannot be created, the invoice rows written for this id are
            // deleted again. Passing true to that call closes the connection afterwards.
            lb_stop_00 = cls_dateisystem.p_f_ordner_anlegen(ls_pfad_02, ls_info);

            #region falls kein Ordner angelegt wurde, Datenbank Datensatz wieder löschen
            if (!lb_stop_00)
            {
               cls_loggen.p_f_meldung_loggen(ls_info);

               lb_stop_03 = false;
               lb_stop_03 = this.pr_f_datensatz_loeschen(pc_txt.db_dt_INVOICE, this.pr_invoice_id, true);
            }
            #endregion

            li_stop++;
            if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            #region ls_pfad_03 erstellen
            ls_pfad_03 = String.Empty;

            try
            {
               li_stop_try++;
               lb_stop_02 = false;
               // The backup path is built the same way, from the archive-backup folder setting and
               // the year.
               ls_pfad_03 = ls_pfad_03 + cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner, pc_enum.dateisystem_modus.ordner);
               ls_pfad_03 = ls_pfad_03 + "\\" + ls_unterordner;
               lb_stop_02 = true;
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }

            li_stop++;
            if (!lb_stop_02) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            ls_pfad_02 = String.Empty;
            ls_pfad_02 = ls_pfad_03;

            ls_info = String.Empty;
            ls_info = ls_info + "Beim Anlegen dieses Ordners ist ein Fehler aufgetreten:" + System.Environment.NewLine;
            ls_info = ls_info + ls_pfad_02;

            lb_stop_00 = false;
            lb_stop_00 = cls_dateisystem.p_f_ordner_anlegen(ls_pfad_02, ls_info);

            #region falls kein Ordner angelegt wurde, Datenbank Datensatz wieder löschen
            if (!lb_stop_00)
            {
               cls_loggen.p_f_meldung_loggen(ls_info);

               lb_stop_03 = false;
               // A failed backup folder also removes the invoice rows already inserted for this
               // id.
               lb_stop_03 = this.pr_f_datensatz_loeschen(pc_txt.db_dt_INVOICE, this.pr_invoice_id, true);
            }
            #endregion

            li_stop++;
            if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region Datensatz in der Archiv Tabelle anlegen

            #region 1.  pc_txt.db_dt_ARCHIV
            ls_tabellenname_aktuell = String.Empty;
            ls_tabellenname_aktuell = pc_txt.db_dt_ARCHIV;

            lo_tabelle_protokoll = null;
            lo_tabelle_protokoll = this.pr_rechnung_02.p_liste_datenbank_tabellen.p_f_item(ls_tabellenname_aktuell);

            lo_offene_tabellen_row = null;
            // NewRow gives a row with the ARCHIV table's columns. The final INSERT reads its
            // values from this row, because the table loop below skips ARCHIV.
            lo_offene_tabellen_row = lo_tabelle_protokoll.NewRow();

            if (this.pr_rechnung_02.p_xml_datei_info != null)
            {
               #region file_name befüllen
               // FileInfo.Name gives only the file name, without the folder part.
               lo_offene_tabellen_row["file_name"] = this.pr_rechnung_02.p_xml_datei_info.Name;
               #endregion
            }

            #region archived_date
            // archived_date is stored as dd.MM.yyyy text and parsed back with Convert.ToDateTime
            // when the final INSERT is built.
            lo_offene_tabellen_row["archived_date"] = cls_texte.p_f_format_1_parameter("{0:dd.MM.yyyy}", DateTime.Now);

            li_stop++;
            if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region archive_file
            ls_info = String.Empty;
            ls_info += ls_unterordner;
            ls_info += "\\";
            ls_info += this.pr_BG_00_INVOICE.p_invoice_id;
            ls_info += ".xml";

            // archive_file is relative to the archive folder, for example <year>\42.xml.
            lo_offene_tabellen_row["archive_file"] = ls_info;
            #endregion

            #region program_version
            ls_info = String.Empty;
            ls_info += cls_statics.p_eigenschaften.p_programm_version_nummer;

            lo_offene_tabellen_row["program_version"] = ls_info;
            #endregion

            #region database_version
            ls_info = String.Empty;
            ls_info += cls_statics.p_eigenschaften.p_datenbank_version;

            lo_offene_tabellen_row["database_version"] = ls_info;
            #endregion

            try
            {
               li_stop_try++;
               // The row joins the in-memory ARCHIV table. An exception is reported, and p_stop
               // takes effect at the next check.
               lo_tabelle_protokoll.Rows.Add(lo_offene_tabellen_row);
            }
            catch (Exception lo_ex)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(lo_ex, false, true, false, String.Format("{0}", li_stop_try));
            }
            #endregion

            #region Datei
            #region Archiv Datei
            ls_info = String.Empty;
            ls_info = ls_info + ls_pfad_01;
            ls_info = ls_info + "\\";
            ls_info = ls_info + this.pr_BG_00_INVOICE.p_invoice_id;
            ls_info = ls_info + ".xml";

            ls_archiv_pfad = String.Empty;
            ls_archiv_pfad = ls_info;
            #endregion

            #region Kopie der Datei im Archiv ablegen
            // An existing file at the target path counts as an error. The invoice rows are deleted
            // and archiving stops instead of overwriting the file.
            if (!File.Exists(ls_archiv_pfad))
            {
               #region kopieren der Datei
               cls_loggen.p_f_meldung_loggen("Rechnung xml Datei ins Archiv speichern ...");

               ls_info = String.Empty;
               ls_info = "Beim Speichern der Datei in das Archiv ist ein Fehler aufgetreten.";

               // Without XML file info, as in mode neu_von, no copy is made and archiving
               // continues.
               if (this.pr_rechnung_02.p_xml_datei_info != null)
               {
                  lb_stop_00 = false;
                  lb_stop_00 = cls_dateisystem.p_f_datei_kopieren(this.pr_rechnung_02.p_xml_datei_info.FullName, ls_archiv_pfad, false, ls_info);

                  #region falls nicht erfolgreich, den DB Datensatz wieder löschen
                  if (!lb_stop_00)
                  {
                     cls_loggen.p_f_meldung_loggen(ls_info);

                     lb_stop_03 = false;
                     lb_stop_03 = this.pr_f_datensatz_loeschen(pc_txt.db_dt_INVOICE, this.pr_invoice_id, true);
                  }
                  #endregion

                  li_stop++;
                  if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;
               }
               #endregion
            }
            else
            {
               #region File exist !
               cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_existiert_bereits(ls_archiv_pfad, true);

               lb_stop_03 = false;
               lb_stop_03 = this.pr_f_datensatz_loeschen(pc_txt.db_dt_INVOICE, this.pr_invoice_id, true);

               li_stop++;
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               break;
               #endregion
            }
            #endregion

            #region Kopie der Datei im Archiv Backup ablegen
            ls_info = String.Empty;
            ls_info = ls_info + ls_pfad_03;
            ls_info = ls_info + "\\";
            ls_info = ls_info + this.pr_BG_00_INVOICE.p_invoice_id;
            ls_info = ls_info + ".xml";

            ls_pfad_01 = String.Empty;
            // ls_pfad_01 now holds the backup file path. The clean-up at the end deletes this path
            // together with ls_archiv_pfad.
            ls_pfad_01 = ls_info;

            if (!File.Exists(ls_pfad_01))
            {
               #region kopieren der Datei
               cls_loggen.p_f_meldung_loggen("Rechnung xml Datei ins Archiv Backup speichern ...");

               ls_info = String.Empty;
               ls_info = "Beim Speichern der Datei in das Archiv Backup ist ein Fehler aufgetreten.";

               if (this.pr_rechnung_02.p_xml_datei_info != null)
               {
                  lb_stop_00 = false;
                  lb_stop_00 = cls_dateisystem.p_f_datei_kopieren(this.pr_rechnung_02.p_xml_datei_info.FullName, ls_pfad_01, false, ls_info);

                  #region falls nicht erfolgreich, die Datei und den DB Datensatz wieder löschen
                  if (!lb_stop_00)
                  {
                     cls_loggen.p_f_meldung_loggen(ls_info);

                     lb_stop_03 = false;
                     // A failed backup copy also removes the archive copy made just before, and
                     // then the invoice rows.
                     lb_stop_03 = cls_dateisystem.p_f_datei_loeschen(ls_archiv_pfad, String.Empty);

                     lb_stop_03 = false;
                     lb_stop_03 = this.pr_f_datensatz_loeschen(pc_txt.db_dt_INVOICE, this.pr_invoice_id, true);

                  }
                  #endregion

                  li_stop++;
                  if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                  if (cls_statics.p_eigenschaften.p_stop) break;
               }
               #endregion
            }
            else
            {
               #region File exist !
               cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_existiert_bereits(ls_pfad_01, true);
               lb_stop_00 = false;
               // An existing backup file removes the new archive copy and the invoice rows, then
               // stops the run.
               lb_stop_00 = cls_dateisystem.p_f_datei_loeschen(ls_archiv_pfad, String.Empty);

               lb_stop_03 = false;
               lb_stop_03 = this.pr_f_datensatz_loeschen(pc_txt.db_dt_INVOICE, this.pr_invoice_id, true);

               li_stop++;
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
               break;
               #endregion
            }
            #endregion
            #endregion
            #endregion

            // From here on, the clean-up at the end removes both files and all rows of this
            // invoice if a later step fails.
            lb_archiv_angelegt = true;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            for (__lit_zaehler_01 = 1; __lit_zaehler_01 == __lit_wiederholung_01; __lit_zaehler_01++)
            {
               lo_tabelle_schliessen = null;
               ls_sql = String.Empty;

               li_anzahl_tabellen = 0;
               // Every table in the invoice's list is visited in list order, each with its own
               // inserts.
               li_anzahl_tabellen = this.pr_rechnung_02.p_liste_datenbank_tabellen.Count;

               for (Int32 li_zaehler = 0; li_zaehler < li_anzahl_tabellen; li_zaehler++)
               {
                  #region Datatable
                  lo_schliessen_tabelle = null;
                  lo_schliessen_tabelle = this.pr_rechnung_02.p_liste_datenbank_tabellen[li_zaehler];

                  // Tables with fewer than 3 columns are not written at all.
                  if (lo_schliessen_tabelle.Columns.Count < 3) continue;
                  #endregion

                  #region tabellenname
                  ls_tabellenname_aktuell = String.Empty;
                  ls_tabellenname_aktuell = lo_schliessen_tabelle.TableName;

                  // ARCHIV is written by its own statement after this loop.
                  if (ls_tabellenname_aktuell == pc_txt.db_dt_ARCHIV) continue;
                  #endregion

                  #region updaten der Tabelle="Invoice"
                  if (ls_tabellenname_aktuell == pc_txt.db_dt_INVOICE_LINE)
                  {
                     // lo_tabelle_schliessen only keeps a reference to the invoice line table. The
                     // insert loop below handles it like every other table.
                     lo_tabelle_schliessen = lo_schliessen_tabelle;
                  }

                  if (ls_tabellenname_aktuell == pc_txt.db_dt_INVOICE)
                  {
                     ls_sql = String.Empty;
                     // Example: id 42 gives UPDATE "<table>" SET "invoice_id" = 42 WHERE "ID" =
                     // 42;. It finds the inserted row only if the database gave that row the ID
                     // read earlier as the maximum plus one.
                     ls_sql = cls_texte.p_f_format_4_parameter("UPDATE \"{0}\" SET \"{1}\" = {2} WHERE \"{3}\" = {2};", ls_tabellenname_aktuell, "invoice_id", this.pr_invoice_id, "ID");

                     li_stop++;
                     if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                     if (cls_statics.p_eigenschaften.p_stop) break;

                     lb_stop_00 = false;
                     lb_stop_00 = cls_fb_code.p_f_fb_datenbank_schreiben(ls_sql, false);

                     li_stop++;
                     if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                     if (cls_statics.p_eigenschaften.p_stop) break;
                     // The invoice rows were inserted earlier, so this table skips the row loop.
                     continue;
                  }
                  #endregion

                  #region Datarows
                  li_anzahl_datarows = 0;
                  li_anzahl_datarows = lo_schliessen_tabelle.Rows.Count;

                  for (Int32 li_zaehler_datarow = 0; li_zaehler_datarow < li_anzahl_datarows; li_zaehler_datarow++)
                  {
                     lo_tabelle_schliessen_row = null;
                     lo_tabelle_schliessen_row = lo_schliessen_tabelle.Rows[li_zaehler_datarow];

                     #region leere Identifier überspringen
                     if (ls_tabellenname_aktuell == pc_txt.db_dt_IDENTIFIER)
                     {
                        // Identifier rows whose identifier, scheme_id, list_id and list_version_id
                        // are all DBNull are not written.
                        if ((lo_tabelle_schliessen_row["identifier"]) == DBNull.Value &&
                           (lo_tabelle_schliessen_row["scheme_id"]) == DBNull.Value &&
                           (lo_tabelle_schliessen_row["list_id"]) == DBNull.Value &&
                           (lo_tabelle_schliessen_row["list_version_id"]) == DBNull.Value)
                        {
                           continue;
                        }
                     }
                     #endregion

                     #region variablen vorbereiten
                     lo_spaltenname = null;
                     lo_spaltenname = new StringBuilder();

                     lo_spaltenwert = null;
                     lo_spaltenwert = new StringBuilder();
                     #endregion
                     #region Spalte invoice_id und bits_aktiv standardmaessig hinzufügen
                     lo_spaltenname.Append("\"");
                     lo_spaltenname.Append("invoice_id");
                     lo_spaltenname.Append("\"");
                     lo_spaltenname.Append(", \"");
                     lo_spaltenname.Append("bits_aktiv");
                     lo_spaltenname.Append("\"");

                     lo_spaltenwert.Append(this.pr_invoice_id);
                     #endregion

                     #region Feldinfos auslesen
                     li_spalte = -1;

                     li_anzahl_felder = 0;
                     li_anzahl_felder = lo_tabelle_schliessen_row.ItemArray.Length;

                     for (Int32 li_zaehler_02 = 0; li_zaehler_02 < li_anzahl_felder; li_zaehler_02++)
                     {
                        lo_wert = null;
                        lo_wert = lo_tabelle_schliessen_row.ItemArray[li_zaehler_02];

                        #region spalte zählen und feldnamen in variable übertragen
                        li_spalte++;

                        ls_feldname = String.Empty;
                        ls_feldname = lo_schliessen_tabelle.Columns[li_spalte].ColumnName;
                        #endregion

                        #region ID und invoice_id überspringen
                        if (ls_feldname == "ID") continue;
                        if (ls_feldname == "invoice_id") continue;
                        #endregion

                        #region bits_aktiv
                        if (ls_feldname == "bits_aktiv")
                        {
                           lo_spaltenwert.Append(", true");
                        }
                        #endregion
                        else
                        {
                           #region überspringen falls Additional_Supporting_Documents.Attached_document
                           if (ls_tabellenname_aktuell == pc_txt.db_dt_ADDITIONAL_SUPPORTING_DOCUMENTS && ls_feldname == "attached_document") continue;
                           #endregion

                           #region überspringen falls fehlender wert
                           if (lo_wert == DBNull.Value) continue;

                           ls_hinweis = String.Empty;
                           ls_hinweis = Convert.ToString(lo_wert);

                           if (String.IsNullOrEmpty(ls_hinweis)) continue;
                           #endregion

                           lt_datentype = null;
                           lt_datentype = lo_schliessen_tabelle.Columns[li_spalte].DataType;

                           // For text over 255 characters, anything above 32764 is reported to the
                           // user and the field is left out of the statement. Anything shorter has
                           // its column widened to fit before the insert.
                           if (ls_hinweis.Length > 255)
                           {
                              cls_statics.p_eigenschaften.p_dummy = "mehr als 256 zeichen";

                              if (ls_hinweis.Length > 32764)
                              {
                                 cls_msgbox.p_f_frm_msgbox_error_ok("Ein Text der E-Rechnung ist zu lang (mehr als 32764 Zeichen)\r\nund kann nicht gespeichert werden.");
                                 // continue comes before the column name is appended, so the name
                                 // list and the value list stay aligned.
                                 continue;
                              }

                              lb_stop_00 = false;
                              lb_stop_00 = this.pr_f_spaltenlaenge_pruefen_und_anpassen(ls_tabellenname_aktuell, ls_feldname, ls_hinweis.Length, false);

                              li_stop++;
                              if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                              // This break only leaves the field loop. The p_stop check after the
                              // statement is built then stops the table loop.
                              if (cls_statics.p_eigenschaften.p_stop) break;
                           }

                           #region spaltenname
                           lo_spaltenname.Append(", \"");
                           lo_spaltenname.Append(ls_feldname);
                           lo_spaltenname.Append("\"");
                           #endregion

                           // In lite mode, real values are written only for text columns and for
                           // columns ending in _date. zgf_ columns get '0' when they end in _dbl
                           // or _dec and '' otherwise. Other numeric columns get '0', key columns
                           // such as bits_artikel_id included, and booleans get FALSE.
                           if (cls_statics.p_eigenschaften.p_lite)
                           {
                              if (ls_feldname.StartsWith("zgf_"))
                              {
                                 if (ls_feldname.EndsWith("_dbl"))
                                 {
                                    lo_spaltenwert.Append(", '0'");
                                 }
                                 else if (ls_feldname.EndsWith("_dec"))
                                 {
                                    lo_spaltenwert.Append(", '0'");
                                 }
                                 else
                                 {
                                    lo_spaltenwert.Append(", ''");
                                 }
                              }
                              else if (ls_feldname.EndsWith("_date"))
                              {
                                 #region Wert auslesen und einstellen
                                 lo_spaltenwert.Append(", CAST('");
                                 lo_spaltenwert.Append(Convert.ToDateTime(lo_wert).ToShortDateString());
                                 lo_spaltenwert.Append("' AS DATE)");
                                 #endregion
                              }
                              else
                              {
                                 if (lt_datentype == typeof(Decimal))
                                 {
                                    lo_spaltenwert.Append(", '0'");
                                 }
                                 else if (lt_datentype == typeof(Double))
                                 {
                                    lo_spaltenwert.Append(", '0'");
                                 }
                                 else if (lt_datentype == typeof(Int32))
                                 {
                                    lo_spaltenwert.Append(", '0'");
                                 }
                                 else if (lt_datentype == typeof(Int64))
                                 {
                                    lo_spaltenwert.Append(", '0'");
                                 }
                                 else if (lt_datentype == typeof(Boolean))
                                 {
                                    lo_spaltenwert.Append(", FALSE");
                                 }
                                 else
                                 {
                                    lo_spaltenwert.Append(", '");
                                    lo_spaltenwert.Append(Convert.ToString(lo_wert).Replace("'", "''"));
                                    lo_spaltenwert.Append("'");
                                 }
                              }
                           }
                           else
                           {
                              // Outside lite mode, values are typed casts as in the invoice
                              // insert. Here strings only have their quotes doubled; enclosing
                              // quotes are not removed.
                              if (lo_schliessen_tabelle.Columns[li_spalte].DataType == typeof(DateTime))
                              {
                                 #region Wert auslesen
                                 lo_spaltenwert.Append(", CAST('");
                                 lo_spaltenwert.Append(Convert.ToDateTime(lo_wert).ToShortDateString());
                                 lo_spaltenwert.Append("' AS DATE)");
                                 #endregion
                              }
                              else if (lo_schliessen_tabelle.Columns[li_spalte].DataType == typeof(Decimal))
                              {
                                 lo_spaltenwert.Append(", CAST('");
                                 lo_spaltenwert.Append(Convert.ToString(lo_wert).Replace(",", "."));
                                 lo_spaltenwert.Append("' AS DECIMAL(18, 2))");
                              }
                              else if (lo_schliessen_tabelle.Columns[li_spalte].DataType == typeof(Double))
                              {
                                 lo_spaltenwert.Append(", CAST('");
                                 lo_spaltenwert.Append(Convert.ToString(lo_wert).Replace(",", "."));
                                 lo_spaltenwert.Append("' AS DOUBLE PRECISION)");
                              }
                              else if (lo_schliessen_tabelle.Columns[li_spalte].DataType == typeof(Int32))
                              {
                                 lo_spaltenwert.Append(", CAST('");
                                 lo_spaltenwert.Append(lo_wert);
                                 lo_spaltenwert.Append("' AS INTEGER)");
                              }
                              else if (lo_schliessen_tabelle.Columns[li_spalte].DataType == typeof(Int64))
                              {
                                 lo_spaltenwert.Append(", CAST('");
                                 lo_spaltenwert.Append(lo_wert);
                                 lo_spaltenwert.Append("' AS BIGINT)");
                              }
                              else if (lo_schliessen_tabelle.Columns[li_spalte].DataType == typeof(Boolean))
                              {
                                 lo_spaltenwert.Append(", ");
                                 lo_spaltenwert.Append(Convert.ToString(lo_wert).ToUpper());
                              }
                              else
                              {
                                 lo_spaltenwert.Append(", '");
                                 lo_spaltenwert.Append(Convert.ToString(lo_wert).Replace("'", "''"));
                                 lo_spaltenwert.Append("'");
                              }
                           }
                        }
                     }
                     #endregion
                     #region SQL Befehl erstellen
                     ls_sql = String.Empty;
                     // One INSERT per row. The row's invoice_id and bits_aktiv lead the column
                     // list, as in the invoice insert.
                     ls_sql = cls_texte.p_f_format_3_parameter("INSERT INTO \"{0}\" ({1}) VALUES ({2});", ls_tabellenname_aktuell, lo_spaltenname.ToString(), lo_spaltenwert.ToString());

                     li_stop++;
                     if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                     if (cls_statics.p_eigenschaften.p_stop) break;
                     #endregion
                     #region Datenbank schreiben
                     lb_stop_00 = false;
                     lb_stop_00 = cls_fb_code.p_f_fb_datenbank_schreiben(ls_sql, false);

                     li_stop++;
                     if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
                     // A failed write stops the row loop. The two checks after the loops carry the
                     // stop out.
                     if (cls_statics.p_eigenschaften.p_stop) break;
                     #endregion
                  }
                  #endregion
               }
               if (cls_statics.p_eigenschaften.p_stop) break;
            }
            if (cls_statics.p_eigenschaften.p_stop) break;
         }
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;

         #region Archiv Tabelle Füllen ....
         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            cls_loggen.p_f_meldung_loggen("Rechnung im Archiv registrieren ...");

            #region SQL String
            ls_tabellenname_aktuell = String.Empty;
            ls_tabellenname_aktuell = pc_txt.db_dt_ARCHIV;

            ls_sql = String.Empty;
            // The ARCHIV insert takes its values from the row prepared earlier. A file name that
            // was never set is DBNull and turns into an empty string.
            ls_sql += cls_texte.p_f_format_1_parameter("INSERT INTO \"{0}\" ", ls_tabellenname_aktuell);
            ls_sql += "(";
            ls_sql = ls_sql + "\"" + "invoice_id" + "\"" + ", ";
            ls_sql = ls_sql + "\"" + "bits_aktiv" + "\"" + ", ";
            ls_sql = ls_sql + "\"" + "file_name" + "\"" + ", ";
            ls_sql = ls_sql + "\"" + "archive_file" + "\"" + ", ";
            ls_sql = ls_sql + "\"" + "archived_date" + "\"" + ", ";
            ls_sql = ls_sql + "\"" + "program_version" + "\"" + ", ";
            ls_sql = ls_sql + "\"" + "database_version" + "\"";
            ls_sql += ")";
            ls_sql += " VALUES ";
            ls_sql += "(";
            // p_invoice_id was set from pr_invoice_id after the invoice insert, so it matches the
            // rows written above.
            ls_sql = ls_sql + this.pr_BG_00_INVOICE.p_invoice_id + ", ";
            ls_sql += "TRUE, ";
            ls_sql = ls_sql + "'" + Convert.ToString(lo_offene_tabellen_row["file_name"]).Replace("'", "''") + "'" + ", ";
            ls_sql = ls_sql + "'" + Convert.ToString(lo_offene_tabellen_row["archive_file"]).Replace("'", "''") + "'" + ", ";
            // The dd.MM.yyyy text is parsed with the current culture and written back in short
            // date form.
            ls_sql = ls_sql + "CAST('" + Convert.ToDateTime(lo_offene_tabellen_row["archived_date"]).ToShortDateString() + "' AS DATE)" + ", ";
            ls_sql = ls_sql + "'" + Convert.ToString(lo_offene_tabellen_row["program_version"]).Replace("'", "''") + "'" + ", ";
            ls_sql = ls_sql + "'" + Convert.ToString(lo_offene_tabellen_row["database_version"]).Replace("'", "''") + "'";
            ls_sql += ")";
            ls_sql += ";";

            li_stop++;
            if (cls_statics.p_eigenschaften.p_stop) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            lb_stop_00 = false;
            lb_stop_00 = cls_fb_code.p_f_fb_datenbank_schreiben(ls_sql, false);

            li_stop++;
            if (!lb_stop_00) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            cls_loggen.p_f_meldung_loggen("Die E-Rechnung wurde erfolgreich im Archiv registriert.");
            cls_msgbox.p_f_frm_msgbox_information_ok("Die E-Rechnung wurde erfolgreich archiviert.");

            // Success is recorded only after the ARCHIV row is written, so the clean-up below runs
            // for any earlier failure once the files exist.
            lb_erfolg = true;
         }

         __lit_wiederholung = 0;
         #endregion

         #region falls nicht erfolgreich, die Dateien und die DB Datensätze der Rechnung wieder löschen
         // Runs only when both copies were made but a later insert failed. It deletes both XML
         // copies and, for every table in the list, the rows with this invoice_id, keeping the
         // connection open until the close below.
         if (lb_archiv_angelegt && !lb_erfolg)
         {
            lb_stop_03 = false;
            lb_stop_03 = cls_dateisystem.p_f_datei_loeschen(ls_archiv_pfad, String.Empty);

            lb_stop_03 = false;
            lb_stop_03 = cls_dateisystem.p_f_datei_loeschen(ls_pfad_01, String.Empty);

            foreach (DataTable lo_datatable in this.pr_rechnung_02.p_liste_datenbank_tabellen)
            {
               lb_stop_03 = false;
               lb_stop_03 = this.pr_f_datensatz_loeschen(lo_datatable.TableName, this.pr_invoice_id, false);
            }
         }
         #endregion

         #region Datenbankverbindung schliessen
         // The connection is closed on every path when the caller asks for it, including early
         // exits.
         if (l_datenbank_verbindung_schliessen) lb_stop_00 = cls_fb_code.p_f_fb_db_schliessen();
         #endregion

         #region freigabe
         lo_tabelle_protokoll = cls_dispose.p_f_dispose_datatable(lo_tabelle_protokoll);
         lo_tabelle_method = cls_dispose.p_f_dispose_datatable(lo_tabelle_method);

         this.pr_BG_00_INVOICE = null;
         this.pr_zugferd_descriptor = null;

         lo_tabelle_protokoll = null;
         lo_tabelle_method = null;
         lo_offene_tabellen_row = null;
         lo_spaltenname = null;
         lo_spaltenwert = null;
         lt_datentype = null;
         #endregion

         return lb_erfolg;
      }

      /// <summary>
      /// in dieser Methode wird geprüft ob die Archiv und die Archiv Backup Ordner angegeben und vorhanden sind
      /// </summary>
      /// <returns></returns>
      private Boolean alt_pr_f_archiv_und_archiv_backup_ordner_pruefung_v2()
      {
         // Checks that the archive and archive-backup folder settings are set and that the folders
         // exist. For an empty setting, it opens the options dialog first. Each folder name is
         // corrected by cls_dateisystem and must be non-empty and exist; otherwise a stop is
         // raised and false is returned.
         cls_startwerte.p_v_default();
         String ls_text = null;
         String ls_hinweis = null;
         String ls_ordner = null;
         Boolean lb_fertig = false;
         Boolean lb_erfolg = false;
         Boolean lb_erfolg_01 = false;
         Int32 li_stop = 0;
         Byte __lit_zaehler = 0;
         Byte __lit_wiederholung = 0;

         lb_fertig = false;
         __lit_wiederholung = 1;

         // A stop already set before the call skips the whole check and returns false.
         if (cls_statics.p_eigenschaften.p_stop) __lit_wiederholung = 0;

         for (__lit_zaehler = 1; __lit_zaehler == __lit_wiederholung; __lit_zaehler++)
         {
            cls_loggen.p_f_meldung_loggen("Archiv Pfade prüfen ...");

            #region Archiv.Pfad (Ordner)  -  prüfen
            if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_ordner))
            {
               #region Pfade überprüfen und ggfs. auswählen lassen
               ls_text = String.Empty;
               ls_text = ls_text + "Es ist kein Verzeichnis für das \"Archiv\" angegeben." + System.Environment.NewLine;
               ls_text = ls_text + "Geben Sie bitte im folgenden Dialog ein Verzeichnis für das \"Archiv\" an.";

               lb_erfolg = false;
               lb_erfolg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_optionen_modus.archivierung, ls_text);
               cls_statics.p_eigenschaften.p_dummy = "hier nicht";

               li_stop++;
               // A cancelled dialog raises a stop without a break. It takes effect at the p_stop
               // check after the folder name has been corrected.
               if (!lb_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, String.Format("{0}", li_stop));
               #endregion
            }

            ls_hinweis = String.Empty;
            ls_hinweis = ls_hinweis + "Es wurde kein Verzeichnis für das \"Archiv\" angegeben" + System.Environment.NewLine;
            ls_hinweis = ls_hinweis + "oder das Verzeichnis existiert nicht." + System.Environment.NewLine;
            ls_hinweis = ls_hinweis + "Die Funktion wird abgebrochen.";

            ls_ordner = String.Empty;
            // The setting is read after the dialog has run.
            ls_ordner = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner);

            li_stop++;
            if (String.IsNullOrEmpty(ls_ordner)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            lb_erfolg_01 = false;
            // The existence check gets the notice text prepared above.
            lb_erfolg_01 = cls_dateisystem.p_f_ordner_existenz_pruefung(ls_ordner, ls_hinweis);

            li_stop++;
            if (!lb_erfolg_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            #region Archiv_Backup.Pfad (Ordner)   -   prüfen
            if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner))
            {
               #region Pfade überprüfen und ggfs. auswählen lassen
               ls_text = String.Empty;
               ls_text = ls_text + "Es ist kein Verzeichnis für das \"Archiv Backup\" angegeben." + System.Environment.NewLine;
               ls_text = ls_text + "Geben Sie bitte im folgenden Dialog ein Verzeichnis für das \"Archiv Backup\" an.";

               lb_erfolg = false;
               lb_erfolg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_optionen_modus.archivierung, ls_text);
               cls_statics.p_eigenschaften.p_dummy = "hier nicht";

               li_stop++;
               // As for the archive folder, a cancelled dialog only marks the stop, and the check
               // below ends the block.
               if (!lb_erfolg) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, String.Format("{0}", li_stop));
               #endregion
            }

            ls_hinweis = String.Empty;
            ls_hinweis = ls_hinweis + "Es wurde kein Verzeichnis für das \"Archiv Backup\" angegeben" + System.Environment.NewLine;
            ls_hinweis = ls_hinweis + "oder das Verzeichnis existiert nicht." + System.Environment.NewLine;
            ls_hinweis = ls_hinweis + "Die Funktion wird abgebrochen.";

            ls_ordner = String.Empty;
            // The backup folder goes through the same correction, empty-name check and existence
            // check as the archive folder.
            ls_ordner = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner, pc_enum.dateisystem_modus.ordner);

            li_stop++;
            if (String.IsNullOrEmpty(ls_ordner)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;

            lb_erfolg_01 = false;
            lb_erfolg_01 = cls_dateisystem.p_f_ordner_existenz_pruefung(ls_ordner, ls_hinweis);

            li_stop++;
            if (!lb_erfolg_01) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", li_stop));
            if (cls_statics.p_eigenschaften.p_stop) break;
            #endregion

            lb_fertig = true;
         }

         __lit_wiederholung = 0;

         return lb_fertig;
      }
      #endregion
   }
}

/*
 * Reads one e-invoice XML file, works out from its root element whether it has the cross-industry
 * structure or the invoice/credit-note structure, and hands the detailed analysis to p_zugferd or
 * p_xrechnung. It then builds the display tables and the embedded-file list, and can optionally
 * run plausibility checks and open a preview. A caller constructs the object, calls the
 * path-taking p_f_initialisieren, then p_f_analysieren, and finally p_v_schliessen, which releases
 * the tables and sets the shared fields back to null. Many p_v_* extractors share one pattern:
 * search a flat XmlNode list for a lowercase text, often act only on exactly one match, fill an
 * invoice field only while it is still empty, and hand consumed nodes to
 * cls_xml_code.p_v_xml_node_aus_liste_loeschen. Most failures are reported by setting the shared
 * flag cls_statics.p_eigenschaften.p_stop rather than by throwing, and later steps test that flag
 * to leave early.
 */
#region using

using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Xsl;

using static s2industries.ZUGFeRD.InvoiceDescriptor;

#endregion using

namespace pelronor
   {

    public class cls_rechnung
       {
        #region statics

        /// <summary>
        /// Stays none until p_f_analysieren inspects the root element. It becomes zugferd for a
        /// single cross-industry root and xrechnung for an invoice or credit-note root.
        /// p_v_additionaldocumentreference reads its extra id, description, attachment and
        /// type-code fields only in the xrechnung case.
        /// </summary>
        internal pc_enum.rechnungsstruktur p_en_rechnungsstruktur { set; get; }
            = pc_enum.rechnungsstruktur.none;

        /// <summary>
        /// Set by both p_f_initialisieren overloads. p_f_pruefung_ausfuehren reads it: oeffnen
        /// enables every check, while neu and neu_von consult the tree selection of the creation
        /// form.
        /// </summary>
        internal pc_enum.ausfuehrung_modus p_en_ausfuehrung_modus { get; set; }
            = pc_enum.ausfuehrung_modus.none;

        /// <summary>
        /// Created in the constructor and initialised again with this object by p_f_initialisieren.
        /// For an xrechnung root, p_f_analysieren gives it the loaded XmlDocument and descriptor
        /// before calling its own p_f_analysieren.
        /// </summary>
        internal cls_xrechnung p_xrechnung { set; get; }
            = null;

        /// <summary>
        /// Same life cycle as p_xrechnung, but used only when the root matches
        /// crossindustryinvoice. Its p_BG_00_INVOICE then supplies the supporting documents for the
        /// embedded-file list.
        /// </summary>
        internal cls_zugferd p_zugferd { set; get; }
            = null;

        /// <summary>
        /// Starts as an empty InvoiceDescriptor and is replaced by the result of
        /// cls_xml_code.p_f_invoice_descriptor_aus_datei, which may be null. For an xrechnung root
        /// a fresh empty descriptor is put back in that case, so that handler never receives null.
        /// </summary>
        internal InvoiceDescriptor p_zugferd_descriptor { set; get; }
            = null;

        /// <summary>
        /// The preview form. Both CSV row methods read its execution mode outside any try block, so
        /// it must be set before they are called. p_v_schliessen closes it through Invoke and then
        /// sets it to null.
        /// </summary>
        internal frm_rechnung p_frm_rechnung_02 { set; get; }
            = null;

        internal frm_enthaltene_dateien p_frm_enthaltene_dateien { set; get; }
            = null;

        /// <summary>
        /// Its tree view supplies the Checked states that p_f_pruefung_ausfuehren returns in the
        /// neu and neu_von modes.
        /// </summary>
        internal frm_rechnung_erstellen p_frm_rechnung_erstellen_03 { set; get; }
            = null;

        internal cls_thread_frm_enthaltene_dateien p_task_frm_enthaltene_dateien { set; get; }
            = null;

        /// <summary>
        /// Loaded by p_f_analysieren with XmlResolver set to null, then shared as the same instance
        /// with whichever handler analyses the file.
        /// </summary>
        internal XmlDocument p_xml_document { get; set; }
            = null;

        /// <summary>
        /// Only the path-taking p_f_initialisieren gives this table its two columns, Dateiname and
        /// Beschreibung. pr_v_enthaltene_dateien adds exactly two values per row, so it depends on
        /// those columns.
        /// </summary>
        internal DataTable p_dt_enthaltene_dateien = null;

        /// <summary>
        /// The path-taking initialiser replaces this with the table from
        /// pr_f_dt_fuer_csv_ausgabe_vorbereiten. Every row the CSV methods add is an array as wide
        /// as that table.
        /// </summary>
        internal DataTable p_dt_csv_ausgabe_tabelle { get; set; }
            = null;

        internal cls_liste_datatables p_liste_datenbank_tabellen { get; set; }
            = null;

        /// <summary>
        /// Enumerated element by element as DataTable when the CSV width is computed, so every
        /// element must be a DataTable.
        /// </summary>
        internal cls_liste_cls_tabellen p_liste_ausgabetabellen { get; set; }
            = null;

        internal FileInfo p_xml_datei_info { get; set; }
            = null;

        internal cls_liste_steuersaetze p_liste_steuersaetze { get; set; }
            = null;

        /// <summary>
        /// Filled through p_v_meldung_loggen. p_f_analysieren shows a general warning when this
        /// list has entries and the shared conversion message list is empty.
        /// </summary>
        internal List<String> p_liste_meldungen { get; set; }
            = null;

        /// <summary>
        /// Created only when p_f_analysieren is asked to show the preview, and then started through
        /// p_v_sta_thread.
        /// </summary>
        private cls_thread_frm_rechnung_02 pr_task_frm_rechnung_02 { set; get; }
            = null;

        /// <summary>
        /// Scratch row buffer. Each CSV method allocates a new array of width
        /// p_max_anz_spalten_ausgabetabellen for every row it adds.
        /// </summary>
        internal String[] p_csv_string { get; set; }
            = null;

        internal String p_xml_datei { get; set; }
            = null;

        internal Int64 p_invoice_id { get; set; }
            = 0;

        /// <summary>
        /// Width of the widest table in p_liste_ausgabetabellen, written by
        /// pr_f_dt_fuer_csv_ausgabe_vorbereiten. A value of zero makes both CSV methods return
        /// before adding a row.
        /// </summary>
        internal Int32 p_max_anz_spalten_ausgabetabellen { get; set; }
            = 0;

        private Int32 pr_anz_ausgelesene_werte { set; get; }
            = 0;

        internal Boolean p_dt_positionen_enthaelt_brutto_preise { get; set; }
            = false;

        internal Boolean p_berechnungsfehler_hinweis_nicht_mehr_anzeigen { set; get; }
            = false;

        internal Boolean p_ist_credit_note { get; set; }
            = false;

        internal Boolean p_ist_reverse_charge { get; set; }
            = false;

        /// <summary>
        /// Reset to false at the start of each file check inside p_f_analysieren.
        /// </summary>
        private Boolean pr_enthaelt_formelle_fehler { get; set; }
            = false;

        #endregion statics

        #region constructor

        /// <summary>
        /// Creates the two format handlers and an empty descriptor, so they exist before either
        /// p_f_initialisieren overload calls their initialisers. All tables, lists and forms stay
        /// null until initialisation.
        /// </summary>
        internal cls_rechnung()
           {
            p_xrechnung = null;
            p_xrechnung = new cls_xrechnung();

            p_zugferd = null;
            p_zugferd = new cls_zugferd();

            p_zugferd_descriptor = null;
            p_zugferd_descriptor = new InvoiceDescriptor();

            p_berechnungsfehler_hinweis_nicht_mehr_anzeigen = false;
           }

        #endregion constructor

        #region methods

        /// <summary>
        /// Adds one heading row to the CSV table: l_text wrapped in double quotes at column
        /// l_spalten_index, with every other cell left null. Example: width 8, index 0 and text
        /// Positionen give a row with the quoted heading first and seven nulls. Nothing is added
        /// unless the preview form is in anzeige mode.
        /// </summary>
        internal void p_v_csv_ausgabe_tabelle_abschnitt_ueberschrift_einfuegen(String l_text, Int32 l_spalten_index)
           {
            #region loggen

            Int32 anz_log = 0;

            #endregion loggen

            // Reads the preview form's mode, not this object's, so p_frm_rechnung_02 must be
            // non-null here.
            if (p_frm_rechnung_02.p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.anzeige)
               {
                return;
               }

            #region prüfen

            p_csv_string
                = new String[p_max_anz_spalten_ausgabetabellen];

            // A zero width means pr_f_dt_fuer_csv_ausgabe_vorbereiten found no columns. Returning
            // here avoids adding a row to a table that has none.
            if (p_csv_string.Length == 0)
               {
                return;
               }

            #endregion prüfen

            #region hinzufügen

            try
               {
                anz_log += 1;

                // An index at or beyond the array width throws IndexOutOfRangeException. The catch
                // turns that into the shared stop flag instead of letting it propagate, so no row
                // is added.
                p_csv_string[l_spalten_index] = "\"" + l_text + "\"";
                p_dt_csv_ausgabe_tabelle.Rows.Add(p_csv_string);
               }
            catch (Exception ex)
               {
                cls_statics.p_eigenschaften.p_stop
                     = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
               }

            #endregion hinzufügen
           }

        /// <summary>
        /// Copies one source DataRow into the CSV table as a single row of normalised, quoted
        /// strings, with the value of column i going to cell i. Rows of the bemerkunden table type
        /// are handled differently: their second value moves into the first cell when that cell is
        /// still empty. A source row with more values than the CSV width overflows the array; the
        /// exception is caught and sent to the stop flag, and the partly filled row is still added.
        /// </summary>
        internal void p_v_csv_ausgabe_tabelle_befuellen(cls_tabelle l_cls_tabelle, DataRow l_row)
           {
            #region loggen

            Int32 anz_log = 0;

            #endregion loggen

            cls_startwerte.p_v_default();

            // Like the heading method, this depends on the preview form being set and in anzeige
            // mode.
            if (p_frm_rechnung_02.p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.anzeige)
               {
                return;
               }

            String zelle = null;

            Int32 zaehler = 0;

            #region prüfen

            p_csv_string = null;

            // A new array on every call means no value can carry over from the previous row.
            p_csv_string
                = new String[p_max_anz_spalten_ausgabetabellen];

            if (p_csv_string.Length == 0)
               {
                return;
               }

            #endregion prüfen

            #region befüllen

            try
               {
                anz_log += 1;

                zaehler = 0;

                // zaehler is the target cell index and advances for every value, empty ones
                // included, so cell positions stay aligned with the source columns.
                foreach (var s in l_row.ItemArray)
                   {
                    // DBNull becomes an empty string; every other value goes through
                    // Convert.ToString before cleaning.
                    if (s is DBNull)
                       {
                        zelle = String.Empty;
                       }
                    else
                       {
                        zelle = Convert.ToString(s);
                       }

                    // Repeats until no double space is left, because one Replace pass turns three
                    // spaces into two. Example: a, three spaces, b first becomes a, two spaces, b,
                    // and then a single space remains.
                    while (zelle.Contains("  "))
                       {
                        zelle = zelle.Replace("  ", " ");
                       }

                    // Trim also strips CR and LF at both ends, so line breaks at the edges
                    // disappear here before the CRLF checks below.
                    zelle = zelle.Trim();

                    // Collapses runs of blank lines inside the text. Example: three CRLF in a row
                    // become two after the first pass and one after the second, because Replace
                    // matches pairs without overlap.
                    while (zelle.Contains("\r\n\r\n"))
                       {
                        zelle = zelle.Replace("\r\n\r\n", "\r\n");
                       }

                    if (zelle.StartsWith("\r\n"))
                       {
                        zelle = zelle.Substring(2);
                       }

                    // Handles text that begins with a quote followed by a line break. Example:
                    // quote, CRLF, Text, CRLF, quote loses three characters here and three more at
                    // the closing check, leaving Text, which is quoted again below.
                    if (zelle.StartsWith("\"\r\n"))
                       {
                        zelle = zelle.Substring(3);
                       }

                    if (zelle.EndsWith("\r\n"))
                       {
                        zelle = zelle.Substring(0, zelle.Length - 2);
                       }

                    if (zelle.EndsWith("\r\n\""))
                       {
                        zelle = zelle.Substring(0, zelle.Length - 3);
                       }

                    // The second Trim removes spaces uncovered by stripping quote and line-break
                    // pairs.
                    zelle = zelle.Trim();

                    // Only non-empty cells are wrapped; an empty value stays an empty string
                    // without quotes. A value that already starts or ends with a quote keeps it
                    // and gets only the missing one, so "abc becomes "abc".
                    if (!String.IsNullOrEmpty(zelle))
                       {
                        if (!zelle.StartsWith("\""))
                           {
                            zelle = "\"" + zelle;
                           }

                        if (!zelle.EndsWith("\""))
                           {
                            zelle = zelle + "\"";
                           }
                       }

                    // Example for this table type: values ("", "Hinweis") give cell 0 the quoted
                    // Hinweis and cell 1 an empty string. Values ("A", "B") keep the quoted A in
                    // cell 0 and leave cell 1 null, so the second value is dropped.
                    if (l_cls_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.bemerkunden)
                       {
                        if (zaehler == 1)
                           {
                            if (String.IsNullOrEmpty(p_csv_string[0]))
                               {
                                p_csv_string[0] = zelle;
                                p_csv_string[1] = String.Empty;
                               }
                           }
                        else
                           {
                            p_csv_string[zaehler] = zelle;
                           }
                       }
                    else
                       {
                        // All other table types copy each cleaned value to the cell with the same
                        // index as its source column.
                        p_csv_string[zaehler] = zelle;
                       }

                    zaehler += 1;
                   }
               }
            catch (Exception ex)
               {
                cls_statics.p_eigenschaften.p_stop
                     = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
               }

            #endregion befüllen

            #region hinzufügen

            try
               {
                anz_log += 1;

                // Runs even when the filling step above failed, so the values gathered up to the
                // failure are still appended as a row.
                p_dt_csv_ausgabe_tabelle.Rows.Add(p_csv_string);
               }
            catch (Exception ex)
               {
                cls_statics.p_eigenschaften.p_stop
                     = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
               }

            #endregion hinzufügen
           }

        /// <summary>
        /// Requires p_liste_meldungen to exist. Either initialiser creates it, and p_v_schliessen
        /// sets it back to null.
        /// </summary>
        internal void p_v_meldung_loggen(String l_meldung)
           {
            p_liste_meldungen.Add(l_meldung);
           }

        /// <summary>
        /// Builds an empty table with as many unnamed columns as the widest output table has;
        /// DataTable names them Column1, Column2 and so on. Example: output tables with 4, 8 and 3
        /// columns give 8 columns and set p_max_anz_spalten_ausgabetabellen to 8. An empty list
        /// gives a table with no columns and a width of 0, so the CSV methods then add nothing.
        /// </summary>
        private DataTable pr_f_dt_fuer_csv_ausgabe_vorbereiten()
           {
            DataTable dt = null;

            Int32 max_zeilen = 0;
            Int32 anz_tabellen = 0;

            max_zeilen = 0;

            anz_tabellen = 0;

            anz_tabellen = p_liste_ausgabetabellen.Count;

            if (anz_tabellen > 0)
               {
                foreach (DataTable dt_laeuft in p_liste_ausgabetabellen)
                   {
                    // Keeps the largest Columns.Count seen so far; row counts play no part.
                    if (dt_laeuft.Columns.Count > max_zeilen)
                       {
                        max_zeilen = dt_laeuft.Columns.Count;
                       }
                   }
               }

            dt = null;
            dt = new DataTable();

            for (Int32 i = 0; i < max_zeilen; i++)
               {
                dt.Columns.Add();
               }

            // Stored as a field so both CSV methods size their row arrays to this same width.
            p_max_anz_spalten_ausgabetabellen = max_zeilen;

            return dt;
           }

        /// <summary>
        /// Appends every element descendant of l_xml_node to the list in document order, depth
        /// first, with each parent before its children. The starting node itself is not added, and
        /// text, comment and whitespace nodes are skipped. Example: called on a for
        /// &lt;a&gt;&lt;b&gt;&lt;c/&gt;&lt;/b&gt;&lt;d/&gt;&lt;/a&gt;, the list gains b, c, d.
        /// Recursion depth equals the nesting depth of the XML.
        /// </summary>
        private void pr_v_nodes_analyse(List<XmlNode> l_liste_xml_nodes, XmlNode l_xml_node)
           {
            #region init

            cls_startwerte.p_v_default();

            Int32 node_anz = 0;

            #endregion init

            node_anz = 0;
            node_anz = l_xml_node.ChildNodes.Count;

            if (node_anz > 0)
               {
                foreach (XmlNode xml_node_laeuft in l_xml_node.ChildNodes)
                   {
                    if (xml_node_laeuft.NodeType != XmlNodeType.Element)
                       {
                        continue;
                       }

                    l_liste_xml_nodes.Add(xml_node_laeuft);

                    // Recursing right after adding the element puts the whole subtree of b before
                    // its next sibling d.
                    pr_v_nodes_analyse(l_liste_xml_nodes, xml_node_laeuft);
                   }
               }
           }

        /// <summary>
        /// Adds one row (file name, description) to p_dt_enthaltene_dateien for each supporting
        /// document that has a file name. The name comes from attached_document_filename, else from
        /// zgf_attached_document_dateiname; a document with neither is skipped. The description
        /// comes from supporting_document_description, else from zgf_name, and may stay null or
        /// empty.
        /// </summary>
        private void pr_v_enthaltene_dateien(List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS> l_liste)
           {
            #region init

            cls_startwerte.p_v_default();

            String dateiname = null;
            String beschreibung = null;

            Int32 anz = 0;

            #endregion init

            anz = 0;
            anz = l_liste.Count;

            if (anz > 0)
               {
                foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS BG_24 in l_liste)
                   {
                    dateiname = null;
                    dateiname = BG_24.attached_document_filename;

                    if (String.IsNullOrEmpty(dateiname))
                       {
                        dateiname = null;
                        dateiname = BG_24.zgf_attached_document_dateiname;

                        if (String.IsNullOrEmpty(dateiname))
                           {
                            continue;
                           }
                       }

                    // Assigning String.Empty first has no lasting effect, because the next line
                    // overwrites it, possibly with null.
                    beschreibung = String.Empty;
                    beschreibung = BG_24.supporting_document_description;

                    if (String.IsNullOrEmpty(beschreibung))
                       {
                        if (!String.IsNullOrEmpty(BG_24.zgf_name))
                           {
                            beschreibung = BG_24.zgf_name;
                           }
                       }

                    // Needs the two columns created by the path-taking initialiser. With fewer
                    // columns, DataRowCollection.Add throws because the value array is longer than
                    // the column list.
                    p_dt_enthaltene_dateien.Rows.Add(dateiname, beschreibung);
                   }
               }
           }

        /// <summary>
        /// Writes one row per invoice line into l_dt_positionen_subpositionen, then recurses into
        /// p_liste_BG_25_INVOICE_LINES, so each line is followed by all its sub-lines before its
        /// next sibling. Cells 0 to 7 hold the identifier, the seller's item id, the quoted name,
        /// the quantity, the quoted unit, the net price, the quoted VAT rate and the line net
        /// amount, so the table needs at least eight columns. Unlike p_v_position_auswerten, the
        /// quantity is written even when zero, there is no gross-price fallback, and no detail rows
        /// are produced.
        /// </summary>
        internal void p_v_sub_positionen_auswerten_rekursiv_v1
            (
            cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE,
            DataTable l_dt_positionen_subpositionen
            )
           {
            String[] spalten_werte;

            String einheit;

            Int32 anz_sub_positionen;

            spalten_werte = null;

            // The helper sizes the array from the target table's columns, so the table's column
            // count decides how many cells exist.
            spalten_werte
                = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(l_dt_positionen_subpositionen);

            // The line identifier is written as is, without text preparation or quotes.
            spalten_werte[0] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
            spalten_werte[1] = cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
            spalten_werte[2] = "\"" + cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name) + "\"";
            spalten_werte[3] = cls_konvertierung.p_f_zahl(l_BG_25_INVOICE_LINE.quantity);

            einheit = String.Empty;

            // cls_texte.p_f_einheit maps the unit code to a display text. When that yields
            // nothing, the raw code is shown instead, quoted either way.
            einheit = cls_texte.p_f_einheit(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code);

            if (!String.IsNullOrEmpty(einheit))
               {
                spalten_werte[4] = "\"" + einheit + "\"";
               }
            else
               {
                spalten_werte[4] = "\"" + l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code + "\"";
               }

            spalten_werte[5] = cls_konvertierung.p_f_string_als_zahl_formatierung_n_nachkommastellen(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price);
            // The VAT rate goes through p_f_convert_to_decimal_v1 with 2 as the second argument
            // and is stored as quoted text, unlike the unquoted amount cells.
            spalten_werte[6] = "\"" + cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate, 2) + "\"";
            spalten_werte[7] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_25_INVOICE_LINE.line_net_amount);

            // In lite mode the five quantity, unit, price, rate and amount cells are overwritten
            // with the quoted literal xxx after being computed. Identifier, item id and name stay
            // visible.
            if (cls_statics.p_eigenschaften.p_lite)
               {
                spalten_werte[3] = "\"xxx\"";
                spalten_werte[4] = "\"xxx\"";
                spalten_werte[5] = "\"xxx\"";
                spalten_werte[6] = "\"xxx\"";
                spalten_werte[7] = "\"xxx\"";
               }

            // The row is written before the recursion, which places a parent row above its
            // sub-lines.
            cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_subpositionen, spalten_werte, 0);

            anz_sub_positionen = 0;

            // Recursion stops at lines whose sub-line list is empty. The list itself must not be
            // null, because Count is read without a check.
            anz_sub_positionen = l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES.Count;

            if (anz_sub_positionen > 0)
               {
                foreach (cls_BG_25_INVOICE_LINE BG_25_INVOICE_LINE_laeuft in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                   {
                    p_v_sub_positionen_auswerten_rekursiv_v1(BG_25_INVOICE_LINE_laeuft, l_dt_positionen_subpositionen);
                   }
               }

            spalten_werte = null;
           }

        /// <summary>
        /// Walks the line tree depth first like the v1 method, but every line, sub-lines included,
        /// goes through p_v_position_auswerten, which adds the main row and any detail rows. The
        /// same two tables and row widths are passed down unchanged, so every level lands in the
        /// same tables with no marker of depth.
        /// </summary>
        internal void p_v_sub_positionen_auswerten_rekursiv_v2
            (
            cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE,
            DataTable l_dt_positionen_subpositionen,
            DataTable l_dt_positionen_details,
            Int32 l_tabellen_zeile_01_anz,
            Int32 l_tabellen_zeile_02_anz
            )
           {
            #region init

            Int32 anz_sub_positionen;

            #endregion init

            // The current line is handled before its children, keeping parent rows and their
            // details above those of the sub-lines.
            p_v_position_auswerten
                (
                l_BG_25_INVOICE_LINE,
                l_dt_positionen_subpositionen,
                l_dt_positionen_details,
                l_tabellen_zeile_01_anz,
                l_tabellen_zeile_02_anz
                );

            anz_sub_positionen = 0;

            anz_sub_positionen = l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES.Count;

            if (anz_sub_positionen > 0)
               {
                foreach (cls_BG_25_INVOICE_LINE BG_25_INVOICE_LINE_laeuft in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                   {
                    p_v_sub_positionen_auswerten_rekursiv_v2
                        (
                        BG_25_INVOICE_LINE_laeuft,
                        l_dt_positionen_subpositionen,
                        l_dt_positionen_details,
                        l_tabellen_zeile_01_anz,
                        l_tabellen_zeile_02_anz
                        );
                   }
               }
           }

        /// <summary>
        /// Turns one invoice line into one main row in l_dt_positionen and zero or more detail rows
        /// in l_dt_positionen_details. Main rows need a width of at least 8 and detail rows at
        /// least 4, because fixed indices up to 7 and 3 are written. Each detail row repeats the
        /// line identifier and seller's item id in cells 0 and 1, followed by a quoted German label
        /// and a quoted value.
        /// </summary>
        internal void p_v_position_auswerten
            (
            cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE,
            DataTable l_dt_positionen,
            DataTable l_dt_positionen_details,
            Int32 l_tabellen_zeile_01_anz,
            Int32 l_tabellen_zeile_02_anz
            )
           {
            #region init

            cls_startwerte.p_v_default();

            String[] tabellen_zeile_01;
            String[] tabellen_zeile_02;

            String einheit;

            Int32 anz_attribute;

            Int32 anz_log = 0;

            #endregion init

            #region init

            tabellen_zeile_01 = null;
            tabellen_zeile_02 = null;

            #endregion init

            #region prüfen

            // This loop body runs once; break serves as an early exit, so the first null argument
            // ends the checks. Whether the stop flag was set by these checks or earlier, the
            // return below then skips all rows.
            for (Byte b = 1; b == 1; b++)
               {
                anz_log += 1;

                if (l_BG_25_INVOICE_LINE == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{anz_log}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                anz_log += 1;

                if (l_dt_positionen == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{anz_log}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                anz_log += 1;

                if (l_dt_positionen_details == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{anz_log}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }
               }

            if (cls_statics.p_eigenschaften.p_stop)
               {
                return;
               }

            #endregion prüfen

            #region triviale Angaben

            // Also a single-pass block; it contains no break and runs through once.
            for (Byte b = 1; b == 1; b++)
               {
                #region tabellen_zeile_01

                tabellen_zeile_01 = null;

                // Main and detail arrays are sized by the caller's counts, not by the target
                // table, so those counts must match the tables' columns.
                tabellen_zeile_01 = new String[l_tabellen_zeile_01_anz];

                tabellen_zeile_01[0] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
                tabellen_zeile_01[1] = cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
                tabellen_zeile_01[2] = "\"" + cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name) + "\"";

                // The quantity cell stays null when the formatted quantity is exactly the text 0.
                // Example: a quantity that formats to 0 leaves cell 3 empty, while one that
                // formats to 2 writes 2.
                if (cls_konvertierung.p_f_zahl(l_BG_25_INVOICE_LINE.quantity) != "0")
                   {
                    tabellen_zeile_01[3] = cls_konvertierung.p_f_zahl(l_BG_25_INVOICE_LINE.quantity);
                   }

                einheit = String.Empty;

                einheit = cls_texte.p_f_einheit(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code);

                if (!String.IsNullOrEmpty(einheit))
                   {
                    tabellen_zeile_01[4] = "\"" + einheit + "\"";
                   }
                else
                   {
                    tabellen_zeile_01[4] = "\"" + l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code + "\"";
                   }

                // The net price is preferred. The gross price is shown only when net_price is null
                // or empty, and both go through the currency formatter.
                if (!String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price))
                   {
                    tabellen_zeile_01[5] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price);
                   }
                else
                   {
                    tabellen_zeile_01[5] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price);
                   }

                // The same rate formatting as in the v1 method, so rates look alike in both
                // tables.
                tabellen_zeile_01[6] = "\"" + cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate, 2) + "\"";
                tabellen_zeile_01[7] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_25_INVOICE_LINE.line_net_amount);

                if (cls_statics.p_eigenschaften.p_lite)
                   {
                    tabellen_zeile_01[3] = "\"xxx\"";
                    tabellen_zeile_01[4] = "\"xxx\"";
                    tabellen_zeile_01[5] = "\"xxx\"";
                    tabellen_zeile_01[6] = "\"xxx\"";
                    tabellen_zeile_01[7] = "\"xxx\"";
                   }

                // The main row is added before any detail row, so a line always appears in the
                // positions table even when it has no details.
                cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen, tabellen_zeile_01, 0);

                #endregion tabellen_zeile_01

                #region tabellen_zeile_02

                #region beschreibung

                // Description, order line reference and accounting reference are added only
                // outside lite mode. Period, line note and the attribute header below are added in
                // every mode.
                if (!cls_statics.p_eigenschaften.p_lite)
                   {
                    #region description

                    if (!String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.description))
                       {
                        #region tabellen_zeile_02

                        tabellen_zeile_02 = null;

                        tabellen_zeile_02 = new String[l_tabellen_zeile_02_anz];

                        tabellen_zeile_02[0] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
                        tabellen_zeile_02[1] = cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
                        tabellen_zeile_02[2] = "\"Beschreibung\"";
                        // The description is quoted directly without p_f_xml_text_aufbereiten,
                        // unlike the other detail values.
                        tabellen_zeile_02[3] = "\"" + l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.description + "\"";

                        cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_details, tabellen_zeile_02, 0);

                        #endregion tabellen_zeile_02
                       }

                    #endregion description

                    #region purchase_order_line_ref

                    // The purchase order line reference is shown under the label
                    // Auftragspositionsnr. whenever it is non-empty.
                    if (!String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.referenced_purch_order_line_ref))
                       {
                        #region tabellen_zeile_02

                        tabellen_zeile_02 = null;

                        tabellen_zeile_02 = new String[l_tabellen_zeile_02_anz];

                        tabellen_zeile_02[0] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
                        tabellen_zeile_02[1] = cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
                        tabellen_zeile_02[2] = "\"Auftragspositionsnr.\"";
                        tabellen_zeile_02[3] = "\"" + cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.referenced_purch_order_line_ref) + "\"";

                        cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_details, tabellen_zeile_02, 0);

                        #endregion tabellen_zeile_02
                       }

                    #endregion purchase_order_line_ref

                    #region buyer_accounting_reference

                    // The buyer's accounting reference gets its own detail row labelled
                    // Kontierungshinweis.
                    if (!String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.buyer_accounting_reference))
                       {
                        #region tabellen_zeile_02

                        tabellen_zeile_02 = null;

                        tabellen_zeile_02 = new String[l_tabellen_zeile_02_anz];

                        tabellen_zeile_02[0] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
                        tabellen_zeile_02[1] = cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
                        tabellen_zeile_02[2] = "\"Kontierungshinweis\"";
                        tabellen_zeile_02[3] = "\"" + cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.buyer_accounting_reference) + "\"";

                        cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_details, tabellen_zeile_02, 0);

                        #endregion tabellen_zeile_02
                       }

                    #endregion buyer_accounting_reference
                   }

                #region billing_start_date

                // The row appears only when a start date exists. The end date is appended after a
                // space-dash-space separator even when empty. Example: start S and end E give the
                // quoted text S - E; a missing end gives S followed by the separator.
                if (!String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date))
                   {
                    #region tabellen_zeile_02

                    tabellen_zeile_02 = null;

                    tabellen_zeile_02 = new String[l_tabellen_zeile_02_anz];

                    tabellen_zeile_02[0] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
                    tabellen_zeile_02[1] = cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
                    tabellen_zeile_02[2] = "\"Rechnungszeitraum\"";
                    tabellen_zeile_02[3] = "\"" + l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date + " - " + l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.end_date + "\"";

                    cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_details, tabellen_zeile_02, 0);

                    #endregion tabellen_zeile_02
                   }

                #endregion billing_start_date

                #region line_note

                // The line note is prepared with p_f_xml_text_aufbereiten and labelled Bemerkung.
                if (!String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_note))
                   {
                    #region tabellen_zeile_02

                    tabellen_zeile_02 = null;

                    tabellen_zeile_02 = new String[l_tabellen_zeile_02_anz];

                    tabellen_zeile_02[0] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
                    tabellen_zeile_02[1] = cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
                    tabellen_zeile_02[2] = "\"Bemerkung\"";
                    tabellen_zeile_02[3] = "\"" + cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.line_note) + "\"";

                    cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_details, tabellen_zeile_02, 0);

                    #endregion tabellen_zeile_02
                   }

                #endregion line_note

                #region attributes

                // A non-empty attribute list first adds a header row with an empty value cell. The
                // name and value rows follow only outside lite mode, so lite output shows the
                // header alone.
                if (l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count > 0)
                   {
                    #region tabellen_zeile_02

                    tabellen_zeile_02 = null;

                    tabellen_zeile_02 = new String[l_tabellen_zeile_02_anz];

                    tabellen_zeile_02[0] = l_BG_25_INVOICE_LINE.line_identifier.identifier;
                    tabellen_zeile_02[1] = cls_texte.p_f_xml_text_aufbereiten(l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);
                    tabellen_zeile_02[2] = "\"Weitere Informationen: \"";
                    tabellen_zeile_02[3] = String.Empty;

                    cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_details, tabellen_zeile_02, 0);

                    #endregion tabellen_zeile_02

                    if (!cls_statics.p_eigenschaften.p_lite)
                       {
                        anz_attribute = 0;

                        anz_attribute = l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count;

                        if (anz_attribute > 0)
                           {
                            foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES attribut in l_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
                               {
                                #region tabellen_zeile_02

                                tabellen_zeile_02 = null;

                                tabellen_zeile_02 = new String[l_tabellen_zeile_02_anz];

                                // Attribute rows leave cells 0 and 1 empty, which groups them
                                // under the header row that carries the identifiers.
                                tabellen_zeile_02[0] = String.Empty;
                                tabellen_zeile_02[1] = String.Empty;
                                tabellen_zeile_02[2] = "\"" + cls_texte.p_f_xml_text_aufbereiten(attribut.attribute_name) + "\"";
                                tabellen_zeile_02[3] = "\"" + cls_texte.p_f_xml_text_aufbereiten(attribut.attribute_value) + "\"";

                                cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_details, tabellen_zeile_02, 0);

                                #endregion tabellen_zeile_02
                               }
                           }
                       }
                   }

                #endregion attributes

                #endregion beschreibung

                #endregion tabellen_zeile_02
               }

            #endregion triviale Angaben
           }

        /// <summary>
        /// Fills invoice_issue_date from the node that the search helper returns for l_suchtext,
        /// converted by p_f_xml_node_datum_umwandeln. An existing value is kept, and then the node
        /// is neither recorded nor handed on for removal, so the first call that finds a date wins.
        /// </summary>
        internal void p_v_issuedate(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            XmlNode xml_node = null;

            String datum = null;

            #endregion init

            xml_node = null;

            // The list is passed by ref to this method's own parameter, so any reassignment by the
            // helper stays local to this call; changes to the list's contents are shared with the
            // caller.
            xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, l_suchtext, false);

            if (xml_node != null)
               {
                datum = String.Empty;

                datum = cls_texte.p_f_xml_node_datum_umwandeln(xml_node);

                // The date is converted before this check, but it is only used when the field is
                // still empty.
                if (String.IsNullOrEmpty(l_BG_00_INVOICE.invoice_issue_date))
                   {
                    l_BG_00_INVOICE.invoice_issue_date = datum;

                    // Records the field name, the value and the search text through
                    // cls_code_spez.p_v_listen_eintrag; the trailing false is passed unchanged.
                    cls_code_spez.p_v_listen_eintrag
                        (2, 1, "invoice_issue_date", l_BG_00_INVOICE.invoice_issue_date, l_suchtext, false);

                    // The node is handed to p_v_xml_node_aus_liste_loeschen together with the date
                    // and the shared list, but only when the date was taken over.
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_00_INVOICE.invoice_issue_date, l_liste_xml_nodes, xml_node);
                   }
               }

            xml_node = null;
           }

        /// <summary>
        /// Same pattern as p_v_issuedate, with the fixed search text taxpointdate and
        /// value_added_tax_point_date as the target.
        /// </summary>
        internal void p_v_taxpointdate(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            XmlNode xml_node = null;

            String datum = null;

            #endregion init

            xml_node = null;

            xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "taxpointdate", false);

            if (xml_node != null)
               {
                datum = String.Empty;

                datum = cls_texte.p_f_xml_node_datum_umwandeln(xml_node);

                if (String.IsNullOrEmpty(l_BG_00_INVOICE.value_added_tax_point_date))
                   {
                    l_BG_00_INVOICE.value_added_tax_point_date = datum;

                    cls_code_spez.p_v_listen_eintrag
                        (7, 1, "value_added_tax_point_date", l_BG_00_INVOICE.value_added_tax_point_date, "taxpointdate", false);

                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_00_INVOICE.value_added_tax_point_date, l_liste_xml_nodes, xml_node);
                   }
               }

            xml_node = null;
           }

        internal void p_v_duedate(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            XmlNode xml_node = null;

            #endregion init

            for (Byte b = 1; b == 1; b++)
               {
                xml_node = null;

                xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "duedate", false);

                if (xml_node == null)
                   {
                    break;
                   }

                cls_statics.p_eigenschaften.p_dummy = "TODO";
               }

            xml_node = null;
           }

        /// <summary>
        /// Acts only when exactly one node matches l_suchtext; zero or several matches leave
        /// buyer_reference untouched and remove nothing. The value is read from that one-node list.
        /// </summary>
        internal void p_v_buyerreference
            (
            cls_BG_00_INVOICE l_BG_00_INVOICE,
            List<XmlNode> l_liste_xml_nodes,
            String l_suchtext
            )
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            Int32 node_anz = 0;

            #endregion init

            xml_nodes = null;

            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                if (String.IsNullOrEmpty(l_BG_00_INVOICE.buyer_reference))
                   {
                    l_BG_00_INVOICE.buyer_reference
                        = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref xml_nodes, l_suchtext, false);


                    cls_code_spez.p_v_listen_eintrag
                        (
                        10,
                        1,
                        "buyer_reference",
                        l_BG_00_INVOICE.buyer_reference,
                        l_suchtext,
                        false
                        );
                   }

                // Unlike the date methods, the node is handed on for removal even when
                // buyer_reference was already set, so a single match is always consumed.
                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_suchtext, l_liste_xml_nodes, xml_nodes[0]);
               }

            xml_nodes = null;
           }

        internal void p_v_orderreference(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            XmlNode xml_node = null;

            String text = null;

            Int32 node_anz = 0;

            #endregion init

            xml_nodes = null;

            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "/*orderreference*/", "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 0)
               {
                xml_nodes = null;
                xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "orderreference", "");
                node_anz = 0;
                node_anz = xml_nodes.Count;
               }

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                if (String.IsNullOrEmpty(l_BG_00_INVOICE.purchase_order_reference))
                   {
                    // The purchase reference is the text found under the node for id and the sales
                    // reference the text found for salesorderid; both searches start at the same
                    // node.
                    l_BG_00_INVOICE.purchase_order_reference
                        = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(xml_node, "id");

                    cls_code_spez.p_v_listen_eintrag
                        (
                        13,
                        1,
                        "purchase_order_reference",
                        l_BG_00_INVOICE.purchase_order_reference,
                        "orderreference - id",
                        false
                        );
                   }

                if (String.IsNullOrEmpty(l_BG_00_INVOICE.sales_order_reference))
                   {
                    l_BG_00_INVOICE.sales_order_reference
                        = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(xml_node, "salesorderid");

                    cls_code_spez.p_v_listen_eintrag
                        (
                        14,
                        1,
                        "sales_order_reference",
                        l_BG_00_INVOICE.sales_order_reference,
                        "orderreference - salesorderid",
                        false
                        );
                   }

                // List.Remove is used directly here, and only when both references came from this
                // node. A partly used node stays in the list for the fallback below.
                if (!String.IsNullOrEmpty(l_BG_00_INVOICE.purchase_order_reference)
                    && !String.IsNullOrEmpty(l_BG_00_INVOICE.sales_order_reference))
                   {
                    l_liste_xml_nodes.Remove(xml_node);
                   }
               }

            if (String.IsNullOrEmpty(l_BG_00_INVOICE.sales_order_reference))
               {
                #region Einlesen SalesOrderReference

                text = String.Empty;

                // The helper's returned list replaces only this method's parameter; the caller's
                // variable still refers to its own list. Its out text overwrites
                // sales_order_reference even when that text is empty.
                l_liste_xml_nodes
                    = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains
                            (l_liste_xml_nodes, "orderreference", "issuerassignedid", 14, 1, out text);

                cls_meldungen.p_v_erreicht();

                l_BG_00_INVOICE.sales_order_reference = text;

                #endregion Einlesen SalesOrderReference
               }

            xml_nodes = null;
            xml_node = null;
           }

        /// <summary>
        /// Builds one cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS per node matching l_suchtext and
        /// adds it to the invoice. For each node the parameter l_liste_xml_nodes is replaced by
        /// that node's own descendant list, so the field searches see only the current document,
        /// while xml_nodes_haupt keeps the caller's list for the removals at the end. With the
        /// xrechnung structure, id, documentdescription, attachment and typecode are read first;
        /// every file then fills still-empty fields from issuerassignedid, uriid, typecode, name,
        /// formattedissuedatetime and the attachmentbinaryobject attributes.
        /// </summary>
        internal void p_v_additionaldocumentreference(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS BG_24 = null;

            List<XmlNode> xml_nodes = null;
            List<XmlNode> xml_nodes_erl = null;
            // Keeps a reference to the caller's list, because the parameter is reassigned for each
            // document inside the loop.
            List<XmlNode> xml_nodes_haupt = l_liste_xml_nodes;

            XmlNode xml_node_l0 = null;
            XmlNode xml_node_l1 = null;

            byte[] byte_array = null;

            Int32 node_anz = 0;
            Int32 node_anz_erl = 0;
            Int32 anz = 0;

            #endregion init

            xml_nodes_erl = null;
            xml_nodes_erl = new List<XmlNode>();

            xml_nodes = null;
            xml_nodes
                = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2
                    (l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz > 0)
               {
                anz = 0;

                foreach (XmlNode xml_node in xml_nodes)
                   {
                    // anz is the 1-based number of the current document and is the second argument
                    // of every p_v_listen_eintrag call for it.
                    anz += 1;

                    l_liste_xml_nodes = null;

                    l_liste_xml_nodes
                        = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node);

                    BG_24 = null;

                    BG_24 = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS(this);

                    // These reads come before the generic ones below, so with the xrechnung
                    // structure an id found here takes priority over issuerassignedid.
                    if (p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                       {
                        if (String.IsNullOrEmpty(BG_24.supporting_document_reference))
                           {
                            BG_24.supporting_document_reference
                                = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                        (ref l_liste_xml_nodes, "id", true);

                            cls_code_spez.p_v_listen_eintrag
                                (
                                122,
                                anz,
                                "supporting_document_reference",
                                BG_24.supporting_document_reference,
                                "id",
                                false
                                );
                           }

                        if (String.IsNullOrEmpty(BG_24.supporting_document_description))
                           {
                            BG_24.supporting_document_description
                                = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                        (ref l_liste_xml_nodes, "documentdescription", true);

                            cls_code_spez.p_v_listen_eintrag
                                (
                                123,
                                anz,
                                "supporting_document_description",
                                BG_24.supporting_document_description,
                                "documentdescription",
                                false
                                );
                           }

                        #region attached document

                        // The attachment's inner XML goes into p_attachment_inner_text, which is
                        // empty when no attachment node exists. Only inner XML without the text
                        // filename=" makes the attachment's string content become
                        // attached_document; with that text present, the file name is read only by
                        // the attachmentbinaryobject step further down.
                        if (String.IsNullOrEmpty(BG_24.attached_document))
                           {
                            XmlNode XN_attachment = null;

                            XN_attachment = null;
                            XN_attachment
                                = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1
                                    (ref l_liste_xml_nodes, "attachment", false);

                            BG_24.p_attachment_inner_text = String.Empty;

                            if (XN_attachment != null)
                               {
                                BG_24.p_attachment_inner_text = XN_attachment.InnerXml;
                               }

                            String text = String.Empty;

                            text = BG_24.p_attachment_inner_text;


                            if (!text.Contains(" filename=\""))
                               {
                                BG_24.attached_document
                                    = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                      (ref l_liste_xml_nodes, "attachment", true);


                                cls_code_spez.p_v_listen_eintrag
                                    (
                                    125,
                                    anz,
                                    "attached_document",
                                    BG_24.attached_document,
                                    "attachment",
                                    false
                                    );
                               }
                           }

                        #endregion attached document

                        // In the xrechnung branch typecode is read here; the generic read further
                        // down runs only if this left it empty.
                        if (String.IsNullOrEmpty(BG_24.zgf_type_code))
                           {
                            BG_24.zgf_type_code
                                = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                      (ref l_liste_xml_nodes, "typecode", true);

                            cls_code_spez.p_v_listen_eintrag
                                (
                                122,
                                anz,
                                "zgf_type_code",
                                BG_24.zgf_type_code,
                                "typecode",
                                false
                                );
                           }
                       }

                    xml_node_l0 = null;
                    xml_node_l0
                        = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(xml_node, "attachment");

                    // issuerassignedid fills the reference only when no id was found earlier. The
                    // same value is copied to zgf_issuer_assigned_id when that is empty, keeping
                    // both fields consistent.
                    if (String.IsNullOrEmpty(BG_24.supporting_document_reference))
                       {
                        BG_24.supporting_document_reference
                            = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                    (ref l_liste_xml_nodes, "issuerassignedid", true);

                        cls_code_spez.p_v_listen_eintrag
                            (
                            122,
                            anz,
                            "supporting_document_reference",
                            BG_24.supporting_document_reference,
                            "issuerassignedid",
                            false
                            );

                        if (String.IsNullOrEmpty(BG_24.zgf_issuer_assigned_id))
                           {
                            BG_24.zgf_issuer_assigned_id = BG_24.supporting_document_reference;
                           }
                       }

                    // uriid supplies external_document_location and, when empty, zgf_uri as well.
                    if (String.IsNullOrEmpty(BG_24.external_document_location))
                       {
                        BG_24.external_document_location
                            = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                    (ref l_liste_xml_nodes, "uriid", true);

                        cls_code_spez.p_v_listen_eintrag
                            (
                            124,
                            anz,
                            "external_document_location",
                            BG_24.external_document_location,
                            "uriid",
                            false
                            );

                        if (String.IsNullOrEmpty(BG_24.zgf_uri))
                           {
                            BG_24.zgf_uri = BG_24.external_document_location;
                           }
                       }

                    if (String.IsNullOrEmpty(BG_24.zgf_type_code))
                       {
                        BG_24.zgf_type_code
                            = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                    (ref l_liste_xml_nodes, "typecode", true);

                        cls_code_spez.p_v_listen_eintrag
                            (
                            122,
                            anz,
                            "zgf_type_code",
                            BG_24.zgf_type_code,
                            "typecode",
                            false
                            );
                       }

                    // The name also serves as the description when none was found, which
                    // pr_v_enthaltene_dateien relies on for its Beschreibung column.
                    if (String.IsNullOrEmpty(BG_24.zgf_name))
                       {
                        BG_24.zgf_name
                            = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                    (ref l_liste_xml_nodes, "name", true);

                        cls_code_spez.p_v_listen_eintrag
                            (
                            123,
                            anz,
                            "zgf_name",
                            BG_24.zgf_name,
                            "name",
                            false
                            );

                        if (String.IsNullOrEmpty(BG_24.supporting_document_description))
                           {
                            BG_24.supporting_document_description = BG_24.zgf_name;
                           }
                       }

                    // formattedissuedatetime is read after p_v_erreicht is called and is recorded
                    // under the number 999.
                    if (String.IsNullOrEmpty(BG_24.zgf_formatted_issue_date_time))
                       {
                        cls_meldungen.p_v_erreicht();

                        BG_24.zgf_formatted_issue_date_time
                            = cls_xml_analyse.p_f_string_aus_nodes_contains_v1
                                    (ref l_liste_xml_nodes, "formattedissuedatetime", true);

                        cls_code_spez.p_v_listen_eintrag
                            (
                            999,
                            anz,
                            "zgf_formatted_issue_date_time",
                            BG_24.zgf_formatted_issue_date_time,
                            "formattedissuedatetime",
                            false
                            );
                       }

                    xml_node_l1 = null;
                    xml_node_l1
                        = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1
                            (ref l_liste_xml_nodes, "attachmentbinaryobject", false);

                    // File name and MIME code are taken from the binary-object element's OuterXml
                    // with search strings that include the leading space, the attribute name, the
                    // equals sign and the opening quote, such as space filename=".
                    if (xml_node_l1 != null)
                       {
                        String text = String.Empty;

                        text = " filename=\"";

                        BG_24.zgf_attached_document_dateiname
                            = cls_texte.p_f_attribut_aus_innerxml(xml_node_l1.OuterXml, text);

                        // The standard-side fields receive the library-side values only when still
                        // empty, so an earlier value wins.
                        if (String.IsNullOrEmpty(BG_24.attached_document_filename))
                           {
                            BG_24.attached_document_filename = BG_24.zgf_attached_document_dateiname;
                           }

                        text = String.Empty;

                        text = " mimecode=\"";

                        BG_24.zgf_attached_doc_mime_format
                            = cls_texte.p_f_attribut_aus_innerxml(xml_node_l1.OuterXml, text);

                        if (String.IsNullOrEmpty(BG_24.attached_document_mime_code))
                           {
                            BG_24.attached_document_mime_code = BG_24.zgf_attached_doc_mime_format;
                           }
                       }

                    byte_array = null;

                    // p_v_analysieren receives the document node and its number. Its byte array is
                    // kept only when it is non-null and non-empty, so a null or empty result
                    // leaves bits_bytes as it was.
                    byte_array = BG_24.p_v_analysieren(xml_node, anz);

                    if (byte_array != null)
                       {
                        if (byte_array.Length > 0)
                           {
                            BG_24.bits_bytes = byte_array;
                           }
                       }

                    // Type codes "0" and "50" copy the document reference into
                    // tender_or_lot_reference if that is still empty, so the first such document
                    // wins. "130" writes it into invoiced_object_identifier when that object
                    // exists. Any other code only adds the document to the list.
                    if (BG_24.zgf_type_code == "0")
                       {
                        if (String.IsNullOrEmpty(l_BG_00_INVOICE.tender_or_lot_reference))
                           {
                            l_BG_00_INVOICE.tender_or_lot_reference = BG_24.supporting_document_reference;
                           }
                       }
                    else if (BG_24.zgf_type_code == "50")
                       {
                        if (String.IsNullOrEmpty(l_BG_00_INVOICE.tender_or_lot_reference))
                           {
                            l_BG_00_INVOICE.tender_or_lot_reference = BG_24.supporting_document_reference;
                           }
                       }
                    else if (BG_24.zgf_type_code == "130")
                       {
                        if (l_BG_00_INVOICE.invoiced_object_identifier != null)
                           {
                            l_BG_00_INVOICE.invoiced_object_identifier.identifier = BG_24.supporting_document_reference;
                           }
                       }

                    l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(BG_24);

                    // Nodes are collected and removed from the caller's list only after the loop,
                    // so that list is not changed while the matches are being enumerated.
                    xml_nodes_erl.Add(xml_node);
                   }

                node_anz_erl = 0;
                node_anz_erl = xml_nodes_erl.Count;

                if (node_anz_erl > 0)
                   {
                    foreach (XmlNode xml_node_erl in xml_nodes_erl)
                       {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, xml_nodes_haupt, xml_node_erl);
                       }
                   }
               }

            xml_nodes = null;
            xml_nodes_erl = null;
            xml_node_l0 = null;
            xml_node_l1 = null;
           }

        internal void p_v_paymentterms(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            XmlNode xml_node = null;

            #endregion init

            for (Byte b = 1; b == 1; b++)
               {
                xml_node = null;

                xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "paymentterms", false);

                if (xml_node == null)
                   {
                    break;
                   }
               }

            xml_node = null;
           }

        /// <summary>
        /// Analyses every node matching l_suchtext into a cls_BG_01_INVOICE_NOTE. Each note
        /// receives the current note count as its index, so successful notes are numbered 0, 1, 2
        /// in order. Only notes whose p_f_analysieren returns true are added, and their nodes are
        /// removed after the loop.
        /// </summary>
        internal void p_v_note(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            cls_BG_01_INVOICE_NOTE BG_01 = null;

            List<XmlNode> xml_nodes = null;
            List<XmlNode> xml_nodes_entfernen = null;

            Boolean ergebnis = false;

            Int32 node_anz = 0;
            Int32 node_anz_entfernen = 0;

            #endregion init

            xml_nodes_entfernen = null;
            xml_nodes_entfernen = new List<XmlNode>();

            xml_nodes = null;

            xml_nodes
                = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz > 0)
               {
                foreach (XmlNode xml_node in xml_nodes)
                   {
                    #region CreditNote Knoten überspringen

                    // For credit notes, any matching node whose local name contains credit is
                    // skipped and stays in the list.
                    if (l_BG_00_INVOICE.bits_invoice_type == InvoiceType.CreditNote)
                       {
                        if (xml_node.LocalName.ToLower().Contains("credit"))
                           {
                            continue;
                           }
                       }

                    #endregion CreditNote Knoten überspringen

                    #region analysieren

                    BG_01 = null;

                    BG_01 = new cls_BG_01_INVOICE_NOTE(this);

                    ergebnis = false;
                    // A note whose analysis fails is dropped, and its node stays available to
                    // later extractors.
                    ergebnis = BG_01.p_f_analysieren(xml_node, l_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count);

                    if (ergebnis)
                       {
                        #region hinzufügen "Hinweis"

                        l_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Add(BG_01);

                        xml_nodes_entfernen.Add(xml_node);

                        #endregion hinzufügen "Hinweis"
                       }

                    #endregion analysieren
                   }

                node_anz_entfernen = 0;
                node_anz_entfernen = xml_nodes_entfernen.Count;

                if (node_anz_entfernen > 0)
                   {
                    foreach (XmlNode xml_node_entfernen in xml_nodes_entfernen)
                       {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node_entfernen);
                       }
                   }
               }

            BG_01 = null;
            xml_nodes = null;
            xml_nodes_entfernen = null;
           }

        /// <summary>
        /// Fills BG_02_PROCESS_CONTROL in one of three ways, depending on how many nodes match
        /// l_suchtext. With none, every customizationid node is analysed in list order into the
        /// same object. With one, that node is analysed. With several, only the first whose
        /// parent's lowercased local name contains invoice is used. Each node whose analysis
        /// succeeds is handed on for removal.
        /// </summary>
        internal void p_v_processcontrol(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            List<XmlNode> customizations = null;

            XmlNode xml_node = null;

            Boolean ergebnis = false;

            Int32 node_anz = 0;
            Int32 anz_customisations = 0;

            #endregion init

            #region Rechnung processcontrol analysieren, falls vorhanden

            xml_nodes = null;

            xml_nodes
                = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 0)
               //Process Control vom Standard
               {
                #region BusinessProcessSpecifiedDocumentContextParameter bzw. CustomizationSpecifiedDocumentContextParameter

                customizations = null;

                // This fallback search uses the fixed text customizationid, regardless of
                // l_suchtext.
                customizations =
                    cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "customizationid", "");

                anz_customisations = 0;
                anz_customisations = customizations.Count;

                if (anz_customisations > 0)
                   {
                    foreach (XmlNode customization in customizations)
                       {
                        ergebnis = false;
                        ergebnis
                            = l_BG_00_INVOICE.BG_02_PROCESS_CONTROL.p_f_analysieren(customization);

                        if (ergebnis)
                           {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, customization);
                           }
                       }
                   }

                #endregion BusinessProcessSpecifiedDocumentContextParameter bzw. CustomizationSpecifiedDocumentContextParameter
               }
            else if (node_anz == 1)
               //Process Control in der Invoice als customizationid
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_02_PROCESS_CONTROL.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }
               }
            else if (node_anz > 1)
               //Process Control in der Invoice als customizationid
               {
                anz_customisations = 0;
                anz_customisations = xml_nodes.Count;

                if (anz_customisations > 0)
                   {
                    foreach (XmlNode customization in xml_nodes)
                       {
                        //child und parent sind beide /Invoice/cbc:CustomizationID
                        if (!customization.ParentNode.LocalName.ToLower().Contains("invoice"))  //Invoice steht für Invoice oder CreditNote
                           {
                            continue;
                           }
                        else
                           {
                            ergebnis = false;
                            ergebnis
                                = l_BG_00_INVOICE.BG_02_PROCESS_CONTROL.p_f_analysieren(customization);

                            if (ergebnis)
                               {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, customization);
                               }

                            break;
                           }
                       }
                   }
               }

            #endregion Rechnung processcontrol analysieren, falls vorhanden

            #region Ende

            xml_nodes = null;
            customizations = null;
            xml_node = null;

            #endregion Ende
           }

        /// <summary>
        /// Creates one cls_BG_03_PRECEDING_INVOICE_REFERENCE per billingreference node. Only when
        /// there is no such node does it search invoicedocumentreference instead. Successful
        /// references are added in node order, and their nodes are removed after the loops.
        /// </summary>
        internal void p_v_billingreference(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            cls_BG_03_PRECEDING_INVOICE_REFERENCE BG_03 = null;

            List<XmlNode> xml_nodes = null;
            List<XmlNode> xml_nodes_entfernen = null;

            Boolean ergebnis = false;

            Int32 node_anz = 0;
            Int32 node_anz_entfernen = 0;

            #endregion init

            #region Hauptblock

            #region prepare

            xml_nodes_entfernen = null;
            xml_nodes_entfernen = new List<XmlNode>();

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "billingreference", "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            #endregion prepare

            if (node_anz > 0)
               {
                foreach (XmlNode xml_node in xml_nodes)
                   {
                    #region CreditNoteDocumentReference etc.

                    BG_03 = null;

                    BG_03 = new cls_BG_03_PRECEDING_INVOICE_REFERENCE(this);

                    ergebnis = false;
                    // Only references whose analysis returns true are kept; the others stay
                    // unrecorded and their nodes remain.
                    ergebnis = BG_03.p_f_analysieren(xml_node);

                    if (ergebnis)
                       {
                        l_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Add(BG_03);

                        xml_nodes_entfernen.Add(xml_node);
                       }

                    #endregion CreditNoteDocumentReference etc.
                   }
               }
            else if (node_anz == 0)
               //Manche xml Dateien enthalten statt BillingReference InvoiceDocumentReference
               {
                xml_nodes = null;

                xml_nodes
                    = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "invoicedocumentreference", "");

                node_anz = 0;
                node_anz = xml_nodes.Count;

                if (node_anz > 0)
                    {
                    foreach (XmlNode xml_node in xml_nodes)
                       {
                        #region CreditNoteDocumentReference etc.

                        BG_03 = null;

                        BG_03 = new cls_BG_03_PRECEDING_INVOICE_REFERENCE(this);

                        ergebnis = false;
                        ergebnis = BG_03.p_f_analysieren(xml_node);

                        if (ergebnis)
                           {
                            l_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Add(BG_03);

                            xml_nodes_entfernen.Add(xml_node);
                           }

                        #endregion CreditNoteDocumentReference etc.
                       }
                   }
               }

            #region xml_nodes_entfernen

            // Both search paths share this removal list, so whichever branch ran, its successful
            // nodes are taken out here.
            node_anz_entfernen = 0;
            node_anz_entfernen = xml_nodes_entfernen.Count;

            if (node_anz_entfernen > 0)
               {
                foreach (XmlNode xml_node in xml_nodes_entfernen)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node);
                   }
               }

            #endregion xml_nodes_entfernen

            #endregion Hauptblock

            #region Ende

            BG_03 = null;
            xml_nodes = null;
            xml_nodes_entfernen = null;

            #endregion Ende
           }

        /// <summary>
        /// Exactly one node matching l_suchtext is analysed into BG_04_SELLER. No match or several
        /// matches leave the seller as it is and remove nothing.
        /// </summary>
        internal void p_v_supplier(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            XmlNode xml_node = null;

            Int32 node_anz = 0;

            Boolean ergebnis = false;

            #endregion init

            xml_nodes = null;

            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_04_SELLER.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }
               }

            xml_nodes = null;
            xml_node = null;
           }

        /// <summary>
        /// Same single-match rule as p_v_supplier, with BG_07_BUYER as the target.
        /// </summary>
        internal void p_v_customer(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            XmlNode xml_node = null;

            Int32 node_anz = 0;

            Boolean ergebnis = false;

            #endregion init

            xml_nodes = null;

            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_07_BUYER.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }
               }

            xml_nodes = null;
            xml_node = null;
           }

        /// <summary>
        /// Analyses a single payee node and then a single invoicee node, both into BG_10_PAYEE, so
        /// when both exist the invoicee analysis runs second on the same object. Each step acts
        /// only on exactly one match.
        /// </summary>
        internal void p_v_payee(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            XmlNode xml_node = null;

            Int32 node_anz = 0;

            Boolean ergebnis = false;

            #endregion init

            #region payee

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "payee", "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_10_PAYEE.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }

                l_BG_00_INVOICE.BG_10_PAYEE = l_BG_00_INVOICE.BG_10_PAYEE;
               }

            #endregion payee

            #region invoicee

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "invoicee", "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_10_PAYEE.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }
               }

            #endregion invoicee

            #region Ende

            xml_nodes = null;
            xml_node = null;

            #endregion Ende
           }

        /// <summary>
        /// Tries taxrepresentativetradeparty first. The shorter taxrepresentativeparty is searched
        /// only when the first search does not return exactly one node, which includes returning
        /// several.
        /// </summary>
        internal void p_v_taxrepresentativeparty(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            XmlNode xml_node = null;

            Int32 node_anz = 0;

            Boolean ergebnis = false;

            #endregion init

            #region taxrepresentativeparty

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "taxrepresentativetradeparty", "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }
               }
            else
               {
                xml_nodes = null;
                xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "taxrepresentativeparty", "");

                node_anz = 0;
                node_anz = xml_nodes.Count;

                if (node_anz == 1)
                   {
                    xml_node = null;

                    xml_node = xml_nodes[0];

                    ergebnis = false;
                    ergebnis = l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_f_analysieren(xml_node);

                    if (ergebnis)
                       {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                       }
                   }
               }

            #endregion taxrepresentativeparty

            #region Ende

            xml_nodes = null;
            xml_node = null;

            #endregion Ende
           }

        /// <summary>
        /// Uses p_f_liste_xml_nodes_aus_nodes_ends_with_v2 rather than the contains variant used by
        /// most extractors. Exactly one match is analysed into BG_13_DELIVERY_INFORMATION and
        /// handed on for removal on success.
        /// </summary>
        internal void p_v_delivery(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            XmlNode xml_node = null;

            Int32 node_anz = 0;

            Boolean ergebnis = false;

            #endregion init

            #region Lieferung

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }
               }

            #endregion Lieferung

            #region Ende

            xml_nodes = null;
            xml_node = null;

            #endregion Ende
           }

        /// <summary>
        /// A single period node is analysed into BG_13_DELIVERY_INFORMATION, the same object the
        /// delivery step fills. With several matches nothing is analysed: after
        /// p_v_hier_noch_mal_pruefen is called, the first node whose parent's lowercased local name
        /// is exactly invoice is only taken out of the list.
        /// </summary>
        internal void p_v_period(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            XmlNode xml_node = null;

            Int32 node_anz = 0;
            Int32 node_anz_laeuft = 0;

            Boolean ergebnis = false;

            #endregion init

            #region Buchungszeitpunkt

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "period", "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }
               }
            else if (node_anz > 1)
               {
                node_anz_laeuft = 0;
                node_anz_laeuft = xml_nodes.Count;

                if (node_anz_laeuft > 0)
                   {
                    cls_meldungen.p_v_hier_noch_mal_pruefen();

                    foreach (XmlNode xml_node_laeuft in xml_nodes)
                       {
                        if (xml_node_laeuft.ParentNode.LocalName.ToLower() != "invoice")
                           {
                            continue;
                           }

                        // List.Remove is used directly, so this node is consumed without any of
                        // its values being read.
                        l_liste_xml_nodes.Remove(xml_node_laeuft);

                        break;
                       }
                   }
               }

            #endregion Buchungszeitpunkt

            #region Ende

            xml_nodes = null;
            xml_node = null;

            #endregion Ende
           }

        /// <summary>
        /// A single match from the ends-with search is analysed into BG_16_PAYMENT_INSTRUCTION with
        /// index 0. Its node is handed on for removal only when the analysis returns true; several
        /// matches are ignored.
        /// </summary>
        internal void p_v_paymentmeans(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            Int32 node_anz = 0;

            Boolean liste_loeschen_ausfuehren = false;

            #endregion init

            #region Zahlung

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                liste_loeschen_ausfuehren = false;
                liste_loeschen_ausfuehren = l_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_f_analysieren(xml_nodes[0], 0);

                if (liste_loeschen_ausfuehren)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_nodes[0]);
                   }
               }

            #endregion Zahlung

            #region Ende

            xml_nodes = null;

            #endregion Ende
           }

        /// <summary>
        /// Splits allowance/charge nodes by the text of the node that
        /// p_f_xml_node_aus_node_contains_rekursiv returns for indicator. Exactly "false" creates a
        /// cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES and exactly "true" a
        /// cls_BG_21_DOCUMENT_LEVEL_CHARGES. The comparison is case- and whitespace-sensitive, so
        /// "True" or " true" create neither and nothing is handed on. Each new entry gets the
        /// current list count as its index; for example, the third allowance gets 2.
        /// </summary>
        internal void p_v_allowancecharge
            (
            cls_BG_00_INVOICE l_BG_00_INVOICE,
            List<XmlNode> l_liste_xml_nodes
            )
           {
            #region init

            cls_startwerte.p_v_default();

            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES BG_20 = null;
            cls_BG_21_DOCUMENT_LEVEL_CHARGES BG_21 = null;

            List<XmlNode> xml_nodes_allowance_charge = null;

            XmlNode xml_node_indicator = null;

            Int32 node_anz_allowance_charge = 0;

            Boolean ergebnis = false;

            #endregion init

            #region Zu- und Abschlage

            xml_nodes_allowance_charge = null;

            xml_nodes_allowance_charge
                = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "allowancecharge", "");

            node_anz_allowance_charge = 0;
            node_anz_allowance_charge = xml_nodes_allowance_charge.Count;

            if (node_anz_allowance_charge > 0)
               {
                foreach (XmlNode xml_node_allowance_charge in xml_nodes_allowance_charge)
                   {
                    cls_meldungen.p_v_hier_noch_mal_pruefen();

                    xml_node_indicator = null;

                    xml_node_indicator
                        = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(xml_node_allowance_charge, "indicator");

                    // A node without an indicator is skipped and stays in the list.
                    if (xml_node_indicator != null)
                       {
                        if (xml_node_indicator.InnerText == "false")
                           {
                            #region Abschlag

                            BG_20 = null;

                            BG_20 = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES(this, null);

                            ergebnis = false;
                            ergebnis = BG_20.p_f_analysieren
                                            (
                                            xml_node_allowance_charge,
                                            l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count
                                            );

                            if (ergebnis)
                               {
                                l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(BG_20);

                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node_allowance_charge);
                               }

                            #endregion Abschlag
                           }
                        else if (xml_node_indicator.InnerText == "true")
                           {
                            #region Zuschlag

                            BG_21 = null;

                            BG_21 = new cls_BG_21_DOCUMENT_LEVEL_CHARGES(this, null);

                            ergebnis = false;
                            ergebnis = BG_21.p_f_analysieren
                                            (
                                            xml_node_allowance_charge,
                                            l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count
                                            );

                            if (ergebnis)
                               {
                                l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(BG_21);

                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node_allowance_charge);
                               }

                            #endregion Zuschlag
                           }
                       }
                   }
               }

            #endregion Zu- und Abschlage

            #region Ende

            xml_nodes_allowance_charge = null;
            xml_node_indicator = null;

            #endregion Ende
           }

        /// <summary>
        /// Exactly one node matching l_suchtext is analysed into BG_22_DOCUMENT_TOTALS; otherwise
        /// nothing changes.
        /// </summary>
        internal void p_v_legalmonetarytotal(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, String l_suchtext)
           {
            #region init

            cls_startwerte.p_v_default();

            List<XmlNode> xml_nodes = null;

            XmlNode xml_node = null;

            Int32 node_anz = 0;

            Boolean ergebnis = false;

            #endregion init

            #region legalmonetarytotal

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, l_suchtext, "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz == 1)
               {
                xml_node = null;

                xml_node = xml_nodes[0];

                ergebnis = false;
                ergebnis = l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.p_f_analysieren(xml_node);

                if (ergebnis)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node);
                   }
               }

            #endregion legalmonetarytotal

            #region Ende

            xml_nodes = null;
            xml_node = null;

            #endregion Ende
           }

        /// <summary>
        /// Each matching node whose own local name contains taxtotal becomes a
        /// cls_BG_23_VAT_BREAKDOWN indexed by the current breakdown count; any other match is
        /// skipped. Several taxtotal nodes therefore give several breakdown entries. Successful
        /// nodes are removed after the loop.
        /// </summary>
        internal void p_v_taxtotal(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            cls_BG_23_VAT_BREAKDOWN BG_23 = null;

            List<XmlNode> xml_nodes = null;
            List<XmlNode> xml_nodes_entfernen = null;

            Int32 node_anz = 0;

            Boolean ergebnis = false;

            #endregion init

            #region analysieren

            xml_nodes = null;
            xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "taxtotal", "");

            node_anz = 0;
            node_anz = xml_nodes.Count;

            if (node_anz > 0)
               {
                xml_nodes_entfernen = null;
                xml_nodes_entfernen = new List<XmlNode>();

                foreach (XmlNode xml_node in xml_nodes)
                   {
                    if (!xml_node.LocalName.ToLower().Contains("taxtotal"))
                       {
                        continue;
                       }

                    #region BG_23 generieren

                    BG_23 = null;

                    BG_23 = new cls_BG_23_VAT_BREAKDOWN(this);

                    ergebnis = false;
                    ergebnis = BG_23.p_f_analysieren(xml_node, l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count);

                    if (ergebnis)
                       {
                        l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(BG_23);

                        xml_nodes_entfernen.Add(xml_node);
                       }
                    #endregion BG_23 generieren
                   }

                #region erledigte Knoten entfernen

                // An empty removal list simply makes this loop do nothing, so no count check is
                // needed.
                foreach (XmlNode xml_node_entfernen in xml_nodes_entfernen)
                   {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, xml_node_entfernen);
                   }

                #endregion erledigte Knoten entfernen
               }

            #endregion analysieren

            #region Ende

            BG_23 = null;

            xml_nodes = null;

            #endregion Ende
           }

        /// <summary>
        /// Creates a top-level cls_BG_25_INVOICE_LINE for each invoiceline node, or for each
        /// creditnoteline node when the invoice is a credit note and no invoiceline matched. Nodes
        /// whose lowercased local name is not exactly the expected one (creditnoteline for credit
        /// notes, invoiceline otherwise) are skipped. A credit note whose search returned
        /// invoiceline nodes therefore processes none of them.
        /// </summary>
        internal void p_v_invoiceline(cls_BG_00_INVOICE l_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
           {
            #region init

            cls_startwerte.p_v_default();

            cls_BG_25_INVOICE_LINE BG_25 = null;

            List<XmlNode> xml_nodes_verarbeitet = null;

            Int32 node_anz = 0;

            Boolean ergebnis = false;

            #endregion init

            #region analysieren

            #region invoicelines

            xml_nodes_verarbeitet = null;
            xml_nodes_verarbeitet
                = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "invoiceline", "");

            node_anz = 0;
            node_anz = xml_nodes_verarbeitet.Count;

            if (node_anz == 0)
               {
                #region TRY SupplyChainTradeTransaction creditnoteline

                if (l_BG_00_INVOICE.bits_invoice_type == InvoiceType.CreditNote)
                   {
                    xml_nodes_verarbeitet = null;
                    xml_nodes_verarbeitet
                        = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "creditnoteline", "");

                    node_anz = 0;
                    node_anz = xml_nodes_verarbeitet.Count;
                   }

                #endregion TRY SupplyChainTradeTransaction creditnoteline
               }

            if (node_anz > 0)
                {
                foreach (XmlNode xml_node_verarbeitet in xml_nodes_verarbeitet)
                   {
                    #region nur bei CreditNote nicht einen invoiceline Knoten verarbeiten

                    if (l_BG_00_INVOICE.bits_invoice_type == InvoiceType.CreditNote)
                       {
                        if (xml_node_verarbeitet.LocalName.ToLower() != "creditnoteline")
                           {
                            cls_meldungen.p_v_erreicht();

                            continue;
                           }
                       }
                    else
                       {
                        if (xml_node_verarbeitet.LocalName.ToLower() != "invoiceline")
                           {
                            cls_meldungen.p_v_erreicht();

                            continue;
                           }
                       }

                    #endregion nur bei CreditNote nicht einen invoiceline Knoten verarbeiten

                    BG_25 = null;

                    BG_25 = new cls_BG_25_INVOICE_LINE(this);

                    BG_25.bits_ebene = 1;
                    // bits_index is 1-based, while the index passed to p_f_analysieren is 0-based.
                    // With two lines already added, the new line gets bits_index 3 and analysis
                    // index 2. Level 1 and parent 0 mark it as a top-level line.
                    BG_25.bits_index = l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count + 1;
                    BG_25.bits_parent_index = 0;

                    ergebnis = false;
                    ergebnis
                        = BG_25.p_f_analysieren(xml_node_verarbeitet, l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count, 0);

                    // Only successfully analysed lines are added and handed on for removal; a
                    // failed line leaves its node in the list.
                    if (ergebnis)
                       {
                        l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Add(BG_25);

                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(ergebnis, l_liste_xml_nodes, xml_node_verarbeitet);
                       }
                   }
               }

            #endregion invoicelines
            #endregion analysieren

            #region Ende

            BG_25 = null;

            xml_nodes_verarbeitet = null;

            #endregion Ende
           }

        /// <summary>
        /// Decides whether the check named l_tn_name runs. In oeffnen mode every check runs; in neu
        /// and neu_von mode the result is the Checked state of the top-level tree node with that
        /// key; any other mode returns false. A null creation form or an empty name sets the stop
        /// flag and returns false.
        /// </summary>
        internal Boolean p_f_pruefung_ausfuehren(String l_tn_name)
           {
            #region init

            cls_startwerte.p_v_default();

            Boolean OK = false;

            Int32 anz_log = 0;

            #endregion init

            OK = false;

            #region prüfen

            for (Byte b = 1; b == 1; b++)
               {
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                anz_log += 1;

                if (p_frm_rechnung_erstellen_03 == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(false, true, false, $"{anz_log}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                anz_log += 1;

                if (String.IsNullOrEmpty(l_tn_name))
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(false, true, false, $"{anz_log}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }
               }

            if (cls_statics.p_eigenschaften.p_stop)
               {
                return OK;
               }
            #endregion prüfen

            #region bearbeiten

            for (Byte b = 1; b == 1; b++)
               {
                if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.oeffnen)
                   {
                    OK = true;
                   }
                else if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu)
                   {
                    if (p_frm_rechnung_erstellen_03 != null)
                       {
                        // The string indexer of TreeNodeCollection returns null for an unknown
                        // key, so l_tn_name must be the key of an existing top-level node.
                        if (p_frm_rechnung_erstellen_03.p_trv.Nodes[l_tn_name].Checked)
                           {
                            OK = true;
                           }
                       }
                   }
                else if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.neu_von)
                   {
                    if (p_frm_rechnung_erstellen_03 != null)
                       {
                        if (p_frm_rechnung_erstellen_03.p_trv.Nodes[l_tn_name].Checked)
                           {
                            OK = true;
                           }
                       }
                   }
               }

            #endregion bearbeiten

            #region Ende

            return OK;

            #endregion Ende
           }

        /// <summary>
        /// Prepares the object for a new run without a file. It stores the mode, initialises both
        /// format handlers again with this object and creates fresh, empty containers. Here
        /// p_dt_enthaltene_dateien and p_dt_csv_ausgabe_tabelle get no columns; only the
        /// path-taking overload sizes them. The result is true unless something throws.
        /// </summary>
        internal Boolean p_f_initialisieren(pc_enum.ausfuehrung_modus l_en_ausfuehrung_modus)
           {
            #region init

            cls_startwerte.p_v_default();

            Boolean OK = false;

            Boolean lite_ausfuehren = false;

            #endregion init

            #region bearbeiten

            for (Byte b = 1; b == 1; b++)
               {
                p_en_ausfuehrung_modus = pc_enum.ausfuehrung_modus.none;
                p_en_ausfuehrung_modus = l_en_ausfuehrung_modus;

                lite_ausfuehren = false;
                lite_ausfuehren = p_xrechnung.p_f_initialisieren(this);

                lite_ausfuehren = false;
                lite_ausfuehren = p_zugferd.p_f_initialisieren(this);

                //p_dt_enthaltene_dateien
                #region p_dt_enthaltene_dateien

                p_dt_enthaltene_dateien = null;
                p_dt_enthaltene_dateien = new DataTable();

                #endregion p_dt_enthaltene_dateien

                p_liste_ausgabetabellen = null;

                p_liste_ausgabetabellen
                    = cls_listen.p_f_liste_erstellen_ausgabetabellen_cls_tabellen_rechnung_02(this);

                p_dt_csv_ausgabe_tabelle = null;
                p_dt_csv_ausgabe_tabelle = new DataTable();

                p_liste_datenbank_tabellen = null;

                p_liste_datenbank_tabellen
                    = cls_listen.p_f_liste_erstellen_datenbank_tabellen();

                p_liste_steuersaetze = null;
                p_liste_steuersaetze = new cls_liste_steuersaetze();

                //p__liste_meldungen
                #region p__liste_meldungen

                p_liste_meldungen = null;
                p_liste_meldungen = new List<string>();

                #endregion p__liste_meldungen

                OK = true;
               }

            #endregion bearbeiten

            return OK;
           }

        /// <summary>
        /// Full initialisation for analysing one file. It runs the other overload first, repeats
        /// the mode and handler setup, gives p_dt_enthaltene_dateien its two columns, rebuilds the
        /// output table list and sizes the CSV table from it, then stores the path. A null list
        /// sets the stop flag and returns false, skipping the later steps. The path must be a valid
        /// path string, because new FileInfo runs outside any try and throws for null, empty or
        /// malformed paths; the file itself need not exist yet.
        /// </summary>
        internal Boolean p_f_initialisieren(pc_enum.ausfuehrung_modus l_en_ausfuehrung_modus, String l_xml_datei)
           {
            #region init

            cls_startwerte.p_v_default();

            Boolean OK = false;

            Boolean lite_ausfuehren = false;

            Int32 anz_log = 0;
            Int32 stop_nr = 0;

            #endregion init

            #region bearbeiten

            for (Byte b = 1; b == 1; b++)
               {
                p_f_initialisieren(l_en_ausfuehrung_modus);

                #region bearbeiten

                p_en_ausfuehrung_modus = pc_enum.ausfuehrung_modus.none;
                p_en_ausfuehrung_modus = l_en_ausfuehrung_modus;

                lite_ausfuehren = false;
                lite_ausfuehren = p_xrechnung.p_f_initialisieren(this);

                lite_ausfuehren = false;
                lite_ausfuehren = p_zugferd.p_f_initialisieren(this);

                //p_dt_enthaltene_dateien
                #region dt_enthaltene_dateien

                p_dt_enthaltene_dateien = null;
                p_dt_enthaltene_dateien = new DataTable();

                try
                   {
                    anz_log += 1;

                    // These two columns match the two values per row that pr_v_enthaltene_dateien
                    // adds.
                    p_dt_enthaltene_dateien.Columns.Add("Dateiname");
                    p_dt_enthaltene_dateien.Columns.Add("Beschreibung");
                   }
                catch (Exception ex)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
                   }

                #endregion dt_enthaltene_dateien

                #region liste_ausgabetabellen

                p_liste_ausgabetabellen = null;

                p_liste_ausgabetabellen
                    = cls_listen.p_f_liste_erstellen_ausgabetabellen_cls_tabellen_rechnung_02(this);

                stop_nr += 1;

                // The CSV sizing below reads this list, so a null list must stop here before it is
                // enumerated.
                if (p_liste_ausgabetabellen == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                #endregion liste_ausgabetabellen

                #region dt_csv_ausgabe_tabelle

                p_dt_csv_ausgabe_tabelle = null;
                p_dt_csv_ausgabe_tabelle = new DataTable();

                // Must come after p_liste_ausgabetabellen is rebuilt, since the width is taken
                // from it. The empty table created just before is replaced.
                p_dt_csv_ausgabe_tabelle
                    = pr_f_dt_fuer_csv_ausgabe_vorbereiten();

                stop_nr += 1;

                if (p_dt_csv_ausgabe_tabelle == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                #endregion dt_csv_ausgabe_tabelle

                #region liste_datenbank_tabellen

                p_liste_datenbank_tabellen = null;

                p_liste_datenbank_tabellen
                    = cls_listen.p_f_liste_erstellen_datenbank_tabellen();

                stop_nr += 1;

                if (p_liste_datenbank_tabellen == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                #endregion liste_datenbank_tabellen

                #region XML Datei

                //xml Datei
                p_xml_datei = l_xml_datei;

                //p_xml_datei_info
                p_xml_datei_info = null;
                // p_xml_datei and p_xml_datei_info are set last, after all list checks have
                // passed.
                p_xml_datei_info = new FileInfo(l_xml_datei);

                #endregion XML Datei

                #region Meldungen

                //p__liste_meldungen
                p_liste_meldungen = null;
                // Any messages from an earlier run are discarded by giving the object a new list.
                p_liste_meldungen = new List<string>();

                #endregion Meldungen

                #endregion bearbeiten

                OK = true;
               }

            #endregion bearbeiten

            return OK;
           }

        /// <summary>
        /// Runs the whole analysis of p_xml_datei in a fixed order. It locates the program folder,
        /// confirms the file exists and is well-formed, loads the library descriptor and an
        /// XmlDocument, detects the structure from the root, runs the matching handler, and builds
        /// the output tables and the embedded-file list. It then reports collected problems and can
        /// run plausibility checks and open the preview. It returns true only when the single-pass
        /// loop reaches its end; a break on the stop flag or an unrecognised structure returns
        /// false.
        /// </summary>
        internal Boolean p_f_analysieren(Boolean l_analyse_ausfuehren, Boolean l_vorschau_anzeigen)
           {
            #region init

            cls_startwerte.p_v_default();

            Boolean OK = false;

            Boolean erfolgreich = false;

            Assembly assembly = null;
            FileInfo programm_info = null;

            String fqn = null;

            List<XmlNode> xml_nodes = null;

            List<XmlNode> cii_containers = null;

            String loggen = null;

            Int32 anz_log = 0;
            Int32 stop_nr = 0;

            #endregion init

            OK = false;

            erfolgreich = false;

            #region prüfen Eingaben

            for (Byte b = 1; b == 1; b++)
               {
                stop_nr += 1;

                // p_xml_datei is set by the path-taking p_f_initialisieren, which therefore has to
                // run first.
                if (String.IsNullOrEmpty(p_xml_datei))
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }
               }

            if (cls_statics.p_eigenschaften.p_stop)
               {
                return erfolgreich;
               }

            #endregion prüfen Einabgen

            #region bearbeiten

            for (Byte b = 1; b == 1; b++)
               {
                #region assembly

                try
                   {
                    anz_log += 1;

                    assembly = null;
                    // Each of the following steps checks its own result before the next one uses
                    // it, so a null assembly, location or FileInfo ends the loop instead of
                    // throwing later.
                    assembly = Assembly.GetExecutingAssembly();
                   }
                catch (Exception ex)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
                   }

                stop_nr += 1;

                if (assembly == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                #endregion assembly

                #region programm_info

                try
                   {
                    anz_log += 1;

                    fqn = String.Empty;
                    fqn = assembly.Location;
                   }
                catch (Exception ex)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
                   }

                stop_nr += 1;

                if (String.IsNullOrEmpty(fqn))
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                try
                   {
                    anz_log += 1;

                    programm_info = null;
                    programm_info = new FileInfo(fqn);
                   }
                catch (Exception ex)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
                   }

                stop_nr += 1;

                if (programm_info == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                try
                   {
                    anz_log += 1;

                    cls_statics.p_eigenschaften.p_programm_ordner = String.Empty;
                    // The folder of the running assembly is stored in the shared
                    // p_programm_ordner, where other classes can read it.
                    cls_statics.p_eigenschaften.p_programm_ordner 
                        = programm_info.DirectoryName;
                   }
                catch (Exception ex)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
                   }

                stop_nr += 1;

                if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_ordner))
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }
                #endregion programm_info

                #region Prüfung XML Datei

                #region Datei vorhanden ?

                OK = false;

                // Existence is checked before well-formedness, so a missing file stops here with
                // its own stop number.
                OK = File.Exists(p_xml_datei);

                stop_nr += 1;

                if (!OK)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                #endregion Datei vorhanden ?

                #region Meldungslisten leeren

                pr_enthaelt_formelle_fehler = false;

                // The shared list is emptied and then replaced by a new list, so messages left
                // from a previous file cannot trigger the warning below.
                cls_statics.p_eigenschaften.p_liste_meldungen_xml_einlesen_und_analysieren.Clear();
                cls_statics.p_eigenschaften.p_liste_meldungen_xml_einlesen_und_analysieren = new List<string>();

                #endregion Meldungslisten leeren

                #region Datei wohlgeformt ?

                OK = false;

                // Receives the path and null; a false result sets the stop flag and ends the
                // analysis.
                OK = cls_xml_pruefung.p_f_xml_pruefung_wohlgeformt(p_xml_datei, null);

                stop_nr += 1;

                if (!OK)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                #endregion Datei wohlgeformt ?

                #region analyse Datei

                #region xml_container

                p_zugferd_descriptor = null;
                // A null descriptor is logged and sets the stop flag, but the flag is cleared
                // right after, so analysis continues with the XmlDocument alone.
                p_zugferd_descriptor = cls_xml_code.p_f_invoice_descriptor_aus_datei(this, p_xml_datei);

                if (p_zugferd_descriptor == null)
                   {
                    p_v_meldung_loggen("Beim Laden der xml Datei ist ein Fehler aufgetreten.");
                   }

                stop_nr += 1;

                if (p_zugferd_descriptor == null)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    cls_statics.p_eigenschaften.p_stop = false;
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                // An Unknown type without a business process is only logged here. The structure
                // check below decides whether the file is rejected.
                if (p_zugferd_descriptor != null &&
                    p_zugferd_descriptor.Type == InvoiceType.Unknown &&
                    String.IsNullOrEmpty(p_zugferd_descriptor.BusinessProcess))
                   {
                    p_v_meldung_loggen("Die xml Datei konnte nicht eindeutig identifiziert werden.");
                   }

                #endregion xml_container

                #region p_xml_document

                p_xml_document = null;
                p_xml_document = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external DTDs or entities that
                // the file refers to.
                p_xml_document.XmlResolver = null;

                try
                   {
                    anz_log += 1;

                    OK = false;

                    loggen = String.Empty;

                    p_xml_document.Load(p_xml_datei);

                    OK = true;
                   }
                catch (Exception ex)
                   {
                    loggen = ex.Message;

                    cls_statics.p_eigenschaften.p_stop
                        = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
                   }

                // The exception message from Load is shown in an error box, the failure is logged,
                // and the stop flag then ends the analysis.
                if (!String.IsNullOrEmpty(loggen))
                   {
                    cls_msgbox.p_f_frm_msgbox_error_ok(loggen, false, null, true);
                   }

                if (!OK)
                   {
                    p_v_meldung_loggen("Beim Laden der xml Datei ist ein Fehler aufgetreten.");
                   }

                stop_nr += 1;

                if (!OK)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                #endregion p_xml_document

                #region empty_xml_nodes

                // Only element children of the document are collected. For well-formed XML that is
                // the single root element; the declaration, comments and processing instructions
                // are skipped.
                cii_containers = null;
                cii_containers = new List<XmlNode>();

                anz_log = 0;

                anz_log = p_xml_document.ChildNodes.Count;

                if (anz_log > 0)
                   {
                    foreach (XmlNode xml_node in p_xml_document.ChildNodes)
                       {
                        if (xml_node.NodeType != XmlNodeType.Element)
                           {
                            continue;
                           }

                        cii_containers.Add(xml_node);
                       }
                   }

                anz_log = 0;
                anz_log = cii_containers.Count;

                stop_nr += 1;

                // A document without any element child sets the stop flag.
                if (anz_log == 0)
                   {
                    cls_statics.p_eigenschaften.p_stop
                        = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                   }

                if (cls_statics.p_eigenschaften.p_stop)
                   {
                    break;
                   }

                #endregion empty_xml_nodes

                #region typ_einlesen

                p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.none;

                xml_nodes = null;

                // A root found by the contains search for crossindustryinvoice selects the
                // p_zugferd path. Otherwise the identisch search for invoice, and then for
                // creditnote, selects the p_xrechnung path.
                xml_nodes =
                    cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(cii_containers, "crossindustryinvoice", "");

                anz_log = 0;
                anz_log = xml_nodes.Count;

                if (anz_log == 1)
                   {
                    p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.zugferd;

                    // The handler receives the same XmlDocument and descriptor instances before
                    // its analysis, so it works on exactly what was loaded here.
                    p_zugferd.p_xml_document = null;
                    p_zugferd.p_xml_document = p_xml_document;
                    p_zugferd.p_zugferd_descriptor = null;
                    p_zugferd.p_zugferd_descriptor = p_zugferd_descriptor;

                    #region Analyse ZUGFeRD

                    OK = false;
                    OK = p_zugferd.p_f_analysieren(p_xml_datei);

                    stop_nr += 1;

                    if (!OK)
                       {
                        cls_statics.p_eigenschaften.p_stop
                            = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                       }

                    if (cls_statics.p_eigenschaften.p_stop)
                       {
                        break;
                       }

                    #endregion Analyse ZUGFeRD

                    #region Auswertung BG

                    OK = false;
                    // Output tables are built only after the handler succeeded. The embedded-file
                    // list then reads the supporting documents from the handler's p_BG_00_INVOICE.
                    OK = cls_ausgabetabellen.p_f_ausgabe_tabellen_erstellen_v2(this);

                    stop_nr += 1;

                    if (!OK)
                       {
                        cls_statics.p_eigenschaften.p_stop
                            = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                       }

                    if (cls_statics.p_eigenschaften.p_stop)
                       {
                        break;
                       }

                    #endregion Auswertung BG

                    #region Enthaltene Dateien

                    pr_v_enthaltene_dateien(p_zugferd.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS);

                    #endregion Enthaltene Dateien
                   }
                else
                   {
                    xml_nodes = null;

                    xml_nodes =
                        cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(cii_containers, "invoice", "");

                    anz_log = 0;
                    anz_log = xml_nodes.Count;

                    if (anz_log == 0)
                       {
                        xml_nodes = null;

                        xml_nodes =
                            cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(cii_containers, "creditnote", "");

                        anz_log = 0;
                        anz_log = xml_nodes.Count;
                       }

                    if (anz_log == 1)
                       {
                        p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.xrechnung;

                        p_xrechnung.p_xml_document = null;
                        p_xrechnung.p_xml_document = p_xml_document;
                        p_xrechnung.p_zugferd_descriptor = null;

                        // If loading the descriptor failed, a new empty InvoiceDescriptor is
                        // created and shared, so this handler never receives null.
                        if (p_zugferd_descriptor != null)
                           {
                            p_xrechnung.p_zugferd_descriptor = p_zugferd_descriptor;
                           }
                        else
                           {
                            if (p_xml_document != null)
                               {
                                p_zugferd_descriptor = new InvoiceDescriptor();

                                p_xrechnung.p_zugferd_descriptor = p_zugferd_descriptor;
                               }
                           }

                        #region Analyse xrechnung

                        OK = false;
                        OK = p_xrechnung.p_f_analysieren(p_xml_datei);

                        stop_nr += 1;

                        if (!OK)
                           {
                            cls_statics.p_eigenschaften.p_stop
                                = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                           }

                        if (cls_statics.p_eigenschaften.p_stop)
                           {
                            break;
                           }

                        #endregion Analyse xrechnung

                        #region Auswertung BG

                        anz_log = 0;
                        anz_log = pr_anz_ausgelesene_werte;

                        OK = false;
                        OK = cls_ausgabetabellen.p_f_ausgabe_tabellen_erstellen_v2(this);

                        stop_nr += 1;

                        if (!OK)
                           {
                            cls_statics.p_eigenschaften.p_stop
                                = cls_stop.p_f_err(true, true, false, $"{stop_nr}");
                           }

                        if (cls_statics.p_eigenschaften.p_stop)
                           {
                            break;
                           }

                        #endregion Auswertung BG

                        #region Enthaltene Dateien

                        // Same step as on the p_zugferd path, but fed from the p_xrechnung invoice
                        // object.
                        pr_v_enthaltene_dateien(p_xrechnung.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS);

                        #endregion Enthaltene Dateien
                       }
                    else
                       {
                        // Neither structure matched. An error box is shown and the loop is left,
                        // making the method return false, when the descriptor is null, has no
                        // business process or has type Unknown. A descriptor with a business
                        // process and a known type falls through without any handler analysis and
                        // still reaches the reporting and preview steps.
                        if (p_zugferd_descriptor == null || String.IsNullOrEmpty(p_zugferd_descriptor.BusinessProcess))
                           {
                            cls_msgbox.p_f_frm_msgbox_error_ok
                                (
                                "Die xml Datei konnte nicht eindeutig identifiziert werden."
                                + "\r\n"
                                + "Vermutlich ist es kein zulässiges E-Rechnung Format.",
                                true, null, true
                                );

                            break;
                           }
                        else
                           {
                            if (p_zugferd_descriptor.Type == InvoiceType.Unknown)
                               {
                                cls_msgbox.p_f_frm_msgbox_error_ok
                                    (
                                    "Die xml Datei konnte nicht eindeutig identifiziert werden."
                                    + "\r\n"
                                    + "Vermutlich ist es kein zulässiges E-Rechnung Format.",
                                    true, null, true
                                    );

                                break;
                               }
                           }
                       }
                   }

                #endregion typ_einlesen

                #region Mitteling zu Konvertierungsproblemen an den Nutzer

                // When the shared list has entries, a warning appears only if it contains the
                // exact conversion-error text, and the list is then cleared. This object's own
                // messages are reported only when the shared list is empty.
                if (cls_statics.p_eigenschaften.p_liste_meldungen_xml_einlesen_und_analysieren.Count > 0)
                   {
                    if (cls_statics.p_eigenschaften.p_liste_meldungen_xml_einlesen_und_analysieren.Contains("Beim Konvertieren sind Fehler aufgetreten."))
                       {
                        cls_msgbox.p_f_frm_msgbox_warnung_ok("Die xml Datei enthält formelle Fehler.", true, null, true);

                        cls_statics.p_eigenschaften.p_liste_meldungen_xml_einlesen_und_analysieren.Clear();
                       }
                   }
                else if (p_liste_meldungen.Count > 0)
                   {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok
                        (
                        "Beim Einlesen und Analysieren"
                        + "\r\n"
                        + "der xml Datei sind Fehler aufgetreten.",
                        true, null, true
                        );
                   }

                #endregion Mitteling zu Konvertierungsproblemen an den Nutzer
                #endregion analyse Datei

                #endregion Prüfung XML Datei

                #region Prüfung verschiedener Felder

                #region ausführen

                if (l_analyse_ausfuehren)
                   {
                    OK = false;

                    if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse)
                       {
                        // The plausibility result goes into OK but does not change the return
                        // value; the check also needs the analysis module flag to be active.
                        OK = cls_plausibilitaet.p_f_pruefung_ausfuehren(this);
                       }
                   }

                #endregion ausführen

                #region anzeigen

                if (l_vorschau_anzeigen)
                   {
                    pr_task_frm_rechnung_02 = null;

                    if (true)
                       {
                        pr_task_frm_rechnung_02 = new cls_thread_frm_rechnung_02(this);

                        // The preview runs through cls_thread_frm_rechnung_02 and starts only
                        // after the tables are ready.
                        pr_task_frm_rechnung_02.p_v_sta_thread();
                       }
                   }

                #endregion anzeigen

                #endregion Prüfung verschiedener Felder

                // Reached only when no break occurred, which makes this the single place where
                // success is set.
                erfolgreich = true;
               }

            #endregion bearbeiten

            #region Ende

            assembly = null;
            programm_info = null;

            xml_nodes = null;

            cii_containers = null;

            return erfolgreich;

            #endregion Ende
           }

        /// <summary>
        /// Releases everything tied to the current file. When called by a form other than the
        /// preview, or with null, a visible preview is closed through Invoke; if that throws, the
        /// method returns at once and nothing else is released. It then removes p_xml_datei from
        /// the list on p_frm_bedienung, disposes both tables and sets handlers, descriptor, forms
        /// and lists to null, so the object must be initialised again before reuse.
        /// </summary>
        internal void p_v_schliessen(Form l_form)
           {
            #region init

            cls_startwerte.p_v_default();

            Boolean OK = false;

            Int32 anz_log = 0;
            Int32 stop_nr = 0;

            #endregion init

            #region p_frm_rechnung_02

            // When the preview form itself is the caller, this block is skipped and the preview is
            // not closed from here.
            if (l_form != p_frm_rechnung_02 || l_form == null)
               {
                #region p_frm_rechnung_02

                if (p_frm_rechnung_02 != null)
                    {
                    if (p_frm_rechnung_02.Visible)
                       {
                        #region geändert

                        try
                            {
                            anz_log += 1;

                            OK = false;

                            // Invoke runs p_v_schliessen on the thread that owns the preview form,
                            // which can differ from the calling thread since the preview is
                            // started through its own thread class.
                            p_frm_rechnung_02.Invoke
                                (
                                (MethodInvoker)delegate ()
                                   {
                                    p_frm_rechnung_02.p_v_schliessen();
                                   }
                                );

                            OK = true;
                           }
                        catch (Exception ex)
                           {
                            cls_statics.p_eigenschaften.p_stop
                                = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
                           }

                        stop_nr += 1;

                        // A failed close leaves every table, list and reference in place for a
                        // later attempt.
                        if (!OK)
                            {
                            return;
                           }

                        #endregion geändert
                       }
                   }

                #endregion p_frm_rechnung_02
               }

            #endregion p_frm_rechnung_02

            #region frm_bedienung

            try
                {
                anz_log += 1;

                OK = false;

                // The removal also runs through Invoke on the owning thread. A failure only sets
                // the stop flag and does not stop the clean-up below.
                cls_statics.p_eigenschaften.p_frm_bedienung.Invoke
                    (
                    (MethodInvoker)delegate ()
                       {
                        cls_statics.p_eigenschaften.p_frm_bedienung.p_v_aus_der_liste_entfernen(p_xml_datei);
                       }
                    );

                OK = true;
               }
            catch (Exception ex)
                {
                cls_statics.p_eigenschaften.p_stop
                    = cls_try.p_f_err(ex, false, true, false, $"{anz_log}");
               }

            #endregion frm_bedienung

            #region Datentabellen

            // Each field takes the return value of p_f_dispose_datatable.
            p_dt_enthaltene_dateien = cls_dispose.p_f_dispose_datatable(p_dt_enthaltene_dateien);
            p_dt_csv_ausgabe_tabelle = cls_dispose.p_f_dispose_datatable(p_dt_csv_ausgabe_tabelle);

            #endregion Datentabellen

            #region rechnung_91

            // After this point the handlers and descriptor are null, so any extractor or CSV
            // method called on this object needs p_f_initialisieren first.
            p_xrechnung = null;
            p_zugferd = null;

            p_zugferd_descriptor = null;

            p_frm_rechnung_02 = null;
            p_frm_enthaltene_dateien = null;

            p_task_frm_enthaltene_dateien = null;

            #endregion rechnung_91

            #region p_dt_enthaltene_dateien

            p_dt_enthaltene_dateien = null;

            #endregion p_dt_enthaltene_dateien

            #region p_dt_csv_ausgabe_tabelle

            p_dt_csv_ausgabe_tabelle = null;

            #endregion p_dt_csv_ausgabe_tabelle

            #region p_liste_datenbank_tabellen

            p_liste_datenbank_tabellen = null;

            #endregion p_liste_datenbank_tabellen

            #region p_liste_ausgabetabellen

            p_liste_ausgabetabellen = null;

            #endregion p_liste_ausgabetabellen

            #region Meldungen

            p_liste_meldungen = null;

            #endregion Meldungen
           }

        #endregion methods
       }
   }

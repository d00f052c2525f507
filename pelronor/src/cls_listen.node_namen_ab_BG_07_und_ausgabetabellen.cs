/*
 * Builds label-to-field tables for the sections of an invoice form, and the set of empty output
 * tables, one per table type. Each field-list method returns a fresh list of cls_tn_tp_tag entries
 * made from three strings: a German display label, a data-group class name and a field name. The
 * entries are added in the order they should appear. The table builder loops over the values of
 * pc_enum.tabellen_typ and picks column headers for each type. It reports failures through the
 * shared stop flag cls_statics.p_eigenschaften.p_stop and returns null if that flag is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
    internal partial class cls_listen
    {
        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_07_BUYER()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            pr_l_return.Add(new cls_tn_tp_tag("Kennung", "cls_BG_07_BUYER", "identifier"));
            pr_l_return.Add(new cls_tn_tp_tag("Handelsname", "cls_BG_07_BUYER", "trading_name"));
            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 1", "cls_BG_07_BUYER", "address_line_2"));
            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 2", "cls_BG_07_BUYER", "address_line_3"));
            pr_l_return.Add(new cls_tn_tp_tag("Bundesland", "cls_BG_07_BUYER", "country_subdivision"));
            pr_l_return.Add(new cls_tn_tp_tag("E-Mail", "cls_BG_07_BUYER", "electronic_address"));
            pr_l_return.Add(new cls_tn_tp_tag("Umsatzsteuer-ID", "cls_BG_07_BUYER", "vat_identifier"));
            pr_l_return.Add(new cls_tn_tp_tag("Registernr.", "cls_BG_07_BUYER", "legal_registration_identifier"));
            pr_l_return.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_07_BUYER", "additional_legal_information"));

            return pr_l_return;
        }

        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_09_CONTACT()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            pr_l_return.Add(new cls_tn_tp_tag("Telefonnr.", "cls_BG_09_BUYER_CONTACT", "telephone_number"));
            pr_l_return.Add(new cls_tn_tp_tag("E-Mail", "cls_BG_09_BUYER_CONTACT", "email_address"));

            return pr_l_return;
        }

        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_10_PAYEE()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            // The payee description is stored under zgf_description, while the buyer list uses
            // additional_legal_information for the same "Weitere Informationen" label.
            pr_l_return.Add(new cls_tn_tp_tag("Kennung", "cls_BG_10_PAYEE", "identifier"));
            pr_l_return.Add(new cls_tn_tp_tag("Registernr.", "cls_BG_10_PAYEE", "legal_registration_identifier"));
            pr_l_return.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_10_PAYEE", "zgf_description"));

            return pr_l_return;
        }

        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            pr_l_return.Add(new cls_tn_tp_tag("Name", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_representative_name"));
            pr_l_return.Add(new cls_tn_tp_tag("Straße/Postfach", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "address_line_1"));
            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 1", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "address_line_2"));
            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 2", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "address_line_3"));
            pr_l_return.Add(new cls_tn_tp_tag("PLZ", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "post_code"));
            pr_l_return.Add(new cls_tn_tp_tag("Ort", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "city"));
            pr_l_return.Add(new cls_tn_tp_tag("Bundesland", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "country_subdivision"));
            pr_l_return.Add(new cls_tn_tp_tag("Land", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "country_code"));
            pr_l_return.Add(new cls_tn_tp_tag("Umsatzsteuer-ID", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_rep_vat_ident"));
            pr_l_return.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "zgf_description"));

            return pr_l_return;
        }

        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY_spez()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 1", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "address_line_2"));
            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 2", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "address_line_3"));
            pr_l_return.Add(new cls_tn_tp_tag("Bundesland", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "country_subdivision"));
            pr_l_return.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "zgf_description"));

            return pr_l_return;
        }

        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_13_DELIVERY_INFORMATION()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            // Uses the same address field names as the tax-representative list, plus start_date
            // and end_date for the delivery period labelled "von" and "bis".
            pr_l_return.Add(new cls_tn_tp_tag("Name", "cls_BG_13_DELIVERY_INFORMATION", "party_name"));
            pr_l_return.Add(new cls_tn_tp_tag("Straße/Postfach", "cls_BG_13_DELIVERY_INFORMATION", "address_line_1"));
            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 1", "cls_BG_13_DELIVERY_INFORMATION", "address_line_2"));
            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 2", "cls_BG_13_DELIVERY_INFORMATION", "address_line_3"));
            pr_l_return.Add(new cls_tn_tp_tag("PLZ", "cls_BG_13_DELIVERY_INFORMATION", "post_code"));
            pr_l_return.Add(new cls_tn_tp_tag("Ort", "cls_BG_13_DELIVERY_INFORMATION", "city"));
            pr_l_return.Add(new cls_tn_tp_tag("Bundesland", "cls_BG_13_DELIVERY_INFORMATION", "country_subdivision"));
            pr_l_return.Add(new cls_tn_tp_tag("Land", "cls_BG_13_DELIVERY_INFORMATION", "country_code"));
            pr_l_return.Add(new cls_tn_tp_tag("Lieferdatum von", "cls_BG_13_DELIVERY_INFORMATION", "start_date"));
            pr_l_return.Add(new cls_tn_tp_tag("Lieferdatum bis", "cls_BG_13_DELIVERY_INFORMATION", "end_date"));
            pr_l_return.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_13_DELIVERY_INFORMATION", "zgf_description"));

            return pr_l_return;
        }

        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_13_DELIVERY_INFORMATION_spez()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 1", "cls_BG_13_DELIVERY_INFORMATION", "address_line_2"));
            pr_l_return.Add(new cls_tn_tp_tag("Adresszusatz 2", "cls_BG_13_DELIVERY_INFORMATION", "address_line_3"));
            pr_l_return.Add(new cls_tn_tp_tag("Bundesland", "cls_BG_13_DELIVERY_INFORMATION", "country_subdivision"));
            pr_l_return.Add(new cls_tn_tp_tag("Lieferdatum von", "cls_BG_13_DELIVERY_INFORMATION", "start_date"));
            pr_l_return.Add(new cls_tn_tp_tag("Lieferdatum bis", "cls_BG_13_DELIVERY_INFORMATION", "end_date"));
            pr_l_return.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_13_DELIVERY_INFORMATION", "zgf_description"));

            return pr_l_return;
        }

        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_16_PAYMENT_INSTRUCTION()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            // Here the third string names a sub-group class (credit transfer, payment card, direct
            // debit) instead of a field, so each label picks one payment-method group inside
            // cls_BG_16_PAYMENT_INSTRUCTIONS. The method name says PAYMENT_INSTRUCTION, but the
            // group string ends in PAYMENT_INSTRUCTIONS.
            pr_l_return.Add(new cls_tn_tp_tag("Überweisung", "cls_BG_16_PAYMENT_INSTRUCTIONS", "cls_BG_17_CREDIT_TRANSFER"));
            pr_l_return.Add(new cls_tn_tp_tag("Kreditkarte", "cls_BG_16_PAYMENT_INSTRUCTIONS", "cls_BG_18_PAYMENT_CARD_INFORMATION"));
            pr_l_return.Add(new cls_tn_tp_tag("Lastschrift", "cls_BG_16_PAYMENT_INSTRUCTIONS", "cls_BG_19_DIRECT_DEBIT"));

            return pr_l_return;
        }
        static List<cls_tn_tp_tag> pr_f_liste_erstellen_frm_rechnung_erstellen_03_tn_tp_tag_namen_BG_22_DOCUMENT_TOTALS()
        {
            List<cls_tn_tp_tag> pr_l_return = null;

            pr_l_return = null;

            pr_l_return = new List<cls_tn_tp_tag>();

            // Only the prepaid amount and the rounding amount are listed for the totals section.
            pr_l_return.Add(new cls_tn_tp_tag("Vorauszahlung", "cls_BG_22_DOCUMENT_TOTALS", "paid_amount"));
            pr_l_return.Add(new cls_tn_tp_tag("Rundungsbetrag", "cls_BG_22_DOCUMENT_TOTALS", "rounding_amount"));

            return pr_l_return;
        }


        /// <summary>
        /// Creates one cls_tabelle per table type except none, each with its column headers, and
        /// collects them in a cls_liste_cls_tabellen. The collected list is returned only when the
        /// whole pass succeeds; otherwise the result is null.
        /// </summary>
        static cls_liste_cls_tabellen pr_f_liste_ausgabetabellen_erstellen_liste_cls_tabellen()
        {
            cls_startwerte.p_v_default();

            cls_liste_cls_tabellen pr_l_return = null;
            cls_tabelle pr_l_tabelle = null;
            Array pr_l_enums_werte = null;
            string[] pr_l_ueberschrift_tabelle_einstellen = null;
            bool pr_l_durchlauf = false;
            cls_liste_cls_tabellen pr_l_liste_cls_tabellen = null;
            // pr_l_try counts try blocks entered and pr_l_err counts checks passed; their values
            // go into error messages. The first block reports 1 and the second reports 2.
            int pr_l_try = 0;
            int pr_l_err = 0;

            byte pr_l_do = 0;
            byte pr_l_loop = 0;

            pr_l_liste_cls_tabellen = null;

            // Setting pr_l_do to 1 makes the loop below run at most once. With pr_l_loop at 1 the
            // condition 1 == 1 holds; after the increment 2 == 1 fails. The loop only serves as a
            // block that break can leave early.
            pr_l_do = 1;

            #region Schleife
            for (pr_l_loop = 1; pr_l_loop == pr_l_do; pr_l_loop++)
            {
                pr_l_return = null;

                pr_l_return = new cls_liste_cls_tabellen();

                //Die einzelnen Enumwerte (Typen der Tabellen) aufnehmen
                try
                {
                    pr_l_try++;

                    pr_l_enums_werte = null;
                    // Enum.GetValues returns the values sorted by their underlying numbers, so the
                    // tables are added to the list in that order.
                    pr_l_enums_werte = Enum.GetValues(typeof(pc_enum.tabellen_typ));
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", pr_l_try));
                }
                pr_l_err++;

                // A null array means the call above threw. Then the stop check's result replaces
                // the flag set by cls_try.p_f_err, and the break below ends the pass.
                if (pr_l_enums_werte == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pr_l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                //Spalten der Tabelle für die jeweilige Tabelle einstellen
                pr_l_ueberschrift_tabelle_einstellen = null;
                // Two-column "Name"/"Wert" is the default header for every table type not handled
                // by the branches below.
                pr_l_ueberschrift_tabelle_einstellen = new string[] { "Name", "Wert" };

                try
                {
                    pr_l_try++;

                    pr_l_durchlauf = false;
                    foreach (pc_enum.tabellen_typ tabelle_typ in pr_l_enums_werte)
                    {
                        // The none value stands for no table, so it is skipped and no table is
                        // created for it.
                        if (tabelle_typ == pc_enum.tabellen_typ.none) { continue; }

                        //Header für die richtige Anzahl und Spaltenanzahl neu einstellen
                        if (tabelle_typ == pc_enum.tabellen_typ.positionen)
                        {
                            pr_l_ueberschrift_tabelle_einstellen = null;
                            // Item rows and sub-item rows share the same eight columns, ending in
                            // unit price, VAT and total price.
                            pr_l_ueberschrift_tabelle_einstellen = new string[] { "Pos", "ArtikelNr", "Bezeichnung", "Menge", "Einheit", "Einzelpreis", "MwSt", "Gesamtpreis" };
                        }
                        else if (tabelle_typ == pc_enum.tabellen_typ.positionen_subpositionen)
                        {
                            pr_l_ueberschrift_tabelle_einstellen = null;
                            pr_l_ueberschrift_tabelle_einstellen = new string[] { "Pos", "ArtikelNr", "Bezeichnung", "Menge", "Einheit", "Einzelpreis", "MwSt", "Gesamtpreis" };
                        }
                        else if (tabelle_typ == pc_enum.tabellen_typ.positionen_details)
                        {
                            pr_l_ueberschrift_tabelle_einstellen = null;
                            // The item detail table has four columns: position, article number,
                            // name and description.
                            pr_l_ueberschrift_tabelle_einstellen = new string[] { "Pos", "ArtikelNr", "Bezeichnung", "Beschreibung" };
                        }
                        else if (tabelle_typ == pc_enum.tabellen_typ.steuerdetails)
                        {
                            pr_l_ueberschrift_tabelle_einstellen = null;
                            // The tax detail table has six columns, covering category, exemption
                            // reason (code and text), base amount, VAT and tax amount.
                            pr_l_ueberschrift_tabelle_einstellen = new string[] { "Kategorie", "Steuerbefreiungsgrund_Code", "Steuerbefreiungsgrund", "Grundbetrag", "MwSt", "Steuerbetrag" };
                        }
                        else if (tabelle_typ == pc_enum.tabellen_typ.zu_und_abschlaege)
                        {
                            pr_l_ueberschrift_tabelle_einstellen = null;
                            // The allowance and charge table has six columns, covering category,
                            // kind, percentage, base amount, VAT and amount.
                            pr_l_ueberschrift_tabelle_einstellen = new string[] { "Kategorie", "Art", "Prozentsatz", "Grundbetrag", "MwSt", "Betrag" };
                        }
                        else if (tabelle_typ == pc_enum.tabellen_typ.anlage_dateien)
                        {
                            pr_l_ueberschrift_tabelle_einstellen = null;
                            // The attachment table has a single column, so its header array has
                            // length 1.
                            pr_l_ueberschrift_tabelle_einstellen = new string[] { "X-Ressourcen-Element" };
                        }


                        //Neue Tabelle anlegen
                        pr_l_tabelle = null;
                        // Passes the type together with the header chosen for it, either a special
                        // header from the branches above or the Name/Wert default.
                        pr_l_tabelle = pr_f_tabelle_anlegen(tabelle_typ, pr_l_ueberschrift_tabelle_einstellen);

                        //In die Liste hinzufügen
                        pr_l_return.Add(pr_l_tabelle);
                        pr_l_tabelle = cls_dispose.p_f_dispose_cls_tabelle(pr_l_tabelle);

                        pr_l_tabelle = null;

                        //neu belüden wenn nötig
                        if (pr_l_ueberschrift_tabelle_einstellen.Length != 2)
                        {
                            pr_l_ueberschrift_tabelle_einstellen = null;
                            pr_l_ueberschrift_tabelle_einstellen = new string[] { "Name", "Wert" };
                        }
                    }

                    // Reached only if every type was handled without an exception; otherwise
                    // pr_l_durchlauf stays false and triggers the stop check below.
                    pr_l_durchlauf = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", pr_l_try));
                }
                pr_l_err++;

                // After an exception in the loop both handlers run, and the value from
                // cls_stop.p_f_err is the one left in p_stop.
                if (!pr_l_durchlauf)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pr_l_err));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // The result is handed over only at the end of a pass that finished without
                // stopping. After either break, pr_l_liste_cls_tabellen is still null from the
                // start and null is returned.
                pr_l_liste_cls_tabellen = pr_l_return;
            }
            #endregion

            pr_l_loop = 0;

            // Clearing the local reference after the loop does not affect the list already held in
            // pr_l_liste_cls_tabellen.
            pr_l_return = null;
            pr_l_tabelle = null;
            pr_l_enums_werte = null;
            pr_l_ueberschrift_tabelle_einstellen = null;

            return pr_l_liste_cls_tabellen;
        }
    }
}

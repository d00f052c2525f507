/*
 * Recalculates the amounts of an invoice being built in a form and writes VAT subtotals back into
 * the invoice object. p_f_berechnen reads all line positions into a DataTable and, when the
 * allowances node in the form's tree is checked, reads allowances and charges too, all through
 * cls_berechnungen_basis_methoden. It then adjusts the invoice's tax rate list with those tables,
 * rebuilds the BG_99 subtotals under the first VAT breakdown from that list, and computes the
 * totals into p_totals. The global stop flag in cls_statics.p_eigenschaften is shared state: each
 * step that yields null or false sets it through cls_stop.p_f_err and ends the single-pass loop.
 * pr_f_pruefungen compares totals read from BG_22 with a computed totals object and reads the
 * fields p_f_berechnen sets, so it needs p_f_berechnen to have run first. Messages from both
 * methods collect, without duplicates, in one list that p_f_berechnen shows at its end.
 */
using System;
using System.Linq;

using System.Data;

namespace pelronor
{
  /// <summary>
  /// Keeps the form, invoice and message list in fields so the private helpers can work on the same
  /// objects that p_f_berechnen set up.
  /// </summary>
  internal class cls_berechnungen_betraege_neu_neu
    {
    #region EigenschaftenFormular
    /// <summary>
    /// Totals from the last run of p_f_berechnen; null until it has run, and null again when the
    /// totals step returns nothing.
    /// </summary>
    internal cls_totals p_totals { get; set; } = null;

    /// <summary>
    /// Set by p_f_berechnen; pr_f_pruefungen reads the allowances node from it, and when it is null
    /// that check treats allowances as enabled.
    /// </summary>
    private frm_rechnung_erstellen pr_frm_rechnung_erstellen_03 { get; set; } = null;

    /// <summary>
    /// Invoice whose tax rate list decides which BG_99 subtotals exist; p_f_berechnen requires it
    /// to be the same object the invoice data points to.
    /// </summary>
    private cls_rechnung pr_rechnung_02 { get; set; } = null;

    /// <summary>
    /// Invoice data object: BG_22 supplies the totals that are read, and BG_23/BG_99 receive the
    /// rebuilt subtotals.
    /// </summary>
    private cls_BG_00_INVOICE pr_BG_00_INVOICE { get; set; } = null;

    /// <summary>
    /// Mismatch and calculation messages for one run; p_f_berechnen replaces it with a new list
    /// each time its main loop starts.
    /// </summary>
    private cls_liste_fehlermeldungen pr_liste_fehlermeldungen { get; set; } = null;
    #endregion EigenschaftenFormular

    #region Konstruktoren_und_Destruktoren
    internal cls_berechnungen_betraege_neu_neu()
    {
    }
    #endregion Konstruktoren_und_Destruktoren

    /// <summary>
    ///  überprüfung, Berechnung, schreiben in Objekt p_BG_00_INVOICE
    /// </summary>
    /// <param name="l_frm_rechnung_erstellen_03"></param>
    /// <returns>bool, ob Funktion erfolgreich ausgeführt wurde</returns>
    internal bool p_f_berechnen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
    {
      cls_startwerte.p_v_default();

      DataTable l_tabelle_alle_positionen = null;

      DataTable l_tabelle_abschlage = null;

      DataTable l_tabelle_zuschlage = null;

      DataTable l_tabelle_VAT_Breakdown = null;

      bool l_f_erfolgreich = false;

      bool l_f_erfolgreich_spaeter = false;

      bool l_f_document_level_allows_checked = false;
      

      int l_anz_gesamt = 0;

      byte l_anz_durchlaeufe = 1;

      #region p_f_berechnen
      // Single-pass loop that only validates input: with l_anz_durchlaeufe at 1 the body runs once
      // (i goes 1 to 2 and the condition fails), and break is used as an early exit.
      for (byte i = 1; i == l_anz_durchlaeufe; i++)
      {
        l_anz_gesamt++;
        // l_anz_gesamt numbers each check in order, so the text passed to p_f_err tells which step
        // failed; a null form gives "1".
        if (l_frm_rechnung_erstellen_03 == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
        }

        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
      }

      // The stop flag is global, so a flag that is already set before this call also skips the
      // whole calculation and the method returns false.
      if (cls_statics.p_eigenschaften.p_stop)
      {
        l_anz_durchlaeufe = 0;
      }

      // Main single-pass loop; each break below skips the rest of the steps but still lets the
      // message display and table disposal run.
      for (byte i = 1; i == l_anz_durchlaeufe; i++)
      {
        // New totals and message list for each run, so messages from an earlier call don't carry
        // over into this one.
        p_totals = null;
        p_totals = new cls_totals();

        pr_liste_fehlermeldungen = null;
        pr_liste_fehlermeldungen = new cls_liste_fehlermeldungen();


        pr_frm_rechnung_erstellen_03 = null;
        pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;

        pr_rechnung_02 = null;
        pr_rechnung_02 = l_frm_rechnung_erstellen_03.p_rechnung_02;


        pr_BG_00_INVOICE = null;
        pr_BG_00_INVOICE = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE;


        // Both checks test the same condition: the first logs the mismatch between the form's
        // invoice and the one inside the invoice data, and the second turns it into a stop.
        if (l_frm_rechnung_erstellen_03.p_rechnung_02 != pr_BG_00_INVOICE.p_rechnung_02)
        {
          cls_meldungen.p_v_erreicht();

          cls_fehler_loggen.p_f_meldung_loggen("p_f_berechnen" + " - die 'rechnung_02' sind nicht identisch.", true);
        }

        l_anz_gesamt++;
        if (l_frm_rechnung_erstellen_03.p_rechnung_02 != pr_BG_00_INVOICE.p_rechnung_02)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
        }

        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }

        // Emptied at the start so rates from an earlier run don't remain;
        // pr_f_BG_99_TAX_SUB_TOTAL_anlegen later builds subtotals from whatever the following
        // steps leave in this list.
        pr_rechnung_02.p_liste_steuersaetze.Clear();


        l_tabelle_alle_positionen = null;
        l_tabelle_alle_positionen = cls_berechnungen_basis_methoden.p_f_alle_positionen_auslesen(pr_BG_00_INVOICE);
        
        l_anz_gesamt++;
        if (l_tabelle_alle_positionen == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
        }

        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }

        // The evaluation replaces the positions table; it also receives the message list, and
        // false is passed as its last argument.
        l_tabelle_alle_positionen = cls_berechnungen_basis_methoden.p_f_positionen_auswerten(pr_BG_00_INVOICE, l_tabelle_alle_positionen, pr_liste_fehlermeldungen, false);

        l_anz_gesamt++;
        if (l_tabelle_alle_positionen == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
        }

        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }


        //-----------------------------------//
        l_tabelle_abschlage = null;
        // Both tables start empty, so the later correction and totals steps get empty tables
        // rather than null when allowances are not enabled.
        l_tabelle_abschlage = cls_berechnungen_basis_methoden.p_f_zu_bzw_abschlag_tabelle_ertstellen();


        l_tabelle_zuschlage = null;
        l_tabelle_zuschlage = cls_berechnungen_basis_methoden.p_f_zu_bzw_abschlag_tabelle_ertstellen();
        
        l_f_document_level_allows_checked = false;
        // Allowances and charges count only when this tree node is checked; otherwise the empty
        // tables from above pass through unchanged.
        l_f_document_level_allows_checked = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"].Checked;

        if (l_f_document_level_allows_checked)
        {
          // Allowances are read against the positions table; a null result is a failure and stops
          // the run.
          l_tabelle_abschlage = cls_berechnungen_basis_methoden.p_f_abschlage_auslesen(pr_BG_00_INVOICE, l_tabelle_abschlage, l_tabelle_alle_positionen);

          l_anz_gesamt++;
          if (l_tabelle_abschlage == null)
          {
            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
          }

          if (cls_statics.p_eigenschaften.p_stop)
          {
            break;
          }

          // Charges are read the same way into their own table, and a null result also stops the
          // run.
          l_tabelle_zuschlage = cls_berechnungen_basis_methoden.p_f_zuschlage_auslesen(pr_BG_00_INVOICE, l_tabelle_zuschlage, l_tabelle_alle_positionen);

          l_anz_gesamt++;
          if (l_tabelle_zuschlage == null)
          {
            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
          }

          if (cls_statics.p_eigenschaften.p_stop)
          {
            break;
          }
        }

        l_f_erfolgreich = false;
        // Adjusts the invoice's tax rates using allowances and charges; this must run before the
        // subtotals are built, because they are taken from the adjusted rates.
        l_f_erfolgreich = cls_berechnungen_basis_methoden.p_f_steuersaetze_korrigieren_mit_zu_und_abschlagen(pr_rechnung_02, l_tabelle_abschlage, l_tabelle_zuschlage);
        
        l_anz_gesamt++;
        if (!l_f_erfolgreich)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
        }

        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }

        l_f_erfolgreich = false;
        // Rebuilds the BG_99 subtotals from the rate list; false only happens when the stop flag
        // was already set.
        l_f_erfolgreich = pr_f_BG_99_TAX_SUB_TOTAL_anlegen();
        
        l_anz_gesamt++;
        if (!l_f_erfolgreich)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
        }

        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
        //-----------------------------------//


        p_totals.p_BT_113_Gezahlter_Betrag = 0;
        // Paid and rounding amounts are read from their decimal fields and converted with 2
        // decimals.
        p_totals.p_BT_113_Gezahlter_Betrag = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec, 2);

        p_totals.p_BT_114_Rundungsbetrag = 0;
        p_totals.p_BT_114_Rundungsbetrag = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec, 2);



        p_totals = null;


        // p_totals is replaced wholesale by the object the totals calculation returns; true is
        // passed as its last argument and null stops the run.
        p_totals = cls_berechnungen_basis_methoden.p_f_totals_berechnen(pr_BG_00_INVOICE, l_tabelle_alle_positionen, l_tabelle_abschlage, l_tabelle_zuschlage, true);
        
        l_anz_gesamt++;
        if (p_totals == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
        }

        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }



        // Reached only when every step above has passed, which makes this the method's success
        // result.
        l_f_erfolgreich_spaeter = true;
      }

      // Messages are shown only outside save mode, only when at least one exists, and only while
      // the invoice's flag to hide calculation hints is false.
      if (cls_statics.p_eigenschaften.p_en_aktueller_ausfuehrung_modus != pc_enum.ausfuehrung_modus.speichern)
      {
        if (pr_liste_fehlermeldungen != null && pr_liste_fehlermeldungen.Count > 0)
        {
          if (pr_rechnung_02.p_berechnungsfehler_hinweis_nicht_mehr_anzeigen == false)
          {
            cls_meldungen.p_v_fehlermeldungen_anzeigen(pr_rechnung_02, pr_liste_fehlermeldungen);
          }
        }
      }
      #endregion p_f_berechnen

      // The dispose helper's return value is assigned back; the tables are released whether or not
      // the run succeeded.
      l_tabelle_alle_positionen = cls_dispose.p_f_dispose_datatable(l_tabelle_alle_positionen);
      l_tabelle_abschlage = cls_dispose.p_f_dispose_datatable(l_tabelle_abschlage);
      l_tabelle_zuschlage = cls_dispose.p_f_dispose_datatable(l_tabelle_zuschlage);
      l_tabelle_VAT_Breakdown = cls_dispose.p_f_dispose_datatable(l_tabelle_VAT_Breakdown);

      l_tabelle_alle_positionen = null;
      l_tabelle_abschlage = null;
      l_tabelle_zuschlage = null;
      l_tabelle_VAT_Breakdown = null;

      // False when the input check or any step stopped the run, true otherwise.
      return l_f_erfolgreich_spaeter;
    }


    /// <summary>
    /// legt die Steuer-Untersummen für alle unterschiedlichen Mwst Sätze und Codes an
    /// </summary>
    /// <returns> bool, ob erfolgreich </returns>
    private bool pr_f_BG_99_TAX_SUB_TOTAL_anlegen()
    {
      cls_startwerte.p_v_default();

      cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_SUB_TOTAL = null;

      cls_BG_23_VAT_BREAKDOWN l_BG_23_VAT_BREAKDOWN = null;

      cls_steuersatz l_steuersatz = null;

      bool l_f_gefunden = false;

      int l_anz_BG_99 = 0;

      int l_anz_steuersaetze = 0;
      
      string l_tax_code = null;


      decimal l_decimal_wert1 = 0;
      decimal l_decimal_wert2 = 0;
      decimal l_decimal_wert3 = 0;
      decimal l_decimal_wert4 = 0;

      bool l_f_erfolgreich = false;

      byte l_anz_durchlaeufe = 1;

      // With the stop flag set the loop body is skipped and the method returns false without
      // touching the subtotals.
      if (cls_statics.p_eigenschaften.p_stop)
      {
        l_anz_durchlaeufe = 0;
      }

      for (byte i = 1; i == l_anz_durchlaeufe; i++)
      {
        // Creates the VAT breakdown if none exists; only the entry at index 0 is used, and any
        // further breakdowns are not touched.
        if (pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count == 0)
        {
          l_BG_23_VAT_BREAKDOWN = null;

          l_BG_23_VAT_BREAKDOWN = new cls_BG_23_VAT_BREAKDOWN(pr_rechnung_02);

          pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(l_BG_23_VAT_BREAKDOWN);
        }
        else
        {
          l_BG_23_VAT_BREAKDOWN = null;
          l_BG_23_VAT_BREAKDOWN = pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS[0];
        }


        l_anz_BG_99 = 0;
        l_anz_BG_99 = l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count;

        // First pass: removes every subtotal whose code and percent match no current rate.
        for (int ii = 0; ii < l_anz_BG_99; ii++)
        {
          l_BG_99_TAX_SUB_TOTAL = null;
          l_BG_99_TAX_SUB_TOTAL = l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS[ii];


          l_f_gefunden = false;
          l_anz_steuersaetze = 0;
          l_anz_steuersaetze = pr_rechnung_02.p_liste_steuersaetze.Count;
          

          for (int l = 0; l < l_anz_steuersaetze; l++)
          {
            l_steuersatz = null;
            l_steuersatz = pr_rechnung_02.p_liste_steuersaetze[l];

            // Both the category id and the percent must match; decimal equality ignores trailing
            // zeros, so 19.0 matches 19.
            if (l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id != l_steuersatz.p_tax_category_code_string)
            {
              continue;
            }

            if (l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec != l_steuersatz.p_mwst_satz)
            {
              continue;
            }


            l_f_gefunden = true;
            break;
          }

          if (l_f_gefunden == false)
          {
            // With ii-- followed by the loop's ii++, the same index is visited again, and it now
            // holds the next element. Example: for [A,B,C] with B unmatched, B at index 1 is
            // removed, ii goes back to 0 and then to 1, so C is checked next.
            l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.RemoveAt(ii);

            // weil das 'l_BG_99_TAX_SUB_TOTAL' in der Liste entfernt wurde, wäre der Index an dieser Stelle ungültig!
            ii--;

            // The loop bound shrinks with the list so the index never runs past its end.
            l_anz_BG_99 = l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count;


            if (l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0)
            {
              break;
            }
          }
        }


        l_decimal_wert4 = 0;

        l_anz_steuersaetze = 0;
        l_anz_steuersaetze = pr_rechnung_02.p_liste_steuersaetze.Count;

        // Second pass: one subtotal per rate, found by the same key as in the first pass or
        // created when missing.
        for (int l = 0; l < l_anz_steuersaetze; l++)
        {
          l_steuersatz = null;
          l_steuersatz = pr_rechnung_02.p_liste_steuersaetze[l];

          l_tax_code = null;
          l_tax_code = l_steuersatz.p_tax_category_code_string;

          l_decimal_wert1 = 0;
          // Percent used as part of the lookup key together with the tax code.
          l_decimal_wert1 = l_steuersatz.p_mwst_satz;                                   //BT-119
          l_decimal_wert2 = 0;
          l_decimal_wert2 = l_steuersatz.p_category_taxable_amount_berechnet;       //BT-116
          l_decimal_wert3 = 0;
          l_decimal_wert3 = l_steuersatz.p_category_tax_amount_berechnet;           //BT-117

          l_f_gefunden = false;
          l_anz_BG_99 = 0;
          l_anz_BG_99 = l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count;

          for (int ii = 0; ii < l_anz_BG_99; ii++)
          {
            l_BG_99_TAX_SUB_TOTAL = null;
            l_BG_99_TAX_SUB_TOTAL = l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS[ii];

            if (l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id != l_tax_code)
            {
              continue;
            }

            if (l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec != l_decimal_wert1)
            {
              continue;
            }

            l_f_gefunden = true;
            break;
          }

          // No subtotal has this code and percent, so a new one is built from the rate's computed
          // amounts, each converted to text.
          if (l_f_gefunden == false)
          {
            l_BG_99_TAX_SUB_TOTAL = null;
            l_BG_99_TAX_SUB_TOTAL = new cls_BG_99_TAX_SUB_TOTAL(pr_rechnung_02);

            l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id = l_steuersatz.p_tax_category_code_string;

            l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent = cls_zahlen.p_f_decimal_to_string_v1(l_steuersatz.p_mwst_satz);

            l_BG_99_TAX_SUB_TOTAL.category_tax_amount = cls_zahlen.p_f_decimal_to_string_v1(l_steuersatz.p_category_tax_amount_berechnet);
            l_BG_99_TAX_SUB_TOTAL.category_taxable_amount = cls_zahlen.p_f_decimal_to_string_v1(l_steuersatz.p_category_taxable_amount_berechnet);

            l_decimal_wert4 += l_BG_99_TAX_SUB_TOTAL.bits_category_tax_amount_dec;


            // Enum.GetName gives the member name, so the scheme id is the text "VAT".
            l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.TAXSCHEME.scheme_id = Enum.GetName(typeof(s2industries.ZUGFeRD.TaxTypes), s2industries.ZUGFeRD.TaxTypes.VAT);



            // For category AE the percent and tax amount written just above are overwritten with
            // "0" and an exemption reason is set, while the taxable amount is kept. This override
            // happens only for newly created subtotals; the update branch below writes the
            // computed amounts as they are.
            if (l_steuersatz.p_tax_category_code_string == Enum.GetName(typeof(s2industries.ZUGFeRD.TaxCategoryCodes), s2industries.ZUGFeRD.TaxCategoryCodes.AE))
            {
              l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent = "0";         //BT-119 = immer 0 bei Reverse Charge
              l_BG_99_TAX_SUB_TOTAL.category_tax_amount = "0";

              l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason = "Steuerschuldnerschaft des Leistungsempfängers (Reverse Charge)";
            }

            // Added to breakdown index 0, which is the same object as l_BG_23_VAT_BREAKDOWN.
            pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS[0].p_liste_TAX_SUB_TOTALS.Add(l_BG_99_TAX_SUB_TOTAL);
          }
          else
          {
            // Code and percent already match here, so only the two amounts are refreshed from the
            // rate.
            l_BG_99_TAX_SUB_TOTAL.category_tax_amount = cls_zahlen.p_f_decimal_to_string_v1(l_steuersatz.p_category_tax_amount_berechnet);
            l_BG_99_TAX_SUB_TOTAL.category_taxable_amount = cls_zahlen.p_f_decimal_to_string_v1(l_steuersatz.p_category_taxable_amount_berechnet);

            l_decimal_wert4 += l_BG_99_TAX_SUB_TOTAL.bits_category_tax_amount_dec;
          }
        }

        // Success after one pass; break ends the single-pass loop.
        l_f_erfolgreich = true;
        break;
      }

      l_BG_99_TAX_SUB_TOTAL = null;
      l_BG_23_VAT_BREAKDOWN = null;
      l_steuersatz = null;

      return l_f_erfolgreich;
    }


    /// <summary>
    /// Compares each BG_22 document total with the matching value in l_totals, and for every
    /// difference adds a German message giving the computed value, the read value and read minus
    /// computed, each formatted with N2. Each check compares twice: first the value converted by
    /// cls_zahlen against the total, and only if they differ, both values again after conversion by
    /// cls_konvertierung, so a message appears only when both comparisons differ. Example: computed
    /// 100.00 and read 100.05 produce a message with a difference of 0.05. The return value only
    /// says whether the checks ran, not whether any mismatch was found.
    /// </summary>
    private bool pr_f_pruefungen(cls_totals l_totals)
    {
      cls_startwerte.p_v_default();

      DataRow[] l_rows = null;

      string l_wert1 = null;
      string l_wert2 = null;
      string l_wert3 = null;

      decimal l_decimal_wert1 = 0;
      decimal l_decimal_wert2 = 0;
      decimal l_decimal_wert3 = 0;
      decimal l_decimal_wert4 = 0;

      bool l_f_document_level_allows_checked = false;

      bool l_f_erfolgreich = false;


      int l_anz_gesamt = 0;

      byte l_anz_durchlaeufe = 1;

      
      // Single-pass input check; a null totals object sets the stop flag with "1", and the checks
      // below are then skipped.
      for (byte i = 1; i == l_anz_durchlaeufe; i++)
      {
        l_anz_gesamt++;
        if (l_totals == null)
        {
          cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_anz_gesamt}");
        }

        if (cls_statics.p_eigenschaften.p_stop)
        {
          break;
        }
      }

      if (cls_statics.p_eigenschaften.p_stop)
      {
        l_anz_durchlaeufe = 0;
      }


      l_f_document_level_allows_checked = false;
      for (byte i = 1; i == l_anz_durchlaeufe; i++)
      {
        // Without a form, allowances and charges are treated as enabled, so their checks always
        // run.
        if (pr_frm_rechnung_erstellen_03 == null)
        {
          l_f_document_level_allows_checked = true;
        }
        else
        {
          l_f_document_level_allows_checked = pr_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"].Checked;
        }

        // sum_of_invoice_line_net_amount - BT-106
        l_decimal_wert1 = 0;
        l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount, 2);

        l_decimal_wert2 = 0;
        l_decimal_wert2 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_106_Summe_aller_Positionen, 2);

        l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
        if (l_decimal_wert4 != 0)
        {
          l_decimal_wert1 = 0;
          l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_106_Summe_aller_Positionen, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount, 2);

          l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
          if (l_decimal_wert4 != 0)
          {
            cls_meldungen.p_v_erreicht();
            // The same BT-106 mismatch is labelled "Gesamt netto" when allowances plus charges add
            // up to zero, and "Positionssumme" otherwise.
            if ((l_totals.p_BT_107_Summe_Nachlaesse + l_totals.p_BT_108_Summe_Zuschlaege) == 0)
            {
              l_wert1 = "";
              l_wert1 = "\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
            }
            else
            {
              l_wert1 = "";
              l_wert1 = "\"Positionssumme\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
            }

            l_wert2 = "";
            l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

            pr_v_fehlermeldungen_hinzufuegen(l_wert2);
          }
        }


        // document_level_allows - nur wenn der Knoten angehakt ist
        if (l_f_document_level_allows_checked == true)
        {
          // BT-107 gerundet
          l_decimal_wert1 = 0;
          l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = cls_zahlen.p_f_dec_gerundet(l_totals.p_BT_107_Summe_Nachlaesse * -1.0m, 2);

          // The read allowance sum is compared with the unrounded computed sum, then the invoice's
          // decimal field must also differ before the converted values are compared a third time.
          l_decimal_wert4 = l_decimal_wert1 - l_totals.p_BT_107_Summe_Nachlaesse;
          if (l_decimal_wert4 != 0)
          {
            if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != l_totals.p_BT_107_Summe_Nachlaesse)
            {
              l_decimal_wert1 = 0;
              l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_107_Summe_Nachlaesse, 2);

              l_decimal_wert2 = 0;
              l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level, 2);

              l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
              if (l_decimal_wert4 != 0)
              {
                cls_meldungen.p_v_erreicht();
                l_wert1 = "";
                l_wert1 = "\"Abschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                l_wert2 = "";
                l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

                pr_v_fehlermeldungen_hinzufuegen(l_wert2);
              }
            }
          }
        }


        // document_level_allows
        if (l_f_document_level_allows_checked == true)
        {
          // BT-108 gerundet
          l_decimal_wert1 = 0;
          // Charges take the same path as allowances: read value, decimal field and converted
          // values must all differ before a message is added.
          l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = l_totals.p_BT_108_Summe_Zuschlaege;

          l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
          if (l_decimal_wert4 != 0)
          {
            if (pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != l_totals.p_BT_108_Summe_Zuschlaege)
            {
              l_decimal_wert1 = 0;
              l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_108_Summe_Zuschlaege, 2);

              l_decimal_wert2 = 0;
              l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level, 2);

              l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
              if (l_decimal_wert4 != 0)
              {
                cls_meldungen.p_v_erreicht();
                l_wert1 = "";
                l_wert1 = "\"Zuschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                l_wert2 = "";
                l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

                pr_v_fehlermeldungen_hinzufuegen(l_wert2);
              }
            }
          }
        }


        // BT-109 gerundet
        l_decimal_wert1 = 0;
        // Net total BT-109 against the computed total; this check runs whether or not allowances
        // are enabled.
        l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat, 2);

        l_decimal_wert2 = 0;
        l_decimal_wert2 = l_totals.p_BT_109_Gesamtsumme;

        l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
        if (l_decimal_wert4 != 0)
        {
          l_decimal_wert1 = 0;
          l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_109_Gesamtsumme, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat, 2);

          l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
          if (l_decimal_wert4 != 0)
          {
            cls_meldungen.p_v_erreicht();
            l_wert1 = "";
            l_wert1 = "\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
            l_wert2 = "";
            l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

            pr_v_fehlermeldungen_hinzufuegen(l_wert2);
          }
        }

        // The invoice's reverse charge flag decides which VAT check applies.
        if (pr_rechnung_02.p_ist_reverse_charge == false)
        {
          // BT-110 gerundet
          l_decimal_wert1 = 0;
          l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = l_totals.p_BT_110_Summe_Umsatzsteuer;

          l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
          if (l_decimal_wert4 != 0)
          {
            l_decimal_wert1 = 0;
            l_decimal_wert1 = l_totals.p_BT_110_Summe_Umsatzsteuer;

            //total_vat_amount
            if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount))
            {
              l_rows = null;
              l_rows = new DataRow[0];
              if (l_rows.Length > 0)
              {
                l_decimal_wert3 = 0;
                l_decimal_wert3 = cls_konvertierung.p_f_convert_to_decimal_v1(l_rows[0]["category_tax_amount"], 2);


                l_decimal_wert4 = 0;
                l_decimal_wert4 = cls_konvertierung.p_f_convert_to_decimal_v1(l_decimal_wert3 - l_decimal_wert1, 2);
                if (l_decimal_wert4 != 0)
                {
                  cls_meldungen.p_v_erreicht();
                  l_wert1 = "";
                  l_wert1 = "\"MwST gesamt\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
                  l_wert2 = "";
                  l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert3, l_decimal_wert4);

                  pr_v_fehlermeldungen_hinzufuegen(l_wert2);
                }
              }
            }
          }
        }
        else
        {
          // Under reverse charge the read VAT and the computed VAT must both be zero, and each one
          // that isn't gets its own message; read 0.00 with computed 19.00 gives one message
          // showing 19.00.
          l_decimal_wert1 = 0;
          l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = l_totals.p_BT_110_Summe_Umsatzsteuer;

          if (l_decimal_wert1 != 0)
          {
            cls_meldungen.p_v_erreicht();
            l_wert1 = "";
            l_wert1 = "Wenn eine Rechnung vom Typ \"Reverse Charge\" ist, muss der MwSt Betrag 0,00 sein: " + string.Format("{0:N2}", l_decimal_wert1);

            pr_v_fehlermeldungen_hinzufuegen(l_wert1);
          }

          if (l_decimal_wert2 != 0)
          {
            cls_meldungen.p_v_erreicht();
            l_wert1 = "";
            l_wert1 = "Wenn eine Rechnung vom Typ \"Reverse Charge\" ist, muss der MwSt Betrag 0,00 sein: " + string.Format("{0:N2}", l_decimal_wert2);

            pr_v_fehlermeldungen_hinzufuegen(l_wert1);
          }
        }


        // total_vat_amount_in_account_curr
        if (pr_BG_00_INVOICE.invoice_currency_code != pr_BG_00_INVOICE.vat_accounting_currency_code)
        {
          // Runs only when invoice and VAT accounting currencies differ; an empty read value
          // counts as 0, so any non-zero computed BT-111 produces a message.
          l_decimal_wert1 = 0;
          l_wert3 = "";
          if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr))
          {
            cls_meldungen.p_v_erreicht();
            l_decimal_wert1 = 0;
          }
          else
          {
            l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr, 2);
          }


          l_decimal_wert2 = 0;
          l_decimal_wert2 = l_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung;

          l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
          if (l_decimal_wert4 != 0)
          {
            l_decimal_wert1 = 0;
            l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_111_Summe_Umsatzsteuer_in_Abrechnungswaehrung, 2);

            l_decimal_wert2 = 0;
            l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_account_curr, 2);

            l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
            if (l_decimal_wert4 != 0)
            {
              cls_meldungen.p_v_erreicht();
              l_wert1 = "";
              l_wert1 = "\"MwSt in Abrechnungswährung\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
              l_wert2 = "";
              l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

              pr_v_fehlermeldungen_hinzufuegen(l_wert2);
            }
          }
        }



        // total_amount_with_vat
        l_decimal_wert1 = 0;
        // Gross total BT-112 against the computed total.
        l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat, 2);

        l_decimal_wert2 = 0;
        l_decimal_wert2 = l_totals.p_BT_112_Gesamtsumme;

        l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
        if (l_decimal_wert4 != 0)
        {
          l_decimal_wert1 = 0;
          l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_112_Gesamtsumme, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat, 2);

          l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
          if (l_decimal_wert4 != 0)
          {
            cls_meldungen.p_v_erreicht();
            l_wert1 = "";
            l_wert1 = "\"Gesamtbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
            l_wert2 = "";
            l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

            pr_v_fehlermeldungen_hinzufuegen(l_wert2);
          }
        }



        // paid_amount - BT-113
        l_decimal_wert1 = 0;
        // Paid amount BT-113; read and computed must differ both before and after conversion.
        l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount, 2);

        l_decimal_wert2 = 0;
        l_decimal_wert2 = l_totals.p_BT_113_Gezahlter_Betrag;

        l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
        if (l_decimal_wert4 != 0)
        {
          l_decimal_wert1 = 0;
          l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_113_Gezahlter_Betrag, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount, 2);

          l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
          if (l_decimal_wert4 != 0)
          {
            cls_meldungen.p_v_erreicht();
            l_wert1 = "";
            l_wert1 = "\"Vorrauszahlung\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
            l_wert2 = "";
            l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

            pr_v_fehlermeldungen_hinzufuegen(l_wert2);
          }
        }



        // rounding_amount - BT-114
        l_decimal_wert1 = 0;
        // Rounding amount BT-114, checked the same way as the paid amount.
        l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount, 2);

        l_decimal_wert2 = 0;
        l_decimal_wert2 = l_totals.p_BT_114_Rundungsbetrag;

        l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
        if (l_decimal_wert4 != 0)
        {
          l_decimal_wert1 = 0;
          l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_114_Rundungsbetrag, 2);

          l_decimal_wert2 = 0;
          l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount, 2);

          l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
          if (l_decimal_wert4 != 0)
          {
            cls_meldungen.p_v_erreicht();
            l_wert1 = "";
            l_wert1 = "\"Rundungsbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
            l_wert2 = "";
            l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

            pr_v_fehlermeldungen_hinzufuegen(l_wert2);
          }
        }



        // amount_due_for_payment
        l_decimal_wert1 = 0;
        // Due amount BT-115; a difference is reported only when the paid amount's text conversion
        // isn't "0", so with no paid amount a due-amount difference produces no message.
        l_decimal_wert1 = cls_zahlen.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment, 2);

        l_decimal_wert2 = 0;
        l_decimal_wert2 = l_totals.p_BT_115_Faelliger_Betrag;

        l_decimal_wert4 = l_decimal_wert1 - l_decimal_wert2;
        if (l_decimal_wert4 != 0)
        {
          //wenn es einen gezahlten Betrag gibt
          if (cls_konvertierung.p_f_decimal_to_string_v1(l_totals.p_BT_113_Gezahlter_Betrag) != "0")
          {
            l_decimal_wert1 = 0;
            l_decimal_wert1 = cls_konvertierung.p_f_convert_to_decimal_v1(l_totals.p_BT_115_Faelliger_Betrag, 2);

            l_decimal_wert2 = 0;
            l_decimal_wert2 = cls_konvertierung.p_f_convert_to_decimal_v1(pr_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment, 2);

            l_decimal_wert4 = l_decimal_wert2 - l_decimal_wert1;
            if (l_decimal_wert4 != 0)
            {
              cls_meldungen.p_v_erreicht();
              l_wert1 = "";
              l_wert1 = "\"Zu zahlender Betrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.";
              l_wert2 = "";
              l_wert2 = cls_texte.p_f_format_3_parameter(l_wert1, l_decimal_wert1, l_decimal_wert2, l_decimal_wert4);

              pr_v_fehlermeldungen_hinzufuegen(l_wert2);
            }
          }
        }


        // Reached after all checks, however many messages were added.
        l_f_erfolgreich = true;
        break;
      }

      l_rows = null;

      return l_f_erfolgreich;
    }
    
    
    /// <summary>
    /// Adds a message only if the list does not already hold the same text, so two identical
    /// mismatch texts appear once; the list must already exist, which p_f_berechnen ensures.
    /// </summary>
    private void pr_v_fehlermeldungen_hinzufuegen(string l_meldung)
    {
      if (pr_liste_fehlermeldungen.Contains(l_meldung) == false)
      {
        pr_liste_fehlermeldungen.Add(l_meldung);
      }
    }
  }
}

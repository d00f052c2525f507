/*
 * Turns a parsed invoice model (cls_BG_00_INVOICE) and a ZUGFeRD InvoiceDescriptor into the
 * label/value rows of the output tables kept in the invoice's p_liste_ausgabetabellen.
 * p_f_ausgabe_tabellen_erstellen_v2 stores the invoice, the model and the descriptor in static
 * properties, then runs the pr_v_dt_* fillers in a fixed order and breaks off as soon as
 * cls_statics.p_eigenschaften.p_stop is set. The p_f_gesamt_betraege_* helpers each return one
 * [label, value] pair, or null when that row should not appear, and the totals filler collects
 * them. The charge and allowance total helpers also leave their sums in pr_zuschlaege_summe and
 * pr_abschlaege_summe, which p_f_abschlaege, p_f_zuschlaege and pr_v_dt_abschlaege_zuschlaege read
 * later, so the totals table must be built before the charges-and-allowances table. In lite mode
 * most amounts are replaced by "xxx".
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using s2industries.ZUGFeRD;

namespace pelronor
{
	/// <summary>
	/// Has only static members, and the fillers talk to each other through static properties rather
	/// than parameters. Only one invoice can be processed at a time, and the
	/// p_f_abschlaege/p_f_zuschlaege results depend on which invoice last ran through the totals
	/// helpers.
	/// </summary>
	internal class cls_ausgabetabellen
	{
		#region summenfelder

		/// <summary>
		/// Returns the first totals row, and never returns null. When the invoice has any
		/// document-level charge or allowance, the label is "Positionssumme" and the value is the
		/// sum of line net amounts. Otherwise the label is "Gesamt netto" and the value is the
		/// total without VAT. With l_mit_anfuehrungszeichen true the label is wrapped in double
		/// quotes; false gives the bare text. Example: no charges, no allowances and a net total of
		/// 84.00 give the quoted "Gesamt netto" label with 84.00 formatted by
		/// p_f_string_als_zahl_formatierung_waehrung.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_positionssumme_bzw_gesamt_netto(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string v_text = null;
			string[] v_return = null;

			v_return = null;
			// The document-level sums are tested here as raw strings, not as the parsed decimals.
			// Any non-empty text, including one that parses to zero, selects the Positionssumme
			// branch. The lists count as present as soon as they hold one entry, whatever its
			// amount.
			if (
					(l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0) ||
					(l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0) ||
					(string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_doc_level) == false) ||
					(string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level) == false)
				)
			{
				v_return = new string[2];
				v_text = string.Empty;
				v_text = "\"" + System.Convert.ToString("Positionssumme") + "\"";
				if (l_mit_anfuehrungszeichen == false)
				{
					v_text = string.Empty;
					v_text = "Positionssumme";
				}
				v_return[0] = v_text;
				v_return[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount);
			}
			else
			{
				v_return = new string[2];
				v_text = string.Empty;
				v_text = "\"" + System.Convert.ToString("Gesamt netto") + "\"";
				if (l_mit_anfuehrungszeichen == false)
				{
					v_text = string.Empty;
					v_text = "Gesamt netto";
				}
				v_return[0] = v_text;
				v_return[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat);
			}

			return v_return;
		} //internal static string[] p_f_gesamt_betraege_positionssumme_bzw_gesamt_netto(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Returns the "Zuschläge" row, or null when the invoice has neither a charge list nor a
		/// non-zero document-level charge total, or when the charges add up to zero. As a side
		/// effect, pr_zuschlaege_summe is reset to zero at the start and holds the computed charge
		/// sum afterwards. p_f_zuschlaege and pr_v_dt_abschlaege_zuschlaege later read that sum to
		/// decide whether a charges table is needed at all.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_zuschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string v_text = null;
			decimal v_dec = 0;
			int v_count = 0;
			string[] v_return = null;
			v_return = null;
			// The reset happens before the guard. Without it, an invoice without charges would
			// keep the previous invoice's sum, and the later charges table would be built from
			// stale data.
			pr_zuschlaege_summe = decimal.Zero;
			if (
					(l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0) ||
					(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero)
				)
			{
				v_return = new string[2];
				pr_zuschlaege_summe = decimal.Zero;
				v_text = string.Empty;
				v_text = "\"" + System.Convert.ToString("Zuschläge") + "\"";
				if (l_mit_anfuehrungszeichen == false)
				{
					v_text = string.Empty;
					v_text = "Zuschläge";
				}
				v_return[0] = v_text;
				v_count = 0;
				v_count = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
				if (v_count > 0)
				{
					// Adds the parsed amounts as they stand, sign included. Example: charges of
					// 10.00 and 5.00 give 15.00. A charge with a negative amount therefore lowers
					// the sum.
					foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGES in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
					{
						pr_zuschlaege_summe = pr_zuschlaege_summe + l_BG_21_DOCUMENT_LEVEL_CHARGES.bits_amount_dec;
					} //foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGES in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES) {
				} //if (v_count > 0) {
				// Reconciles the list sum with the document-level charge total. When the two
				// match, the sum is kept. When they differ, p_v_hier_noch_mal_pruefen is called
				// and the total is added onto the list sum. Example: an empty list with a document
				// total of 20.00 gives 0 + 20.00 = 20.00.
				if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero)
				{
					if (pr_zuschlaege_summe != l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec)
					{
						cls_meldungen.p_v_hier_noch_mal_pruefen();
						pr_zuschlaege_summe = pr_zuschlaege_summe + l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec;
					} //if (pr_zuschlaege_summe != l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec) {
				} //if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero) {

				// The value cell is filled only for a non-zero sum. The zero case is handled right
				// after by dropping the whole pair.
				v_dec = 0;
				v_dec = Math.Abs(pr_zuschlaege_summe);
				if (v_dec != decimal.Zero)
				{
					v_return[1] = cls_konvertierung.p_f_decimal_als_string_zahl_formatierung_waehrung(pr_zuschlaege_summe);
				} //if (v_dec != decimal.Zero) {

				// A zero sum turns the result into null even though the guard was passed. A list
				// whose amounts are all zero therefore yields no Zuschläge row, and the caller's
				// null check then skips it.
				if (pr_zuschlaege_summe == decimal.Zero)
				{
					v_return = null;
				} //if (pr_zuschlaege_summe == decimal.Zero) {
			} //if ((l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0) || (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero)) {

			return v_return;

		} //internal static string[] p_f_gesamt_betraege_zuschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Returns the "Abschläge" row, whose amount is always shown negative, or null when
		/// allowances are absent or add up to zero. It resets pr_abschlaege_summe and leaves the
		/// signed sum there. That value is non-positive by the end, and p_f_abschlaege and
		/// pr_v_dt_abschlaege_zuschlaege compare against it later.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_abschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string v_text = null;
			decimal v_dec_zuschlag = 0;
			decimal v_dec_zuschlag_total = 0;
			decimal v_dec = 0;
			int v_count = 0;
			string[] v_return = null;
			v_return = null;
			pr_abschlaege_summe = decimal.Zero;
			if (
					(l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0) ||
					(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero)
				)
			{
				v_return = new string[2];
				pr_abschlaege_summe = decimal.Zero;
				v_text = string.Empty;
				v_text = "\"" + System.Convert.ToString("Abschläge") + "\"";
				if (l_mit_anfuehrungszeichen == false)
				{
					v_text = string.Empty;
					v_text = "Abschläge";
				}
				v_return[0] = v_text;
				v_count = 0;
				v_count = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
				if (v_count > 0)
				{
					// Each list amount moves the sum down by its magnitude, whatever its sign.
					// Positive amounts are subtracted and negative ones added. Example: allowances
					// of 10.00 and -5.00 both count as reductions, giving -15.00.
					foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCES in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
					{
						if (l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.bits_amount_dec > decimal.Zero)
						{
							pr_abschlaege_summe = pr_abschlaege_summe - l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.bits_amount_dec;
						}
						else
						{
							pr_abschlaege_summe = pr_abschlaege_summe + l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.bits_amount_dec;
						}
					} //foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCES in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES) {
				} //if (v_count > 0) {
				// Reconciles the list sum with the document-level allowance total by magnitude.
				// Equal magnitudes keep the list value; the sign is fixed afterwards. When they
				// differ and the list sum is zero, the document total is taken as it is. Otherwise
				// the total's magnitude is folded in with the same downward direction. Example: an
				// empty list with total 12.00 gives 12.00. A list of 10.00 (sum -10.00) with total
				// 12.00 gives -10.00 - 12.00 = -22.00.
				if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero)
				{
					v_dec_zuschlag = 0;
					v_dec_zuschlag = Math.Abs(pr_abschlaege_summe);
					v_dec_zuschlag_total = 0;
					v_dec_zuschlag_total = Math.Abs(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec);
					if (v_dec_zuschlag != v_dec_zuschlag_total)
					{
						if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec > decimal.Zero)
						{
							if (pr_abschlaege_summe == decimal.Zero)
							{
								pr_abschlaege_summe = l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec;
							}
							else
							{
								pr_abschlaege_summe = pr_abschlaege_summe - l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec;
							}
						}
						else
						{
							if (pr_abschlaege_summe == decimal.Zero)
							{
								pr_abschlaege_summe = l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec;
							}
							else
							{
								pr_abschlaege_summe = pr_abschlaege_summe + l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec;
							}
						}
					}
					else
					{
						pr_abschlaege_summe = v_dec_zuschlag;
					}
				} //if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero) {
				// Whichever path ran, the stored sum ends up as minus its magnitude. A sum of
				// 12.00 becomes -12.00, and -22.00 stays -22.00. This is what makes
				// pr_abschlaege_summe non-positive for every later reader.
				pr_abschlaege_summe = Math.Abs(pr_abschlaege_summe) * -1.0m;
				v_dec = 0;
				v_dec = Math.Abs(pr_abschlaege_summe);
				if (v_dec != decimal.Zero)
				{
					v_return[1] = cls_konvertierung.p_f_decimal_als_string_zahl_formatierung_waehrung(pr_abschlaege_summe);
				} //if (v_dec != decimal.Zero) {
				if (pr_abschlaege_summe == decimal.Zero)
				{
					v_return = null;
				} //if (pr_abschlaege_summe == decimal.Zero) {
			} //if ((l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0) || (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero)) {
			return v_return;
		} //internal static string[] p_f_gesamt_betraege_abschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Returns the "Gesamt netto" row only when charges or allowances exist, judged by the list
		/// counts or the parsed, non-zero document-level sums. It then follows the Positionssumme,
		/// Zuschläge and Abschläge rows. With no charges or allowances at all, the first totals row
		/// already carries Gesamt netto, so null here avoids a second copy.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_gesamt_netto(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string v_text = null;
			string[] v_return = null;
			v_return = null;
			if (
					(l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0) ||
					(l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0) ||
					(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero) ||
					(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero)
				)
			{
				v_return = new string[2];
				v_text = string.Empty;
				v_text = "\"" + System.Convert.ToString("Gesamt netto") + "\"";
				if (l_mit_anfuehrungszeichen == false)
				{
					v_text = string.Empty;
					v_text = "Gesamt netto";
				}
				v_return[0] = v_text;
				v_return[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat);
			} //if ((l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0) || (l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0) || (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero) || (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero)) {
			return v_return;
		} //internal static string[] p_f_gesamt_betraege_gesamt_netto(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Returns one [label, amount] pair for each VAT sub total with a non-zero rate, in
		/// breakdown order. The label reads "MwSt", then the rate rounded by p_f_dec_gerundet to
		/// two places, then "%". The value is category_tax_amount. The result is null when the
		/// invoice has no VAT breakdowns, and an empty list when every sub total was skipped.
		/// Example: sub totals at two rates with tax amounts 19.00 and 3.50 give two pairs, in that
		/// order.
		/// </summary>
		internal static List<string[]> p_f_gesamt_betraege_mwst_einzeln(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string[] v_return_cat = null;
			string v_text = null;
			int v_count1 = 0;
			int v_count2 = 0;
			List<string[]> v_return = null;
			v_return_cat = null;
			v_count1 = 0;
			v_count1 = l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
			if (v_count1 > 0)
			{
				v_return = new List<string[]>();
				foreach (cls_BG_23_VAT_BREAKDOWN l_BG_23_VAT_BREAKDOWN in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
				{
					// A breakdown without sub totals still contributes a pair. Its label is an
					// empty string, unquoted even when quotes were requested, and its value is
					// left null. The totals filler adds that pair as a row like any other.
					if (l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0)
					{
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						v_return_cat = new string[2];
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						v_text = string.Empty;
						if (l_mit_anfuehrungszeichen == false)
						{
							cls_statics.p_eigenschaften.p_dummy = "TODO";
							v_text = string.Empty;
						}
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						v_return_cat[0] = v_text;
						v_return.Add(v_return_cat);
					} //if (l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0) {
					else
					{
						v_count2 = 0;
						v_count2 = l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count;
						if (v_count2 > 0)
						{
							foreach (cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_SUB_TOTAL in l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS)
							{
								// Sub totals with a missing or zero rate are left out of this
								// list. Exempt or zero-rated categories therefore appear only in
								// the VAT details table, which keeps zero-rate rows that carry
								// amounts.
								if (string.IsNullOrEmpty(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent))
								{
									continue;
								} //if (string.IsNullOrEmpty(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent)) {
								if (l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec == decimal.Zero)
								{
									continue;
								} //if (l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec == decimal.Zero) {
								v_return_cat = new string[2];
								v_text = string.Empty;
								// The same rate text is built twice, once inside quotes and once
								// bare; only the quoting differs between the two label variants.
								v_text = "\"MwSt " + cls_zahlen.p_f_convert_to_decimal_v1(cls_zahlen.p_f_dec_gerundet(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec, 2), 2) + "%\"";
								if (l_mit_anfuehrungszeichen == false)
								{
									v_text = string.Empty;
									v_text = "MwSt " + cls_zahlen.p_f_convert_to_decimal_v1(cls_zahlen.p_f_dec_gerundet(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec, 2), 2) + "%";
								}
								v_return_cat[0] = v_text;
								v_return_cat[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_99_TAX_SUB_TOTAL.category_tax_amount);
								v_return.Add(v_return_cat);
							} //foreach (cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_SUB_TOTAL in l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS) {
						} //if (v_count2 > 0) {
					} //if (l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0) {
				} //foreach (cls_BG_23_VAT_BREAKDOWN l_BG_23_VAT_BREAKDOWN in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS) {
			} //if (v_count1 > 0) {

			v_return_cat = null;
			return v_return;
		} //internal static List<string[]> p_f_gesamt_betraege_mwst_einzeln(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Always returns the "MwSt gesamt" row, never null and never with an empty value. The
		/// value comes from the first source that yields text. First is the document VAT total, if
		/// its parsed value is non-zero. Next is the sum of the non-zero sub-total tax amounts.
		/// Then comes the descriptor's TaxTotalAmount. Last is a formatted zero, for reverse-charge
		/// invoices and for every remaining case. Example: a VAT total of 0 with sub totals of
		/// 19.00 and 3.50 gives 22.50.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_mwst_gesamt(cls_BG_00_INVOICE l_BG_00_INVOICE, InvoiceDescriptor l_zugferd_descriptor, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string v_text = null;
			int v_count = 0;
			string[] v_return = null;
			v_return = null;
			v_return = new string[2];
			v_text = string.Empty;
			v_text = "\"" + System.Convert.ToString("MwSt gesamt") + "\"";
			if (l_mit_anfuehrungszeichen == false)
			{
				v_text = string.Empty;
				v_text = "MwSt gesamt";
			}
			v_return[0] = v_text;
			v_return[1] = string.Empty;
			// The value cell starts as an empty string, not null. The string.IsNullOrEmpty checks
			// below then detect whether a source has filled it yet.
			if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec != decimal.Zero)
			{
				v_return[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount);
			} //if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_total_vat_amount_dec != decimal.Zero) {
			cls_meldungen.p_v_hier_noch_mal_pruefen();
			// The value cell is rewritten after each addition, so it always holds the running sum.
			// It stays empty only when every sub-total tax amount is zero, and that is what lets
			// the later fallbacks run. Amounts that cancel, such as 5.00 and -5.00, still leave a
			// formatted zero and end the chain here.
			if (string.IsNullOrEmpty(v_return[1]))
			{
				if (l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count > 0)
				{
					v_count = 0;
					v_count = l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
					if (v_count > 0)
					{
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						decimal v_dec_mwst_summe = 0;
						foreach (cls_BG_23_VAT_BREAKDOWN l_BG_23_VAT_BREAKDOWN in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
						{
							foreach (cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_TOTAL in l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS)
							{
								if (l_BG_99_TAX_TOTAL.bits_category_tax_amount_dec != decimal.Zero)
								{
									v_dec_mwst_summe = v_dec_mwst_summe + l_BG_99_TAX_TOTAL.bits_category_tax_amount_dec;
									v_return[1] = cls_konvertierung.p_f_decimal_als_string_zahl_formatierung_waehrung(v_dec_mwst_summe);
								} //if (l_BG_99_TAX_TOTAL.bits_category_tax_amount_dec != decimal.Zero) {
							} //foreach (cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_TOTAL in l_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS) {
						} //foreach (cls_BG_23_VAT_BREAKDOWN l_BG_23_VAT_BREAKDOWN in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS) {
					} //if (v_count > 0) {
				} //if (l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count > 0) {
			} //if (string.IsNullOrEmpty(v_return[1])) {
			// Convert.ToString returns an empty string for a null argument. A descriptor without a
			// tax total therefore falls through to the reverse-charge and zero steps. A null
			// descriptor is skipped entirely.
			if (string.IsNullOrEmpty(v_return[1]))
			{
				if (l_zugferd_descriptor != null)
				{
					if (string.IsNullOrEmpty(System.Convert.ToString(l_zugferd_descriptor.TaxTotalAmount)) == false)
					{
						v_return[1] = cls_konvertierung.p_f_decimal_als_string_zahl_formatierung_waehrung(l_zugferd_descriptor.TaxTotalAmount);
					} //if (string.IsNullOrEmpty(System.Convert.ToString(l_zugferd_descriptor.TaxTotalAmount)) == false) {
				} //if (l_zugferd_descriptor != null) {
			} //if (string.IsNullOrEmpty(v_return[1])) {
			// Reverse-charge invoices get a formatted zero. The following unconditional check
			// gives every other still-empty case the same zero, so callers can rely on a filled
			// value cell.
			if (string.IsNullOrEmpty(v_return[1]))
			{
				if (l_BG_00_INVOICE.p_rechnung_02.p_ist_reverse_charge)
				{
					v_return[1] = cls_konvertierung.p_f_decimal_als_string_zahl_formatierung_waehrung(0);
				} //if (l_BG_00_INVOICE.p_rechnung_02.p_ist_reverse_charge) {
			} //if (string.IsNullOrEmpty(v_return[1])) {
			if (string.IsNullOrEmpty(v_return[1]))
			{
				v_return[1] = cls_konvertierung.p_f_decimal_als_string_zahl_formatierung_waehrung(0);
			} //if (string.IsNullOrEmpty(v_return[1])) {
			return v_return;
		} //internal static string[] p_f_gesamt_betraege_mwst_gesamt(cls_BG_00_INVOICE l_BG_00_INVOICE, InvoiceDescriptor l_zugferd_descriptor, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Always returns the "Gesamtbetrag" row, with total_amount_with_vat formatted as it
		/// stands. Nothing is recomputed from the other rows.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_gesamtbetrag(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string v_text = null;
			string[] v_return = null;
			v_return = null;
			v_return = new string[2];
			v_text = string.Empty;
			v_text = "\"" + System.Convert.ToString("Gesamtbetrag") + "\"";
			if (l_mit_anfuehrungszeichen == false)
			{
				v_text = string.Empty;
				v_text = "Gesamtbetrag";
			}
			v_return[0] = v_text;
			v_return[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat);
			return v_return;
		} //internal static string[] p_f_gesamt_betraege_gesamtbetrag(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Returns the "Vorauszahlung" row only when the parsed paid amount is non-zero, otherwise
		/// null. The totals filler puts a blank row in front of it to separate it from the gross
		/// total.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_erhaltene_vorauszahlung(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string v_text = null;
			string[] v_return = null;
			v_return = null;
			if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_paid_amount_dec != decimal.Zero)
			{
				v_return = new string[2];
				v_text = string.Empty;
				v_text = "\"" + System.Convert.ToString("Vorauszahlung") + "\"";
				if (l_mit_anfuehrungszeichen == false)
				{
					v_text = string.Empty;
					v_text = "Vorauszahlung";
				}
				v_return[0] = v_text;
				v_return[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount);
			}
			return v_return;
		} //internal static string[] p_f_gesamt_betraege_erhaltene_vorauszahlung(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Returns the "Rundungsbetrag" row only when the parsed rounding amount is non-zero. A
		/// negative rounding is formatted with its sign, and a zero rounding produces no row.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_rundungsbetrag(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string v_text = null;
			string[] v_return = null;
			v_return = null;
			if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec != decimal.Zero)
			{
				v_return = new string[2];
				v_text = string.Empty;
				v_text = "\"" + System.Convert.ToString("Rundungsbetrag") + "\"";
				if (l_mit_anfuehrungszeichen == false)
				{
					v_text = string.Empty;
					v_text = "Rundungsbetrag";
				}
				v_return[0] = v_text;
				v_return[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.rounding_amount);
			} //if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_rounding_amount_dec != decimal.Zero) {
			return v_return;

		} //internal static string[] p_f_gesamt_betraege_rundungsbetrag(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		/// <summary>
		/// Compares the amount due with the gross total as strings, not as numbers. The row appears
		/// whenever their text differs, for example a total of 119.00 with 50.00 paid and 69.00
		/// due. It also appears when only the formatting differs, such as "119" against "119.00".
		/// </summary>
		internal static string[] p_f_gesamt_betraege_zu_zahlender_betrag(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();

			string v_text = null;
			string[] v_return = null;
			v_return = null;
			if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment != l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat)
			{
				v_return = new string[2];
				v_text = string.Empty;
				v_text = "\"" + System.Convert.ToString("Zu zahlender Betrag") + "\"";
				if (l_mit_anfuehrungszeichen == false)
				{
					v_text = string.Empty;
					v_text = "Zu zahlender Betrag";
				}
				v_return[0] = v_text;
				v_return[1] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment);
			} //if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment != l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat) {
			return v_return;
		} //internal static string[] p_f_gesamt_betraege_zu_zahlender_betrag(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true) {

		#endregion

		#region abschlaege_zuschlaege

		/// <summary>
		/// Builds the allowance rows for the charges-and-allowances table as string arrays sized to
		/// that table's column count. It returns null at once when both shared sums are zero, and
		/// null as well when the allowance list is empty. The decision rests on pr_zuschlaege_summe
		/// and pr_abschlaege_summe as last set by the totals helpers. Called before those helpers
		/// ran for the same invoice, it works on whatever an earlier run left.
		/// </summary>
		internal static List<string[]> p_f_abschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE)
		{
			cls_startwerte.p_v_default();

			DataRow v_DR_new = null;
			string[] v_row = null;
			decimal v_dec_zuschlag = 0;
			decimal v_dec = 0;
			decimal v_dec_zuschlag_total = 0;
			decimal v_dec_abschlag = 0;
			decimal v_dec_abschlag_total = 0;
			decimal v_dec_gesamt_total = 0;
			int v_count1 = 0;
			int v_count2 = 0;
			List<string[]> v_return = null;

			int v_hz = 0;

			v_return = null;

			v_dec_zuschlag_total = 0;
			v_dec_zuschlag_total = Math.Abs(pr_zuschlaege_summe);
			v_dec_abschlag_total = 0;
			v_dec_abschlag_total = Math.Abs(pr_abschlaege_summe);
			v_dec_gesamt_total = 0;
			v_dec_gesamt_total = v_dec_zuschlag_total + v_dec_abschlag_total;
			// The early exit looks only at the shared sums. If both are zero, even a non-empty
			// allowance list with zero amounts produces no rows.
			if (v_dec_gesamt_total == decimal.Zero)
			{
				return v_return;
			} //if (v_dec_gesamt_total == decimal.Zero) {

			v_count1 = 0;
			v_count1 = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
			if (v_count1 > 0)
			{

				v_return = null;
				v_return = new List<string[]>();
				v_count2 = 0;
				// The arrays get one cell per column of the zu_und_abschlaege table. Indices 0 to
				// 5 are written, so that table needs at least six columns. The cells follow the
				// column names filled in parallel on v_DR_new: Kategorie, Art, Prozentsatz,
				// Grundbetrag, MwSt, Betrag.
				v_count2 = l_BG_00_INVOICE.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Columns.Count;

				foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCES in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
				{

					v_row = null;
					v_row = new string[v_count2];

					v_DR_new = null;
					// v_DR_new is filled by column name with the same values as the array. The
					// DataRow indexer throws if one of those column names is missing from the
					// table. The caller appends the returned string arrays, not this row.
					v_DR_new = l_BG_00_INVOICE.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).NewRow();

					v_hz = 0;
					v_row[v_hz] = l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code;
					v_DR_new["Kategorie"] = l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_category_code;
					v_hz++;
					// For allowances the reason text wins over zgf_description; p_f_zuschlaege
					// uses the opposite order for charges. When both are empty, the Art cell stays
					// null.
					if (string.IsNullOrEmpty(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason) == false)
					{
						v_row[v_hz] = cls_texte.p_f_dgv_text_aufbereiten(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason);
						v_DR_new["Art"] = cls_texte.p_f_dgv_text_aufbereiten(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.reason);
					}
					else if (string.IsNullOrEmpty(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_description) == false)
					{
						v_row[v_hz] = cls_texte.p_f_dgv_text_aufbereiten(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_description);
						v_DR_new["Art"] = cls_texte.p_f_dgv_text_aufbereiten(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.zgf_description);
					}
					v_hz++;
					// The percentage string is parsed by p_f_convert_to_decimal_v1 with two
					// places, then turned back into text by p_f_decimal_to_string_v2.
					v_row[v_hz] = cls_konvertierung.p_f_decimal_to_string_v2(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage, 2));
					v_DR_new["Prozentsatz"] = cls_konvertierung.p_f_decimal_to_string_v2(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.percentage, 2));
					v_hz++;
					v_row[v_hz] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount);
					v_DR_new["Grundbetrag"] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.base_amount);
					v_hz++;
					v_row[v_hz] = System.Convert.ToString(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2));
					v_DR_new["MwSt"] = System.Convert.ToString(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.vat_rate, 2));
					v_hz++;
					// Allowances are always displayed with a leading minus. "-5.00" is formatted
					// as it stands, while "5.00" has "-" put in front of its formatted value.
					// amount is trimmed here, so it must not be null.
					if (l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount.Trim().StartsWith("-"))
					{
						v_row[v_hz] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount);
						v_DR_new["Betrag"] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount);
					}
					else
					{
						v_row[v_hz] = "-" + cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount);
						v_DR_new["Betrag"] = "-" + cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.amount);
					}
					// Lite mode keeps Kategorie and Art but replaces Prozentsatz, Grundbetrag,
					// MwSt and Betrag with "xxx". v_hz is rewound and stepped twice so the masking
					// starts at index 2.
					if (cls_statics.p_eigenschaften.p_lite)
					{
						v_hz = 0;
						v_hz++;
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_DR_new["Prozentsatz"] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_DR_new["Grundbetrag"] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_DR_new["MwSt"] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_DR_new["Betrag"] = "\"xxx\"";
					}

					// Every row is built, but only rows with a non-zero amount are kept. A zero
					// allowance takes no place in the table.
					v_dec = 0;
					v_dec = Math.Abs(l_BG_20_DOCUMENT_LEVEL_ALLOWANCES.bits_amount_dec);
					if (v_dec != decimal.Zero)
					{
						v_return.Add(v_row);
					} //if (v_dec != decimal.Zero) {
				} //foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES l_BG_20_DOCUMENT_LEVEL_ALLOWANCES in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES) {
			} //if (v_count1 > 0) { 

			// Adds one extra row when the magnitude of pr_abschlaege_summe differs from the
			// document-level allowance total. Example: list 10.00 and total 12.00 left the sum at
			// -22.00; since 22.00 is not 12.00, a row with -12.00 follows. With an empty list the
			// totals helper makes the sum equal the total in size. This branch therefore needs a
			// non-empty list, which is what keeps v_return and v_count2 set here.
			v_dec_zuschlag = 0;
			v_dec_zuschlag = Math.Abs(pr_abschlaege_summe);
			v_dec_abschlag = 0;
			v_dec_abschlag = Math.Abs(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec);
			if (v_dec_zuschlag != v_dec_abschlag)
			{
				if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero)
				{
					v_row = null;
					v_row = new string[v_count2];

					v_DR_new = null;
					v_DR_new = l_BG_00_INVOICE.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).NewRow();

					v_hz = 0;
					v_row[v_hz] = string.Empty;
					v_hz++;
					v_row[v_hz] = string.Empty;
					v_hz++;
					v_row[v_hz] = string.Empty;
					v_hz++;
					v_row[v_hz] = string.Empty;
					v_hz++;

					// The first four cells are blank, and the document total goes into the next
					// cell via Convert.ToString, unformatted and forced negative. Both 12.00 and
					// -12.00 end up as -12.00.
					if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec < 0)
					{
						v_row[v_hz] = System.Convert.ToString(
							l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec);
					}
					else
					{
						v_row[v_hz] = System.Convert.ToString(
							l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec * -1.0m);
					}

					// Lite masking for the extra row touches only the string array, as no named
					// DataRow fields were set for it.
					if (cls_statics.p_eigenschaften.p_lite)
					{
						v_hz = 0;
						v_hz++;
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
					} //if (cls_statics.p_eigenschaften.p_lite) {

					v_dec = 0;
					v_dec = Math.Abs(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec);
					if (v_dec != decimal.Zero)
					{
						v_return.Add(v_row);
					} //if (v_dec != decimal.Zero) {
				} //if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_allowances_on_document_level_dec != decimal.Zero) {
			} //if (v_dec_zuschlag != v_dec_abschlag) {

			v_DR_new = null;
			v_row = null;

			return v_return;
		} //internal static List<string[]> p_f_abschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE) {

		/// <summary>
		/// Mirrors p_f_abschlaege for document-level charges and shares its early exit on the two
		/// shared sums. It differs in three ways. The Art text prefers zgf_description over reason.
		/// The amount keeps its own sign instead of being made negative. The extra row compares
		/// pr_zuschlaege_summe with the document-level charges total.
		/// </summary>
		internal static List<string[]> p_f_zuschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE)
		{
			cls_startwerte.p_v_default();

			DataRow v_DR_new = null;
			string[] v_row = null;
			decimal v_dec_zuschlag = 0;
			decimal v_dec = 0;
			decimal v_dec_zuschlag_total = 0;
			decimal v_dec_abschlag = 0;
			decimal v_dec_abschlag_total = 0;
			decimal v_dec_gesamt_total = 0;
			int v_count1 = 0;
			int v_count2 = 0;
			List<string[]> v_return = null;
			int v_hz = 0;

			v_return = null;

			v_dec_zuschlag_total = 0;
			v_dec_zuschlag_total = Math.Abs(pr_zuschlaege_summe);
			v_dec_abschlag_total = 0;
			v_dec_abschlag_total = Math.Abs(pr_abschlaege_summe);
			v_dec_gesamt_total = 0;
			v_dec_gesamt_total = v_dec_zuschlag_total + v_dec_abschlag_total;
			if (v_dec_gesamt_total == decimal.Zero)
			{
				return v_return;
			} //if (v_dec_gesamt_total == decimal.Zero) {

			v_count1 = 0;
			v_count1 = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
			if (v_count1 > 0)
			{

				v_return = null;
				v_return = new List<string[]>();
				v_count2 = 0;
				v_count2 = l_BG_00_INVOICE.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Columns.Count;

				foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGES in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
				{

					v_row = null;
					v_row = new string[v_count2];

					v_DR_new = null;
					v_DR_new = l_BG_00_INVOICE.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).NewRow();

					v_hz = 0;
					v_row[v_hz] = l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code;
					v_DR_new["Kategorie"] = l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_category_code;
					v_hz++;
					// For charges, zgf_description wins over reason, the reverse of the allowance
					// order. When both are empty the Art cell stays null.
					if (string.IsNullOrEmpty(l_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_description) == false)
					{
						v_row[v_hz] = cls_texte.p_f_dgv_text_aufbereiten(l_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_description);
						v_DR_new["Art"] = cls_texte.p_f_dgv_text_aufbereiten(l_BG_21_DOCUMENT_LEVEL_CHARGES.zgf_description);
					}
					else if (string.IsNullOrEmpty(l_BG_21_DOCUMENT_LEVEL_CHARGES.reason) == false)
					{
						v_row[v_hz] = cls_texte.p_f_dgv_text_aufbereiten(l_BG_21_DOCUMENT_LEVEL_CHARGES.reason);
						v_DR_new["Art"] = cls_texte.p_f_dgv_text_aufbereiten(l_BG_21_DOCUMENT_LEVEL_CHARGES.reason);
					}
					v_hz++;
					v_row[v_hz] = cls_konvertierung.p_f_decimal_to_string_v2(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.percentage, 2));
					v_DR_new["Prozentsatz"] = cls_konvertierung.p_f_decimal_to_string_v2(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.percentage, 2));
					v_hz++;
					v_row[v_hz] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_21_DOCUMENT_LEVEL_CHARGES.base_amount);
					v_DR_new["Grundbetrag"] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_21_DOCUMENT_LEVEL_CHARGES.base_amount);
					v_hz++;
					v_row[v_hz] = System.Convert.ToString(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate, 2));
					v_DR_new["MwSt"] = System.Convert.ToString(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_21_DOCUMENT_LEVEL_CHARGES.vat_rate, 2));
					v_hz++;
					// Charge amounts are formatted as they stand, with no forced sign, so a charge
					// shows positive unless its source text is negative.
					v_row[v_hz] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_21_DOCUMENT_LEVEL_CHARGES.amount);
					v_DR_new["Betrag"] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_21_DOCUMENT_LEVEL_CHARGES.amount);
					if (cls_statics.p_eigenschaften.p_lite)
					{
						v_hz = 0;
						v_hz++;
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_DR_new["Prozentsatz"] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_DR_new["Grundbetrag"] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_DR_new["MwSt"] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_DR_new["Betrag"] = "\"xxx\"";
					} //if (cls_statics.p_eigenschaften.p_lite) {
					v_dec = 0;
					v_dec = Math.Abs(l_BG_21_DOCUMENT_LEVEL_CHARGES.bits_amount_dec);
					if (v_dec != decimal.Zero)
					{
						v_return.Add(v_row);
					} //if (v_dec != decimal.Zero) {
				} //foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES l_BG_21_DOCUMENT_LEVEL_CHARGES in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES) {
			} //if (v_count1 > 0) { 

			v_dec_zuschlag = 0;
			v_dec_zuschlag = Math.Abs(pr_zuschlaege_summe);
			v_dec_abschlag = 0;
			v_dec_abschlag = Math.Abs(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec);
			// Given the reconciliation in p_f_gesamt_betraege_zuschlaege, an empty list leaves the
			// sum equal to the total (0 + 20.00 = 20.00), so no extra row appears. A non-empty
			// list whose sum of 15.00 differs from a total of 20.00 was turned into 35.00. That
			// sum differs from 20.00, so a row carrying 20.00 is added.
			if (v_dec_zuschlag != v_dec_abschlag)
			{
				if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero)
				{
					v_row = null;
					v_row = new string[v_count2];

					v_DR_new = null;
					v_DR_new = l_BG_00_INVOICE.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).NewRow();

					v_hz = 0;
					v_row[v_hz] = string.Empty;
					v_hz++;
					v_row[v_hz] = string.Empty;
					v_hz++;
					v_row[v_hz] = string.Empty;
					v_hz++;
					v_row[v_hz] = string.Empty;
					v_hz++;
					// Whatever its sign, the document total is written as it is via
					// Convert.ToString, unlike the allowance row, which negates it. The first four
					// cells stay blank.
					if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec < 0)
					{
						v_row[v_hz] = System.Convert.ToString(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec);
					}
					else
					{
						v_row[v_hz] = System.Convert.ToString(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec);
					}
					if (cls_statics.p_eigenschaften.p_lite)
					{
						v_hz = 0;
						v_hz++;
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
						v_hz++;
						v_row[v_hz] = "\"xxx\"";
					} //if (cls_statics.p_eigenschaften.p_lite) {
					v_dec = 0;
					v_dec = Math.Abs(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec);
					if (v_dec != decimal.Zero)
					{
						v_return.Add(v_row);
					} //if (v_dec != decimal.Zero) {
				} //if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.bits_sum_of_charges_on_document_level_dec != decimal.Zero) {
			} //if (v_dec_zuschlag != v_dec_abschlag) {

			v_DR_new = null;
			v_row = null;

			return v_return;
		} //internal static List<string[]> p_f_zuschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE) {

		#endregion

		#region datentabellen

		/// <summary>
		/// Despite its name, nothing is built here. It returns the zu_und_abschlaege table already
		/// held in the invoice's p_liste_ausgabetabellen, with whatever rows it has.
		/// </summary>
		private static DataTable pr_f_dt_zu_und_abschlaege_erstellen(cls_rechnung l_rechnung_02)
		{
			cls_startwerte.p_v_default();

			DataTable v_return = null;
			v_return = null;

			v_return = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege);
			return v_return;
		} //private static System.Data.DataTable pr_f_dt_zu_und_abschlaege_erstellen(cls_rechnung l_rechnung_02) {

		#endregion

		#region methoden

		/// <summary>
		/// The static state used by all pr_v_dt_* fillers during one run of
		/// p_f_ausgabe_tabellen_erstellen_v2. The fillers take no parameters and must only be
		/// called while it is set. The run clears the model and the descriptor at the end but
		/// leaves pr_rechnung_02 pointing at the last invoice.
		/// </summary>
		private static cls_rechnung pr_rechnung_02 { get; set; }
		private static cls_BG_00_INVOICE pr_BG_00_INVOICE { get; set; }
		private static InvoiceDescriptor pr_zugferd_descriptor { get; set; }
		private static DataTable pr_dt_zu_und_abschlaege { get; set; }
		/// <summary>
		/// Written by p_f_gesamt_betraege_zuschlaege and read by p_f_abschlaege, p_f_zuschlaege and
		/// pr_v_dt_abschlaege_zuschlaege. The value survives between runs until the next call to
		/// the charges helper resets it.
		/// </summary>
		private static decimal pr_zuschlaege_summe { get; set; }
		/// <summary>
		/// Written by p_f_gesamt_betraege_abschlaege, which always leaves it zero or negative.
		/// Readers take Math.Abs of it, so only its magnitude matters to them.
		/// </summary>
		private static decimal pr_abschlaege_summe { get; set; }

		/// <summary>
		/// Returns true only when every filler ran without p_stop being set. Failures are passed to
		/// cls_stop.p_f_err with a step number taken from v_feh: 1 for a null invoice, 2 for a
		/// missing model, 3 for a missing descriptor. This method never clears p_stop. A flag
		/// already set before the call therefore skips all work and returns false, leaving the
		/// tables as they were.
		/// </summary>
		internal static bool p_f_ausgabe_tabellen_erstellen_v2(cls_rechnung l_rechnung_02)
		{
			cls_startwerte.p_v_default();
			bool v_return = false;
			int v_feh = 0;
			byte v_status = 0;
			byte v_i = 0;

			v_return = false;
			v_status = 1;
			// A loop that runs exactly once, used as a block that break can leave. The same
			// pattern in the main loop lets each check end the run without nested ifs.
			for (v_i = 1; v_i <= 1; v_i++)
			{ //for (v_i = 1; v_i <= 1; v_i++) {
				v_feh = v_feh + 1;
				if (l_rechnung_02 == null)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_feh));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
			} //for (v_i = 1; v_i <= 1; v_i++) {
			v_i = 0;
			// v_status drops to 0 after a failed precheck, so the main loop runs zero times
			// instead of once.
			if (cls_statics.p_eigenschaften.p_stop)
			{
				v_status = 0;
			} //if (cls_statics.p_eigenschaften.p_stop) {
			for (v_i = 1; v_i <= v_status; v_i++)
			{ //for (v_i = 1; v_i <= v_status; v_i++) {
				pr_rechnung_02 = null;
				pr_rechnung_02 = l_rechnung_02;
				pr_BG_00_INVOICE = null;
				pr_zugferd_descriptor = null;
				// Picks the model and the descriptor by invoice structure. For XRechnung, a
				// missing descriptor is replaced by a new empty InvoiceDescriptor, so the fillers
				// can read its properties without checking the descriptor itself for null. For
				// ZUGFeRD, a missing descriptor stops the run with step 3. Any other structure
				// leaves the model null and stops with step 2.
				if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
				{
					pr_BG_00_INVOICE = pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
					if (pr_rechnung_02.p_xrechnung.p_zugferd_descriptor != null)
					{
						pr_zugferd_descriptor = pr_rechnung_02.p_xrechnung.p_zugferd_descriptor;
					}
					else
					{
						pr_zugferd_descriptor = new InvoiceDescriptor();
					}
				} //if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung) {
				else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
				{
					pr_BG_00_INVOICE = pr_rechnung_02.p_zugferd.p_BG_00_INVOICE;
					pr_zugferd_descriptor = pr_rechnung_02.p_zugferd.p_zugferd_descriptor;
				} //if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd) {
				v_feh = v_feh + 1;
				if (pr_BG_00_INVOICE == null)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_feh));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				v_feh = v_feh + 1;
				if (pr_zugferd_descriptor == null)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", v_feh));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				// Each filler appends to its own table, and p_stop is checked after every one. A
				// failure keeps the tables filled so far and skips the rest.
				// pr_v_dt_gesamt_betraege must stay ahead of pr_v_dt_abschlaege_zuschlaege,
				// because only the totals step sets the shared charge and allowance sums.
				pr_v_dt_rechnung();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_verkaeufer();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_verkaeufer_ansprechpartner();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_kaeufer();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_kaeufer_ansprechpartner();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_lieferadresse();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_zahlungsempfaenger();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_steuervertreter();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_bemerkungen();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_zahlungsbedingungen();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_konto_daten();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_teile_und_teile_details();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_gesamt_betraege();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_umsatzsteuer_details();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_abschlaege_zuschlaege();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				pr_v_dt_dateien();
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
				v_return = true;
			} //for (v_i = 1; v_i <= v_status; v_i++) {
			v_i = 0;
			// The model and the descriptor are cleared on every exit path, since break only leaves
			// the loop. Calling a pr_v_dt_* filler after this point would dereference null.
			pr_BG_00_INVOICE = null;
			pr_zugferd_descriptor = null;
			return v_return;
		} //internal static bool p_f_ausgabe_tabellen_erstellen_v2(cls_rechnung l_rechnung_02) {

		/// <summary>
		/// Fills the invoice header table with label/value rows. These cover number, date, type,
		/// currency, the various references, delivery note and delivery date. After them come one
		/// "Referenz" row per supporting document that carries no attached file. Labels are passed
		/// already wrapped in double quotes. The table is taken from pr_rechnung_02's list.
		/// </summary>
		private static void pr_v_dt_rechnung()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt_rechnung = null;
			string v_invoice_type_code = null;
			string v_string = null;
			string v_doc_type_code = null;

			v_dt_rechnung = null;
			v_dt_rechnung = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.rechnung);

			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Rechnungsnummer\"", pr_BG_00_INVOICE.invoice_number.identifier }, 1);
			// A date row is written only when the parsed issue date is later than
			// cls_statics.p_dtp_min_date. An unset or unparsed date therefore produces no row at
			// all, instead of a minimum date.
			if (pr_BG_00_INVOICE.bits_invoice_issue_date_date > cls_statics.p_dtp_min_date)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Rechnungsdatum\"", pr_BG_00_INVOICE.invoice_issue_date }, 1);
			}
			v_invoice_type_code = string.Empty;
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.invoice_type_code) == false)
			{
				// The type code text is matched to an InvoiceType member by p_f_text_in_enum_v2,
				// with Unknown when nothing matches. Enum.GetName gives the English member name,
				// which is replaced by the dictionary's German text when the dictionary has that
				// key; otherwise the English name stays.
				v_invoice_type_code = Enum.GetName(typeof(InvoiceType), cls_enum_code.p_f_text_in_enum_v2<InvoiceType>(pr_BG_00_INVOICE.invoice_type_code, InvoiceType.Unknown));
				if (cls_statics.p_eigenschaften.p_dic_invoice_type_name_eng_deu.ContainsKey(v_invoice_type_code))
				{
					v_invoice_type_code = cls_statics.p_eigenschaften.p_dic_invoice_type_name_eng_deu[v_invoice_type_code];
				} //if (cls_statics.p_eigenschaften.p_dic_invoice_type_name_eng_deu.ContainsKey(v_invoice_type_code)) {
			} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.invoice_type_code) == false) {
			// The Rechnungstyp label prefers the Name of the descriptor held on pr_rechnung_02
			// itself, which is a different reference from pr_zugferd_descriptor. Either way the
			// raw code follows in parentheses, so a name "X" with code "C" becomes "X (C)".
			// Without a name or a mapped enum text, no type row is written.
			if (string.IsNullOrEmpty(pr_rechnung_02.p_zugferd_descriptor.Name) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Rechnungstyp\"", pr_rechnung_02.p_zugferd_descriptor.Name + " (" + pr_BG_00_INVOICE.invoice_type_code + ")" }, 1);
			} //if (string.IsNullOrEmpty(pr_rechnung_02.p_zugferd_descriptor.Name) == false) {
			else if (string.IsNullOrEmpty(v_invoice_type_code) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Rechnungstyp\"", v_invoice_type_code + " (" + pr_BG_00_INVOICE.invoice_type_code + ")" }, 1);
			} //if (string.IsNullOrEmpty(v_invoice_type_code) == false) {
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Währung\"", pr_BG_00_INVOICE.invoice_currency_code }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Vertragsnummer\"", pr_BG_00_INVOICE.contract_reference }, 1);
			// The order number comes from the model first and from the descriptor's OrderNo only
			// when the model has none. At most one Bestellnummer row is written.
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.purchase_order_reference) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Bestellnummer\"", pr_BG_00_INVOICE.purchase_order_reference }, 1);
			} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.purchase_order_reference) == false) {
			else if (string.IsNullOrEmpty(pr_zugferd_descriptor.OrderNo) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Bestellnummer\"", pr_zugferd_descriptor.OrderNo }, 1);
			} //if (string.IsNullOrEmpty(pr_zugferd_descriptor.OrderNo) == false) {
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Leitweg ID\"", pr_BG_00_INVOICE.buyer_reference }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Auftragsnummer\"", pr_BG_00_INVOICE.sales_order_reference }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Projektnummer\"", pr_BG_00_INVOICE.project_reference }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Empfangsbestätigung\"", pr_BG_00_INVOICE.receiving_advice_reference }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Versand\"", pr_BG_00_INVOICE.despatch_advice_reference }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Vergabenummer\"", pr_BG_00_INVOICE.tender_or_lot_reference }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, cls_allgemeine.p_f_string_array_aus_identifier("\"Objektkennung\"", pr_BG_00_INVOICE.invoiced_object_identifier), 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Kontierung\"", pr_BG_00_INVOICE.buyer_accounting_reference }, 1);
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Lieferschein\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_ref_doc }, 1);
			}
			if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.bits_actual_delivery_date_date > cls_statics.p_dtp_min_date)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Lieferdatum\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date }, 1);
			}
			int v_count = 0;
			v_count = pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
			if (v_count > 0)
			{
				foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS in pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
				{
					if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference == "50")
					{
						v_doc_type_code = cls_statics.p_eigenschaften.p_auftragsbestaetigung;
					} //if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference == "50") {
					else if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference == "130")
					{
						cls_meldungen.p_v_erreicht();
						v_doc_type_code = cls_statics.p_eigenschaften.p_rechnungsunterlage;
					} //if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference == "130") {
					else if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference == "961")
					{
						cls_meldungen.p_v_erreicht();
						v_doc_type_code = cls_statics.p_eigenschaften.p_ergaenzende_unterlagen;
					} //if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference == "961") {
					if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code == "50")
					{
						cls_meldungen.p_v_erreicht();
						v_doc_type_code = cls_statics.p_eigenschaften.p_auftragsbestaetigung;
					} //if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code == "50") {
					else if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code == "130")
					{
						cls_meldungen.p_v_erreicht();
						v_doc_type_code = cls_statics.p_eigenschaften.p_rechnungsunterlage;
					} //if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code == "130") {
					else if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code == "961")
					{
						cls_meldungen.p_v_erreicht();
						v_doc_type_code = cls_statics.p_eigenschaften.p_ergaenzende_unterlagen;
					} //if (l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code == "961") {
					// Documents with a file name are left to pr_v_dt_dateien, and so are those
					// with only a MIME code. Only pure references get a "Referenz" row here.
					if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename) == false)
					{ //wird bei den Dateien aufgelistet
					} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename) == false) {
					else if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code) == false)
					{ //wird bei den Dateien aufgelistet
						cls_meldungen.p_v_erreicht();
					} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code) == false) {
					else
					{
						// A document with neither a reference nor an issuer-assigned id is
						// skipped. The issuer id only decides this; it is never printed.
						if ((string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference)) && (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_issuer_assigned_id)))
						{
							continue;
						} //if ((string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference)) && (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_issuer_assigned_id))) {

						// The reference, location and description are joined by appending a
						// newline whenever the text so far is non-empty. Reference "R1" with no
						// location and description "D" therefore becomes "R1", newline, newline,
						// "D", so an empty middle part leaves a blank line.
						v_string = string.Empty;
						if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference) == false)
						{
							v_string = v_string + l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference;
						} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference) == false) {
						if (string.IsNullOrEmpty(v_string) == false)
						{
							v_string = v_string + System.Environment.NewLine;
						} //if (string.IsNullOrEmpty(v_string) == false) {
						if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location) == false)
						{
							v_string = v_string + l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location;
						} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location) == false) {
						if (string.IsNullOrEmpty(v_string) == false)
						{
							v_string = v_string + System.Environment.NewLine;
						} //if (string.IsNullOrEmpty(v_string) == false) {
						if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description) == false)
						{
							v_string = v_string + l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description;
						} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description) == false) {
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_rechnung, new string[] { "\"Referenz\"", v_string }, 1);
					} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename) == false) {
				} //foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS in pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS) {
			} //if (v_count > 0) {
			v_dt_rechnung = cls_dispose.p_f_dispose_datatable(v_dt_rechnung);
			v_dt_rechnung = null;
		} //private static void pr_v_dt_rechnung() {

		/// <summary>
		/// Fills the seller table. It writes the identifiers, the name, a differing trading name,
		/// the address, the e-mail and VAT id, the tax and register numbers, and the extra
		/// information, in that order. Everything comes from the model's BG_04_SELLER; the
		/// descriptor is not consulted.
		/// </summary>
		private static void pr_v_dt_verkaeufer()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			string[] v_stringarray = null;
			string v_text = null;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.verkaeufer);

			if (pr_BG_00_INVOICE.BG_04_SELLER.p_liste_identifier.Count > 0)
			{
				v_text = string.Empty;
				// Each identifier is prefixed with a newline, then the leading newline is cut off.
				// Identifiers A and B give "A", newline, "B". The Count > 0 guard ensures the text
				// holds at least one newline, so Substring cannot run past its end.
				foreach (cls_BG_99_IDENTIFIER l_BG_99_IDENTIFIER in pr_BG_00_INVOICE.BG_04_SELLER.p_liste_identifier)
				{
					v_text = v_text + System.Environment.NewLine + l_BG_99_IDENTIFIER.identifier;
				} //foreach (cls_BG_99_IDENTIFIER l_BG_99_IDENTIFIER in pr_BG_00_INVOICE.BG_04_SELLER.p_liste_identifier) {
				v_text = v_text.Substring(System.Environment.NewLine.Length);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kennung\"", v_text }, 1);
			} //if (pr_BG_00_INVOICE.BG_04_SELLER.p_liste_identifier.Count > 0) {
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.name) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_BG_00_INVOICE.BG_04_SELLER.name }, 1);
			} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.name) == false) {
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.trading_name) == false)
			{
				// The trading name is written only when it differs from the legal name, so
				// identical names appear once.
				if (pr_BG_00_INVOICE.BG_04_SELLER.trading_name != pr_BG_00_INVOICE.BG_04_SELLER.name)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Handelsname\"", pr_BG_00_INVOICE.BG_04_SELLER.trading_name }, 1);
				} //if (pr_BG_00_INVOICE.BG_04_SELLER.trading_name != pr_BG_00_INVOICE.BG_04_SELLER.name) {
			} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.trading_name) == false) {
			v_stringarray = null;
			// The three address lines are merged into one cell by p_f_string_array_zu_string.
			v_stringarray = new string[] { pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_1, pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_2, pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.address_line_3 };
			v_text = string.Empty;
			v_text = cls_texte.p_f_string_array_zu_string(v_stringarray);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Straße/Postfach\"", v_text }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"PLZ\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.post_code }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Ort\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.city }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Bundesland\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_subdivision }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Land\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_POSTAL_ADDRESS.country_code }, 1);
			// The electronic address and the VAT id are written depending on which ones exist.
			// When both exist and hold the same identifier, only the Umsatzsteuer-ID row is
			// written, so the value is not shown twice. When they differ, the E-Mail row comes
			// first. When only one exists, only its row appears.
			if ((pr_BG_00_INVOICE.BG_04_SELLER.electronic_address != null) && (pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier != null))
			{
				if (pr_BG_00_INVOICE.BG_04_SELLER.electronic_address.identifier == pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier.identifier)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier), 1);
				} //if (pr_BG_00_INVOICE.BG_04_SELLER.electronic_address.identifier == pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier.identifier) {
				else
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_04_SELLER.electronic_address.identifier }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier), 1);
				}//if (pr_BG_00_INVOICE.BG_04_SELLER.electronic_address.identifier == pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier.identifier) {
			} //if ((pr_BG_00_INVOICE.BG_04_SELLER.electronic_address != null) && (pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier != null)) {
			else if ((pr_BG_00_INVOICE.BG_04_SELLER.electronic_address == null) && (pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier != null))
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier), 1);
			} //if ((pr_BG_00_INVOICE.BG_04_SELLER.electronic_address == null) && (pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier != null)) {
			else if ((pr_BG_00_INVOICE.BG_04_SELLER.electronic_address != null) && (pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier == null))
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_04_SELLER.electronic_address.identifier }, 1);
			} //if ((pr_BG_00_INVOICE.BG_04_SELLER.electronic_address != null) && (pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier == null)) {
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Steuernummer\"", pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier), 0);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Registernummer\"", pr_BG_00_INVOICE.BG_04_SELLER.legal_registration_identifier), 1);
			v_stringarray = null;
			v_stringarray = new string[] { pr_BG_00_INVOICE.BG_04_SELLER.additional_legal_information, pr_BG_00_INVOICE.BG_04_SELLER.zgf_description };
			v_text = string.Empty;
			v_text = cls_texte.p_f_string_array_zu_string(v_stringarray);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Weitere Informationen\"", v_text }, 1);
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
			v_stringarray = null;
		} //private static void pr_v_dt_verkaeufer() {

		/// <summary>
		/// Fills the seller contact table only when the model has a contact; a descriptor contact
		/// on its own writes nothing. The descriptor's contact name is added as a second "Name" row
		/// only when it differs from the model's point of contact.
		/// </summary>
		private static void pr_v_dt_verkaeufer_ansprechpartner()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.verkaeufer_ansprechpartner);

			if (pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT != null)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.point }, 1);
				// Compares the plain strings. When the model name is null and the descriptor name
				// is set, they differ and both Name rows are written.
				if (pr_zugferd_descriptor.SellerContact != null)
				{
					if (pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.point != pr_zugferd_descriptor.SellerContact.Name)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_zugferd_descriptor.SellerContact.Name }, 1);
					} //if (pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.point != pr_zugferd_descriptor.SellerContact.Name) {
				} //if (pr_zugferd_descriptor.SellerContact != null) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Telefon\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.telephone_number }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.email_address }, 1);
			} //if (pr_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT != null) {

			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
		} //private static void pr_v_dt_verkaeufer_ansprechpartner() {

		/// <summary>
		/// Fills the buyer table. It follows the same layout as the seller table, with three
		/// differences: only the first identifier is shown, the trading name row is passed 0
		/// instead of 1 as the last argument, and there is no Steuernummer row.
		/// </summary>
		private static void pr_v_dt_kaeufer()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			string[] v_stringarray = null;
			string v_text = null;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.kaeufer);

			// Only the first buyer identifier is written, even when the list holds more.
			if (pr_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier.Count > 0)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kennung\"", pr_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier[0].identifier }, 1);
			} //if (pr_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier.Count > 0) {
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.name) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_BG_00_INVOICE.BG_07_BUYER.name }, 1);
			} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.name) == false) {
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.trading_name) == false)
			{
				if (pr_BG_00_INVOICE.BG_07_BUYER.trading_name != pr_BG_00_INVOICE.BG_07_BUYER.name)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Handelsname\"", pr_BG_00_INVOICE.BG_07_BUYER.trading_name }, 0);
				} //if (pr_BG_00_INVOICE.BG_07_BUYER.trading_name != pr_BG_00_INVOICE.BG_07_BUYER.name) {
			} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.trading_name) == false) {
			v_stringarray = null;
			v_stringarray = new string[] { pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_1, pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_2, pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.address_line_3 };
			v_text = string.Empty;
			v_text = cls_texte.p_f_string_array_zu_string(v_stringarray);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Straße/Postfach\"", v_text }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"PLZ\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.post_code }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Ort\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.city }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Bundesland\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_subdivision }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Land\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_POSTAL_ADDRESS.country_code }, 1);
			if ((pr_BG_00_INVOICE.BG_07_BUYER.electronic_address != null) && (pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier != null))
			{
				if (pr_BG_00_INVOICE.BG_07_BUYER.electronic_address.identifier == pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier.identifier)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier), 1);
				} //if (pr_BG_00_INVOICE.BG_07_BUYER.electronic_address.identifier == pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier.identifier) {
				else
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_07_BUYER.electronic_address.identifier }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier), 1);
				}//if (pr_BG_00_INVOICE.BG_07_BUYER.electronic_address.identifier == pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier.identifier) {
			} //if ((pr_BG_00_INVOICE.BG_07_BUYER.electronic_address != null) && (pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier != null)) {
			else if ((pr_BG_00_INVOICE.BG_07_BUYER.electronic_address == null) && (pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier != null))
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier), 1);
			} //if ((pr_BG_00_INVOICE.BG_07_BUYER.electronic_address == null) && (pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier != null)) {
			else if ((pr_BG_00_INVOICE.BG_07_BUYER.electronic_address != null) && (pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier == null))
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_07_BUYER.electronic_address.identifier }, 1);
			} //if ((pr_BG_00_INVOICE.BG_07_BUYER.electronic_address != null) && (pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier == null)) {
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Registernummer\"", pr_BG_00_INVOICE.BG_07_BUYER.legal_registration_identifier), 1);
			v_stringarray = null;
			v_stringarray = new string[] { pr_BG_00_INVOICE.BG_07_BUYER.additional_legal_information, pr_BG_00_INVOICE.BG_07_BUYER.zgf_description };
			v_text = string.Empty;
			v_text = cls_texte.p_f_string_array_zu_string(v_stringarray);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Weitere Informationen\"", v_text }, 1);
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
			v_stringarray = null;
		} //private static void pr_v_dt_kaeufer() {

		/// <summary>
		/// Fills the buyer contact table like the seller contact table, using BG_07_BUYER and the
		/// descriptor's BuyerContact.
		/// </summary>
		private static void pr_v_dt_kaeufer_ansprechpartner()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.kaeufer_ansprechpartner);

			if (pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT != null)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.point }, 1);
				if (pr_zugferd_descriptor.BuyerContact != null)
				{
					if (pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.point != pr_zugferd_descriptor.BuyerContact.Name)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_zugferd_descriptor.BuyerContact.Name }, 1);
					} //if (pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.point != pr_zugferd_descriptor.BuyerContact.Name) {
				} //if (pr_zugferd_descriptor.BuyerContact != null) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Telefon\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.telephone_number }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.email_address }, 1);
			} //if (pr_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT != null) {

			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
		} //private static void pr_v_dt_kaeufer_ansprechpartner() {

		/// <summary>
		/// Fills the delivery table. It writes the location id, the name, the trading name and the
		/// address, then puts a "Lieferadresse:" heading on top. Then comes a separate
		/// "Lieferzeitraum:" block when an invoicing period has a start date. Nothing is written
		/// when the model has no delivery information.
		/// </summary>
		private static void pr_v_dt_lieferadresse()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			DataRow v_DR_new = null;
			string[] v_stringarray = null;
			string v_text = null;
			int v_feh = 0;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.lieferinformationen);
			if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION != null)
			{
				// location_identifier is dereferenced directly, so it must exist whenever
				// BG_13_DELIVERY_INFORMATION does.
				if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.location_identifier.identifier) == false)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kennung\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.location_identifier.identifier }, 1);
				} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.location_identifier.identifier) == false) {
				if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name) == false)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name }, 1);
				} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name) == false) {
				else
				{
					// The name falls back to the descriptor's ShipTo name only when the model has
					// no party name. The trading name is taken only from the descriptor's legal
					// organization.
					if (pr_zugferd_descriptor.ShipTo != null)
					{
						if (string.IsNullOrEmpty(pr_zugferd_descriptor.ShipTo.Name) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_zugferd_descriptor.ShipTo.Name }, 1);
						} //if (string.IsNullOrEmpty(pr_zugferd_descriptor.ShipTo.Name) == false) {
					} //if (pr_zugferd_descriptor.ShipTo != null) {
				}
				if (pr_zugferd_descriptor.ShipTo != null)
				{
					if (pr_zugferd_descriptor.ShipTo.SpecifiedLegalOrganization != null)
					{
						if (string.IsNullOrEmpty(pr_zugferd_descriptor.ShipTo.SpecifiedLegalOrganization.TradingBusinessName) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Handelsname\"", pr_zugferd_descriptor.ShipTo.SpecifiedLegalOrganization.TradingBusinessName }, 1);
						} //if (string.IsNullOrEmpty(pr_zugferd_descriptor.ShipTo.SpecifiedLegalOrganization.TradingBusinessName) == false) {
					} //if (pr_zugferd_descriptor.ShipTo.SpecifiedLegalOrganization != null) {
				} //if (pr_zugferd_descriptor.ShipTo != null) {
				if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS != null)
				{
					v_stringarray = null;
					v_stringarray = new string[] { pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_1, pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_2, pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_3 };
					v_text = string.Empty;
					v_text = cls_texte.p_f_string_array_zu_string(v_stringarray);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Straße/Postfach\"", v_text }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"PLZ\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.post_code }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Ort\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.city }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Bundesland\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_subdivision }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Land\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code }, 1);
					// The heading is inserted at index 0 after the address rows, so it sits above
					// the Kennung and Name rows as well. It is added only when the table holds at
					// least one row, which in this branch the address rows just ensured.
					if (v_dt.Rows.Count > 0)
					{
						v_DR_new = null;
						v_DR_new = v_dt.NewRow();
						v_DR_new.ItemArray = new string[] { "\"Lieferadresse:\"", string.Empty };
						v_dt.Rows.InsertAt(v_DR_new, 0);
					} //if (v_dt.Rows.Count > 0) {
				} //if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS != null) {
				// The period block is written only when a start date is present, and it is
				// preceded by a blank separator row when the table is not empty. If adding that
				// blank row throws, cls_try.p_f_err records it in p_stop. The block is still
				// written, and the run stops after this filler.
				if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD != null)
				{
					if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date) == false)
					{
						if (v_dt.Rows.Count > 0)
						{
							try
							{
								v_feh = v_feh + 1;
								v_dt.Rows.Add(new object[] { });
							}
							catch (Exception ex)
							{
								cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_feh));
							}
						} //if (v_dt.Rows.Count > 0) {
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Lieferzeitraum:\"", string.Empty }, 0);
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Von\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Bis\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date }, 1);
					} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date) == false) {
				} //if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD != null) {
			} //if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION != null) {
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
			v_DR_new = null;
			v_stringarray = null;
		} //private static void pr_v_dt_lieferadresse() {

		/// <summary>
		/// Fills the payee table with the identifier, name, registration number and extra
		/// information. The Name and Weitere Informationen rows are written unconditionally,
		/// whatever their values.
		/// </summary>
		private static void pr_v_dt_zahlungsempfaenger()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			string v_text = null;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zahlungsempfaenger);
			if (pr_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier.Count > 0)
			{
				v_text = string.Empty;
				// The Kennung is the identifier of the last entry whose scheme id is set and does
				// not contain "SEPA". Entries with a null scheme are ignored. Example: schemes
				// "SEPA", "A", "B" give B's identifier. If none qualifies, the Kennung row is
				// still written with empty text.
				foreach (cls_BG_99_IDENTIFIER l_BG_99_IDENTIFIER in pr_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier)
				{
					if (l_BG_99_IDENTIFIER.scheme_id != null)
					{
						if (l_BG_99_IDENTIFIER.scheme_id.Contains("SEPA") == false)
						{
							v_text = l_BG_99_IDENTIFIER.identifier;
						}
					}
				} //foreach (cls_BG_99_IDENTIFIER l_BG_99_IDENTIFIER in pr_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kennung\"", v_text }, 1);
			} //if (pr_BG_00_INVOICE.BG_10_PAYEE.p_liste_identifier.Count > 0) {
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_BG_00_INVOICE.BG_10_PAYEE.name }, 1);
			// The registration number comes from the model first. The descriptor's Payee legal
			// organization ID is used only when the model has none, and only when that ID text is
			// non-empty.
			if (pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier != null)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Registriernummer\"", pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier), 1);
			} //if (pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier != null) {
			else if (pr_zugferd_descriptor.Payee != null)
			{
				if (pr_zugferd_descriptor.Payee.SpecifiedLegalOrganization != null)
				{
					if (pr_zugferd_descriptor.Payee.SpecifiedLegalOrganization.ID != null)
					{
						if (string.IsNullOrEmpty(pr_zugferd_descriptor.Payee.SpecifiedLegalOrganization.ID.ID) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Registriernummer\"", pr_zugferd_descriptor.Payee.SpecifiedLegalOrganization.ID.ID }, 1);
						}
					}
				}
			} //if (pr_zugferd_descriptor.Payee != null ) {
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Weitere Informationen\"", pr_BG_00_INVOICE.BG_10_PAYEE.zgf_description }, 1);
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
		} //private static void pr_v_dt_zahlungsempfaenger() {

		/// <summary>
		/// Fills the seller tax representative table only when a postal address exists; a
		/// representative with a name but no address produces no rows. The name row is written only
		/// when the name is not null.
		/// </summary>
		private static void pr_v_dt_steuervertreter()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			string[] v_stringarray = null;
			string v_text = null;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuervertreter);
			if (pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS != null)
			{
				if (pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name != null)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name }, 1);
				} //if (pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name != null) {
				v_stringarray = null;
				v_stringarray = new string[] { pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_1, pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_2, pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_3 };
				v_text = string.Empty;
				v_text = cls_texte.p_f_string_array_zu_string(v_stringarray);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Straße/Postfach\"", v_text }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"PLZ\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.post_code }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Ort\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.city }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Bundesland\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_subdivision }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Land\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_code }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, cls_allgemeine.p_f_string_array_aus_identifier("\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_rep_vat_ident), 1);
			} //if (pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS != null) {
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
			v_stringarray = null;
		} //private static void pr_v_dt_steuervertreter() {

		/// <summary>
		/// Fills the notes table with one row per invoice note, using an empty label. Each note is
		/// cleaned by p_f_xml_text_aufbereiten and wrapped in quotes, and blank rows separate the
		/// notes. In lite mode the notes are replaced by a single "xxx" row.
		/// </summary>
		private static void pr_v_dt_bemerkungen()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			string v_text = null;
			int v_count = 0;
			int v_i = 0;
			int v_feh = 0;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.bemerkunden);
			v_i = 0;

			if (cls_statics.p_eigenschaften.p_lite)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { string.Empty, "xxx" }, 0);
			} //if (cls_statics.p_eigenschaften.p_lite) {
			else
			{
				v_count = 0;
				v_count = pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count;
				if (v_count > 0)
				{
					foreach (cls_BG_01_INVOICE_NOTE l_BG_01_INVOICE_NOTE in pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
					{
						v_text = string.Empty;
						v_text = l_BG_01_INVOICE_NOTE.note;
						v_text = cls_texte.p_f_xml_text_aufbereiten(v_text);
						v_text = "\"" + v_text + "\"";
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { string.Empty, v_text }, 0);
						// v_i counts the notes already written, so the blank row is skipped after
						// the last one. Three notes give five rows: note, blank, note, blank,
						// note.
						if (v_i < pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count - 1)
						{
							try
							{
								v_feh = v_feh + 1;
								v_dt.Rows.Add(new object[] { });
							}
							catch (Exception ex)
							{
								cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_feh));
							}
						} //if (v_i < pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count - 1) {
						v_i = v_i + 1;
					} //foreach (cls_BG_01_INVOICE_NOTE l_BG_01_INVOICE_NOTE in pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES) {
				} //if (v_count > 0) {
				v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
				v_dt = null;
			} //if (cls_statics.p_eigenschaften.p_lite) {
		} //private static void pr_v_dt_bemerkungen() {

		/// <summary>
		/// Fills the payment terms table with one-cell rows. It writes the due date with the terms,
		/// or the terms alone, possibly expanded by p_f_skonto_berechnet. Nothing is written when
		/// both the due date and the terms are empty.
		/// </summary>
		private static void pr_v_dt_zahlungsbedingungen()
		{

			cls_startwerte.p_v_default();
			DataTable v_dt = null;
			string v_text = null;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zahlungsbedingungen);
			if ((string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_due_date) == false) || (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false))
			{
				if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_due_date) == false)
				{
					// "01.01.0001" is DateTime.MinValue in dd.MM.yyyy form and is treated as "no
					// due date". With a real due date, the terms row follows even when the terms
					// are empty.
					if (pr_BG_00_INVOICE.payment_due_date != "01.01.0001")
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "Fälligkeitsdatum" + " " + pr_BG_00_INVOICE.payment_due_date }, 0);
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { pr_BG_00_INVOICE.payment_terms }, 0);
					} //if (pr_BG_00_INVOICE.payment_due_date != "01.01.0001") {
					else
					{
						if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { pr_BG_00_INVOICE.payment_terms }, 0);
						} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false) {
					} //if (pr_BG_00_INVOICE.payment_due_date != "01.01.0001") {
				} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_due_date) == false) {
				else
				{
					if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false)
					{
						// Terms containing "#" are expanded by p_f_skonto_berechnet using the
						// issue date. This happens only when no due date string exists; with a due
						// date, the terms are printed raw.
						if (pr_BG_00_INVOICE.payment_terms.Contains("#"))
						{
							v_text = string.Empty;
							v_text = cls_konvertierung.p_f_skonto_berechnet(pr_BG_00_INVOICE.payment_terms, pr_BG_00_INVOICE.invoice_issue_date);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { v_text }, 0);
						} //if (pr_BG_00_INVOICE.payment_terms.Contains("#") ) {
						else
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { pr_BG_00_INVOICE.payment_terms }, 0);
						}//if (pr_BG_00_INVOICE.payment_terms.Contains("#") ) {
					} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false) {
				} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_due_date) == false) {
			} //if ((string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_due_date) == false) || (string.IsNullOrEmpty(pr_BG_00_INVOICE.payment_terms) == false)) {
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
		}//private static void pr_v_dt_zahlungsbedingungen() { 

		/// <summary>
		/// Fills the payment instruction table, with a layout that depends on the invoice
		/// structure. XRechnung rows come mostly from BG_16_PAYMENT_INSTRUCTION, followed by credit
		/// transfers, card and direct debit. ZUGFeRD rows come mostly from the descriptor's
		/// PaymentMeans and bank accounts, falling back to the model's credit transfers.
		/// </summary>
		private static void pr_v_dt_konto_daten()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			string v_text = null;
			int v_count = 0;
			int v_i = 0;
			bool v_bool = false;
			int v_feh = 0;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zahlungsanweisung);

			if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
			{
				// A blank separator is added only when rows already exist, so a fresh table does
				// not start with a blank row.
				if (v_dt.Rows.Count > 0)
				{
					v_dt.Rows.Add(new object[] { });
				} //if (v_dt.Rows.Count > 0) {

				v_text = string.Empty;
				if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code) == false)
				{
					v_i = 0;
					v_bool = false;
					// The means code is parsed as an int and named through PaymentMeansTypeCodes.
					// Non-numeric text leaves Typ empty. A number that is not a member makes
					// Enum.GetName return null.
					v_bool = int.TryParse(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code, out v_i);
					if (v_bool)
					{
						v_text = Enum.GetName(typeof(PaymentMeansTypeCodes), v_i);
					} //if (v_bool) {
				} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code) == false) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Typ\"", v_text }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Zahlungsmittel\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Verwendungszweck\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information }, 1);
				// This blank row is added unconditionally. It also guarantees the table has at
				// least one row, which the Rows[Count - 1] lookups in the card and direct debit
				// blocks rely on.
				v_dt.Rows.Add(new object[] { });
				if ((pr_zugferd_descriptor.GetCreditorFinancialAccounts().Count == 0) && (pr_zugferd_descriptor.GetDebitorFinancialAccounts().Count == 0))
				{
					v_count = 0;
					v_count = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count;
					if (v_count > 0)
					{
						// Each credit transfer adds three rows: account holder, IBAN and BIC.
						// account_identifier and service_provider_identifier are dereferenced, so
						// neither may be null.
						foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kontoinhaber\"", l_BG_17_CREDIT_TRANSFER.account_name }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"IBAN\"", l_BG_17_CREDIT_TRANSFER.account_identifier.identifier }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"BIC\"", l_BG_17_CREDIT_TRANSFER.service_provider_identifier.identifier }, 1);
						} //foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS) {
					} //if (v_count > 0) {
				} //if ((pr_zugferd_descriptor.GetCreditorFinancialAccounts().Count == 0) && (pr_zugferd_descriptor.GetDebitorFinancialAccounts().Count == 0)) {
				else
				{
					v_count = 0;
					v_count = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count;
					if (v_count > 0)
					{
						foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kontoinhaber\"", l_BG_17_CREDIT_TRANSFER.account_name }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"IBAN\"", l_BG_17_CREDIT_TRANSFER.account_identifier.identifier }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"BIC\"", l_BG_17_CREDIT_TRANSFER.service_provider_identifier.identifier }, 1);
						} //foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS) {
					} //if (v_count > 0) {
				}
				if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number) == false)
				{
					// A separator is added only when the last row's first cell is not DBNull. A
					// row added with an empty value array holds the column defaults, DBNull unless
					// a DefaultValue is set, so this avoids two blank rows in a row.
					if (v_dt.Rows[v_dt.Rows.Count - 1][0] != DBNull.Value)
					{
						v_dt.Rows.Add(new object[] { });
					} //if (v_dt.Rows[v_dt.Rows.Count - 1][0] != DBNull.Value) {
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Karteninhaber\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.holder_name }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kreditkarte\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number }, 1);
				}
				// The direct debit block runs whenever a mandate reference object exists.
				// bank_assigned_creditor_id and debited_account_identifier must then be non-null,
				// because their identifier is read directly.
				if (pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier != null)
				{
					if (v_dt.Rows[v_dt.Rows.Count - 1][0] != DBNull.Value)
					{
						v_dt.Rows.Add(new object[] { });
					} //if (v_dt.Rows[v_dt.Rows.Count - 1][0] != DBNull.Value) {
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Mandatsreferenznr.\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Zahlungsempfänger\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.bank_assigned_creditor_id.identifier }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"IBAN\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier.identifier }, 1);
				} //if (pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier != null) {
			} //if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung) {
			else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
			{
				// Enum.GetName receives the nullable TypeCode boxed with its value. Any exception
				// in these three rows is caught and stored in p_stop, which stops the run after
				// this filler.
				if (pr_zugferd_descriptor.PaymentMeans != null)
				{
					if (pr_zugferd_descriptor.PaymentMeans.TypeCode.HasValue)
					{
						try
						{
							v_feh = v_feh + 1;
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Typ\"", Enum.GetName(typeof(PaymentMeansTypeCodes), pr_zugferd_descriptor.PaymentMeans.TypeCode) }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Mandatsreferenznummer\"", pr_zugferd_descriptor.PaymentMeans.SEPAMandateReference }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Gläubiger-ID\"", pr_zugferd_descriptor.PaymentMeans.SEPACreditorIdentifier }, 1);
						}
						catch (Exception ex)
						{
							cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_feh));
						}
					} //if (pr_zugferd_descriptor.PaymentMeans.TypeCode.HasValue) {
				} //if (pr_zugferd_descriptor.PaymentMeans != null) {
				if (pr_zugferd_descriptor.PaymentMeans != null)
				{
					if (string.IsNullOrEmpty(pr_zugferd_descriptor.PaymentMeans.Information) == false)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Zahlungsmittel\"", pr_zugferd_descriptor.PaymentMeans.Information }, 1);
					} //if (string.IsNullOrEmpty(pr_zugferd_descriptor.PaymentMeans.Information) == false) {
				} //if (pr_zugferd_descriptor.PaymentMeans != null) {
				// The payment reference comes from the model first and from the descriptor's
				// PaymentReference otherwise. The row is written even when both are empty.
				if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information) == false)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Verwendungszweck\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information }, 1);
				} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information) == false ) {
				else
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Verwendungszweck\"", pr_zugferd_descriptor.PaymentReference }, 1);
				} //if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information) == false ) {
				v_count = 0;
				v_count = pr_zugferd_descriptor.GetCreditorFinancialAccounts().Count;
				if (v_count > 0)
				{
					if (v_dt.Rows.Count > 0)
					{
						v_dt.Rows.Add(new object[] { });
					} //if (v_dt.Rows.Count > 0) {
					// For each creditor account, the Kontoinhaber cell falls back to the account
					// ID when the name is empty. Bank name, IBAN and BIC follow.
					foreach (BankAccount l_BankAccount in pr_zugferd_descriptor.GetCreditorFinancialAccounts())
					{
						if (string.IsNullOrEmpty(l_BankAccount.Name) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kontoinhaber\"", l_BankAccount.Name }, 1);
						} //if (string.IsNullOrEmpty(l_BankAccount.Name) == false) {
						else
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kontoinhaber\"", l_BankAccount.ID }, 1);
						} //if (string.IsNullOrEmpty(l_BankAccount.Name) == false) {
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name der Bank\"", l_BankAccount.BankName }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"IBAN\"", l_BankAccount.IBAN }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"BIC\"", l_BankAccount.BIC }, 1);
					} //foreach (BankAccount l_BankAccount in pr_zugferd_descriptor.GetCreditorFinancialAccounts()) {
				} //if (v_count > 0) {
				v_count = 0;
				v_count = pr_zugferd_descriptor.GetDebitorFinancialAccounts().Count;
				if (v_count > 0)
				{
					cls_meldungen.p_v_hier_noch_mal_pruefen();
					if (v_dt.Rows.Count > 0)
					{
						v_dt.Rows.Add(new object[] { });
					} //if (v_dt.Rows.Count > 0) {
					// Debitor accounts get only bank name and IBAN rows, and
					// p_v_hier_noch_mal_pruefen is called once before them.
					foreach (BankAccount l_BankAccount in pr_zugferd_descriptor.GetDebitorFinancialAccounts())
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Name der Bank\"", l_BankAccount.BankName }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"IBAN\"", l_BankAccount.IBAN }, 1);
					} //foreach (BankAccount l_BankAccount in pr_zugferd_descriptor.GetDebitorFinancialAccounts()) {
				} //if (v_count > 0) {
				// The model's credit transfers are used only when the descriptor lists no accounts
				// of either kind. Each transfer also repeats means_text with an empty label and
				// the payment reference.
				if ((pr_zugferd_descriptor.GetCreditorFinancialAccounts().Count == 0) && (pr_zugferd_descriptor.GetDebitorFinancialAccounts().Count == 0))
				{
					v_count = 0;
					v_count = pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count;
					if (v_count > 0)
					{
						if (v_dt.Rows.Count > 0)
						{
							v_dt.Rows.Add(new object[] { });
						} //if (v_dt.Rows.Count > 0) {
						foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Kontoinhaber\"", l_BG_17_CREDIT_TRANSFER.account_name }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"IBAN\"", l_BG_17_CREDIT_TRANSFER.account_identifier.identifier }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"BIC\"", l_BG_17_CREDIT_TRANSFER.service_provider_identifier.identifier }, 1);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { string.Empty, pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_text }, 0);
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "\"Verwendungszweck\"", pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.remittance_information }, 1);
						} //foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in pr_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS) {
					} //if (v_count > 0) {
				} //if ((pr_zugferd_descriptor.GetCreditorFinancialAccounts().Count == 0) && (pr_zugferd_descriptor.GetDebitorFinancialAccounts().Count == 0)) {
			} //if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd) {
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
		} //private static void pr_v_dt_konto_daten() {

		/// <summary>
		/// Fills the positions, position details and sub-positions tables. Each gets a first row
		/// holding its column names. Every top-level line is then handed to p_v_position_auswerten,
		/// and lines with children to p_v_sub_positionen_auswerten_rekursiv_v2. Along the way it
		/// sets p_dt_positionen_enthaelt_brutto_preise on the invoice.
		/// </summary>
		private static void pr_v_dt_teile_und_teile_details()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt_positionen = null;
			DataTable v_dt_positionen_details = null;
			DataTable v_dt_positionen_subpositionen = null;

			string[] v_header_Ausgabetabelle_array = null;
			string[] v_header_Ausgabetabelle_details_array = null;
			int v_count = 0;
			decimal v_dec_preis_brutto = 0;

			v_dt_positionen = null;
			v_dt_positionen = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen);
			v_dt_positionen_details = null;
			v_dt_positionen_details = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_details);
			v_dt_positionen_subpositionen = null;
			v_dt_positionen_subpositionen = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_subpositionen);

			v_header_Ausgabetabelle_array = null;
			// The header row is written as an ordinary data row holding the column names. The
			// array is then replaced by a blank array per column, whose Length is passed on as the
			// column count.
			v_header_Ausgabetabelle_array = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(v_dt_positionen);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_positionen, v_header_Ausgabetabelle_array, 0);

			v_header_Ausgabetabelle_array = null;
			v_header_Ausgabetabelle_array = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(v_dt_positionen);
			v_header_Ausgabetabelle_details_array = null;
			v_header_Ausgabetabelle_details_array = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(v_dt_positionen_details);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_positionen_details, v_header_Ausgabetabelle_details_array, 0);
			v_header_Ausgabetabelle_details_array = null;
			v_header_Ausgabetabelle_details_array = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(v_dt_positionen_details);

			// The gross-price flag stays true only if every line has a non-empty, non-zero gross
			// price; the first failing line sets it false and ends the scan. An invoice without
			// lines keeps true. Convert.ToDecimal parses with the current culture and throws on
			// unparseable text, which is not caught here.
			pr_rechnung_02.p_dt_positionen_enthaelt_brutto_preise = true;
			v_count = 0;
			v_count = pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count;
			if (v_count > 0)
			{
				foreach (cls_BG_25_INVOICE_LINE v_InvoiceLine in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
				{
					if (string.IsNullOrEmpty(v_InvoiceLine.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price) == false)
					{
						v_dec_preis_brutto = 0;
						v_dec_preis_brutto = System.Convert.ToDecimal(v_InvoiceLine.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price);
						if (v_dec_preis_brutto == decimal.Zero)
						{
							pr_rechnung_02.p_dt_positionen_enthaelt_brutto_preise = false;
							break;
						} //if (v_dec_preis_brutto == decimal.Zero) {
					} //if (string.IsNullOrEmpty(v_InvoiceLine.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price) == false ) {
					else
					{
						pr_rechnung_02.p_dt_positionen_enthaelt_brutto_preise = false;
						break;
					} //if (string.IsNullOrEmpty(v_InvoiceLine.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price) == false ) {
				} //foreach (cls_BG_25_INVOICE_LINE v_InvoiceLine in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES) {
			} //if (v_count > 0) {

			v_count = 0;
			v_count = pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count;
			if (v_count > 0)
			{
				foreach (cls_BG_25_INVOICE_LINE v_InvoiceLine in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
				{
					// Each top-level line goes to p_v_position_auswerten together with the
					// positions and details tables and their column counts.
					pr_rechnung_02.p_v_position_auswerten(v_InvoiceLine, v_dt_positionen, v_dt_positionen_details, v_header_Ausgabetabelle_array.Length, v_header_Ausgabetabelle_details_array.Length);
				} //foreach (cls_BG_25_INVOICE_LINE v_InvoiceLine in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES) {
			} //if (v_count > 0) {

			v_header_Ausgabetabelle_array = null;
			// The array now holds the sub-positions column names. The Length passed below is
			// therefore the sub-positions column count, while the details length still comes from
			// the details table.
			v_header_Ausgabetabelle_array = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(v_dt_positionen_subpositionen);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_positionen_subpositionen, v_header_Ausgabetabelle_array, 0);

			v_count = 0;
			v_count = pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count;
			if (v_count > 0)
			{
				foreach (cls_BG_25_INVOICE_LINE v_InvoiceLine in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
				{
					// Only lines with child lines go to the recursive method. Their details rows
					// land in the same details table as the top-level ones.
					if (v_InvoiceLine.p_liste_BG_25_INVOICE_LINES.Count == 0)
					{
						continue;
					} //if (v_InvoiceLine.p_liste_BG_25_INVOICE_LINES.Count == 0) {
					pr_rechnung_02.p_v_sub_positionen_auswerten_rekursiv_v2(v_InvoiceLine, v_dt_positionen_subpositionen, v_dt_positionen_details, v_header_Ausgabetabelle_array.Length, v_header_Ausgabetabelle_details_array.Length);
				} //foreach (cls_BG_25_INVOICE_LINE v_InvoiceLine in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES) {
			} //if (v_count > 0) {
			v_dt_positionen = cls_dispose.p_f_dispose_datatable(v_dt_positionen);
			v_dt_positionen_details = cls_dispose.p_f_dispose_datatable(v_dt_positionen_details);
			v_dt_positionen_subpositionen = cls_dispose.p_f_dispose_datatable(v_dt_positionen_subpositionen);
			v_dt_positionen = null;
			v_dt_positionen_details = null;
			v_dt_positionen_subpositionen = null;
			v_header_Ausgabetabelle_array = null;
			v_header_Ausgabetabelle_details_array = null;
		} //private static void pr_v_dt_teile_und_teile_details() {

		/// <summary>
		/// Fills the totals table in a fixed order: Positionssumme or Gesamt netto, Zuschläge,
		/// Abschläge, Gesamt netto, one row per VAT rate, MwSt gesamt, Gesamtbetrag, a blank row
		/// plus Vorauszahlung, Rundungsbetrag, and Zu zahlender Betrag. Example: line sum 100.00,
		/// one allowance of 10.00 and 19.00 VAT on 90.00 give the rows Positionssumme 100.00,
		/// Abschläge -10.00, Gesamt netto 90.00, one MwSt rate row with 17.10, MwSt gesamt 17.10
		/// and Gesamtbetrag 107.10.
		/// </summary>
		private static void pr_v_dt_gesamt_betraege()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt_gesamt_betraege = null;
			List<string[]> v_liste_values = null;
			string[] v_return_total = null;
			int v_i = 0;

			v_dt_gesamt_betraege = null;
			v_dt_gesamt_betraege = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege);
			v_return_total = null;
			v_return_total = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(v_dt_gesamt_betraege);
			// The first helper never returns null, so no null check is needed before masking and
			// adding it. In lite mode only the value cell is masked; labels stay visible.
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_positionssumme_bzw_gesamt_netto(pr_BG_00_INVOICE);
			if (cls_statics.p_eigenschaften.p_lite)
			{
				v_return_total[1] = "\"xxx\"";
			} //if (cls_statics.p_eigenschaften.p_lite) {
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			v_return_total = null;
			// These two calls also set pr_zuschlaege_summe and pr_abschlaege_summe, which
			// pr_v_dt_abschlaege_zuschlaege needs later. They must stay in this run even if their
			// rows were dropped from the table.
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_zuschlaege(pr_BG_00_INVOICE);
			if (v_return_total != null)
			{
				if (cls_statics.p_eigenschaften.p_lite)
				{
					v_return_total[1] = "\"xxx\"";
				} //if (cls_statics.p_eigenschaften.p_lite) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			} //if (v_return_total != null) {
			v_return_total = null;
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_abschlaege(pr_BG_00_INVOICE);
			if (v_return_total != null)
			{
				if (cls_statics.p_eigenschaften.p_lite)
				{
					v_return_total[1] = "\"xxx\"";
				} //if (cls_statics.p_eigenschaften.p_lite) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			} //if (v_return_total != null) {
			v_return_total = null;
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_gesamt_netto(pr_BG_00_INVOICE);
			if (v_return_total != null)
			{
				if (cls_statics.p_eigenschaften.p_lite)
				{
					v_return_total[1] = "\"xxx\"";
				} //if (cls_statics.p_eigenschaften.p_lite) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			} //if (v_return_total != null) {

			v_liste_values = null;
			// Every pair from the per-rate helper is added, including the empty-label pair of a
			// breakdown without sub totals, whose value is null unless lite mode masks it.
			v_liste_values = cls_ausgabetabellen.p_f_gesamt_betraege_mwst_einzeln(pr_BG_00_INVOICE);
			if (v_liste_values != null)
			{
				foreach (string[] v_array in v_liste_values)
				{
					if (cls_statics.p_eigenschaften.p_lite)
					{
						v_array[1] = "\"xxx\"";
					} //if (cls_statics.p_eigenschaften.p_lite) {
					cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_array, 0);
				} //foreach (string[] v_array in v_liste_values) {
			} //if (v_liste_values != null) {
			v_return_total = null;
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_mwst_gesamt(pr_BG_00_INVOICE, pr_zugferd_descriptor);
			if (v_return_total != null)
			{
				if (cls_statics.p_eigenschaften.p_lite)
				{
					v_return_total[1] = "\"xxx\"";
				} //if (cls_statics.p_eigenschaften.p_lite) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			} //if (v_return_total != null) {

			v_return_total = null;
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_gesamtbetrag(pr_BG_00_INVOICE);
			if (v_return_total != null)
			{
				if (cls_statics.p_eigenschaften.p_lite)
				{
					v_return_total[1] = "\"xxx\"";
				} //if (cls_statics.p_eigenschaften.p_lite) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			} //if (v_return_total != null) {

			v_return_total = null;
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_erhaltene_vorauszahlung(pr_BG_00_INVOICE);
			// The prepayment row is preceded by a blank row. v_i numbers the attempts only for the
			// error text passed to cls_try.p_f_err.
			if (v_return_total != null)
			{
				try
				{
					v_i = v_i + 1;
					v_dt_gesamt_betraege.Rows.Add(new object[] { });
				}
				catch (Exception ex)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_i));
				}
				if (cls_statics.p_eigenschaften.p_lite)
				{
					v_return_total[1] = "\"xxx\"";
				} //if (cls_statics.p_eigenschaften.p_lite) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			} //if (v_return_total != null) {

			v_return_total = null;
			// The try block here only advances the counter; no blank row is inserted before the
			// rounding row.
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_rundungsbetrag(pr_BG_00_INVOICE);
			if (v_return_total != null)
			{
				try
				{
					v_i = v_i + 1;
				}
				catch (Exception ex)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", v_i));
				}
				if (cls_statics.p_eigenschaften.p_lite)
				{
					v_return_total[1] = "\"xxx\"";
				} //if (cls_statics.p_eigenschaften.p_lite) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			} //if (v_return_total != null) {

			v_return_total = null;
			// The last row is present only when the amount due differs, as text, from the gross
			// total.
			v_return_total = cls_ausgabetabellen.p_f_gesamt_betraege_zu_zahlender_betrag(pr_BG_00_INVOICE);
			if (v_return_total != null)
			{
				if (cls_statics.p_eigenschaften.p_lite)
				{
					v_return_total[1] = "\"xxx\"";
				} //if (cls_statics.p_eigenschaften.p_lite) {
				cls_allgemeine.p_f_zeile_hinzufuegen(v_dt_gesamt_betraege, v_return_total, 0);
			} //if (v_return_total != null) {

			v_dt_gesamt_betraege = cls_dispose.p_f_dispose_datatable(v_dt_gesamt_betraege);
			v_dt_gesamt_betraege = null;
			v_liste_values = null;
			v_return_total = null;
		} //private static void pr_v_dt_gesamt_betraege() {

		/// <summary>
		/// Fills the VAT details table. It writes a row of column names, then one row per VAT sub
		/// total with category id, exemption code, exemption reason, taxable amount, rate and tax
		/// amount in cells 0 to 5. The table needs at least six columns.
		/// </summary>
		private static void pr_v_dt_umsatzsteuer_details()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			string[] v_array_header = null;
			string v_text = null;
			int v_count1 = 0;
			int v_count2 = 0;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails);

			v_array_header = null;
			v_array_header = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(v_dt);
			cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, v_array_header, 0);

			v_array_header = null;
			v_array_header = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(v_dt);

			v_count1 = 0;
			v_count1 = pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
			if (v_count1 > 0)
			{
				foreach (cls_BG_23_VAT_BREAKDOWN v_BG_23_VAT_BREAKDOWN in pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
				{
					// A breakdown without sub totals still adds a blank row with an empty first
					// cell. In lite mode cells 3 to 5 are set to "xxx".
					if (v_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0)
					{
						v_array_header = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(v_dt);
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						v_text = string.Empty;
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						v_array_header[0] = v_text;
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						cls_statics.p_eigenschaften.p_dummy = "TODO";
						if (cls_statics.p_eigenschaften.p_lite)
						{
							v_array_header[3] = "\"xxx\"";
							v_array_header[4] = "\"xxx\"";
							v_array_header[5] = "\"xxx\"";
						} //if (cls_statics.p_eigenschaften.p_lite) {
						cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, v_array_header, 0);
					} //if (v_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0) {
					else
					{
						v_count2 = 0;
						v_count2 = v_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count;
						if (v_count2 > 0)
						{
							foreach (cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_SUB_TOTAL in v_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS)
							{
								// A sub total is skipped only when rate, taxable amount and tax
								// amount are all zero. A 0% category with a taxable amount of
								// 50.00 is still listed.
								if (l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec == decimal.Zero)
								{
									if (l_BG_99_TAX_SUB_TOTAL.bits_category_taxable_amount_dec == decimal.Zero)
									{
										if (l_BG_99_TAX_SUB_TOTAL.bits_category_tax_amount_dec == decimal.Zero)
										{
											continue;
										} //if (l_BG_99_TAX_SUB_TOTAL.bits_category_tax_amount_dec == decimal.Zero) {
									}
								} //if (l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.bits_percent_dec == decimal.Zero  ) {
								v_text = string.Empty;
								if (string.IsNullOrEmpty(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id) == false)
								{
									v_text = l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id;
								} //if (string.IsNullOrEmpty(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.id) == false) {
								// The same array is rewritten cell by cell before each add. Cells
								// 0 to 5 are reassigned every time, so no value carries over from
								// the previous sub total.
								v_array_header[0] = v_text;
								v_array_header[1] = string.Empty;
								v_array_header[1] = l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code;
								v_array_header[2] = string.Empty;
								v_array_header[2] = l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
								v_array_header[3] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_99_TAX_SUB_TOTAL.category_taxable_amount);
								// The rate is rounded to two places by p_f_convert_to_decimal_v1
								// and turned into text with Convert.ToString under the current
								// culture, not through the currency formatter used for the
								// amounts.
								v_array_header[4] = System.Convert.ToString(cls_konvertierung.p_f_convert_to_decimal_v1(l_BG_99_TAX_SUB_TOTAL.CLASSIFIED_TAX_CATEGORY.percent, 2));
								v_array_header[5] = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(l_BG_99_TAX_SUB_TOTAL.category_tax_amount);
								if (cls_statics.p_eigenschaften.p_lite)
								{
									v_array_header[3] = "\"xxx\"";
									v_array_header[4] = "\"xxx\"";
									v_array_header[5] = "\"xxx\"";
								} //if (cls_statics.p_eigenschaften.p_lite) {
								cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, v_array_header, 0);
							} //foreach (cls_BG_99_TAX_SUB_TOTAL l_BG_99_TAX_SUB_TOTAL in v_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS) {
						} //if (v_count2 > 0) {
					} //if (v_BG_23_VAT_BREAKDOWN.p_liste_TAX_SUB_TOTALS.Count == 0) {
				} //foreach (cls_BG_23_VAT_BREAKDOWN v_BG_23_VAT_BREAKDOWN in pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS) {
			} //if (v_count1 > 0) {
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
			v_array_header = null;
		} //private static void pr_v_dt_umsatzsteuer_details() {

		/// <summary>
		/// Fills the charges-and-allowances table only when the shared sums are not both zero. It
		/// writes a row of column names, then the allowance rows, then the charge rows. The table
		/// is taken from the invoice's list via pr_f_dt_zu_und_abschlaege_erstellen and also kept
		/// in pr_dt_zu_und_abschlaege.
		/// </summary>
		private static void pr_v_dt_abschlaege_zuschlaege()
		{
			cls_startwerte.p_v_default();

			List<string[]> v_liste_values = null;
			string[] v_array_header = null;
			decimal v_dec_zuschlag = 0;
			decimal v_dec_abschlag = 0;
			decimal v_dec_gesamt = 0;

			v_dec_zuschlag = 0;
			v_dec_zuschlag = Math.Abs(pr_zuschlaege_summe);
			v_dec_abschlag = 0;
			v_dec_abschlag = Math.Abs(pr_abschlaege_summe);
			v_dec_gesamt = 0;
			v_dec_gesamt = v_dec_zuschlag + v_dec_abschlag;
			// When both sums are zero the table is left untouched, so it does not even get a
			// header row.
			if (v_dec_gesamt == decimal.Zero)
			{
			} //if (v_dec_gesamt == decimal.Zero) {
			else
			{
				pr_dt_zu_und_abschlaege = null;
				pr_dt_zu_und_abschlaege = pr_f_dt_zu_und_abschlaege_erstellen(pr_rechnung_02);

				v_array_header = null;
				v_array_header = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(pr_dt_zu_und_abschlaege);
				cls_allgemeine.p_f_zeile_hinzufuegen(pr_dt_zu_und_abschlaege, v_array_header, 0);

				v_array_header = null;
				v_array_header = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(pr_dt_zu_und_abschlaege);

				v_liste_values = null;
				// Allowances are written before charges. Each list may be null when its own
				// invoice list is empty, and the null checks then skip it.
				v_liste_values = p_f_abschlaege(pr_BG_00_INVOICE);
				if (v_liste_values != null)
				{
					foreach (string[] v_values in v_liste_values)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(pr_dt_zu_und_abschlaege, v_values, 0);
					} //foreach (string[] v_values in v_liste_values) {
				} //if (v_liste_values != null) {
				v_liste_values = null;
				v_liste_values = p_f_zuschlaege(pr_BG_00_INVOICE);
				if (v_liste_values != null)
				{
					foreach (string[] v_values in v_liste_values)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(pr_dt_zu_und_abschlaege, v_values, 0);
					} //foreach (string[] v_values in v_liste_values) {
				} //if (v_liste_values != null) {
				v_liste_values = null;
				v_array_header = null;
			} //if (v_dec_gesamt == decimal.Zero) {
		} //private static void pr_v_dt_abschlaege_zuschlaege() {

		/// <summary>
		/// Fills the attachments table with one-cell text rows for every supporting document that
		/// has a file name and a MIME type in either field. It writes Kennung or Name,
		/// Beschreibung, Verweis, Dateiname and Dateiformat, and puts a " - " row between
		/// documents.
		/// </summary>
		private static void pr_v_dt_dateien()
		{
			cls_startwerte.p_v_default();

			DataTable v_dt = null;
			string[] v_array_header = null;
			string v_dokumentenport_file_dateiname = null;
			string v_dokumentenport_file_beschreibung = null;
			string v_dokumentenport_file_webverweis = null;
			string v_dokumentenport_file_mime = null;
			string v_dokumentenport_file_dateiname_datei = null;
			int v_count = 0;
			int v_i = 0;

			v_dt = null;
			v_dt = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.anlage_dateien);
			v_array_header = null;
			v_array_header = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(v_dt);
			v_count = 0;
			v_count = pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
			if (v_count > 0)
			{
				v_i = 0;
				foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS in pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
				{
					v_i = v_i + 1;
					// Documents without a file name write nothing here; the existing note says the
					// XML is read in the UI instead.
					if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename))
					{
						//.xml-Datei wird im UI eingelesen, hier muss also nichts ausgegeben werden.
					} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename)) {
					else if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code) && string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_doc_mime_format))
					{
						// A document with a file name but no MIME type in either field is skipped
						// without a separator row.
						continue;
					} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code)) {
					else
					{
						v_dokumentenport_file_dateiname = string.Empty;
						v_dokumentenport_file_beschreibung = string.Empty;
						v_dokumentenport_file_webverweis = string.Empty;
						v_dokumentenport_file_mime = string.Empty;
						v_dokumentenport_file_dateiname_datei = string.Empty;
						// The reference becomes the displayed name, and the MIME type falls back
						// to zgf_attached_doc_mime_format. In this branch the file name is always
						// non-empty, so the zgf_attached_document_dateiname fallback below never
						// changes it.
						v_dokumentenport_file_dateiname = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_reference;
						v_dokumentenport_file_beschreibung = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.supporting_document_description;
						v_dokumentenport_file_webverweis = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.external_document_location;
						v_dokumentenport_file_mime = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code;
						if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code))
						{
							if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_doc_mime_format) == false)
							{
								v_dokumentenport_file_mime = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_doc_mime_format;
							} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_doc_mime_format) == false) {
						} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_mime_code)) {
						v_dokumentenport_file_dateiname_datei = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename;
						if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename))
						{
							if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname) == false)
							{
								v_dokumentenport_file_dateiname_datei = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname;
							} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_attached_document_dateiname) == false) {
						} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename)) {
						// When there is no reference, the zgf_type_code stands in as the name, and
						// zgf_name likewise stands in for an empty description.
						if (string.IsNullOrEmpty(v_dokumentenport_file_dateiname))
						{
							if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code) == false)
							{
								if (string.IsNullOrEmpty(v_dokumentenport_file_dateiname))
								{
									cls_meldungen.p_v_erreicht();
									v_dokumentenport_file_dateiname = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code;
								} //if (string.IsNullOrEmpty(v_dokumentenport_file_dateiname)) {
							} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code) == false) {
						} //if (string.IsNullOrEmpty(v_dokumentenport_file_dateiname)) {
						if (string.IsNullOrEmpty(v_dokumentenport_file_beschreibung))
						{
							if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name) == false)
							{
								cls_meldungen.p_v_erreicht();
								v_dokumentenport_file_beschreibung = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name;
							} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_name) == false) {
						} //if (string.IsNullOrEmpty(v_dokumentenport_file_beschreibung)) {
						// The name row is labeled "Kennung" when the name equals the type code,
						// and "Name" when it differs from the file name. A reference equal to the
						// file name is therefore printed only once, as Dateiname.
						if (string.IsNullOrEmpty(v_dokumentenport_file_dateiname) == false)
						{
							if (v_dokumentenport_file_dateiname == l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code)
							{
								cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "Kennung: " + v_dokumentenport_file_dateiname }, 0);
							} //if (v_dokumentenport_file_dateiname == l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.zgf_type_code) {
							else if (v_dokumentenport_file_dateiname != v_dokumentenport_file_dateiname_datei)
							{
								cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "Name: " + v_dokumentenport_file_dateiname }, 0);
							} //if (v_dokumentenport_file_dateiname != v_dokumentenport_file_dateiname_datei) {
						} //if (string.IsNullOrEmpty(v_dokumentenport_file_dateiname) == false) {
						if (string.IsNullOrEmpty(v_dokumentenport_file_beschreibung) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "Beschreibung: " + v_dokumentenport_file_beschreibung }, 0);
						} //if (string.IsNullOrEmpty(v_dokumentenport_file_beschreibung) == false) {
						if (string.IsNullOrEmpty(v_dokumentenport_file_webverweis) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "Verweis: " + v_dokumentenport_file_webverweis }, 0);
						} //if (string.IsNullOrEmpty(v_dokumentenport_file_webverweis) == false) {
						if (string.IsNullOrEmpty(v_dokumentenport_file_dateiname_datei) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "Dateiname: " + v_dokumentenport_file_dateiname_datei }, 0);
						} //if (string.IsNullOrEmpty(v_dokumentenport_file_dateiname_datei) == false) {
						if (string.IsNullOrEmpty(v_dokumentenport_file_mime) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { "Dateiformat: " + v_dokumentenport_file_mime }, 0);
						} //if (string.IsNullOrEmpty(v_dokumentenport_file_mime) == false) {
						// v_i counts every document, skipped ones included, so the separator
						// depends on the position in the whole list. With three documents where
						// the third has no file name, a " - " still follows the second.
						if (v_i < v_count)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(v_dt, new string[] { " - " }, 0);
						} //if (v_i < v_count) {
					} //if (string.IsNullOrEmpty(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.attached_document_filename)) {
				} //foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS in pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS) {
			} //if (v_count > 0) {
			v_dt = cls_dispose.p_f_dispose_datatable(v_dt);
			v_dt = null;
			v_array_header = null;
		} //private static void pr_v_dt_dateien() {

		#endregion
	}
	//internal class cls_ausgabetabellen
}
//namespace pelronor

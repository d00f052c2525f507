/*
 * Holds one tax category: its code, rate, exemption reason and exemption reason code, plus a child
 * cls_BG_99_TAX_SCHEME. The setters convert as they store: codes are mapped onto ZUGFeRD enums,
 * and the rate is kept as decimal-point text and as a decimal. p_f_analysieren lists the element's
 * children and fills each empty field from a child lookup. It passes a child matched by
 * "taxscheme" on to the tax scheme's own p_f_analysieren with the same parent index. Its result
 * depends only on whether a rate was found.
 */
namespace pelronor
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	internal class cls_BG_99_TAX_CATEGORY
	{
		// rechungsklasse......................................
		cls_rechnung pr_rechnung_02 { get; set; } = null;
		// ...id
		private string pr_id = null;
		internal int bits_category_code_int { get; set; } = 0;
		internal s2industries.ZUGFeRD.TaxCategoryCodes bits_category_code { get; set; } =
			(s2industries.ZUGFeRD.TaxCategoryCodes)0;
		public string id
		{
			get { return pr_id; }
			set
			{
				pr_id = value;
				// Reset to 0 first, so text that maps to no enum member leaves 0 rather than the
				// previous category.
				bits_category_code = 0;
				int ln_value_int = 0;
				bool bo_enum_ist_gefunden = false;
				bo_enum_ist_gefunden = false;
				// Numeric text goes through p_f_int_in_enum and other text through
				// p_f_text_in_enum, both with 0 as fallback; only the numeric path updates
				// bits_category_code_int.
				bo_enum_ist_gefunden = Int32.TryParse(value, out ln_value_int);
				if (bo_enum_ist_gefunden)
				{
					bits_category_code_int = 0;
					bits_category_code_int = ln_value_int;
					bits_category_code = cls_enum_code.p_f_int_in_enum<s2industries.ZUGFeRD.TaxCategoryCodes>(bits_category_code_int, 0);
				}
				else
				{
					bits_category_code = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.TaxCategoryCodes>(value, 0);
				}
			}
		}
		// ...percent
		private string pr_percent = null;
		internal decimal bits_percent_dec { get; set; }
		public string percent
		{
			get { return pr_percent; }
			set
			{
				// The stored text gets a decimal point via cls_zahlen, while the decimal is
				// converted from the raw value, with -1 passed as the second argument.
				pr_percent = cls_zahlen.p_f_textzahl_in_textzahl_mit_dezimalpkt(value);
				bits_percent_dec = cls_konvertierung.p_f_convert_to_decimal_v1(value,-1);
				cls_typ_percentage f_perc = null;
				// A cls_typ_percentage is built from the raw value on every assignment.
				f_perc = new cls_typ_percentage(value);
			}
		}
		// ...tax_exemption_reason
		private string pr_tax_exemption_reason = null;
		public string tax_exemption_reason
		{
			get { return pr_tax_exemption_reason; }
			set
			{
				pr_tax_exemption_reason = value;
			}
		}
		// ...tax_exemption_reason_code
		private string pr_tax_exemption_reason_code = null;
		internal int bits_tax_exemption_reason_code_int { get; set; } = 0;
		internal s2industries.ZUGFeRD.TaxExemptionReasonCodes
			bits_tax_exemption_reason_code
		{ get; set; } = (s2industries.ZUGFeRD.TaxExemptionReasonCodes)0;
		public string tax_exemption_reason_code
		{
			get { return pr_tax_exemption_reason_code; }
			set
			{
				pr_tax_exemption_reason_code = value;
				// The same pattern as id: reset to 0, numeric text is mapped by number and other
				// text by name, with 0 as fallback.
				bits_tax_exemption_reason_code = 0;
				int ln_value_int = 0;
				bool bo_enum_ist_gefunden = false;
				bo_enum_ist_gefunden = false;
				bo_enum_ist_gefunden = Int32.TryParse(value, out ln_value_int);
				if (bo_enum_ist_gefunden)
				{
					bits_tax_exemption_reason_code_int = ln_value_int;
					bits_tax_exemption_reason_code = cls_enum_code.p_f_int_in_enum<s2industries.ZUGFeRD.TaxExemptionReasonCodes>(bits_tax_exemption_reason_code_int, 0);
				}
				else
				{
					bits_tax_exemption_reason_code = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.TaxExemptionReasonCodes>(value, 0);
				}
			}
		}
		// ...tax_scheme.................................
		internal cls_BG_99_TAX_SCHEME TAXSCHEME { get; set; } = null;
		// ...liste..........................................
		internal bool p_wurde_analysiert { get; set; } = false;
		// allgemeine methoden
		// vorbelegung von klassenvariablen bei der instanzierung
		internal cls_BG_99_TAX_CATEGORY(cls_rechnung l_rechnung_02)
		{
			pr_rechnung_02 = null;
			pr_rechnung_02 = l_rechnung_02;
			{
				// ...tax_scheme.........................
				TAXSCHEME = null;
				// Created here so p_f_analysieren can delegate to it directly; it shares the same
				// invoice object.
				TAXSCHEME = new cls_BG_99_TAX_SCHEME(l_rechnung_02);
			}
			p_wurde_analysiert = false;
		}
		// nucleus des analysierens................................
		internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
		{
			// Returns true only when a rate was found; the other fields and the tax scheme's
			// result do not affect it.
			cls_startwerte.p_v_default();
			// lokale variablen
			List<XmlNode> lt_xml_nodes = null;
			XmlNode pl_xml_node;
			// rückgabewert.....
			bool bo_return = false;
			bool e = false;
			int i = 0;
			e = false;
			e = false;

			// prüfungen 1..........................................
			i = 0;
			bool a_Gruen = true;
			// Runs exactly once: a null node raises error 1 and sets the shared stop flag from
			// cls_stop.p_f_err.
			while (a_Gruen)
			{
				i = i + 1;
				if (l_xml_node == null)
				{
					cls_statics.p_eigenschaften.p_stop =
					cls_stop.p_f_err(true, true, false, string.Format("{0}", i));
				};
				if (cls_statics.p_eigenschaften.p_stop) { break; }
				break;
			}
			a_Gruen = false;
			bool d_Gruen = true;
			// Processing is skipped whenever the shared stop flag is set at this point.
			if (cls_statics.p_eigenschaften.p_stop) { d_Gruen = false; }

			// verarbeitung............................................
			while (d_Gruen)
			{

				// zwischenstand in die global enum eintragen
				p_wurde_analysiert = true;

				lt_xml_nodes = null;
				// Each lookup below takes this list by ref and works on what earlier lookups left
				// in it.
				lt_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);
				//....................................................................
				if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
				{
				}
				else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
				{
				}
				// variablen übernehmen
				if (string.IsNullOrEmpty(id))
				{
					id = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "id", true);
				}
				if (string.IsNullOrEmpty(percent))
				{
					percent = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "percent", true);
				}
				if (string.IsNullOrEmpty(tax_exemption_reason_code))
				{
					// The exemption reason code comes from a child matched by "code".
					tax_exemption_reason_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "code", true);
				}
				if (string.IsNullOrEmpty(tax_exemption_reason))
				{
					tax_exemption_reason = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "taxexemptionreason", true);
				}
				// ZGFeRD
				pl_xml_node = null;
				// The tax scheme is searched on every call, not only while a field is empty, so a
				// repeated call analyses the scheme again; its result e does not change the return
				// value.
				pl_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lt_xml_nodes, "taxscheme", true);
				if (pl_xml_node != null)
				{
					e = false;
					e = TAXSCHEME.p_f_analysieren(pl_xml_node, l_parent_index);
					if (e)
					{

					}
				}
				// rausfinden, ob über das gefahren wurde
				if (!string.IsNullOrEmpty(percent))
				{
					bo_return = true;
				}
				break;
			}
			// The leftover report below gets a null list when processing was skipped.
			d_Gruen = false;
			// prüfungen 2..........................................
			cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(lt_xml_nodes);
			lt_xml_nodes = null;
			pl_xml_node = null;
			return bo_return;
		}
	}
}

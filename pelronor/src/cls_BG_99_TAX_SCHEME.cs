/*
 * Reads a tax scheme element and keeps only its identifier, taken from a child matched by "id".
 * cls_BG_99_TAX_CATEGORY creates and calls it with the same invoice object. Child nodes left over
 * after reading are reported.
 */
namespace pelronor
{
	using System.Collections.Generic;
	using System.Xml;

	internal class cls_BG_99_TAX_SCHEME
	{
		// rechungsklasse......................................
		cls_rechnung pr_rechnung_02 { get; set; } = null;
		// ...value
		public string scheme_id { get; set; } = null;
		// ...liste..........................................
		internal bool p_wurde_analysiert { get; set; } = false;
		// allgemeine methoden
		// vorbelegung von klassenvariablen bei der instanzierung
		internal cls_BG_99_TAX_SCHEME(cls_rechnung l_rechnung_02)
		{
			pr_rechnung_02 = null;
			pr_rechnung_02 = l_rechnung_02;
			p_wurde_analysiert = false;
		}
		// nucleus des analysierens................................
		internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
		{
			// Returns true when a non-empty scheme id was found.
			cls_startwerte.p_v_default();
			// lokale variablen
			List<XmlNode> lt_xml_nodes = null;
			// rückgabewert.....
			bool bo_return = false;
			int i = 0;
			bo_return = false;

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
				// Unlike the other readers, scheme_id is overwritten on every call with whatever
				// the lookup returns, rather than filled only while empty.
				lt_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);
				//....................................................................
				if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
				{
				}
				else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
				{
				}
				// variablen übernehmen
				scheme_id = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "id", true);

				// rausfinden, ob über das gefahren wurde
				if (!string.IsNullOrEmpty(scheme_id))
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
			return bo_return;
		}
	}
}

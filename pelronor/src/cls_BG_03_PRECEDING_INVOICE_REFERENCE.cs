/*
 * Reads a preceding invoice reference: the earlier invoice's identifier and its issue date.
 * p_f_analysieren first looks for "id" and "issuedate" among the element's direct children. If no
 * date turns up, it descends into a child matched by "reference" and reads both values from that
 * child's own children. Dates go through cls_texte.p_f_xml_node_datum_umwandeln and then through
 * the issue_date setter, which keeps both a text form and a DateTime. Date nodes and the nested
 * reference node are handed to p_v_xml_node_aus_liste_loeschen along with their lists, before the
 * leftover report runs.
 */
namespace pelronor
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	internal class cls_BG_03_PRECEDING_INVOICE_REFERENCE
	{
		// rechungsklasse......................................
		cls_rechnung pr_rechnung_02 { get; set; } = null;
		// ...zz_bt_25
		string pr_reference = null;
		/// <summary>
		/// German description: the identifier of the referenced preceding invoice.
		/// </summary>
		private string zz_bt_25 = "Die Kennung der vorausgegangenen Rechnung, auf die Bezug genommen wird.";
		public string reference
		{
			get { return pr_reference; }
			set
			{
				pr_reference = value;
			}
		}
		// ...zz_bt_26
		string pr_issue_date = null;
		/// <summary>
		/// German description of the preceding invoice date, which should be given when the invoice
		/// number alone is not unique.
		/// </summary>
		private string zz_bt_26 = "Das Datum, zu dem die vorausgegangene Rechnung ausgestellt wurde. Anmerkung: "
			+ "Für den Fall, dass die Nummer der vorausgegangenen Rechnung "
			+ "(Preceding invoice identifier) nicht eindeutig ist, soll das "
			+ "Datum der vorausgegangenen Rechnung (Preceding invoice issue date) angegeben werden.";
		public string issue_date
		{
			get
			{
				return pr_issue_date;
			}
			set
			{
				// DateTime-Typ
				cls_typ_date f_date = null;
				// Every assignment is routed through cls_typ_date; the stored text is its p_value
				// and bits_issue_date_date is its p_datetime, so both come from the same parse.
				f_date = new cls_typ_date(value);
				value = f_date.p_value;
				pr_issue_date = f_date.p_value;
				bits_issue_date_date = f_date.p_datetime;
			}
		}
		/// <summary>
		/// Set only through the issue_date setter; it keeps the DateTime default until a date is
		/// assigned.
		/// </summary>
		internal DateTime bits_issue_date_date { get; set; }
		// ...liste..........................................
		internal bool p_wurde_analysiert { get; set; } = false;
		// allgemeine methoden
		// vorbelegung von klassenvariablen bei der instanzierung
		internal cls_BG_03_PRECEDING_INVOICE_REFERENCE(cls_rechnung l_rechnung_02)
		{
			pr_rechnung_02 = null;
			pr_rechnung_02 = l_rechnung_02;
			p_wurde_analysiert = false;
		}
		// nucleus des analysierens................................
		internal bool p_f_analysieren(XmlNode l_xml_node)
		{
			// Returns true when a reference was found, whether or not a date was.
			cls_startwerte.p_v_default();
			// lokale variablen
			List<XmlNode> lt_xml_nodes = null;
			List<XmlNode> lt_xml_nodes2 = null;
			XmlNode pl_xml_node;
			// rückgabewert.....
			bool bo_return = false;
			int i = 0;
			bo_return = false;
			string ls_02 = null;
			XmlNode pl_xml_node2 = null;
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
				lt_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);
				//....................................................................
				if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
				{
				}
				else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
				{
				}
				// variablen übernehmen
				if (string.IsNullOrEmpty(reference))
				{
					// The log numbers 25 and 26 used below match the zz_bt_25 and zz_bt_26 texts.
					reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "id", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(25, 1, "reference", reference, "id", false);
				}
				if (string.IsNullOrEmpty(issue_date))
				{
					// issue_date
					pl_xml_node = null;
					// The date is fetched as a node, not as text, so the date conversion can read
					// it and the same node can then be handed over for removal from lt_xml_nodes.
					pl_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lt_xml_nodes, "issuedate", false);
					if (pl_xml_node != null)
					{
						ls_02 = cls_texte.p_f_xml_node_datum_umwandeln(pl_xml_node);
						issue_date = ls_02;
						// nachbearbeitend
						cls_code_spez.p_v_listen_eintrag(26, 1, "issue_date", issue_date, "issuedate", false);
						// issue_date aus der liste entfernen
						cls_xml_code.p_v_xml_node_aus_liste_loeschen(issue_date, lt_xml_nodes, pl_xml_node);
					}
				}
				// geht anders
				if (string.IsNullOrEmpty(issue_date))
				{
					// variablen
					pl_xml_node = null;
					// This is the nested form. When the date is not a direct child, a child
					// matched by "reference" is expanded and searched instead, and a reference
					// already found at the top level is kept.
					pl_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lt_xml_nodes, "reference", false);
					if (pl_xml_node != null)
					{
						// xml-nodes holen
						lt_xml_nodes2 = null;
						// The nested children live in lt_xml_nodes2. After they are read, the
						// outer reference node itself is handed to p_v_xml_node_aus_liste_loeschen
						// with lt_xml_nodes, whether or not a nested date was found.
						lt_xml_nodes2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(pl_xml_node);
						if (string.IsNullOrEmpty(reference))
						{
							reference = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes2, "id", true);
							// nachbearbeitend
							cls_code_spez.p_v_listen_eintrag(25, 1, "reference", reference, "id", false);
						}
						// issue_date
						pl_xml_node2 = null;
						pl_xml_node2 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lt_xml_nodes2, "issuedate", false);
						if (pl_xml_node2 != null)
						{
							ls_02 = cls_texte.p_f_xml_node_datum_umwandeln(pl_xml_node2);
							issue_date = ls_02;
							// nachbearbeitend
							cls_code_spez.p_v_listen_eintrag(26, 1, "issue_date", issue_date, "issuedate", false);
							// issue_date aus der liste entfernen
							cls_xml_code.p_v_xml_node_aus_liste_loeschen(issue_date, lt_xml_nodes2, pl_xml_node2);
						}
						// reference aus der liste entfernen
						cls_xml_code.p_v_xml_node_aus_liste_loeschen(issue_date, lt_xml_nodes, pl_xml_node);
					}
				}

				// rausfinden, ob über das gefahren wurde
				if (!string.IsNullOrEmpty(reference))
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
			lt_xml_nodes2 = null;
			pl_xml_node = null;
			pl_xml_node2 = null;
			return bo_return;
		}
	}
}

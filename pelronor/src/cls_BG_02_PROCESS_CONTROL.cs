/*
 * Reads the process control element of an invoice: a business process type and a specification
 * identifier held in a cls_BG_99_IDENTIFIER. p_f_analysieren lists the element's children once and
 * tries several sources in turn. It fills each value only while it is still empty, so the first
 * source that yields a value wins. For ZUGFeRD input the guideline context parameter is searched
 * first. For any input, a node that is itself a CustomizationID with one text child is read
 * directly, and then generic lookups by "customizationid" and "profileid" close the gaps. Every
 * find is logged through cls_code_spez.p_v_listen_eintrag with index 1, and leftover children are
 * reported at the end.
 */
namespace pelronor
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	internal class cls_BG_02_PROCESS_CONTROL
	{
		// rechungsklasse......................................
		cls_rechnung pr_rechnung_02 { get; set; } = null;
		// ...zz_bt_23.......................................
		string pr_business_process_type = null;
		/// <summary>
		/// German description of the business process context, whose value the buyer specifies.
		/// </summary>
		private string zz_bt_23 = "Identifiziert den Kontext des Geschäftsprozesses, in dem die Transaktion erfolgt. "
			+ "Er ermöglicht es dem Erwerber, die Rechnung in angemessener Weise zu verarbeiten. "
			+ "Anmerkung: Die mit diesem Informationselement zu übermittelnde "
			+ "Angabe wird vom Erwerber spezifiziert.";
		public string business_process_type
		{
			get { return pr_business_process_type; }
			set
			{
				pr_business_process_type = value;
			}
		}
		// ...zz_bt_24.......................................
		public cls_BG_99_IDENTIFIER specification_identifier { get; set; } = null;
		/// <summary>
		/// German description of the specification identifier, naming the EN 16931 and XRechnung
		/// identifiers to be given here.
		/// </summary>
		private string zz_bt_24 = "Eine Kennung der Spezifikation, die das gesamte Regelwerk zum semantischen "
			+ "Inhalt, zu den Kardinalitäten und den Geschäftsregeln enthält, "
			+ "denen die in der Rechnung enthaltenen Daten entsprechen. "
			+ "Anmerkung: Damit wird die Konformität zum jeweiligen Dokument erklärt. "
			+ "Für den Verweis auf die EU-Norm ist urn:cen.eu:en16931:2017 anzugeben. "
			+ "Rechnungen, die zum Standard XRechnung konform sind, geben hier "
			+ "urn:cen.eu:en16931:2017#compliant#urn:xoev-de:kosit:standard:xrechnung_1.2 "
			+ "an. Es ist kein Schema zu verwenden.";
		// ...liste..........................................
		internal bool p_wurde_analysiert { get; set; } = false;
		// allgemeine methoden
		// vorbelegung von klassenvariablen bei der instanzierung
		internal cls_BG_02_PROCESS_CONTROL(cls_rechnung l_rechnung_02)
		{
			pr_rechnung_02 = null;
			pr_rechnung_02 = l_rechnung_02;
			// ...zz_bt_24
			specification_identifier = null;
			// Created in the constructor so every later read of
			// specification_identifier.identifier in p_f_analysieren has an object behind it.
			specification_identifier = new cls_BG_99_IDENTIFIER(
				"cls_BG_02_PROCESS_CONTROL", "specification_identifier", 0);
			p_wurde_analysiert = false;
		}
		// nucleus des analysierens................................
		internal bool p_f_analysieren(XmlNode l_xml_node)
		{
			// Returns true when either the business process type or the specification identifier
			// was found; the log numbers 23 and 24 match the zz_bt_23 and zz_bt_24 texts.
			cls_startwerte.p_v_default();
			// lokale variablen
			List<XmlNode> lt_xml_nodes = null;
			List<XmlNode> lt_xml_nodes2 = null;
			XmlNode pl_xml_node;
			// rückgabewert.....
			bool bo_return = false;
			int i = 0;
			bo_return = false;

			// prüfungen 1..........................................
			i = 0;
			bool a_Gruen = true;
			// Runs exactly once: a null node raises error 1 through cls_stop.p_f_err, whose result
			// becomes the shared stop flag.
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
					// In the ZUGFeRD form the specification id sits inside a guideline context
					// parameter element, so that element's children are listed separately into
					// lt_xml_nodes2.
					if (string.IsNullOrEmpty(specification_identifier.identifier))
					{
						pl_xml_node = null;
						pl_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(
							ref lt_xml_nodes, "guidelinespecifieddocumentcontextparameter", false);
						if (pl_xml_node != null)
						{
							lt_xml_nodes2 = null;
							lt_xml_nodes2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(pl_xml_node);

							// variablen von irgendwo aus übernehmen
							if (string.IsNullOrEmpty(business_process_type))
							{
								cls_meldungen.p_v_erreicht();
								// The profile id is looked up in the outer list lt_xml_nodes, not
								// among the guideline children, and p_v_erreicht announces that
								// this path was taken.
								business_process_type = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(
									ref lt_xml_nodes, "profileid", true);
								// nachbearbeitend
								cls_code_spez.p_v_listen_eintrag(23, 1, "business_process_type",
								business_process_type, "profileid", true);
							}

							// variablen von irgendwo aus übernehmen
							if (string.IsNullOrEmpty(specification_identifier.identifier))
							{
								// Only the id is read from the guideline's own children.
								specification_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(
									ref lt_xml_nodes2, "id", true);
								// nachbearbeitend
								cls_code_spez.p_v_listen_eintrag(24, 1, "specification_identifier",
									specification_identifier.identifier, "id", false);
							}
						}
					}
				}


				// Case-insensitive check on the element's own local name. When the method is
				// called directly on a CustomizationID element, its single text child carries the
				// identifier.
				if (l_xml_node.LocalName.ToLower() == "customizationid")
				{
					// Exactly one child is required; an element with several children, or with a
					// non-text child, is left to the lookups below.
					if (lt_xml_nodes.Count == 1)
					{
						pl_xml_node = null;
						pl_xml_node = lt_xml_nodes[0];
						if (pl_xml_node.NodeType == XmlNodeType.Text)
						{
							// identifier
							if (string.IsNullOrEmpty(specification_identifier.identifier))
							{
								// The whole inner text is taken only if no identifier was set
								// earlier. The text node is handed with lt_xml_nodes to
								// p_v_xml_node_aus_liste_loeschen whenever it was the single text
								// child, whether or not its text was taken.
								specification_identifier.identifier = pl_xml_node.InnerText;
								// nachbearbeitend
								cls_code_spez.p_v_listen_eintrag(24, 1, "specification_identifier",
							specification_identifier.identifier, "customizationid", false);
							}

							// liste bereinigen
							cls_xml_code.p_v_xml_node_aus_liste_loeschen(
								specification_identifier.identifier, lt_xml_nodes, pl_xml_node);

						}
					}
				}



				// The guideline search from the ZUGFeRD branch, now for every invoice structure.
				// When the ZUGFeRD pass already set the identifier, this block is skipped.
				if (string.IsNullOrEmpty(specification_identifier.identifier))
				{
					pl_xml_node = null;
					pl_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(
						ref lt_xml_nodes, "guidelinespecifieddocumentcontextparameter", false);
					if (pl_xml_node != null)
					{
						lt_xml_nodes2 = null;
						lt_xml_nodes2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(pl_xml_node);

						// variablen von irgendwo aus übernehmen
						if (string.IsNullOrEmpty(business_process_type))
						{
							cls_meldungen.p_v_erreicht();
							business_process_type = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(
								ref lt_xml_nodes, "profileid", true);
							// nachbearbeitend
							cls_code_spez.p_v_listen_eintrag(23, 1, "business_process_type",
								business_process_type, "profileid", true);
						}

						// variablen von irgendwo aus übernehmen
						if (string.IsNullOrEmpty(specification_identifier.identifier))
						{
							specification_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(
								ref lt_xml_nodes2, "id", true);
							// nachbearbeitend
							cls_code_spez.p_v_listen_eintrag(24, 1, "specification_identifier",
								specification_identifier.identifier, "id", false);
						}
					}
				}

				// Last fallbacks are a child matched by "customizationid" and then one matched by
				// "profileid". Each is announced through p_v_erreicht and logged with the final
				// flag true.
				if (string.IsNullOrEmpty(specification_identifier.identifier))
				{
					// mit meldung
					cls_meldungen.p_v_erreicht();
					specification_identifier.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(
						ref lt_xml_nodes, "customizationid", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(24, 1, "specification_identifier",
						specification_identifier.identifier, "customizationid", true);
				}
				if (string.IsNullOrEmpty(business_process_type))
				{
					// mit meldung
					cls_meldungen.p_v_erreicht();
					business_process_type = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(
						ref lt_xml_nodes, "profileid", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(23, 1, "business_process_type",
						business_process_type, "profileid", true);
				}








				// rausfinden, ob über das gefahren wurde
				if (!string.IsNullOrEmpty(business_process_type))
				{
					bo_return = true;
				}
				else if (!string.IsNullOrEmpty(specification_identifier.identifier))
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
			return bo_return;
		}
	}
}

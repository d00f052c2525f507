/*
 * Reads one invoice note element from XML into a subject code, a note text and a content code,
 * each taken from the element's child nodes through the shared cls_xml_analyse lookups.
 * p_f_analysieren lists the children once and fills each field only while it is still empty. It
 * logs every find through cls_code_spez.p_v_listen_eintrag. The note setter can itself fill
 * subject_code from a "#code#" prefix, so the order in which subject and note are filled decides
 * whether that prefix is split off. The shared stop flag in cls_statics gates the work, and
 * leftover child nodes are reported at the end.
 */
namespace pelronor
{
	using System;
	using System.Collections.Generic;
	using System.Xml;

	internal class cls_BG_01_INVOICE_NOTE
	{
		// rechungsklasse......................................
		cls_rechnung pr_rechnung_02 { get; set; } = null;
		// ...zz_bt_21
		string pr_subject_code = null;
		/// <summary>
		/// German description of the subject code, which is chosen from the UNTDID 4451 code list.
		/// </summary>
		private string zz_bt_21 = "Der Betreff für den nachfolgenden Textvermerk zur Rechnung. "
			+ "Anmerkung: Die Auswahl erfolgt aus UNTDID 4451.";
		public string subject_code
		{
			get { return pr_subject_code; }
			set
			{
				pr_subject_code = value;
			}
		}	// ...zz_bt_22
		string pr_note = null;
		private string zz_bt_22 = "Ein Textvermerk, der unstrukturierte Informationen enthält, die "
			+ "für die Rechnung als Ganzes maßgeblich sind. "
			+ "Erforderlichenfalls können Angaben zur Aufbewahrungspflicht gem. § 14 Abs. 4 UStG hier aufgenommen werden. "
			+ "Anmerkung: Im Falle einer bereits fakturierten Rechnung kann hier z. B. der Grund der Korrektur angegeben werden.";
		public string note
		{
			get { return pr_note; }
			set
			{
				string ls_content = string.Empty;
				string ls_subject = string.Empty;
				int li_pos = 0;
				ls_content = value;
				// #x# schreiben
				if (!string.IsNullOrEmpty(ls_content))
				{
					// A leading "#code#" prefix is split off into subject_code only when
					// subject_code is still empty and the code between the two hashes is not
					// empty; otherwise the whole text is kept as the note.
					if (ls_content.StartsWith("#"))
					{
						ls_subject = string.Empty;
						// li_pos is found in the text after the first hash, so the closing hash
						// sits at li_pos + 1 in the full text and the note starts at li_pos + 2.
						// Example: "#AAI#Pay soon" gives ls_subject "AAI#Pay soon", li_pos 3,
						// subject "AAI" and note "Pay soon".
						ls_subject = ls_content.Substring(1);
						li_pos = 0;
						li_pos = ls_subject.IndexOf("#");
						// With no closing hash the subject becomes empty, so nothing is split and
						// the note keeps its leading hash.
						ls_subject = li_pos >= 0 ? ls_subject.Substring(0, li_pos) : string.Empty;
						if (string.IsNullOrEmpty(subject_code))
						{
							if (!string.IsNullOrEmpty(ls_subject))
							{
								subject_code = ls_subject;
								// The result is an empty note when the closing hash is the last
								// character, as in "#AAI#".
								ls_content = ls_content.Substring(li_pos + 2);
							}
						}
					}
				}

				// rausziehen
				pr_note = ls_content;
			}
		}
		// ....zgd_contentcode
		string pr_zgf_contentcode = null;
		internal int bits_zgf_contentcode_int { get; set; } = 0;
		internal s2industries.ZUGFeRD.ContentCodes bits_zgf_contentcode { get; set; } =
			(s2industries.ZUGFeRD.ContentCodes)0;
		public string zgf_contentcode
		{
			get { return pr_zgf_contentcode; }
			set
			{
				pr_zgf_contentcode = value;
				// The enum value is reset first, so text that maps to nothing leaves the fallback
				// 0 rather than the previous code.
				bits_zgf_contentcode = 0;
				int ln_value_int = 0;
				bool bo_enum_ist_gefunden = false;
				bo_enum_ist_gefunden = false;
				// Numeric text such as "1" is mapped by number and any other text by name; both
				// helpers get 0 as fallback.
				bo_enum_ist_gefunden = Int32.TryParse(value, out ln_value_int);
				if (bo_enum_ist_gefunden)
				{
					bits_zgf_contentcode_int = ln_value_int;
					bits_zgf_contentcode = cls_enum_code.p_f_int_in_enum<s2industries.ZUGFeRD.ContentCodes>(bits_zgf_contentcode_int, 0);
				}
				else
				{
					bits_zgf_contentcode = cls_enum_code.p_f_text_in_enum<s2industries.ZUGFeRD.ContentCodes>(value, 0);
				}
			}
		}
		// ...liste..........................................
		internal bool p_wurde_analysiert { get; set; } = false;
		// allgemeine methoden
		// vorbelegung von klassenvariablen bei der instanzierung
		internal cls_BG_01_INVOICE_NOTE(cls_rechnung l_rechnung_02)
		{
			pr_rechnung_02 = null;
			pr_rechnung_02 = l_rechnung_02;
			p_wurde_analysiert = false;
		}
		// nucleus des analysierens................................
		internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
		{
			// Returns true only when a note text was found; a subject or content code alone does
			// not count.
			cls_startwerte.p_v_default();
			// lokale variablen
			List<XmlNode> lt_xml_nodes = null;
			// rückgabewert.....
			bool bo_return = false;
			int i = 0;
			bo_return = false;

			// prüfungen 1..........................................
			i = 0;
			// Runs exactly once: i becomes 1, and a null node raises error 1 through
			// cls_stop.p_f_err, whose result becomes the shared stop flag.
			bool a_Gruen = true;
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
			// Processing is skipped whenever the shared stop flag is set at this point, whether by
			// the check above or by earlier state.
			if (cls_statics.p_eigenschaften.p_stop) { d_Gruen = false; }

			// verarbeitung............................................
			while (d_Gruen)
			{

				// zwischenstand in die global enum eintragen
				p_wurde_analysiert = true;

				// The element counts as analysed as soon as processing starts, even if no field is
				// found.
				lt_xml_nodes = null;
				// This list is passed by ref to every lookup below, so each lookup works on what
				// earlier lookups left in it.
				lt_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);
				//....................................................................
				if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
				{
				}
				else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
				{
				}
				// variablen übernehmen
				if (string.IsNullOrEmpty(subject_code))
				{
					// The subject is looked up before the note, so a subject from XML wins and a
					// "#code#" prefix in the note then stays in the note text. The log numbers 21
					// and 22 match the zz_bt_21 and zz_bt_22 texts; the content code is logged
					// under 999.
					subject_code = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "subject", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(21, l_index, "subject_code", subject_code, "subject", false);
				}
				// Fallback chain for the note: a child matched by "note", then one matched exactly
				// by "content", then a looser "content" lookup announced through p_v_erreicht,
				// then "text". The first non-empty result stops the chain.
				if (string.IsNullOrEmpty(note))
				{
					note = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "note", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(22, l_index, "note", note, "note", true);
				}
				if (string.IsNullOrEmpty(note))
				{
					note = cls_xml_analyse.p_f_string_aus_nodes_identisch_v1(ref lt_xml_nodes, "content", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(22, l_index, "note", note, "content", false);
				}
				if (string.IsNullOrEmpty(note))
				{
					// mit meldung
					cls_meldungen.p_v_erreicht();
					note = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "content", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(22, l_index, "note", note, "content", true);
				}
				if (string.IsNullOrEmpty(note))
				{
					note = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "text", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(22, l_index, "note", note, "text", false);
				}
				if (string.IsNullOrEmpty(zgf_contentcode))
				{
					zgf_contentcode = cls_xml_analyse.p_f_string_aus_nodes_contains_v1(ref lt_xml_nodes, "contentcode", true);
					// nachbearbeitend
					cls_code_spez.p_v_listen_eintrag(999, l_index, "zgf_contentcode", zgf_contentcode, "contentcode", false);
				}


				// rausfinden, ob über das gefahren wurde
				if (!string.IsNullOrEmpty(note))
				{
					bo_return = true;
				}
				break;
			}
			d_Gruen = false;
			// prüfungen 2..........................................
			cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(lt_xml_nodes);
			lt_xml_nodes = null;
			return bo_return;
		}
	}
}

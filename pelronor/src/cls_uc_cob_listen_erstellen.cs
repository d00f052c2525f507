/*
 * Builds display lists from enums for combo boxes and caches each one in its own list in
 * cls_statics.p_eigenschaften. p_f_liste_enum_anlegen matches the given type against a fixed set
 * of enums. It returns at once when that type's cached list is not empty; otherwise it fills the
 * list through pr_f_sortierte_liste with options chosen per type. Those options are the code
 * prefix, German names from p_dic_eng_deu, and a sort mode. Each built list starts with a blank
 * entry (except for the two pc_enum types), then "Unknown" if it applies, then the sorted entries.
 */
using System;
using System.Collections.Generic;
using s2industries.ZUGFeRD;

namespace pelronor {
	/// <summary>
	/// speziell für Formerstellung uc_cob_get_eigenschaften und cls_eigenschaften
	/// </summary>
	class cls_uc_cob_listen_erstellen {

		/// <summary>
		/// legt die Enumeration, soweit sie nicht bereits angelegt wurde, als globalen Speicher an
		/// </summary>
		/// <param name="l_enum_typ"></param>
		internal static bool p_f_liste_enum_anlegen(Type l_enum_typ) {

			cls_startwerte.p_v_default();

			bool l_erg = false;
			l_erg = false;

			// An existing list is reused only when it has entries. A null or empty list is
			// rebuilt, and the new empty List created in the else branch is overwritten right away
			// by the builder's result.
			if (l_enum_typ == typeof(InvoiceType)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_InvoiceType != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_InvoiceType.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_InvoiceType = new List<string>();
				}
				// Entries get the code prefix and German names, ordered by the code's numeric
				// value.
				cls_statics.p_eigenschaften.p_liste_enum_InvoiceType = pr_f_sortierte_liste(typeof(InvoiceType), true, true, pc_enum.sortiermodus.key_numerisch);
			}

			if (l_enum_typ == typeof(CurrencyCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_CurrencyCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_CurrencyCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_CurrencyCodes = new List<string>();
				}
				// Plain English names, sorted as text.
				cls_statics.p_eigenschaften.p_liste_enum_CurrencyCodes = pr_f_sortierte_liste(typeof(CurrencyCodes), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(CountryCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_CountryCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_CountryCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_CountryCodes = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_CountryCodes = pr_f_sortierte_liste(typeof(CountryCodes), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(PaymentMeansTypeCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_PaymentMeansTypeCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_PaymentMeansTypeCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_PaymentMeansTypeCodes = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_PaymentMeansTypeCodes = pr_f_sortierte_liste(typeof(PaymentMeansTypeCodes), true, true, pc_enum.sortiermodus.key_numerisch);
			}

			if (l_enum_typ == typeof(TaxTypes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_TaxTypes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_TaxTypes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_TaxTypes = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_TaxTypes = pr_f_sortierte_liste(typeof(TaxTypes), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(TaxCategoryCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_TaxCategoryCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_TaxCategoryCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_TaxCategoryCodes = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_TaxCategoryCodes = pr_f_sortierte_liste(typeof(TaxCategoryCodes), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(TaxRegistrationSchemeID)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_TaxRegistrationSchemeID != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_TaxRegistrationSchemeID.Count > 0)) {
						// This type and TaxExemptionReasonCodes also call
						// cls_meldungen.p_v_erreicht on a cache hit before returning.
						cls_meldungen.p_v_erreicht();
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_TaxRegistrationSchemeID = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_TaxRegistrationSchemeID = pr_f_sortierte_liste(typeof(TaxRegistrationSchemeID), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(TaxExemptionReasonCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_TaxExemptionReasonCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_TaxExemptionReasonCodes.Count > 0)) {
						cls_meldungen.p_v_erreicht();
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_TaxExemptionReasonCodes = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_TaxExemptionReasonCodes = pr_f_sortierte_liste(typeof(TaxExemptionReasonCodes), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(SubjectCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_SubjectCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_SubjectCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_SubjectCodes = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_SubjectCodes = pr_f_sortierte_liste(typeof(SubjectCodes), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(QuantityCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_QuantityCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_QuantityCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_QuantityCodes = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_QuantityCodes = pr_f_sortierte_liste(typeof(QuantityCodes), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(AllowanceReasonCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_AllowanceReasonCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_AllowanceReasonCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_AllowanceReasonCodes = new List<string>();
				}
				// Entries get the code prefix and keep English names, ordered by numeric code.
				cls_statics.p_eigenschaften.p_liste_enum_AllowanceReasonCodes = pr_f_sortierte_liste(typeof(AllowanceReasonCodes), true, false, pc_enum.sortiermodus.key_numerisch);
			}

			if (l_enum_typ == typeof(ChargeReasonCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_ChargeReasonCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_ChargeReasonCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_ChargeReasonCodes = new List<string>();
				}
				// Key mode sorts by the code text, not its number, so a code "10" comes before
				// "2".
				cls_statics.p_eigenschaften.p_liste_enum_ChargeReasonCodes = pr_f_sortierte_liste(typeof(ChargeReasonCodes), true, false, pc_enum.sortiermodus.key);
			}


			if (l_enum_typ == typeof(DesignatedProductClassificationClassCodes)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_DesignatedProductClassificationClassCodes != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_DesignatedProductClassificationClassCodes.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_DesignatedProductClassificationClassCodes = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_DesignatedProductClassificationClassCodes = pr_f_sortierte_liste(typeof(DesignatedProductClassificationClassCodes), false, false, pc_enum.sortiermodus.none);
			}
			//------------------------

			if (l_enum_typ == typeof(pc_enum.zuschlag_abschlag_art)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Art != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Art.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Art = new List<string>();
				}
				// This type and zuschlag_abschlag_eingabe are pc_enum types. pr_f_sortierte_liste
				// adds no leading blank entry for them.
				cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Art = pr_f_sortierte_liste(typeof(pc_enum.zuschlag_abschlag_art), false, false, pc_enum.sortiermodus.none);
			}

			if (l_enum_typ == typeof(pc_enum.zuschlag_abschlag_eingabe)) {
				if (cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Eingabe != null) {
					if ((cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Eingabe.Count > 0)) {
						return true;
					}
				}
				else {
					cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Eingabe = new List<string>();
				}
				cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Eingabe = pr_f_sortierte_liste(typeof(pc_enum.zuschlag_abschlag_eingabe), false, false, pc_enum.sortiermodus.none);
			}

			l_erg = true;

			return l_erg;
		}

		/// <summary>
		/// erstellt die Sortierte Liste
		/// </summary>
		/// <param name="l_enum_typ"></param>
		/// <param name="l_enum_string_value_integrieren"></param>
		/// <param name="l_deutsch"></param>
		/// <param name="l_enum_sortiermodus"></param>
		/// <returns></returns>
		static private List<String> pr_f_sortierte_liste(Type l_enum_typ, bool l_enum_string_value_integrieren, bool l_deutsch, pc_enum.sortiermodus l_enum_sortiermodus = pc_enum.sortiermodus.none) {

			// Turns an enum's names into display strings. Each name may be translated, then shown
			// plain or as "(code) name", where the code is the EnumStringValueAttribute text. The
			// strings are ordered through a SortedDictionary chosen by l_enum_sortiermodus.
			// Returns null if Enum.GetNames fails or the stop flag is set.
			cls_startwerte.p_v_default();

			List<String> l_erg = null;

			System.Collections.Generic.SortedDictionary<String, String> l_sortierte_liste = null;

			System.Collections.Generic.SortedDictionary<int, String> l_sortierte_liste_int = null;

			String[] l_enum_Namen = null;
			String l_name = null;
			String l_wert = null;
			String l_key = null;
			String l_key_int = null;


			int l_key_int_Int = 0;
			bool l_key_int_bool = false;

			int i = 0;
			int j = 0;


			try {
				i += 1;
				l_enum_Namen = null;

				l_enum_Namen = System.Enum.GetNames(l_enum_typ);
			}
			catch (Exception ex) {
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i));
			}

			j += 1;
			if (l_enum_Namen == null) {
				cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", j));
			}
			// Any stop flag set before this call also makes this method return null, even when the
			// names were read.
			if (cls_statics.p_eigenschaften.p_stop) {
				return null;
			}

			l_sortierte_liste = null;
			l_sortierte_liste_int = null;

			// Only key_numerisch uses the int-keyed dictionary, and the other modes use the
			// string-keyed one. Every key_numerisch call in p_f_liste_enum_anlegen also passes
			// true for the prefix flag, which is the branch that fills the int dictionary.
			if (l_enum_sortiermodus == pc_enum.sortiermodus.key_numerisch) {

				l_sortierte_liste_int = new System.Collections.Generic.SortedDictionary<int, String>();

			}
			else {

				l_sortierte_liste = new System.Collections.Generic.SortedDictionary<String, String>();

			}



			foreach (String l_enum_name in l_enum_Namen) {

				l_name = String.Empty;

				if (!l_deutsch) {
					l_name = l_enum_name;
				}
				else {
					// A name missing from the translation dictionary keeps its English enum name.
					if (cls_statics.p_eigenschaften.p_dic_eng_deu.ContainsKey(l_enum_name)) {
						l_name = cls_statics.p_eigenschaften.p_dic_eng_deu[l_enum_name];
					}
					else {
						l_name = l_enum_name;
					}
				}

				// An empty or null translation also falls back to the enum name.
				if (String.IsNullOrEmpty(l_name)) {
					cls_meldungen.p_v_erreicht();
					l_name = l_enum_name;
				}

				if (!l_enum_string_value_integrieren) {
					// In plain mode the name is both key and value. SortedDictionary.Add throws on
					// a duplicate key, so two names that translate to the same text cannot both be
					// added.
					l_sortierte_liste.Add(l_name, l_name);
				}
				else {
					//erstelle Liste mit EnumStringValueAttribute
					l_key = String.Empty;
					l_key = cls_enum_code.p_f_EnumStringValueAttribute_aus_enum_typ_und_name(l_enum_typ, l_enum_name);

					l_wert = String.Empty;
					// For example, a member with attribute text "5" and the name "Cash" gives "(5)
					// Cash".
					l_wert = "(" + l_key + ") " + l_name;

					l_key_int = String.Empty;
					l_key_int = l_wert;

					// Sorting by the whole display text puts the prefix first, so the code decides
					// the order as text.
					if (l_enum_sortiermodus == pc_enum.sortiermodus.none) {
						l_sortierte_liste.Add(l_wert, l_wert);
					}


					// Sorted by the code text, while the list shows "(code) name".
					if (l_enum_sortiermodus == pc_enum.sortiermodus.key) {
						l_sortierte_liste.Add(l_key, l_key_int);
					}

					// Codes that Int32.TryParse rejects are dropped, and the rest sort by number,
					// so 2 comes before 10. A repeated numeric code makes Add throw.
					if (l_enum_sortiermodus == pc_enum.sortiermodus.key_numerisch) {
						l_key_int_Int = 0;

						l_key_int_bool = false;
						l_key_int_bool = Int32.TryParse(l_key, out l_key_int_Int);

						if (l_key_int_bool) {
							l_sortierte_liste_int.Add(l_key_int_Int, l_key_int);
						}
					}

					// Here the display text is the key and the raw code is the value, so the list
					// shows only the codes, ordered by their display text.
					if (l_enum_sortiermodus == pc_enum.sortiermodus.value) {
						l_sortierte_liste.Add(l_key_int, l_key);
					}
				}
			}




			//Liste mit Leeren Eintrag anlegen
			l_erg = null;
			l_erg = new List<string>();

			if (l_enum_typ != typeof(pc_enum.zuschlag_abschlag_art) && l_enum_typ != typeof(pc_enum.zuschlag_abschlag_eingabe)) {
				// A single space becomes the first list entry.
				l_erg.Add(" ");
			}
			//gewünschte sortierte Liste erzeugen

			if (l_enum_sortiermodus == pc_enum.sortiermodus.key_numerisch) {
			}
			else {

				// The match is on the exact key "Unknown", so it only happens where the key is the
				// bare name (plain mode with an untranslated or same-named entry). Such an entry
				// moves to the top, right after the blank, and is not repeated below.
				if (l_sortierte_liste.ContainsKey("Unknown")) {
					l_sortierte_liste.Remove("Unknown");
					l_erg.Add("Unknown");
				}

			}

			// Both dictionaries hand out their entries in ascending key order, so the values are
			// added sorted.
			if (l_enum_sortiermodus == pc_enum.sortiermodus.key_numerisch) {

				//Liste erzeugen
				foreach (System.Collections.Generic.KeyValuePair<int, String> item in l_sortierte_liste_int) {
					l_erg.Add(item.Value);
				}


			}
			else {
				//Liste erzeugen
				foreach (System.Collections.Generic.KeyValuePair<String, String> item in l_sortierte_liste) {
					l_erg.Add(item.Value);
				}
			}

			l_sortierte_liste = null;
			l_sortierte_liste_int = null;

			l_enum_Namen = null;

			return l_erg;

		}
	}
}

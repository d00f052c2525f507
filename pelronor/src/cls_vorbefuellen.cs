/*
 * Fills the invoice-editing form (tree nodes, tab pages, text boxes, combo lists and grids) from
 * the invoice object model held in the form's p_BG_00_INVOICE. p_v_vorbefuellen is the entry
 * point: it walks the invoice groups in a fixed order, and for each group that has content it
 * checks the matching tree node, reveals that tab page's fields, and calls a per-group routine.
 * Several of those routines add one grid row per source object and keep that object in the row's
 * Tag. p_v_vorbefuellen_neu instead puts default values into the combo lists of a new document.
 * The routines share the global stop flag cls_statics.p_eigenschaften.p_stop: failed lookups set
 * it, and later steps that check it skip their work.
 */
using FirebirdSql.Data.FirebirdClient;
using Microsoft.Win32;
using ns_bits_controls;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace pelronor
{
	/// <summary>
	/// 
	/// es wird hier versucht das UI zu befüllen
	/// der Rest geht davon aus, dass die classes wie in der ZUGFeRD Spec dargestellt aufgebaut sind
	/// 
	/// </summary>
	class cls_vorbefuellen
	{
		#region "Public Routinen"

		/// <summary>
		/// 
		/// ausgehend von den classes frm_rechnung_erstellen.p_BG_00_INVOICE
		/// befüllt l_frm_rechnung_erstellen mit den Werten aus den classen
		/// 
		/// </summary>
		/// <param name="l_frm_rechnung_erstellen_03"></param>
		internal static void p_v_vorbefuellen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			// Every routine in this class begins with this same call before it touches any local
			// state.
			cls_startwerte.p_v_default();
			string sb_mode = null;
			int _anz = 0;


			#region "Rahmenwerte"

			// The invoice and seller pages are revealed unconditionally. The contact and optional
			// groups below are revealed only when their model holds data.
			cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_00_INVOICE"], null);

			cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_04_SELLER"], null);

			// Joins the seller's identifiers into the identifier text box and checks the
			// identifier node. If that throws, it sets the stop flag instead of letting the
			// exception escape.
			pr_v_vorbefuellen_BG_04_07_identifier
				(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_04_SELLER);
			// The contact node is checked only when a contact point is present. The expression
			// assumes BG_CONTACT itself exists on the seller.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_04_SELLER.BG_CONTACT.point))
			{
				// Checking the node comes first and revealing the fields second, matching how the
				// buyer contact is handled below.
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_06_SELLER_CONTACT"].Checked = true;

				cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
					l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_06_SELLER_CONTACT"], null);
			}


			cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_07_BUYER"], null);

			pr_v_vorbefuellen_BG_04_07_identifier
				(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_07_BUYER);
			// Same rule as for the seller: a non-empty contact point checks the buyer contact node
			// and reveals its fields.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_07_BUYER.BG_CONTACT.point))
			{
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_09_BUYER_CONTACT"].Checked = true;

				cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
					l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_09_BUYER_CONTACT"], null);
			}


			#endregion "Rahmenwerte"

			#region "BG_00_INVOICE"

			#region "invoice_object_identifier un invoiced_object_identifier"

			_anz = 0;
			// The supporting-documents list is read twice in this method. This first pass shows
			// only entries without any attachment filename, on the invoiced_object_identifier
			// page. The pass further down shows only entries with an attachment.
			_anz = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
			if (_anz > 0)
			{
				p_v_vorbefuellen_BG_00_INVOICE_invoiced_object_identifier(l_frm_rechnung_erstellen_03);
			}

			#endregion "invoice_object_identifier"

			#region "INVOICE-NOTES"

			_anz = 0;
			// Notes are shown only when the list has at least one entry. The called routine checks
			// the notes node on its own.
			_anz = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count;
			if (_anz > 0)
			{
				p_v_vorbefuellen_BG_01_INVOICE_NOTES(l_frm_rechnung_erstellen_03);
			}

			#endregion "INVOICE-NOTES"

			#region "BG_02_PROCESS_CONTROL"

			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.business_process_type))
			{
				sb_mode = string.Empty;
				
			}
			else if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier.identifier))
			{
				sb_mode = string.Empty;
				
			}
			
			#endregion "BG_02_PROCESS_CONTROL"

			#region "preceding_invoice_reference"

			_anz = 0;
			// This branch only runs when at least one preceding invoice reference exists.
			_anz = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Count;
			if (_anz > 0)
			{
				pr_v_vorbefuellen_BG_03_PRECEDING_INVOICE_REFERENCE(l_frm_rechnung_erstellen_03);
			}

			#endregion preceding_invoice_reference"

			#region "BG_10_PAYEE"

			// Payee data is treated as present only when the payee name is non-empty. Other payee
			// fields alone do not open the node.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_10_PAYEE.name))
			{
				pr_v_vorbefuellen_BG_10_PAYEE(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_10_PAYEE"

			#region "BG_11_INVOICEE"

			// Note that the test reads tax_representative_name on the invoicee object, and the
			// called routine receives no form reference.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_11_INVOICEE.tax_representative_name))
			{
				pr_v_vorbefuellen_BG_11_INVOICEE();
			}

			#endregion "BG_11_INVOICEE"

			#region "BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"

			// The seller tax representative node opens only when its name is set.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name))
			{
				pr_v_vorbefuellen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"

			#region "BG_13_DELIVERY_INFORMATION"

			// Any one of country code, post code or city is enough to open the delivery
			// information node. For example, a deliver-to address with only a city still opens it.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code)
				|| (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.post_code))
				|| (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.city)))
			{
				pr_v_vorbefuellen_BG_13_DELIVERY_INFORMATION(l_frm_rechnung_erstellen_03);
			}

			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date))
			{
				if (l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date != "01.01.0001")
				{
				}
			}

			#endregion "BG_13_DELIVERY_INFORMATION mit 15_DELIVER_TO_ADDRESS"

			#region "BG_14_INVOICING_PERIOD"

			// The invoicing period lives under delivery information. A start date alone opens that
			// delivery node, even when no deliver-to address was found above.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date))
			{
				pr_v_vorbefuellen_BG_14_INVOICING_PERIOD(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_14_INVOICING_PERIOD"

			#region "BG_16_PAYMENT_INSTRUCTION"

			// Payment instructions are shown only when a payment means type code is present.
			// Credit transfer, card and direct debit are then decided one by one inside the called
			// routine.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.means_type_code))
			{
				p_v_vorbefuellen_BG_16_PAYMENT_INSTRUCTION(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_16_PAYMENT_INSTRUCTION"

			#region "BG_20_DOCUMENT_LEVEL_ALLOWANCE"

			_anz = 0;
			// Allowances are added to the BG_20 grid before the charges below. The grid therefore
			// lists all allowance rows first and then all charge rows.
			_anz = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
			if (_anz > 0)
			{
				p_v_vorbefuellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_20_DOCUMENT_LEVEL_ALLOWANCE"

			#region "BG_21_DOCUMENT_LEVEL_CHARGES"

			_anz = 0;
			// Charges share the allowances page and grid. This call appends its rows to whatever
			// the allowance step already added.
			_anz = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
			if (_anz > 0)
			{
				p_v_vorbefuellen_BG_21_DOCUMENT_LEVEL_CHARGE(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_21_DOCUMENT_LEVEL_CHARGES"

			#region "BG_22_DOCUMENT_TOTALS"

			// The totals routine also writes computed amounts into the form's p_zgf_neu
			// descriptor, so it runs only when the totals object exists.
			if (l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS != null)
			{
				// It runs after allowances and charges are loaded because its allowance and charge
				// rows depend on the BG_20 node being checked.
				p_v_vorbefuellen_BG_22_DOCUMENT_TOTALS(l_frm_rechnung_erstellen_03,
					l_frm_rechnung_erstellen_03.p_zgf_neu);
			}

			#endregion "BG_22_DOCUMENT_TOTALS"

			#region "BG_23_VAT_BREAKDOWN"

			_anz = 0;
			// VAT breakdown rows are built from each breakdown's tax subtotals, not from the
			// breakdown objects themselves.
			_anz = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
			if (_anz > 0)
			{
				p_v_vorbefuellen_BG_23_VAT_BREAKDOWN(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_23_VAT_BREAKDOWN"

			#region "BG_24_ADDITIONAL_SUPPORTING_DOCUMENT"

			_anz = 0;
			_anz = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
			if (_anz > 0)
			{
				p_v_vorbefuellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_24_ADDITIONAL_SUPPORTING_DOCUMENT"

			#region "BG_25_INVOICE_LINE"

			_anz = 0;
			// Invoice lines are loaded recursively, so nested lines appear directly beneath their
			// parent line.
			_anz = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count;
			if (_anz > 0)
			{
				p_v_vorbefuellen_BG_25_INVOICE_LINE(l_frm_rechnung_erstellen_03);
			}

			#endregion "BG_25_INVOICE_LINE"

			#region "zahlungsbedingungen"

			cls_statics.p_eigenschaften.p_dummy = "TODO";
			// A due date or payment terms text alone is enough to show the payment terms page.
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_due_date)
				|| (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_terms)))
			{
				p_v_vorbefuellen_zahlungsbedingungen(l_frm_rechnung_erstellen_03);
			}

			#endregion "zahlungsbedingungen"


			#endregion "BG_00_INVOICE"



		}

		/// <summary>
		/// 
		/// ausgehend von den Controlfeldern das Dokument neu aufbauen
		/// 
		/// </summary>
		/// <param name="l_frm_rechnung_erstellen_03"></param>
		internal static void p_v_vorbefuellen_neu(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			// Sets default choices in combo lists for a new document: invoice type Invoice,
			// currency EUR, country DE for seller and buyer, and SEPA credit transfer as payment
			// means.
			cls_startwerte.p_v_default();
			uc_cob_liste _ucr_combobox_liste = null;
			bool rc_bo = false;
			int _stop = 0;


			#region "invoice_type_code"

			_ucr_combobox_liste = null;
			// The combo list is found by a name ending in the field name within the container
			// named by the second argument. If none is found the step is silently skipped.
			_ucr_combobox_liste = l_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("invoice_type_code", "cls_BG_00_INVOICE");
			if (_ucr_combobox_liste != null)
			{
				rc_bo = false;
				// This step's result is not tested and does not advance _stop. The error codes
				// below therefore start at 1 with the currency step.
				rc_bo = _ucr_combobox_liste.p_f_wert_an_das_uc_cob_liste_uebergeben<s2industries.ZUGFeRD.InvoiceType>(s2industries.ZUGFeRD.InvoiceType.Invoice);
			}


			#endregion "invoice_type_code"

			#region "invoice_currency_code"

			_ucr_combobox_liste = null;
			_ucr_combobox_liste = l_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("invoice_currency_code", "cls_BG_00_INVOICE");
			if (_ucr_combobox_liste != null)
			{
				rc_bo = false;
				// The currency is passed as its enum name string, obtained through Enum.GetName,
				// rather than through the generic overload used for the invoice type.
				rc_bo = _ucr_combobox_liste.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(s2industries.ZUGFeRD.CurrencyCodes), s2industries.ZUGFeRD.CurrencyCodes.EUR));
				// _stop counts only the lookups that succeeded, and its value becomes the error
				// code. If all four lists exist, the codes are currency 1, seller country 2, buyer
				// country 3 and payment means 4. If the seller list is missing, the buyer country
				// step gets code 2.
				_stop++;
				if (!rc_bo)
				{
					// A rejected value sets the global stop flag from cls_stop.p_f_err. Later
					// steps in this method still run, but they can overwrite the flag.
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", _stop));
				}
			}


			#endregion "invoice_currency_code"

			#region "BG_00_SELLER_POSTAL_ADDRESS"

			#region "country_code"

			_ucr_combobox_liste = null;
			_ucr_combobox_liste = l_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("country_code", "cls_BG_05_SELLER_POSTAL_ADDRESS");
			if (_ucr_combobox_liste != null)
			{
				rc_bo = false;
				// The country is passed as the name of CountryCodes.DE.
				rc_bo = _ucr_combobox_liste.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(s2industries.ZUGFeRD.CountryCodes), s2industries.ZUGFeRD.CountryCodes.DE));
				_stop++;
				if (!rc_bo)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", _stop));
				}
			}


			#endregion "country_code"

			#endregion "BG_00_SELLER_POSTAL_ADDRESS"

			#region "BG_01_BUYER_POSTAL_ADDRESS"

			#region "country_code"

			_ucr_combobox_liste = null;
			_ucr_combobox_liste = l_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("country_code", "cls_BG_08_BUYER_POSTAL_ADDRESS");
			if (_ucr_combobox_liste != null)
			{
				rc_bo = false;
				// The buyer address uses the same DE default and the same error pattern as the
				// seller address.
				rc_bo = _ucr_combobox_liste.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(s2industries.ZUGFeRD.CountryCodes), s2industries.ZUGFeRD.CountryCodes.DE));
				_stop++;
				if (!rc_bo)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", _stop));
				}
			}


			#endregion "country_code"

			#endregion "BG_01_BUYER_POSTAL_ADDRESS"

			#region "BG_16_PAYMENT_INSTRUCTIONS"

			#region "means_type_code"

			_ucr_combobox_liste = null;
			_ucr_combobox_liste = l_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("means_type_code", "cls_BG_16_PAYMENT_INSTRUCTIONS");
			if (_ucr_combobox_liste != null)
			{
				rc_bo = false;
				// The payment means uses the generic overload with the enum value itself, like the
				// invoice type, but its result is checked.
				rc_bo = _ucr_combobox_liste.p_f_wert_an_das_uc_cob_liste_uebergeben<s2industries.ZUGFeRD.PaymentMeansTypeCodes>(s2industries.ZUGFeRD.PaymentMeansTypeCodes.SEPACreditTransfer);
				_stop++;
				if (!rc_bo)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", _stop));
				}
			}


			#endregion "means_type_code"

			#endregion "BG_16_PAYMENT_INSTRUCTIONS"

			_ucr_combobox_liste = null;
		}


		#region "Diverse Felder"

		/// <summary>
		/// Lists, on the invoiced_object_identifier page, the supporting documents that carry
		/// neither attached_document_filename nor zgf_attached_document_dateiname. Documents with
		/// an attachment are left to the BG_24 routine.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_00_INVOICE_invoiced_object_identifier(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_24 = null;
			TabPage ob_tabpage = null;
			int _anz_xml = 0;
			int _index = 0;

			//Anzahl der Belege ohne Anhang ermitteln
			_anz_xml = 0;
			// The first pass only counts the entries that qualify. With none, the method returns
			// before the node is checked or any grid is touched.
			foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS po_BG_24 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
			{
				if ((string.IsNullOrEmpty(po_BG_24.attached_document_filename))
					&& (string.IsNullOrEmpty(po_BG_24.zgf_attached_document_dateiname)))
				{
					_anz_xml++;
				}
			}
			// Example: three documents, all with an attachment filename, give _anz_xml = 0 and an
			// immediate return.
			if (_anz_xml == 0)
			{
				return;
			}

			// The tree node and the tab page share the key invoiced_object_identifier.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["invoiced_object_identifier"].Checked = true;
			ob_tabpage = null;
			ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["invoiced_object_identifier"];

			//prüfen ob UCR_DGV vorhanden
			_ucr_dgv_24 = null;
			// The grid returned for the page is used without a null test. The page is expected to
			// contain one.
			_ucr_dgv_24 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);

			//ucr_dgv im Tag merken
			if (_ucr_dgv_24.Tag == null)
			{
				// The Tag is set only while it is still null, so a later call keeps the list
				// reference stored first.
				_ucr_dgv_24.Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
			}



			// The second pass applies the opposite filter to the counting loop: entries with
			// either filename are skipped.
			foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS po_BG_24 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
			{

				//Belege mit Anhang werden hier nicht angezeigt
				if ((!string.IsNullOrEmpty(po_BG_24.attached_document_filename))
					|| (!string.IsNullOrEmpty(po_BG_24.zgf_attached_document_dateiname)))
				{
					continue;
				}

				{
					_index = 0;
					// The column order is reference, description, external location. The source
					// object is kept in the row Tag for later edits.
					_index = _ucr_dgv_24.Rows.Add(po_BG_24.supporting_document_reference,
						po_BG_24.supporting_document_description,
						po_BG_24.external_document_location);
					_ucr_dgv_24.Rows[_index].Tag = po_BG_24;
				}
			}

			//supporting_document wurden alle verworfen
			if (_ucr_dgv_24.Rows.Count == 0)
			{
				// Returns without the final display setup when no row was added.
				return;
			}


			// The node is checked again after the rows exist, in the same way as before loading.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["invoiced_object_identifier"].Checked = true;

			// Finishes grid presentation through the form. Each loading routine ends with this
			// call once its rows are in place.
			l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_24, null);

			
			_ucr_dgv_24 = null;
			ob_tabpage = null;
		}

		/// <summary>
		/// Shows every invoice note as a row of subject code and cleaned note text. It always
		/// checks the notes node, even when called with an empty list.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_01_INVOICE_NOTES(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_01 = null;
			TabPage ob_tabpage = null;
			int _index = 0;

			l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_01_INVOICE_NOTE"].Checked = true;
			ob_tabpage = null;
			ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_01_INVOICE_NOTE"];

			//prüfen ob UCR_DGV vorhanden
			_ucr_dgv_01 = null;
			// As elsewhere, the grid from the page is dereferenced without a null test.
			_ucr_dgv_01 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);

			//ucr_dgv im Tag merken
			if (_ucr_dgv_01.Tag == null)
			{
				// Keeps the notes list in the grid Tag only on first use.
				_ucr_dgv_01.Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES;
			}

			foreach (cls_BG_01_INVOICE_NOTE po_BG_01 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
			{
				_index = 0;
				// The note text passes through cls_texte.p_f_dgv_text_aufbereiten before display,
				// and the row Tag keeps the unmodified note object.
				_index = _ucr_dgv_01.Rows.Add(po_BG_01.subject_code,
					cls_texte.p_f_dgv_text_aufbereiten(po_BG_01.note));
				_ucr_dgv_01.Rows[_index].Tag = po_BG_01;
			}

			// Subject codes are aligned to the top-left of their cells.
			_ucr_dgv_01.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;

			l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_01, null);

			_ucr_dgv_01 = null;
			ob_tabpage = null;
		}

		/// <summary>
		/// Sets DE as the default country of the seller tax representative address, if that combo
		/// list exists. A rejected value raises the stop flag with code 1.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_cob_liste _ucr_combobox_liste = null;
			bool rc_bo = false;
			int _stop = 0;

			#region "country_code"

			_ucr_combobox_liste = null;
			_ucr_combobox_liste = l_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("country_code", "cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS");
			if (_ucr_combobox_liste != null)
			{
				rc_bo = false;
				rc_bo = _ucr_combobox_liste.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(s2industries.ZUGFeRD.CountryCodes), s2industries.ZUGFeRD.CountryCodes.DE));
				_stop++;
				if (!rc_bo)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", _stop));
				}
			}

			#endregion "cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS"

			_ucr_combobox_liste = null;
		}

		/// <summary>
		/// Sets DE as the default country of the deliver-to address, with the same lookup and error
		/// pattern as the tax representative address.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_15_DELIVER_TO_ADDRESS(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_cob_liste _ucr_combobox_liste = null;
			bool rc_bo = false;
			int _stop = 0;

			#region "country_code"

			_ucr_combobox_liste = null;
			_ucr_combobox_liste = l_frm_rechnung_erstellen_03.p_liste_aller_uc_cob_liste.p_f_uc_cob_liste_nach_name_endswith("country_code", "cls_BG_15_DELIVER_TO_ADDRESS");
			if (_ucr_combobox_liste != null)
			{
				rc_bo = false;
				rc_bo = _ucr_combobox_liste.p_f_wert_an_das_uc_cob_liste_uebergeben(Enum.GetName(typeof(s2industries.ZUGFeRD.CountryCodes), s2industries.ZUGFeRD.CountryCodes.DE));
				_stop++;
				if (!rc_bo)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", _stop));
				}
			}

			#endregion "cls_BG_15_DELIVER_TO_ADDRESS"

			_ucr_combobox_liste = null;
		}
		/// <summary>
		/// Checks the payment instructions node, then fills the credit transfer, payment card and
		/// direct debit text boxes for each sub-group that has data.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_16_PAYMENT_INSTRUCTION(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_textbox_text _ucr_textbox_text = null;
			TabPage ob_tabpage = null;
			TreeNode ob_tn = null;
			byte _flag_do = 0;
			byte _flag_if = 0;
			byte _flag_else = 0;

			// _flag_do is 1 unless the stop flag is already set. Each while loop below compares a
			// counter that starts at 1 with _flag_do, so its body runs exactly once when not
			// stopped. The counter then becomes 2 and the loop ends. When stopped, _flag_do is 0
			// and the body is skipped.
			_flag_do = 1;
			if (cls_statics.p_eigenschaften.p_stop)
				_flag_do = 0;
			_flag_if = 1;
			while (_flag_if == _flag_do)
			{

				#region "BG_16_PAYMENT_INSTRUCTIONS"

				// The node is checked only if it is not already checked, to avoid a second check
				// transition on that node.
				if (!l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Checked)
				{
					l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Checked = true;
				}
				ob_tabpage = null;
				ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_16_PAYMENT_INSTRUCTIONS"];

				#endregion "BG_16_PAYMENT_INSTRUCTIONS"

				_flag_if++;
			}
			_flag_if = 0;

			// The stop flag is re-read between the two blocks. A stop raised while handling the
			// first block therefore skips the sub-groups.
			if (cls_statics.p_eigenschaften.p_stop)
				_flag_do = 0;
			_flag_else = 1;
			while (_flag_else == _flag_do)
			{

				#region "BG_17_CREDIT_TRANSFER"

				//Listenzahl prüfen
				if (l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count != 0)
				{
					//treenode holen
					ob_tn = null;
					// Only the first credit transfer, index 0, is shown, even if the list holds
					// more.
					ob_tn = l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes["cls_BG_17_CREDIT_TRANSFER"];

					//und aktivieren
					ob_tn.Checked = true;

					//account_name
					_ucr_textbox_text = null;
					// Text boxes are found by name inside the BG_17 table layout panel. The result
					// is assigned without a null test, so a missing box throws.
					_ucr_textbox_text = cls_frm_code.p_f_tb_aus_tlp(l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17, "account_name");
					_ucr_textbox_text.Text = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[0].account_name;

					//account_identifier
					_ucr_textbox_text = null;
					_ucr_textbox_text = cls_frm_code.p_f_tb_aus_tlp(l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17, "account_identifier");
					// The account identifier and service provider identifier are read through
					// their identifier objects, which must not be null.
					_ucr_textbox_text.Text = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[0].account_identifier.identifier;

					//service_provider_identifier
					_ucr_textbox_text = null;
					_ucr_textbox_text = cls_frm_code.p_f_tb_aus_tlp(l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_17, "service_provider_identifier");
					_ucr_textbox_text.Text = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS[0].service_provider_identifier.identifier;
				}

				#endregion "BG_17_CREDIT_TRANSFER"



				#region "BG_18_PAYMENT_CARD_INFORMATION"

				//testen ob die BG_18_PAYMENT_CARD_INFORMATION mit einer primary_account_number vorlag
				//letzteres wird vom Parser immer angelegt - mit primary_account_number = ""
				if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number))
				{
					//treenode holen
					ob_tn = null;
					// Only a non-empty primary_account_number decides whether card data counts as
					// present. A holder name without a number is not shown.
					ob_tn = l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes["cls_BG_18_PAYMENT_CARD_INFORMATION"];

					//und aktivieren
					ob_tn.Checked = true;



					//holder_name
					_ucr_textbox_text = null;
					_ucr_textbox_text = cls_frm_code.p_f_tb_aus_tlp(l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18, "holder_name");
					// The holder name comes first and the card number second, each in its own text
					// box in the BG_18 panel.
					_ucr_textbox_text.Text = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.holder_name;

					//primary_account_number
					_ucr_textbox_text = null;
					_ucr_textbox_text = cls_frm_code.p_f_tb_aus_tlp(l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_18, "primary_account_number");
					_ucr_textbox_text.Text = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number;
				}

				#endregion "BG_18_PAYMENT_CARD_INFORMATION"



				#region "BG_19_DIRECT_DEBIT"

				//testen ob die BG_19_DIRECT_DEBIT mit mandate_reference_identifier vorlag
				//letzteres wird vom Parser immer angelegt - mir mandate_reference_identifier  = ""
				if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier))
				{
					//treenode holen
					ob_tn = null;
					// Direct debit counts as present only when the mandate reference identifier
					// has text. The creditor id and debited account alone do not open the node.
					ob_tn = l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTIONS"].Nodes["cls_BG_19_DIRECT_DEBIT"];

					//und aktivieren
					ob_tn.Checked = true;



					//mandate_reference_identifier
					_ucr_textbox_text = null;
					_ucr_textbox_text = cls_frm_code.p_f_tb_aus_tlp(l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19, "mandate_reference_identifier");
					_ucr_textbox_text.Text = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.mandate_reference_identifier.identifier;

					//bank_assigned_creditor_id
					_ucr_textbox_text = null;
					_ucr_textbox_text = cls_frm_code.p_f_tb_aus_tlp(l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19, "bank_assigned_creditor_id");
					// The creditor id and debited account are each read through an identifier
					// object that is assumed to exist.
					_ucr_textbox_text.Text = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.bank_assigned_creditor_id.identifier;

					//debited_account_identifier
					_ucr_textbox_text = null;
					_ucr_textbox_text = cls_frm_code.p_f_tb_aus_tlp(l_frm_rechnung_erstellen_03.p_tlp_BG_16_PAYMENT_INSTRUCTION_BG_19, "debited_account_identifier");
					_ucr_textbox_text.Text = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT.debited_account_identifier.identifier;
				}

				#endregion "BG_19_DIRECT_DEBIT"

				_flag_else++;
			}
			_flag_else = 0;

			ob_tabpage = null;
			ob_tn = null;
			_ucr_textbox_text = null;
		}

		/// <summary>
		/// Fills the BG_20 grid with one row per document-level allowance. Allowance amounts are
		/// shown with a leading minus.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_20 = null;
			TabPage ob_tabpage = null;
			object _Percent = null;
			object _VatRate = null;
			object _Amount = null;
			object _BaseAmount = null;
			string _vat_category_code = null;
			string _b_reason = null;
			string _percentage = null;
			string _base_amount = null;
			string _vat_rate = null;
			string _amount = null;
			int _index = 0;
			decimal _bits_percentage_dec = 0;
			decimal _bits_base_amount_dec = 0;
			decimal _bits_vat_rate_dec = 0;
			decimal _bits_amount_dec = 0;

			// The node is checked only when it is not checked yet. The tab page is then found
			// under the same key.
			if (!l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"].Checked)
			{
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"].Checked = true;
			}
			ob_tabpage = null;
			ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"];

			//prüfen ob UCR_DGV vorhanden
			_ucr_dgv_20 = null;
			_ucr_dgv_20 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);

			//ucr_dgv im Tag merken
			if (_ucr_dgv_20.Tag == null)
			{
				// The allowances list becomes the grid Tag only if the grid has none. The charge
				// routine later reuses the same grid.
				_ucr_dgv_20.Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES;
			}


			foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES po_BG_20 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
			{
				_vat_category_code = null;
				_b_reason = null;
				_percentage = null;
				_base_amount = null;
				_vat_rate = null;
				_amount = null;
				// All display strings are reset at the top of each pass so that no value carries
				// over from the previous allowance.
				_vat_category_code = po_BG_20.vat_category_code;

				//reason oder zgf_description
				if (!string.IsNullOrEmpty(po_BG_20.reason))
				{
					// The reason text wins over zgf_description. If both are empty, _b_reason
					// stays null and the cell stays empty.
					_b_reason = cls_texte.p_f_dgv_text_aufbereiten(po_BG_20.reason);
				}
				else if (!string.IsNullOrEmpty(po_BG_20.zgf_description))
				{
					_b_reason = cls_texte.p_f_dgv_text_aufbereiten(po_BG_20.zgf_description);
				}
				// The percentage and VAT rate go through p_f_convert_to_decimal_v1 with 2 as the
				// second argument before being formatted back to text. The base amount is
				// formatted directly from its string.
				_percentage = cls_konvertierung.p_f_decimal_to_string_v2(cls_zahlen.p_f_convert_to_decimal_v1(po_BG_20.percentage, 2));
				_base_amount = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(po_BG_20.base_amount);
				_vat_rate = cls_konvertierung.p_f_decimal_to_string_v2(cls_zahlen.p_f_convert_to_decimal_v1(po_BG_20.vat_rate, 2));

				//Abschläge werden negativ angezeigt
				if (po_BG_20.amount.Trim().StartsWith("-"))
					_amount = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung( po_BG_20.amount);
				else
					_amount = "-" + cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(po_BG_20.amount);

				_bits_percentage_dec = 0;
				_bits_percentage_dec = po_BG_20.bits_percentage_dec;
				_bits_base_amount_dec = 0;
				_bits_base_amount_dec = po_BG_20.bits_base_amount_dec;
				_bits_vat_rate_dec = 0;
				_bits_vat_rate_dec = po_BG_20.bits_vat_rate_dec;
				_bits_amount_dec = 0;
				_bits_amount_dec = po_BG_20.bits_amount_dec;
				// Same sign rule for the display string set just above and for this decimal:
				// amount "15" becomes "-" plus the formatted 15, and a decimal of -15. Amount
				// "-15" stays as it is. Leading spaces are trimmed before testing, and amount must
				// not be null.
				if (po_BG_20.amount.Trim().StartsWith("-"))
					_bits_amount_dec = po_BG_20.bits_amount_dec;
				else
					_bits_amount_dec = po_BG_20.bits_amount_dec * -1.0m;

				_Percent = null;
				_VatRate = null;
				_Amount = null;
				_BaseAmount = null;
				// Empty strings are turned into null objects, so those cells stay empty instead of
				// holding "".
				if (!string.IsNullOrEmpty(_percentage))
				{
					_Percent = _percentage;
				}
				if (!string.IsNullOrEmpty(_vat_rate))
				{
					_VatRate = _vat_rate;
				}
				if (!string.IsNullOrEmpty(_amount))
				{
					_Amount = _amount;
				}
				if (!string.IsNullOrEmpty(_base_amount))
				{
					_BaseAmount = _base_amount;
				}

				_index = 0;
				// Column order: VAT category, reason, percent, base amount, VAT rate, amount. It
				// must match the grid columns shared with the charges.
				_index = _ucr_dgv_20.Rows.Add(_vat_category_code, _b_reason, _Percent, _BaseAmount, _VatRate, _Amount);
				_ucr_dgv_20.Rows[_index].Tag = po_BG_20;
				// Each new row is refreshed right after it is added.
				cls_frm_code.p_v_uc_dgv_aktualisieren(_ucr_dgv_20, _index);

			}

			//Anzeige einstellen.
			l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_20, null);


			_ucr_dgv_20 = null;
			ob_tabpage = null;
			_Percent = null;
			_VatRate = null;
			_Amount = null;
			_BaseAmount = null;
		}

		/// <summary>
		/// gleiche Routine wie cls_vorbefuellen.p_v_vorbefuellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE
		/// </summary>
		/// <param name="l_frm_rechnung_erstellen_03"></param>
		internal static void p_v_vorbefuellen_BG_21_DOCUMENT_LEVEL_CHARGE(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			// Appends document-level charges to the same BG_20 grid as the allowances. Unlike
			// allowances, the amount keeps the sign it has in the model.
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_20 = null;
			TabPage ob_tabpage = null;
			object _Percent = null;
			object _VatRate = null;
			object _Amount = null;
			object _BaseAmount = null;
			string _vat_category_code = null;
			string _b_reason = null;
			string _percentage = null;
			string _base_amount = null;
			string _vat_rate = null;
			string _amount = null;
			int _index = 0;
			decimal _bits_percentage_dec = 0;
			decimal _bits_base_amount_dec = 0;
			decimal _bits_vat_rate_dec = 0;
			decimal _bits_amount_dec = 0;

			//die Zuschläge werden im selben DGV wie die Abschläge (BG_20) angezeigt
			l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;

			// This routine checks the allowances node, not a charges node, because charges are
			// shown on that page.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"].Checked = true;
			ob_tabpage = null;
			ob_tabpage = (System.Windows.Forms.TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"];
			// A missing page ends the routine quietly, without touching the stop flag.
			if (ob_tabpage == null)
				return;

			//prüfen ob UCR_DGV vorhanden
			_ucr_dgv_20 = null;
			_ucr_dgv_20 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);

			//ucr_dgv im Tag merken
			if (_ucr_dgv_20.Tag == null)
			{
				// If allowances already filled the grid, the Tag still refers to the allowances
				// list. The charges list is stored only when the grid had no Tag.
				_ucr_dgv_20.Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES;
			}
			foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGES po_BG_21 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
			{
				_vat_category_code = null;
				_b_reason = null;
				_percentage = null;
				_base_amount = null;
				_vat_rate = null;
				_amount = null;
				_vat_category_code = po_BG_21.vat_category_code;

				//reason oder zgf_description
				if (!string.IsNullOrEmpty(po_BG_21.reason))
				{
					_b_reason = cls_texte.p_f_dgv_text_aufbereiten(po_BG_21.reason);
				}
				else if (!string.IsNullOrEmpty(po_BG_21.zgf_description))
				{
					_b_reason = cls_texte.p_f_dgv_text_aufbereiten(po_BG_21.zgf_description);
				}

				_percentage = cls_konvertierung.p_f_decimal_to_string_v2(cls_zahlen.p_f_convert_to_decimal_v1(po_BG_21.percentage, 2));
				_base_amount = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung( po_BG_21.base_amount);
				_vat_rate = cls_konvertierung.p_f_decimal_to_string_v2(cls_zahlen.p_f_convert_to_decimal_v1(po_BG_21.vat_rate,2));
				// Both branches format the amount the same way. A value such as "-20" is shown
				// negative and "20" positive. The negative case also calls
				// cls_meldungen.p_v_erreicht.
				_amount = string.Empty;
				if (po_BG_21.amount.Trim().StartsWith("-"))
				{
					cls_meldungen.p_v_erreicht();

					_amount = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung( po_BG_21.amount);
				}

				else
					_amount = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung( po_BG_21.amount);


				_bits_percentage_dec = 0;
				_bits_percentage_dec = po_BG_21.bits_percentage_dec;
				_bits_base_amount_dec = 0;
				_bits_base_amount_dec = po_BG_21.bits_base_amount_dec;
				_bits_vat_rate_dec = 0;
				_bits_vat_rate_dec = po_BG_21.bits_vat_rate_dec;
				_bits_amount_dec = 0;
				if (po_BG_21.amount.Trim().StartsWith("-"))
				{
					cls_meldungen.p_v_erreicht();
					_bits_amount_dec = po_BG_21.bits_amount_dec;
				}

				// Whatever the sign, the decimal ends up equal to the model's bits_amount_dec.
				_bits_amount_dec = po_BG_21.bits_amount_dec;

				_Percent = null;
				_VatRate = null;
				_Amount = null;
				_BaseAmount = null;
				if (!string.IsNullOrEmpty(_percentage))
				{
					_Percent = _percentage;
				}
				if (!string.IsNullOrEmpty(_vat_rate))
				{
					_VatRate = _vat_rate;
				}
				if (!string.IsNullOrEmpty(_amount))
				{
					_Amount = _amount;
				}
				if (!string.IsNullOrEmpty(_base_amount))
				{
					_BaseAmount = _base_amount;
				}

				_index = 0;
				// Uses the same six-column layout as the allowance rows, so charges follow the
				// allowances in the shared grid.
				_index = _ucr_dgv_20.Rows.Add(_vat_category_code, _b_reason, _Percent, _BaseAmount, _VatRate, _Amount);
				_ucr_dgv_20.Rows[_index].Tag = po_BG_21;
				cls_frm_code.p_v_uc_dgv_aktualisieren(_ucr_dgv_20, _index);
			}

			//Anzeige einstellen.
			l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_20, null);

		
			_ucr_dgv_20 = null;
			ob_tabpage = null;
			_Percent = null;
			_VatRate = null;
			_Amount = null;
			_BaseAmount = null;
		}

		/// <summary>
		/// Rebuilds the totals grid from values computed by cls_ausgabetabellen and copies most
		/// amounts into the InvoiceDescriptor passed in. Each helper returns a label/amount string
		/// array, or null when that row does not apply.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_22_DOCUMENT_TOTALS(frm_rechnung_erstellen l_frm_rechnung_erstellen_03, InvoiceDescriptor l_zgf_neu)
		{
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_22 = null;
			TabPage ob_tabpage = null;
			List<string[]> ob_xml = null;
			string[] _out = null;
			int _stop = 0;

			//tabpage holen
			ob_tabpage = null;
			// A missing page or grid calls cls_stop.p_f_err with true as its first argument, and
			// codes 1 and 2 tell the two cases apart.
			ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_22_DOCUMENT_TOTALS"];
			_stop++;
			if (ob_tabpage == null)
			{
				cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _stop));
			}
			// This also returns when an earlier routine had already set the stop flag, even if the
			// page exists.
			if (cls_statics.p_eigenschaften.p_stop)
				return;

			//ucr_dgv holen
			_ucr_dgv_22 = null;
			_ucr_dgv_22 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);
			_stop++;
			if (_ucr_dgv_22 == null)
			{
				cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _stop));
			}
			if (cls_statics.p_eigenschaften.p_stop)
				return;

			//falls das dgv schon befüllt ist, leeren
			if (_ucr_dgv_22.Rows.Count != 0)
			{
				// Clearing first means a second call rebuilds the rows instead of appending
				// duplicates.
				_ucr_dgv_22.Rows.Clear();
			}


			_out = null;
			// Element 1 of each returned array is the amount. It is converted with two places and
			// stored in the matching descriptor property, here LineTotalAmount.
			_out = cls_ausgabetabellen.p_f_gesamt_betraege_positionssumme_bzw_gesamt_netto(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
			if (_out != null)
			{
				_ucr_dgv_22.Rows.Add(_out);
				l_zgf_neu.LineTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(_out[1], 2);
			}

			// Charge and allowance totals are both gated by the allowances node, since charges and
			// allowances share that page. If the node is unchecked, neither row nor descriptor
			// amount is set.
			if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"].Checked)
			{
				_out = null;
				_out = cls_ausgabetabellen.p_f_gesamt_betraege_zuschlaege(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
				if (_out != null)
				{
					_ucr_dgv_22.Rows.Add(_out);
					l_zgf_neu.ChargeTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(_out[1], 2);
				}
			}

			if (l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCES"].Checked)
			{
				_out = null;
				_out = cls_ausgabetabellen.p_f_gesamt_betraege_abschlaege(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
				if (_out != null)
				{
					_ucr_dgv_22.Rows.Add(_out);
					l_zgf_neu.AllowanceTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(_out[1], 2);
				}
			}

			_out = null;
			// The net total row is displayed only. No descriptor property is set from it.
			_out = cls_ausgabetabellen.p_f_gesamt_betraege_gesamt_netto(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
			if (_out != null)
			{
				_ucr_dgv_22.Rows.Add(_out);
			}

			ob_xml = null;
			// A list of per-rate VAT rows, each added as is.
			ob_xml = cls_ausgabetabellen.p_f_gesamt_betraege_mwst_einzeln(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
			if (ob_xml != null)
			{
				foreach (string[] l_xml_row in ob_xml)
				{
					_ucr_dgv_22.Rows.Add(l_xml_row);
				}
			}

			_out = null;
			_out = cls_ausgabetabellen.p_f_gesamt_betraege_mwst_gesamt(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, l_frm_rechnung_erstellen_03.p_zugferd_descriptor, false);
			if (_out != null)
			{
				// For reverse-charge invoices the displayed tax total is forced to "0,00".
				// TaxTotalAmount is then converted from that string, not from the computed tax.
				if (l_frm_rechnung_erstellen_03.p_rechnung_02.p_ist_reverse_charge)
				{
					_out[1] = "0,00";
				}

				_ucr_dgv_22.Rows.Add(_out);
				l_zgf_neu.TaxTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(_out[1], 2);
			}

			_out = null;
			_out = cls_ausgabetabellen.p_f_gesamt_betraege_gesamtbetrag(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
			if (_out != null)
			{
				_ucr_dgv_22.Rows.Add(_out);
				l_zgf_neu.GrandTotalAmount = cls_konvertierung.p_f_convert_to_decimal_v1(_out[1], 2);
			}

			_out = null;
			_out = cls_ausgabetabellen.p_f_gesamt_betraege_erhaltene_vorauszahlung(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
			if (_out != null)
			{
				// An empty spacer row is inserted before the prepaid amount row.
				_ucr_dgv_22.Rows.Add();
				_ucr_dgv_22.Rows.Add(_out);
				l_zgf_neu.TotalPrepaidAmount = cls_konvertierung.p_f_convert_to_decimal_v1(_out[1], 2);

				// The flag is set before the paid_amount child node is checked. That node is
				// reached through the cls_tn_tp_tag stored in the page's Tag.
				l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;
				((cls_tn_tp_tag)ob_tabpage.Tag).p_treenode.Nodes["paid_amount"].Checked = true;
			}

			_out = null;
			_out = cls_ausgabetabellen.p_f_gesamt_betraege_rundungsbetrag(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
			if (_out != null)
			{
				// When paid_amount is empty, a spacer row goes before the rounding row. Otherwise
				// the rounding row directly follows the rows added above.
				if (String.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount))
				{
					_ucr_dgv_22.Rows.Add();
				}
				_ucr_dgv_22.Rows.Add(_out);
				l_zgf_neu.RoundingAmount = cls_konvertierung.p_f_convert_to_decimal_v1(_out[1], 2);

				// Same pattern for rounding: set the flag, then check the rounding_amount child
				// node of the page's tree node.
				l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;
				((cls_tn_tp_tag)ob_tabpage.Tag).p_treenode.Nodes["rounding_amount"].Checked = true;

			}

			_out = null;
			_out = cls_ausgabetabellen.p_f_gesamt_betraege_zu_zahlender_betrag(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE, false);
			if (_out != null)
			{
				_ucr_dgv_22.Rows.Add(_out);
				// The amount due is the last row and sets DuePayableAmount.
				l_zgf_neu.DuePayableAmount = cls_konvertierung.p_f_convert_to_decimal_v1(_out[1], 2);
			}

			// The label column is sized to its content, and the amount column is right-aligned and
			// takes the remaining width.
			_ucr_dgv_22.AutoResizeColumn(0);
			_ucr_dgv_22.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			_ucr_dgv_22.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			_ucr_dgv_22.Show();

			l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_22, null);

			// Each row, spacers included, is refreshed after the display setup.
			foreach (DataGridViewRow ob_r in _ucr_dgv_22.Rows)
			{
				cls_frm_code.p_v_uc_dgv_aktualisieren(_ucr_dgv_22, ob_r.Index);
			}

			_ucr_dgv_22 = null;
			ob_tabpage = null;
			ob_xml = null;
			_out = null;
		}

		/// <summary>
		/// Fills the VAT breakdown grid with one row per tax subtotal inside each breakdown. A
		/// breakdown without subtotals adds no row.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_23_VAT_BREAKDOWN(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_23 = null;
			TabPage ob_tabpage = null;
			string _sv_id = null;
			string _sv_resason_code = null;
			string _sv_resason = null;
			string _sv_category_basis = null;
			string _sv_tax_rate = null;
			string _sv_tax = null;
			int _index = 0;
			int _stop = 0;

			ob_tabpage = null;
			// A missing page gives error code 1 and a missing grid code 2. Either stops the
			// routine through the shared flag.
			ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_23_VAT_BREAKDOWN"];
			_stop++;
			if (ob_tabpage == null)
			{
				cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _stop));
			}
			if (cls_statics.p_eigenschaften.p_stop)
				return;

			//prüfen ob UCR_DGV
			_ucr_dgv_23 = null;
			_ucr_dgv_23 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);
			_stop++;
			if (_ucr_dgv_23 == null)
			{
				cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _stop));
			}
			if (cls_statics.p_eigenschaften.p_stop)
				return;

			//falls das dgv schon befüllt ist, leeren
			if (_ucr_dgv_23.Rows.Count != 0)
			{
				// Existing rows are removed so that reloading does not duplicate subtotals.
				_ucr_dgv_23.Rows.Clear();
			}

			//ucr_dgv im Tag merken
			if (_ucr_dgv_23.Tag == null)
			{
				// The breakdown list, not the subtotals, is kept in the grid Tag on first use.
				_ucr_dgv_23.Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS;
			}


			foreach (cls_BG_23_VAT_BREAKDOWN po_BG_23 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
			{
				_sv_id = string.Empty;
				cls_statics.p_eigenschaften.p_dummy = "TODO";
				_sv_category_basis = string.Empty;
				cls_statics.p_eigenschaften.p_dummy = "TODO";
				_sv_tax_rate = string.Empty;
				cls_statics.p_eigenschaften.p_dummy = "TODO";
				_sv_tax = string.Empty;
				if (l_frm_rechnung_erstellen_03.p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
				{
					cls_statics.p_eigenschaften.p_dummy = "TODO";
				}
				else
				{
					if (po_BG_23.p_liste_TAX_SUB_TOTALS.Count == 0)
					{
						if (!string.IsNullOrEmpty(_sv_tax))
						{
							cls_statics.p_eigenschaften.p_dummy = "TODO";
						}
					}
				}


				// The inner loop reads all displayed values from the subtotal and its
				// CLASSIFIED_TAX_CATEGORY. Each row Tag holds the subtotal object.
				foreach (cls_BG_99_TAX_SUB_TOTAL po_BG_99 in po_BG_23.p_liste_TAX_SUB_TOTALS)
				{
					_sv_id = string.Empty;
					// The category id is used only when non-empty, so a null id is shown as an
					// empty string.
					if (!string.IsNullOrEmpty(po_BG_99.CLASSIFIED_TAX_CATEGORY.id))
					{
						_sv_id = po_BG_99.CLASSIFIED_TAX_CATEGORY.id;
					}
					_sv_resason_code = string.Empty;
					_sv_resason_code = po_BG_99.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code;
					_sv_resason = string.Empty;
					_sv_resason = po_BG_99.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
					_sv_category_basis = string.Empty;
					_sv_category_basis = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(po_BG_99.category_taxable_amount);
					_sv_tax_rate = string.Empty;
					// The tax percent is formatted with the same currency formatting as the
					// amounts.
					_sv_tax_rate = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(po_BG_99.CLASSIFIED_TAX_CATEGORY.percent);
					_sv_tax = string.Empty;
					_sv_tax = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(po_BG_99.category_tax_amount);

					_index = 0;
					// Column order: category id, exemption reason code, exemption reason, taxable
					// amount, rate, tax amount.
					_index = _ucr_dgv_23.Rows.Add(_sv_id,
						_sv_resason_code,
						_sv_resason,
						_sv_category_basis,
						_sv_tax_rate,
						_sv_tax);
					_ucr_dgv_23.Rows[_index].Tag = po_BG_99;
				}
			}

			//jede Spalte muss noch händisch eingerichtet werden
			_ucr_dgv_23.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			// The two reason columns are left-aligned and the three numeric columns right-aligned.
			_ucr_dgv_23.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			_ucr_dgv_23.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			_ucr_dgv_23.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			_ucr_dgv_23.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

			l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_23, null);

			foreach (DataGridViewRow _r in _ucr_dgv_23.Rows)
			{
				cls_frm_code.p_v_uc_dgv_aktualisieren(_ucr_dgv_23, _r.Index);
			}

			_ucr_dgv_23 = null;
			ob_tabpage = null;
		}

		/// <summary>
		/// Lists supporting documents that have an attachment filename on the BG_24 page. Documents
		/// without one are listed by the invoiced_object_identifier routine.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_24 = null;
			TabPage ob_tabpage = null;
			string _sv_id = null;
			string _sv_name = null;
			string _sv_url = null;
			string _sv_mim = null;
			string _sv_anhang = null;
			int _index = 0;

			// The form flag is set before the BG_24 node is checked a few lines below.
			l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;


			//set flag
			if (!l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS"].Checked)
			{
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS"].Checked = true;
			}
			ob_tabpage = null;
			ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS"];



			//prüfen ob UCR_DGV vorhanden
			_ucr_dgv_24 = null;
			// The page's grid is used without a null test.
			_ucr_dgv_24 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);

			//ucr_dgv im Tag merken
			if (_ucr_dgv_24.Tag == null)
			{
				_ucr_dgv_24.Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
			}

			foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS po_BG_24 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
			{
				_sv_id = string.Empty;
				_sv_name = string.Empty;
				_sv_url = string.Empty;
				_sv_mim = string.Empty;
				_sv_anhang = string.Empty;
				// Skips entries where both attached_document_filename and
				// zgf_attached_document_dateiname are empty. Entries with either one are shown.
				if ((string.IsNullOrEmpty(po_BG_24.attached_document_filename))
					&& (string.IsNullOrEmpty(po_BG_24.zgf_attached_document_dateiname)))
				{
					continue;
				}

				{
					#region "Description/NAme"

					_sv_id = po_BG_24.supporting_document_reference;
					_sv_name = po_BG_24.supporting_document_description;
					// An empty description falls back to zgf_name.
					if (string.IsNullOrEmpty(_sv_name))
					{
						if (!string.IsNullOrEmpty(po_BG_24.zgf_name))
						{
							_sv_name = po_BG_24.zgf_name;
						}
					}

					#endregion "Description/NAme"

					#region "URL/external_document_location"

					_sv_url = po_BG_24.external_document_location;

					#endregion "URL/external_document_location"

					#region "anhang BG_24"

					// _sv_anhang and _sv_mim are reset at the top of each pass, so these tests are
					// always true. The attachment column therefore always shows
					// attached_document_filename. For an entry with only
					// zgf_attached_document_dateiname set, that column is empty.
					if (string.IsNullOrEmpty(_sv_anhang))
					{
						_sv_anhang = po_BG_24.attached_document_filename;
					}

					#endregion "anhang BG_24"

					#region "MIME_CODE BG_24"

					if (string.IsNullOrEmpty(_sv_mim))
					{
						_sv_mim = po_BG_24.attached_document_mime_code;
					}

					#endregion "MIME_CODE BG_24"

					#region "alle Eigenschaften belegt"

					_index = 0;
					// Column order: reference, name, external location, MIME code, attachment
					// filename.
					_index = _ucr_dgv_24.Rows.Add(_sv_id,
						_sv_name,
						_sv_url,
						_sv_mim,
						_sv_anhang);
					_ucr_dgv_24.Rows[_index].Tag = po_BG_24;

					#endregion "alle Eigenschaften belegt"
				}
			}

			//supporting_document wurden alle verworfen
			if (_ucr_dgv_24.Rows.Count == 0)
			{
				// If no row was added, the node stays checked unless
				// p_vorbefuellen_neu_von_wird_ausgefuehrt is set, in which case it is unchecked
				// again.
				if (!l_frm_rechnung_erstellen_03.p_vorbefuellen_neu_von_wird_ausgefuehrt)
					return;

				//keine Anhänge vorhanden - Knoten wieder abwählen
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS"].Checked = false;
			}
			else
			{
				//wenn ich aus supporting_document mindestens einen Eintrag habe, der nicht verworfen wird
				if (!l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS"].Checked)
				{
					// With at least one row, the node is made sure to be checked before the grid
					// display is finished.
					l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS"].Checked = true;
				}

				l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_24, null);
			}



			_ucr_dgv_24 = null;
			ob_tabpage = null;
		}

		/// <summary>
		/// Loads invoice lines, including nested sub-lines, into the BG_25 grid. Layout is
		/// suspended while rows are added.
		/// </summary>
		internal static void p_v_vorbefuellen_BG_25_INVOICE_LINE(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_25 = null;
			TabPage ob_tabpage = null;
			int _index = 0;
			int _stop = 0;

			//tabpage holen
			ob_tabpage = null;
			// Codes 1 and 2 mark a missing page and a missing grid. Both returns happen before
			// SuspendLayout, so suspend and resume always pair up.
			ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_25_INVOICE_LINE"];
			_stop++;
			if (ob_tabpage == null)
			{
				cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _stop));
			}
			if (cls_statics.p_eigenschaften.p_stop)
				return;

			//prüfen ob UCR_DGV
			_ucr_dgv_25 = null;
			_ucr_dgv_25 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);
			_stop++;
			if (_ucr_dgv_25 == null)
			{
				cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _stop));
			}
			if (cls_statics.p_eigenschaften.p_stop)
				return;

			//Redraw supenden
			if (_ucr_dgv_25 != null)
			{
				_ucr_dgv_25.SuspendLayout();
			}

			//ucr_dgv im Tag merken
			if (_ucr_dgv_25.Tag == null)
			{
				// The top-level line list is kept in the grid Tag on first use.
				_ucr_dgv_25.Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES;
			}

			//das geht erst rekursiv
			_index = 0;
			foreach (cls_BG_25_INVOICE_LINE po_BG_25 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
			{
				pr_v_BG_25_INVOICE_LINE_auslesen_rekursiv(_ucr_dgv_25, po_BG_25, _index);
			}

			//Anzeige einstellen.
			l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_25, null);

			// Rows are refreshed only after all lines, nested ones included, exist.
			foreach (DataGridViewRow _r in _ucr_dgv_25.Rows)
			{
				cls_frm_code.p_v_uc_dgv_aktualisieren(_ucr_dgv_25, _r.Index);
			}

			//Redraw wird wieder aktiviert
			if (_ucr_dgv_25 != null)
			{
				// Resuming with true lays the grid out again at once.
				_ucr_dgv_25.ResumeLayout(true);
			}

			_ucr_dgv_25 = null;
			ob_tabpage = null;
		}

		/// <summary>
		/// Adds the row for one line, then recurses into its sub-lines with the level raised by
		/// one.
		/// </summary>
		private static void pr_v_BG_25_INVOICE_LINE_auslesen_rekursiv(uc_dgv l_ucr_dgv, cls_BG_25_INVOICE_LINE l_item_BG_25_INVOICE_LINE, int l_ebene)
		{
			cls_startwerte.p_v_default();
			int _i = 0;

			// The row-filling routine sets the level column from the line's own bits_ebene, so the
			// level passed here does not reach the grid.
			pr_v_uc_dgv_BG_25_INVOICE_LINE_befuellen(l_ucr_dgv, l_item_BG_25_INVOICE_LINE, l_ebene);


			_i = 0;
			_i = l_ebene + 1;
			foreach (cls_BG_25_INVOICE_LINE _BG_25 in l_item_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
			{
				pr_v_BG_25_INVOICE_LINE_auslesen_rekursiv(l_ucr_dgv, _BG_25, _i);
			}
		}

		/// <summary>
		/// Builds one grid row for an invoice line. Zero or empty values are shown as empty cells,
		/// through DBNull.
		/// </summary>
		private static void pr_v_uc_dgv_BG_25_INVOICE_LINE_befuellen(uc_dgv l_ucr_dgv, cls_BG_25_INVOICE_LINE l_item_BG_25_INVOICE_LINE, int l_ebene_int)
		{
			cls_startwerte.p_v_default();
			cls_text_korrektur_optionen _text_korrektur_optionen = null;
			object ph_BL_item_id = null;
			object ph_BL_item_ebene_dgv = null;
			object ph_BL_item_id_01_dgv = null;
			object ph_BL_item_artikelnummer_dgv = null;
			object ph_BL_item_name_dgv = null;
			object ph_BL_item_Anzahl_dgv = null;
			object ph_BL_item_Einheit_dgv = null;
			object ph_BL_item_Preis_dgv = null;
			object ph_BL_item_SteuerSatz_dgv = null;
			object ph_BL_item_Positions_Gesamtpreis_dgv = null;
			string _BL_item_id = null;
			string _BL_item_artikelnummer_dgv = null;
			string _BL_item_name_dgv = null;
			string _BL_item_Einheit_dgv = null;
			string _BL_item_Anzahl_dgv = null;
			string _BL_item_Preis_dgv = null;
			string _BL_item_Gesamtpreis_dgv = null;
			string _BL_item_SteuerSatz_dgv = null;
			string _datenbank_item_name_dgv = null;

			decimal _bits_item_Anzahl_dgv_dec;
			_bits_item_Anzahl_dgv_dec = default(decimal);

			decimal _bits_BL_item_Preis_dgv_dec;
			_bits_BL_item_Preis_dgv_dec = default(decimal);

			decimal _bits_BL_item_SteuerSatz_dgv_dec;
			_bits_BL_item_SteuerSatz_dgv_dec = default(decimal);

			decimal _bits_BL_item_Positions_Nettobetrag_dgv_dec;
			_bits_BL_item_Positions_Nettobetrag_dgv_dec = default(decimal);

			decimal _bits_BL_item_Positions_Gesamtpreis_dgv;
			_bits_BL_item_Positions_Gesamtpreis_dgv = default(decimal);

			int _index_row = 0;
			int _laufende_nr = 0;

			_BL_item_id = string.Empty;
			_BL_item_artikelnummer_dgv = string.Empty;
			_BL_item_name_dgv = string.Empty;
			_BL_item_Einheit_dgv = string.Empty;
			_BL_item_Anzahl_dgv = string.Empty;
			_BL_item_Preis_dgv = string.Empty;
			_BL_item_Gesamtpreis_dgv = string.Empty;
			_BL_item_SteuerSatz_dgv = string.Empty;

			//laufende Nummer der Zeile im DGV
			_laufende_nr = 0;
			// The running number is the grid row count plus one, counting sub-lines too. The third
			// row added gets 3, whatever its nesting.
			_laufende_nr = l_ucr_dgv.Rows.Count + 1;

			_BL_item_id = l_item_BG_25_INVOICE_LINE.line_identifier.identifier;

			//Artikelnummer des Verkäufers
			_BL_item_artikelnummer_dgv = cls_texte.p_f_xml_text_aufbereiten(l_item_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier.identifier);

			//text automatisch einpassen
			_text_korrektur_optionen = null;
			// The item name is cleaned with these options: repeated spaces, tabs and surrounding
			// spaces are corrected, and existing line breaks are kept.
			_text_korrektur_optionen = new cls_text_korrektur_optionen();
			_text_korrektur_optionen.p_mehrfach_leerzeichen_korrigieren = true;
			_text_korrektur_optionen.p_tabulatoren_loeschen = true;
			_text_korrektur_optionen.p_leerzeichen_am_anfang_und_ende_korrigieren = true;
			_text_korrektur_optionen.p_vorhandene_zeilenumbrueche_ignorieren = false;
			_text_korrektur_optionen.p_auch_am_minus_zeichen_im_wort_trennen = false;
			_text_korrektur_optionen.p_auch_mitten_im_wort_trennen = false;

			_datenbank_item_name_dgv = string.Empty;
			_datenbank_item_name_dgv = cls_texte.p_f_text_einpassen_v2(_text_korrektur_optionen, l_item_BG_25_INVOICE_LINE.BG_31_INVOICE_LINE_ITEM_INFORMATION.name);
			_BL_item_name_dgv = _datenbank_item_name_dgv;

			_BL_item_Anzahl_dgv = cls_konvertierung.p_f_zahl(l_item_BG_25_INVOICE_LINE.quantity);

			_bits_item_Anzahl_dgv_dec = 0;
			// Quantity and net price are converted with -1 as the second argument, while the tax
			// rate and line net amount use 2.
			_bits_item_Anzahl_dgv_dec = cls_konvertierung.p_f_convert_to_decimal_v1(l_item_BG_25_INVOICE_LINE.bits_quantity_dec,-1);

			_BL_item_Einheit_dgv = l_item_BG_25_INVOICE_LINE.quantity_unit_of_measure_code;

			_BL_item_Preis_dgv = cls_konvertierung.p_f_string_als_zahl_formatierung_n_nachkommastellen(l_item_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price);

			_bits_BL_item_Preis_dgv_dec = 0;
			_bits_BL_item_Preis_dgv_dec = cls_konvertierung.p_f_convert_to_decimal_v1(l_item_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price,-1);

			_BL_item_SteuerSatz_dgv = cls_konvertierung.p_f_convert_to_decimal_v1(l_item_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate, 2).ToString();

			_bits_BL_item_SteuerSatz_dgv_dec = 0;
			_bits_BL_item_SteuerSatz_dgv_dec = cls_konvertierung.p_f_convert_to_decimal_v1(l_item_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate, 2);

			_bits_BL_item_Positions_Nettobetrag_dgv_dec = 0;
			 _bits_BL_item_Positions_Nettobetrag_dgv_dec = cls_konvertierung.p_f_convert_to_decimal_v1(l_item_BG_25_INVOICE_LINE.bits_line_net_amount_dec,2);


			//Gesamtpreis mit Routine berechnen
			_bits_BL_item_Positions_Gesamtpreis_dgv = 0;
			// The line total is quantity times net price, converted with two places. For example,
			// quantity 3 and price 12.50 give 37.50.
			_bits_BL_item_Positions_Gesamtpreis_dgv = cls_konvertierung.p_f_convert_to_decimal_v1(
				((_bits_item_Anzahl_dgv_dec) * (_bits_BL_item_Preis_dgv_dec)),
				2);//Gesamtpreis - Positionsnettobetrag

			//Gesamtpreis ist Null, z.B. bei Positionen, die nur Unterpositionen zusammenfassen
			if (_bits_BL_item_Positions_Gesamtpreis_dgv == 0)
			{
				// A grouping line has quantity 0 and sub-lines. It takes its total from the line
				// net amount, and its price too if the price was 0. Example: quantity 0, price 0,
				// net 250 gives total 250 and price 250.
				if (_bits_item_Anzahl_dgv_dec == 0)
				{
					//es gibt Unterpositionen
					if (l_item_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES.Count > 0)
					{
						_bits_BL_item_Positions_Gesamtpreis_dgv = _bits_BL_item_Positions_Nettobetrag_dgv_dec;
						if (_bits_BL_item_Preis_dgv_dec == 0)
						{
							_bits_BL_item_Preis_dgv_dec = _bits_BL_item_Positions_Nettobetrag_dgv_dec;
						}
					}
				}
			}

			_BL_item_Gesamtpreis_dgv = cls_konvertierung.p_f_string_als_zahl_formatierung_waehrung(cls_konvertierung.p_f_decimal_to_string_v1( _bits_BL_item_Positions_Gesamtpreis_dgv));//Gesamtpreis - Positionsnettobetrag


			//Ebene setze ich direkt ab item_Position
			l_ebene_int = l_item_BG_25_INVOICE_LINE.bits_ebene;


			// DBNull is the default for every cell, so any value left empty or zero shows as a
			// blank cell.
			_BL_item_id = System.Convert.ToString(l_item_BG_25_INVOICE_LINE.line_identifier.identifier);
			ph_BL_item_id = System.DBNull.Value;
			ph_BL_item_ebene_dgv = System.DBNull.Value;
			ph_BL_item_id_01_dgv = System.DBNull.Value;
			ph_BL_item_artikelnummer_dgv = System.DBNull.Value;
			ph_BL_item_name_dgv = System.DBNull.Value;
			ph_BL_item_Anzahl_dgv = System.DBNull.Value;
			ph_BL_item_Einheit_dgv = System.DBNull.Value;
			ph_BL_item_Preis_dgv = System.DBNull.Value;
			ph_BL_item_SteuerSatz_dgv = System.DBNull.Value;
			ph_BL_item_Positions_Gesamtpreis_dgv = System.DBNull.Value;

			//do positions_id
			ph_BL_item_id = _laufende_nr;

			//do Ebene
			ph_BL_item_ebene_dgv = l_ebene_int;

			// Text cells are filled only when non-empty. Numeric cells below are filled only when
			// not zero: quantity 0 shows blank, not 0.
			if (!string.IsNullOrEmpty(_BL_item_id))
				ph_BL_item_id_01_dgv = _BL_item_id;

			if (!string.IsNullOrEmpty(_BL_item_artikelnummer_dgv))
				ph_BL_item_artikelnummer_dgv = _BL_item_artikelnummer_dgv;

			if (!string.IsNullOrEmpty(_BL_item_name_dgv))
				ph_BL_item_name_dgv = _BL_item_name_dgv;

			if (_bits_item_Anzahl_dgv_dec != decimal.Zero)//decimal
				ph_BL_item_Anzahl_dgv = _bits_item_Anzahl_dgv_dec;

			if (!string.IsNullOrEmpty(_BL_item_Einheit_dgv))
				ph_BL_item_Einheit_dgv = _BL_item_Einheit_dgv;

			if (_bits_BL_item_Preis_dgv_dec != decimal.Zero)//decimal
				ph_BL_item_Preis_dgv = _bits_BL_item_Preis_dgv_dec;

			if (_bits_BL_item_SteuerSatz_dgv_dec != decimal.Zero)//decimal
				ph_BL_item_SteuerSatz_dgv = _bits_BL_item_SteuerSatz_dgv_dec;

			if (_bits_BL_item_Positions_Gesamtpreis_dgv != decimal.Zero)//decimal
				ph_BL_item_Positions_Gesamtpreis_dgv = _bits_BL_item_Positions_Gesamtpreis_dgv;

			_index_row = 0;
			// Column order: running number, level, line identifier, seller article number, name,
			// quantity, unit, price, tax rate, total.
			_index_row = l_ucr_dgv.Rows.Add(ph_BL_item_id,
				ph_BL_item_ebene_dgv,
				ph_BL_item_id_01_dgv,
				ph_BL_item_artikelnummer_dgv,
				ph_BL_item_name_dgv,
				ph_BL_item_Anzahl_dgv,
				ph_BL_item_Einheit_dgv,
				ph_BL_item_Preis_dgv,
				ph_BL_item_SteuerSatz_dgv,
				ph_BL_item_Positions_Gesamtpreis_dgv);
			// The row Tag keeps the line object, so sub-lines can be told apart from their
			// parents.
			l_ucr_dgv.Rows[_index_row].Tag = l_item_BG_25_INVOICE_LINE;

			ph_BL_item_id = null;
			ph_BL_item_ebene_dgv = null;
			ph_BL_item_id_01_dgv = null;
			ph_BL_item_artikelnummer_dgv = null;
			ph_BL_item_name_dgv = null;
			ph_BL_item_Anzahl_dgv = null;
			ph_BL_item_Einheit_dgv = null;
			ph_BL_item_Preis_dgv = null;
			ph_BL_item_SteuerSatz_dgv = null;
			ph_BL_item_Positions_Gesamtpreis_dgv = null;
		}

		/// <summary>
		/// 
		/// zeigt Fälligkeitsdatum und Zahlungsbedingungen der Rechnung an
		/// 
		/// </summary>
		internal static void p_v_vorbefuellen_zahlungsbedingungen(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			// Shows the payment terms and due date as a single row in the payment conditions grid.
			// Terms that contain '#' are first turned into text by
			// cls_konvertierung.p_f_skonto_berechnet.
			cls_startwerte.p_v_default();
			uc_dgv _ucr_dgv_18 = null;
			TabPage ob_tabpage = null;
			object _b_crefo_nr = null;
			object _b_steuernummer = null;
			object _b_abweichender_zahlungsempfaenger = null;
			object _b_kontoinhaber = null;
			string _b_zahlungsbedingungen = null;
			int _index_dgv = 0; //bits
			int _bits_skonto_count = 0;//bits

			cls_statics.p_eigenschaften.p_dummy = "TODO";
			l_frm_rechnung_erstellen_03.p_tn_after_check_ausfuehren = true;


			// The node is checked unconditionally, after the form flag set above.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_00_ZAHLUNGSBEDINGUNG"].Checked = true;
			ob_tabpage = null;
			ob_tabpage = (TabPage)l_frm_rechnung_erstellen_03.p_tabs.Controls["cls_BG_00_ZAHLUNGSBEDINGUNG"];

			//prüfen ob UCR_DGV
			_ucr_dgv_18 = null;
			_ucr_dgv_18 = cls_frm_code.p_f_uc_dgv_aus_tabpage(null, ob_tabpage, string.Empty);

			//ucr_dgv im Tag merken
			if (_ucr_dgv_18.Tag == null)
			{
				// Unlike the list-based grids, this grid's Tag holds the whole invoice object.
				_ucr_dgv_18.Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
			}


			//Zahlungsbedingungen in die UI laden
			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_due_date)
				|| (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_terms)))
			{
				// The two cells start as DBNull, so a missing due date or missing terms leaves
				// that cell empty.
				cls_statics.p_eigenschaften.p_dummy = "TODO";

				_b_steuernummer = System.DBNull.Value;
				_b_crefo_nr = System.DBNull.Value;

				_b_zahlungsbedingungen = string.Empty;

				if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_terms))
				{
					if (l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_terms.Contains("#"))
					{
						// Terms with '#' are computed from the terms string and the invoice issue
						// date. The result goes into _b_steuernummer, which feeds the second
						// column.
						_b_zahlungsbedingungen = cls_konvertierung.p_f_skonto_berechnet(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_terms, l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.invoice_issue_date);
						_b_steuernummer = _b_zahlungsbedingungen;
					}
					else
					{
						// Terms without '#' are shown unchanged.
						_b_zahlungsbedingungen = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_terms;
						_b_steuernummer = _b_zahlungsbedingungen;
					}
				}

				if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_due_date))
				{
					// A due date equal to DateTime.MinValue as a short date string is treated as
					// unset. The first column then stays empty.
					if (l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_due_date != System.DateTime.MinValue.ToShortDateString())
					{
						_b_crefo_nr = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.payment_due_date;
					}
				}

				_bits_skonto_count++;
				if ((_b_crefo_nr != System.DBNull.Value)
					|| (_b_steuernummer != System.DBNull.Value))
				{
					if (_index_dgv == 2)
					{
						cls_statics.p_eigenschaften.p_dummy = "TODO";

						if (_bits_skonto_count < 2)
						{
							_b_abweichender_zahlungsempfaenger = System.DBNull.Value;
							_b_abweichender_zahlungsempfaenger = _b_steuernummer;

							_b_kontoinhaber = System.DBNull.Value;
							_b_kontoinhaber = _b_crefo_nr;
						}
						else
						{
							if (_b_kontoinhaber != System.DBNull.Value)
							{
								_b_crefo_nr = _b_kontoinhaber;
							}
							if (_b_abweichender_zahlungsempfaenger != System.DBNull.Value)
							{
								_b_steuernummer = _b_abweichender_zahlungsempfaenger;
							}
						}
					}
				}



				_index_dgv = 0;
				// Exactly one row is added: due date in column 0 (_b_crefo_nr), terms text in
				// column 1 (_b_steuernummer).
				_index_dgv = _ucr_dgv_18.Rows.Add(_b_crefo_nr,_b_steuernummer);
				_ucr_dgv_18.Rows[_index_dgv].Tag = l_frm_rechnung_erstellen_03.p_BG_00_INVOICE;
			}



			//Anzeige einstellen.
			l_frm_rechnung_erstellen_03.p_v_uc_dgv_nach_load_einstellen(_ucr_dgv_18, null);


			_ucr_dgv_18 = null;
			ob_tabpage = null;
		}
		#endregion "Diverse Felder"




		#endregion "Public Routinen"


		#region "Private Routinen"

		private static void pr_v_vorbefuellen_BG_02_PROCESS_CONTROL(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			string sb_mode = null;

			// Checks the process control node and then branches on which process control field is
			// set.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_02_PROCESS_CONTROL"].Checked = true;

			if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.business_process_type))
			{
				sb_mode = string.Empty;
			}
			else if (!string.IsNullOrEmpty(l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier.identifier))
			{
				sb_mode = string.Empty;
			}
		}

		private static void pr_v_vorbefuellen_BG_03_PRECEDING_INVOICE_REFERENCE(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();
			string _invoice_no = null;

			_invoice_no = string.Empty;
			foreach (cls_BG_03_PRECEDING_INVOICE_REFERENCE _BG_03 in l_frm_rechnung_erstellen_03.p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE)
			{

			}
		}

		private static void pr_v_vorbefuellen_BG_10_PAYEE(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();

			// Checks the payee node, then reveals that page's fields through
			// cls_felder_ausblenden.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_10_PAYEE"].Checked = true;
			cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_10_PAYEE"], null);
		}

		private static void pr_v_vorbefuellen_BG_11_INVOICEE()
		{
			cls_startwerte.p_v_default();
			string sb_invoice_no = null;

			sb_invoice_no = String.Empty;
		}

		private static void pr_v_vorbefuellen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();

			// Same check-then-reveal pattern for the seller tax representative node.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Checked = true;
			cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"], null);
		}

		private static void pr_v_vorbefuellen_BG_13_DELIVERY_INFORMATION(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();

			// Same check-then-reveal pattern for the delivery information node.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Checked = true;
			cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"], null);
		}

		private static void pr_v_vorbefuellen_BG_14_INVOICING_PERIOD(frm_rechnung_erstellen l_frm_rechnung_erstellen_03)
		{
			cls_startwerte.p_v_default();

			// The invoicing period opens the delivery information node, because its fields sit on
			// that page.
			l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Checked = true;
			cls_felder_ausblenden.p_v_alle_tabpage_felder_pruefen_und_anzeigen(l_frm_rechnung_erstellen_03,
				l_frm_rechnung_erstellen_03.p_trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"], null);
		}

		/// <summary>
		/// Writes a party's identifiers as newline-separated text into the model, the matching text
		/// box and the tree. Any exception is caught and turned into the stop flag.
		/// </summary>
		internal static void pr_v_vorbefuellen_BG_04_07_identifier(frm_rechnung_erstellen l_frm_rechnung_erstellen_03, cls_BG_99_COMPANY l_BG_99_COMPANY)
		{
			cls_startwerte.p_v_default();
			Type y_Type = null;
			string _sb_identifier = null;
			string _feldname = null;
			string _klassenname = null;
			int _stop = 0;

			try
			{
				_stop++;
				// With an empty identifier list nothing changes, not even the model's identifier
				// field.
				if (l_BG_99_COMPANY.p_liste_identifier.Count > 0)
				{
					_sb_identifier = string.Empty;
					foreach (cls_BG_99_IDENTIFIER _BG_99_IDENTIFIER in l_BG_99_COMPANY.p_liste_identifier)
					{
						// Each identifier is prefixed with a line break, and the leading one is
						// then cut off. The list A, B gives "\nA\nB", which becomes "A\nB".
						_sb_identifier = _sb_identifier
							+ Environment.NewLine
							+ _BG_99_IDENTIFIER.identifier;
					}
					_sb_identifier = _sb_identifier.Substring(Environment.NewLine.Length);

					y_Type = null;
					y_Type = l_BG_99_COMPANY.GetType();
					_klassenname = string.Empty;
					_klassenname = y_Type.Name;
					_feldname = string.Empty;
					// The first four characters of the runtime type name are dropped. A type named
					// cls_BG_04_SELLER gives the field name BG_04_SELLER_tb_identifier.
					_feldname = _klassenname.Substring(4) + "_tb_" + "identifier";

					// die Bindung des Feldes setzt beim ersten Anzeigen den Wert der Firma ein (Mono)
					l_BG_99_COMPANY.identifier = _sb_identifier;
					// The text box is filled only when the form has registered one under that
					// name. The model is updated either way.
					if (l_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text.ContainsKey(_feldname))
					{
						l_frm_rechnung_erstellen_03.p_dic_aller_uc_textbox_text[_feldname].Text = _sb_identifier;
					}

					// The full runtime type name must also be a top-level tree node key with an
					// identifier child. Otherwise this throws and is caught below.
					if (!l_frm_rechnung_erstellen_03.p_trv.Nodes[_klassenname].Nodes["identifier"].Checked)
					{
						l_frm_rechnung_erstellen_03.p_trv.Nodes[_klassenname].Nodes["identifier"].Checked = true;
					}
				}
			}
			catch (Exception ex)
			{
				// _stop is 1 whenever it gets here, so every failure in this routine reports code
				// 1.
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", _stop));
			}

			y_Type = null;
		}

		#endregion "Private Routinen"
	}
}

/*
 * Builds one labelled code-list drop-down for an invoice input page: a label in column 0 and a
 * uc_cob_liste in column 1 of the same row of the caller's table layout panel. The drop-down gets
 * the ready-made string list for the enum type named in the transfer object, and its inner textbox
 * is bound to the invoice data. Tags on the label, the drop-down and the textbox point at each
 * other and at the bound field. A null transfer object or a failed panel insert sets the shared
 * stop flag, which this method checks before each further step.
 */
using ns_bits_controls;
using s2industries.ZUGFeRD;
using System.Collections.Generic;
using System.Windows.Forms;

namespace pelronor
{
  internal partial class cls_tabpages_erstellen
  {
    /// <summary>
    /// uc_cob_liste erstellen v1
    /// </summary>
    /// <returns>uc_cob_liste</returns>
    private uc_cob_liste pr_f_lbl_uc_cob_liste_erstellen_v1(cls_uebergabe_elemente l_uebergabe_elemente)
    {
      cls_startwerte.p_v_default();

      cls_tag cls_tag = null;
      Binding binding = null;
      Label label = null;
      ToolTip tooltip = null;
      List<string> liste = null;
      bool bol = false;

      uc_cob_liste uc_cob_liste = null;

      // int_z counts the attempts in the try block and int_z_fehler counts the checks. Each number
      // is passed to the error handler so a report shows which step failed: 1 for the null check
      // and 2 for the panel insert.
      int int_z = 0;
      int int_z_fehler = 0;

      #region Variablen
      byte byt_pro_stufe = 0;
      byte byt_pro_ebene = 0;

      // Both counters start at 1, so the loop below runs its body exactly once. After one pass
      // byt_pro_ebene becomes 2, no longer equals byt_pro_stufe, and the loop ends; a break leaves
      // it earlier.
      byt_pro_stufe = 1;
      byt_pro_ebene = 1;

      for ( ; byt_pro_ebene == byt_pro_stufe; byt_pro_ebene++)
      {
        int_z_fehler++;
        #region m√ºssen gef√ºllt sein
        // Nothing can be built from a null transfer object, so the error handler's result becomes
        // the shared stop flag.
        if (l_uebergabe_elemente == null)
        { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_fehler)); }
        #endregion
        if (cls_statics.p_eigenschaften.p_stop) { break; }
      }
      byt_pro_ebene = 0;
      #endregion
      // Setting byt_pro_stufe to 0 skips the whole build block, because byt_pro_ebene starts at 1
      // and never equals 0. The method then returns null.
      if (cls_statics.p_eigenschaften.p_stop) { byt_pro_stufe = 0; }

      byt_pro_ebene = 1;
      for ( ; byt_pro_ebene == byt_pro_stufe; byt_pro_ebene++)
      {
        #region label erzeugen und einf√ºgen
        label = null;
        // Control names are prefixed to the bound variable name: a p_binding_variablenname of
        // "betrag" gives "lbl_betrag" here and "col_betrag" for the drop-down.
        label = pr_f_label_erstellen();
        label.Name = "lbl_" + l_uebergabe_elemente.p_binding_variablenname;
        label.Text = l_uebergabe_elemente.p_lbl_text;

        tooltip = null;
        tooltip = new ToolTip();
        // The tooltip text is passed through cls_texte before it is shown on the label.
        tooltip.SetToolTip(label, cls_texte.p_f_tooltip_text(l_uebergabe_elemente.p_tooltip_text));
        #endregion

        #region uc_cob_liste erzeugen
        uc_cob_liste = null;

        uc_cob_liste = pr_f_uc_cob_liste_erstellen_v1();

        // liste stays null if p_enum_typ matches none of the types below. The drop-down then gets
        // a null data source, and p_enum_type is left unset.
        liste = null;

        if (l_uebergabe_elemente.p_enum_typ == typeof(InvoiceType))
        {
          // Each branch first has cls_uc_cob_listen_erstellen fill the shared list for that enum,
          // then takes that list from cls_statics.p_eigenschaften and records the enum type on the
          // control. All three lines of a branch must name the same type.
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(InvoiceType));
          liste = cls_statics.p_eigenschaften.p_liste_enum_InvoiceType;
          uc_cob_liste.p_enum_type = typeof(InvoiceType);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(CurrencyCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(CurrencyCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_CurrencyCodes;
          uc_cob_liste.p_enum_type = typeof(CurrencyCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(CountryCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(CountryCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_CountryCodes;
          uc_cob_liste.p_enum_type = typeof(CountryCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(QuantityCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(QuantityCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_QuantityCodes;
          uc_cob_liste.p_enum_type = typeof(QuantityCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(SubjectCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(SubjectCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_SubjectCodes;
          uc_cob_liste.p_enum_type = typeof(SubjectCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(PaymentMeansTypeCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(PaymentMeansTypeCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_PaymentMeansTypeCodes;
          uc_cob_liste.p_enum_type = typeof(PaymentMeansTypeCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(TaxTypes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(TaxTypes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_TaxTypes;
          uc_cob_liste.p_enum_type = typeof(TaxTypes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(TaxCategoryCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(TaxCategoryCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_TaxCategoryCodes;
          uc_cob_liste.p_enum_type = typeof(TaxCategoryCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(TaxRegistrationSchemeID))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(TaxRegistrationSchemeID));
          liste = cls_statics.p_eigenschaften.p_liste_enum_TaxRegistrationSchemeID;
          uc_cob_liste.p_enum_type = typeof(TaxRegistrationSchemeID);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(TaxExemptionReasonCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(TaxExemptionReasonCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_TaxExemptionReasonCodes;
          uc_cob_liste.p_enum_type = typeof(TaxExemptionReasonCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(AllowanceReasonCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(AllowanceReasonCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_AllowanceReasonCodes;
          uc_cob_liste.p_enum_type = typeof(AllowanceReasonCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(ChargeReasonCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(ChargeReasonCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_ChargeReasonCodes;
          uc_cob_liste.p_enum_type = typeof(ChargeReasonCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(DesignatedProductClassificationClassCodes))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(DesignatedProductClassificationClassCodes));
          liste = cls_statics.p_eigenschaften.p_liste_enum_DesignatedProductClassificationClassCodes;
          uc_cob_liste.p_enum_type = typeof(DesignatedProductClassificationClassCodes);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(pc_enum.zuschlag_abschlag_art))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(pc_enum.zuschlag_abschlag_art));
          liste = cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Art;
          uc_cob_liste.p_enum_type = typeof(pc_enum.zuschlag_abschlag_art);
        }
        else if (l_uebergabe_elemente.p_enum_typ == typeof(pc_enum.zuschlag_abschlag_eingabe))
        {
          cls_uc_cob_listen_erstellen.p_f_liste_enum_anlegen(typeof(pc_enum.zuschlag_abschlag_eingabe));
          liste = cls_statics.p_eigenschaften.p_liste_enum_Zuschlag_Abschlag_Eingabe;
          uc_cob_liste.p_enum_type = typeof(pc_enum.zuschlag_abschlag_eingabe);
        }

        uc_cob_liste.p_form = l_uebergabe_elemente.p_form;
        uc_cob_liste.Name = "col_" + l_uebergabe_elemente.p_binding_variablenname;
        uc_cob_liste.p_data_source = liste;
        // At most 12 entries are shown at once when the list is open.
        uc_cob_liste.p_max_anz_angezeite_items = 12;
        uc_cob_liste.p_schrift_farbe_textbox = cls_statics.p_schrift_farbe;
        #endregion

        #region binding mit datenbank erstellen
        binding = null;

        // The binding goes on the inner textbox, not on the user control, so the textbox text is
        // what moves to and from the invoice data. A null binding leaves the field unbound.
        binding = cls_binding.p_f_binding_erstellen_uc_cob_liste(l_uebergabe_elemente);

        if (binding != null) { uc_cob_liste.p_textbox.DataBindings.Add(binding); }
        #endregion

        #region cls_tag erstellen
        cls_tag = null;

        // The binding is created before the tag so that its null check can decide whether the tags
        // record the bound object and variable name.
        cls_tag = pr_f_tag_erstellen(l_uebergabe_elemente);

        // The binding target is written both to the new cls_tag for the textbox and to the tag
        // already on the user control, which are separate objects.
        if (binding != null)
        {
          cls_tag.p_binding_objekt = l_uebergabe_elemente.p_binding_objekt;
          cls_tag.p_binding_variablenname = l_uebergabe_elemente.p_binding_variablenname;
          ((cls_tag)uc_cob_liste.Tag).p_binding_objekt = l_uebergabe_elemente.p_binding_objekt;
          ((cls_tag)uc_cob_liste.Tag).p_binding_variablenname = l_uebergabe_elemente.p_binding_variablenname;
        }

        // The new cls_tag goes on the textbox. The user control's own Tag is never assigned here,
        // so the casts below need it, and the label's Tag, to already hold a cls_tag.
        uc_cob_liste.p_textbox.Tag = cls_tag;
        #endregion
        #region verschm√§lern
        ((cls_tag)uc_cob_liste.Tag).p_label = label;
        ((cls_tag)label.Tag).p_uc_cob_liste = uc_cob_liste;
        #endregion

        #region control in tableLayoutPanel hinzuf√ºgen
        // bol turns true only if both controls were added. If either Add throws, the catch reports
        // it with int_z and bol stays false, so the check below also reports it with int_z_fehler
        // 2.
        try
        {
          int_z++;
          bol = false;
          // The label goes in column 0 and the drop-down in column 1 of row p_row_zaehler. The row
          // counter is not advanced here.
          l_uebergabe_elemente.p_tlp.Controls.Add(label, 0, l_uebergabe_elemente.p_row_zaehler);
          l_uebergabe_elemente.p_tlp.Controls.Add(uc_cob_liste, 1, l_uebergabe_elemente.p_row_zaehler);
          bol = true;
        }
        catch (System.Exception ex)
        {
          cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", int_z));
        }

        int_z_fehler++;
        if (!bol) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", int_z_fehler)); }
        #endregion
        // The drop-down is still returned even when the insert failed.
        if (cls_statics.p_eigenschaften.p_stop) { break; }
      }
      byt_pro_ebene = 0;

      #region dispose
      // Clearing these locals only drops references; the controls remain in the panel they were
      // added to.
      cls_tag = null;
      binding = null;
      label = null;
      tooltip = null;
      liste = null;
      #endregion

      #region R√ºckgabewert
      // Null when the transfer object was null, otherwise the built drop-down.
      return uc_cob_liste;
      #endregion
    }
  }
}

/*
 * Keeps the price fields of one line edited in frm_dgv_zeile consistent while the user types, and
 * handles several text-box tasks on that form and on other forms. For each price box, KeyDown sets
 * the form's calculation mode and turns calculation on. TextChanged parses the text and calls
 * either the net-price calculator (quantity × net price → line net amount) or the gross-price
 * calculator (gross price ÷ base quantity − discount → net price). KeyUp turns calculation off
 * again, so only typed input leads to a recalculation. The calculators write their results into
 * p_BG_25_INVOICE_LINE and refresh the affected uc_textbox_zahl boxes on the form's thread, while
 * static guard flags, shared by every form instance, stop each TextChanged handler from
 * re-entering itself while it rewrites its own box. Other handlers resize multiline boxes and
 * their form to fit the text, force a leading minus sign, and rebuild seller or buyer identifier
 * lists from text.
 */
using FirebirdSql.Data.FirebirdClient;
using ns_bits_controls;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace pelronor
{
    /// <summary>
    /// Holds only static members, so each _ausfuehren flag below is shared by every open form that
    /// uses these handlers.
    /// </summary>
    internal class cls_frm_events
    {
        /// <summary>
        /// Re-entry guard for the quantity TextChanged handler. The handler acts only while this is
        /// true, sets it false while it rewrites the box, and sets it back to true afterwards.
        /// Being a static bool, it starts out false until other code sets it.
        /// </summary>
        internal static bool p_v_uc_textbox_zahl_changed_quantity_ausfuehren { get; set; }

        /// <summary>
        /// Runs on each text change of the quantity box: it parses the text and passes it as the
        /// quantity to the net-price calculator, which takes the net price from the line model.
        /// </summary>
        internal static void p_v_uc_textbox_zahl_changed_quantity(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm_dgv_zeile = null;
            uc_textbox_zahl l_textbox = null;

            string l_gesamtbetrag = null;
            string l_eingabe = null;
            // Defaults to 0, so an empty box or a lone "-" counts as quantity zero, and the
            // calculator then stops without changing anything.
            decimal? l_quantity = (decimal?)0;
            decimal? l_net_price = null;

            int l_curpos = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            // The body runs at most once, because l_b1 starts equal to l_b2 and the increment
            // makes them differ. Each break jumps to the cleanup after the loop, so the loop works
            // as an early exit.
            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                // Leaves at once while the guard is off, which is the case during this handler's
                // own write-back to the box.
                if (p_v_uc_textbox_zahl_changed_quantity_ausfuehren == false) { break; }

                l_textbox = null;
                l_textbox = (uc_textbox_zahl)sender;

                l_frm_dgv_zeile = null;
                // Goes on only when the box sits on a frm_dgv_zeile whose net price and quantity
                // boxes both exist and hold text. Both breaks happen before the guard is cleared,
                // so it stays true on these paths.
                l_frm_dgv_zeile = pr_f_berechnung_ueber_net_price_moeglich(sender);
                if (l_frm_dgv_zeile == null) { break; }

                l_curpos = 0;
                // The caret position is saved because assigning Text below moves the caret to the
                // start; it is restored afterwards.
                l_curpos = l_textbox.SelectionStart;

                // Cleared before the box is touched, so a TextChanged raised by the write-back
                // cannot recurse into this handler.
                p_v_uc_textbox_zahl_changed_quantity_ausfuehren = false;

                if (l_textbox.SelectionStart > l_curpos) { l_curpos = l_textbox.SelectionStart; }

                l_eingabe = string.Empty;
                l_eingabe = l_textbox.Text;

                l_quantity = (decimal?)0;
                l_net_price = null;
                if (string.IsNullOrEmpty(l_eingabe) == false)
                {
                    // A lone minus sign is the start of a negative number being typed. It is
                    // treated like an empty box instead of being parsed, because Convert.ToDecimal
                    // would throw on it.
                    if (l_eingabe != "-")
                    {
                        // Parsed with the current culture's number format.
                        l_quantity = Convert.ToDecimal(l_eingabe);
                        l_net_price = Convert.ToDecimal(l_eingabe);
                    }
                }

                if (l_frm_dgv_zeile != null)
                {
                    l_gesamtbetrag = string.Empty;
                    // The quantity comes from the box. The net price is read from the line model
                    // inside the calculator, because that argument is null here.
                    l_gesamtbetrag = pr_f_position_gesamtbetrag_berechnen_ueber_nettopreis_bzw_net_price_neu(l_frm_dgv_zeile, l_quantity, null);

                    // Writes the same text back. With the guard off, this causes no second
                    // calculation.
                    l_textbox.Text = l_eingabe;
                }

                ((uc_textbox_zahl)sender).SelectionStart = l_curpos;

                // The guard is set back on only at the end of the normal path.
                p_v_uc_textbox_zahl_changed_quantity_ausfuehren = true;
            }

            l_b1 = 0;

            l_frm_dgv_zeile = null;
            l_textbox = null;
        }

        /// <summary>
        /// KeyDown selects net-price mode, in which the net price is an input and the gross-side
        /// fields are cleared if they no longer match. It also turns calculation on for the
        /// TextChanged that this keystroke raises next.
        /// </summary>
        internal static void p_v_uc_textbox_key_down_quantity(object sender, KeyEventArgs e)
        {
            pr_v_net_price_berechnung_ueber_gross_price_false(sender);
        }

        /// <summary>
        /// KeyUp turns calculation off again, so text changes made by code while no key is pressed
        /// leave the line values untouched. For a typed "5" the order is: KeyDown turns it on,
        /// TextChanged recalculates, KeyUp turns it off.
        /// </summary>
        internal static void p_v_uc_textbox_key_up_quantity(object sender, KeyEventArgs e)
        {
            pr_v_berechnung_ausfuehren_false(sender);
        }

        /// <summary>
        /// Re-entry guard for the net-price TextChanged handler, following the same rules as the
        /// quantity guard.
        /// </summary>
        internal static bool p_v_uc_textbox_text_changed_net_price_ausfuehren { get; set; }

        /// <summary>
        /// Counterpart of the quantity handler for the net-price box: the parsed text becomes the
        /// net price, and the quantity is read from the model.
        /// </summary>
        internal static void p_v_uc_textbox_text_changed_net_price(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm_dgv_zeile = null;
            uc_textbox_zahl l_textbox = null;

            string l_gesamtbetrag = null;
            string l_eingabe = null;
            System.Nullable<decimal> l_quantity = (decimal?)0;
            System.Nullable<decimal> l_net_price = null;

            int l_curpos = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                if (p_v_uc_textbox_text_changed_net_price_ausfuehren == false) { break; }

                l_textbox = null;
                l_textbox = (uc_textbox_zahl)sender;

                l_frm_dgv_zeile = null;
                l_frm_dgv_zeile = pr_f_berechnung_ueber_net_price_moeglich(sender);
                if (l_frm_dgv_zeile == null) { break; }

                l_curpos = 0;
                l_curpos = l_textbox.SelectionStart;

                p_v_uc_textbox_text_changed_net_price_ausfuehren = false;

                if (l_textbox.SelectionStart > l_curpos) { l_curpos = l_textbox.SelectionStart; }

                l_eingabe = string.Empty;
                l_eingabe = l_textbox.Text;

                l_quantity = (decimal?)0;
                l_net_price = null;
                if (string.IsNullOrEmpty(l_eingabe) == false)
                {
                    if (l_eingabe != "-")
                    {
                        l_quantity = Convert.ToDecimal(l_eingabe);
                        l_net_price = Convert.ToDecimal(l_eingabe);
                    }
                }

                if (l_frm_dgv_zeile != null)
                {
                    l_gesamtbetrag = string.Empty;
                    // The parsed box value is held in l_quantity but passed in the net-price
                    // position, so the calculator uses it as the net price and reads the quantity
                    // from the model.
                    l_gesamtbetrag = pr_f_position_gesamtbetrag_berechnen_ueber_nettopreis_bzw_net_price_neu(l_frm_dgv_zeile, null, l_quantity);

                    l_textbox.Text = l_eingabe;
                }

                ((uc_textbox_zahl)sender).SelectionStart = l_curpos;

                p_v_uc_textbox_text_changed_net_price_ausfuehren = true;
            }

            l_b1 = 0;

            l_frm_dgv_zeile = null;
            l_textbox = null;
        }

        /// <summary>
        /// Same mode as for quantity: the typed net price stays the input, and the gross-side
        /// fields may be cleared if they no longer fit.
        /// </summary>
        internal static void p_v_uc_textbox_key_down_net_price(object sender, KeyEventArgs e)
        {
            pr_v_net_price_berechnung_ueber_gross_price_false(sender);
        }

        internal static void p_v_uc_textbox_key_up_net_price(object sender, KeyEventArgs e)
        {
            pr_v_berechnung_ausfuehren_false(sender);
        }

        /// <summary>
        /// Re-entry guard for the handler of the absolute price discount.
        /// </summary>
        internal static bool p_v_uc_textbox_text_changed_price_discount_ausfuehren { get; set; }

        /// <summary>
        /// Handles the absolute discount box. It recomputes the net price from gross price, base
        /// quantity and this discount, and then the line net amount from that net price.
        /// </summary>
        internal static void p_v_uc_textbox_text_changed_price_discount(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm_dgv_zeile = null;
            TextBox l_textbox = null;

            string l_erg = null;
            string l_eingabe = null;
            decimal l_discount = (decimal)0;

            int l_curpos = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                if (p_v_uc_textbox_text_changed_price_discount_ausfuehren == false) { break; }

                l_textbox = null;
                l_textbox = (TextBox)sender;

                l_frm_dgv_zeile = null;
                // Requires filled gross price and base quantity boxes, because the discount alone
                // cannot give a net price.
                l_frm_dgv_zeile = pr_f_berechnung_ueber_gross_price_moeglich(sender);
                if (l_frm_dgv_zeile == null) { break; }

                l_curpos = 0;
                l_curpos = l_textbox.SelectionStart;

                p_v_uc_textbox_text_changed_price_discount_ausfuehren = false;

                if (l_textbox.SelectionStart > l_curpos) { l_curpos = l_textbox.SelectionStart; }

                l_eingabe = string.Empty;
                l_eingabe = l_textbox.Text;

                l_discount = (decimal)0;
                if (string.IsNullOrEmpty(l_eingabe) == false)
                {
                    // Empty text and a lone "-" both give a discount of 0, which the gross
                    // calculator treats as no discount and stores by clearing price_discount.
                    if (l_eingabe != "-") { l_discount = Convert.ToDecimal(l_eingabe); }
                }

                if (l_frm_dgv_zeile != null)
                {
                    l_erg = string.Empty;
                    // The discount is passed explicitly, so it is used as is, and the percent
                    // stored in the model is not applied to recompute it.
                    l_erg = pr_f_position_gesamtbetrag_berechnen_ueber_listenpreis_bzw_gross_price(l_frm_dgv_zeile, null, null, l_discount, null);
                    l_textbox.Text = l_eingabe;

                    // Second step without arguments: it reads the net price and quantity from the
                    // model, which the gross calculator may just have updated, and refreshes the
                    // line net amount.
                    pr_f_position_gesamtbetrag_berechnen_ueber_nettopreis_bzw_net_price_neu(l_frm_dgv_zeile);
                }

                l_textbox.SelectionStart = l_curpos;

                p_v_uc_textbox_text_changed_price_discount_ausfuehren = true;
            }

            l_b1 = 0;

            l_frm_dgv_zeile = null;
            l_textbox = null;
        }

        /// <summary>
        /// On leaving the box, rewrites the number in the pattern "#0.####################". It
        /// keeps at least one integer digit and drops trailing decimal zeros, so "12.500" becomes
        /// "12.5" and ".5" becomes "0.5", using the current culture's separator.
        /// </summary>
        internal static void alt_p_v_uc_textbox_lost_focus_price_discount(object sender, EventArgs e)
        {
            TextBox l_textbox = null;

            decimal l_value = 0;

            l_textbox = null;
            l_textbox = (TextBox)sender;

            // Empty text is left as it is, because Convert.ToDecimal cannot parse an empty string.
            if (string.IsNullOrEmpty(l_textbox.Text)) { return; }

            l_value = 0;
            // Text that is not a number in the current culture throws here, before the box is
            // changed.
            l_value = Convert.ToDecimal(l_textbox.Text);

            l_textbox.Text = string.Format("{0:#0.####################}", Convert.ToDecimal(l_textbox.Text));
        }

        /// <summary>
        /// KeyDown selects gross-price mode, in which the computed net price is written back to the
        /// model and shown in its box.
        /// </summary>
        internal static void p_v_uc_textbox_key_down_price_discount(object sender, KeyEventArgs e)
        {
            pr_v_net_price_berechnung_ueber_gross_price_true(sender);
        }

        internal static void p_v_uc_textbox_key_up_price_discount(object sender, KeyEventArgs e)
        {
            pr_v_berechnung_ausfuehren_false(sender);
        }

        /// <summary>
        /// Re-entry guard for the percent-discount handler.
        /// </summary>
        internal static bool p_v_uc_textbox_text_changed_price_discount_percent_ausfuehren { get; set; }

        /// <summary>
        /// Handles the percent discount box. The percent is turned into an absolute discount per
        /// unit of the gross price, and that gives a new net price and line amount.
        /// </summary>
        internal static void p_v_uc_textbox_text_changed_price_discount_percent(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm_dgv_zeile = null;
            TextBox l_textbox = null;

            string l_erg = null;
            string l_eingabe = null;
            decimal l_discount_percent = (decimal)0;

            int l_curpos = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                if (p_v_uc_textbox_text_changed_price_discount_percent_ausfuehren == false) { break; }

                l_textbox = null;
                l_textbox = (TextBox)sender;

                l_frm_dgv_zeile = null;
                l_frm_dgv_zeile = pr_f_berechnung_ueber_gross_price_moeglich(sender);
                if (l_frm_dgv_zeile == null) { break; }

                l_curpos = 0;
                l_curpos = l_textbox.SelectionStart;

                p_v_uc_textbox_text_changed_price_discount_percent_ausfuehren = false;

                if (l_textbox.SelectionStart > l_curpos) { l_curpos = l_textbox.SelectionStart; }

                l_eingabe = string.Empty;
                l_eingabe = l_textbox.Text;

                l_discount_percent = 0;
                if (string.IsNullOrEmpty(l_eingabe) == false)
                {
                    if (l_eingabe != "-") { l_discount_percent = Convert.ToDecimal(l_eingabe); }
                }

                if (l_frm_dgv_zeile != null)
                {
                    l_erg = string.Empty;
                    // Only the percent is passed, so the absolute discount becomes gross ÷ base ÷
                    // 100 × percent. For example, gross 200, base 2 and 10 % give 100 ÷ 100 × 10 =
                    // 10 and a net price of 90.
                    l_erg = pr_f_position_gesamtbetrag_berechnen_ueber_listenpreis_bzw_gross_price(l_frm_dgv_zeile, null, null, null, l_discount_percent);

                    l_textbox.Text = l_eingabe;

                    pr_f_position_gesamtbetrag_berechnen_ueber_nettopreis_bzw_net_price_neu(l_frm_dgv_zeile);
                }

                l_textbox.SelectionStart = l_curpos;

                p_v_uc_textbox_text_changed_price_discount_percent_ausfuehren = true;
            }

            l_b1 = 0;

            l_frm_dgv_zeile = null;
            l_textbox = null;
        }

        /// <summary>
        /// The same rewrite as for the absolute discount box: trailing zeros are dropped and at
        /// least one integer digit is kept.
        /// </summary>
        internal static void alt_p_v_uc_textbox_lost_focus_price_discount_percent(object sender, EventArgs e)
        {
            TextBox l_textbox = null;

            decimal l_value = 0;

            l_textbox = null;
            l_textbox = (TextBox)sender;

            if (string.IsNullOrEmpty(l_textbox.Text)) { return; }

            l_value = 0;
            l_value = Convert.ToDecimal(l_textbox.Text);

            l_textbox.Text = string.Format("{0:#0.####################}", Convert.ToDecimal(l_textbox.Text));
        }

        internal static void p_v_uc_textbox_key_down_price_discount_percent(object sender, KeyEventArgs e)
        {
            pr_v_net_price_berechnung_ueber_gross_price_true(sender);
        }

        internal static void p_v_uc_textbox_key_up_price_discount_percent(object sender, KeyEventArgs e)
        {
            pr_v_berechnung_ausfuehren_false(sender);
        }

        /// <summary>
        /// Re-entry guard for the base-quantity handler.
        /// </summary>
        internal static bool p_v_uc_textbox_text_changed_price_base_quantity_ausfuehren { get; set; }

        /// <summary>
        /// Handles the price base quantity box. The gross price is divided by this quantity to get
        /// the unit price before the discount is taken off.
        /// </summary>
        internal static void p_v_uc_textbox_text_changed_price_base_quantity(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm_dgv_zeile = null;
            TextBox l_textbox = null;

            string l_erg = null;
            string l_eingabe = null;
            decimal l_base_quantity = (decimal)0;

            int l_curpos = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                if (p_v_uc_textbox_text_changed_price_base_quantity_ausfuehren == false) { break; }

                l_textbox = null;
                l_textbox = (TextBox)sender;

                l_frm_dgv_zeile = null;
                l_frm_dgv_zeile = pr_f_berechnung_ueber_gross_price_moeglich(sender);
                if (l_frm_dgv_zeile == null) { break; }

                l_curpos = 0;
                l_curpos = l_textbox.SelectionStart;

                p_v_uc_textbox_text_changed_price_base_quantity_ausfuehren = false;

                if (l_textbox.SelectionStart > l_curpos) { l_curpos = l_textbox.SelectionStart; }

                l_eingabe = string.Empty;
                l_eingabe = l_textbox.Text;

                l_base_quantity = 0;
                if (string.IsNullOrEmpty(l_eingabe) == false)
                {
                    // Empty text or "-" gives 0, and a base quantity of 0 makes the gross
                    // calculator stop without writing anything.
                    if (l_eingabe != "-") { l_base_quantity = Convert.ToDecimal(l_eingabe); }
                }

                if (l_frm_dgv_zeile != null)
                {
                    l_erg = string.Empty;
                    // Neither the discount nor the percent is passed, so both come from the model.
                    // Because no percent argument is given, the model's absolute discount is used
                    // unchanged: gross 100, base 2 and a discount of 5 give a net price of 45.
                    l_erg = pr_f_position_gesamtbetrag_berechnen_ueber_listenpreis_bzw_gross_price(l_frm_dgv_zeile, l_base_quantity, null, null, null);

                    l_textbox.Text = l_eingabe;

                    pr_f_position_gesamtbetrag_berechnen_ueber_nettopreis_bzw_net_price_neu(l_frm_dgv_zeile);
                }

                l_textbox.SelectionStart = l_curpos;

                p_v_uc_textbox_text_changed_price_base_quantity_ausfuehren = true;
            }

            l_b1 = 0;

            l_frm_dgv_zeile = null;
            l_textbox = null;
        }

        /// <summary>
        /// Rewrites the base quantity text on leaving the box, so "1.000" becomes "1".
        /// </summary>
        internal static void alt_p_v_uc_textbox_lost_focus_price_base_quantity(object sender, EventArgs e)
        {
            TextBox l_textbox = null;

            l_textbox = null;
            l_textbox = (TextBox)sender;

            if (string.IsNullOrEmpty(l_textbox.Text)) { return; }

            l_textbox.Text = string.Format("{0:#0.####################}", Convert.ToDecimal(l_textbox.Text));
        }

        internal static void p_v_uc_textbox_key_down_price_base_quantity(object sender, KeyEventArgs e)
        {
            pr_v_net_price_berechnung_ueber_gross_price_true(sender);
        }

        internal static void p_v_uc_textbox_key_up_price_base_quantity(object sender, KeyEventArgs e)
        {
            pr_v_berechnung_ausfuehren_false(sender);
        }

        /// <summary>
        /// Re-entry guard for the gross-price handler.
        /// </summary>
        internal static bool p_v_uc_textbox_text_changed_gross_price_ausfuehren { get; set; }

        /// <summary>
        /// Handles the gross price box and, like the net-price side, casts the sender to
        /// uc_textbox_zahl.
        /// </summary>
        internal static void p_v_uc_textbox_text_changed_gross_price(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm_dgv_zeile = null;
            uc_textbox_zahl l_textbox = null;

            string l_erg = null;
            string l_eingabe = null;
            decimal? l_gross_price = 0;

            int l_curpos = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                if (p_v_uc_textbox_text_changed_gross_price_ausfuehren == false) { break; }

                l_textbox = null;
                l_textbox = (uc_textbox_zahl)sender;

                l_frm_dgv_zeile = null;
                l_frm_dgv_zeile = pr_f_berechnung_ueber_gross_price_moeglich(sender);
                if (l_frm_dgv_zeile == null) { break; }

                l_curpos = 0;
                l_curpos = l_textbox.SelectionStart;

                p_v_uc_textbox_text_changed_gross_price_ausfuehren = false;

                if (l_textbox.SelectionStart > l_curpos) { l_curpos = l_textbox.SelectionStart; }

                l_eingabe = string.Empty;
                l_eingabe = l_textbox.Text;

                l_gross_price = 0;
                if (string.IsNullOrEmpty(l_eingabe) == false)
                {
                    if (l_eingabe != "-")
                    {
                        l_gross_price = Convert.ToDecimal(l_eingabe);
                    }
                }

                if (l_frm_dgv_zeile != null)
                {
                    l_erg = string.Empty;
                    // Only the gross price is passed; base quantity, discount and percent are read
                    // from the model. For example, gross 120, base 1 and a model discount of 20
                    // give a net price of 100, and the line amount is then 100 × quantity.
                    l_erg = pr_f_position_gesamtbetrag_berechnen_ueber_listenpreis_bzw_gross_price(l_frm_dgv_zeile, null, l_gross_price, null, null);

                    l_textbox.Text = l_eingabe;

                    pr_f_position_gesamtbetrag_berechnen_ueber_nettopreis_bzw_net_price_neu(l_frm_dgv_zeile);
                }

                l_textbox.SelectionStart = l_curpos;

                p_v_uc_textbox_text_changed_gross_price_ausfuehren = true;
            }

            l_b1 = 0;

            l_frm_dgv_zeile = null;
            l_textbox = null;
        }

        /// <summary>
        /// Rewrites the gross price text on leaving the box, with trailing decimal zeros removed.
        /// </summary>
        internal static void alt_p_v_uc_textbox_lost_focus_gross_price(object sender, EventArgs e)
        {
            TextBox l_textbox = null;

            l_textbox = null;
            l_textbox = (TextBox)sender;

            if (string.IsNullOrEmpty(l_textbox.Text)) { return; }

            l_textbox.Text = string.Format("{0:#0.####################}", Convert.ToDecimal(l_textbox.Text));
        }

        internal static void p_v_uc_textbox_key_down_gross_price(object sender, KeyEventArgs e)
        {
            pr_v_net_price_berechnung_ueber_gross_price_true(sender);
        }

        internal static void p_v_uc_textbox_key_up_gross_price(object sender, KeyEventArgs e)
        {
            pr_v_berechnung_ausfuehren_false(sender);
        }

        /// <summary>
        /// When the VAT category text equals the name of member 6 of TaxCategoryCodes, sets the
        /// line's VAT rate box to "0,00".
        /// </summary>
        internal static void p_v_uc_cob_liste_vat_category_code_text_changed(object sender, EventArgs e)
        {
            // Exact type check, so a control of a class derived from TextBox does not pass.
            if (sender.GetType() != typeof(TextBox)) { return; }

            TextBox l_textbox = sender as TextBox;

            // Compared with Enum.GetName, so the text must match the member name exactly, case
            // included.
            if (l_textbox.Text != Enum.GetName(typeof(TaxCategoryCodes), (TaxCategoryCodes)6)) { return; }
            if (l_textbox.TopLevelControl.GetType() != typeof(frm_dgv_zeile)) { return; }

            frm_dgv_zeile l_frm_dgv_zeile = l_textbox.TopLevelControl as frm_dgv_zeile;

            // Looks up the box by name suffix in the form's dictionary of number boxes; if none is
            // found, nothing happens.
            uc_textbox_zahl l_uc_textbox_zahl = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith("vat_rate");
            if (l_uc_textbox_zahl == null) { return; }

            // The literal uses a comma separator whatever the culture, and setting Text raises
            // that box's own TextChanged.
            l_uc_textbox_zahl.Text = "0,00";
        }

        /// <summary>
        /// Net-price calculator. It takes the quantity and net price from the arguments when given,
        /// and otherwise from the model's decimal fields. It computes the line net amount rounded
        /// to two places and writes the amount, net price and quantity into the model. In net-price
        /// mode it also clears the gross-side fields that no longer fit. It returns the formatted
        /// amount, or null when it stops early.
        /// </summary>
        private static string pr_f_position_gesamtbetrag_berechnen_ueber_nettopreis_bzw_net_price_neu(frm_dgv_zeile l_frm_dgv_zeile, decimal? l_quantity = null, decimal? l_net_price = null)
        {
            cls_startwerte.p_v_default();

            string l_erg = null;
            string l_erg_neu = null;

            decimal l_quantity_dec = (decimal)0;
            decimal l_net_price_dec = (decimal)0;
            decimal l_net_amount_dec = (decimal)0;

            decimal l_gross_price_dec = (decimal)0;
            decimal l_price_base_quantity_dec = (decimal)0;
            decimal l_price_discount_dec = (decimal)0;

            decimal l_gross_price_r_dec = (decimal)0;

            byte l_b1 = 0;

            for (l_b1 = 1; l_b1 == 1; l_b1++)
            {
                // Does nothing while the form is prefilling or while calculation is off, for
                // example after a KeyUp.
                if (l_frm_dgv_zeile.p_vorbefuellung_lauft == true) { break; }
                if (l_frm_dgv_zeile.p_berechnung_ausfuehren == false) { break; }

                l_net_price_dec = 0;
                if (l_net_price.HasValue)
                {
                    l_net_price_dec = l_net_price.Value;
                }
                else
                {
                    l_net_price_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_net_price_dec;
                }

                // A zero net price stops here, so line_net_amount keeps its old value instead of
                // becoming 0.
                if (l_net_price_dec == (decimal)0) { break; }

                l_quantity_dec = 0;
                if (l_quantity.HasValue)
                {
                    l_quantity_dec = l_quantity.Value;
                }
                else
                {
                    l_quantity_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.bits_quantity_dec;
                }

                // The same applies to a zero quantity: emptying the quantity box leaves the
                // previous line net amount in place.
                if (l_quantity_dec == (decimal)0) { break; }

                l_net_amount_dec = 0;
                l_net_amount_dec = l_net_price_dec * l_quantity_dec;
                // Rounds half away from zero to two places: 3 × 1.255 = 3.765 becomes 3.77, and
                // −3.765 becomes −3.77.
                l_net_amount_dec = Math.Round(l_net_amount_dec, 2, MidpointRounding.AwayFromZero);

                l_erg_neu = string.Empty;
                l_erg_neu = cls_konvertierung.p_f_decimal_als_string(l_net_amount_dec);

                // The strings are compared, so the box is refreshed only when the formatted amount
                // actually changes.
                if (l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.line_net_amount != l_erg_neu)
                {
                    l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.line_net_amount = l_erg_neu;

                    pr_v_uc_textbox_zahl_aktualisieren(l_frm_dgv_zeile, "line_net_amount");
                }

                l_erg = string.Empty;
                l_erg = cls_konvertierung.p_f_decimal_als_string(l_net_price_dec);

                // The net price and the quantity are written to the model without refreshing their
                // boxes.
                if (l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price != l_erg)
                {
                    l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price = l_erg;
                }

                l_erg = string.Empty;
                l_erg = cls_konvertierung.p_f_decimal_als_string(l_quantity_dec);

                if (l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.quantity != l_erg)
                {
                    l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.quantity = l_erg;
                }
                
                // In net-price mode the gross side is checked: gross ÷ base − discount must equal
                // the new net price. For example, gross 10, base 1 and discount 0.50 give 9.50, so
                // a typed net price of 9 differs, and gross price, discount and base quantity are
                // cleared.
                if (l_frm_dgv_zeile.p_net_price_berechnung_ueber_gross_price == false)
                {
                    l_gross_price_dec = 0;
                    l_gross_price_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec;

                    l_price_base_quantity_dec = 0;
                    l_price_base_quantity_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec;

                    l_price_discount_dec = 0;
                    l_price_discount_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec;

                    l_gross_price_r_dec = 0;
                    // A base quantity of 0 is read as 1, which avoids a DivideByZeroException when
                    // that field is empty.
                    l_gross_price_r_dec = ((l_gross_price_dec / (l_price_base_quantity_dec == 0 ? 1 : l_price_base_quantity_dec)) - l_price_discount_dec);

                    // Exact decimal comparison without rounding, so a gross-derived value with
                    // more decimal places than the net price also counts as different.
                    if (l_gross_price_r_dec != l_net_price_dec)
                    {
                        if (string.IsNullOrEmpty(l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price) == false)
                        {
                            // Each field is cleared, and its box refreshed, only if it held text.
                            l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price = null;
                            pr_v_uc_textbox_zahl_aktualisieren(l_frm_dgv_zeile, "gross_price");
                        }

                        if (string.IsNullOrEmpty(l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount) == false)
                        {
                            cls_meldungen.p_v_erreicht();
                            l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount = null;
                            pr_v_uc_textbox_zahl_aktualisieren(l_frm_dgv_zeile, "price_discount");
                        }
				
                        if (string.IsNullOrEmpty(l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quantity) == false)
                        {
                            l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quantity = null;
                            pr_v_uc_textbox_zahl_aktualisieren(l_frm_dgv_zeile, "price_base_quantity");
                        }
                    }
                }
            }

            l_b1 = 0;

            return l_erg_neu;
        }

        /// <summary>
        /// Gross-price calculator: net price = gross price ÷ base quantity − discount, with each
        /// input taken from its argument when given and from the model otherwise. It stores gross
        /// price, base quantity, discount and percent in the model and refreshes the discount box
        /// when the discount changes. In gross-price mode it also writes and refreshes the net
        /// price. It returns an empty string in every case.
        /// </summary>
        private static string pr_f_position_gesamtbetrag_berechnen_ueber_listenpreis_bzw_gross_price(frm_dgv_zeile l_frm_dgv_zeile, decimal? l_base_quantity = null, decimal? l_gross_price = null, decimal? l_discount = null, decimal? l_discount_percent = null)
        {
            cls_startwerte.p_v_default();

            string l_erg = null;

            decimal l_base_quantity_dec = (decimal)0;
            decimal l_gross_price_dec = (decimal)0;
            decimal l_discount_dec = (decimal)0;
            decimal l_discount_percent_dec = (decimal)0;

            decimal l_net_price = (decimal)0;

            byte l_b1 = 0;

            for (l_b1 = 1; l_b1 == 1; l_b1++)
            {
                if (l_frm_dgv_zeile.p_vorbefuellung_lauft == true) { break; }
                if (l_frm_dgv_zeile.p_berechnung_ausfuehren == false) { break; }

                l_gross_price_dec = (decimal)0;
                if (l_gross_price.HasValue)
                {
                    l_gross_price_dec = l_gross_price.Value;
                }
                else
                {
                    l_gross_price_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_gross_price_dec;
                }

                // A zero gross price stops the calculation without writing anything.
                if (l_gross_price_dec == (decimal)0) { break; }

                l_base_quantity_dec = 0;
                if (l_base_quantity.HasValue)
                {
                    l_base_quantity_dec = l_base_quantity.Value;
                }
                else
                {
                    l_base_quantity_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_base_quantity_dec;
                }

                // A zero base quantity also stops it, which avoids dividing by zero below.
                if (l_base_quantity_dec == (decimal)0)
                {
                    cls_meldungen.p_v_erreicht();
                    break;
                }

                l_discount_dec = 0;
                if (l_discount.HasValue)
                {
                    l_discount_dec = l_discount.Value;
                }
                else
                {
                    l_discount_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_dec;
                }

                l_discount_percent_dec = (decimal)0;
                if (l_discount_percent.HasValue)
                {
                    l_discount_percent_dec = l_discount_percent.Value;
                }
                else
                {
                    l_discount_percent_dec = l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_percent_dec;
                }

                // The percent, from the argument or the model, is stored back into the model's
                // decimal field only when it differs.
                if (l_discount_percent_dec != l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_percent_dec)
                {
                    l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.bits_price_discount_percent_dec = l_discount_percent_dec;
                }

                // The percent is converted only when the caller passed a percent and no absolute
                // discount. A passed absolute discount wins, and when neither is passed the
                // model's discount is used as stored.
                if (l_discount.HasValue == false)
                {
                    if (l_discount_percent.HasValue)
                    {
                        // Discount per unit price is (gross ÷ base) ÷ 100 × percent; for example,
                        // gross 50, base 1 and 20 % give 0.5 × 20 = 10.
                        l_discount_dec = ((l_gross_price_dec / l_base_quantity_dec) / 100m * l_discount_percent_dec);
                    }
                }

                l_net_price = 0;
                // No rounding is done here, so the net price can carry more than two decimals; 10
                // ÷ 3 gives 3.3333…
                l_net_price = (l_gross_price_dec / l_base_quantity_dec) - l_discount_dec;

                l_erg = string.Empty;
                l_erg = cls_konvertierung.p_f_decimal_als_string(l_gross_price_dec);

                // The gross price and base quantity strings are updated without refreshing their
                // boxes.
                if (l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price != l_erg)
                {
                    l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price = l_erg;
                }

                l_erg = string.Empty;
                l_erg = cls_konvertierung.p_f_decimal_als_string(l_base_quantity_dec);

                if (l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quantity != l_erg)
                {
                    l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_base_quantity = l_erg;
                }

                l_erg = string.Empty;
                l_erg = cls_konvertierung.p_f_decimal_als_string(l_discount_dec);

                // A zero discount empties price_discount instead of storing "0", and its box is
                // refreshed only if it held text.
                if (l_discount_dec == (decimal)0)
                {
                    if (string.IsNullOrEmpty(l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount) == false)
                    {
                        l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount = null;
                        pr_v_uc_textbox_zahl_aktualisieren(l_frm_dgv_zeile, "price_discount");
                    }
                }
                else
                {
                    if (l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount != l_erg)
                    {
                        l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.price_discount = l_erg;
                        pr_v_uc_textbox_zahl_aktualisieren(l_frm_dgv_zeile, "price_discount");
                    }
                }

                // Only in gross-price mode, which is set by KeyDown on the gross price, base
                // quantity and discount boxes, is the computed net price stored and shown. In
                // net-price mode the net price typed by the user is left as it is.
                if (l_frm_dgv_zeile.p_net_price_berechnung_ueber_gross_price == true)
                {
                    l_erg = string.Empty;
                    l_erg = cls_konvertierung.p_f_decimal_als_string(l_net_price);

                    if (l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price != l_erg)
                    {
                        l_frm_dgv_zeile.p_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price = l_erg;
                        pr_v_uc_textbox_zahl_aktualisieren(l_frm_dgv_zeile, "net_price");
                    }
                }
            }

            l_b1 = 0;

            return string.Empty;
        }

        /// <summary>
        /// Refreshes one number box of the form, found by name suffix, by calling the form's own
        /// refresh method on the form's thread through Invoke.
        /// </summary>
        private static void pr_v_uc_textbox_zahl_aktualisieren(frm_dgv_zeile l_frm_dgv_zeile,
            string l_uc_textbox_zahl_name)
        {
            cls_startwerte.p_v_default();

            uc_textbox_zahl l_uc_textbox_zahl = null;

            int l_zaehler = 0;

            l_uc_textbox_zahl = null;
            l_uc_textbox_zahl = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_endswith(l_uc_textbox_zahl_name);

            // In debug mode a missing box is reported with a warning. Otherwise the null is passed
            // on to the form method unreported.
            if (cls_statics.p_eigenschaften.p_ini_debug_mode)
            {
                if (l_uc_textbox_zahl == null)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Keine \"uc_textbox_zahl\" gefunden.", false, null, true);
                }
            }

            try
            {
                l_zaehler++;

                // Invoke runs the delegate synchronously on the thread that owns the form and
                // waits for it to finish; when called from that thread, it runs directly.
                l_frm_dgv_zeile.Invoke((MethodInvoker)(() =>
                {
                    l_frm_dgv_zeile.p_v_uc_textbox_zahl_aktualisieren(l_uc_textbox_zahl);
                }));
            }
            catch (System.Exception l_err)
            {
                // Exceptions, including those from the form method, go to cls_try.p_f_err with the
                // counter as context, and its result is stored in p_stop.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_err, false, true, false, string.Format("{0}", l_zaehler));
            }
        }

        /// <summary>
        /// Sets net-price mode and turns calculation on for the sender's form. The sender type is
        /// compared exactly, so a sender of any type other than TextBox or uc_textbox_zahl has no
        /// effect.
        /// </summary>
        private static void pr_v_net_price_berechnung_ueber_gross_price_false(object sender)
        {
            if (sender.GetType() == typeof(TextBox))
            {
                cls_meldungen.p_v_erreicht();
                (((TextBox)sender).TopLevelControl as frm_dgv_zeile).p_net_price_berechnung_ueber_gross_price = false;
                (((TextBox)sender).TopLevelControl as frm_dgv_zeile).p_berechnung_ausfuehren = true;
            }
            else if (sender.GetType() == typeof(uc_textbox_zahl))
            {
                (((uc_textbox_zahl)sender).TopLevelControl as frm_dgv_zeile).p_net_price_berechnung_ueber_gross_price = false;
                (((uc_textbox_zahl)sender).TopLevelControl as frm_dgv_zeile).p_berechnung_ausfuehren = true;
            }
        }

        /// <summary>
        /// Sets gross-price mode and turns calculation on, with the same exact type matching.
        /// </summary>
        private static void pr_v_net_price_berechnung_ueber_gross_price_true(object sender)
        {
            if (sender.GetType() == typeof(TextBox))
            {
                cls_meldungen.p_v_erreicht();
                (((TextBox)sender).TopLevelControl as frm_dgv_zeile).p_net_price_berechnung_ueber_gross_price = true;
                (((TextBox)sender).TopLevelControl as frm_dgv_zeile).p_berechnung_ausfuehren = true;
            }
            else if (sender.GetType() == typeof(uc_textbox_zahl))
            {
                (((uc_textbox_zahl)sender).TopLevelControl as frm_dgv_zeile).p_net_price_berechnung_ueber_gross_price = true;
                (((uc_textbox_zahl)sender).TopLevelControl as frm_dgv_zeile).p_berechnung_ausfuehren = true;
            }
        }

        /// <summary>
        /// Turns calculation off for the sender's form; the mode flag keeps whatever the last
        /// KeyDown set.
        /// </summary>
        private static void pr_v_berechnung_ausfuehren_false(object sender)
        {
            if (sender.GetType() == typeof(TextBox))
            {
                cls_meldungen.p_v_erreicht();
                (((TextBox)sender).TopLevelControl as frm_dgv_zeile).p_berechnung_ausfuehren = false;
            }
            else if (sender.GetType() == typeof(uc_textbox_zahl))
            {
                (((uc_textbox_zahl)sender).TopLevelControl as frm_dgv_zeile).p_berechnung_ausfuehren = false;
            }
        }

        /// <summary>
        /// Gate for the net-price handlers. It returns the sender's frm_dgv_zeile only if its net
        /// price and quantity boxes, found by exact name, exist and both contain text; otherwise it
        /// returns null.
        /// </summary>
        private static frm_dgv_zeile pr_f_berechnung_ueber_net_price_moeglich(object sender)
        {
            frm_dgv_zeile l_frm_dgv_zeile = null;
            uc_textbox_zahl l_tb_net_price = null;
            uc_textbox_zahl l_tb_quantity = null;

            TextBox l_textbox = null;

            l_textbox = null;
            l_textbox = (TextBox)sender;

            l_frm_dgv_zeile = null;
            // The GetType comparison requires the top-level control to be exactly a frm_dgv_zeile.
            if (l_textbox.TopLevelControl.GetType() != typeof(frm_dgv_zeile)) { return null; }

            l_frm_dgv_zeile = (l_textbox.TopLevelControl as frm_dgv_zeile);

            l_tb_net_price = null;
            l_tb_net_price = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_identisch("tlp_elemente_tb_net_price");
            if (l_tb_net_price == null) { return null; }

            l_tb_quantity = null;
            l_tb_quantity = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_identisch("tlp_elemente_tb_quantity");
            if (l_tb_quantity == null) { return null; }

            // Both boxes must be non-empty, so clearing either one stops all recalculation from
            // the handlers that use this gate.
            if (string.IsNullOrEmpty(l_tb_net_price.Text)) { return null; }
            if (string.IsNullOrEmpty(l_tb_quantity.Text)) { return null; }

            return l_frm_dgv_zeile;
        }

        /// <summary>
        /// Gate for the gross-price handlers, built like the one above but checking the gross price
        /// and base quantity boxes.
        /// </summary>
        private static frm_dgv_zeile pr_f_berechnung_ueber_gross_price_moeglich(object sender)
        {
            frm_dgv_zeile l_frm_dgv_zeile = null;

            uc_textbox_zahl l_tb_gross_price = null;
            uc_textbox_zahl l_tb_price_base_quantity = null;

            TextBox l_textbox = null;

            l_textbox = null;
            l_textbox = (TextBox)sender;

            l_frm_dgv_zeile = null;
            if (l_textbox.TopLevelControl.GetType() != typeof(frm_dgv_zeile)) { return null; }

            l_frm_dgv_zeile = (l_textbox.TopLevelControl as frm_dgv_zeile);

            l_tb_gross_price = null;
            l_tb_gross_price = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_identisch("tlp_elemente_tb_gross_price");
            if (l_tb_gross_price == null) { return null; }

            l_tb_price_base_quantity = null;
            l_tb_price_base_quantity = l_frm_dgv_zeile.p_dic_aller_uc_textbox_zahl.p_f_uc_textbox_zahl_nach_name_identisch("tlp_elemente_tb_price_base_quantity");
            if (l_tb_price_base_quantity == null) { return null; }

            if (string.IsNullOrEmpty(l_tb_gross_price.Text)) { return null; }
            if (string.IsNullOrEmpty(l_tb_price_base_quantity.Text)) { return null; }

            return l_frm_dgv_zeile;
        }

        /// <summary>
        /// Returns the caret position unchanged and ignores the decimal count, so a caller gets
        /// back the position it already had.
        /// </summary>
        private static int DEAKTIVIERT_pr_v_textbox_wert_korrigieren_v2(TextBox l_textbox,
            int l_anz_dezimalstellen)
        {
            // ***************************************************
            // deaktivieren, da sonst das direkte Editieren unmöglich ist
            // ***************************************************

            return l_textbox.SelectionStart;
        }

        /// <summary>
        /// The same pass-through for a uc_textbox_zahl.
        /// </summary>
        private static int DEAKTIVIERT_pr_v_uc_textbox_zahl_wert_korrigieren_v2(uc_textbox_zahl l_uc_textbox_zahl,
            int l_anz_dezimalstellen)
        {
            // ***************************************************
            // deaktivieren, da sonst das direkte Editieren unmöglich ist
            // ***************************************************

            return l_uc_textbox_zahl.SelectionStart;
        }

        /// <summary>
        /// Parses the text to a decimal with two places and restores the caret. The handler is
        /// unsubscribed from TextChanged and VisibleChanged while it works, so nothing it does can
        /// re-enter it.
        /// </summary>
        internal static void alt_p_v_uc_textbox_zahl_text_changed_percent(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            TextBox l_tb = null;

            string l_eingabe = null;

            int l_curpos = 0;

            decimal l_anzahl_neu_dec = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                l_tb = null;
                l_tb = (TextBox)sender;

                // Removing a delegate that is not subscribed does nothing. The re-subscription at
                // the end adds one back for each removal, and it also adds one to an event where
                // nothing was removed.
                l_tb.TextChanged -= new System.EventHandler(alt_p_v_uc_textbox_zahl_text_changed_percent);
                l_tb.VisibleChanged -= new System.EventHandler(alt_p_v_uc_textbox_zahl_text_changed_percent);

                l_curpos = 0;
                l_curpos = l_tb.SelectionStart;

                if (string.IsNullOrEmpty(l_tb.Text) == false)
                {
                    l_anzahl_neu_dec = 0;
                    l_anzahl_neu_dec = cls_konvertierung.p_f_convert_to_decimal_v1(l_tb.Text, 2);

                    l_eingabe = string.Empty;
                    l_eingabe = Convert.ToString(l_anzahl_neu_dec);
                }

                if (l_tb.SelectionStart > l_curpos)
                {
                    l_curpos = l_tb.SelectionStart;
                }

                l_tb.SelectionStart = l_curpos;
            }

            l_b1 = 0;

            // The re-subscription comes after the loop, so it runs on every path.
            l_tb.TextChanged += new System.EventHandler(alt_p_v_uc_textbox_zahl_text_changed_percent);
            l_tb.VisibleChanged += new System.EventHandler(alt_p_v_uc_textbox_zahl_text_changed_percent);

            l_tb = null;
        }

        /// <summary>
        /// Follows the same pattern as the handler above: it unsubscribes, parses the text, looks
        /// up the form, restores the caret and subscribes again.
        /// </summary>
        internal static void p_v_textbox_text_changed_gesamtbetrag_berechnen_percent(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm_dgv_zeile = null;

            TextBox l_tb = null;

            string l_eingabe = null;

            int l_curpos = 0;

            decimal l_anzahl_neu_dec = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                l_tb = null;
                l_tb = (TextBox)sender;

                l_tb.TextChanged -= new System.EventHandler(p_v_textbox_text_changed_gesamtbetrag_berechnen_percent);
                l_tb.VisibleChanged -= new System.EventHandler(p_v_textbox_text_changed_gesamtbetrag_berechnen_percent);

                l_curpos = 0;
                l_curpos = l_tb.SelectionStart;

                if (string.IsNullOrEmpty(l_tb.Text) == false)
                {
                    l_anzahl_neu_dec = 0;
                    l_anzahl_neu_dec = cls_konvertierung.p_f_convert_to_decimal_v1(l_tb.Text, 2);

                    l_eingabe = string.Empty;
                    l_eingabe = Convert.ToString(l_anzahl_neu_dec);
                }

                if (l_tb.SelectionStart > l_curpos) { l_curpos = l_tb.SelectionStart; }

                if (l_tb.TopLevelControl.GetType() == typeof(frm_dgv_zeile))
                {
                    l_frm_dgv_zeile = null;
                    l_frm_dgv_zeile = (l_tb.TopLevelControl as frm_dgv_zeile);
                }

                l_tb.SelectionStart = l_curpos;

                // Here the re-subscription sits inside the loop body, which has no break, so it
                // still runs on every call.
                l_tb.VisibleChanged += new System.EventHandler(p_v_textbox_text_changed_gesamtbetrag_berechnen_percent);
                l_tb.TextChanged += new System.EventHandler(p_v_textbox_text_changed_gesamtbetrag_berechnen_percent);
            }

            l_b1 = 0;

            l_frm_dgv_zeile = null;
            l_tb = null;
        }

        /// <summary>
        /// Unsubscribes itself, puts the caret back and subscribes again, without changing the
        /// text.
        /// </summary>
        internal static void p_v_textbox_text_changed_amount(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            TextBox l_tb = null;

            int l_curpos = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                l_tb = null;
                l_tb = (TextBox)sender;

                l_curpos = 0;
                l_curpos = l_tb.SelectionStart;

                l_tb.TextChanged -= new System.EventHandler(p_v_textbox_text_changed_amount);
                l_tb.VisibleChanged -= new System.EventHandler(p_v_textbox_text_changed_amount);


                if (l_tb.SelectionStart > l_curpos)
                {
                    l_curpos = l_tb.SelectionStart;
                }

                l_tb.SelectionStart = l_curpos;

                l_tb.VisibleChanged += new System.EventHandler(p_v_textbox_text_changed_amount);
                l_tb.TextChanged += new System.EventHandler(p_v_textbox_text_changed_amount);
            }

            l_b1 = 0;

            l_tb = null;
        }

        /// <summary>
        /// The same caret-restoring pattern, used for a quantity text box.
        /// </summary>
        internal static void p_v_textbox_text_changed_quantity(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            TextBox l_tb = null;

            int l_curpos = 0;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                l_tb = null;
                l_tb = (TextBox)sender;

                l_curpos = 0;
                l_curpos = l_tb.SelectionStart;

                l_tb.TextChanged -= new System.EventHandler(p_v_textbox_text_changed_quantity);
                l_tb.VisibleChanged -= new System.EventHandler(p_v_textbox_text_changed_quantity);

                if (l_tb.SelectionStart > l_curpos)
                {
                    l_curpos = l_tb.SelectionStart;
                }

                l_tb.SelectionStart = l_curpos;

                l_tb.VisibleChanged += new System.EventHandler(p_v_textbox_text_changed_quantity);
                l_tb.TextChanged += new System.EventHandler(p_v_textbox_text_changed_quantity);
            }

            l_b1 = 0;

            l_tb = null;
        }

        /// <summary>
        /// When the form's radio button whose name ends in "_abschlag" is checked, forces a leading
        /// minus sign on the amount. For example, "5" becomes "-5" with the caret after the last
        /// digit.
        /// </summary>
        internal static void p_v_textbox_text_changed_amount_zu_und_abschlag_betrag(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_dgv_zeile l_frm_dgv_zeile = null;
            TextBox l_textbox = null;

            RadioButton l_rb = null;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                l_textbox = null;

                l_textbox = sender as TextBox;
                // Acts only on text boxes that sit inside a frm_dgv_zeile.
                if (l_textbox.TopLevelControl.GetType() != typeof(frm_dgv_zeile)) { break; }

                l_frm_dgv_zeile = null;
                l_frm_dgv_zeile = (l_textbox.TopLevelControl as frm_dgv_zeile);

                l_rb = null;
                l_rb = l_frm_dgv_zeile.p_liste_aller_radio_buttons.p_f_radiobutton_nach_name_endswith("_abschlag");
                if (l_rb == null) { break; }

                if (l_rb.Checked)
                {
                    if (string.IsNullOrEmpty(l_textbox.Text)) { break; }

                    // Setting Text raises TextChanged again. That second call finds the leading
                    // "-" and does nothing, which ends the recursion.
                    if (l_textbox.Text.StartsWith("-") == false)
                    {
                        l_textbox.Text = "-" + l_textbox.Text;
                        // The caret is moved to the end, because assigning Text resets it to the
                        // start.
                        l_textbox.SelectionStart = l_textbox.Text.Length;
                    }
                }
            }

            l_b1 = 0;

            l_frm_dgv_zeile = null;
            l_textbox = null;
        }

        internal static void p_v_textbox_lost_focus_amount(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resizes a multiline text box and its frm_dgv_zeile to fit the text. Layout of the form's
        /// element table is suspended during the change and the form is redrawn afterwards.
        /// </summary>
        internal static void p_v_tb_text_changed(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            Form l_form = null;
            frm_dgv_zeile l_frm_dgv_zeile = null;

            TextBox l_textbox = null;

            int l_frm_dgv_zeile_height = 0;
            int l_zaehler = 0;

            byte l_b = 0;

            for (l_b = 1; l_b == 1; l_b++)
            {
                l_textbox = null;
                l_textbox = (TextBox)sender;

                // A box that cannot take focus, for example because it is hidden or disabled, is
                // skipped.
                if (l_textbox.CanFocus == false) { break; }

                l_form = null;

                try
                {
                    l_zaehler++;

                    l_form = (l_textbox.TopLevelControl as Form);
                }
                catch (System.Exception l_err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_err, false, true, false, string.Format("{0}", l_zaehler));
                }

                // Returns at once when there is no top-level form.
                if (l_form == null) { return; }

                if (l_form.CanFocus)
                {
                    if (l_form.GetType() == typeof(frm_dgv_zeile))
                    {
                        l_frm_dgv_zeile = null;
                        l_frm_dgv_zeile = (l_form as frm_dgv_zeile);

                        // SuspendLayout and ResumeLayout bracket the height change, so the table
                        // does its layout once at the end rather than for each change.
                        l_frm_dgv_zeile.p_tlp_elemente.SuspendLayout();

                        l_frm_dgv_zeile_height = l_frm_dgv_zeile.Height;
                        l_frm_dgv_zeile_height = p_f_tb_text_changed(l_textbox, l_frm_dgv_zeile.Height);

                        l_frm_dgv_zeile.p_tlp_elemente.ResumeLayout();
                        l_frm_dgv_zeile.p_tlp_elemente.Refresh();

                        l_frm_dgv_zeile.Refresh();
                    }
                }
            }

            l_b = 0;
        }

        /// <summary>
        /// On leaving an identifier box on frm_rechnung_erstellen, rebuilds the seller's or buyer's
        /// identifier list from its text, one entry per line.
        /// </summary>
        internal static void p_v_textbox_text_identifier_lost_focus(object sender, EventArgs e)
        {
            List<cls_BG_99_IDENTIFIER> l_liste_bg_xx_identifier = null;
            cls_BG_99_IDENTIFIER l_BG_99_IDENTIFIER = null;

            frm_rechnung_erstellen l_frm_rechnung_erstellen = null;
            uc_textbox_text l_textbox = null;

            cls_tag l_cls_tag = null;

            string[] l_eintraege = null;

            string l_bg_name = null;

            byte l_b1 = 1;
            byte l_b2 = 1;

            for (l_b1 = 1; l_b1 == l_b2; l_b1++)
            {
                // Exact type checks are made on both the sender and its Tag.
                if (sender.GetType() != typeof(uc_textbox_text)) { break; }

                l_textbox = null;
                l_textbox = (uc_textbox_text)sender;

                if (l_textbox.Tag == null) { break; }
                if (l_textbox.Tag.GetType() != typeof(cls_tag)) { break; }

                l_cls_tag = null;
                l_cls_tag = l_textbox.Tag as cls_tag;

                if (l_textbox.TopLevelControl.GetType() != typeof(frm_rechnung_erstellen)) { break; }

                l_frm_rechnung_erstellen = null;
                l_frm_rechnung_erstellen = (l_textbox.TopLevelControl as frm_rechnung_erstellen);

                l_liste_bg_xx_identifier = null;

                l_bg_name = string.Empty;

                // The tag's p_bg_name decides which list is filled and which group name the new
                // entries carry.
                if (l_cls_tag.p_bg_name.Contains("cls_BG_04_SELLER"))
                {
                    l_liste_bg_xx_identifier = l_frm_rechnung_erstellen.p_BG_00_INVOICE.BG_04_SELLER.p_liste_identifier;
                    l_bg_name = "cls_BG_04_SELLER";
                }
                else if (l_cls_tag.p_bg_name.Contains("cls_BG_07_BUYER"))
                {
                    l_liste_bg_xx_identifier = l_frm_rechnung_erstellen.p_BG_00_INVOICE.BG_07_BUYER.p_liste_identifier;
                    l_bg_name = "cls_BG_07_BUYER";
                }

                // Existing entries are dropped first, so the list matches the text line for line.
                l_liste_bg_xx_identifier.Clear();

                l_eintraege = null;
                // Splits only on "\r\n". The text "A\r\nB " gives the entries "A" and "B", empty
                // text gives a single entry with an empty value, and a lone "\n" stays inside its
                // entry.
                l_eintraege = Regex.Split(l_textbox.Text, "\r\n");

                foreach (string l_item in l_eintraege)
                {
                    l_BG_99_IDENTIFIER = null;
                    // Each entry gets the field name "identifier", index 0, the trimmed line, and
                    // null as its last argument.
                    l_BG_99_IDENTIFIER = new cls_BG_99_IDENTIFIER(l_bg_name,
                        "identifier", 0, l_item.Trim(), null);

                    l_liste_bg_xx_identifier.Add(l_BG_99_IDENTIFIER);
                }
            }

            l_b1 = 0;

            l_liste_bg_xx_identifier = null;
            l_BG_99_IDENTIFIER = null;
            l_frm_rechnung_erstellen = null;
            l_textbox = null;
            l_cls_tag = null;
            l_eintraege = null;
        }

        /// <summary>
        /// Works out the height a text box needs for its text, sets the box to that size, and
        /// adjusts the form height by the same difference. l_frm_hoehe is the current form height,
        /// and a nonzero l_textboxbreite replaces the box width for wrapping. It returns the new
        /// form height, or 0 when the form or the box cannot take focus.
        /// </summary>
        internal static int p_f_tb_text_changed(TextBox l_textbox, int l_frm_hoehe,
            int l_textboxbreite = 0)
        {
            cls_startwerte.p_v_default();

            Form l_form = null;
            frm_dgv_zeile l_frm_dgv_zeile = null;

            Size sizeOfText = new Size();
            Size sizeOfText_zusaetzlich = new Size();
            Size l_size = new Size();

            string l_newText = null;

            int l_hoehe = 0;
            int l_hoehe_neu = 0;

            int l_zaehler = 0;

            byte l_b1 = 0;

            for (l_b1 = 1; l_b1 == 1; l_b1++)
            {
                l_form = null;

                try
                {
                    l_zaehler++;

                    l_form = l_textbox.TopLevelControl as Form;
                }
                catch (System.Exception l_err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_err, false, true, false, string.Format("{0}", l_zaehler));
                }

                // Without a top-level form nothing is resized, and 0 is returned.
                if (l_form == null) { break; }

                l_frm_dgv_zeile = null;
                if (l_form.GetType() == typeof(frm_dgv_zeile))
                {
                    l_frm_dgv_zeile = (l_form as frm_dgv_zeile);
                }

                l_hoehe = 0;
                l_hoehe = l_frm_hoehe;

                if (l_form.CanFocus == false) { break; }

                l_hoehe = 0;
                l_hoehe = l_frm_hoehe;
                // The part of the form outside this box; the new box height is added to it later.
                // For example, a form of 300 with a box of 27 gives 273.
                l_hoehe = l_hoehe - l_textbox.Height;

                // ***********************************************

                l_newText = string.Empty;
                l_newText = l_textbox.Text;

                sizeOfText = new Size();

                if (l_textboxbreite == 0)
                {
                    // Measures with word wrap at the box width and a height of 0, so the height
                    // grows with the number of wrapped lines.
                    sizeOfText = TextRenderer.MeasureText(l_newText, l_textbox.Font,
                    new Size(l_textbox.Width, 0),
                    TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);
                }
                else
                {
                    sizeOfText = TextRenderer.MeasureText(l_newText, l_textbox.Font,
                    new Size(l_textboxbreite, 0),
                    TextFormatFlags.TextBoxControl | TextFormatFlags.WordBreak);
                }

                sizeOfText_zusaetzlich = new Size();
                // Measures without wrapping; its height counts explicit line breaks, and its width
                // shows whether a line is wider than the box.
                sizeOfText_zusaetzlich = TextRenderer.MeasureText(l_newText, l_textbox.Font);

                l_size = l_textbox.Size;

                // Empty text measures 0 high, so the box is given one line: the font height plus
                // 7.
                if (sizeOfText.Height == 0)
                {
                    l_size = new Size(l_textbox.Width, l_textbox.Font.Height + 7);
                    break;
                }

                // A trailing "\r\n" adds one font height, so the new empty last line is counted.
                if (l_newText.EndsWith("\r\n"))
                {
                    sizeOfText = new Size(sizeOfText.Width,
                    sizeOfText.Height + l_textbox.Font.Height);
                }

                // Uses the larger of the wrapped and unwrapped heights.
                if (sizeOfText_zusaetzlich.Height > sizeOfText.Height)
                {
                    sizeOfText = new Size(sizeOfText.Width, sizeOfText_zusaetzlich.Height);
                }

                // Grows the box to the text height plus a 7-pixel margin: text 40 high in a box of
                // 27 makes the box 47.
                if (sizeOfText.Height + 7 > l_textbox.Height)
                {
                    l_size = new Size(l_textbox.Width, sizeOfText.Height + 7);
                    break;
                }

                // Shrinks the box only when it is more than 10 pixels taller than the text, so
                // differences of up to 3 pixels above the margin leave it alone. With text 20
                // high, a box of 31 becomes 27, while a box of 30 stays.
                if (l_textbox.Height > sizeOfText.Height + (7 + 3))
                {
                    l_size = new Size(l_textbox.Width, sizeOfText.Height + 7);
                    break;
                }

                // Reached only when the box height lies between text + 7 and text + 10. A line
                // wider than the box then also sets the height to text + 7.
                if (sizeOfText_zusaetzlich.Width > l_textbox.Width)
                {
                    l_size = new Size(l_textbox.Width, sizeOfText.Height + 7);
                    break;
                }
            }

            l_b1 = 0;

            if (l_form != null)
            {
                if (l_form.CanFocus)
                {
                    if (l_textbox.CanFocus)
                    {
                        // New form height = rest of form + new box height; in the example, 273 +
                        // 47 = 320.
                        l_hoehe += l_size.Height;

                        if (l_frm_dgv_zeile != null)
                        {
                            // Set while the form height is being changed and reset afterwards.
                            l_frm_dgv_zeile.p_resize_nicht_ausfuehren = true;

                            // In positionen mode the form height is not changed here; only the
                            // text box is resized.
                            if (l_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.positionen)
                            {

                            }
                            else
                            {
                                // The form is grown before the box is resized and shrunk only
                                // after it, so the form is never smaller than the new box in
                                // between.
                                if (l_hoehe > l_frm_dgv_zeile.Height)
                                {
                                    l_frm_dgv_zeile.Height = l_hoehe;
                                }
                            }

                            l_frm_dgv_zeile.p_resize_nicht_ausfuehren = false;
                        }
                        else
                        {
                            // Any other form takes the new height directly, whether larger or
                            // smaller.
                            l_form.Height = l_hoehe;
                        }

                        l_hoehe_neu = l_hoehe;
                        // The box takes its new size only after the form has had the chance to
                        // grow.
                        l_textbox.Size = l_size;

                        if (l_frm_dgv_zeile != null)
                        {
                            if (l_frm_dgv_zeile.p_frm_modus == pc_enum.frm_typ_modus.positionen)
                            {

                            }
                            else
                            {
                                if (l_hoehe < l_frm_dgv_zeile.Height)
                                {
                                    l_frm_dgv_zeile.Height = l_hoehe;
                                }
                            }
                        }
                    }
                }
            }

            return l_hoehe_neu;
        }

        /// <summary>
        /// Forwards a column header click, with button, column index and click count, to the
        /// column-width routine.
        /// </summary>
        internal static void p_v_dgv_column_header_mouse_click(object sender, DataGridViewCellMouseEventArgs e)
        {
            cls_frm_code.p_v_dgv_spaltenbreite_einstellen((DataGridView)sender, e.Button, e.ColumnIndex, e.Clicks);
        }

        /// <summary>
        /// Forwards a mouse-up on a cell, with button, column, row and click count, to the
        /// row-height routine.
        /// </summary>
        internal static void p_v_dgv_cell_mouse_up(object sender, DataGridViewCellMouseEventArgs e)
        {
            cls_frm_code.p_v_dgv_zeilenhoehe_einstellen((DataGridView)sender, e.Button, e.ColumnIndex, e.RowIndex, e.Clicks);
        }

    }
}

/*
 * Static handlers for context menu items. Three of them pass the clicked item on to
 * cls_menue_funktionen. The fourth edits the text of a TextBox held in the menu item's Tag through
 * a modal frm_anfrage dialog, and writes the result back only when the user confirms with OK.
 */
namespace pelronor
{
    using System;
    using System.Windows.Forms;

    internal class cls_menue_events_km
    {
        internal static void p_v_km_dgv_spaltenbreite_einstellen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_dgv_spaltenbreite_einstellen(sender);
        }

        internal static void p_v_km_dgv_zeilenhoehe_einstellen(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_dgv_zeilenhoehe_einstellen(sender);
        }

        internal static void p_v_km_tn_leeren(object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_km_tn_leeren(sender);
        }

        internal static void p_v_km_frm_optionen_textbox(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            frm_anfrage l_frm_anfrage = null;
            ToolStripMenuItem l_tsmi = null;
            TextBox l_tb = null;

            byte l_eins = 0;
            byte l_index = 0;

            l_eins = 1;
            // The loop body runs exactly once: l_index starts at 1, the test needs it to equal 1,
            // and the increment makes it 2. Each break therefore acts as an early exit to the
            // shared cleanup below.
            for (l_index = 1; l_index == l_eins; l_index++)
            {
                // GetType compares exact types, so a class derived from ToolStripMenuItem is
                // rejected as well. sender must not be null, since GetType is called on it.
                if (sender.GetType() != typeof(ToolStripMenuItem)) { break; }
                l_tsmi = null;
                l_tsmi = sender as ToolStripMenuItem;

                #region sender ist ToolStripMenuItem

                if (l_tsmi.Tag == null) { break; }
                // Tag must hold exactly a TextBox; any other or missing Tag ends the handler
                // without showing a dialog.
                if (l_tsmi.Tag.GetType() != typeof(TextBox)) { break; }
                l_tb = null;
                l_tb = l_tsmi.Tag as TextBox;

                l_frm_anfrage = null;
                l_frm_anfrage = new frm_anfrage();
                l_frm_anfrage.p_aktuelle_programm_funktion = pc_enum.programm_funktion.pfadeingabe;
                l_frm_anfrage.p_aktives_element = pc_enum.button_modus.eingabe;
                l_frm_anfrage.p_controlbox_anzeigen = false;
                l_frm_anfrage.p_tb_eingabe = l_tb.Text;
                l_frm_anfrage.p_eingabe_anzeigen = true;
                l_frm_anfrage.p_eingabe_selektieren = true;
                l_frm_anfrage.p_enter_ist_ok = false;
                l_frm_anfrage.p_frm_weisser_hintergrund = false;
                l_frm_anfrage.p_icon_anzeigen = false;
                l_frm_anfrage.p_info_button_anzeigen = false;
                l_frm_anfrage.p_lbl_meldung_weisser_hintergrund = true;
                l_frm_anfrage.p_lbl_meldung_anzeigen = false;
                l_frm_anfrage.p_lbl_meldung = string.Empty;
                l_frm_anfrage.p_position_berechnen = false;
                l_frm_anfrage.p_std_buttons = pc_enum.button_modus.ok_abbrechen;
                l_frm_anfrage.p_frm_titel = "Verzeichnis";
                l_frm_anfrage.p_true_type_font = true;
                l_frm_anfrage.StartPosition = FormStartPosition.CenterParent;
                l_frm_anfrage.SizeGripStyle = SizeGripStyle.Show;
                l_frm_anfrage.AutoSize = false;
                cls_statics.p_eigenschaften.p_abbruch = false;
                l_frm_anfrage.ShowDialog();
                // On cancel, or any result other than OK, the TextBox keeps its old text.
                if (l_frm_anfrage.DialogResult != DialogResult.OK) { break; }
                l_tb.Text = l_frm_anfrage.p_tb_eingabe;

                #endregion sender ist ToolStripMenuItem
            }

            l_index = 0;
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            // It is still null when an early break happened before it was created.
            if (l_frm_anfrage != null) { l_frm_anfrage.Dispose(); }
            l_frm_anfrage = null;
            l_tsmi = null;
            l_tb = null;

            return;
        }
    }
}

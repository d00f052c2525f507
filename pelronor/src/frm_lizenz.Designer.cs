using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace pelronor
{
	public class frm_lizenz : System.Windows.Forms.Form
	{
		public frm_lizenz(string l_zur_lizenzanfrage)
		{
			this.DoubleBuffered = true;
			InitializeComponent();
			cls_statics.p_eigenschaften.p_liste_fenster_alle.Add(this);
			base.Load += this.pr_v_form_load;
			base.Shown += this.pr_v_form_shown;
			base.FormClosing += this.pr_v_form_closing;
			base.FormClosed += this.pr_v_form_closed;
			this.btn_abbrechen.Click += this.pr_v_btn_abbrechen_click;
			this.btn_ok.Click += this.pr_v_btn_ok_click;
			this.rtb_meldung.LinkClicked += this.pr_v_rtb_meldung_link_clicked;
			this.pr_zur_lizenzanfrage = string.Empty;
			this.pr_zur_lizenzanfrage = l_zur_lizenzanfrage;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = cls_statics.p_eigenschaften.p_programm_titel;
			this.BackColor = cls_statics.p_hintergrund_farbe;
			DialogResult = System.Windows.Forms.DialogResult.None;
			base.Icon = global::pelronor.Properties.Resources.auge_12;
		}

		private string pr_zur_lizenzanfrage { get; set; } = null;
		private void pr_v_form_load(object sender, EventArgs e)
		{
			Size l_size = new Size();
			string l_text = null;
			int l_höhe = 0;
			rtb_meldung.DetectUrls = true;
			rtb_meldung.Font = cls_statics.p_schrift_text;
			rtb_meldung.ForeColor = cls_statics.p_schrift_farbe;
			tb_rechner_code.Font = cls_statics.p_schrift_text;
			tb_rechner_code.ForeColor = cls_statics.p_schrift_farbe;
			tb_lizenz_code.Font = cls_statics.p_schrift_text;
			tb_lizenz_code.ForeColor = cls_statics.p_schrift_farbe;
			l_text = string.Empty;
			l_text += "Es konnte keine Lizenz Datei oder keine gültige Lizenz gefunden werden!" + Environment.NewLine;
			l_text += "";
			l_text += Environment.NewLine;
			l_text += "Senden Sie bitte diesen \"Rechner Code\" an den Softwarehersteller" + Environment.NewLine;
			l_text += "um einen gültigen Lizenz Code zu erhalten:" + Environment.NewLine;
			l_text += "";
			l_text += Environment.NewLine;
			l_text += string.Format("mailto:{0}", "info@hersteller.example") + Environment.NewLine;
			l_text += "";
			l_text += Environment.NewLine;
			l_text += "(Der \"Rechner Code\" wurde in die Zwischenablage kopiert)" + Environment.NewLine;
			l_text += Environment.NewLine;
			l_text += "Wenn Sie einen Lizenz Code haben, tragen Sie ihn bitte in" + Environment.NewLine;
			l_text += "das Feld \"Lizenz Code\" ein.";
			rtb_meldung.Text = l_text;
			rtb_meldung.Select(180, 6);
			rtb_meldung.SelectionColor = rtb_meldung.BackColor;
			tb_rechner_code.Text = pr_zur_lizenzanfrage;
			Clipboard.SetText(pr_zur_lizenzanfrage);
			l_size = new Size();
			l_size = TextRenderer.MeasureText(l_text, rtb_meldung.Font);
			rtb_meldung.MinimumSize = new Size(l_size.Width, l_size.Height + rtb_meldung.Font.Height + 2);
			l_size = new Size();
			l_size = TextRenderer.MeasureText(pr_zur_lizenzanfrage, tb_rechner_code.Font, new Size(0, 0), TextFormatFlags.SingleLine | TextFormatFlags.TextBoxControl);
			l_höhe = 0;
			l_höhe += grb_meldung.Height;
			l_höhe += grb_rechner_code.Height;
			l_höhe += grb_lizenz_code.Height;
			l_höhe += tlp_buttons.Height;
			l_höhe += 100;
			this.MinimumSize = new Size(l_size.Width + 150, l_höhe);
		} // pr_v_form_load
		private void pr_v_form_shown(object sender, EventArgs e)
		{
			cls_frm_code.p_v_frm_in_den_vordergrund(this);
		} // pr_v_form_shown
		private void pr_v_form_closing(object sender, FormClosingEventArgs e)
		{
		} // pr_v_form_closing
		private void pr_v_form_closed(object sender, FormClosedEventArgs e)
		{
		} // pr_v_form_closed
		private void pr_v_btn_abbrechen_click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		} // pr_v_btn_abbrechen_click
		private void pr_v_btn_ok_click(object sender, EventArgs e)
		{
			FileInfo l_fi_lizenz = null;
			DialogResult l_rück = System.Windows.Forms.DialogResult.None;
			string l_text = null;
			string l_lizenz_code = null;
			string l_lizenz_datei_name = null;
			string l_lizenz_datei_name_sicherung = null;
			bool l_bit_schreiben_ok = false;
			bool l_bit_existiert = false;
			bool l_bit_lizenz_datei_gefunden = false;
			int l_z_fehler = 0;
			l_lizenz_code = null;
			l_lizenz_code = tb_lizenz_code.Text;
			if (string.IsNullOrEmpty(l_lizenz_code))
			{
				l_text = string.Empty;
				l_text += "Es wurde kein Lizenz Code eingegeben." + Environment.NewLine;
				l_text += "Die Lizenz Eingabe wird beendet.";
				l_rück = System.Windows.Forms.DialogResult.None;
				l_rück = cls_msgbox.p_f_frm_msgbox_warnung_ok(l_text, true, null, true);
				DialogResult = System.Windows.Forms.DialogResult.Cancel;
				Close();
			}
			else
			{
				l_lizenz_datei_name = null;
				l_lizenz_datei_name += cls_statics.p_eigenschaften.p_programm_ordner + "\\" + cls_statics.p_eigenschaften.p_programm_name + ".liz";
				l_fi_lizenz = null;
				l_fi_lizenz = new FileInfo(l_lizenz_datei_name);
				l_fi_lizenz.Refresh();
				l_bit_lizenz_datei_gefunden = false;
				l_bit_lizenz_datei_gefunden = l_fi_lizenz.Exists;
				if (l_bit_lizenz_datei_gefunden)
				{
					l_text = string.Empty;
					l_text += "Es gibt bereits eine Lizenz Datei." + Environment.NewLine;
					l_text += "Soll diese Datei überschrieben werden?";
					l_rück = System.Windows.Forms.DialogResult.None;
					l_rück = cls_msgbox.p_f_frm_msgbox_question_ja_nein(l_text, true, null, true);
					if (l_rück != System.Windows.Forms.DialogResult.OK)
					{
						DialogResult = System.Windows.Forms.DialogResult.Cancel;
						Close();
						return;
					}
				}
				if (l_bit_lizenz_datei_gefunden)
				{
					l_lizenz_datei_name_sicherung = string.Empty;
					l_lizenz_datei_name_sicherung += l_lizenz_datei_name.Substring(0, l_lizenz_datei_name.Length - ".liz".Length);
					l_lizenz_datei_name_sicherung += "_bck" + ".liz";
					l_bit_schreiben_ok = false;
					l_bit_schreiben_ok = cls_dateisystem.p_f_datei_kopieren(l_lizenz_datei_name, l_lizenz_datei_name_sicherung, false, string.Empty);
					if (!l_bit_schreiben_ok) { pr_v_fehler(); }
					++l_z_fehler;
					if (!l_bit_schreiben_ok) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_z_fehler + ""); }
					if (cls_statics.p_eigenschaften.p_stop) { return; }
					l_bit_existiert = false;
					l_bit_existiert = cls_dateisystem.p_f_datei_existiert(l_lizenz_datei_name_sicherung);
					if (!l_bit_existiert) { pr_v_fehler(); }
					++l_z_fehler;
					if (!l_bit_existiert) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_z_fehler + ""); }
					if (cls_statics.p_eigenschaften.p_stop) { return; }
					l_bit_schreiben_ok = false;
					l_bit_schreiben_ok = cls_dateisystem.p_f_datei_loeschen(l_lizenz_datei_name, string.Empty);
					if (!l_bit_schreiben_ok) { pr_v_fehler(); }
					++l_z_fehler;
					if (!l_bit_schreiben_ok) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_z_fehler + ""); }
					if (cls_statics.p_eigenschaften.p_stop) { return; }
					l_bit_existiert = false;
					l_bit_existiert = cls_dateisystem.p_f_datei_existiert(l_lizenz_datei_name);
					if (l_bit_existiert) { pr_v_fehler(); }
					++l_z_fehler;
					if (l_bit_existiert) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_z_fehler + ""); }
					if (cls_statics.p_eigenschaften.p_stop) { return; }
				}
				l_bit_schreiben_ok = false;
				l_bit_schreiben_ok = cls_datei.p_f_datei_schreiben(l_lizenz_datei_name, l_lizenz_code, Encoding.UTF8);
				if (!l_bit_schreiben_ok) { pr_v_fehler(); }
				++l_z_fehler;
				if (!l_bit_schreiben_ok) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_z_fehler + ""); }
				if (cls_statics.p_eigenschaften.p_stop) { return; }
				l_bit_existiert = false;
				l_bit_existiert = cls_dateisystem.p_f_datei_existiert(l_lizenz_datei_name);
				if (!l_bit_existiert) { pr_v_fehler(); }
				++l_z_fehler;
				if (!l_bit_existiert) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_z_fehler + ""); }
				if (cls_statics.p_eigenschaften.p_stop) { return; }
				if (l_bit_lizenz_datei_gefunden)
				{
					l_bit_schreiben_ok = false;
					l_bit_schreiben_ok = cls_dateisystem.p_f_datei_loeschen(l_lizenz_datei_name_sicherung, string.Empty);
					if (!l_bit_schreiben_ok) { pr_v_fehler(); }
					++l_z_fehler;
					if (!l_bit_schreiben_ok) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_z_fehler + ""); }
					if (cls_statics.p_eigenschaften.p_stop) { return; }
					l_bit_existiert = false;
					l_bit_existiert = cls_dateisystem.p_f_datei_existiert(l_lizenz_datei_name_sicherung);
					if (l_bit_existiert) { pr_v_fehler(); }
					++l_z_fehler;
					if (l_bit_existiert) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_z_fehler + ""); }
					if (cls_statics.p_eigenschaften.p_stop) { return; }
				}
				l_text = string.Empty;
				l_text += "Die Lizenz Datei wurde erfolgreich angelegt." + Environment.NewLine;
				l_text += "Das Programm wird jetzt beendet." + Environment.NewLine;
				l_text += "Bitte starten Sie das Programm anschliessend erneut.";
				l_rück = System.Windows.Forms.DialogResult.None;
				l_rück = cls_msgbox.p_f_frm_msgbox_warnung_ok(l_text, true, null, true);
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		} // pr_v_btn_ok_click
		private void pr_v_rtb_meldung_link_clicked(object sender, LinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(e.LinkText);
		} // pr_v_rtb_meldung_link_clicked
		private void pr_v_fehler()
		{
			string l_text = null;
			l_text = string.Empty;
			l_text += "Beim Anlegen der Lizenz Datei ist ein Fehler aufgetreten." + Environment.NewLine;
			l_text += "Das Programm wird beendet.";
			cls_msgbox.p_f_frm_msgbox_warnung_ok(l_text, true, null, true);
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		} // pr_v_fehler

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.grb_meldung = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.grb_rechner_code = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.tb_rechner_code = new System.Windows.Forms.TextBox();
			this.grb_lizenz_code = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.tb_lizenz_code = new System.Windows.Forms.TextBox();
			this.tlp_buttons = new System.Windows.Forms.TableLayoutPanel();
			this.btn_abbrechen = new System.Windows.Forms.Button();
			this.btn_ok = new System.Windows.Forms.Button();
			this.rtb_meldung = new System.Windows.Forms.RichTextBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.grb_meldung.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.grb_rechner_code.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.grb_lizenz_code.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tlp_buttons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.Controls.Add(this.grb_meldung, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.grb_rechner_code, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.grb_lizenz_code, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.tlp_buttons, 1, 5);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 7;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(314, 231);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// grb_meldung
			// 
			this.grb_meldung.AutoSize = true;
			this.grb_meldung.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.grb_meldung.Controls.Add(this.tableLayoutPanel4);
			this.grb_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grb_meldung.Location = new System.Drawing.Point(11, 11);
			this.grb_meldung.Margin = new System.Windows.Forms.Padding(1);
			this.grb_meldung.Name = "grb_meldung";
			this.grb_meldung.Size = new System.Drawing.Size(292, 47);
			this.grb_meldung.TabIndex = 4;
			this.grb_meldung.TabStop = false;
			this.grb_meldung.Text = "Meldung";
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.AutoSize = true;
			this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel4.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel4.ColumnCount = 1;
			this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Controls.Add(this.rtb_meldung, 0, 0);
			this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(1);
			this.tableLayoutPanel4.RowCount = 1;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(286, 28);
			this.tableLayoutPanel4.TabIndex = 0;
			// 
			// grb_rechner_code
			// 
			this.grb_rechner_code.AutoSize = true;
			this.grb_rechner_code.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.grb_rechner_code.Controls.Add(this.tableLayoutPanel3);
			this.grb_rechner_code.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grb_rechner_code.Location = new System.Drawing.Point(11, 62);
			this.grb_rechner_code.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
			this.grb_rechner_code.Name = "grb_rechner_code";
			this.grb_rechner_code.Size = new System.Drawing.Size(292, 38);
			this.grb_rechner_code.TabIndex = 3;
			this.grb_rechner_code.TabStop = false;
			this.grb_rechner_code.Text = "Rechner Code";
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.AutoSize = true;
			this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel3.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel3.ColumnCount = 1;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Controls.Add(this.tb_rechner_code, 0, 0);
			this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.Padding = new System.Windows.Forms.Padding(1, 3, 1, 1);
			this.tableLayoutPanel3.RowCount = 1;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(286, 19);
			this.tableLayoutPanel3.TabIndex = 0;
			// 
			// tb_rechner_code
			// 
			this.tb_rechner_code.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tb_rechner_code.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_rechner_code.Location = new System.Drawing.Point(2, 4);
			this.tb_rechner_code.Margin = new System.Windows.Forms.Padding(1);
			this.tb_rechner_code.Name = "tb_rechner_code";
			this.tb_rechner_code.Size = new System.Drawing.Size(282, 13);
			this.tb_rechner_code.TabIndex = 2;
			this.tb_rechner_code.WordWrap = false;
			// 
			// grb_lizenz_code
			// 
			this.grb_lizenz_code.AutoSize = true;
			this.grb_lizenz_code.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.grb_lizenz_code.Controls.Add(this.tableLayoutPanel5);
			this.grb_lizenz_code.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grb_lizenz_code.Location = new System.Drawing.Point(11, 104);
			this.grb_lizenz_code.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
			this.grb_lizenz_code.Name = "grb_lizenz_code";
			this.grb_lizenz_code.Size = new System.Drawing.Size(292, 38);
			this.grb_lizenz_code.TabIndex = 5;
			this.grb_lizenz_code.TabStop = false;
			this.grb_lizenz_code.Text = "Lizenz Code";
			// 
			// tableLayoutPanel5
			// 
			this.tableLayoutPanel5.AutoSize = true;
			this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel5.BackColor = System.Drawing.Color.White;
			this.tableLayoutPanel5.ColumnCount = 1;
			this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel5.Controls.Add(this.tb_lizenz_code, 0, 0);
			this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.tableLayoutPanel5.Padding = new System.Windows.Forms.Padding(1, 3, 1, 1);
			this.tableLayoutPanel5.RowCount = 1;
			this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel5.Size = new System.Drawing.Size(286, 19);
			this.tableLayoutPanel5.TabIndex = 6;
			// 
			// tb_lizenz_code
			// 
			this.tb_lizenz_code.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tb_lizenz_code.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tb_lizenz_code.Location = new System.Drawing.Point(2, 4);
			this.tb_lizenz_code.Margin = new System.Windows.Forms.Padding(1);
			this.tb_lizenz_code.Name = "tb_lizenz_code";
			this.tb_lizenz_code.Size = new System.Drawing.Size(282, 13);
			this.tb_lizenz_code.TabIndex = 0;
			this.tb_lizenz_code.WordWrap = false;
			// 
			// tlp_buttons
			// 
			this.tlp_buttons.AutoSize = true;
			this.tlp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tlp_buttons.ColumnCount = 3;
			this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tlp_buttons.Controls.Add(this.btn_abbrechen, 2, 0);
			this.tlp_buttons.Controls.Add(this.btn_ok, 1, 0);
			this.tlp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp_buttons.Location = new System.Drawing.Point(13, 189);
			this.tlp_buttons.Name = "tlp_buttons";
			this.tlp_buttons.RowCount = 1;
			this.tlp_buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tlp_buttons.Size = new System.Drawing.Size(288, 29);
			this.tlp_buttons.TabIndex = 0;
			// 
			// btn_abbrechen
			// 
			this.btn_abbrechen.AutoSize = true;
			this.btn_abbrechen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_abbrechen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_abbrechen.Location = new System.Drawing.Point(200, 3);
			this.btn_abbrechen.MinimumSize = new System.Drawing.Size(85, 0);
			this.btn_abbrechen.Name = "btn_abbrechen";
			this.btn_abbrechen.Size = new System.Drawing.Size(85, 23);
			this.btn_abbrechen.TabIndex = 0;
			this.btn_abbrechen.Text = "Abbrechnen";
			this.btn_abbrechen.UseVisualStyleBackColor = true;
			// 
			// btn_ok
			// 
			this.btn_ok.AutoSize = true;
			this.btn_ok.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.btn_ok.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btn_ok.Location = new System.Drawing.Point(109, 3);
			this.btn_ok.MinimumSize = new System.Drawing.Size(85, 0);
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Size = new System.Drawing.Size(85, 23);
			this.btn_ok.TabIndex = 1;
			this.btn_ok.Text = "Ok";
			this.btn_ok.UseVisualStyleBackColor = true;
			// 
			// rtb_meldung
			// 
			this.rtb_meldung.BackColor = System.Drawing.Color.White;
			this.rtb_meldung.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtb_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtb_meldung.Location = new System.Drawing.Point(4, 4);
			this.rtb_meldung.Name = "rtb_meldung";
			this.rtb_meldung.Size = new System.Drawing.Size(278, 20);
			this.rtb_meldung.TabIndex = 0;
			this.rtb_meldung.Text = "";
			// 
			// frm_lizenz
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(314, 231);
			this.Controls.Add(this.tableLayoutPanel1);
			this.MinimumSize = new System.Drawing.Size(330, 270);
			this.Name = "frm_lizenz";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "frm_lizenz";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.grb_meldung.ResumeLayout(false);
			this.grb_meldung.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.grb_rechner_code.ResumeLayout(false);
			this.grb_rechner_code.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.grb_lizenz_code.ResumeLayout(false);
			this.grb_lizenz_code.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tlp_buttons.ResumeLayout(false);
			this.tlp_buttons.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tlp_buttons;
		private System.Windows.Forms.Button btn_abbrechen;
		private System.Windows.Forms.Button btn_ok;
		private System.Windows.Forms.GroupBox grb_rechner_code;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TextBox tb_rechner_code;
		private System.Windows.Forms.GroupBox grb_meldung;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.GroupBox grb_lizenz_code;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TextBox tb_lizenz_code;
		private System.Windows.Forms.RichTextBox rtb_meldung;
	}
}

namespace pelronor
{
    partial class frm_msgbox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_haupt = new System.Windows.Forms.TableLayoutPanel();
            this.pb_symbol = new System.Windows.Forms.PictureBox();
            this.tlp_meldung = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_meldung = new System.Windows.Forms.Label();
            this.tb_anzeigetext = new System.Windows.Forms.TextBox();
            this.rtb_meldung = new System.Windows.Forms.RichTextBox();
            this.prb_fortschritt = new System.Windows.Forms.ProgressBar();
            this.flp_buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_abbrechen = new System.Windows.Forms.Button();
            this.btn_beenden = new System.Windows.Forms.Button();
            this.btn_nein = new System.Windows.Forms.Button();
            this.btn_ja = new System.Windows.Forms.Button();
            this.btn_ok = new System.Windows.Forms.Button();
            this.tlp_haupt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_symbol)).BeginInit();
            this.tlp_meldung.SuspendLayout();
            this.flp_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_haupt
            // 
            this.tlp_haupt.BackColor = System.Drawing.Color.Transparent;
            this.tlp_haupt.ColumnCount = 2;
            this.tlp_haupt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlp_haupt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_haupt.Controls.Add(this.pb_symbol, 0, 0);
            this.tlp_haupt.Controls.Add(this.tlp_meldung, 1, 0);
            this.tlp_haupt.Controls.Add(this.prb_fortschritt, 0, 1);
            this.tlp_haupt.Controls.Add(this.flp_buttons, 0, 2);
            this.tlp_haupt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_haupt.Location = new System.Drawing.Point(0, 0);
            this.tlp_haupt.Name = "tlp_haupt";
            this.tlp_haupt.Padding = new System.Windows.Forms.Padding(10);
            this.tlp_haupt.RowCount = 3;
            this.tlp_haupt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_haupt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlp_haupt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlp_haupt.Size = new System.Drawing.Size(384, 161);
            this.tlp_haupt.TabIndex = 0;
            this.tlp_haupt.SetColumnSpan(this.prb_fortschritt, 2);
            this.tlp_haupt.SetColumnSpan(this.flp_buttons, 2);
            // 
            // pb_symbol
            // 
            this.pb_symbol.Location = new System.Drawing.Point(13, 13);
            this.pb_symbol.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.pb_symbol.Name = "pb_symbol";
            this.pb_symbol.Size = new System.Drawing.Size(32, 32);
            this.pb_symbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_symbol.TabIndex = 0;
            this.pb_symbol.TabStop = false;
            // 
            // tlp_meldung
            // 
            this.tlp_meldung.ColumnCount = 1;
            this.tlp_meldung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_meldung.Controls.Add(this.lbl_meldung, 0, 0);
            this.tlp_meldung.Controls.Add(this.tb_anzeigetext, 0, 1);
            this.tlp_meldung.Controls.Add(this.rtb_meldung, 0, 2);
            this.tlp_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_meldung.Location = new System.Drawing.Point(58, 13);
            this.tlp_meldung.Name = "tlp_meldung";
            this.tlp_meldung.RowCount = 3;
            this.tlp_meldung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlp_meldung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_meldung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_meldung.Size = new System.Drawing.Size(313, 86);
            this.tlp_meldung.TabIndex = 1;
            // 
            // lbl_meldung
            // 
            this.lbl_meldung.AutoSize = true;
            this.lbl_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_meldung.Location = new System.Drawing.Point(3, 0);
            this.lbl_meldung.Name = "lbl_meldung";
            this.lbl_meldung.Size = new System.Drawing.Size(307, 13);
            this.lbl_meldung.TabIndex = 0;
            this.lbl_meldung.Text = "";
            // 
            // tb_anzeigetext
            // 
            this.tb_anzeigetext.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_anzeigetext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_anzeigetext.Location = new System.Drawing.Point(3, 16);
            this.tb_anzeigetext.Multiline = true;
            this.tb_anzeigetext.Name = "tb_anzeigetext";
            this.tb_anzeigetext.ReadOnly = true;
            this.tb_anzeigetext.Size = new System.Drawing.Size(307, 31);
            this.tb_anzeigetext.TabIndex = 1;
            this.tb_anzeigetext.TabStop = false;
            this.tb_anzeigetext.WordWrap = false;
            // 
            // rtb_meldung
            // 
            this.rtb_meldung.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtb_meldung.DetectUrls = true;
            this.rtb_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb_meldung.Location = new System.Drawing.Point(3, 53);
            this.rtb_meldung.Name = "rtb_meldung";
            this.rtb_meldung.ReadOnly = true;
            this.rtb_meldung.Size = new System.Drawing.Size(307, 30);
            this.rtb_meldung.TabIndex = 2;
            this.rtb_meldung.TabStop = false;
            this.rtb_meldung.Text = "";
            // 
            // prb_fortschritt
            // 
            this.prb_fortschritt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prb_fortschritt.Location = new System.Drawing.Point(13, 105);
            this.prb_fortschritt.Name = "prb_fortschritt";
            this.prb_fortschritt.Size = new System.Drawing.Size(358, 10);
            this.prb_fortschritt.TabIndex = 2;
            // 
            // flp_buttons
            // 
            this.flp_buttons.AutoSize = true;
            this.flp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flp_buttons.Controls.Add(this.btn_abbrechen);
            this.flp_buttons.Controls.Add(this.btn_beenden);
            this.flp_buttons.Controls.Add(this.btn_nein);
            this.flp_buttons.Controls.Add(this.btn_ja);
            this.flp_buttons.Controls.Add(this.btn_ok);
            this.flp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flp_buttons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flp_buttons.Location = new System.Drawing.Point(13, 121);
            this.flp_buttons.Name = "flp_buttons";
            this.flp_buttons.Size = new System.Drawing.Size(358, 29);
            this.flp_buttons.TabIndex = 3;
            this.flp_buttons.WrapContents = false;
            // 
            // btn_abbrechen
            // 
            this.btn_abbrechen.AutoSize = true;
            this.btn_abbrechen.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_abbrechen.Name = "btn_abbrechen";
            this.btn_abbrechen.Size = new System.Drawing.Size(85, 23);
            this.btn_abbrechen.TabIndex = 4;
            this.btn_abbrechen.Text = "Abbrechen";
            this.btn_abbrechen.UseVisualStyleBackColor = true;
            // 
            // btn_beenden
            // 
            this.btn_beenden.AutoSize = true;
            this.btn_beenden.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_beenden.Name = "btn_beenden";
            this.btn_beenden.Size = new System.Drawing.Size(85, 23);
            this.btn_beenden.TabIndex = 3;
            this.btn_beenden.Text = "Beenden";
            this.btn_beenden.UseVisualStyleBackColor = true;
            // 
            // btn_nein
            // 
            this.btn_nein.AutoSize = true;
            this.btn_nein.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_nein.Name = "btn_nein";
            this.btn_nein.Size = new System.Drawing.Size(85, 23);
            this.btn_nein.TabIndex = 2;
            this.btn_nein.Text = "Nein";
            this.btn_nein.UseVisualStyleBackColor = true;
            // 
            // btn_ja
            // 
            this.btn_ja.AutoSize = true;
            this.btn_ja.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_ja.Name = "btn_ja";
            this.btn_ja.Size = new System.Drawing.Size(85, 23);
            this.btn_ja.TabIndex = 1;
            this.btn_ja.Text = "Ja";
            this.btn_ja.UseVisualStyleBackColor = true;
            // 
            // btn_ok
            // 
            this.btn_ok.AutoSize = true;
            this.btn_ok.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(85, 23);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // frm_msgbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 161);
            this.Controls.Add(this.tlp_haupt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_msgbox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frm_msgbox";
            this.tlp_haupt.ResumeLayout(false);
            this.tlp_haupt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_symbol)).EndInit();
            this.tlp_meldung.ResumeLayout(false);
            this.tlp_meldung.PerformLayout();
            this.flp_buttons.ResumeLayout(false);
            this.flp_buttons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_haupt;
        private System.Windows.Forms.PictureBox pb_symbol;
        private System.Windows.Forms.TableLayoutPanel tlp_meldung;
        private System.Windows.Forms.Label lbl_meldung;
        private System.Windows.Forms.TextBox tb_anzeigetext;
        private System.Windows.Forms.RichTextBox rtb_meldung;
        private System.Windows.Forms.ProgressBar prb_fortschritt;
        private System.Windows.Forms.FlowLayoutPanel flp_buttons;
        private System.Windows.Forms.Button btn_abbrechen;
        private System.Windows.Forms.Button btn_beenden;
        private System.Windows.Forms.Button btn_nein;
        private System.Windows.Forms.Button btn_ja;
        private System.Windows.Forms.Button btn_ok;
    }
}

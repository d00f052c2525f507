namespace pelronor
{
    partial class frm_rechnung_speichern_optionen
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
            this.tlp_aussen = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_meldung = new System.Windows.Forms.Label();
            this.grb_format = new System.Windows.Forms.GroupBox();
            this.tlp_format = new System.Windows.Forms.TableLayoutPanel();
            this.rb_xrechnung = new System.Windows.Forms.RadioButton();
            this.rb_zugferd = new System.Windows.Forms.RadioButton();
            this.tlp_buttons = new System.Windows.Forms.TableLayoutPanel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_abbrechen = new System.Windows.Forms.Button();
            this.tlp_aussen.SuspendLayout();
            this.grb_format.SuspendLayout();
            this.tlp_format.SuspendLayout();
            this.tlp_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_aussen
            // 
            this.tlp_aussen.ColumnCount = 1;
            this.tlp_aussen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_aussen.Controls.Add(this.lbl_meldung, 0, 0);
            this.tlp_aussen.Controls.Add(this.grb_format, 0, 1);
            this.tlp_aussen.Controls.Add(this.tlp_buttons, 0, 2);
            this.tlp_aussen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_aussen.Location = new System.Drawing.Point(0, 0);
            this.tlp_aussen.Name = "tlp_aussen";
            this.tlp_aussen.Padding = new System.Windows.Forms.Padding(10);
            this.tlp_aussen.RowCount = 3;
            this.tlp_aussen.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_aussen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_aussen.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_aussen.Size = new System.Drawing.Size(344, 171);
            this.tlp_aussen.TabIndex = 0;
            // 
            // lbl_meldung
            // 
            this.lbl_meldung.AutoSize = true;
            this.lbl_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_meldung.Name = "lbl_meldung";
            this.lbl_meldung.Size = new System.Drawing.Size(318, 13);
            this.lbl_meldung.TabIndex = 0;
            this.lbl_meldung.Text = "In welchem Format soll die E-Rechnung gespeichert werden?";
            // 
            // grb_format
            // 
            this.grb_format.Controls.Add(this.tlp_format);
            this.grb_format.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grb_format.Name = "grb_format";
            this.grb_format.TabIndex = 1;
            this.grb_format.TabStop = false;
            this.grb_format.Text = "Format";
            // 
            // tlp_format
            // 
            this.tlp_format.ColumnCount = 1;
            this.tlp_format.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_format.Controls.Add(this.rb_xrechnung, 0, 0);
            this.tlp_format.Controls.Add(this.rb_zugferd, 0, 1);
            this.tlp_format.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_format.Name = "tlp_format";
            this.tlp_format.RowCount = 2;
            this.tlp_format.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_format.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_format.TabIndex = 0;
            // 
            // rb_xrechnung
            // 
            this.rb_xrechnung.AutoSize = true;
            this.rb_xrechnung.Name = "rb_xrechnung";
            this.rb_xrechnung.TabIndex = 0;
            this.rb_xrechnung.TabStop = true;
            this.rb_xrechnung.Text = "XRechnung (UBL)";
            this.rb_xrechnung.UseVisualStyleBackColor = true;
            // 
            // rb_zugferd
            // 
            this.rb_zugferd.AutoSize = true;
            this.rb_zugferd.Name = "rb_zugferd";
            this.rb_zugferd.TabIndex = 1;
            this.rb_zugferd.TabStop = true;
            this.rb_zugferd.Text = "ZUGFeRD (CII)";
            this.rb_zugferd.UseVisualStyleBackColor = true;
            // 
            // tlp_buttons
            // 
            this.tlp_buttons.AutoSize = true;
            this.tlp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_buttons.ColumnCount = 3;
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.Controls.Add(this.btn_ok, 1, 0);
            this.tlp_buttons.Controls.Add(this.btn_abbrechen, 2, 0);
            this.tlp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_buttons.TabIndex = 2;
            // 
            // btn_ok
            // 
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(90, 25);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.Text = "OK";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // btn_abbrechen
            // 
            this.btn_abbrechen.Name = "btn_abbrechen";
            this.btn_abbrechen.Size = new System.Drawing.Size(90, 25);
            this.btn_abbrechen.TabIndex = 1;
            this.btn_abbrechen.Text = "Abbrechen";
            this.btn_abbrechen.UseVisualStyleBackColor = true;
            // 
            // frm_rechnung_speichern_optionen
            // 
            this.AcceptButton = this.btn_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_abbrechen;
            this.ClientSize = new System.Drawing.Size(344, 171);
            this.Controls.Add(this.tlp_aussen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_rechnung_speichern_optionen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "E-Rechnung speichern";
            this.tlp_aussen.ResumeLayout(false);
            this.tlp_aussen.PerformLayout();
            this.grb_format.ResumeLayout(false);
            this.tlp_format.ResumeLayout(false);
            this.tlp_format.PerformLayout();
            this.tlp_buttons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_aussen;
        private System.Windows.Forms.Label lbl_meldung;
        private System.Windows.Forms.GroupBox grb_format;
        private System.Windows.Forms.TableLayoutPanel tlp_format;
        internal System.Windows.Forms.RadioButton rb_xrechnung;
        internal System.Windows.Forms.RadioButton rb_zugferd;
        private System.Windows.Forms.TableLayoutPanel tlp_buttons;
        internal System.Windows.Forms.Button btn_ok;
        internal System.Windows.Forms.Button btn_abbrechen;
    }
}

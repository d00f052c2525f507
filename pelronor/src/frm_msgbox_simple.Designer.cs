namespace pelronor
{
    partial class frm_msgbox_simple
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
            this.tb_meldung = new System.Windows.Forms.TextBox();
            this.tlp_buttons = new System.Windows.Forms.TableLayoutPanel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.tlp_haupt.SuspendLayout();
            this.tlp_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_haupt
            // 
            this.tlp_haupt.BackColor = System.Drawing.Color.Transparent;
            this.tlp_haupt.ColumnCount = 1;
            this.tlp_haupt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_haupt.Controls.Add(this.tb_meldung, 0, 0);
            this.tlp_haupt.Controls.Add(this.tlp_buttons, 0, 1);
            this.tlp_haupt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_haupt.Location = new System.Drawing.Point(0, 0);
            this.tlp_haupt.Name = "tlp_haupt";
            this.tlp_haupt.Padding = new System.Windows.Forms.Padding(10);
            this.tlp_haupt.RowCount = 2;
            this.tlp_haupt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_haupt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlp_haupt.Size = new System.Drawing.Size(384, 161);
            this.tlp_haupt.TabIndex = 0;
            // 
            // tb_meldung
            // 
            this.tb_meldung.BackColor = System.Drawing.Color.White;
            this.tb_meldung.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_meldung.Location = new System.Drawing.Point(13, 13);
            this.tb_meldung.Multiline = true;
            this.tb_meldung.Name = "tb_meldung";
            this.tb_meldung.ReadOnly = true;
            this.tb_meldung.Size = new System.Drawing.Size(358, 100);
            this.tb_meldung.TabIndex = 1;
            this.tb_meldung.TabStop = false;
            this.tb_meldung.WordWrap = false;
            // 
            // tlp_buttons
            // 
            this.tlp_buttons.AutoSize = true;
            this.tlp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_buttons.ColumnCount = 2;
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlp_buttons.Controls.Add(this.btn_ok, 1, 0);
            this.tlp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_buttons.Location = new System.Drawing.Point(13, 119);
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tlp_buttons.Size = new System.Drawing.Size(358, 29);
            this.tlp_buttons.TabIndex = 0;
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
            // frm_msgbox_simple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 161);
            this.Controls.Add(this.tlp_haupt);
            this.MinimizeBox = false;
            this.Name = "frm_msgbox_simple";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "frm_msgbox_simple";
            this.tlp_haupt.ResumeLayout(false);
            this.tlp_haupt.PerformLayout();
            this.tlp_buttons.ResumeLayout(false);
            this.tlp_buttons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlp_haupt;
        private System.Windows.Forms.TextBox tb_meldung;
        private System.Windows.Forms.TableLayoutPanel tlp_buttons;
        private System.Windows.Forms.Button btn_ok;
    }
}

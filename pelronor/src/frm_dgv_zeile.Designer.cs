namespace pelronor
{
    partial class frm_dgv_zeile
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.tlp_elemente = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_unten = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_statuszeile = new System.Windows.Forms.Label();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_abbrechen = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.tlp_unten.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tlp_elemente);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(560, 335);
            this.panel1.TabIndex = 0;
            // 
            // tlp_elemente
            // 
            this.tlp_elemente.AutoSize = true;
            this.tlp_elemente.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_elemente.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlp_elemente.Location = new System.Drawing.Point(5, 5);
            this.tlp_elemente.Name = "tlp_elemente";
            this.tlp_elemente.Size = new System.Drawing.Size(550, 0);
            this.tlp_elemente.TabIndex = 0;
            // 
            // tlp_unten
            // 
            this.tlp_unten.AutoSize = true;
            this.tlp_unten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_unten.ColumnCount = 3;
            this.tlp_unten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_unten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_unten.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_unten.Controls.Add(this.lbl_statuszeile, 0, 0);
            this.tlp_unten.Controls.Add(this.btn_ok, 1, 0);
            this.tlp_unten.Controls.Add(this.btn_abbrechen, 2, 0);
            this.tlp_unten.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlp_unten.Location = new System.Drawing.Point(0, 335);
            this.tlp_unten.Name = "tlp_unten";
            this.tlp_unten.Padding = new System.Windows.Forms.Padding(5);
            this.tlp_unten.RowCount = 1;
            this.tlp_unten.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_unten.Size = new System.Drawing.Size(560, 41);
            this.tlp_unten.TabIndex = 1;
            // 
            // lbl_statuszeile
            // 
            this.lbl_statuszeile.AutoSize = true;
            this.lbl_statuszeile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_statuszeile.Name = "lbl_statuszeile";
            this.lbl_statuszeile.TabIndex = 0;
            this.lbl_statuszeile.Text = string.Empty;
            this.lbl_statuszeile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_ok
            // 
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(100, 25);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "Übernehmen";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // btn_abbrechen
            // 
            this.btn_abbrechen.Name = "btn_abbrechen";
            this.btn_abbrechen.Size = new System.Drawing.Size(100, 25);
            this.btn_abbrechen.TabIndex = 2;
            this.btn_abbrechen.Text = "Abbrechen";
            this.btn_abbrechen.UseVisualStyleBackColor = true;
            // 
            // frm_dgv_zeile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 376);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tlp_unten);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_dgv_zeile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tlp_unten.ResumeLayout(false);
            this.tlp_unten.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.TableLayoutPanel tlp_elemente;
        private System.Windows.Forms.TableLayoutPanel tlp_unten;
        internal System.Windows.Forms.Label lbl_statuszeile;
        internal System.Windows.Forms.Button btn_ok;
        internal System.Windows.Forms.Button btn_abbrechen;
    }
}

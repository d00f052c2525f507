namespace pelronor
{
    partial class frm_rechnung
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private System.Windows.Forms.Panel pnl_rechnung;
        private System.Windows.Forms.PictureBox pb_rechnung;
        private System.Windows.Forms.PrintPreviewControl ppc_vorschau;
        private System.Windows.Forms.ToolStrip ts_vorschau;
        private System.Windows.Forms.ToolStripButton tsb_seite_zurueck;
        private System.Windows.Forms.ToolStripButton tsb_seite_vor;
        private System.Windows.Forms.ToolStripSeparator tss_vorschau_01;
        private System.Windows.Forms.ToolStripButton tsb_eine_seite;
        private System.Windows.Forms.ToolStripButton tsb_zwei_seiten;
        private System.Windows.Forms.ToolStripButton tsb_vier_seiten;
        private System.Windows.Forms.ToolStripSeparator tss_vorschau_02;
        private System.Windows.Forms.ToolStripLabel tsl_seite;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnl_rechnung = new System.Windows.Forms.Panel();
            this.pb_rechnung = new System.Windows.Forms.PictureBox();
            this.ppc_vorschau = new System.Windows.Forms.PrintPreviewControl();
            this.ts_vorschau = new System.Windows.Forms.ToolStrip();
            this.tsb_seite_zurueck = new System.Windows.Forms.ToolStripButton();
            this.tsb_seite_vor = new System.Windows.Forms.ToolStripButton();
            this.tss_vorschau_01 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_eine_seite = new System.Windows.Forms.ToolStripButton();
            this.tsb_zwei_seiten = new System.Windows.Forms.ToolStripButton();
            this.tsb_vier_seiten = new System.Windows.Forms.ToolStripButton();
            this.tss_vorschau_02 = new System.Windows.Forms.ToolStripSeparator();
            this.tsl_seite = new System.Windows.Forms.ToolStripLabel();
            this.pnl_rechnung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_rechnung)).BeginInit();
            this.ts_vorschau.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_rechnung
            // 
            this.pnl_rechnung.AutoScroll = true;
            this.pnl_rechnung.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnl_rechnung.Controls.Add(this.pb_rechnung);
            this.pnl_rechnung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_rechnung.Location = new System.Drawing.Point(0, 25);
            this.pnl_rechnung.Name = "pnl_rechnung";
            this.pnl_rechnung.Size = new System.Drawing.Size(884, 636);
            this.pnl_rechnung.TabIndex = 0;
            // 
            // pb_rechnung
            // 
            this.pb_rechnung.BackColor = System.Drawing.Color.White;
            this.pb_rechnung.Location = new System.Drawing.Point(10, 10);
            this.pb_rechnung.Name = "pb_rechnung";
            this.pb_rechnung.Size = new System.Drawing.Size(794, 1123);
            this.pb_rechnung.TabIndex = 0;
            this.pb_rechnung.TabStop = false;
            // 
            // ppc_vorschau
            // 
            this.ppc_vorschau.AutoZoom = true;
            this.ppc_vorschau.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppc_vorschau.Location = new System.Drawing.Point(0, 50);
            this.ppc_vorschau.Name = "ppc_vorschau";
            this.ppc_vorschau.Size = new System.Drawing.Size(884, 611);
            this.ppc_vorschau.TabIndex = 1;
            this.ppc_vorschau.Visible = false;
            // 
            // ts_vorschau
            // 
            this.ts_vorschau.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ts_vorschau.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_seite_zurueck,
            this.tsb_seite_vor,
            this.tss_vorschau_01,
            this.tsb_eine_seite,
            this.tsb_zwei_seiten,
            this.tsb_vier_seiten,
            this.tss_vorschau_02,
            this.tsl_seite});
            this.ts_vorschau.Location = new System.Drawing.Point(0, 25);
            this.ts_vorschau.Name = "ts_vorschau";
            this.ts_vorschau.Size = new System.Drawing.Size(884, 25);
            this.ts_vorschau.TabIndex = 2;
            this.ts_vorschau.Visible = false;
            // 
            // tsb_seite_zurueck
            // 
            this.tsb_seite_zurueck.Name = "tsb_seite_zurueck";
            this.tsb_seite_zurueck.Text = "<";
            this.tsb_seite_zurueck.ToolTipText = "Vorherige Seite";
            // 
            // tsb_seite_vor
            // 
            this.tsb_seite_vor.Name = "tsb_seite_vor";
            this.tsb_seite_vor.Text = ">";
            this.tsb_seite_vor.ToolTipText = "Nächste Seite";
            // 
            // tsb_eine_seite
            // 
            this.tsb_eine_seite.Name = "tsb_eine_seite";
            this.tsb_eine_seite.Text = "1";
            this.tsb_eine_seite.ToolTipText = "Eine Seite";
            // 
            // tsb_zwei_seiten
            // 
            this.tsb_zwei_seiten.Name = "tsb_zwei_seiten";
            this.tsb_zwei_seiten.Text = "2";
            this.tsb_zwei_seiten.ToolTipText = "Zwei Seiten";
            // 
            // tsb_vier_seiten
            // 
            this.tsb_vier_seiten.Name = "tsb_vier_seiten";
            this.tsb_vier_seiten.Text = "4";
            this.tsb_vier_seiten.ToolTipText = "Vier Seiten";
            // 
            // tsl_seite
            // 
            this.tsl_seite.Name = "tsl_seite";
            this.tsl_seite.Text = "";
            // 
            // frm_rechnung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 661);
            this.Controls.Add(this.ppc_vorschau);
            this.Controls.Add(this.pnl_rechnung);
            this.Controls.Add(this.ts_vorschau);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = "frm_rechnung";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-Rechnung";
            this.pnl_rechnung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pb_rechnung)).EndInit();
            this.ts_vorschau.ResumeLayout(false);
            this.ts_vorschau.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

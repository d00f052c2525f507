namespace pelronor
{
    partial class frm_rechnung_erstellen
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

        private System.Windows.Forms.SplitContainer spc_haupt;
        private System.Windows.Forms.TreeView trv;
        private System.Windows.Forms.TableLayoutPanel tlp_rechts;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.FlowLayoutPanel flp_buttons;
        private System.Windows.Forms.Button btn_hinzufuegen;
        private System.Windows.Forms.Button btn_bearbeiten;
        private System.Windows.Forms.Button btn_loeschen;
        private System.Windows.Forms.Button btn_attribute;
        private System.Windows.Forms.Button btn_datenbank;
        private System.Windows.Forms.Label lbl_statuszeile;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.spc_haupt = new System.Windows.Forms.SplitContainer();
            this.trv = new System.Windows.Forms.TreeView();
            this.tlp_rechts = new System.Windows.Forms.TableLayoutPanel();
            this.tabs = new System.Windows.Forms.TabControl();
            this.flp_buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.btn_hinzufuegen = new System.Windows.Forms.Button();
            this.btn_bearbeiten = new System.Windows.Forms.Button();
            this.btn_loeschen = new System.Windows.Forms.Button();
            this.btn_attribute = new System.Windows.Forms.Button();
            this.btn_datenbank = new System.Windows.Forms.Button();
            this.lbl_statuszeile = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.spc_haupt)).BeginInit();
            this.spc_haupt.Panel1.SuspendLayout();
            this.spc_haupt.Panel2.SuspendLayout();
            this.spc_haupt.SuspendLayout();
            this.tlp_rechts.SuspendLayout();
            this.flp_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // spc_haupt
            // 
            this.spc_haupt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spc_haupt.Location = new System.Drawing.Point(0, 0);
            this.spc_haupt.Name = "spc_haupt";
            this.spc_haupt.Panel1.Controls.Add(this.trv);
            this.spc_haupt.Panel2.Controls.Add(this.tlp_rechts);
            this.spc_haupt.Size = new System.Drawing.Size(1184, 739);
            this.spc_haupt.SplitterDistance = 280;
            this.spc_haupt.TabIndex = 0;
            // 
            // trv
            // 
            this.trv.CheckBoxes = true;
            this.trv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trv.HideSelection = false;
            this.trv.Location = new System.Drawing.Point(0, 0);
            this.trv.Name = "trv";
            this.trv.Size = new System.Drawing.Size(280, 739);
            this.trv.TabIndex = 0;
            // 
            // tlp_rechts
            // 
            this.tlp_rechts.ColumnCount = 1;
            this.tlp_rechts.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_rechts.Controls.Add(this.tabs, 0, 0);
            this.tlp_rechts.Controls.Add(this.flp_buttons, 0, 1);
            this.tlp_rechts.Controls.Add(this.lbl_statuszeile, 0, 2);
            this.tlp_rechts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_rechts.Location = new System.Drawing.Point(0, 0);
            this.tlp_rechts.Name = "tlp_rechts";
            this.tlp_rechts.RowCount = 3;
            this.tlp_rechts.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_rechts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_rechts.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_rechts.Size = new System.Drawing.Size(900, 739);
            this.tlp_rechts.TabIndex = 0;
            // 
            // tabs
            // 
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Location = new System.Drawing.Point(3, 3);
            this.tabs.Name = "tabs";
            this.tabs.SelectedIndex = 0;
            this.tabs.Size = new System.Drawing.Size(894, 660);
            this.tabs.TabIndex = 0;
            // 
            // flp_buttons
            // 
            this.flp_buttons.AutoSize = true;
            this.flp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flp_buttons.Controls.Add(this.btn_hinzufuegen);
            this.flp_buttons.Controls.Add(this.btn_bearbeiten);
            this.flp_buttons.Controls.Add(this.btn_loeschen);
            this.flp_buttons.Controls.Add(this.btn_attribute);
            this.flp_buttons.Controls.Add(this.btn_datenbank);
            this.flp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flp_buttons.Name = "flp_buttons";
            this.flp_buttons.TabIndex = 1;
            // 
            // btn_hinzufuegen
            // 
            this.btn_hinzufuegen.AutoSize = true;
            this.btn_hinzufuegen.Name = "btn_hinzufuegen";
            this.btn_hinzufuegen.TabIndex = 0;
            this.btn_hinzufuegen.Text = "Hinzufügen ...";
            this.btn_hinzufuegen.UseVisualStyleBackColor = true;
            // 
            // btn_bearbeiten
            // 
            this.btn_bearbeiten.AutoSize = true;
            this.btn_bearbeiten.Name = "btn_bearbeiten";
            this.btn_bearbeiten.TabIndex = 1;
            this.btn_bearbeiten.Text = "Bearbeiten ...";
            this.btn_bearbeiten.UseVisualStyleBackColor = true;
            // 
            // btn_loeschen
            // 
            this.btn_loeschen.AutoSize = true;
            this.btn_loeschen.Name = "btn_loeschen";
            this.btn_loeschen.TabIndex = 2;
            this.btn_loeschen.Text = "Löschen";
            this.btn_loeschen.UseVisualStyleBackColor = true;
            // 
            // btn_attribute
            // 
            this.btn_attribute.AutoSize = true;
            this.btn_attribute.Name = "btn_attribute";
            this.btn_attribute.TabIndex = 3;
            this.btn_attribute.Text = "Attribute ...";
            this.btn_attribute.UseVisualStyleBackColor = true;
            // 
            // btn_datenbank
            // 
            this.btn_datenbank.AutoSize = true;
            this.btn_datenbank.Name = "btn_datenbank";
            this.btn_datenbank.TabIndex = 4;
            this.btn_datenbank.Text = "Aus Datenbank ...";
            this.btn_datenbank.UseVisualStyleBackColor = true;
            // 
            // lbl_statuszeile
            // 
            this.lbl_statuszeile.AutoSize = true;
            this.lbl_statuszeile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_statuszeile.Name = "lbl_statuszeile";
            this.lbl_statuszeile.TabIndex = 2;
            this.lbl_statuszeile.Text = "";
            // 
            // frm_rechnung_erstellen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.spc_haupt);
            this.Name = "frm_rechnung_erstellen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "E-Rechnung erstellen";
            this.spc_haupt.Panel1.ResumeLayout(false);
            this.spc_haupt.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spc_haupt)).EndInit();
            this.spc_haupt.ResumeLayout(false);
            this.tlp_rechts.ResumeLayout(false);
            this.tlp_rechts.PerformLayout();
            this.flp_buttons.ResumeLayout(false);
            this.flp_buttons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}

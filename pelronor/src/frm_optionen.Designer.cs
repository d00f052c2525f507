namespace pelronor
{
    partial class frm_optionen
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

        private System.Windows.Forms.TableLayoutPanel tlp_haupt;
        private System.Windows.Forms.TabControl tc_optionen;
        private System.Windows.Forms.TabPage tp_drucker;
        private System.Windows.Forms.TabPage tp_pfade;
        private System.Windows.Forms.TabPage tp_datenbank;
        private System.Windows.Forms.TabPage tp_archivierung;
        private System.Windows.Forms.TabPage tp_speichern;
        private System.Windows.Forms.TableLayoutPanel tlp_drucker;
        private System.Windows.Forms.TableLayoutPanel tlp_pfade;
        private System.Windows.Forms.TableLayoutPanel tlp_datenbank;
        private System.Windows.Forms.TableLayoutPanel tlp_archivierung;
        private System.Windows.Forms.TableLayoutPanel tlp_speichern;
        private System.Windows.Forms.Label lbl_standard_drucker;
        private System.Windows.Forms.ComboBox cob_standard_drucker;
        private System.Windows.Forms.Label lbl_pdf_ausgabe_pfad;
        private System.Windows.Forms.TextBox tb_pdf_ausgabe_pfad;
        private System.Windows.Forms.Button btn_pdf_ausgabe_pfad;
        private System.Windows.Forms.Label lbl_csv_ausgabe_pfad;
        private System.Windows.Forms.TextBox tb_csv_ausgabe_pfad;
        private System.Windows.Forms.Button btn_csv_ausgabe_pfad;
        private System.Windows.Forms.Label lbl_datenbank_ordner;
        private System.Windows.Forms.TextBox tb_datenbank_ordner;
        private System.Windows.Forms.Button btn_datenbank_ordner;
        private System.Windows.Forms.Label lbl_datenbank_backup_ordner;
        private System.Windows.Forms.TextBox tb_datenbank_backup_ordner;
        private System.Windows.Forms.Button btn_datenbank_backup_ordner;
        private System.Windows.Forms.Label lbl_archiv_ordner;
        private System.Windows.Forms.TextBox tb_archiv_ordner;
        private System.Windows.Forms.Button btn_archiv_ordner;
        private System.Windows.Forms.Label lbl_archiv_backup_ordner;
        private System.Windows.Forms.TextBox tb_archiv_backup_ordner;
        private System.Windows.Forms.Button btn_archiv_backup_ordner;
        private System.Windows.Forms.Label lbl_speichern_format;
        private System.Windows.Forms.RadioButton rb_speichern_individuell;
        private System.Windows.Forms.RadioButton rb_speichern_xrechnung;
        private System.Windows.Forms.RadioButton rb_speichern_zugferd;
        private System.Windows.Forms.TableLayoutPanel tlp_buttons;
        private System.Windows.Forms.Button btn_schliessen;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_haupt = new System.Windows.Forms.TableLayoutPanel();
            this.tc_optionen = new System.Windows.Forms.TabControl();
            this.tp_drucker = new System.Windows.Forms.TabPage();
            this.tp_pfade = new System.Windows.Forms.TabPage();
            this.tp_datenbank = new System.Windows.Forms.TabPage();
            this.tp_archivierung = new System.Windows.Forms.TabPage();
            this.tp_speichern = new System.Windows.Forms.TabPage();
            this.tlp_drucker = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_pfade = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_datenbank = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_archivierung = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_speichern = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_standard_drucker = new System.Windows.Forms.Label();
            this.cob_standard_drucker = new System.Windows.Forms.ComboBox();
            this.lbl_pdf_ausgabe_pfad = new System.Windows.Forms.Label();
            this.tb_pdf_ausgabe_pfad = new System.Windows.Forms.TextBox();
            this.btn_pdf_ausgabe_pfad = new System.Windows.Forms.Button();
            this.lbl_csv_ausgabe_pfad = new System.Windows.Forms.Label();
            this.tb_csv_ausgabe_pfad = new System.Windows.Forms.TextBox();
            this.btn_csv_ausgabe_pfad = new System.Windows.Forms.Button();
            this.lbl_datenbank_ordner = new System.Windows.Forms.Label();
            this.tb_datenbank_ordner = new System.Windows.Forms.TextBox();
            this.btn_datenbank_ordner = new System.Windows.Forms.Button();
            this.lbl_datenbank_backup_ordner = new System.Windows.Forms.Label();
            this.tb_datenbank_backup_ordner = new System.Windows.Forms.TextBox();
            this.btn_datenbank_backup_ordner = new System.Windows.Forms.Button();
            this.lbl_archiv_ordner = new System.Windows.Forms.Label();
            this.tb_archiv_ordner = new System.Windows.Forms.TextBox();
            this.btn_archiv_ordner = new System.Windows.Forms.Button();
            this.lbl_archiv_backup_ordner = new System.Windows.Forms.Label();
            this.tb_archiv_backup_ordner = new System.Windows.Forms.TextBox();
            this.btn_archiv_backup_ordner = new System.Windows.Forms.Button();
            this.lbl_speichern_format = new System.Windows.Forms.Label();
            this.rb_speichern_individuell = new System.Windows.Forms.RadioButton();
            this.rb_speichern_xrechnung = new System.Windows.Forms.RadioButton();
            this.rb_speichern_zugferd = new System.Windows.Forms.RadioButton();
            this.tlp_buttons = new System.Windows.Forms.TableLayoutPanel();
            this.btn_schliessen = new System.Windows.Forms.Button();
            this.tlp_haupt.SuspendLayout();
            this.tc_optionen.SuspendLayout();
            this.tp_drucker.SuspendLayout();
            this.tp_pfade.SuspendLayout();
            this.tp_datenbank.SuspendLayout();
            this.tp_archivierung.SuspendLayout();
            this.tp_speichern.SuspendLayout();
            this.tlp_drucker.SuspendLayout();
            this.tlp_pfade.SuspendLayout();
            this.tlp_datenbank.SuspendLayout();
            this.tlp_archivierung.SuspendLayout();
            this.tlp_speichern.SuspendLayout();
            this.tlp_buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_haupt
            // 
            this.tlp_haupt.ColumnCount = 1;
            this.tlp_haupt.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_haupt.Controls.Add(this.tc_optionen, 0, 0);
            this.tlp_haupt.Controls.Add(this.tlp_buttons, 0, 1);
            this.tlp_haupt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_haupt.Location = new System.Drawing.Point(0, 0);
            this.tlp_haupt.Name = "tlp_haupt";
            this.tlp_haupt.RowCount = 2;
            this.tlp_haupt.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_haupt.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_haupt.Size = new System.Drawing.Size(584, 261);
            this.tlp_haupt.TabIndex = 0;
            // 
            // tc_optionen
            // 
            this.tc_optionen.Controls.Add(this.tp_drucker);
            this.tc_optionen.Controls.Add(this.tp_pfade);
            this.tc_optionen.Controls.Add(this.tp_datenbank);
            this.tc_optionen.Controls.Add(this.tp_archivierung);
            this.tc_optionen.Controls.Add(this.tp_speichern);
            this.tc_optionen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tc_optionen.Name = "tc_optionen";
            this.tc_optionen.SelectedIndex = 0;
            this.tc_optionen.TabIndex = 0;
            // 
            // tp_drucker
            // 
            this.tp_drucker.Controls.Add(this.tlp_drucker);
            this.tp_drucker.Name = "tp_drucker";
            this.tp_drucker.Padding = new System.Windows.Forms.Padding(3);
            this.tp_drucker.Text = "Drucker";
            this.tp_drucker.UseVisualStyleBackColor = true;
            // 
            // tp_pfade
            // 
            this.tp_pfade.Controls.Add(this.tlp_pfade);
            this.tp_pfade.Name = "tp_pfade";
            this.tp_pfade.Padding = new System.Windows.Forms.Padding(3);
            this.tp_pfade.Text = "Pfade";
            this.tp_pfade.UseVisualStyleBackColor = true;
            // 
            // tp_datenbank
            // 
            this.tp_datenbank.Controls.Add(this.tlp_datenbank);
            this.tp_datenbank.Name = "tp_datenbank";
            this.tp_datenbank.Padding = new System.Windows.Forms.Padding(3);
            this.tp_datenbank.Text = "Datenbank";
            this.tp_datenbank.UseVisualStyleBackColor = true;
            // 
            // tp_archivierung
            // 
            this.tp_archivierung.Controls.Add(this.tlp_archivierung);
            this.tp_archivierung.Name = "tp_archivierung";
            this.tp_archivierung.Padding = new System.Windows.Forms.Padding(3);
            this.tp_archivierung.Text = "Archivierung";
            this.tp_archivierung.UseVisualStyleBackColor = true;
            // 
            // tp_speichern
            // 
            this.tp_speichern.Controls.Add(this.tlp_speichern);
            this.tp_speichern.Name = "tp_speichern";
            this.tp_speichern.Padding = new System.Windows.Forms.Padding(3);
            this.tp_speichern.Text = "Speichern";
            this.tp_speichern.UseVisualStyleBackColor = true;
            // 
            // tlp_drucker
            // 
            this.tlp_drucker.ColumnCount = 1;
            this.tlp_drucker.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_drucker.Controls.Add(this.lbl_standard_drucker, 0, 0);
            this.tlp_drucker.Controls.Add(this.cob_standard_drucker, 0, 1);
            this.tlp_drucker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_drucker.Name = "tlp_drucker";
            this.tlp_drucker.RowCount = 3;
            this.tlp_drucker.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_drucker.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_drucker.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_drucker.TabIndex = 0;
            // 
            // lbl_standard_drucker
            // 
            this.lbl_standard_drucker.AutoSize = true;
            this.lbl_standard_drucker.Name = "lbl_standard_drucker";
            this.lbl_standard_drucker.Text = "Standard Drucker:";
            // 
            // cob_standard_drucker
            // 
            this.cob_standard_drucker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cob_standard_drucker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cob_standard_drucker.Name = "cob_standard_drucker";
            this.cob_standard_drucker.TabIndex = 0;
            // 
            // tlp_pfade
            // 
            this.tlp_pfade.ColumnCount = 2;
            this.tlp_pfade.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_pfade.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_pfade.Controls.Add(this.lbl_pdf_ausgabe_pfad, 0, 0);
            this.tlp_pfade.Controls.Add(this.tb_pdf_ausgabe_pfad, 0, 1);
            this.tlp_pfade.Controls.Add(this.btn_pdf_ausgabe_pfad, 1, 1);
            this.tlp_pfade.Controls.Add(this.lbl_csv_ausgabe_pfad, 0, 2);
            this.tlp_pfade.Controls.Add(this.tb_csv_ausgabe_pfad, 0, 3);
            this.tlp_pfade.Controls.Add(this.btn_csv_ausgabe_pfad, 1, 3);
            this.tlp_pfade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_pfade.Name = "tlp_pfade";
            this.tlp_pfade.RowCount = 5;
            this.tlp_pfade.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_pfade.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_pfade.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_pfade.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_pfade.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_pfade.TabIndex = 0;
            // 
            // lbl_pdf_ausgabe_pfad
            // 
            this.lbl_pdf_ausgabe_pfad.AutoSize = true;
            this.lbl_pdf_ausgabe_pfad.Name = "lbl_pdf_ausgabe_pfad";
            this.lbl_pdf_ausgabe_pfad.Text = "pdf Ausgabe Pfad:";
            // 
            // tb_pdf_ausgabe_pfad
            // 
            this.tb_pdf_ausgabe_pfad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_pdf_ausgabe_pfad.Name = "tb_pdf_ausgabe_pfad";
            this.tb_pdf_ausgabe_pfad.ReadOnly = true;
            this.tb_pdf_ausgabe_pfad.TabIndex = 0;
            // 
            // btn_pdf_ausgabe_pfad
            // 
            this.btn_pdf_ausgabe_pfad.AutoSize = true;
            this.btn_pdf_ausgabe_pfad.Name = "btn_pdf_ausgabe_pfad";
            this.btn_pdf_ausgabe_pfad.TabIndex = 1;
            this.btn_pdf_ausgabe_pfad.Text = "...";
            this.btn_pdf_ausgabe_pfad.UseVisualStyleBackColor = true;
            // 
            // lbl_csv_ausgabe_pfad
            // 
            this.lbl_csv_ausgabe_pfad.AutoSize = true;
            this.lbl_csv_ausgabe_pfad.Name = "lbl_csv_ausgabe_pfad";
            this.lbl_csv_ausgabe_pfad.Text = "csv Ausgabe Pfad:";
            // 
            // tb_csv_ausgabe_pfad
            // 
            this.tb_csv_ausgabe_pfad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_csv_ausgabe_pfad.Name = "tb_csv_ausgabe_pfad";
            this.tb_csv_ausgabe_pfad.ReadOnly = true;
            this.tb_csv_ausgabe_pfad.TabIndex = 2;
            // 
            // btn_csv_ausgabe_pfad
            // 
            this.btn_csv_ausgabe_pfad.AutoSize = true;
            this.btn_csv_ausgabe_pfad.Name = "btn_csv_ausgabe_pfad";
            this.btn_csv_ausgabe_pfad.TabIndex = 3;
            this.btn_csv_ausgabe_pfad.Text = "...";
            this.btn_csv_ausgabe_pfad.UseVisualStyleBackColor = true;
            // 
            // tlp_datenbank
            // 
            this.tlp_datenbank.ColumnCount = 2;
            this.tlp_datenbank.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_datenbank.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_datenbank.Controls.Add(this.lbl_datenbank_ordner, 0, 0);
            this.tlp_datenbank.Controls.Add(this.tb_datenbank_ordner, 0, 1);
            this.tlp_datenbank.Controls.Add(this.btn_datenbank_ordner, 1, 1);
            this.tlp_datenbank.Controls.Add(this.lbl_datenbank_backup_ordner, 0, 2);
            this.tlp_datenbank.Controls.Add(this.tb_datenbank_backup_ordner, 0, 3);
            this.tlp_datenbank.Controls.Add(this.btn_datenbank_backup_ordner, 1, 3);
            this.tlp_datenbank.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_datenbank.Name = "tlp_datenbank";
            this.tlp_datenbank.RowCount = 5;
            this.tlp_datenbank.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_datenbank.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_datenbank.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_datenbank.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_datenbank.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_datenbank.TabIndex = 0;
            // 
            // lbl_datenbank_ordner
            // 
            this.lbl_datenbank_ordner.AutoSize = true;
            this.lbl_datenbank_ordner.Name = "lbl_datenbank_ordner";
            this.lbl_datenbank_ordner.Text = "Datenbank Verzeichnis:";
            // 
            // tb_datenbank_ordner
            // 
            this.tb_datenbank_ordner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_datenbank_ordner.Name = "tb_datenbank_ordner";
            this.tb_datenbank_ordner.ReadOnly = true;
            this.tb_datenbank_ordner.TabIndex = 0;
            // 
            // btn_datenbank_ordner
            // 
            this.btn_datenbank_ordner.AutoSize = true;
            this.btn_datenbank_ordner.Name = "btn_datenbank_ordner";
            this.btn_datenbank_ordner.TabIndex = 1;
            this.btn_datenbank_ordner.Text = "...";
            this.btn_datenbank_ordner.UseVisualStyleBackColor = true;
            // 
            // lbl_datenbank_backup_ordner
            // 
            this.lbl_datenbank_backup_ordner.AutoSize = true;
            this.lbl_datenbank_backup_ordner.Name = "lbl_datenbank_backup_ordner";
            this.lbl_datenbank_backup_ordner.Text = "Datenbank Backup Verzeichnis:";
            // 
            // tb_datenbank_backup_ordner
            // 
            this.tb_datenbank_backup_ordner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_datenbank_backup_ordner.Name = "tb_datenbank_backup_ordner";
            this.tb_datenbank_backup_ordner.ReadOnly = true;
            this.tb_datenbank_backup_ordner.TabIndex = 2;
            // 
            // btn_datenbank_backup_ordner
            // 
            this.btn_datenbank_backup_ordner.AutoSize = true;
            this.btn_datenbank_backup_ordner.Name = "btn_datenbank_backup_ordner";
            this.btn_datenbank_backup_ordner.TabIndex = 3;
            this.btn_datenbank_backup_ordner.Text = "...";
            this.btn_datenbank_backup_ordner.UseVisualStyleBackColor = true;
            // 
            // tlp_archivierung
            // 
            this.tlp_archivierung.ColumnCount = 2;
            this.tlp_archivierung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_archivierung.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_archivierung.Controls.Add(this.lbl_archiv_ordner, 0, 0);
            this.tlp_archivierung.Controls.Add(this.tb_archiv_ordner, 0, 1);
            this.tlp_archivierung.Controls.Add(this.btn_archiv_ordner, 1, 1);
            this.tlp_archivierung.Controls.Add(this.lbl_archiv_backup_ordner, 0, 2);
            this.tlp_archivierung.Controls.Add(this.tb_archiv_backup_ordner, 0, 3);
            this.tlp_archivierung.Controls.Add(this.btn_archiv_backup_ordner, 1, 3);
            this.tlp_archivierung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_archivierung.Name = "tlp_archivierung";
            this.tlp_archivierung.RowCount = 5;
            this.tlp_archivierung.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_archivierung.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_archivierung.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_archivierung.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_archivierung.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_archivierung.TabIndex = 0;
            // 
            // lbl_archiv_ordner
            // 
            this.lbl_archiv_ordner.AutoSize = true;
            this.lbl_archiv_ordner.Name = "lbl_archiv_ordner";
            this.lbl_archiv_ordner.Text = "Archiv Verzeichnis:";
            // 
            // tb_archiv_ordner
            // 
            this.tb_archiv_ordner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_archiv_ordner.Name = "tb_archiv_ordner";
            this.tb_archiv_ordner.ReadOnly = true;
            this.tb_archiv_ordner.TabIndex = 0;
            // 
            // btn_archiv_ordner
            // 
            this.btn_archiv_ordner.AutoSize = true;
            this.btn_archiv_ordner.Name = "btn_archiv_ordner";
            this.btn_archiv_ordner.TabIndex = 1;
            this.btn_archiv_ordner.Text = "...";
            this.btn_archiv_ordner.UseVisualStyleBackColor = true;
            // 
            // lbl_archiv_backup_ordner
            // 
            this.lbl_archiv_backup_ordner.AutoSize = true;
            this.lbl_archiv_backup_ordner.Name = "lbl_archiv_backup_ordner";
            this.lbl_archiv_backup_ordner.Text = "Archiv Backup Verzeichnis:";
            // 
            // tb_archiv_backup_ordner
            // 
            this.tb_archiv_backup_ordner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_archiv_backup_ordner.Name = "tb_archiv_backup_ordner";
            this.tb_archiv_backup_ordner.ReadOnly = true;
            this.tb_archiv_backup_ordner.TabIndex = 2;
            // 
            // btn_archiv_backup_ordner
            // 
            this.btn_archiv_backup_ordner.AutoSize = true;
            this.btn_archiv_backup_ordner.Name = "btn_archiv_backup_ordner";
            this.btn_archiv_backup_ordner.TabIndex = 3;
            this.btn_archiv_backup_ordner.Text = "...";
            this.btn_archiv_backup_ordner.UseVisualStyleBackColor = true;
            // 
            // tlp_speichern
            // 
            this.tlp_speichern.ColumnCount = 1;
            this.tlp_speichern.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_speichern.Controls.Add(this.lbl_speichern_format, 0, 0);
            this.tlp_speichern.Controls.Add(this.rb_speichern_individuell, 0, 1);
            this.tlp_speichern.Controls.Add(this.rb_speichern_xrechnung, 0, 2);
            this.tlp_speichern.Controls.Add(this.rb_speichern_zugferd, 0, 3);
            this.tlp_speichern.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_speichern.Name = "tlp_speichern";
            this.tlp_speichern.RowCount = 5;
            this.tlp_speichern.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_speichern.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_speichern.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_speichern.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_speichern.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_speichern.TabIndex = 0;
            // 
            // lbl_speichern_format
            // 
            this.lbl_speichern_format.AutoSize = true;
            this.lbl_speichern_format.Name = "lbl_speichern_format";
            this.lbl_speichern_format.Text = "E-Rechnung speichern im Format:";
            // 
            // rb_speichern_individuell
            // 
            this.rb_speichern_individuell.AutoSize = true;
            this.rb_speichern_individuell.Name = "rb_speichern_individuell";
            this.rb_speichern_individuell.TabIndex = 0;
            this.rb_speichern_individuell.Text = "Individuell (beim Speichern wählen)";
            this.rb_speichern_individuell.UseVisualStyleBackColor = true;
            // 
            // rb_speichern_xrechnung
            // 
            this.rb_speichern_xrechnung.AutoSize = true;
            this.rb_speichern_xrechnung.Name = "rb_speichern_xrechnung";
            this.rb_speichern_xrechnung.TabIndex = 1;
            this.rb_speichern_xrechnung.Text = "XRechnung";
            this.rb_speichern_xrechnung.UseVisualStyleBackColor = true;
            // 
            // rb_speichern_zugferd
            // 
            this.rb_speichern_zugferd.AutoSize = true;
            this.rb_speichern_zugferd.Name = "rb_speichern_zugferd";
            this.rb_speichern_zugferd.TabIndex = 2;
            this.rb_speichern_zugferd.Text = "ZUGFeRD";
            this.rb_speichern_zugferd.UseVisualStyleBackColor = true;
            // 
            // tlp_buttons
            // 
            this.tlp_buttons.AutoSize = true;
            this.tlp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_buttons.ColumnCount = 2;
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.Controls.Add(this.btn_schliessen, 1, 0);
            this.tlp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_buttons.TabIndex = 1;
            // 
            // btn_schliessen
            // 
            this.btn_schliessen.AutoSize = true;
            this.btn_schliessen.Name = "btn_schliessen";
            this.btn_schliessen.TabIndex = 0;
            this.btn_schliessen.Text = "Schliessen";
            this.btn_schliessen.UseVisualStyleBackColor = true;
            // 
            // frm_optionen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 261);
            this.Controls.Add(this.tlp_haupt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_optionen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Optionen";
            this.tlp_haupt.ResumeLayout(false);
            this.tlp_haupt.PerformLayout();
            this.tc_optionen.ResumeLayout(false);
            this.tp_drucker.ResumeLayout(false);
            this.tp_pfade.ResumeLayout(false);
            this.tp_datenbank.ResumeLayout(false);
            this.tp_archivierung.ResumeLayout(false);
            this.tp_speichern.ResumeLayout(false);
            this.tlp_drucker.ResumeLayout(false);
            this.tlp_drucker.PerformLayout();
            this.tlp_pfade.ResumeLayout(false);
            this.tlp_pfade.PerformLayout();
            this.tlp_datenbank.ResumeLayout(false);
            this.tlp_datenbank.PerformLayout();
            this.tlp_archivierung.ResumeLayout(false);
            this.tlp_archivierung.PerformLayout();
            this.tlp_speichern.ResumeLayout(false);
            this.tlp_speichern.PerformLayout();
            this.tlp_buttons.ResumeLayout(false);
            this.tlp_buttons.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

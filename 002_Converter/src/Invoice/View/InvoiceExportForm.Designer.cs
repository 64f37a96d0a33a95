using System.Drawing;
using System.Windows.Forms;

namespace Converter.Invoice.View
{
    partial class InvoiceExportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnExport;
        private Button btnCancel;
        private ProgressBar prgExport;
        private TableLayoutPanel tableLayoutPanel3;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel4;
        private FlowLayoutPanel flowLayoutPanel2;
        private Label label1;
        private TextBox tbxAnalyticsNumber;
        private CheckBox cbxCashAccounting;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private TableLayoutPanel tableLayoutPanel7;
        private TextBox tbxNegativeRoundingLedgerAccount;
        private Label lblNegativeRoundingLedgerAccountLabel;
        private TextBox tbxCustomerLedgerAccount;
        private Label lblCustomerLedgerAccount;
        private Label lblCustomerJournal;
        private TextBox tbxCustomerJournal;
        private Label lblPositiveRoundingLedgerAccount;
        private TextBox tbxPositiveRoundingLedgerAccount;
        private TableLayoutPanel tableLayoutPanel8;
        private CheckBox cbxImportToCashOnHandJournalCheckBox;
        private TableLayoutPanel tableLayoutPanel9;
        private TextBox tbxCashOnHandLedgerAccount;
        private Label cashOnHandJournalLabel;
        private Label cashOnHandLedgerAcountLabel;
        private TextBox tbxCashOnHandJournal;
        private Button btnSetMethodOfPayments;
        private Label lblInfo;
        private TableLayoutPanel tableLayoutPanel10;
        private RadioButton rbtnRevenueBrokenDownByVATKey;
        private RadioButton rbtnRevenueBrokenDownByMethodOfPayments;
        private Button btnRevenueBrokenDownByVatKey;
        private Button btnRevenueBrokenDownByMethodOfPayments;
        private GroupBox groupBox3;
        private RadioButton rbtnOnlyCashInvoicesPtgszlah;
        private RadioButton rbtnAllInvoicesPtgszlah;
        private RadioButton rbtnNoPtgszlah;
        private TableLayoutPanel tableLayoutPanel11;
        private ToolTip toolTip;
        private CheckBox cbxUniqueCustomerLedgerAccount;
        private GroupBox groupBox4;
        private TableLayoutPanel tableLayoutPanel12;
        private Label lbl27VATCollector;
        private TextBox tbx27VATCollector;
        private Label lbl18VATCollector;
        private TextBox tbx18VATCollector;
        private Label lbl5VatCollector;
        private TextBox tbx5VATCollector;
        private Label lbl0VATCollector;
        private TextBox tbx0VATCollector;
        private Label label2;
        private Label label3;
        private Label lbl27AdvanceVATCollector;
        private TextBox tbx27AdvanceVATCollector;
        private Label lbl18AdvanceVATCollector;
        private TextBox tbx18AdvanceVATCollector;
        private Label lbl5AdvanceVATCollector;
        private TextBox tbx5AdvanceVATCollector;
        private Label lbl0AdvanceVATCollector;
        private TextBox tbx0AdvanceVATCollector;
        private CheckBox cbxExemptTaxPayer;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceExportForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.prgExport = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxAnalyticsNumber = new System.Windows.Forms.TextBox();
            this.cbxCashAccounting = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnOnlyCashInvoicesPtgszlah = new System.Windows.Forms.RadioButton();
            this.rbtnNoPtgszlah = new System.Windows.Forms.RadioButton();
            this.rbtnAllInvoicesPtgszlah = new System.Windows.Forms.RadioButton();
            this.cbxExemptTaxPayer = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tbxNegativeRoundingLedgerAccount = new System.Windows.Forms.TextBox();
            this.lblNegativeRoundingLedgerAccountLabel = new System.Windows.Forms.Label();
            this.tbxCustomerLedgerAccount = new System.Windows.Forms.TextBox();
            this.lblCustomerLedgerAccount = new System.Windows.Forms.Label();
            this.lblCustomerJournal = new System.Windows.Forms.Label();
            this.tbxCustomerJournal = new System.Windows.Forms.TextBox();
            this.lblPositiveRoundingLedgerAccount = new System.Windows.Forms.Label();
            this.tbxPositiveRoundingLedgerAccount = new System.Windows.Forms.TextBox();
            this.cbxUniqueCustomerLedgerAccount = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.cbxImportToCashOnHandJournalCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tbxCashOnHandLedgerAccount = new System.Windows.Forms.TextBox();
            this.cashOnHandJournalLabel = new System.Windows.Forms.Label();
            this.cashOnHandLedgerAcountLabel = new System.Windows.Forms.Label();
            this.tbxCashOnHandJournal = new System.Windows.Forms.TextBox();
            this.btnSetMethodOfPayments = new System.Windows.Forms.Button();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.rbtnRevenueBrokenDownByVATKey = new System.Windows.Forms.RadioButton();
            this.rbtnRevenueBrokenDownByMethodOfPayments = new System.Windows.Forms.RadioButton();
            this.btnRevenueBrokenDownByVatKey = new System.Windows.Forms.Button();
            this.btnRevenueBrokenDownByMethodOfPayments = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl27VATCollector = new System.Windows.Forms.Label();
            this.tbx27VATCollector = new System.Windows.Forms.TextBox();
            this.lbl18VATCollector = new System.Windows.Forms.Label();
            this.tbx18VATCollector = new System.Windows.Forms.TextBox();
            this.lbl5VatCollector = new System.Windows.Forms.Label();
            this.tbx5VATCollector = new System.Windows.Forms.TextBox();
            this.lbl0VATCollector = new System.Windows.Forms.Label();
            this.tbx0VATCollector = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbl27AdvanceVATCollector = new System.Windows.Forms.Label();
            this.tbx27AdvanceVATCollector = new System.Windows.Forms.TextBox();
            this.lbl18AdvanceVATCollector = new System.Windows.Forms.Label();
            this.tbx18AdvanceVATCollector = new System.Windows.Forms.TextBox();
            this.lbl5AdvanceVATCollector = new System.Windows.Forms.Label();
            this.tbx5AdvanceVATCollector = new System.Windows.Forms.TextBox();
            this.lbl0AdvanceVATCollector = new System.Windows.Forms.Label();
            this.tbx0AdvanceVATCollector = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(504, 621);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.flowLayoutPanel1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.prgExport, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 580);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(498, 38);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.btnExport);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(148, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(347, 32);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // btnExport
            // 
            this.btnExport.AutoSize = true;
            this.btnExport.Location = new System.Drawing.Point(3, 3);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(241, 26);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Feladási fájlok létrehozása (Ctrl + Ent)";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.BtnCreateExportFiles_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new System.Drawing.Point(250, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 26);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Mégse (Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // prgExport
            // 
            this.prgExport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.prgExport.Location = new System.Drawing.Point(2, 9);
            this.prgExport.Margin = new System.Windows.Forms.Padding(2);
            this.prgExport.Name = "prgExport";
            this.prgExport.Size = new System.Drawing.Size(75, 19);
            this.prgExport.TabIndex = 1;
            this.prgExport.Visible = false;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoScroll = true;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(500, 573);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.AutoSize = true;
            this.groupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox1.Controls.Add(this.tableLayoutPanel4);
            this.groupBox1.Location = new System.Drawing.Point(2, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(280, 207);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Analitika beállítása";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.flowLayoutPanel2, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.cbxCashAccounting, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.groupBox3, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.cbxExemptTaxPayer, 0, 2);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(4, 17);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 4;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(273, 174);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.label1);
            this.flowLayoutPanel2.Controls.Add(this.tbxAnalyticsNumber);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(2, 2);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(2);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(191, 24);
            this.flowLayoutPanel2.TabIndex = 0;
            this.flowLayoutPanel2.WrapContents = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 5);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Kezdő számla sorszám:";
            // 
            // tbxAnalyticsNumber
            // 
            this.tbxAnalyticsNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.tbxAnalyticsNumber.Location = new System.Drawing.Point(122, 2);
            this.tbxAnalyticsNumber.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbxAnalyticsNumber.MaxLength = 7;
            this.tbxAnalyticsNumber.Name = "tbxAnalyticsNumber";
            this.tbxAnalyticsNumber.ShortcutsEnabled = false;
            this.tbxAnalyticsNumber.Size = new System.Drawing.Size(54, 20);
            this.tbxAnalyticsNumber.TabIndex = 1;
            this.tbxAnalyticsNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip.SetToolTip(this.tbxAnalyticsNumber, resources.GetString("tbxAnalyticsNumber.ToolTip"));
            // 
            // cbxCashAccounting
            // 
            this.cbxCashAccounting.AutoSize = true;
            this.cbxCashAccounting.Location = new System.Drawing.Point(2, 30);
            this.cbxCashAccounting.Margin = new System.Windows.Forms.Padding(2);
            this.cbxCashAccounting.Name = "cbxPenzforgalmiAfa";
            this.cbxCashAccounting.Size = new System.Drawing.Size(201, 17);
            this.cbxCashAccounting.TabIndex = 0;
            this.cbxCashAccounting.Text = "A cég pénzforgalmi áfa szerint adózik";
            this.toolTip.SetToolTip(this.cbxCashAccounting, "Ha a könyvelt cég pénzforgalmi áfás, akkor pipálja ki a kis négyzetet. Ha nem pén" +
        "zforgalmi áfás, akkor ezzel nincs teendője.");
            this.cbxCashAccounting.UseVisualStyleBackColor = true;
            this.cbxCashAccounting.CheckedChanged += new System.EventHandler(this.CbxPenzforgalmiAfa_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.AutoSize = true;
            this.groupBox3.Controls.Add(this.tableLayoutPanel11);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(2, 72);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox3.Size = new System.Drawing.Size(269, 100);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "PTGSZLAH adatszolgáltatás";
            // 
            // tableLayoutPanel11
            // 
            this.tableLayoutPanel11.AutoSize = true;
            this.tableLayoutPanel11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel11.ColumnCount = 1;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel11.Controls.Add(this.rbtnOnlyCashInvoicesPtgszlah, 0, 2);
            this.tableLayoutPanel11.Controls.Add(this.rbtnNoPtgszlah, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.rbtnAllInvoicesPtgszlah, 0, 1);
            this.tableLayoutPanel11.Location = new System.Drawing.Point(5, 21);
            this.tableLayoutPanel11.Margin = new System.Windows.Forms.Padding(1);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 3;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel11.Size = new System.Drawing.Size(261, 63);
            this.tableLayoutPanel11.TabIndex = 0;
            // 
            // rbtnOnlyCashInvoicesPtgszlah
            // 
            this.rbtnOnlyCashInvoicesPtgszlah.AutoSize = true;
            this.rbtnOnlyCashInvoicesPtgszlah.Location = new System.Drawing.Point(2, 44);
            this.rbtnOnlyCashInvoicesPtgszlah.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnOnlyCashInvoicesPtgszlah.Name = "rbtnOnlyCashInvoicesPtgszlah";
            this.rbtnOnlyCashInvoicesPtgszlah.Size = new System.Drawing.Size(257, 17);
            this.rbtnOnlyCashInvoicesPtgszlah.TabIndex = 2;
            this.rbtnOnlyCashInvoicesPtgszlah.Text = "PTGSZLAH jelölés csak készpénzes számlákhoz";
            this.toolTip.SetToolTip(this.rbtnOnlyCashInvoicesPtgszlah, resources.GetString("rbtnOnlyCashInvoicesPtgszlah.ToolTip"));
            this.rbtnOnlyCashInvoicesPtgszlah.UseVisualStyleBackColor = true;
            // 
            // rbtnNoPtgszlah
            // 
            this.rbtnNoPtgszlah.AutoSize = true;
            this.rbtnNoPtgszlah.Checked = true;
            this.rbtnNoPtgszlah.Location = new System.Drawing.Point(2, 2);
            this.rbtnNoPtgszlah.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnNoPtgszlah.Name = "rbtnNoPtgszlah";
            this.rbtnNoPtgszlah.Size = new System.Drawing.Size(50, 17);
            this.rbtnNoPtgszlah.TabIndex = 0;
            this.rbtnNoPtgszlah.TabStop = true;
            this.rbtnNoPtgszlah.Text = "nincs";
            this.rbtnNoPtgszlah.UseVisualStyleBackColor = true;
            // 
            // rbtnAllInvoicesPtgszlah
            // 
            this.rbtnAllInvoicesPtgszlah.AutoSize = true;
            this.rbtnAllInvoicesPtgszlah.Location = new System.Drawing.Point(2, 23);
            this.rbtnAllInvoicesPtgszlah.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnAllInvoicesPtgszlah.Name = "rbtnAllInvoicesPtgszlah";
            this.rbtnAllInvoicesPtgszlah.Size = new System.Drawing.Size(203, 17);
            this.rbtnAllInvoicesPtgszlah.TabIndex = 1;
            this.rbtnAllInvoicesPtgszlah.Text = "PTGSZLAH jelölés minden számlához";
            this.toolTip.SetToolTip(this.rbtnAllInvoicesPtgszlah, "A program minden számlát az 1 kódú pénzfelvételi hely azonosítóval ad fel.\r\nA pén" +
        "zfelvételi helynek rögzítve kell lennie a könyvelő programban.");
            this.rbtnAllInvoicesPtgszlah.UseVisualStyleBackColor = true;
            // 
            // cbxExemptTaxPayer
            // 
            this.cbxExemptTaxPayer.AutoSize = true;
            this.cbxExemptTaxPayer.Location = new System.Drawing.Point(2, 51);
            this.cbxExemptTaxPayer.Margin = new System.Windows.Forms.Padding(2);
            this.cbxExemptTaxPayer.Name = "cbxExemptTaxPayer";
            this.cbxExemptTaxPayer.Size = new System.Drawing.Size(109, 17);
            this.cbxExemptTaxPayer.TabIndex = 1;
            this.cbxExemptTaxPayer.Text = "Alanyi adómentes";
            this.cbxExemptTaxPayer.UseVisualStyleBackColor = true;
            this.cbxExemptTaxPayer.CheckedChanged += new System.EventHandler(this.CbxExemptTaxPayer_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.AutoSize = true;
            this.groupBox2.Controls.Add(this.tableLayoutPanel5);
            this.groupBox2.Location = new System.Drawing.Point(2, 213);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(490, 333);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Könyvelés beállítása";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.AutoSize = true;
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.Controls.Add(this.lblInfo, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel6, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel10, 0, 2);
            this.tableLayoutPanel5.Controls.Add(this.groupBox4, 0, 3);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(7, 17);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(479, 299);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblInfo.ForeColor = System.Drawing.Color.Red;
            this.lblInfo.Location = new System.Drawing.Point(2, 125);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(475, 26);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Az árbevétel fizetési mód szerint nem bontható, mert a beolvasott xml fájl nem\r\ntar" +
    "talmazza a fizetési módokat!";
            this.lblInfo.Visible = false;
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.AutoSize = true;
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel8, 1, 0);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.Size = new System.Drawing.Size(475, 121);
            this.tableLayoutPanel6.TabIndex = 0;
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.tbxNegativeRoundingLedgerAccount, 1, 4);
            this.tableLayoutPanel7.Controls.Add(this.lblNegativeRoundingLedgerAccountLabel, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.tbxCustomerLedgerAccount, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.lblCustomerLedgerAccount, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.lblCustomerJournal, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.tbxCustomerJournal, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblPositiveRoundingLedgerAccount, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.tbxPositiveRoundingLedgerAccount, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.cbxUniqueCustomerLedgerAccount, 0, 1);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 5;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.Size = new System.Drawing.Size(241, 117);
            this.tableLayoutPanel7.TabIndex = 0;
            // 
            // tbxNegativeRoundingLedgerAccount
            // 
            this.tbxNegativeRoundingLedgerAccount.Enabled = false;
            this.tbxNegativeRoundingLedgerAccount.Location = new System.Drawing.Point(172, 95);
            this.tbxNegativeRoundingLedgerAccount.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbxNegativeRoundingLedgerAccount.MaxLength = 8;
            this.tbxNegativeRoundingLedgerAccount.Name = "tbxNegativeRoundingLedgerAccount";
            this.tbxNegativeRoundingLedgerAccount.ShortcutsEnabled = false;
            this.tbxNegativeRoundingLedgerAccount.Size = new System.Drawing.Size(54, 20);
            this.tbxNegativeRoundingLedgerAccount.TabIndex = 7;
            this.tbxNegativeRoundingLedgerAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblNegativeRoundingLedgerAccountLabel
            // 
            this.lblNegativeRoundingLedgerAccountLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblNegativeRoundingLedgerAccountLabel.AutoSize = true;
            this.lblNegativeRoundingLedgerAccountLabel.Enabled = false;
            this.lblNegativeRoundingLedgerAccountLabel.Location = new System.Drawing.Point(2, 98);
            this.lblNegativeRoundingLedgerAccountLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblNegativeRoundingLedgerAccountLabel.Name = "lblNegativeRoundingLedgerAccountLabel";
            this.lblNegativeRoundingLedgerAccountLabel.Size = new System.Drawing.Size(166, 13);
            this.lblNegativeRoundingLedgerAccountLabel.TabIndex = 6;
            this.lblNegativeRoundingLedgerAccountLabel.Text = "Kerekítés veszteség főkönyvi sz.:";
            // 
            // tbxCustomerLedgerAccount
            // 
            this.tbxCustomerLedgerAccount.Enabled = false;
            this.tbxCustomerLedgerAccount.Location = new System.Drawing.Point(172, 47);
            this.tbxCustomerLedgerAccount.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbxCustomerLedgerAccount.MaxLength = 8;
            this.tbxCustomerLedgerAccount.Name = "tbxCustomerLedgerAccount";
            this.tbxCustomerLedgerAccount.ShortcutsEnabled = false;
            this.tbxCustomerLedgerAccount.Size = new System.Drawing.Size(54, 20);
            this.tbxCustomerLedgerAccount.TabIndex = 3;
            this.tbxCustomerLedgerAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCustomerLedgerAccount
            // 
            this.lblCustomerLedgerAccount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCustomerLedgerAccount.AutoSize = true;
            this.lblCustomerLedgerAccount.Enabled = false;
            this.lblCustomerLedgerAccount.Location = new System.Drawing.Point(15, 50);
            this.lblCustomerLedgerAccount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCustomerLedgerAccount.Name = "lblCustomerLedgerAccount";
            this.lblCustomerLedgerAccount.Size = new System.Drawing.Size(153, 13);
            this.lblCustomerLedgerAccount.TabIndex = 2;
            this.lblCustomerLedgerAccount.Text = "Belföldi vevők főkönyvi száma:";
            // 
            // lblCustomerJournal
            // 
            this.lblCustomerJournal.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCustomerJournal.AutoSize = true;
            this.lblCustomerJournal.Enabled = false;
            this.lblCustomerJournal.Location = new System.Drawing.Point(104, 5);
            this.lblCustomerJournal.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCustomerJournal.Name = "lblCustomerJournal";
            this.lblCustomerJournal.Size = new System.Drawing.Size(64, 13);
            this.lblCustomerJournal.TabIndex = 0;
            this.lblCustomerJournal.Text = "Vevő napló:";
            // 
            // tbxCustomerJournal
            // 
            this.tbxCustomerJournal.Enabled = false;
            this.tbxCustomerJournal.Location = new System.Drawing.Point(172, 2);
            this.tbxCustomerJournal.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbxCustomerJournal.MaxLength = 1;
            this.tbxCustomerJournal.Name = "tbxCustomerJournal";
            this.tbxCustomerJournal.ShortcutsEnabled = false;
            this.tbxCustomerJournal.Size = new System.Drawing.Size(24, 20);
            this.tbxCustomerJournal.TabIndex = 1;
            this.tbxCustomerJournal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPositiveRoundingLedgerAccount
            // 
            this.lblPositiveRoundingLedgerAccount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPositiveRoundingLedgerAccount.AutoSize = true;
            this.lblPositiveRoundingLedgerAccount.Enabled = false;
            this.lblPositiveRoundingLedgerAccount.Location = new System.Drawing.Point(7, 74);
            this.lblPositiveRoundingLedgerAccount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblPositiveRoundingLedgerAccount.Name = "lblPositiveRoundingLedgerAccount";
            this.lblPositiveRoundingLedgerAccount.Size = new System.Drawing.Size(161, 13);
            this.lblPositiveRoundingLedgerAccount.TabIndex = 4;
            this.lblPositiveRoundingLedgerAccount.Text = "Kerekítés nyereség főkönyvi sz.:";
            // 
            // tbxPositiveRoundingLedgerAccount
            // 
            this.tbxPositiveRoundingLedgerAccount.Enabled = false;
            this.tbxPositiveRoundingLedgerAccount.Location = new System.Drawing.Point(172, 71);
            this.tbxPositiveRoundingLedgerAccount.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbxPositiveRoundingLedgerAccount.MaxLength = 8;
            this.tbxPositiveRoundingLedgerAccount.Name = "tbxPositiveRoundingLedgerAccount";
            this.tbxPositiveRoundingLedgerAccount.ShortcutsEnabled = false;
            this.tbxPositiveRoundingLedgerAccount.Size = new System.Drawing.Size(54, 20);
            this.tbxPositiveRoundingLedgerAccount.TabIndex = 5;
            this.tbxPositiveRoundingLedgerAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbxUniqueCustomerLedgerAccount
            // 
            this.cbxUniqueCustomerLedgerAccount.AutoSize = true;
            this.cbxUniqueCustomerLedgerAccount.Location = new System.Drawing.Point(2, 26);
            this.cbxUniqueCustomerLedgerAccount.Margin = new System.Windows.Forms.Padding(2);
            this.cbxUniqueCustomerLedgerAccount.Name = "cbxUniqueCustomerLedgerAccount";
            this.cbxUniqueCustomerLedgerAccount.Size = new System.Drawing.Size(155, 17);
            this.cbxUniqueCustomerLedgerAccount.TabIndex = 8;
            this.cbxUniqueCustomerLedgerAccount.Text = "Egyedi vevő főkönyvi szám";
            this.toolTip.SetToolTip(this.cbxUniqueCustomerLedgerAccount, "Jelölése esetén a program a megadott belföldi vevők főkönyvi számból\r\nés a vevő k" +
        "ódjából egyedi főkönyvi számla számot képez.");
            this.cbxUniqueCustomerLedgerAccount.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.ColumnCount = 1;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.cbxImportToCashOnHandJournalCheckBox, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel9, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.btnSetMethodOfPayments, 0, 2);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(247, 2);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 3;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel8.Size = new System.Drawing.Size(226, 103);
            this.tableLayoutPanel8.TabIndex = 1;
            // 
            // cbxImportToCashOnHandJournalCheckBox
            // 
            this.cbxImportToCashOnHandJournalCheckBox.AutoSize = true;
            this.cbxImportToCashOnHandJournalCheckBox.Enabled = false;
            this.cbxImportToCashOnHandJournalCheckBox.Location = new System.Drawing.Point(2, 2);
            this.cbxImportToCashOnHandJournalCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.cbxImportToCashOnHandJournalCheckBox.Name = "cbxImportToCashOnHandJournalCheckBox";
            this.cbxImportToCashOnHandJournalCheckBox.Size = new System.Drawing.Size(123, 17);
            this.cbxImportToCashOnHandJournalCheckBox.TabIndex = 0;
            this.cbxImportToCashOnHandJournalCheckBox.Text = "Feladás pénztárba is";
            this.cbxImportToCashOnHandJournalCheckBox.UseVisualStyleBackColor = true;
            this.cbxImportToCashOnHandJournalCheckBox.CheckedChanged += new System.EventHandler(this.ImportToCashOnHandJournal_CheckedChanged);
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.AutoSize = true;
            this.tableLayoutPanel9.ColumnCount = 2;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel9.Controls.Add(this.tbxCashOnHandLedgerAccount, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.cashOnHandJournalLabel, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.cashOnHandLedgerAcountLabel, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.tbxCashOnHandJournal, 1, 0);
            this.tableLayoutPanel9.Location = new System.Drawing.Point(2, 23);
            this.tableLayoutPanel9.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 2;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel9.Size = new System.Drawing.Size(180, 48);
            this.tableLayoutPanel9.TabIndex = 1;
            // 
            // tbxCashOnHandLedgerAccount
            // 
            this.tbxCashOnHandLedgerAccount.Enabled = false;
            this.tbxCashOnHandLedgerAccount.Location = new System.Drawing.Point(111, 26);
            this.tbxCashOnHandLedgerAccount.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbxCashOnHandLedgerAccount.MaxLength = 8;
            this.tbxCashOnHandLedgerAccount.Name = "tbxCashOnHandLedgerAccount";
            this.tbxCashOnHandLedgerAccount.ShortcutsEnabled = false;
            this.tbxCashOnHandLedgerAccount.Size = new System.Drawing.Size(54, 20);
            this.tbxCashOnHandLedgerAccount.TabIndex = 3;
            this.tbxCashOnHandLedgerAccount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cashOnHandJournalLabel
            // 
            this.cashOnHandJournalLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cashOnHandJournalLabel.AutoSize = true;
            this.cashOnHandJournalLabel.Enabled = false;
            this.cashOnHandJournalLabel.Location = new System.Drawing.Point(32, 5);
            this.cashOnHandJournalLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cashOnHandJournalLabel.Name = "cashOnHandJournalLabel";
            this.cashOnHandJournalLabel.Size = new System.Drawing.Size(75, 13);
            this.cashOnHandJournalLabel.TabIndex = 0;
            this.cashOnHandJournalLabel.Text = "Pénztár napló:";
            // 
            // cashOnHandLedgerAcountLabel
            // 
            this.cashOnHandLedgerAcountLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cashOnHandLedgerAcountLabel.AutoSize = true;
            this.cashOnHandLedgerAcountLabel.Enabled = false;
            this.cashOnHandLedgerAcountLabel.Location = new System.Drawing.Point(2, 29);
            this.cashOnHandLedgerAcountLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.cashOnHandLedgerAcountLabel.Name = "cashOnHandLedgerAcountLabel";
            this.cashOnHandLedgerAcountLabel.Size = new System.Drawing.Size(105, 13);
            this.cashOnHandLedgerAcountLabel.TabIndex = 1;
            this.cashOnHandLedgerAcountLabel.Text = "Pénztár főkönyvi sz.:";
            // 
            // tbxCashOnHandJournal
            // 
            this.tbxCashOnHandJournal.Enabled = false;
            this.tbxCashOnHandJournal.Location = new System.Drawing.Point(111, 2);
            this.tbxCashOnHandJournal.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbxCashOnHandJournal.MaxLength = 1;
            this.tbxCashOnHandJournal.Name = "tbxCashOnHandJournal";
            this.tbxCashOnHandJournal.ShortcutsEnabled = false;
            this.tbxCashOnHandJournal.Size = new System.Drawing.Size(24, 20);
            this.tbxCashOnHandJournal.TabIndex = 2;
            this.tbxCashOnHandJournal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnSetMethodOfPayments
            // 
            this.btnSetMethodOfPayments.AutoSize = true;
            this.btnSetMethodOfPayments.Location = new System.Drawing.Point(2, 75);
            this.btnSetMethodOfPayments.Margin = new System.Windows.Forms.Padding(2);
            this.btnSetMethodOfPayments.Name = "btnSetMethodOfPayments";
            this.btnSetMethodOfPayments.Size = new System.Drawing.Size(222, 26);
            this.btnSetMethodOfPayments.TabIndex = 2;
            this.btnSetMethodOfPayments.Text = "Fizetési módok beállítása (Ctrl + F)";
            this.btnSetMethodOfPayments.UseVisualStyleBackColor = true;
            this.btnSetMethodOfPayments.Click += new System.EventHandler(this.BtnSetMethodOfPayments_Click);
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.AutoSize = true;
            this.tableLayoutPanel10.ColumnCount = 2;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel10.Controls.Add(this.rbtnRevenueBrokenDownByVATKey, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.rbtnRevenueBrokenDownByMethodOfPayments, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.btnRevenueBrokenDownByVatKey, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.btnRevenueBrokenDownByMethodOfPayments, 1, 1);
            this.tableLayoutPanel10.Location = new System.Drawing.Point(2, 153);
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 2;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel10.Size = new System.Drawing.Size(390, 60);
            this.tableLayoutPanel10.TabIndex = 2;
            // 
            // rbtnRevenueBrokenDownByVATKey
            // 
            this.rbtnRevenueBrokenDownByVATKey.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.rbtnRevenueBrokenDownByVATKey.AutoSize = true;
            this.rbtnRevenueBrokenDownByVATKey.Checked = true;
            this.rbtnRevenueBrokenDownByVATKey.Enabled = false;
            this.rbtnRevenueBrokenDownByVATKey.Location = new System.Drawing.Point(2, 6);
            this.rbtnRevenueBrokenDownByVATKey.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnRevenueBrokenDownByVATKey.Name = "rbtnRevenueBrokenDownByVATKey";
            this.rbtnRevenueBrokenDownByVATKey.Size = new System.Drawing.Size(188, 17);
            this.rbtnRevenueBrokenDownByVATKey.TabIndex = 0;
            this.rbtnRevenueBrokenDownByVATKey.TabStop = true;
            this.rbtnRevenueBrokenDownByVATKey.Text = "Árbevétel áfa kulcs szerint bontva ";
            this.rbtnRevenueBrokenDownByVATKey.UseVisualStyleBackColor = true;
            this.rbtnRevenueBrokenDownByVATKey.CheckedChanged += new System.EventHandler(this.RbtnRevenueBrokenDownByVatKey_CheckedChanged);
            // 
            // rbtnRevenueBrokenDownByMethodOfPayments
            // 
            this.rbtnRevenueBrokenDownByMethodOfPayments.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.rbtnRevenueBrokenDownByMethodOfPayments.AutoSize = true;
            this.rbtnRevenueBrokenDownByMethodOfPayments.Enabled = false;
            this.rbtnRevenueBrokenDownByMethodOfPayments.Location = new System.Drawing.Point(2, 36);
            this.rbtnRevenueBrokenDownByMethodOfPayments.Margin = new System.Windows.Forms.Padding(2);
            this.rbtnRevenueBrokenDownByMethodOfPayments.Name = "rbtnRevenueBrokenDownByMethodOfPayments";
            this.rbtnRevenueBrokenDownByMethodOfPayments.Size = new System.Drawing.Size(197, 17);
            this.rbtnRevenueBrokenDownByMethodOfPayments.TabIndex = 1;
            this.rbtnRevenueBrokenDownByMethodOfPayments.Text = "Árbevétel fizetési mód szerint bontva";
            this.rbtnRevenueBrokenDownByMethodOfPayments.UseVisualStyleBackColor = true;
            this.rbtnRevenueBrokenDownByMethodOfPayments.CheckedChanged += new System.EventHandler(this.RbtnRevenueBrokenDownByMethodOfPayments_CheckedChanged);
            // 
            // btnRevenueBrokenDownByVatKey
            // 
            this.btnRevenueBrokenDownByVatKey.AutoSize = true;
            this.btnRevenueBrokenDownByVatKey.Enabled = false;
            this.btnRevenueBrokenDownByVatKey.Location = new System.Drawing.Point(203, 2);
            this.btnRevenueBrokenDownByVatKey.Margin = new System.Windows.Forms.Padding(2);
            this.btnRevenueBrokenDownByVatKey.Name = "btnRevenueBrokenDownByVatKey";
            this.btnRevenueBrokenDownByVatKey.Size = new System.Drawing.Size(185, 26);
            this.btnRevenueBrokenDownByVatKey.TabIndex = 2;
            this.btnRevenueBrokenDownByVatKey.Text = "Főkönyvi számok beállítása";
            this.btnRevenueBrokenDownByVatKey.UseVisualStyleBackColor = true;
            this.btnRevenueBrokenDownByVatKey.Click += new System.EventHandler(this.BtnRevenueBrokenDownByVATKey_Click);
            // 
            // btnRevenueBrokenDownByMethodOfPayments
            // 
            this.btnRevenueBrokenDownByMethodOfPayments.AutoSize = true;
            this.btnRevenueBrokenDownByMethodOfPayments.Enabled = false;
            this.btnRevenueBrokenDownByMethodOfPayments.Location = new System.Drawing.Point(203, 32);
            this.btnRevenueBrokenDownByMethodOfPayments.Margin = new System.Windows.Forms.Padding(2);
            this.btnRevenueBrokenDownByMethodOfPayments.Name = "btnRevenueBrokenDownByMethodOfPayments";
            this.btnRevenueBrokenDownByMethodOfPayments.Size = new System.Drawing.Size(185, 26);
            this.btnRevenueBrokenDownByMethodOfPayments.TabIndex = 2;
            this.btnRevenueBrokenDownByMethodOfPayments.Text = "Főkönyvi számok beállítása";
            this.btnRevenueBrokenDownByMethodOfPayments.UseVisualStyleBackColor = true;
            this.btnRevenueBrokenDownByMethodOfPayments.Click += new System.EventHandler(this.BtnRevenueBrokenDownByMethodOfPayments_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.AutoSize = true;
            this.groupBox4.Controls.Add(this.tableLayoutPanel12);
            this.groupBox4.Location = new System.Drawing.Point(2, 217);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox4.Size = new System.Drawing.Size(326, 80);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Áfa gyűjtők";
            // 
            // tableLayoutPanel12
            // 
            this.tableLayoutPanel12.AutoSize = true;
            this.tableLayoutPanel12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel12.ColumnCount = 9;
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel12.Controls.Add(this.lbl27VATCollector, 1, 0);
            this.tableLayoutPanel12.Controls.Add(this.tbx27VATCollector, 2, 0);
            this.tableLayoutPanel12.Controls.Add(this.lbl18VATCollector, 3, 0);
            this.tableLayoutPanel12.Controls.Add(this.tbx18VATCollector, 4, 0);
            this.tableLayoutPanel12.Controls.Add(this.lbl5VatCollector, 5, 0);
            this.tableLayoutPanel12.Controls.Add(this.tbx5VATCollector, 6, 0);
            this.tableLayoutPanel12.Controls.Add(this.lbl0VATCollector, 7, 0);
            this.tableLayoutPanel12.Controls.Add(this.tbx0VATCollector, 8, 0);
            this.tableLayoutPanel12.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel12.Controls.Add(this.lbl27AdvanceVATCollector, 1, 1);
            this.tableLayoutPanel12.Controls.Add(this.tbx27AdvanceVATCollector, 2, 1);
            this.tableLayoutPanel12.Controls.Add(this.lbl18AdvanceVATCollector, 3, 1);
            this.tableLayoutPanel12.Controls.Add(this.tbx18AdvanceVATCollector, 4, 1);
            this.tableLayoutPanel12.Controls.Add(this.lbl5AdvanceVATCollector, 5, 1);
            this.tableLayoutPanel12.Controls.Add(this.tbx5AdvanceVATCollector, 6, 1);
            this.tableLayoutPanel12.Controls.Add(this.lbl0AdvanceVATCollector, 7, 1);
            this.tableLayoutPanel12.Controls.Add(this.tbx0AdvanceVATCollector, 8, 1);
            this.tableLayoutPanel12.Location = new System.Drawing.Point(2, 15);
            this.tableLayoutPanel12.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            this.tableLayoutPanel12.RowCount = 2;
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel12.Size = new System.Drawing.Size(320, 48);
            this.tableLayoutPanel12.TabIndex = 0;
            // 
            // lbl27VATCollector
            // 
            this.lbl27VATCollector.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl27VATCollector.AutoSize = true;
            this.lbl27VATCollector.Location = new System.Drawing.Point(50, 5);
            this.lbl27VATCollector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl27VATCollector.Name = "lbl27VATCollector";
            this.lbl27VATCollector.Size = new System.Drawing.Size(30, 13);
            this.lbl27VATCollector.TabIndex = 0;
            this.lbl27VATCollector.Text = "27%:";
            // 
            // tbx27VATCollector
            // 
            this.tbx27VATCollector.Location = new System.Drawing.Point(84, 2);
            this.tbx27VATCollector.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbx27VATCollector.MaxLength = 2;
            this.tbx27VATCollector.Name = "tbx27VATCollector";
            this.tbx27VATCollector.Size = new System.Drawing.Size(20, 20);
            this.tbx27VATCollector.TabIndex = 1;
            // 
            // lbl18VATCollector
            // 
            this.lbl18VATCollector.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl18VATCollector.AutoSize = true;
            this.lbl18VATCollector.Location = new System.Drawing.Point(121, 5);
            this.lbl18VATCollector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl18VATCollector.Name = "lbl18VATCollector";
            this.lbl18VATCollector.Size = new System.Drawing.Size(30, 13);
            this.lbl18VATCollector.TabIndex = 0;
            this.lbl18VATCollector.Text = "18%:";
            // 
            // tbx18VATCollector
            // 
            this.tbx18VATCollector.Location = new System.Drawing.Point(155, 2);
            this.tbx18VATCollector.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbx18VATCollector.MaxLength = 2;
            this.tbx18VATCollector.Name = "tbx18VATCollector";
            this.tbx18VATCollector.Size = new System.Drawing.Size(20, 20);
            this.tbx18VATCollector.TabIndex = 1;
            // 
            // lbl5VatCollector
            // 
            this.lbl5VatCollector.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl5VatCollector.AutoSize = true;
            this.lbl5VatCollector.Location = new System.Drawing.Point(192, 5);
            this.lbl5VatCollector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl5VatCollector.Name = "lbl5VatCollector";
            this.lbl5VatCollector.Size = new System.Drawing.Size(24, 13);
            this.lbl5VatCollector.TabIndex = 0;
            this.lbl5VatCollector.Text = "5%:";
            // 
            // tbx5VATCollector
            // 
            this.tbx5VATCollector.Location = new System.Drawing.Point(220, 2);
            this.tbx5VATCollector.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbx5VATCollector.MaxLength = 2;
            this.tbx5VATCollector.Name = "tbx5VATCollector";
            this.tbx5VATCollector.Size = new System.Drawing.Size(20, 20);
            this.tbx5VATCollector.TabIndex = 1;
            // 
            // lbl0VATCollector
            // 
            this.lbl0VATCollector.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl0VATCollector.AutoSize = true;
            this.lbl0VATCollector.Location = new System.Drawing.Point(257, 5);
            this.lbl0VATCollector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl0VATCollector.Name = "lbl0VATCollector";
            this.lbl0VATCollector.Size = new System.Drawing.Size(24, 13);
            this.lbl0VATCollector.TabIndex = 0;
            this.lbl0VATCollector.Text = "0%:";
            // 
            // tbx0VATCollector
            // 
            this.tbx0VATCollector.Location = new System.Drawing.Point(285, 2);
            this.tbx0VATCollector.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbx0VATCollector.MaxLength = 2;
            this.tbx0VATCollector.Name = "tbx0VATCollector";
            this.tbx0VATCollector.Size = new System.Drawing.Size(20, 20);
            this.tbx0VATCollector.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 5);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Számla:";
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 29);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(39, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Előleg:";
            // 
            // lbl27AdvanceVATCollector
            // 
            this.lbl27AdvanceVATCollector.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl27AdvanceVATCollector.AutoSize = true;
            this.lbl27AdvanceVATCollector.Location = new System.Drawing.Point(50, 29);
            this.lbl27AdvanceVATCollector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl27AdvanceVATCollector.Name = "lbl27AdvanceVATCollector";
            this.lbl27AdvanceVATCollector.Size = new System.Drawing.Size(30, 13);
            this.lbl27AdvanceVATCollector.TabIndex = 0;
            this.lbl27AdvanceVATCollector.Text = "27%:";
            // 
            // tbx27AdvanceVATCollector
            // 
            this.tbx27AdvanceVATCollector.Location = new System.Drawing.Point(84, 26);
            this.tbx27AdvanceVATCollector.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbx27AdvanceVATCollector.MaxLength = 2;
            this.tbx27AdvanceVATCollector.Name = "tbx27AdvanceVATCollector";
            this.tbx27AdvanceVATCollector.Size = new System.Drawing.Size(20, 20);
            this.tbx27AdvanceVATCollector.TabIndex = 1;
            // 
            // lbl18AdvanceVATCollector
            // 
            this.lbl18AdvanceVATCollector.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl18AdvanceVATCollector.AutoSize = true;
            this.lbl18AdvanceVATCollector.Location = new System.Drawing.Point(121, 29);
            this.lbl18AdvanceVATCollector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl18AdvanceVATCollector.Name = "lbl18AdvanceVATCollector";
            this.lbl18AdvanceVATCollector.Size = new System.Drawing.Size(30, 13);
            this.lbl18AdvanceVATCollector.TabIndex = 0;
            this.lbl18AdvanceVATCollector.Text = "18%:";
            // 
            // tbx18AdvanceVATCollector
            // 
            this.tbx18AdvanceVATCollector.Location = new System.Drawing.Point(155, 26);
            this.tbx18AdvanceVATCollector.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbx18AdvanceVATCollector.MaxLength = 2;
            this.tbx18AdvanceVATCollector.Name = "tbx18AdvanceVATCollector";
            this.tbx18AdvanceVATCollector.Size = new System.Drawing.Size(20, 20);
            this.tbx18AdvanceVATCollector.TabIndex = 1;
            // 
            // lbl5AdvanceVATCollector
            // 
            this.lbl5AdvanceVATCollector.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl5AdvanceVATCollector.AutoSize = true;
            this.lbl5AdvanceVATCollector.Location = new System.Drawing.Point(192, 29);
            this.lbl5AdvanceVATCollector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl5AdvanceVATCollector.Name = "lbl5AdvanceVATCollector";
            this.lbl5AdvanceVATCollector.Size = new System.Drawing.Size(24, 13);
            this.lbl5AdvanceVATCollector.TabIndex = 0;
            this.lbl5AdvanceVATCollector.Text = "5%:";
            // 
            // tbx5AdvanceVATCollector
            // 
            this.tbx5AdvanceVATCollector.Location = new System.Drawing.Point(220, 26);
            this.tbx5AdvanceVATCollector.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbx5AdvanceVATCollector.MaxLength = 2;
            this.tbx5AdvanceVATCollector.Name = "tbx5AdvanceVATCollector";
            this.tbx5AdvanceVATCollector.Size = new System.Drawing.Size(20, 20);
            this.tbx5AdvanceVATCollector.TabIndex = 1;
            // 
            // lbl0AdvanceVATCollector
            // 
            this.lbl0AdvanceVATCollector.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbl0AdvanceVATCollector.AutoSize = true;
            this.lbl0AdvanceVATCollector.Location = new System.Drawing.Point(257, 29);
            this.lbl0AdvanceVATCollector.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbl0AdvanceVATCollector.Name = "lbl0AdvanceVATCollector";
            this.lbl0AdvanceVATCollector.Size = new System.Drawing.Size(24, 13);
            this.lbl0AdvanceVATCollector.TabIndex = 0;
            this.lbl0AdvanceVATCollector.Text = "0%:";
            // 
            // tbx0AdvanceVATCollector
            // 
            this.tbx0AdvanceVATCollector.Location = new System.Drawing.Point(285, 26);
            this.tbx0AdvanceVATCollector.Margin = new System.Windows.Forms.Padding(2, 2, 15, 2);
            this.tbx0AdvanceVATCollector.MaxLength = 2;
            this.tbx0AdvanceVATCollector.Name = "tbx0AdvanceVATCollector";
            this.tbx0AdvanceVATCollector.Size = new System.Drawing.Size(20, 20);
            this.tbx0AdvanceVATCollector.TabIndex = 1;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 100;
            // 
            // InvoiceExportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(504, 621);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.KeyPreview = true;
            this.Name = "InvoiceExportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Feladás beállítása és létrehozása";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InvoiceExportForm_FormClosing);
            this.Load += new System.EventHandler(this.ExportForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExportForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

/*
 * Shows an options dialog that copies stored Settings into its controls on Load. It lets the user
 * edit display and auto-save options. On OK it checks the auto-save fields, fills a new Settings
 * object from every control, saves it and sets DialogResult.OK. Two change handlers set which
 * auto-save controls are enabled, and Load calls both of them directly after filling the controls.
 * The Cancel button closes through its own DialogResult without saving anything.
 */
namespace Prscr {
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.Media;
	
	public partial class OptWindow : Form {
		private Button button1;
		private Button button2;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage_AutoSave;
		private CheckBox checkBox_topmost;
		private CheckBox checkBox_StartupMinimized;
		private Label label1;
		private Panel panel_AutoSave;
		private CheckBox checkBox_AutoSaveEnabled;
		private Label label2;
		private Button button3;
		private TextBox textBox_AutoSaveDirectory;
		private Label label3;
		public ComboBox AutoSaveExtention;
		private ComboBox comboBox_AutoSaveMode;
		private Label label5;
		private TextBox textBox_AutoSaveFileName;
		private Panel panel1;
		private CheckBox checkBox_AutoSaveClear;
		private Label label4;
		private NumericUpDown numeric_AutoSave;
		private FolderBrowserDialog folderBrowserDialog1;
		private Panel tabpanel_AutoSave;
		private Label label6;
		private ToolTip toolTip1;
		private ComboBox comboBox_CollisionAvoidance;
		private System.ComponentModel.IContainer components;
		
		public OptWindow() {
			InitializeComponent();
		}
		
		private void DisposeComponents() {
			if (components != null) {
				components.Dispose();
			}
		}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.button1 = new Button();
			this.button2 = new Button();
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.checkBox_StartupMinimized = new CheckBox();
			this.label1 = new Label();
			this.checkBox_topmost = new CheckBox();
			this.tabPage_AutoSave = new TabPage();
			this.panel_AutoSave = new Panel();
			this.tabpanel_AutoSave = new Panel();
			this.comboBox_CollisionAvoidance = new ComboBox();
			this.label6 = new Label();
			this.label5 = new Label();
			this.textBox_AutoSaveFileName = new TextBox();
			this.panel1 = new Panel();
			this.label4 = new Label();
			this.numeric_AutoSave = new NumericUpDown();
			this.comboBox_AutoSaveMode = new ComboBox();
			this.AutoSaveExtention = new ComboBox();
			this.label3 = new Label();
			this.button3 = new Button();
			this.textBox_AutoSaveDirectory = new TextBox();
			this.label2 = new Label();
			this.checkBox_AutoSaveClear = new CheckBox();
			this.checkBox_AutoSaveEnabled = new CheckBox();
			this.folderBrowserDialog1 = new FolderBrowserDialog();
			this.toolTip1 = new ToolTip(this.components);
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage_AutoSave.SuspendLayout();
			this.panel_AutoSave.SuspendLayout();
			this.tabpanel_AutoSave.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numeric_AutoSave)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.button1.Location = new Point(113, 370);
			this.button1.Name = "button1";
			this.button1.Size = new Size(98, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(217, 370);
			this.button2.Name = "button2";
			this.button2.Size = new Size(98, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "キャンセル";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage_AutoSave);
			this.tabControl1.Location = new Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new Size(319, 364);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.checkBox_StartupMinimized);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.checkBox_topmost);
			this.tabPage1.Location = new Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new Padding(3);
			this.tabPage1.Size = new Size(311, 338);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "表示";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// checkBox_StartupMinimized
			// 
			this.checkBox_StartupMinimized.AutoSize = true;
			this.checkBox_StartupMinimized.Location = new Point(10, 60);
			this.checkBox_StartupMinimized.Name = "checkBox_StartupMinimized";
			this.checkBox_StartupMinimized.Size = new Size(124, 16);
			this.checkBox_StartupMinimized.TabIndex = 2;
			this.checkBox_StartupMinimized.Text = "起動時に最小化する";
			this.checkBox_StartupMinimized.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(178, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "ウィンドウ及び表示に関する設定です";
			// 
			// checkBox_topmost
			// 
			this.checkBox_topmost.AutoSize = true;
			this.checkBox_topmost.Location = new Point(10, 38);
			this.checkBox_topmost.Name = "checkBox_topmost";
			this.checkBox_topmost.Size = new Size(154, 16);
			this.checkBox_topmost.TabIndex = 0;
			this.checkBox_topmost.Text = "常にウィンドウを手前に表示";
			this.checkBox_topmost.UseVisualStyleBackColor = true;
			// 
			// tabPage_AutoSave
			// 
			this.tabPage_AutoSave.Controls.Add(this.panel_AutoSave);
			this.tabPage_AutoSave.Controls.Add(this.checkBox_AutoSaveEnabled);
			this.tabPage_AutoSave.Location = new Point(4, 22);
			this.tabPage_AutoSave.Name = "tabPage_AutoSave";
			this.tabPage_AutoSave.Padding = new Padding(3);
			this.tabPage_AutoSave.Size = new Size(311, 338);
			this.tabPage_AutoSave.TabIndex = 1;
			this.tabPage_AutoSave.Text = "自動保存";
			this.tabPage_AutoSave.UseVisualStyleBackColor = true;
			// 
			// panel_AutoSave
			// 
			this.panel_AutoSave.Controls.Add(this.tabpanel_AutoSave);
			this.panel_AutoSave.Controls.Add(this.checkBox_AutoSaveClear);
			this.panel_AutoSave.Location = new Point(8, 28);
			this.panel_AutoSave.Name = "panel_AutoSave";
			this.panel_AutoSave.Size = new Size(295, 307);
			this.panel_AutoSave.TabIndex = 1;
			// 
			// tabpanel_AutoSave
			// 
			this.tabpanel_AutoSave.Controls.Add(this.comboBox_CollisionAvoidance);
			this.tabpanel_AutoSave.Controls.Add(this.label6);
			this.tabpanel_AutoSave.Controls.Add(this.label5);
			this.tabpanel_AutoSave.Controls.Add(this.textBox_AutoSaveFileName);
			this.tabpanel_AutoSave.Controls.Add(this.panel1);
			this.tabpanel_AutoSave.Controls.Add(this.comboBox_AutoSaveMode);
			this.tabpanel_AutoSave.Controls.Add(this.AutoSaveExtention);
			this.tabpanel_AutoSave.Controls.Add(this.label3);
			this.tabpanel_AutoSave.Controls.Add(this.button3);
			this.tabpanel_AutoSave.Controls.Add(this.textBox_AutoSaveDirectory);
			this.tabpanel_AutoSave.Controls.Add(this.label2);
			this.tabpanel_AutoSave.Location = new Point(3, 3);
			this.tabpanel_AutoSave.Name = "tabpanel_AutoSave";
			this.tabpanel_AutoSave.Size = new Size(280, 276);
			this.tabpanel_AutoSave.TabIndex = 12;
			// 
			// comboBox_CollisionAvoidance
			// 
			this.comboBox_CollisionAvoidance.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_CollisionAvoidance.FormattingEnabled = true;
			this.comboBox_CollisionAvoidance.Items.AddRange(new object[] {
				"末尾に連番を付加",
				"末尾に乱数を付加",
				"上書き保存"});
			this.comboBox_CollisionAvoidance.Location = new Point(3, 157);
			this.comboBox_CollisionAvoidance.Name = "comboBox_CollisionAvoidance";
			this.comboBox_CollisionAvoidance.Size = new Size(263, 20);
			this.comboBox_CollisionAvoidance.TabIndex = 14;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new Point(3, 142);
			this.label6.Name = "label6";
			this.label6.Size = new Size(149, 12);
			this.label6.TabIndex = 13;
			this.label6.Text = "ファイル名が重複した時の処理";
			// 
			// label5
			// 
			this.label5.Location = new Point(13, 91);
			this.label5.Name = "label5";
			this.label5.Size = new Size(260, 51);
			this.label5.TabIndex = 11;
			this.label5.Text = "<DATE>は日付に、<TIME>は時刻に変換されます。\r\n詳しい使用方法についてはAutoSave.txtを参照してください。";
			// 
			// textBox_AutoSaveFileName
			// 
			this.textBox_AutoSaveFileName.Location = new Point(5, 68);
			this.textBox_AutoSaveFileName.Name = "textBox_AutoSaveFileName";
			this.textBox_AutoSaveFileName.Size = new Size(172, 19);
			this.textBox_AutoSaveFileName.TabIndex = 10;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.numeric_AutoSave);
			this.panel1.Location = new Point(7, 241);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(261, 31);
			this.panel1.TabIndex = 9;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(10, 9);
			this.label4.Name = "label4";
			this.label4.Size = new Size(154, 12);
			this.label4.TabIndex = 8;
			this.label4.Text = "自動保存を開始するアイテム数";
			// 
			// numeric_AutoSave
			// 
			this.numeric_AutoSave.Location = new Point(170, 7);
			this.numeric_AutoSave.Name = "numeric_AutoSave";
			this.numeric_AutoSave.Size = new Size(88, 19);
			this.numeric_AutoSave.TabIndex = 7;
			this.numeric_AutoSave.TextAlign = HorizontalAlignment.Right;
			this.numeric_AutoSave.Value = new decimal(new int[] {
				10,
				0,
				0,
				0});
			// 
			// comboBox_AutoSaveMode
			// 
			this.comboBox_AutoSaveMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBox_AutoSaveMode.FormattingEnabled = true;
			this.comboBox_AutoSaveMode.Items.AddRange(new object[] {
				"常に自動保存を行う",
				"アイテム数が一定数以上になると保存を行う"});
			this.comboBox_AutoSaveMode.Location = new Point(5, 215);
			this.comboBox_AutoSaveMode.Name = "comboBox_AutoSaveMode";
			this.comboBox_AutoSaveMode.Size = new Size(263, 20);
			this.comboBox_AutoSaveMode.TabIndex = 6;
			this.comboBox_AutoSaveMode.SelectedIndexChanged += new EventHandler(this.comboBox_AutoSaveMode_SelectedIndexChanged);
			// 
			// AutoSaveExtention
			// 
			this.AutoSaveExtention.DisplayMember = "0";
			this.AutoSaveExtention.DropDownStyle = ComboBoxStyle.DropDownList;
			this.AutoSaveExtention.FormattingEnabled = true;
			this.AutoSaveExtention.Items.AddRange(new object[] {
				".bmp",
				".gif",
				".jpg",
				".png"});
			this.AutoSaveExtention.Location = new Point(193, 68);
			this.AutoSaveExtention.Name = "AutoSaveExtention";
			this.AutoSaveExtention.Size = new Size(75, 20);
			this.AutoSaveExtention.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(3, 53);
			this.label3.Name = "label3";
			this.label3.Size = new Size(51, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "ファイル名";
			// 
			// button3
			// 
			this.button3.Location = new Point(228, 25);
			this.button3.Name = "button3";
			this.button3.Size = new Size(50, 19);
			this.button3.TabIndex = 2;
			this.button3.Text = "参照";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new EventHandler(this.button3_Click);
			// 
			// textBox_AutoSaveDirectory
			// 
			this.textBox_AutoSaveDirectory.Location = new Point(5, 25);
			this.textBox_AutoSaveDirectory.Name = "textBox_AutoSaveDirectory";
			this.textBox_AutoSaveDirectory.Size = new Size(217, 19);
			this.textBox_AutoSaveDirectory.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(3, 10);
			this.label2.Name = "label2";
			this.label2.Size = new Size(90, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "保存先ディレクトリ";
			// 
			// checkBox_AutoSaveClear
			// 
			this.checkBox_AutoSaveClear.AutoSize = true;
			this.checkBox_AutoSaveClear.Location = new Point(10, 285);
			this.checkBox_AutoSaveClear.Name = "checkBox_AutoSaveClear";
			this.checkBox_AutoSaveClear.Size = new Size(234, 16);
			this.checkBox_AutoSaveClear.TabIndex = 9;
			this.checkBox_AutoSaveClear.Text = "自動保存されたアイテムを自動的にクリアする";
			this.checkBox_AutoSaveClear.UseVisualStyleBackColor = true;
			// 
			// checkBox_AutoSaveEnabled
			// 
			this.checkBox_AutoSaveEnabled.AutoSize = true;
			this.checkBox_AutoSaveEnabled.Location = new Point(8, 6);
			this.checkBox_AutoSaveEnabled.Name = "checkBox_AutoSaveEnabled";
			this.checkBox_AutoSaveEnabled.Size = new Size(133, 16);
			this.checkBox_AutoSaveEnabled.TabIndex = 0;
			this.checkBox_AutoSaveEnabled.Text = "自動保存を有効にする";
			this.checkBox_AutoSaveEnabled.UseVisualStyleBackColor = true;
			this.checkBox_AutoSaveEnabled.CheckedChanged += new EventHandler(this.checkBox_AutoSaveEnabled_CheckedChanged);
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.Description = "自動保存先フォルダ";
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ToolTipIcon = ToolTipIcon.Warning;
			this.toolTip1.ToolTipTitle = "設定項目に問題があります";
			// 
			// OptWindow
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Window;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(319, 396);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptWindow";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ユーザー オプション";
			this.Load += new EventHandler(this.OptWindow_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage_AutoSave.ResumeLayout(false);
			this.tabPage_AutoSave.PerformLayout();
			this.panel_AutoSave.ResumeLayout(false);
			this.panel_AutoSave.PerformLayout();
			this.tabpanel_AutoSave.ResumeLayout(false);
			this.tabpanel_AutoSave.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numeric_AutoSave)).EndInit();
			this.ResumeLayout(false);
		}
		
		private void checkBox_AutoSaveEnabled_CheckedChanged(object sender, EventArgs e) {
			this.panel_AutoSave.Enabled = checkBox_AutoSaveEnabled.Checked;
		}
		
		private void comboBox_AutoSaveMode_SelectedIndexChanged(object sender, EventArgs e) {
			// Index 1 is the threshold mode, the only mode where the item count matters. Index 0,
			// or -1 when nothing is selected, disables the count box.
			if (this.comboBox_AutoSaveMode.SelectedIndex == 1) {
				this.numeric_AutoSave.Enabled = true;
			} else {
				this.numeric_AutoSave.Enabled = false;
			}
		}
		
		private void button3_Click(object sender, EventArgs e) {
			if (this.folderBrowserDialog1.ShowDialog() == DialogResult.OK) {
				this.textBox_AutoSaveDirectory.Text = this.folderBrowserDialog1.SelectedPath;
			}
		}
		
		private void OptWindow_Load(object sender, EventArgs e) {
			Settings settings = Settings.Load();
			this.checkBox_topmost.Checked = settings.TopMost;
			this.checkBox_StartupMinimized.Checked = settings.StartupMinimized;
			this.checkBox_AutoSaveEnabled.Checked = settings.AutoSaveEnabled;
			this.textBox_AutoSaveDirectory.Text = settings.AutoSaveDirectory;
			this.textBox_AutoSaveFileName.Text = settings.AutoSaveFileName;
			// The extension is matched by value. A stored string that is not one of the four items
			// leaves no item selected, so Text later saves as empty.
			this.AutoSaveExtention.SelectedItem = settings.AutoSaveExtention;
			// An index outside the list, such as 2 for this two-item box, throws
			// ArgumentOutOfRangeException.
			this.comboBox_AutoSaveMode.SelectedIndex = settings.AutoSaveMode;
			// With the default range of 0 to 100, a stored count such as 150 throws here.
			this.numeric_AutoSave.Value = settings.AutoSaveCount;
			this.comboBox_CollisionAvoidance.SelectedIndex = settings.CollisionAvoidance;
			this.checkBox_AutoSaveClear.Checked = settings.AutoSaveClear;
			// A loaded value equal to the control's default fires no change event.
			this.checkBox_AutoSaveEnabled_CheckedChanged(this, EventArgs.Empty);
			this.comboBox_AutoSaveMode_SelectedIndexChanged(this, EventArgs.Empty);
		}
		
		private void button1_Click(object sender, EventArgs e) {
			// Directory and file name are checked only while auto-save is on. Any failure returns
			// early, so nothing is saved and the dialog stays open.
			if (this.checkBox_AutoSaveEnabled.Checked) {
				if (!Directory.Exists(this.textBox_AutoSaveDirectory.Text)) {
					this.ShowWarning(this.textBox_AutoSaveDirectory, "保存先ディレクトリが存在しません");
					return;
				}
				if (this.textBox_AutoSaveFileName.Text.Length == 0) {
					this.ShowWarning(this.textBox_AutoSaveFileName, "ファイル名を入力してください");
					return;
				}
			}
			Settings settings = new Settings();
			settings.TopMost = this.checkBox_topmost.Checked;
			settings.StartupMinimized = this.checkBox_StartupMinimized.Checked;
			settings.AutoSaveEnabled = this.checkBox_AutoSaveEnabled.Checked;
			settings.AutoSaveDirectory = this.textBox_AutoSaveDirectory.Text;
			settings.AutoSaveFileName = this.textBox_AutoSaveFileName.Text;
			// Text of a DropDownList equals the selected item's string.
			settings.AutoSaveExtention = this.AutoSaveExtention.Text;
			settings.AutoSaveMode = this.comboBox_AutoSaveMode.SelectedIndex;
			settings.AutoSaveCount = this.numeric_AutoSave.Value;
			settings.CollisionAvoidance = this.comboBox_CollisionAvoidance.SelectedIndex;
			settings.AutoSaveClear = this.checkBox_AutoSaveClear.Checked;
			settings.Save();
			// button1 has no DialogResult of its own, so a modal dialog closes only here, after
			// validation has passed.
			this.DialogResult = DialogResult.OK;
		}
		
		private void ShowWarning(TextBox textBox, string message) {
			// The offset equal to the box height places the balloon just below the field. It
			// disappears after 3000 ms.
			this.toolTip1.Show(message, textBox, 0, textBox.Height, 3000);
			SystemSounds.Exclamation.Play();
		}
		
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The finally block ensures the base form is disposed even if disposing the
				// components throws.
				try {
					DisposeComponents();
				} finally {
					base.Dispose(true);
				}
			} else {
				base.Dispose(false);
			}
		}
	}
}

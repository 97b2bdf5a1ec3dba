/*
 * Drives OptWindow through its controls, found by name, to check how its options reach the
 * settings file and come back. Each test opens the window non-modally, sets controls, clicks
 * buttons and then reads DialogResult, control states or the file written by Settings.Save. The
 * constructor removes that file first, so each window begins from Settings defaults unless a test
 * saves a Settings object itself.
 */
namespace Prscr.Tests {
	using System;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using Xunit;
	
	public class OptWindowTests {
		/// <summary>
		/// Resolves to the same path that Settings uses, so tests can delete, read or pre-write the
		/// window's file.
		/// </summary>
		private static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prscr.xml");
		/// <summary>
		/// A fresh GUID under the temp path gives a directory that is not expected to exist.
		/// </summary>
		private static readonly string MissingDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		
		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts without a saved file.
		/// </summary>
		public OptWindowTests() {
			File.Delete(SettingsFile);
		}
		
		/// <summary>
		/// Show rather than ShowDialog keeps the test thread free to work the controls.
		/// </summary>
		private static OptWindow Open() {
			OptWindow window = new OptWindow();
			window.Show();
			return window;
		}
		
		/// <summary>
		/// Searches nested containers too and takes the first match; a wrong name throws because
		/// the array is empty.
		/// </summary>
		private static T Find<T>(Form window, string name) where T : Control {
			return (T)window.Controls.Find(name, true)[0];
		}
		
		private static void Click(Form window, string name) {
			Find<Button>(window, name).PerformClick();
		}
		
		[Fact]
		public void OptionsSavedByOkComeBackInNewDialog() {
			using (OptWindow window = Open()) {
				Find<CheckBox>(window, "checkBox_topmost").Checked = true;
				Find<CheckBox>(window, "checkBox_StartupMinimized").Checked = true;
				Find<CheckBox>(window, "checkBox_AutoSaveEnabled").Checked = true;
				Find<TextBox>(window, "textBox_AutoSaveDirectory").Text = Path.GetTempPath();
				Find<TextBox>(window, "textBox_AutoSaveFileName").Text = "cap_<DATE>";
				// Index 3 is the entry whose text is ".png", as the second window asserts.
				window.AutoSaveExtention.SelectedIndex = 3;
				Find<ComboBox>(window, "comboBox_AutoSaveMode").SelectedIndex = 1;
				Find<NumericUpDown>(window, "numeric_AutoSave").Value = 25;
				Find<ComboBox>(window, "comboBox_CollisionAvoidance").SelectedIndex = 2;
				Find<CheckBox>(window, "checkBox_AutoSaveClear").Checked = true;
				// button1 acts as OK: with valid input it sets DialogResult to OK and saves.
				Click(window, "button1");
				Assert.Equal(DialogResult.OK, window.DialogResult);
			}
			using (OptWindow window = Open()) {
				Assert.True(Find<CheckBox>(window, "checkBox_topmost").Checked);
				Assert.True(Find<CheckBox>(window, "checkBox_StartupMinimized").Checked);
				Assert.True(Find<CheckBox>(window, "checkBox_AutoSaveEnabled").Checked);
				Assert.Equal(Path.GetTempPath(), Find<TextBox>(window, "textBox_AutoSaveDirectory").Text);
				Assert.Equal("cap_<DATE>", Find<TextBox>(window, "textBox_AutoSaveFileName").Text);
				Assert.Equal(".png", window.AutoSaveExtention.Text);
				Assert.Equal(1, Find<ComboBox>(window, "comboBox_AutoSaveMode").SelectedIndex);
				Assert.Equal(25, Find<NumericUpDown>(window, "numeric_AutoSave").Value);
				Assert.Equal(2, Find<ComboBox>(window, "comboBox_CollisionAvoidance").SelectedIndex);
				Assert.True(Find<CheckBox>(window, "checkBox_AutoSaveClear").Checked);
			}
		}
		
		[Fact]
		public void PanelFollowsAutoSaveAndCountFieldFollowsMode() {
			using (OptWindow window = Open()) {
				Panel panel = Find<Panel>(window, "panel_AutoSave");
				NumericUpDown count = Find<NumericUpDown>(window, "numeric_AutoSave");
				// With auto-save off by default, the whole panel starts disabled.
				Assert.False(panel.Enabled);
				Find<CheckBox>(window, "checkBox_AutoSaveEnabled").Checked = true;
				Assert.True(panel.Enabled);
				// The count field stays disabled in mode 0 and turns on in mode 1.
				Assert.False(count.Enabled);
				Find<ComboBox>(window, "comboBox_AutoSaveMode").SelectedIndex = 1;
				Assert.True(count.Enabled);
				Find<CheckBox>(window, "checkBox_AutoSaveEnabled").Checked = false;
				Assert.False(panel.Enabled);
			}
			// A saved file with these values shows that the window applies the same enabling rules
			// when it loads.
			new Settings { AutoSaveEnabled = true, AutoSaveMode = 1 }.Save();
			using (OptWindow window = Open()) {
				Assert.True(Find<Panel>(window, "panel_AutoSave").Enabled);
				Assert.True(Find<NumericUpDown>(window, "numeric_AutoSave").Enabled);
			}
		}
		
		[Fact]
		public void BrowseSetsDirectoryOnlyWhenFolderChosen() {
			using (OptWindow window = Open()) {
				// The dialog is a private field, so reflection is used to preset the path it would
				// return.
				FolderBrowserDialog dialog = (FolderBrowserDialog)typeof(OptWindow).GetField("folderBrowserDialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
				dialog.SelectedPath = Path.GetTempPath();
				TextBox directory = Find<TextBox>(window, "textBox_AutoSaveDirectory");
				Find<CheckBox>(window, "checkBox_AutoSaveEnabled").Checked = true;
				Find<TabControl>(window, "tabControl1").SelectedIndex = 1;
				// Cancel comes first, so the box is still empty when it is checked; OK then fills
				// it.
				foreach (string answer in new[] { "Cancel", "OK" }) {
					// button3 opens a modal dialog that blocks this thread, so a timer polls every
					// 200 ms for another open form with a button showing the wanted text and
					// clicks it.
					Timer timer = new Timer { Interval = 200 };
					timer.Tick += (sender, e) => {
						foreach (Form open in Application.OpenForms) {
							foreach (Control control in open.Controls) {
								if (open != window && control is Button && control.Text == answer) {
									timer.Stop();
									((Button)control).PerformClick();
									return;
								}
							}
						}
					};
					timer.Start();
					Click(window, "button3");
					Assert.Equal(answer == "OK" ? dialog.SelectedPath : "", directory.Text);
				}
			}
		}
		
		[Fact]
		public void OkWithMissingDirectoryOrEmptyFileNameKeepsDialogOpenAndSavesNothing() {
			using (OptWindow window = Open()) {
				Find<CheckBox>(window, "checkBox_AutoSaveEnabled").Checked = true;
				Find<TextBox>(window, "textBox_AutoSaveDirectory").Text = MissingDirectory;
				Find<TextBox>(window, "textBox_AutoSaveFileName").Text = "cap";
				// The missing directory keeps DialogResult at None, so the window stays open.
				Click(window, "button1");
				Assert.Equal(DialogResult.None, window.DialogResult);
				Find<TextBox>(window, "textBox_AutoSaveDirectory").Text = Path.GetTempPath();
				Find<TextBox>(window, "textBox_AutoSaveFileName").Text = "";
				Click(window, "button1");
				Assert.Equal(DialogResult.None, window.DialogResult);
				// Neither rejected click may write the file.
				Assert.False(File.Exists(SettingsFile));
			}
		}
		
		[Fact]
		public void OkWithAutoSaveOffSavesWithoutChecks() {
			using (OptWindow window = Open()) {
				// With auto-save left off, the missing directory passes unchecked and is stored as
				// typed.
				Find<TextBox>(window, "textBox_AutoSaveDirectory").Text = MissingDirectory;
				Click(window, "button1");
				Assert.Equal(DialogResult.OK, window.DialogResult);
				Assert.Equal(MissingDirectory, Settings.Load().AutoSaveDirectory);
			}
		}
		
		[Fact]
		public void CancelSavesNothing() {
			new Settings { TopMost = true }.Save();
			// The exact text is kept, so any rewrite on Cancel would show as a difference.
			string saved = File.ReadAllText(SettingsFile);
			using (OptWindow window = Open()) {
				Find<CheckBox>(window, "checkBox_topmost").Checked = false;
				// button2 acts as Cancel.
				Click(window, "button2");
				Assert.Equal(DialogResult.Cancel, window.DialogResult);
			}
			Assert.Equal(saved, File.ReadAllText(SettingsFile));
		}
	}
}

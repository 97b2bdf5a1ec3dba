/*
 * Keeps the user options as public fields that XmlSerializer writes to and reads from one XML file
 * in the program's base directory. Load falls back to defaults when no file exists.
 */
namespace Prscr {
	using System;
	using System.IO;
	using System.Xml.Serialization;
	
	/// <summary>
	/// The user options shown by OptWindow, kept in Prscr.xml beside the program.
	/// </summary>
	public class Settings {
		public bool TopMost;
		public bool StartupMinimized;
		public bool AutoSaveEnabled;
		public string AutoSaveDirectory = "";
		public string AutoSaveFileName = "";
		public string AutoSaveExtention = ".bmp";
		public int AutoSaveMode;
		public decimal AutoSaveCount = 10;
		public int CollisionAvoidance;
		public bool AutoSaveClear;
		
		private static string FilePath {
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Prscr.xml"); }
		}
		
		/// <summary>
		/// With no file, field initialisers give the defaults, such as ".bmp" and a count of 10.
		/// </summary>
		public static Settings Load() {
			if (!File.Exists(FilePath)) {
				return new Settings();
			}
			using (FileStream stream = File.OpenRead(FilePath)) {
				return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(stream);
			}
		}
		
		/// <summary>
		/// File.Create replaces any earlier file, so every field is rewritten.
		/// </summary>
		public void Save() {
			using (FileStream stream = File.Create(FilePath)) {
				new XmlSerializer(typeof(Settings)).Serialize(stream, this);
			}
		}
	}
}

/*
 * Starts the program by showing the options window as a modal dialog.
 */
namespace Prscr {
	using System;
	
	static class Program {
		[STAThread]
		static void Main() {
			new OptWindow().ShowDialog();
		}
	}
}

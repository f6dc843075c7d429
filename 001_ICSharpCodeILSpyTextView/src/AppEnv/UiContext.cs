/*
 * Holds the main window, which the program that shows it sets.
 */
using Avalonia.Controls;

namespace ICSharpCode.ILSpy.AppEnv
{
	public static class UiContext
	{
		public static Window? MainWindow { get; set; }
	}
}

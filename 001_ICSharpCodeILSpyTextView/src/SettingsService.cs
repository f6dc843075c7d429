/*
 * The application's settings, one shared instance exported to the composition container.
 */
using System.Composition;

namespace ICSharpCode.ILSpy
{
	[Export, Shared]
	public sealed class SettingsService
	{
		public MiscSettings MiscSettings { get; } = new MiscSettings();
	}
}

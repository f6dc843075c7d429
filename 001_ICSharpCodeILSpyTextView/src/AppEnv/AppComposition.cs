/*
 * The application's composition container, built from this assembly's exports.
 */
using System.Composition.Hosting;

namespace ICSharpCode.ILSpy.AppEnv
{
	public static class AppComposition
	{
		static readonly CompositionHost container = new ContainerConfiguration()
			.WithAssembly(typeof(AppComposition).Assembly)
			.CreateContainer();

		public static T? TryGetExport<T>() where T : class
		{
			return container.TryGetExport(out T export) ? export : null;
		}
	}
}

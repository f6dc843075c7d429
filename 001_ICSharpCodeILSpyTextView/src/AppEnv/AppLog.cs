/*
 * Writes one diagnostic line, the category and the message, to standard error.
 */
using System;

namespace ICSharpCode.ILSpy.AppEnv
{
	public static class AppLog
	{
		public static void Write(string category, Func<string> message)
		{
			Console.Error.WriteLine($"[{category}] {message()}");
		}
	}
}

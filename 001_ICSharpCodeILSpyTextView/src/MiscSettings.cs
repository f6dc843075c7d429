/*
 * Keeps, in memory, the origins (scheme, host and port) whose documentation links open without asking.
 */
using System;
using System.Collections.Generic;

namespace ICSharpCode.ILSpy
{
	public sealed class MiscSettings
	{
		readonly HashSet<string> allowedDocumentationLinkOrigins = new HashSet<string>();

		public bool IsDocumentationLinkOriginAllowed(Uri uri)
		{
			return allowedDocumentationLinkOrigins.Contains(uri.GetLeftPart(UriPartial.Authority));
		}

		public void AllowDocumentationLinkOrigin(Uri uri)
		{
			allowedDocumentationLinkOrigins.Add(uri.GetLeftPart(UriPartial.Authority));
		}
	}
}

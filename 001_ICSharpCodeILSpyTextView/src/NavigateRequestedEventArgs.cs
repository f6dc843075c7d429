/*
 * Bundles a navigation request: a reference segment, its non-null reference captured once at
 * construction, an optional source object and whether to open a new tab; all values are fixed
 * afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ICSharpCode.ILSpy.TextView
{
	public sealed class NavigateRequestedEventArgs : EventArgs
	{
		public NavigateRequestedEventArgs([NotNull] ReferenceSegment segment, object? source = null, bool inNewTabPage = false)
		{
			Segment = segment ?? throw new ArgumentNullException(nameof(segment));
			// A segment whose Reference is null is rejected here too.
			Reference = segment.Reference ?? throw new ArgumentException("The reference segment must have a reference.", nameof(segment));
			Source = source;
			InNewTabPage = inNewTabPage;
		}

		public ReferenceSegment Segment { get; }
		public object Reference { get; }
		public object? Source { get; }
		public bool InNewTabPage { get; }
	}
}

/*
 * A span of the output text that refers to a definition; clicking it navigates to that reference.
 */
using AvaloniaEdit.Document;

namespace ICSharpCode.ILSpy.TextView
{
	public sealed class ReferenceSegment : TextSegment
	{
		public object? Reference { get; set; }
	}
}

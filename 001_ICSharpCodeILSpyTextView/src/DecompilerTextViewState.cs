/*
 * Bundles the caret offset, both scroll offsets and an optional folding snapshot into one
 * immutable value.
 */
using AvaloniaEdit.Folding;

namespace ICSharpCode.ILSpy.TextView
{
	public readonly record struct DecompilerTextViewState(
		int CaretOffset,
		double VerticalOffset,
		double HorizontalOffset,
		FoldingsViewState.Snapshot? Foldings);
}

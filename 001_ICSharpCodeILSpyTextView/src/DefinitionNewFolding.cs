/*
 * Extends an editor folding with a separate offset that marks where a definition begins.
 */
using AvaloniaEdit.Folding;

namespace ICSharpCode.ILSpy.TextView
{
    /// <summary>
    /// Marks a "folding" that really is just a marker for the start of a definition.
    /// </summary>
    sealed class DefinitionNewFolding : NewFolding
    {
        public int DefinitionStartOffset { get; set; }
    }
}

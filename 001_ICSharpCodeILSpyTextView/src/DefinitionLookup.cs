/*
 * Records one output offset per definition object and answers lookups, returning -1 when a
 * definition was never added.
 */
using System.Collections.Generic;

namespace ICSharpCode.ILSpy.TextView
{
	/// <summary>
	/// Mapping from definition objects (types, methods, properties, etc.) to their locations in the output.
	/// This is used for ReferenceSegments to look up where they should be positioned.
	/// </summary>
	/// <see cref="ReferenceSegment"/>
	public sealed class DefinitionLookup
	{
		readonly Dictionary<object, int> definitions = new Dictionary<object, int>();

		public int GetDefinitionPosition(object definition)
		{
			if (!definitions.TryGetValue(definition, out int position))
				return -1;
			return position;
		}

		public void AddDefinition(object definition, int offset)
		{
			// Adding the same definition again overwrites its earlier offset instead of throwing.
			definitions[definition] = offset;
		}
	}
}

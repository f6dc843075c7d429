/*
 * Plain property containers for one type in a class diagram: its name, body text, base type and
 * interface maps, inherited members, XML docs, and the has-one/has-many maps it shares through
 * Relationships.
 */
using System.Collections.Generic;

namespace ICSharpCode.ILSpyX.MermaidDiagrammer
{
	class ClassDiagrammer
	{
		public class Type : Relationships
		{
			/// <summary>
			/// Inherited members reuse the relationship maps and add the members themselves as one
			/// flattened string.
			/// </summary>
			public class InheritedMembers : Relationships
			{
				public string FlatMembers { get; set; }
			}
			public string Name { get; set; }
			public string Body { get; set; }
			public Dictionary<string, string> BaseType { get; set; }
			public Dictionary<string, string[]> Interfaces { get; set; }
			public IDictionary<string, InheritedMembers> Inherited { get; set; }
			public IDictionary<string, string> XmlDocs { get; set; }
		}

		public class Relationships
		{
			public Dictionary<string, string> HasOne { get; set; }
			public Dictionary<string, string> HasMany { get; set; }
		}
	}
}

/*
 * Defines the JSON shapes for diagram output and a source-generated context that writes them
 * indented and leaves out null properties, so unset dictionaries never show up in the JSON.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace ICSharpCode.ILSpyX.MermaidDiagrammer
{
	[JsonSourceGenerationOptions(WriteIndented = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
	[JsonSerializable(typeof(GenerateHtmlDiagrammer.DiagrammerModel))]
	[JsonSerializable(typeof(GenerateHtmlDiagrammer.DiagrammerBundle))]
	partial class DiagrammerJsonContext : JsonSerializerContext
	{
	}

	class GenerateHtmlDiagrammer
	{
		/// <summary>
		/// Model is typed as a string rather than a DiagrammerModel, so the bundle carries the
		/// model as text.
		/// </summary>
		internal record DiagrammerBundle(string SourceAssemblyName,
			string SourceAssemblyVersion,
			string BuilderVersion, string RepoUrl, string Model);

		internal record DiagrammerModel(Dictionary<string, string> OutsideReferences,
			Dictionary<string, Dictionary<string, ClassDiagrammer.Type>> TypesByNamespace);
	}
}

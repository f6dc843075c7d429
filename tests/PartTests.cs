/*
 * Checks two pieces of the diagrammer and command-line libraries. The first is how the
 * GenerateMetadata and NonShared markers show under reflection. The second is how the diagrammer's
 * source-generated JSON context writes a model and then carries that model text inside a bundle.
 */
using System.Collections.Generic;
using System.Composition;
using System.Text.Json;

using ICSharpCode.ILSpyX.MermaidDiagrammer;
using McMaster.Extensions.CommandLineUtils;
using Xunit;

public class PartTests
{
	[GenerateMetadata]
	class Marked { }

	/// <summary>
	/// The test expects no GenerateMetadata here even when the lookup asks for inherited
	/// attributes, so the marker does not pass to derived types.
	/// </summary>
	class DerivedFromMarked : Marked { }

	[NonShared]
	class NotShared { }

	[Fact]
	public void MarkerAttributes_ShowOnlyWhereTheyBelong()
	{
		Assert.Single(typeof(Marked).GetCustomAttributes(typeof(GenerateMetadataAttribute), true));
		Assert.Empty(typeof(DerivedFromMarked).GetCustomAttributes(typeof(GenerateMetadataAttribute), true));
		// NotShared is written with [NonShared], yet the test expects reflection to report no
		// custom attribute at all on it.
		Assert.Empty(typeof(NotShared).GetCustomAttributes(true));
	}

	[Fact]
	public void DiagrammerJsonContext_WritesIndentedModelWithoutNullsAndBundlesItAsAString()
	{
		var type = new ClassDiagrammer.Type { Name = "Sample", Body = "+Run()" };
		var model = new GenerateHtmlDiagrammer.DiagrammerModel(new Dictionary<string, string>(),
			new Dictionary<string, Dictionary<string, ClassDiagrammer.Type>> { ["Demo"] = new() { ["Demo.Sample"] = type } });
		string json = JsonSerializer.Serialize(model, DiagrammerJsonContext.Default.DiagrammerModel);
		// A newline followed by two spaces shows that the output is indented, with top-level
		// properties two spaces deep.
		Assert.Contains("\n  \"TypesByNamespace\": {", json);
		Assert.Contains("\"Name\": \"Sample\"", json);
		// HasOne and Inherited are left unset on the type, so their absence shows that null
		// members are skipped rather than written.
		Assert.DoesNotContain("HasOne", json);
		Assert.DoesNotContain("Inherited", json);

		var bundle = new GenerateHtmlDiagrammer.DiagrammerBundle("Demo", "1.0", "2.0", "https://repo.example/", json);
		using var written = JsonDocument.Parse(JsonSerializer.Serialize(bundle, DiagrammerJsonContext.Default.DiagrammerBundle));
		// Reading Model back as a string and matching it to json shows that the bundle stores the
		// model text verbatim as a string, not as a nested object.
		Assert.Equal(json, written.RootElement.GetProperty("Model").GetString());
	}
}

/*
 * Exercises the text-view pieces one at a time: definition offsets, the progress width converter,
 * navigation event arguments, foldings and the documentation-link confirmation dialog. The dialog
 * test runs under Avalonia's headless platform, so windows can be shown and buttons clicked
 * without a screen. It uses the one shared SettingsService from the composition container, so
 * origins it allows stay allowed for later code in the same process.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Avalonia.Controls;
using Avalonia.Headless.XUnit;
using Avalonia.Interactivity;
using AvaloniaEdit.Document;
using AvaloniaEdit.Folding;
using ICSharpCode.ILSpy;
using ICSharpCode.ILSpy.AppEnv;
using ICSharpCode.ILSpy.TextView;
using Xunit;

public class TextViewTests
{
	[Fact]
	public void DefinitionLookup_GivesLastOffsetOrMinusOne()
	{
		var lookup = new DefinitionLookup();
		var definition = new object();
		lookup.AddDefinition(definition, 12);
		Assert.Equal(12, lookup.GetDefinitionPosition(definition));
		// A second offset for the same object replaces the first, and an object never added gives
		// -1.
		lookup.AddDefinition(definition, 30);
		Assert.Equal(30, lookup.GetDefinitionPosition(definition));
		Assert.Equal(-1, lookup.GetDefinitionPosition(new object()));
	}

	[Fact]
	public void DeterminateProgressWidthConverter_GivesThreeQuartersOnlyForDeterminatePositiveValues()
	{
		var converter = DeterminateProgressWidthConverter.Instance;
		object Convert(params object?[] values) => converter.Convert(values, typeof(double), null, null!);
		// A positive double with a false second flag gives three quarters of the value: 40 × 0.75
		// = 30.
		Assert.Equal(30.0, Convert(40.0, false));
		// An indeterminate flag, a zero value, a missing flag or an int instead of a double each
		// give NaN.
		Assert.Equal(double.NaN, Convert(40.0, true));
		Assert.Equal(double.NaN, Convert(0.0, false));
		Assert.Equal(double.NaN, Convert(40.0));
		Assert.Equal(double.NaN, Convert(40, false));
	}

	[Fact]
	public void NavigateRequestedEventArgs_NeedsASegmentWithAReference()
	{
		var target = new object();
		var segment = new ReferenceSegment { Reference = target };
		var source = new object();
		var args = new NavigateRequestedEventArgs(segment, source, inNewTabPage: true);
		Assert.Same(segment, args.Segment);
		Assert.Same(target, args.Reference);
		Assert.Same(source, args.Source);
		Assert.True(args.InNewTabPage);
		// A null segment throws ArgumentNullException, and a segment whose Reference is null
		// throws ArgumentException.
		Assert.Throws<ArgumentNullException>(() => new NavigateRequestedEventArgs(null!));
		Assert.Throws<ArgumentException>(() => new NavigateRequestedEventArgs(new ReferenceSegment()));
	}

	[Fact]
	public void DefinitionNewFolding_BecomesAFoldingSection()
	{
		var manager = new FoldingManager(new TextDocument("class A { void M() { } }"));
		// The -1 passed to UpdateFoldings means no error offset, and the section takes the
		// folding's start and end offsets.
		manager.UpdateFoldings(new[] { new DefinitionNewFolding { StartOffset = 8, EndOffset = 24, DefinitionStartOffset = 0 } }, -1);
		var section = Assert.Single(manager.AllFoldings);
		Assert.Equal((8, 24), (section.StartOffset, section.EndOffset));
	}

	/// <summary>
	/// Expects the dialog to be the main window's only owned window. Its StackPanel must hold the
	/// allow-origin checkbox as the third child and the button panel as the last, where button 0
	/// declines and button 1 accepts.
	/// </summary>
	static (CheckBox AllowOrigin, Avalonia.Controls.Controls Buttons) OpenDialog(Window main)
	{
		var panel = (StackPanel)Assert.Single(main.OwnedWindows).Content!;
		return ((CheckBox)panel.Children[2], ((StackPanel)panel.Children[^1]).Children);
	}

	/// <summary>
	/// Raising ClickEvent directly runs the button's click handling without pointer input.
	/// </summary>
	static void Click(Control button) => button.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));

	[AvaloniaFact]
	public async Task ConfirmOpenAsync_AsksUntilAnOriginIsAllowed()
	{
		var settings = AppComposition.TryGetExport<SettingsService>()!.MiscSettings;
		// With no main window, the call returns false and no dialog appears.
		UiContext.MainWindow = null;
		Assert.False(await DocumentationLinkDialogs.ConfirmOpenAsync(new Uri("https://nowindow.example/")));

		var main = new Window();
		main.Show();
		UiContext.MainWindow = main;

		// Left unawaited, the call keeps the dialog open until a button is clicked.
		var opened = DocumentationLinkDialogs.ConfirmOpenAsync(new Uri("https://docs.example/a"));
		var (allowOrigin, buttons) = OpenDialog(main);
		Assert.True(allowOrigin.IsVisible);
		allowOrigin.IsChecked = true;
		// Accepting with the box checked returns true and records the origin. A link with the same
		// scheme, host and port then opens with no dialog shown.
		Click(buttons[1]);
		Assert.True(await opened);
		var again = DocumentationLinkDialogs.ConfirmOpenAsync(new Uri("https://docs.example/b"));
		Assert.Empty(main.OwnedWindows);
		Assert.True(await again);

		var cancelled = DocumentationLinkDialogs.ConfirmOpenAsync(new Uri("https://other.example/"));
		(allowOrigin, buttons) = OpenDialog(main);
		allowOrigin.IsChecked = true;
		// Declining with the box checked returns false and records nothing.
		Click(buttons[0]);
		Assert.False(await cancelled);
		Assert.False(settings.IsDocumentationLinkOriginAllowed(new Uri("https://other.example/")));

		// For a mailto link the checkbox is hidden, and accepting opens only this link without
		// recording its origin.
		var mail = DocumentationLinkDialogs.ConfirmOpenAsync(new Uri("mailto:someone@example.org"));
		(allowOrigin, buttons) = OpenDialog(main);
		Assert.False(allowOrigin.IsVisible);
		Click(buttons[1]);
		Assert.True(await mail);
		Assert.False(settings.IsDocumentationLinkOriginAllowed(new Uri("mailto:someone@example.org")));
	}
}

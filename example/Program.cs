/*
 * Example program: starts the three libraries the way a program that holds them would.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.Json;
using System.Threading;

using Avalonia;
using Avalonia.Controls;
using Avalonia.Themes.Fluent;
using Avalonia.Threading;
using ICSharpCode.ILSpy.AppEnv;
using ICSharpCode.ILSpy.TextView;
using ICSharpCode.ILSpyX.MermaidDiagrammer;
using McMaster.Extensions.CommandLineUtils;

// SetupWithoutStarting prepares the platform without running an application lifetime, so the
// program drives the dispatcher loop itself further down.
var app = AppBuilder.Configure<Application>().UsePlatformDetect().SetupWithoutStarting().Instance!;
app.Styles.Add(new FluentTheme());
var mainWindow = new Window { Title = "Security example", Width = 480, Height = 240 };
mainWindow.Show();
// The confirmation dialogs are owned by this window, and with no main window set ConfirmOpenAsync
// answers false without asking.
UiContext.MainWindow = mainWindow;

var done = new CancellationTokenSource();
// Addresses are confirmed one after another on the UI thread. Cancelling done afterwards makes
// MainLoop return so the diagram part runs, and with no arguments this happens at once.
Dispatcher.UIThread.Post(async () => {
	foreach (var address in args)
	{
		// Each argument must be an absolute URI string, or the Uri constructor throws.
		bool open = await DocumentationLinkDialogs.ConfirmOpenAsync(new Uri(address));
		Console.WriteLine($"{address}: {(open ? "open" : "not opened")}");
	}
	done.Cancel();
});
Dispatcher.UIThread.MainLoop(done.Token);

var type = new ClassDiagrammer.Type { Name = "Sample", Body = "+Run() void" };
var model = new GenerateHtmlDiagrammer.DiagrammerModel(new Dictionary<string, string>(),
	new Dictionary<string, Dictionary<string, ClassDiagrammer.Type>> { ["Demo"] = new() { ["Demo.Sample"] = type } });
// The model is serialized first and its JSON text is passed in as a string, so the bundle carries
// the model as one string property.
var bundle = new GenerateHtmlDiagrammer.DiagrammerBundle("Example", "1.0.0", "1.0.0", "https://repo.example/",
	JsonSerializer.Serialize(model, DiagrammerJsonContext.Default.DiagrammerModel));
Console.WriteLine(JsonSerializer.Serialize(bundle, DiagrammerJsonContext.Default.DiagrammerBundle));

// Passing false lists only the attributes declared directly on Marked.
Console.WriteLine("Attributes on Marked: " + string.Join(", ", typeof(Marked).GetCustomAttributes(false).Select(a => a.GetType().Name)));

[GenerateMetadata]
[NonShared]
class Marked
{
}

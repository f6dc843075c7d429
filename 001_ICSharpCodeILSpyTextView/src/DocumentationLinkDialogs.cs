/*
 * Asks the user whether to open a documentation link and returns their answer. If the settings
 * already allow the link's origin, it returns true without showing a dialog, and with no main
 * window it returns false. Otherwise a modal window shows the address, an optional checkbox for
 * trusting the origin, and Cancel and Open buttons. Only Open makes the result true, and a ticked
 * checkbox also adds the origin to the settings for later clicks.
 */
using System;
using System.Threading.Tasks;

using Avalonia.Controls;
using Avalonia.Controls.Primitives;

namespace ICSharpCode.ILSpy.TextView
{
	internal static class DocumentationLinkDialogs
	{
		public static async Task<bool> ConfirmOpenAsync(Uri uri)
		{
			var settings = AppEnv.AppComposition.TryGetExport<SettingsService>();
			// A missing settings service counts as not allowed, because the null comparison yields
			// false.
			bool allowed = settings?.MiscSettings.IsDocumentationLinkOriginAllowed(uri) == true;
			AppEnv.AppLog.Write("DocumentationLinks", () => $"Link click uri={uri.AbsoluteUri} service={(settings == null ? "<none>" : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(settings).ToString())} allowed={allowed}");
			if (allowed)
				return true;

			Window? owner = AppEnv.UiContext.MainWindow;
			if (owner == null)
				return false;

			bool open = false;
			bool allowOrigin = false;
			// The checkbox is shown only for http and https addresses, so for other schemes it
			// stays unchecked and no origin is saved.
			var allowOriginCheckBox = new CheckBox {
				Content = Properties.Resources.DocumentationLinkAllowOrigin,
				IsVisible = uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps,
				Margin = new Avalonia.Thickness(0, 12, 0, 0)
			};

			var window = new Window {
				Title = Properties.Resources.DocumentationLinkConfirmationTitle,
				SizeToContent = SizeToContent.WidthAndHeight,
				CanResize = false,
				WindowStartupLocation = WindowStartupLocation.CenterOwner,
				ShowInTaskbar = false,
				Content = new StackPanel {
					Margin = new Avalonia.Thickness(16),
					MaxWidth = 640,
					Children = {
						new TextBlock {
							Text = Properties.Resources.DocumentationLinkConfirmationMessage,
							TextWrapping = Avalonia.Media.TextWrapping.Wrap
						},
						new SelectableTextBlock {
							Text = uri.AbsoluteUri,
							TextWrapping = Avalonia.Media.TextWrapping.Wrap,
							Margin = new Avalonia.Thickness(0, 8, 0, 0)
						},
						allowOriginCheckBox,
						new StackPanel {
							Orientation = Avalonia.Layout.Orientation.Horizontal,
							HorizontalAlignment = Avalonia.Layout.HorizontalAlignment.Right,
							Spacing = 8,
							Margin = new Avalonia.Thickness(0, 16, 0, 0),
							Children = {
								new Button {
									Content = Properties.Resources.Cancel,
									MinWidth = 80,
									IsCancel = true
								},
								new Button {
									Content = Properties.Resources.Open,
									MinWidth = 80
								}
							}
						}
					}
				}
			};

			// The button row is found as the last child of the outer panel, so reordering the
			// panel's children would break these casts.
			var buttons = (StackPanel)((StackPanel)window.Content!).Children[^1];
			((Button)buttons.Children[0]).Click += (_, _) => window.Close();
			((Button)buttons.Children[1]).Click += (_, _) => {
				open = true;
				allowOrigin = allowOriginCheckBox.IsChecked == true;
				window.Close();
			};

			// Closing the window in any other way leaves open false, so the link is not opened.
			await window.ShowDialog(owner);
			if (open && allowOrigin && settings != null)
			{
				settings.MiscSettings.AllowDocumentationLinkOrigin(uri);
			}

			return open;
		}
	}
}

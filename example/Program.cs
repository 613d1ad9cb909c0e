// The host app's part for the two libraries: merge their dictionaries, open a window, show an
// icon and a popup, and print what MAUI built for them.
using Plugin.Maui.Lucide.Controls;
using Plugin.Maui.Lucide.Resources.Styles;
using Stubs;
using UXDivers.Popups.Maui.Controls;

// Each of the first three command-line arguments replaces its default by position, so with one
// argument only the icon name changes and the title and text keep theirs.
var iconName = args.Length > 0 ? args[0] : "house";
var title = args.Length > 1 ? args[1] : "Delete file?";
var text = args.Length > 2 ? args[2] : "The file will be gone for good.";

// This is set before the app and its pages exist, so MAUI's dispatcher lookups get the immediate
// dispatcher, which runs each piece of work at once on the calling thread.
DispatcherProvider.SetCurrent(new ImmediateDispatcherProvider());

var page = new ContentPage();
var app = new ExampleApp(page);
// Both dictionaries go into the application's resources before any control is made, so the icon's
// and the popup's resource keys resolve when they are built.
app.Resources.MergedDictionaries.Add(new Icons());
app.Resources.MergedDictionaries.Add(new PopupStyles());
((IApplication)app).CreateWindow(null);

var icon = new Icon { Name = iconName, Size = 32, Color = Colors.Teal };
page.Content = icon;
// The cast expects the icon's content to be a Label; any other content throws InvalidCastException
// here.
var label = (Label)icon.Content;
Console.WriteLine($"icon: text \"{label.Text}\", font size {label.FontSize}, colour {label.TextColor.ToHex()}, font family {label.FontFamily}");

var popup = new SimpleActionPopup { Title = title, Text = text };
// The command pops the top modal page, which is the popup once it has been pushed, so running it
// closes the popup.
popup.ActionButtonCommand = new Command(async () => await page.Navigation.PopModalAsync());
await page.Navigation.PushModalAsync(popup);

// Single expects exactly one Grid among the popup's direct visual children and throws otherwise;
// the walk then yields that grid and everything under it.
var descendants = ((IVisualTreeElement)popup).GetVisualChildren().OfType<Grid>().Single().GetVisualTreeDescendants();
foreach (var element in descendants)
{
    if (element is Label { Text: not null } shown)
        Console.WriteLine($"popup label: \"{shown.Text}\"");
    else if (element is Button button)
        Console.WriteLine($"popup button: \"{button.Text}\" {(button.IsVisible ? "visible" : "hidden")}");
}

// The last button in tree order is taken as the primary one, matching the tests, where the action
// button comes after the secondary button.
var primary = descendants.OfType<Button>().Last();
Console.WriteLine($"modal pages before the primary button: {page.Navigation.ModalStack.Count}");
primary.Command.Execute(null);
Console.WriteLine($"modal pages after the primary button: {page.Navigation.ModalStack.Count}");

/// <summary>
/// The IApplication.CreateWindow call above reaches this override, which puts the page made at
/// start into the window; the popup is later pushed on that page's navigation.
/// </summary>
sealed class ExampleApp(Page page) : Application
{
    protected override Window CreateWindow(IActivationState? activationState) => new(page);
}

using Plugin.Maui.Lucide.Resources.Styles;
using Stubs;
using Path = Microsoft.Maui.Controls.Shapes.Path;
using UXDivers.Popups.Maui.Controls;

// MAUI's Application.Current is process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests;

/// <summary>
/// The host app's part, as an app on a device does it: the libraries' dictionaries merged into
/// the application's resources and a window opened with a page.
/// </summary>
sealed class TestApp : Application
{
    public ContentPage Page { get; } = new();

    public TestApp(bool withStyles = true)
    {
        DispatcherProvider.SetCurrent(new ImmediateDispatcherProvider());
        if (withStyles)
        {
            Resources.MergedDictionaries.Add(new Icons());
            Resources.MergedDictionaries.Add(new PopupStyles());
        }
        ((IApplication)this).CreateWindow(null);
    }

    protected override Window CreateWindow(IActivationState? activationState) => new(Page);

    /// <summary>
    /// Pushes the popup as a modal page and returns the visual tree its template built.
    /// </summary>
    public async Task<List<IVisualTreeElement>> Show(Popup popup)
    {
        await Page.Navigation.PushModalAsync(popup);
        return ((IVisualTreeElement)popup).GetVisualTreeDescendants().Skip(1).ToList();
    }

    /// <summary>
    /// An item template that shows each item as a label with the item's text.
    /// </summary>
    public static DataTemplate TextOf() => new(() =>
    {
        var label = new Label();
        label.SetBinding(Label.TextProperty, Binding.SelfPath);
        return label;
    });

    /// <summary>
    /// The grid that holds a template's drawn icon (the close cross or the check).
    /// </summary>
    public static Grid DrawnIcon(List<IVisualTreeElement> tree) => (Grid)tree.OfType<Path>().Single().Parent;
}

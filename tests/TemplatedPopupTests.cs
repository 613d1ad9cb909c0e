/*
 * Shows each templated popup through TestApp and checks that its values reach the template's
 * visible labels and buttons, and that its commands run when a button's command is executed or a
 * view's tap recognizer fires. The ran counter is an instance field, so each test starts from
 * zero, since xUnit builds a new instance for every test. Count hands out commands that bump that
 * counter. Texts keeps only the visible labels, in tree order, so the tests can see what a switch
 * between a glyph and a drawn icon hides.
 */
using UXDivers.Popups.Maui.Controls;

namespace Program.Tests;

public class TemplatedPopupTests
{
    const string Glyph = "\uE06C";

    int ran;
    /// <summary>
    /// Each call makes a new command over the same counter, so two such commands run once each
    /// leave ran at two.
    /// </summary>
    Command Count() => new(() => ran++);

    /// <summary>
    /// Single requires exactly one tap recognizer on the view; its command is run directly in place
    /// of a tap.
    /// </summary>
    static void Tap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().Command!.Execute(null);

    static string[] Texts(IEnumerable<IVisualTreeElement> tree) => tree.OfType<Label>().Where(label => label.IsVisible).Select(label => label.Text).ToArray();

    [Fact]
    public async Task IconTextPopup_shows_its_values_and_runs_the_action()
    {
        var app = new TestApp();
        var popup = new IconTextPopup { IconText = Glyph, IconColor = Colors.Red, Title = "Saved", Text = "All done.", ActionButtonText = "OK", ActionButtonCommand = Count() };

        var tree = await app.Show(popup);

        Assert.Equal([Glyph, "Saved", "All done."], Texts(tree));
        // The first label in tree order is the icon glyph, so its colour shows IconColor.
        Assert.Equal(Colors.Red, tree.OfType<Label>().First().TextColor);
        var button = tree.OfType<Button>().Single();
        Assert.Equal("OK", button.Text);
        button.Command.Execute(null);
        Assert.Equal(1, ran);
    }

    [Fact]
    public async Task ActionModalPopup_shows_the_callers_content_and_the_cross_closes()
    {
        var app = new TestApp();
        var popup = new ActionModalPopup { Title = "Share", Content = new Entry { Text = "Body" }, ActionButtonText = "Send", CloseButtonCommand = Count() };

        var tree = await app.Show(popup);

        // The caller's Entry is not a Label, so the title is the only visible label text.
        Assert.Equal(["Share"], Texts(tree));
        // The Content set on the popup shows up under the template's single ContentPresenter.
        Assert.Equal("Body", tree.OfType<ContentPresenter>().Single().GetVisualTreeDescendants().OfType<Entry>().Single().Text);
        Assert.Equal("Send", tree.OfType<Button>().Single().Text);
        // No close glyph is set, so the drawn cross carries the tap that runs CloseButtonCommand.
        Tap(TestApp.DrawnIcon(tree));
        Assert.Equal(1, ran);
    }

    [Fact]
    public async Task ActionModalPopupTemplate_fails_on_a_key_found_nowhere()
    {
        var app = new TestApp();
        // CloseButtonIconColor is left null, so the template looks up TextColor; with that key
        // removed from the merged styles, the push throws KeyNotFoundException.
        app.Resources.MergedDictionaries.OfType<PopupStyles>().Single().Remove("TextColor");

        await Assert.ThrowsAsync<KeyNotFoundException>(() => app.Show(new ActionModalPopup()));
    }

    [Fact]
    public Task FloaterPopup_shows_glyph_or_drawn_check_where_placed()
        => ShowsGlyphOrDrawnCheckWherePlaced(
            new FloaterPopup { IconText = Glyph, Title = "Copied", Text = "To the clipboard.", VerticalPosition = PopupVerticalPosition.Top },
            FloaterPopup.IconTextProperty, FloaterPopup.VerticalPositionProperty, [Glyph, "Copied", "To the clipboard."]);

    [Fact]
    public Task NoticePopup_shows_glyph_or_drawn_check_where_placed()
        => ShowsGlyphOrDrawnCheckWherePlaced(
            new NoticePopup { IconText = Glyph, Title = "Copied", VerticalPosition = PopupVerticalPosition.Top },
            NoticePopup.IconTextProperty, NoticePopup.VerticalPositionProperty, [Glyph, "Copied"]);

    /// <summary>
    /// tree[0] is the template's root grid, since Show skips the popup itself. The first expected
    /// text must be the glyph: once it is set empty, the glyph label hides, the rest of the texts
    /// remain and the drawn check shows.
    /// </summary>
    static async Task ShowsGlyphOrDrawnCheckWherePlaced(Popup popup, BindableProperty iconText, BindableProperty position, string[] texts)
    {
        var app = new TestApp();

        var tree = await app.Show(popup);
        var root = (Grid)tree[0];

        Assert.Equal(texts, Texts(tree));
        Assert.False(TestApp.DrawnIcon(tree).IsVisible);
        Assert.Equal(LayoutOptions.Start, root.VerticalOptions);

        // SetValue through the bindable property fields works for either popup type without a
        // cast.
        popup.SetValue(iconText, "");
        // Moving from Top to Bottom flips the root's vertical options from Start to End through
        // the position converter.
        popup.SetValue(position, PopupVerticalPosition.Bottom);
        Assert.Equal(texts.Skip(1), Texts(tree));
        Assert.True(TestApp.DrawnIcon(tree).IsVisible);
        Assert.Equal(LayoutOptions.End, root.VerticalOptions);
    }

    [Fact]
    public async Task FormPopup_makes_each_item_and_runs_the_link()
    {
        var app = new TestApp();
        var popup = new FormPopup
        {
            Title = "Sign up", Text = "Your details.", Items = new[] { "Name", "Mail" }, ItemDataTemplate = TestApp.TextOf(),
            ActionButtonText = "Join", SecondaryActionText = "Member?", SecondaryActionLinkText = "Log in", SecondaryActionLinkCommand = Count(),
        };

        var tree = await app.Show(popup);

        Assert.Equal(["Sign up", "Your details.", "Name", "Mail", "Member?", "Log in"], Texts(tree));
        Assert.Equal("Join", tree.OfType<Button>().Single().Text);
        // The last label in tree order is the link text, and its tap recognizer runs
        // SecondaryActionLinkCommand.
        Tap(tree.OfType<Label>().Last());
        Assert.Equal(1, ran);
    }

    /// <summary>
    /// Items under three characters get the short template and the others the long one: "Id", two
    /// characters, gets a label, and "Name", four characters, gets an Entry.
    /// </summary>
    sealed class ByLength(DataTemplate shortItem, DataTemplate longItem) : DataTemplateSelector
    {
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            => ((string)item).Length < 3 ? shortItem : longItem;
    }

    [Fact]
    public async Task FormPopup_item_template_may_be_a_selector()
    {
        var app = new TestApp();
        // A selector fits in ItemDataTemplate because DataTemplateSelector derives from
        // DataTemplate.
        var popup = new FormPopup { Items = new[] { "Id", "Name" }, ItemDataTemplate = new ByLength(TestApp.TextOf(), new DataTemplate(() => new Entry())) };

        var tree = await app.Show(popup);

        // The second vertical stack in tree order is expected to hold the items, with "Id" as its
        // only label, while "Name" becomes the single Entry.
        Assert.Equal("Id", tree.OfType<VerticalStackLayout>().ElementAt(1).Children.OfType<Label>().Single().Text);
        Assert.Single(tree.OfType<Entry>());
    }

    [Fact]
    public async Task TextPopup_shows_its_values_and_the_glyph_closes()
    {
        var app = new TestApp();
        var popup = new TextPopup { Title = "Terms", Text = "Read them.", CloseButtonIconText = Glyph, CloseButtonCommand = Count() };

        var tree = await app.Show(popup);

        // With a close glyph set, it is the first visible label and the drawn cross stays hidden.
        Assert.Equal([Glyph, "Terms", "Read them."], Texts(tree));
        Assert.False(TestApp.DrawnIcon(tree).IsVisible);
        Tap(tree.OfType<Label>().First());
        Assert.Equal(1, ran);
    }

    [Fact]
    public async Task OptionSheetPopup_makes_each_option_of_each_group_and_the_cross_closes()
    {
        var app = new TestApp();
        var popup = new OptionSheetPopup
        {
            Title = "Sort", Groups = new[] { new[] { "Name", "Date" }, new[] { "Up" } }, ItemDataTemplate = TestApp.TextOf(), CloseButtonCommand = Count(),
        };

        var tree = await app.Show(popup);

        Assert.Equal(["Sort", "Name", "Date", "Up"], Texts(tree));
        // No close glyph is set, so the drawn cross's grid holds the tap that runs
        // CloseButtonCommand.
        Tap(TestApp.DrawnIcon(tree));
        Assert.Equal(1, ran);
    }
}

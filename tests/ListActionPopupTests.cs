/*
 * Shows a ListActionPopup through TestApp and checks its template: items appear as labels inside
 * the scroll view, and the close glyph and drawn cross trade visibility when the glyph text
 * changes.
 */
using UXDivers.Popups.Maui.Controls;

namespace Program.Tests;

public class ListActionPopupTests
{
    [Fact]
    public async Task Items_are_made_by_the_item_template()
    {
        var app = new TestApp();
        var popup = new ListActionPopup { Title = "Pick", ItemsSource = new[] { "One", "Two" }, ItemDataTemplate = TestApp.TextOf() };

        var tree = await app.Show(popup);

        // Only labels under the single ScrollView count, so the title label stays out of the list.
        var list = tree.OfType<ScrollView>().Single().GetVisualTreeDescendants().OfType<Label>();
        Assert.Equal(["One", "Two"], list.Select(label => label.Text));
        Assert.Equal("Pick", tree.OfType<Label>().First().Text);
    }

    [Fact]
    public async Task Close_glyph_and_drawn_cross_show_in_turn()
    {
        var app = new TestApp();
        var popup = new ListActionPopup { CloseButtonIconText = "\uE1B2" };

        var tree = await app.Show(popup);
        var glyph = tree.OfType<Label>().Single(label => label.Text == "\uE1B2");
        var cross = TestApp.DrawnIcon(tree);

        Assert.Equal((true, false), (glyph.IsVisible, cross.IsVisible));

        // The same label and grid objects change visibility without the popup being shown again.
        popup.CloseButtonIconText = "";
        Assert.Equal((false, true), (glyph.IsVisible, cross.IsVisible));
    }
}

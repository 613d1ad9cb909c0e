/*
 * Checks SimpleActionPopup's texts and buttons, that the primary button's command pops it, and
 * where its defaults come from: the attribute, the merged styles, or the type's default when the
 * styles are absent.
 */
using Microsoft.Maui.Controls.Shapes;
using UXDivers.Popups.Maui.Controls;

namespace Program.Tests;

public class SimpleActionPopupTests
{
    [Fact]
    public async Task Template_shows_the_texts_and_the_primary_button_runs_its_command()
    {
        var app = new TestApp();
        var popup = new SimpleActionPopup { Title = "Delete?", Text = "For good.", SecondaryActionButtonText = "No", ActionButtonText = "Yes" };
        popup.ActionButtonCommand = new Command(async () => await app.Page.Navigation.PopModalAsync());

        var tree = await app.Show(popup);

        Assert.Equal(["Delete?", "For good."], tree.OfType<Label>().Select(label => label.Text));
        var buttons = tree.OfType<Button>().ToList();
        Assert.Equal(["No", "Yes"], buttons.Select(button => button.Text));
        Assert.All(buttons, button => Assert.True(button.IsVisible));

        // Index 1 is the action button because the secondary button comes first in tree order; its
        // command pops the popup, so the modal stack ends empty.
        buttons[1].Command.Execute(null);
        Assert.Empty(app.Page.Navigation.ModalStack);
    }

    [Fact]
    public async Task Hidden_secondary_button_and_defaults_from_attribute_and_resources()
    {
        var app = new TestApp();
        var popup = new SimpleActionPopup { ShowSecondaryActionButton = false };

        var tree = await app.Show(popup);

        // The hidden secondary button stays in the tree, so it is still listed first, as not
        // visible.
        Assert.Equal([false, true], tree.OfType<Button>().Select(button => button.IsVisible));
        Assert.Equal("Headline", tree.OfType<Label>().First().Text);
        var card = tree.OfType<Border>().Single();
        // Assert.Same demands the very resource object from the merged styles, not an equal one.
        Assert.Same(app.Resources["PopupColorBackground"], card.Background);
        // The styles' corner radius reaches the border through the corner-radius converter, as a
        // RoundRectangle of radius 24.
        Assert.Equal(new CornerRadius(24), Assert.IsType<RoundRectangle>(card.StrokeShape).CornerRadius);
    }

    [Fact]
    public void Resource_defaults_fall_back_to_the_type_default_without_the_resource()
    {
        // The app is still created so that it is the current application, but without the merged
        // dictionaries the resource keys are not found: resource-backed values fall back to null
        // and default, while the attribute's True default still holds.
        _ = new TestApp(withStyles: false);
        var popup = new SimpleActionPopup();

        Assert.Null(popup.PopupBackground);
        Assert.Equal(default, popup.PopupCornerRadius);
        Assert.True(popup.ShowActionButton);
    }
}

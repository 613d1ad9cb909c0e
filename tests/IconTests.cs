/*
 * Checks that an Icon hands its name, size and colour to the Label it holds, and that a key from
 * the merged icon dictionary resolves through a dynamic resource.
 */
using Plugin.Maui.Lucide.Controls;

namespace Program.Tests;

public class IconTests
{
    [Fact]
    public void Name_size_and_colour_reach_the_label_and_a_null_name_keeps_the_text()
    {
        var app = new TestApp();
        var icon = new Icon { Name = "house", Size = 32, Color = Colors.Teal };
        app.Page.Content = icon;
        var label = Assert.IsType<Label>(icon.Content);

        Assert.Equal(("house", 32d, Colors.Teal, "Lucide"), (label.Text, label.FontSize, label.TextColor, label.FontFamily));

        // The null-forgiving operator lets the test set null on the name; the label must keep its
        // earlier text.
        icon.Name = null!;
        Assert.Equal("house", label.Text);
    }

    [Fact]
    public void Merged_icons_resolve_a_key_to_its_glyph()
    {
        var app = new TestApp();
        var label = new Label();
        app.Page.Content = label;

        label.SetDynamicResource(Label.TextProperty, "House");

        Assert.Equal("\uE0F6", label.Text);
    }
}

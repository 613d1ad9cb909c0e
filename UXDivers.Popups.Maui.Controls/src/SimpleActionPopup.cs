using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// A simple action popup control that displays title, subtitle, and action button
/// </summary>
public partial class SimpleActionPopup : Popup
{
    /// <summary>
    /// Gets or sets the popup title text.
    /// </summary>
    [AutoBindable(DefaultValue = "Headline")]
    public partial string Title { get; set; }

    /// <summary>
    /// Gets or sets the popup text/message.
    /// </summary>
    [AutoBindable(DefaultValue = "Text")]
    public partial string Text { get; set; }

    /// <summary>
    /// Gets or sets the secondary action button text.
    /// </summary>
    [AutoBindable(DefaultValue = "Cancel")]
    public partial string SecondaryActionButtonText { get; set; }

    /// <summary>
    /// Gets or sets the secondary action button command.
    /// </summary>
    [AutoBindable]
    public partial ICommand? SecondaryActionButtonCommand { get; set; }

    /// <summary>
    /// Gets or sets whether to show the secondary action button.
    /// </summary>
    [AutoBindable(DefaultValue = "True")]
    public partial bool ShowSecondaryActionButton { get; set; }

    /// <summary>
    /// Gets or sets the primary action button text.
    /// </summary>
    [AutoBindable(DefaultValue = "Action")]
    public partial string ActionButtonText { get; set; }

    /// <summary>
    /// Gets or sets the primary action button command.
    /// </summary>
    [AutoBindable]
    public partial ICommand? ActionButtonCommand { get; set; }

    /// <summary>
    /// Gets or sets whether to show the primary action button.
    /// </summary>
    [AutoBindable(DefaultValue = "True")]
    public partial bool ShowActionButton { get; set; }
}

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System.Collections;
using System.Windows.Input;

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// A form popup control that displays a title, text, form items, an action button and a secondary
/// action link
/// </summary>
public partial class FormPopup : Popup
{
    /// <summary>
    /// Gets or sets the popup title text.
    /// </summary>
    [AutoBindable]
    public partial string? Title { get; set; }

    /// <summary>
    /// Gets or sets the popup text/message.
    /// </summary>
    [AutoBindable]
    public partial string? Text { get; set; }

    /// <summary>
    /// Gets or sets the form items.
    /// </summary>
    [AutoBindable]
    public partial IEnumerable? Items { get; set; }

    /// <summary>
    /// Gets or sets the template that makes each form item.
    /// </summary>
    [AutoBindable]
    public partial DataTemplate? ItemDataTemplate { get; set; }

    /// <summary>
    /// Gets or sets the action button text.
    /// </summary>
    [AutoBindable]
    public partial string? ActionButtonText { get; set; }

    /// <summary>
    /// Gets or sets the action button command.
    /// </summary>
    [AutoBindable]
    public partial ICommand? ActionButtonCommand { get; set; }

    /// <summary>
    /// Gets or sets whether to show the action button.
    /// </summary>
    [AutoBindable(DefaultValue = "True")]
    public partial bool ShowActionButton { get; set; }

    /// <summary>
    /// Gets or sets the text shown before the secondary action link.
    /// </summary>
    [AutoBindable]
    public partial string? SecondaryActionText { get; set; }

    /// <summary>
    /// Gets or sets the secondary action link text.
    /// </summary>
    [AutoBindable]
    public partial string? SecondaryActionLinkText { get; set; }

    /// <summary>
    /// Gets or sets the secondary action link command.
    /// </summary>
    [AutoBindable]
    public partial ICommand? SecondaryActionLinkCommand { get; set; }
}

/*
 * Builds compiled bindings that connect elements inside a ListActionPopup control template to the
 * popup's own properties. The method returns a fresh array on each call, and every binding uses
 * TemplatedParent as its source. Each element therefore reads from the popup whose template
 * contains it, not from its BindingContext.
 */
using Microsoft.Maui.Controls;

namespace UXDivers.Popups.Maui.Controls;

public partial class PopupStyles : ResourceDictionary
{
    /// <summary>
    /// Entries are positional and unnamed, so adding, removing or reordering them changes which
    /// popup property sits at each index of the returned array.
    /// </summary>
    static BindingBase[] CreateListActionPopupBindings()
    {
        // Some properties repeat: CloseButtonIconText three times, CloseButtonCommand and
        // CloseButtonIconColor twice each. Each repeat is its own Binding object. The static
        // lambdas let Binding.Create build typed property paths instead of string paths.
        return new BindingBase[]
        {
            Binding.Create(static (ListActionPopup popup) => popup.Title, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.CloseButtonIconText, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.CloseButtonIconText, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.CloseButtonIconColor, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.CloseButtonCommand, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.CloseButtonIconText, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.CloseButtonCommand, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.CloseButtonIconColor, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.ItemsSource, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.ItemDataTemplate, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.ActionButtonText, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.ActionButtonCommand, source: RelativeBindingSource.TemplatedParent),
            Binding.Create(static (ListActionPopup popup) => popup.ShowActionButton, source: RelativeBindingSource.TemplatedParent),
        };
    }
}

namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Attached properties for layouts that show their items through <see cref="BindableLayout"/>.
/// </summary>
public static class BindableLayoutProperties
{
    /// <summary>
    /// A template handed to <see cref="BindableLayout"/>: a <see cref="DataTemplateSelector"/>
    /// becomes the layout's item template selector, any other <see cref="DataTemplate"/> its item
    /// template.
    /// </summary>
    public static readonly BindableProperty FlexibleItemTemplateProperty =
        BindableProperty.CreateAttached(
            "FlexibleItemTemplate",
            typeof(DataTemplate),
            typeof(BindableLayoutProperties),
            null,
            propertyChanged: OnFlexibleItemTemplateChanged);

    private static void OnFlexibleItemTemplateChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (newValue is DataTemplateSelector selector)
        {
            BindableLayout.SetItemTemplateSelector(bindable, selector);
        }
        else
        {
            BindableLayout.SetItemTemplate(bindable, newValue as DataTemplate);
        }
    }
}

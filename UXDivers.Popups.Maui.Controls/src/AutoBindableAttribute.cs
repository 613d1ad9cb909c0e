namespace UXDivers.Popups.Maui.Controls;

/// <summary>
/// Marks a partial property that the AutoBindable source generator implements as a bindable
/// property with a static <c>&lt;Name&gt;Property</c> field.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class AutoBindableAttribute : Attribute
{
    /// <summary>
    /// Gets or sets the default value written as text, read in the property's type: a string as
    /// it is, <c>True</c>/<c>False</c>, or an enum member's name. With
    /// <see cref="ResourceKeyInDictionary"/> it is a resource key instead.
    /// </summary>
    public string? DefaultValue { get; set; }

    /// <summary>
    /// Gets or sets whether <see cref="DefaultValue"/> names a resource in the application's
    /// resources whose value is the default; the type's default is used when there is none.
    /// </summary>
    public bool ResourceKeyInDictionary { get; set; }
}

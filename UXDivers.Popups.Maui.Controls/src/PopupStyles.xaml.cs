/*
 * Builds the popup resource dictionary: the XAML part's resources load first, then one control
 * template per popup kind is added under its key. Each nested template class keeps the owning
 * dictionary, so its LoadDataTemplate factory can reach it.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace UXDivers.Popups.Maui.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PopupStyles : ResourceDictionary
{
    public PopupStyles()
    {
        // This runs before the Add calls so the XAML resources are already present; Add throws if
        // any key below is also defined there, so the keys must not overlap.
        InitializeComponent();

        // The templates built in code go under "<popup class>Template", the key that each
        // popup's implicit style names.
        Add("IconTextPopupTemplate", new ControlTemplate(new IconTextPopupTemplate(this).LoadDataTemplate));
        // A ControlTemplate keeps only the factory delegate and calls it each time the template is
        // applied, so every popup gets its own fresh content tree.
        Add("ActionModalPopupTemplate", new ControlTemplate(new ActionModalPopupTemplate(this).LoadDataTemplate));
        // The Floater, Form and OptionSheet templates use this class's own methods as factories
        // instead of a nested template object.
        Add("FloaterPopupTemplate", new ControlTemplate(LoadFloaterPopupTemplate));
        Add("FormPopupTemplate", new ControlTemplate(CreateFormPopupTemplate));
        Add("SimpleActionPopupTemplate", new ControlTemplate(new SimpleActionPopupTemplate(this).LoadDataTemplate));
        Add("TextPopupTemplate", new ControlTemplate(new TextPopupTemplate(this).LoadDataTemplate));
        Add("NoticePopupTemplate", new ControlTemplate(new NoticePopupTemplate(this).LoadDataTemplate));
        Add("OptionSheetPopupTemplate", new ControlTemplate(LoadOptionSheetPopupTemplate));
    }

    private sealed partial class IconTextPopupTemplate
    {
        /// <summary>
        /// Set once at construction; the PopupStyles constructor creates one instance of this class
        /// for its key.
        /// </summary>
        private readonly PopupStyles root;

        public IconTextPopupTemplate(PopupStyles root) => this.root = root;
    }

    private sealed partial class ActionModalPopupTemplate
    {
        private readonly PopupStyles root;

        public ActionModalPopupTemplate(PopupStyles root) => this.root = root;
    }

    private sealed partial class SimpleActionPopupTemplate
    {
        private readonly PopupStyles root;

        public SimpleActionPopupTemplate(PopupStyles root) => this.root = root;
    }

    private sealed partial class TextPopupTemplate
    {
        private readonly PopupStyles root;
        private readonly object[] parentValues;

        public TextPopupTemplate(PopupStyles root)
        {
            this.root = root;
            // This is a one-element array with the root dictionary. It is built once per template
            // object, so every later factory call sees the same root.
            parentValues = new object[] { root };
        }
    }

    private sealed partial class NoticePopupTemplate
    {
        private readonly PopupStyles root;

        public NoticePopupTemplate(PopupStyles root) => this.root = root;
    }

    private sealed partial class StyleHelper
    {
        public StyleHelper()
        {
        }
    }

    private sealed partial class StyleHolder {
        public StyleHolder() {
        }
    }
}

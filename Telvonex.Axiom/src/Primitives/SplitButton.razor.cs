/*
 * Renders a main action button joined to a caret toggle that opens a Dropdown menu of
 * SplitButtonItem entries. The main button raises OnClick. Choosing an enabled menu item closes
 * the dropdown through the reference held in _dropdown, then raises OnItemSelected with that item.
 * Disabled and Loading lock both halves, and Loading swaps the leading icon for a Spinner. Both
 * halves share VariantClass and size-based classes, mirror each other's corner rounding and sit a
 * small gap apart.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Primitives;

public class SplitButton : ComponentBase
{
    /// <summary>
    /// Set by the reference capture when the Dropdown renders. It is null before the first render,
    /// which is why SelectAsync uses a null-conditional call to Close.
    /// </summary>
    private Dropdown? _dropdown;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "inline-flex items-stretch gap-0.5 " + Class);
        __builder.AddAttribute(2, "role", "group");
        __builder.AddAttribute(3, "aria-label", AriaLabel);
        __builder.OpenElement(4, "button");
        __builder.AddAttribute(5, "type", "button");
        // Blazor renders disabled only when the value is true, so the button is locked while
        // loading as well as when disabled.
        __builder.AddAttribute(6, "disabled", Disabled || Loading);
        __builder.AddAttribute(7, "aria-busy", Loading ? "true" : "false");
        // HandleMainClick repeats the Disabled/Loading check, so OnClick is not raised even if a
        // click arrives while either is set.
        __builder.AddAttribute<MouseEventArgs>(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleMainClick));
        // The left corners are fully rounded and the right corners only slightly. The toggle
        // mirrors this so the pair reads as one shape.
        __builder.AddAttribute(9, "class", "inline-flex items-center justify-center gap-2 font-medium border rounded-l-md rounded-r-sm transition-all duration-75\r\n                   active:scale-[0.97] focus-visible:outline-none focus-visible:ring-2 focus-visible:ring-ring focus-visible:ring-offset-1 focus-visible:ring-offset-surface\r\n                   disabled:opacity-50 disabled:cursor-not-allowed disabled:active:scale-100\r\n                   " + SizeClass + " " + VariantClass);
        if (Loading)
        {
            __builder.OpenComponent<Spinner>(10);
            // The spinner steps down one size for small buttons (Sm gives Xs) and is Sm for every
            // other button size.
            __builder.AddComponentParameter(11, "Size", Size == Button.ButtonSize.Sm ? Spinner.SpinnerSize.Xs : Spinner.SpinnerSize.Sm);
            __builder.CloseComponent();
        }
        else if (!string.IsNullOrEmpty(LeadingIcon))
        {
            // The leading icon is drawn only when not loading; otherwise the spinner takes its
            // slot.
            __builder.OpenComponent<Icon>(12);
            __builder.AddComponentParameter(13, "Name", LeadingIcon);
            __builder.AddComponentParameter(14, "Size", IconSize);
            __builder.CloseComponent();
        }
        __builder.OpenElement(15, "span");
        __builder.AddContent(16, ChildContent);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(17, "\r\n\r\n    ");
        __builder.OpenComponent<Dropdown>(18);
        __builder.AddComponentParameter(19, "Placement", Dropdown.DropdownPlacement.BottomRight);
        __builder.AddComponentParameter(20, "WidthClass", MenuWidthClass);
        // The trigger is a separate button whose disabled state follows the main button's. It
        // carries only the caret icon, so MenuLabel supplies both its accessible name and its
        // title text.
        __builder.AddAttribute(21, "Trigger", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(22, "button");
            __builder2.AddAttribute(23, "type", "button");
            __builder2.AddAttribute(24, "disabled", Disabled || Loading);
            __builder2.AddAttribute(25, "aria-label", MenuLabel);
            __builder2.AddAttribute(26, "title", MenuLabel);
            __builder2.AddAttribute(27, "class", "inline-flex items-center justify-center border rounded-l-sm rounded-r-md transition-all duration-75\r\n                           focus-visible:outline-none focus-visible:ring-2 focus-visible:ring-ring focus-visible:ring-offset-1 focus-visible:ring-offset-surface\r\n                           disabled:opacity-50 disabled:cursor-not-allowed\r\n                           " + ToggleSizeClass + " " + VariantClass);
            __builder2.OpenComponent<Icon>(28);
            __builder2.AddComponentParameter(29, "Name", "caret-down");
            __builder2.AddComponentParameter(30, "Size", IconSize);
            __builder2.CloseComponent();
            __builder2.CloseElement();
        }));
        __builder.AddAttribute(31, "Content", (RenderFragment)(__builder2 =>
        {
            __builder2.OpenElement(32, "div");
            __builder2.AddAttribute(33, "class", "py-1");
            __builder2.AddAttribute(34, "role", "menu");
            __builder2.AddAttribute(35, "aria-label", MenuLabel);
            // An optional heading is drawn above the items when MenuTitle has text.
            if (!string.IsNullOrEmpty(MenuTitle))
            {
                __builder2.OpenElement(36, "p");
                __builder2.AddAttribute(37, "class", "px-3 pb-1 pt-1.5 text-xs font-semibold uppercase tracking-wide text-text-muted");
                __builder2.AddContent(38, MenuTitle);
                __builder2.CloseElement();
            }
            // Items defaults to an empty array, so with no items the menu shows only the optional
            // title.
            foreach (SplitButtonItem item in Items)
            {
                __builder2.OpenElement(39, "button");
                __builder2.AddAttribute(40, "type", "button");
                __builder2.AddAttribute(41, "role", "menuitem");
                // Disabled items get both the disabled attribute and aria-disabled. SelectAsync
                // also checks again before acting on a choice.
                __builder2.AddAttribute(42, "disabled", item.Disabled);
                __builder2.AddAttribute(43, "aria-disabled", item.Disabled ? ("true") : ("false"));
                // C# creates a fresh foreach variable on each iteration, so each menu button's
                // callback receives its own item.
                __builder2.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SelectAsync(item)));
                __builder2.AddAttribute(45, "class", "flex w-full items-start gap-2 px-3 py-2 text-left text-sm transition-colors\r\n                                   " + (item.Disabled ? "cursor-not-allowed text-text-faint" : "text-text hover:bg-surface-sunken"));
                if (!string.IsNullOrEmpty(item.Icon))
                {
                    __builder2.OpenComponent<Icon>(46);
                    __builder2.AddComponentParameter(47, "Name", item.Icon);
                    // Menu item icons stay at 16 whatever the button Size is.
                    __builder2.AddComponentParameter(48, "Size", 16);
                    __builder2.AddComponentParameter(49, "Class", "mt-0.5 shrink-0");
                    __builder2.CloseComponent();
                }
                __builder2.OpenElement(50, "span");
                __builder2.AddAttribute(51, "class", "min-w-0");
                __builder2.OpenElement(52, "span");
                __builder2.AddAttribute(53, "class", "block");
                __builder2.AddContent(54, item.Label);
                __builder2.CloseElement();
                // The description line under the label appears only when the item has one.
                if (!string.IsNullOrEmpty(item.Description))
                {
                    __builder2.OpenElement(55, "span");
                    __builder2.AddAttribute(56, "class", "block text-xs text-text-muted");
                    __builder2.AddContent(57, item.Description);
                    __builder2.CloseElement();
                }
                __builder2.CloseElement();
                __builder2.CloseElement();
            }
            __builder2.CloseElement();
        }));
        // Captures the Dropdown instance so SelectAsync can close the menu after a choice.
        __builder.AddComponentReferenceCapture(58, __value => _dropdown = (Dropdown)__value);
        __builder.CloseComponent();
        __builder.CloseElement();
    }

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public string? LeadingIcon { get; set; }

    [Parameter]
    public IReadOnlyList<SplitButtonItem> Items { get; set; } = Array.Empty<SplitButtonItem>();

    [Parameter]
    public EventCallback OnClick { get; set; }

    [Parameter]
    public EventCallback<SplitButtonItem> OnItemSelected { get; set; }

    [Parameter]
    public string MenuLabel { get; set; } = "More options";

    [Parameter]
    public string? MenuTitle { get; set; }

    [Parameter]
    public string? AriaLabel { get; set; }

    [Parameter]
    public Button.ButtonVariant Variant { get; set; }

    [Parameter]
    public Button.ButtonSize Size { get; set; } = Button.ButtonSize.Md;

    [Parameter]
    public string MenuWidthClass { get; set; } = "min-w-60";

    [Parameter]
    public bool Disabled { get; set; }

    [Parameter]
    public bool Loading { get; set; }

    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Returns a completed task without raising OnClick while the button is disabled or loading.
    /// </summary>
    private Task HandleMainClick() => Disabled || Loading ? Task.CompletedTask : OnClick.InvokeAsync();

    /// <summary>
    /// Ignores disabled items. Otherwise it calls Close on the dropdown before awaiting
    /// OnItemSelected with the chosen item.
    /// </summary>
    private async Task SelectAsync(SplitButtonItem item)
    {
        if (item.Disabled)
        {
            return;
        }
        _dropdown?.Close();
        await OnItemSelected.InvokeAsync(item);
    }

    /// <summary>
    /// Gives the icon pixel size for each button size: 14 for Sm, 18 for Lg and 16 for anything
    /// else. Used for both the leading icon and the caret.
    /// </summary>
    private int IconSize => Size switch { Button.ButtonSize.Sm => 14, Button.ButtonSize.Lg => 18, _ => 16 };

    private string SizeClass => Size switch
    {
        Button.ButtonSize.Sm => "h-8 px-3 text-xs",
        Button.ButtonSize.Lg => "h-11 px-5 text-base",
        _                    => "h-10 px-4 text-sm",
    };

    /// <summary>
    /// The toggle is square and matches the main button's height at each size.
    /// </summary>
    private string ToggleSizeClass => Size switch
    {
        Button.ButtonSize.Sm => "h-8 w-8",
        Button.ButtonSize.Lg => "h-11 w-11",
        _                    => "h-10 w-10",
    };

    /// <summary>
    /// Shared by both halves. Any variant other than Secondary, Outline or Danger falls back to the
    /// accent colours.
    /// </summary>
    private string VariantClass => Variant switch
    {
        Button.ButtonVariant.Secondary => "bg-surface-raised text-text border-border hover:bg-border-muted",
        Button.ButtonVariant.Outline   => "bg-transparent text-accent border-accent hover:bg-accent/10",
        Button.ButtonVariant.Danger    => "bg-danger text-white border-danger hover:bg-danger/90",
        _                              => "bg-accent text-accent-contrast border-accent hover:bg-accent-hover hover:border-accent-hover",
    };
}

/*
 * Renders a clickable button whose look comes from the variant and size parameters, mapped by
 * switch expressions to utility class strings, spinner sizes and icon pixel sizes. Clicks pass
 * through HandleClick, which forwards them to OnClick unless the button is disabled or loading.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Primitives;

partial class Button : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public ButtonVariant Variant { get; set; } = ButtonVariant.Primary;
    [Parameter] public ButtonSize Size { get; set; } = ButtonSize.Md;
    [Parameter] public bool Disabled { get; set; }
    [Parameter] public bool Loading { get; set; }
    [Parameter] public bool FullWidth { get; set; }
    [Parameter] public string? LeadingIcon { get; set; }
    [Parameter] public string? TrailingIcon { get; set; }
    [Parameter] public string Type { get; set; } = "button";
    [Parameter] public EventCallback<MouseEventArgs> OnClick { get; set; }

    [Parameter] public string? Class { get; set; }

    /// <summary>
    /// Returns a completed task without invoking OnClick while Disabled or Loading is set, so a
    /// click in either state does nothing.
    /// </summary>
    private Task HandleClick(MouseEventArgs e)
    {
        if (Disabled || Loading) return Task.CompletedTask;
        return OnClick.InvokeAsync(e);
    }

    /// <summary>
    /// Sm gives an Xs spinner, Lg gives Md, and Md or any other value gives Sm, so the spinner is
    /// one step smaller than the button.
    /// </summary>
    private Spinner.SpinnerSize SpinnerSizeFor => Size switch
    {
        ButtonSize.Sm => Spinner.SpinnerSize.Xs,
        ButtonSize.Lg => Spinner.SpinnerSize.Md,
        _ => Spinner.SpinnerSize.Sm,
    };

    /// <summary>
    /// Icon size in pixels is 14 for Sm, 18 for Lg and 16 otherwise.
    /// </summary>
    private int IconSizeFor => Size switch
    {
        ButtonSize.Sm => 14,
        ButtonSize.Lg => 18,
        _ => 16,
    };

    public enum ButtonVariant { Primary, Secondary, Ghost, Outline, Danger, Warning, Link }
    public enum ButtonSize { Sm, Md, Lg }

    private string SizeClass => Size switch
    {
        ButtonSize.Sm => "h-8 px-3 text-xs",
        ButtonSize.Lg => "h-11 px-5 text-base",
        _ => "h-10 px-4 text-sm",
    };

    /// <summary>
    /// Link carries its own height and padding classes next to those from SizeClass, and an
    /// unmatched value yields no variant classes.
    /// </summary>
    private string VariantClass => Variant switch
    {
        ButtonVariant.Primary => "bg-accent text-accent-contrast border-accent hover:bg-accent-hover hover:border-accent-hover",
        ButtonVariant.Secondary => "bg-surface-raised text-text border-border hover:bg-border-muted",
        ButtonVariant.Ghost => "bg-transparent text-text border-transparent hover:bg-border-muted",
        ButtonVariant.Outline => "bg-transparent text-accent border-accent hover:bg-accent/10",
        ButtonVariant.Danger => "bg-danger text-white border-danger hover:bg-danger/90",
        ButtonVariant.Warning => "bg-warning text-white border-warning hover:bg-warning/90",
        ButtonVariant.Link => "bg-transparent text-accent border-transparent hover:underline h-auto px-0",
        _ => "",
    };
}

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Primitives;

/// <summary>
/// A square button that renders only an <see cref="Primitives.Icon"/> glyph —
/// for toolbar and contextual actions (close, dismiss, add, overflow menus)
/// whose context the row or container already provides. Secondary actions on
/// folder/item rows use this rather than muted Primary text buttons or naked,
/// off-scale icons. The visible glyph is decorative — every icon button carries
/// an <see cref="AriaLabel"/> naming the action.
/// </summary>
public class IconButton : ComponentBase
{
    /// <summary>
    /// The literal embeds CRLF and indentation. Browsers treat that whitespace as class separators,
    /// and it also ends with spaces before SizeClass is appended.
    /// </summary>
    private const string BaseClass =
        "inline-flex items-center justify-center rounded-md border transition-all duration-75\r\n"
        + "               active:scale-[0.92]\r\n"
        + "               focus-visible:outline-none focus-visible:ring-2 focus-visible:ring-ring focus-visible:ring-offset-1 focus-visible:ring-offset-surface\r\n"
        + "               disabled:opacity-50 disabled:cursor-not-allowed disabled:active:scale-100\r\n"
        + "               ";

    /// <summary>The Phosphor icon name, e.g. "x", "plus", "gear", "dots-three".</summary>
    [Parameter, EditorRequired]
    public string Icon { get; set; } = "";

    /// <summary>
    /// Accessible name for the button (for screen readers). Required — there is
    /// no visible text, so this must name the action.
    /// </summary>
    [Parameter, EditorRequired]
    public string AriaLabel { get; set; } = "";

    /// <summary>Optional hover tooltip. Falls back to <see cref="AriaLabel"/>.</summary>
    [Parameter]
    public string? Tooltip { get; set; }

    /// <summary>Visual variant. Defaults to Ghost — the quiet toolbar/row variant.</summary>
    [Parameter]
    public Button.ButtonVariant Variant { get; set; } = Button.ButtonVariant.Ghost;

    /// <summary>Size — dictates both the square frame and the glyph. Defaults to Md.</summary>
    [Parameter]
    public Button.ButtonSize Size { get; set; } = Button.ButtonSize.Md;

    /// <summary>Disables the button.</summary>
    [Parameter]
    public bool Disabled { get; set; }

    /// <summary>
    /// Shows an inline spinner in place of the icon and disables the button.
    /// Use when the action involves an async network request.
    /// </summary>
    [Parameter]
    public bool Loading { get; set; }

    /// <summary>Click handler.</summary>
    [Parameter]
    public EventCallback<MouseEventArgs> OnClick { get; set; }

    /// <summary>HTML button type. Defaults to "button" (avoids accidental form submit).</summary>
    [Parameter]
    public string Type { get; set; } = "button";

    /// <summary>Extra CSS classes to append.</summary>
    [Parameter]
    public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", Type);
        // Loading also disables the button, so a pending request cannot be fired twice by repeated
        // clicks.
        builder.AddAttribute(2, "disabled", Disabled || Loading);
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleClick));
        builder.AddAttribute(4, "aria-label", AriaLabel);
        builder.AddAttribute(5, "aria-busy", Loading ? "true" : "false");
        // A null Tooltip falls back to AriaLabel. An empty string is not null, so it suppresses
        // the fallback and leaves the title blank.
        builder.AddAttribute(6, "title", Tooltip ?? AriaLabel);
        builder.AddAttribute(7, "class", BaseClass + SizeClass + " " + VariantClass + " " + Class);

        // While loading, the spinner replaces the glyph inside the same square frame, so the
        // button keeps its size.
        if (Loading)
        {
            builder.OpenComponent<Spinner>(8);
            builder.AddComponentParameter(9, "Size", SpinnerSizeFor);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<Icon>(10);
            builder.AddComponentParameter(11, "Name", Icon);
            builder.AddComponentParameter(12, "Size", IconSizeFor);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    private Task HandleClick(MouseEventArgs e)
    {
        // A second guard besides the disabled attribute, so a click is ignored even if one is
        // dispatched while disabled or loading.
        if (Disabled || Loading)
            return Task.CompletedTask;
        return OnClick.InvokeAsync(e);
    }

    /// <summary>
    /// Spinner size steps down from the button size: Sm to Xs, Lg to Md, everything else to Sm.
    /// Keep this in step with IconSizeFor.
    /// </summary>
    private Spinner.SpinnerSize SpinnerSizeFor => Size switch
    {
        Button.ButtonSize.Sm => Spinner.SpinnerSize.Xs,
        Button.ButtonSize.Lg => Spinner.SpinnerSize.Md,
        _ => Spinner.SpinnerSize.Sm
    };

    /// <summary>
    /// Glyph pixel sizes per frame: 14 in 32px (h-8), 16 in 40px, 20 in 44px (h-11).
    /// </summary>
    private int IconSizeFor => Size switch
    {
        Button.ButtonSize.Sm => 14,
        Button.ButtonSize.Lg => 20,
        _ => 16
    };

    private string SizeClass => Size switch
    {
        // Every size is square. Sm squares at h-8, Lg at the h-11 accessibility target.
        Button.ButtonSize.Sm => "h-8 w-8",
        Button.ButtonSize.Lg => "h-11 w-11",
        _ => "h-10 w-10"
    };

    /// <summary>
    /// Any variant not listed, including Ghost, falls through to the muted transparent style.
    /// </summary>
    private string VariantClass => Variant switch
    {
        Button.ButtonVariant.Primary =>
            "bg-accent text-accent-contrast border-accent hover:bg-accent-hover",
        Button.ButtonVariant.Secondary =>
            "bg-surface-raised text-text border-border hover:bg-border-muted",
        Button.ButtonVariant.Outline =>
            "bg-transparent text-accent border-accent hover:bg-accent/10",
        Button.ButtonVariant.Danger =>
            "bg-transparent text-danger border-transparent hover:bg-danger/10",
        _ => // Ghost
            "bg-transparent text-text-muted border-transparent hover:bg-border-muted hover:text-text"
    };
}

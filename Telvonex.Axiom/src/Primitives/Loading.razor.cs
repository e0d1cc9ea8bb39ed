using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Primitives;

/// <summary>
/// A theme-aware loading indicator that renders an SVG spinner.
/// Three display modes: <see cref="LoadingMode.Spinner"/> (standalone spinner),
/// <see cref="LoadingMode.Button"/> (inline in buttons, no overlay),
/// <see cref="LoadingMode.Overlay"/> (full-container overlay with centered spinner).
/// </summary>
public class Loading : ComponentBase
{
    /// <summary>
    /// Shared SVG body for both modes. It is a faint full ring plus an opaque quarter arc, which is
    /// the part that appears to spin under animate-spin.
    /// </summary>
    private const string SpinnerShapes =
        "<circle class=\"opacity-25\" cx=\"12\" cy=\"12\" r=\"10\" stroke=\"currentColor\" stroke-width=\"4\"></circle>\r\n"
        + "            <path class=\"opacity-75\" fill=\"currentColor\" d=\"M4 12a8 8 0 018-8V0C5.373 0 0 5.373 0 12h4z\"></path>";

    /// <summary>How the spinner is positioned and displayed.</summary>
    [Parameter]
    public LoadingMode Mode { get; set; } = LoadingMode.Spinner;

    /// <summary>Size of the spinner icon. Defaults to <see cref="LoadingSize.Md"/> (20px).</summary>
    [Parameter]
    public LoadingSize Size { get; set; } = LoadingSize.Md;

    /// <summary>Optional label text displayed next to the spinner.</summary>
    [Parameter]
    public string? Label { get; set; }

    /// <summary>Additional CSS classes to apply to the outer wrapper.</summary>
    [Parameter]
    public string? Class { get; set; }

    /// <summary>
    /// Sizes are 16, 20 and 32px (w-4, w-5, w-8). Anything other than Sm or Lg uses the Md 20px.
    /// </summary>
    private string SizeClass => Size switch
    {
        LoadingSize.Sm => "w-4 h-4",
        LoadingSize.Lg => "w-8 h-8",
        _ => "w-5 h-5"
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Overlay mode ignores Label and Class and uses the accent colour. It needs a positioned
        // parent, because it is absolute with inset-0.
        if (Mode == LoadingMode.Overlay)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "absolute inset-0 bg-surface-overlay/50 flex items-center justify-center z-30 rounded-lg");
            builder.OpenElement(2, "svg");
            builder.AddAttribute(3, "class", $"animate-spin {SizeClass} text-accent");
            builder.AddAttribute(4, "xmlns", "http://www.w3.org/2000/svg");
            builder.AddAttribute(5, "fill", "none");
            builder.AddAttribute(6, "viewBox", "0 0 24 24");
            builder.AddMarkupContent(7, SpinnerShapes);
            builder.CloseElement();
            builder.CloseElement();
            return;
        }

        // The Spinner and Button modes share this branch and render identically. The spinner takes
        // its colour from the surrounding text.
        builder.OpenElement(8, "span");
        builder.AddAttribute(9, "class", $"inline-flex items-center gap-2 {Class}");
        builder.OpenElement(10, "svg");
        builder.AddAttribute(11, "class", $"animate-spin {SizeClass} text-current");
        builder.AddAttribute(12, "xmlns", "http://www.w3.org/2000/svg");
        builder.AddAttribute(13, "fill", "none");
        builder.AddAttribute(14, "viewBox", "0 0 24 24");
        builder.AddMarkupContent(15, SpinnerShapes);
        builder.CloseElement();

        if (!string.IsNullOrEmpty(Label))
        {
            builder.OpenElement(16, "span");
            builder.AddAttribute(17, "class", "text-sm text-text-muted");
            builder.AddContent(18, Label);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Declared inside Loading, so callers write Loading.LoadingMode.
    /// </summary>
    public enum LoadingMode
    {
        /// <summary>Standalone spinner — no overlay. Use for page-level or section-level loading.</summary>
        Spinner,
        /// <summary>Inline spinner for button loading states. No overlay, no background.</summary>
        Button,
        /// <summary>Full-container overlay with centered spinner. The parent must be <c>position: relative</c>.</summary>
        Overlay
    }

    public enum LoadingSize
    {
        Sm,
        Md,
        Lg
    }
}

/*
 * Renders a single toast from a ToastItem. Its variant picks the border colour, the icon colour
 * and the icon name, and the dismiss button raises OnDismiss with the item's Id. The component
 * holds no state and no timer of its own, so removing the toast is left to the OnDismiss handler,
 * such as ToastProvider's Dismiss, which drops items by that Id.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Telvonex.Axiom.Components.Primitives;
using static Telvonex.Axiom.Components.Primitives.Button;

namespace Telvonex.Axiom.Components.Feedback;

public class Toast : ComponentBase
{
    [Parameter, EditorRequired] public ToastItem Item { get; set; } = default!;
    [Parameter] public EventCallback<Guid> OnDismiss { get; set; }

    /// <summary>
    /// Passes the item's Id rather than the item, so the handler can remove the toast by key.
    /// </summary>
    private Task HandleDismiss() => OnDismiss.InvokeAsync(Item.Id);

    /// <summary>
    /// Success, Warning and Danger each get their own border colour; every other variant falls back
    /// to the info colour.
    /// </summary>
    private string VariantBorderClass => Item.Variant switch
    {
        Alert.AlertVariant.Success => "border-success/30",
        Alert.AlertVariant.Warning => "border-warning/30",
        Alert.AlertVariant.Danger => "border-danger/30",
        _ => "border-info/30",
    };

    private string VariantIconClass => Item.Variant switch
    {
        Alert.AlertVariant.Success => "text-success",
        Alert.AlertVariant.Warning => "text-warning",
        Alert.AlertVariant.Danger => "text-danger",
        _ => "text-info",
    };

    /// <summary>
    /// Warning and Danger share the warning icon, so only colour tells them apart; unlisted
    /// variants show the info icon.
    /// </summary>
    private string VariantIcon => Item.Variant switch
    {
        Alert.AlertVariant.Success => "check",
        Alert.AlertVariant.Warning => "warning",
        Alert.AlertVariant.Danger => "warning",
        _ => "info",
    };

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        // The fixed classes set the border's width and VariantBorderClass sets its colour; Danger,
        // for example, appends border-danger/30.
        __builder.AddAttribute(1, "class", "flex items-start gap-3 w-80 rounded-md border bg-surface-raised shadow-lg p-4 " + VariantBorderClass);
        __builder.AddAttribute(2, "style", "animation: slide-in-right 0.2s ease-out");

        __builder.OpenComponent<Icon>(3);
        __builder.AddComponentParameter(4, "Name", VariantIcon);
        __builder.AddComponentParameter(5, "Size", 18);
        __builder.AddComponentParameter(6, "Class", "shrink-0 mt-0.5 " + VariantIconClass);
        __builder.CloseComponent();

        __builder.AddMarkupContent(7, "\r\n    ");
        __builder.OpenElement(8, "p");
        __builder.AddAttribute(9, "class", "flex-1 text-sm text-text");
        __builder.AddContent(10, Item.Message);
        __builder.CloseElement();

        __builder.AddMarkupContent(11, "\r\n    ");
        __builder.OpenElement(12, "button");
        __builder.AddAttribute(13, "type", "button");
        // The button only reports the dismissal, and the toast stays on screen until the parent
        // stops rendering it.
        __builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDismiss));
        __builder.AddAttribute(15, "class", "shrink-0 text-text-faint hover:text-text transition-colors");
        __builder.OpenComponent<Icon>(16);
        __builder.AddComponentParameter(17, "Name", "x");
        __builder.AddComponentParameter(18, "Size", 14);
        __builder.CloseComponent();
        __builder.CloseElement();

        __builder.CloseElement();
    }
}

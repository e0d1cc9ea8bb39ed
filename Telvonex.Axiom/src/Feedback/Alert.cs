/*
 * Renders a bordered box with role="alert" that holds a variant icon, an optional title, the child
 * content and, if Dismissible, a close button. Variant drives both the color classes and the icon
 * name through two switch properties, so those two lists must be kept in step. Clicking the close
 * button sets a private flag, and every later render then returns before emitting any markup.
 * Parameter changes do not reset that flag, so a dismissed alert stays hidden for the life of the
 * component instance.
 */
using Telvonex.Axiom.Components.Primitives;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Feedback;

public class Alert : ComponentBase
{
    /// <summary>
    /// Set only by Dismiss and never cleared in this class, so once true the alert renders nothing
    /// until the component is recreated.
    /// </summary>
    private bool _dismissed;

    [Parameter] public AlertVariant Variant { get; set; } = AlertVariant.Info;
    [Parameter] public string? Title { get; set; }
    [Parameter] public bool Dismissible { get; set; } = false;
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string? Class { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning before OpenElement emits no markup at all, not even an empty wrapper div.
        if (_dismissed) return;

        builder.OpenElement(0, "div");
        // Class is appended after the variant classes, so callers can add to them; a null Class
        // just leaves a trailing space.
        builder.AddAttribute(1, "class", "flex items-start gap-3 rounded-md border p-4 " + VariantClass + " " + Class);
        builder.AddAttribute(2, "role", "alert");

        builder.OpenComponent<Icon>(3);
        builder.AddComponentParameter(4, "Name", VariantIcon);
        builder.AddComponentParameter(5, "Size", 18);
        builder.AddComponentParameter(6, "Class", "shrink-0 mt-0.5");
        builder.CloseComponent();

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "flex-1 min-w-0");
        if (!string.IsNullOrEmpty(Title))
        {
            builder.OpenElement(10, "p");
            builder.AddAttribute(11, "class", "text-sm font-medium mb-0.5");
            builder.AddContent(12, Title);
            builder.CloseElement();
        }
        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "text-sm");
        // A null ChildContent adds nothing, but the text div is still emitted.
        builder.AddContent(15, ChildContent);
        builder.CloseElement();
        builder.CloseElement();

        if (Dismissible)
        {
            builder.OpenElement(16, "button");
            builder.AddAttribute(17, "type", "button");
            // The callback's receiver is this component, so ComponentBase re-renders after Dismiss
            // runs and that render hits the early return above.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Dismiss));
            builder.AddAttribute(19, "class", "shrink-0 opacity-60 hover:opacity-100 transition-opacity");
            builder.OpenComponent<Icon>(20);
            builder.AddComponentParameter(21, "Name", "x");
            builder.AddComponentParameter(22, "Size", 16);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    private void Dismiss() => _dismissed = true;

    /// <summary>
    /// Info and any value not listed fall through to the info styling.
    /// </summary>
    private string VariantClass => Variant switch
    {
        AlertVariant.Success => "bg-success-muted text-success border-success/20",
        AlertVariant.Warning => "bg-warning-muted text-warning border-warning/20",
        AlertVariant.Danger  => "bg-danger-muted text-danger border-danger/20",
        _                    => "bg-info-muted text-info border-info/20"
    };

    /// <summary>
    /// Warning and Danger share one icon and differ only by the colors from VariantClass.
    /// </summary>
    private string VariantIcon => Variant switch
    {
        AlertVariant.Success => "check",
        AlertVariant.Warning => "warning",
        AlertVariant.Danger  => "warning",
        _                    => "info"
    };

    /// <summary>
    /// Nested inside Alert, so the dialog and toast types refer to it as Alert.AlertVariant.
    /// </summary>
    public enum AlertVariant { Info, Success, Warning, Danger }
}

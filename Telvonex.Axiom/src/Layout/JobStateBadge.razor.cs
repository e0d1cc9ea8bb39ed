namespace Telvonex.Axiom.Components.Layout;

using Telvonex.Axiom.Scheduling;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

/// <summary>
/// Renders a <see cref="Badge"/> configured for a <see cref="JobRunState"/>.
/// </summary>
public class JobStateBadge : ComponentBase
{
    /// <summary>
    /// Gets or sets the run state to display.
    /// </summary>
    [Parameter] public JobRunState State { get; set; }

    /// <summary>
    /// Gets or sets the text displayed in the badge. If null, a default label for the
    /// <see cref="State"/> value is used (e.g., "UpNext" → "Up next").
    /// </summary>
    [Parameter] public string? Text { get; set; }

    /// <summary>
    /// Gets or sets the badge size.
    /// </summary>
    [Parameter] public Badge.BadgeSize Size { get; set; }

    /// <summary>
    /// Gets or sets an additional CSS class.
    /// </summary>
    [Parameter] public string? Class { get; set; }

    /// <inheritdoc/>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers must stay fixed per call site so the diff can match frames; renumber
        // only by appending.
        builder.OpenComponent<Badge>(0);
        builder.AddComponentParameter(1, "Variant", Variant);
        builder.AddComponentParameter(2, "Size", Size);
        builder.AddComponentParameter(3, "Class", $"gap-1.5 whitespace-nowrap {Class}");
        // ChildContent is passed with AddAttribute rather than AddComponentParameter, but Badge
        // receives it as the same named parameter.
        builder.AddAttribute(4, "ChildContent", (RenderFragment)((RenderTreeBuilder b) =>
        {
            // The leading dot appears for Running and Cancelling only, and pulses only while
            // Running, so Cancelling shows a static dot.
            if (State is JobRunState.Running or JobRunState.Cancelling)
            {
                b.OpenElement(5, "span");
                b.AddAttribute(6, "class", "inline-block size-2 rounded-full bg-current " + (State == JobRunState.Running ? "animate-pulse" : ""));
                b.AddAttribute(7, "aria-hidden", "true");
                b.CloseElement();
            }
            // A non-null Text overrides the default label even when it is empty, which leaves just
            // the dot or nothing.
            b.AddContent(8, Text ?? DefaultText);
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Only four states get a coloured variant; UpNext, Paused, Cancelling and any other value
    /// render Neutral.
    /// </summary>
    private Badge.BadgeVariant Variant => State switch
    {
        JobRunState.Running => Badge.BadgeVariant.Info,
        JobRunState.Succeeded => Badge.BadgeVariant.Success,
        JobRunState.Failed => Badge.BadgeVariant.Danger,
        JobRunState.Overdue => Badge.BadgeVariant.Warning,
        _ => Badge.BadgeVariant.Neutral
    };

    /// <summary>
    /// Human-readable default label for the current state.
    /// </summary>
    private string DefaultText => State switch
    {
        JobRunState.Running     => "Running",
        JobRunState.UpNext      => "Up next",
        JobRunState.Succeeded   => "Last run OK",
        JobRunState.Failed      => "Last run failed",
        JobRunState.Overdue     => "Overdue",
        JobRunState.Paused      => "Paused",
        JobRunState.Cancelling  => "Cancelling",
        _                       => "Idle"
    };
}

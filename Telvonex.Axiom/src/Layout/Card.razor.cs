/*
 * Renders a bordered panel with optional Header and Footer bands around the required Body.
 * Supplying an OnClick delegate makes the card interactive: it gains the button role, a tab stop
 * and hover and focus styling, and it responds to Enter or Space as well as clicks. Padded widens
 * the header and footer padding and adds body padding.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telvonex.Axiom.Components.Layout;

public class Card : ComponentBase
{
    [Parameter]
    public RenderFragment? Header { get; set; }

    [Parameter, EditorRequired]
    public RenderFragment Body { get; set; } = default!;

    [Parameter]
    public RenderFragment? Footer { get; set; }

    [Parameter]
    public bool Padded { get; set; } = true;

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs> OnClick { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // Role and tabindex are null when the card is not interactive, and the renderer omits
        // null-valued attributes, so plain cards carry neither.
        builder.AddAttribute(1, "role", RoleFor);
        builder.AddAttribute(2, "tabindex", TabIndexFor);
        // Both handlers are attached on every render; each returns a completed task without
        // calling OnClick when no delegate is set.
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, HandleClick));
        builder.AddAttribute(4, "onkeydown", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, HandleKeyDown));
        var interactiveClass = Interactive
            ? "cursor-pointer transition-colors hover:border-accent/50 focus-visible:outline-none focus-visible:ring-2 focus-visible:ring-ring"
            : "";
        builder.AddAttribute(5, "class", $"min-w-0 bg-surface-raised border border-border-muted rounded-lg shadow-sm {interactiveClass} {Class}");
        if (Header != null)
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", (Padded ? "px-5 py-4" : "px-4 py-3") + " border-b border-border-muted");
            builder.AddContent(8, Header);
            builder.CloseElement();
        }
        builder.OpenElement(9, "div");
        // Without padding the body gets an empty class, leaving spacing to Body itself.
        builder.AddAttribute(10, "class", Padded ? "p-5" : "");
        builder.AddContent(11, Body);
        builder.CloseElement();
        if (Footer != null)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", (Padded ? "px-5 py-3" : "px-4 py-2") + " border-t border-border-muted bg-surface-sunken/50 rounded-b-lg");
            builder.AddContent(14, Footer);
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Interactivity depends only on whether the parent bound OnClick, so it is re-evaluated on
    /// every render.
    /// </summary>
    private bool Interactive => OnClick.HasDelegate;

    private string? RoleFor => Interactive ? "button" : null;

    private int? TabIndexFor => Interactive ? 0 : null;

    private Task HandleClick(Microsoft.AspNetCore.Components.Web.MouseEventArgs e) =>
        OnClick.HasDelegate ? OnClick.InvokeAsync(e) : Task.CompletedTask;

    private Task HandleKeyDown(Microsoft.AspNetCore.Components.Web.KeyboardEventArgs e)
    {
        // Any other key, including Tab, is ignored, so focus navigation keeps working.
        if (!Interactive || (e.Key != "Enter" && e.Key != " ")) return Task.CompletedTask;
        // Handlers get a default MouseEventArgs for keyboard
        // activation.
        return OnClick.InvokeAsync(new Microsoft.AspNetCore.Components.Web.MouseEventArgs());
    }
}

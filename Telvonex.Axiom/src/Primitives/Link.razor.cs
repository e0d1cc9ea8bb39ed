using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Axiom.Components.Primitives;

/// <summary>
/// Theme-aware text link. When <see cref="Href"/> is set, renders a router-aware
/// <c>NavLink</c>; otherwise renders an <c>&lt;a&gt;</c> for in-page actions.
/// </summary>
public class Link : ComponentBase
{
    public enum LinkVariant
    {
        /// <summary>Accent-colored; underline on hover. Use inside headings, list items, paragraphs.</summary>
        Default,
        /// <summary>Muted by default; brightens on hover. Return CTAs, breadcrumbs, secondary nav.</summary>
        Subtle,
        /// <summary>Accent-colored with medium weight; hover shifts to the hover accent instead of underlining. Primary CTAs.</summary>
        Standalone
    }

    /// <summary>Router path. When set, renders <c>NavLink</c>. Omit for an action link (use <see cref="OnClick"/>).</summary>
    [Parameter]
    public string? Href { get; set; }

    /// <summary>NavLink match mode. Defaults to <c>Prefix</c>.</summary>
    [Parameter]
    public NavLinkMatch Match { get; set; }

    /// <summary>CSS classes applied by <c>NavLink</c> when the link is active.</summary>
    [Parameter]
    public string ActiveClass { get; set; } = "text-accent font-semibold";

    /// <summary>Visual treatment. Defaults to <see cref="LinkVariant.Default"/>.</summary>
    [Parameter]
    public LinkVariant Variant { get; set; } = LinkVariant.Default;

    /// <summary>Optional leading icon name (e.g., "arrow-elbow-up-left"). Rendered at 16px before the label.</summary>
    [Parameter]
    public string? LeadingIcon { get; set; }

    /// <summary>Optional trailing icon name. Rendered at 16px after the label.</summary>
    [Parameter]
    public string? TrailingIcon { get; set; }

    /// <summary>Visible content. Plain text or inline phrasing children.</summary>
    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    /// <summary>Additional CSS classes appended to the computed class string.</summary>
    [Parameter]
    public string? Class { get; set; }

    /// <summary>Icon size in pixels for leading / trailing icon slots. Defaults to 16.</summary>
    [Parameter]
    public int IconSize { get; set; } = 16;

    /// <summary>Mouse click callback. Used with the route-less form for actions like toggling menus.</summary>
    [Parameter]
    public EventCallback OnClick { get; set; }

    /// <summary>
    /// When Href is set, NavLink handles routing and the active class, and the icons are rendered.
    /// Otherwise a plain &lt;a&gt; without href is rendered, and the icons are never shown.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!string.IsNullOrEmpty(Href))
        {
            builder.OpenComponent<NavLink>(0);
            // Lower-case "href" and "class" are not NavLink parameters. They pass through as
            // unmatched attributes onto the rendered anchor.
            builder.AddComponentParameter(1, "href", Href);
            // Match defaults to the enum's first value, Prefix. With it, a link to "/a" also
            // counts as active on "/a/b".
            builder.AddComponentParameter(2, "Match", Match);
            builder.AddComponentParameter(3, "ActiveClass", ActiveClass);
            builder.AddComponentParameter(4, "class", ComputedClass);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(inner =>
            {
                if (!string.IsNullOrEmpty(LeadingIcon))
                {
                    inner.OpenComponent<Icon>(6);
                    inner.AddComponentParameter(7, "Name", LeadingIcon);
                    inner.AddComponentParameter(8, "Size", IconSize);
                    inner.AddComponentParameter(9, "Class", "shrink-0");
                    inner.CloseComponent();
                }

                inner.AddContent(10, ChildContent);

                if (!string.IsNullOrEmpty(TrailingIcon))
                {
                    inner.OpenComponent<Icon>(11);
                    inner.AddComponentParameter(12, "Name", TrailingIcon);
                    inner.AddComponentParameter(13, "Size", IconSize);
                    inner.AddComponentParameter(14, "Class", "shrink-0");
                    inner.CloseComponent();
                }
            }));
            builder.CloseComponent();
            return;
        }

        builder.OpenElement(15, "a");
        // The <a> has no href, so it is not focusable by keyboard by default. OnClick is the only
        // behaviour.
        builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClick));
        builder.AddAttribute(17, "class", ComputedClass);
        builder.AddContent(18, ChildContent);
        builder.CloseElement();
    }

    /// <summary>
    /// Joins base, variant and caller classes. With the Subtle variant and Class "ml-2", this gives
    /// "inline-flex items-center gap-1.5 transition-colors text-text-muted hover:text-text ml-2".
    /// </summary>
    private string ComputedClass
    {
        get
        {
            var parts = new string[]
            {
                // Base and variant-specific colors as direct Tailwind defaults
                "inline-flex items-center gap-1.5 transition-colors",
                Variant switch
                {
                    LinkVariant.Subtle    => "text-text-muted hover:text-text",
                    LinkVariant.Standalone => "text-accent hover:text-accent-hover font-medium",
                    _                     => "text-accent hover:underline"
                },
                Class ?? ""
            };

            return string.Join(" ", parts);
        }
    }
}

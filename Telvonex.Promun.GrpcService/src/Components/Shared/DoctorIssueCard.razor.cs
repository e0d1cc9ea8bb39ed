/*
 * Declares the inputs of a card that lists findings. The static import brings in the ConfigDoctor
 * page's nested types, so DoctorIssue here is that page's type.
 */
using Telvonex.Axiom.Components.Layout;
using static Telvonex.Dalrofen.GrpcService.Components.Pages.ConfigDoctor;
using Microsoft.AspNetCore.Components;

namespace Telvonex.Dalrofen.GrpcService.Components.Shared;

/// <summary>
/// One card of findings on the 'Config Doctor' page: a title, an icon, a count badge, and a list of rows showing
/// each issue's key, module and message.
/// </summary>
public partial class DoctorIssueCard : ComponentBase
{
    [Parameter, EditorRequired] public string Title { get; set; } = "";

    /// <summary>Icon shown before the title, e.g. 'error', 'warning', or 'check'.</summary>
    [Parameter, EditorRequired] public string Icon { get; set; } = "warning";

    /// <summary>Colour of the icon and the badge: 'danger', or anything else for warning.</summary>
    [Parameter] public string Variant { get; set; } = "warning";

    /// <summary>
    /// Defaults to an empty list, so the card can render before the caller supplies findings.
    /// </summary>
    [Parameter, EditorRequired] public IReadOnlyList<DoctorIssue> Issues { get; set; } = [];
}

using System.Net.Http;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using static Microsoft.AspNetCore.Components.Web.RenderMode;
using Telvonex.Axiom.Components;
using Telvonex.Dalrofen.GrpcService;
using Telvonex.Dalrofen.GrpcService.Components;
using Telvonex.Dalrofen.GrpcService.Components.Layout;
namespace Telvonex.Dalrofen.GrpcService.Components;

/// <summary>
/// Carries the shared using directives for components in this namespace; Execute intentionally
/// renders nothing.
/// </summary>
public class _Imports
{
    protected void Execute()
    {
    }
}

/*
 * Renders the outbox admin page at /admin/outbox by building its render tree by hand. The tree
 * holds a browser title, a page header, a warning banner and a settings section, and the last two
 * are both keyed to the "Outbox" module. The settings section does the loading and reports back
 * through callbacks. Success and error messages go to the injected toast service, while the loaded
 * config list is stored and handed to the banner on the next render. The banner therefore starts
 * with an empty list and only sees real configs after the section has reported them.
 */
using System.Collections.Generic;
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Axiom.Components.Layout;
using Telvonex.Dalrofen.GrpcService.Components.Shared;
using Telvonex.Dalrofen.Shared.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages
{
    [Route("/admin/outbox")]
    public class OutboxSettings : ComponentBase
    {
        [Inject] private IToastService Toast { get; set; } = default!;
        /// <summary>
        /// Starts as an empty list rather than null, so the banner has a list to read before
        /// ConfigSection reports. HandleConfigsLoaded swaps in a new list as a whole and never
        /// changes this one in place.
        /// </summary>
        private List<SdkConfig> _configs = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Outbox - Telvonex Promun Admin")));
            builder.CloseComponent();

            builder.OpenComponent<PageHeader>(3);
            builder.AddComponentParameter(4, "Title", "Outbox");
            builder.AddComponentParameter(5, "Description", "Outbox processor polling, batching, and retry settings");
            builder.AddComponentParameter(6, "Icon", "paper-plane-tilt");
            builder.AddComponentParameter(7, "Class", "mb-6");
            builder.CloseComponent();

            builder.OpenComponent<WarningBanner>(8);
            builder.AddComponentParameter(9, "Module", "Outbox");
            builder.AddComponentParameter(10, "Configs", _configs);
            builder.CloseComponent();

            builder.OpenComponent<ConfigSection>(11);
            builder.AddComponentParameter(12, "Module", "Outbox");
            builder.AddComponentParameter(13, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
            builder.AddComponentParameter(14, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
            builder.AddComponentParameter(15, "OnConfigsLoaded", EventCallback.Factory.Create<List<SdkConfig>>(this, HandleConfigsLoaded));
            builder.CloseComponent();
        }

        private void Notify(string msg) => Toast.Success(msg, 5000);
        private void NotifyError(string msg) => Toast.Error(msg, 5000);

        private void HandleConfigsLoaded(List<SdkConfig> configs)
        {
            _configs = configs;
            StateHasChanged();
        }
    }
}

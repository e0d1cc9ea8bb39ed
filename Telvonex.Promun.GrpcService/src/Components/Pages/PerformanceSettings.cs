/*
 * Renders the performance admin page at /admin/performance from a hand-built render tree with a
 * title, a header, a warning banner and a config section. The banner and the config section both
 * get the module name "Performance". ConfigSection loads the module's settings and calls back into
 * this page. The page turns its messages into success or error toasts and keeps the loaded config
 * list for the banner.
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
    [Route("/admin/performance")]
    public class PerformanceSettings : ComponentBase
    {
        [Inject] private IToastService Toast { get; set; } = default!;
        private List<SdkConfig> _configs = new();

        /// <summary>
        /// The sequence numbers are constant literals in source order, so the renderer can compare
        /// one render with the next by position. Reordering them or computing them would spoil that
        /// match-up between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Performance - Telvonex Promun Admin")));
            builder.CloseComponent();

            builder.OpenComponent<PageHeader>(3);
            builder.AddComponentParameter(4, "Title", "Performance");
            builder.AddComponentParameter(5, "Description", "SQL logging, connection limits, and parallelism settings");
            builder.AddComponentParameter(6, "Icon", "trend-up");
            builder.AddComponentParameter(7, "Class", "mb-6");
            builder.CloseComponent();

            builder.OpenComponent<WarningBanner>(8);
            builder.AddComponentParameter(9, "Module", "Performance");
            builder.AddComponentParameter(10, "Configs", _configs);
            builder.CloseComponent();

            builder.OpenComponent<ConfigSection>(11);
            builder.AddComponentParameter(12, "Module", "Performance");
            builder.AddComponentParameter(13, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
            builder.AddComponentParameter(14, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
            builder.AddComponentParameter(15, "OnConfigsLoaded", EventCallback.Factory.Create<List<SdkConfig>>(this, HandleConfigsLoaded));
            builder.CloseComponent();
        }

        private void Notify(string msg) => Toast.Success(msg, 5000);
        private void NotifyError(string msg) => Toast.Error(msg, 5000);

        /// <summary>
        /// ConfigSection calls this once it has configs. The new list replaces the field, and
        /// StateHasChanged re-renders the page so the banner at sequence 8 receives it.
        /// </summary>
        private void HandleConfigsLoaded(List<SdkConfig> configs)
        {
            _configs = configs;
            StateHasChanged();
        }
    }
}

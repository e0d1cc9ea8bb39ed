/*
 * Renders the receipting admin page at /admin/receipting. Here a module header wraps the warning
 * banner and the config section as its child content. The page title and page header sit outside
 * that wrapper. The banner and the section, both for the "Receipting" module, go to ModuleHeader
 * as its ChildContent fragment. ModuleHeader and ConfigSection both report through the same
 * success and error toast handlers. ConfigSection also hands its loaded configs back, so the
 * banner can show them after a re-render.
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
    [Route("/admin/receipting")]
    public class ReceiptingSettings : ComponentBase
    {
        [Inject] private IToastService Toast { get; set; } = default!;
        private List<SdkConfig> _configs = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Receipting - Telvonex Promun Admin")));
            builder.CloseComponent();

            builder.OpenComponent<PageHeader>(3);
            builder.AddComponentParameter(4, "Title", "Receipting");
            builder.AddComponentParameter(5, "Description", "Operator, machine, rounding, and allocation settings");
            builder.AddComponentParameter(6, "Icon", "receipt");
            builder.AddComponentParameter(7, "Class", "mb-6");
            builder.CloseComponent();

            builder.OpenComponent<ModuleHeader>(8);
            builder.AddComponentParameter(9, "ModuleName", "Receipting");
            builder.AddComponentParameter(10, "Description", "The receipting module powers SDK receipt creation, allocation, and rounding.");
            builder.AddComponentParameter(11, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
            builder.AddComponentParameter(12, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
            // The fragment reads _configs when it runs, not when it is built. Each render of this
            // page therefore hands ModuleHeader a delegate that sees the current list. Its
            // sequence numbers carry on from 14, but they belong to the fragment's own sequence.
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<WarningBanner>(14);
                content.AddComponentParameter(15, "Module", "Receipting");
                content.AddComponentParameter(16, "Configs", _configs);
                content.CloseComponent();

                content.OpenComponent<ConfigSection>(17);
                content.AddComponentParameter(18, "Module", "Receipting");
                content.AddComponentParameter(19, "OnToast", EventCallback.Factory.Create<string>(this, Notify));
                content.AddComponentParameter(20, "OnError", EventCallback.Factory.Create<string>(this, NotifyError));
                content.AddComponentParameter(21, "OnConfigsLoaded", EventCallback.Factory.Create<List<SdkConfig>>(this, HandleConfigsLoaded));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void Notify(string msg) => Toast.Success(msg, 5000);
        private void NotifyError(string msg) => Toast.Error(msg, 5000);

        /// <summary>
        /// Replaces the stored list and re-renders this page. That gives ModuleHeader a fresh
        /// ChildContent fragment, which in turn passes the new configs to the banner.
        /// </summary>
        private void HandleConfigsLoaded(List<SdkConfig> configs)
        {
            _configs = configs;
            StateHasChanged();
        }
    }
}

using Telvonex.Axiom.Components.Feedback;

namespace Telvonex.Axiom.Components.Feedback;

/// <summary>
/// Promise-style confirm modal: await a boolean result without rendering a
/// Dialog component manually.
///
/// <code>
/// if (await DialogService.Confirm("Delete item?"))
///     await Api.Delete(id);
/// </code>
/// </summary>
public interface IDialogService
{
    /// <summary>
    /// Opens a confirm dialog and resolves to <c>true</c> when the user
    /// presses the confirm button, or <c>false</c> on cancel / close.
    /// </summary>
    Task<bool> Confirm(
        string title,
        string message,
        string confirmText = "Confirm",
        string cancelText = "Cancel",
        Alert.AlertVariant variant = Alert.AlertVariant.Info);

    /// <summary>
    /// Fires when the host requests the dialog be shown. Subscribers should
    /// render the dialog and invoke the supplied resolver exactly once.
    /// </summary>
    event Action<ConfirmOptions> OnShow;
}

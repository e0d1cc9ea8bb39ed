/*
 * Turns a confirmation request into an awaitable answer: Confirm raises OnShow with the texts and
 * variant and returns a task. That task completes only when SetResult is called with the user's
 * choice. Only one pending request is held at a time.
 */
namespace Telvonex.Axiom.Components.Feedback;

public sealed class DialogService : IDialogService
{
    public event Action<ConfirmOptions>? OnShow;

    private TaskCompletionSource<bool>? _tcs;

    public Task<bool> Confirm(string title, string message,
        string confirmText = "Confirm",
        string cancelText = "Cancel",
        Alert.AlertVariant variant = Alert.AlertVariant.Info)
    {
        _tcs = new TaskCompletionSource<bool>();
        // With no subscriber, nothing is shown, and the task still waits for SetResult.
        OnShow?.Invoke(new ConfirmOptions(title, message, confirmText, cancelText, variant));
        return _tcs.Task;
    }

    internal void SetResult(bool result)
    {
        // Clearing the source after completing it makes a repeated SetResult without a new Confirm
        // do nothing.
        _tcs?.TrySetResult(result);
        _tcs = null;
    }
}

public record ConfirmOptions(
    string Title,
    string Message,
    string ConfirmText,
    string CancelText,
    Alert.AlertVariant Variant
);

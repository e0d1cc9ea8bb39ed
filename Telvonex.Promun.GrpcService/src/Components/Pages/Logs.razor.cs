/*
 * Lists log files from the viewer service, keeps one selected file and loads up to 500 filtered
 * entries from it. Refresh reloads the list, keeps the selection while that file still exists,
 * then reloads the entries.
 */
using Telvonex.Axiom.Components.Feedback;
using Telvonex.Dalrofen.GrpcService.Services;
using Microsoft.AspNetCore.Components;

namespace Telvonex.Dalrofen.GrpcService.Components.Pages;

/// <summary>
/// Read only viewer for the bridge's local rolling log files.
/// Filters are applied on the server and only the last matching entries are shown.
/// </summary>
[Route("/admin/logs")]
public partial class Logs
{
    [Inject]
    private IToastService Toast { get; set; } = default!;

    [Inject]
    private GrpcLogViewerService LogViewer { get; set; } = default!;

    private IReadOnlyList<GrpcLogFile> _files = Array.Empty<GrpcLogFile>();

    private IReadOnlyList<GrpcLogEntry> _entries = Array.Empty<GrpcLogEntry>();

    private string? _selectedFile;

    private string _level = "";

    private string _search = "";

    protected override void OnInitialized() => Refresh();

    private void Refresh()
    {
        _files = LogViewer.GetFiles();
        // Picks the first file when nothing is selected or the selected file is gone; with no
        // files the selection becomes null.
        if (_selectedFile is null
            || _files.All(file => file.FileName != _selectedFile))
        {
            _selectedFile = _files.FirstOrDefault()?.FileName;
        }

        LoadEntries();
    }

    private void LoadEntries()
    {
        // With no file selected, entries are cleared instead of calling Read.
        if (string.IsNullOrWhiteSpace(_selectedFile))
        {
            _entries = Array.Empty<GrpcLogEntry>();
            return;
        }
        try
        {
            _entries = LogViewer.Read(_selectedFile, _level, _search, 500);
        }
        catch (Exception ex)
        {
            // Clears earlier entries so they aren't shown alongside the error toast.
            _entries = Array.Empty<GrpcLogEntry>();
            Toast.Error("Could not read the log: " + ex.Message, 5000);
        }
    }

    private static string FormatSize(long bytes)
    {
        // Below 1 MiB, sizes show as whole KB, at least 1: 300 bytes gives "1 KB".
        if (bytes < 1024L * 1024)
        {
            var kb = Math.Max(1, bytes / 1024.0);
            return kb.ToString("F0") + " KB";
        }
        // For example, 1572864 bytes gives "1.5 MB".
        var mb = bytes / 1024.0 / 1024.0;
        return mb.ToString("F1") + " MB";
    }

    /// <summary>
    /// Match is exact and case-sensitive, so "error" gets "text-text".
    /// </summary>
    private static string LevelClass(string level) => level switch
    {
        "ERROR" or "FATAL" => "text-danger",
        "WARN" => "text-warning",
        _ => "text-text",
    };
}

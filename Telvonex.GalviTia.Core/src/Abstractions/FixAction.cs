namespace Telvonex.GalviTia.Core.Abstractions;

/// <summary>A remedy a report offers: Kind says how Target is reached (e.g. "route": an admin page path).</summary>
public interface IFixAction
{
    string Label { get; }
    string Kind { get; }
    string Target { get; }
}

public sealed record FixAction(string Label, string Kind, string Target) : IFixAction
{
    public const string RouteKind = "route";

    public static FixAction Route(string label, string route) => new(label, RouteKind, route);
}

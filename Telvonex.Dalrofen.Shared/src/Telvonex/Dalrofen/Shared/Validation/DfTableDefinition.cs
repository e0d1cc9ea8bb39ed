namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>
///     Represents a table parsed from a .df file, including its fields and relevant properties.
/// </summary>
/// <param name="TableName">Name of the table as defined in the .df file</param>
/// <param name="Label">Short label parsed from the ".df" "label" option.</param>
/// <param name="Description">Optional description parsed from the ".df" "description" option.</param>
/// <param name="DumpName">Dump name from the .df <c>dump-name</c> option, e.g. "muntok"</param>
/// <param name="Fields">
///     Ordered fields that belong to the table; this property is expected to be non-null, but may be
///     empty if not specified
/// </param>
internal record DfTableDefinition(
    string TableName,
    string Label,
    string Description,
    string DumpName,
    IReadOnlyList<DfFieldDefinition> Fields);

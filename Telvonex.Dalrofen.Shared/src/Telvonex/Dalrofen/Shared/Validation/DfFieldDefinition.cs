namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>
///     Represents a .df field definition as parsed from a Progress data dictionary file.
/// </summary>
/// <param name="TableName">Name of the table the field belongs to; optional</param>
/// <param name="FieldName">Name of the .df field</param>
/// <param name="DfType">Optional data type of the .df field, e.g. "character", "integer", "decimal", "date", "DateTime", "int64"</param>
/// <param name="Format">Optional format string defining how the field should be formatted, e.g. "X(20)", "->>>>>>9", "ZZZZ.99"</param>
/// <param name="Initial">Optional string value as written in the dictionary; may be empty, a text literal, a "?" for unknown or a DYNAMIC-FUNCTION(...) expression</param>
/// <param name="MaxWidth">Maximum width parsed from the "/max-width/" option</param>
/// <param name="Position">Column position parsed from the "/position/" option.</param>
/// <param name="Order">Sequential order in which the field appears in the dictionary (1-based)</param>
/// <param name="Label">Short label parsed from the ".df" "label" option.</param>
/// <param name="Description">Longer description parsed from the ".df" "description" option.</param>
/// <param name="Mandatory">True when the dictionary marks the field as mandatory</param>
internal record DfFieldDefinition(
    string TableName,
    string FieldName,
    string DfType,
    string Format,
    string Initial,
    int? MaxWidth,
    int? Position,
    int Order,
    string Label,
    string Description,
    bool Mandatory);

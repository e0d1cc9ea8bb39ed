namespace Telvonex.Dalrofen.Shared.Metadata;

/// <summary>
/// Names the OpenEdge table (e.g. "PUB.incparm") an entity maps to and the database context (schema) it lives in
/// (e.g. "inc"), which is the key passed to IConnectionManager.GetConnectionAsync.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class TableMetadataAttribute(string tableName, string schema) : Attribute
{
    public string TableName { get; } = tableName;
    public string Schema { get; } = schema;
    public string? Description { get; set; }
}

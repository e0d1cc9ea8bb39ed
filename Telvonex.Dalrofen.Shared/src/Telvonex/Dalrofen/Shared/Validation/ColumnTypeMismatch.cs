namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>Detalle de una columna con tipo incompatible.</summary>
public record ColumnTypeMismatch(string ColumnName, string ActualType, string ExpectedType);

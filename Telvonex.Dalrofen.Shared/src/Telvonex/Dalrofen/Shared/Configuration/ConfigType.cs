/*
 * Six lower-case type names kept as string constants, so callers share one spelling instead of
 * literals.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public static class ConfigType
{
    public const string String = "string";
    public const string Integer = "integer";
    public const string Decimal = "decimal";
    public const string Boolean = "boolean";
    public const string Json = "json";
    public const string DateTime = "datetime";
}

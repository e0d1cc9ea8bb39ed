/*
 * Module names as constants; ten of them match the first segment of a ConfigKey group. Analytics
 * and HumanResources have no group of their own and appear only under Features.Modules.
 * SdkConfigRepository matches module names case-insensitively.
 */
namespace Telvonex.Dalrofen.Shared.Configuration;

public static class ModuleName
{
    public const string System = "System";
    public const string Debtors = "Debtors";
    public const string Creditors = "Creditors";
    public const string Receipting = "Receipting";
    public const string Analytics = "Analytics";
    public const string HumanResources = "HumanResources";
    public const string MeterReading = "MeterReading";
    public const string Outbox = "Outbox";
    public const string Performance = "Performance";
    public const string FinancialPeriod = "FinancialPeriod";
    public const string Features = "Features";
    public const string Allocation = "Allocation";
}

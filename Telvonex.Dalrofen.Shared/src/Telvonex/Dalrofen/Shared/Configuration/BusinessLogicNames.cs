namespace Telvonex.Dalrofen.Shared.Configuration;

/// <summary>Module names under which DatabaseConfigurationService maps a typed configuration.</summary>
public static class BusinessLogicNames
{
    public const string Receipting = ModuleName.Receipting;
    public const string Creditors = ModuleName.Creditors;
    public const string System = ModuleName.System;
    public const string Allocation = ModuleName.Allocation;
}

namespace Telvonex.Observability;

/// <summary>
/// Identifies the authoritative source of client/tenant identity.
/// This determines how ClientId and SiteId values are populated.
/// </summary>
public enum IdentitySource
{
    /// <summary>Mtume employer registry as source of truth.</summary>
    MtumeEmployer = 10,

    /// <summary>Sage company record as source of truth.</summary>
    SageCompany = 20,

    /// <summary>Promun registered council as source of truth.</summary>
    PromunCouncil = 30,

    /// <summary>My-UNIPAY registered biller as source of truth.</summary>
    UnipayBiller = 100
}

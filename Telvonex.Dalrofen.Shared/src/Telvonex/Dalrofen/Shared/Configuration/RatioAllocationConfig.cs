using System.Collections.Generic;

namespace Telvonex.Dalrofen.Shared.Configuration;

public class RatioAllocationConfig
{
    /// <summary>
    /// Balance type weights for ratio-based allocation, keyed case-insensitively by balance type code.
    /// </summary>
    public Dictionary<string, int> BalanceTypeWeights { get; set; } = new(System.StringComparer.OrdinalIgnoreCase);
}

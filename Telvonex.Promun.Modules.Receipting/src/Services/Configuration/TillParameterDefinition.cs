/*
 * Record holding a parameter's label, its default value and any legacy labels.
 */
using System.Collections.Generic;

namespace Telvonex.Dalrofen.Modules.Receipting.Services.Configuration;

internal sealed record TillParameterDefinition(
    string Label,
    string Default,
    IReadOnlyList<string> LegacyLabels);

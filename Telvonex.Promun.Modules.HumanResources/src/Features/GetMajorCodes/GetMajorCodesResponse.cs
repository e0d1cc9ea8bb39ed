using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetMajorCodes;

/// <summary>
/// Response containing the collection of major codes.
/// Returned by the GetMajorCodes slice handler.
/// </summary>
internal record GetMajorCodesResponse(List<MajorCode> MajorCodes);

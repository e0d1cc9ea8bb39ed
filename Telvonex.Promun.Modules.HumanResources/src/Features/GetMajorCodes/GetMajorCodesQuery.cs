namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetMajorCodes;

/// <summary>
/// Query to retrieve all available major codes.
/// </summary>
internal record GetMajorCodesQuery;

using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Features.GetVacantPosts;

/// <summary>
/// Response containing all vacant posts.
/// </summary>
internal record GetVacantPostsResponse(List<Post> Posts);

using System.Threading;
using System.Threading.Tasks;

namespace Telvonex.Observability.Bootstrap;

/// <summary>
/// Retrieves and verifies the signed Telvonex bootstrap document.
/// </summary>
public interface IBootstrapProvider
{
    /// <summary>
    /// Returns a document whose signature has been checked, as the interface summary states;
    /// callers need not verify it again.
    /// </summary>
    ValueTask<TelvonexBootstrapDocument> GetAsync(CancellationToken cancellationToken = default);
}

/// <summary>
/// Verifies the cryptographic signature of a bootstrap document.
/// </summary>
public interface IBootstrapSignatureVerifier
{
    /// <summary>
    /// Returns false rather than throwing when the signature does not match.
    /// </summary>
    bool Verify(TelvonexBootstrapDocument document);
}

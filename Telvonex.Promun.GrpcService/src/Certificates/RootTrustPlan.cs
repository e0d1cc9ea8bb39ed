/*
 * Works out how to bring a root certificate store in line with the current certificate: install it
 * if missing, and remove other same-subject entries that have expired or name this machine.
 * Thumbprints are compared without regard to case.
 */
namespace Telvonex.Dalrofen.GrpcService.Certificates;

public sealed record RootStoreEntry(
	string Thumbprint,
	IReadOnlyCollection<string> DnsNames,
	DateTimeOffset NotAfter);

public sealed record RootTrustPlan(
	bool InstallCurrent,
	IReadOnlyList<string> RemoveThumbprints)
{
	/// <summary>
	/// True when there is nothing to install and nothing to remove.
	/// </summary>
	public bool IsNoOp => !InstallCurrent && RemoveThumbprints.Count == 0;
}

public static class RootTrustPlanner
{
	public static RootTrustPlan Plan(
		string currentThumbprint,
		IEnumerable<RootStoreEntry> sameSubjectEntries,
		string machineName,
		DateTimeOffset now)
	{
		ArgumentException.ThrowIfNullOrWhiteSpace(currentThumbprint);

		var entries = sameSubjectEntries.ToList();
		// With no entries at all, this is true, so the current certificate is installed.
		var installCurrent = !entries.Any(e => SameThumbprint(e.Thumbprint, currentThumbprint));

		var remove = entries
			.Where(e => !SameThumbprint(e.Thumbprint, currentThumbprint))
			.Where(e
				=> e.NotAfter <= now
				|| (!string.IsNullOrWhiteSpace(machineName) && e.DnsNames.Contains(machineName, StringComparer.OrdinalIgnoreCase)))
			.Select(e => e.Thumbprint)
			.Distinct(StringComparer.OrdinalIgnoreCase)
			.ToList();

		return new RootTrustPlan(installCurrent, remove);
	}

	static bool SameThumbprint(string a, string b)
		=> string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
}

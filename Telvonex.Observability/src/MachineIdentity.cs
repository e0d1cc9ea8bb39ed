using System.Text;
using System.Text.Json;

namespace Telvonex.Observability;

/// <summary>
/// A derived client id and the source it was derived from.
/// </summary>
public sealed record DerivedIdentity(string ClientId, IdentitySource Source);

/// <summary>
/// A device's derived observability identity, and the file it is remembered in.
/// </summary>
public static class MachineIdentity
{
    /// <summary>The longest client id <see cref="Normalise"/> produces.</summary>
    public const int MaxLength = 40;

    /// <summary>
    /// Where the derived identity is persisted, in the same directory as the machine-settings
    /// file.
    /// </summary>
    public static string DefaultPath => Path.Combine(
        Path.GetDirectoryName(MachineObservabilitySettings.DefaultPath)!, "identity.json");

    /// <summary>The identity already derived on this machine, or <c>null</c> when none has been.</summary>
    public static DerivedIdentity? Read(string? path = null)
    {
        try
        {
            // A missing file or directory throws an IOException subtype and so reads as null, just
            // like unreadable or invalid JSON.
            using var document = JsonDocument.Parse(File.ReadAllText(path ?? DefaultPath));
            var root = document.RootElement;
            if (root.ValueKind != JsonValueKind.Object
                || !root.TryGetProperty("ClientId", out var id) || id.ValueKind != JsonValueKind.String
                || !root.TryGetProperty("Source", out var source) || source.ValueKind != JsonValueKind.String
                || !Enum.TryParse<IdentitySource>(source.GetString(), ignoreCase: true, out var kind)
                || string.IsNullOrWhiteSpace(id.GetString()))
            {
                return null;
            }

            return new DerivedIdentity(id.GetString()!, kind);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or JsonException)
        {
            return null;
        }
    }

    /// <summary>
    /// Offers a new identity against the persisted one: a stronger <see cref="IdentitySource"/>
    /// replaces a weaker, an equal one with a different raw value replaces it, and anything weaker
    /// or the same keeps what is there. The return value is what this machine carries.
    /// </summary>
    public static DerivedIdentity? Offer(IdentitySource source, string? rawValue, string? path = null)
    {
        // A blank raw value, or one with no letters or digits, never touches the file and returns
        // whatever is already persisted.
        var derived = Normalise(source, rawValue);
        var existing = Read(path);
        if (derived is null)
        {
            return existing;
        }

        if (existing is not null)
        {
            // IdentitySource's numeric order is its strength, so a higher enum value wins. An
            // equal source with the same id keeps the existing record and skips the write.
            var wins = existing.Source > source || (existing.Source == source && existing.ClientId == derived);
            if (wins)
            {
                return existing;
            }
        }

        try
        {
            var target = path ?? DefaultPath;
            var record = new Dictionary<string, string>
            {
                ["ClientId"] = derived,
                ["Source"] = source.ToString(),
                ["UpdatedAt"] = DateTimeOffset.UtcNow.ToString("O"),
            };
            var json = JsonSerializer.Serialize(record);
            // The whole file is replaced. A missing directory throws DirectoryNotFoundException,
            // which is an IOException, so the previous identity is returned and nothing is
            // persisted.
            File.WriteAllText(target, json);
            return new DerivedIdentity(derived, source);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            return existing;
        }
    }

    /// <summary>
    /// Lowercases, maps anything that is not a letter or a digit to a hyphen, collapses the
    /// hyphens, strips them from the ends, prefixes the source's product name and cuts the
    /// result to <see cref="MaxLength"/>.
    /// </summary>
    public static string? Normalise(IdentitySource source, string? rawValue)
    {
        if (string.IsNullOrWhiteSpace(rawValue))
        {
            return null;
        }

        var builder = new StringBuilder();
        // Only ASCII letters and digits survive, and a leading run of other characters adds no
        // hyphen. For example, "  Acme Ltd. (Pty) " becomes "acme-ltd-pty".
        foreach (var character in rawValue.Trim().ToLowerInvariant())
        {
            if (character is (>= 'a' and <= 'z') or (>= '0' and <= '9'))
            {
                builder.Append(character);
            }
            else if (builder.Length > 0 && builder[^1] != '-')
            {
                builder.Append('-');
            }
        }

        var cleaned = builder.ToString().Trim('-');
        if (cleaned.Length == 0)
        {
            return null;
        }

        // UnipayBiller and any unlisted source get no prefix, so their ids carry only the cleaned
        // value.
        var prefix = source switch
        {
            IdentitySource.UnipayBiller => string.Empty,
            IdentitySource.PromunCouncil => "promun-",
            IdentitySource.SageCompany => "sage-",
            IdentitySource.MtumeEmployer => "mtume-",
            _ => string.Empty,
        };

        cleaned = prefix + cleaned;
        // The prefix counts toward MaxLength. Cutting can leave a trailing hyphen, and trimming it
        // can make the result shorter than 40.
        return cleaned.Length > MaxLength ? cleaned[..MaxLength].TrimEnd('-') : cleaned;
    }
}

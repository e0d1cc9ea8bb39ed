/*
 * Turns meter reading XML into a MeterReadingDetails object. It returns null when the text is
 * empty, does not start with '<' after leading whitespace, or fails to parse. Root attributes and
 * child elements supply the tariff code, consumption, readings and meter number, and tier elements
 * become numbered ReadingTier entries. Parse failures are logged and not rethrown, so callers
 * treat null as content that is not usable meter XML.
 */
using System.Globalization;
using System.Xml;
using System.Xml.Linq;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;
using Microsoft.Extensions.Logging;

namespace Telvonex.Dalrofen.Modules.Debtors.Services.Statements;

/// <summary>
/// Unified parser for transaction XML with consistent error handling.
/// Leverages System.Xml.Linq for safe, robust parsing.
/// </summary>
internal class TransactionParser : ITransactionParser
{
    private readonly ILogger<TransactionParser> _logger;

    /// <summary>
    /// Initializes a new instance of the TransactionParser class.
    /// </summary>
    /// <param name="logger">The logger instance.</param>
    public TransactionParser(ILogger<TransactionParser> logger)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <inheritdoc />
    public MeterReadingDetails? ParseMeterReadingXml(string xmlContent)
    {
        // Null, empty or whitespace-only input returns null without logging.
        if (string.IsNullOrWhiteSpace(xmlContent))
            return null;

        // Basic check to see if it might be XML
        if (!xmlContent.TrimStart().StartsWith("<?xml", StringComparison.OrdinalIgnoreCase) &&
            !xmlContent.TrimStart().StartsWith("<", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        try
        {
            var doc = XDocument.Parse(xmlContent);
            var root = doc.Root;

            if (root == null)
            {
                _logger.LogWarning("XML document has no root element");
                return null;
            }

            var tiersElement = root.Element("tiers");
            // Only the direct tier children of the first tiers element are read. TierNumber is the
            // 1-based position in the document, so the third tier gets 3 even if earlier tiers had
            // bad attributes. A missing or unparseable units, rate or amount becomes 0. Invariant
            // culture makes "12.5" parse as 12.5 whatever the server culture is. With no tiers
            // element the list is empty.
            var tiers = tiersElement?
                .Elements("tier")
                .Select((t, index) => new ReadingTier
                {
                    TierNumber = index + 1,
                    Units = decimal.TryParse(t.Attribute("units")?.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out var u) ? u : 0,
                    Rate = decimal.TryParse(t.Attribute("rate")?.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out var r) ? r : 0,
                    Amount = decimal.TryParse(t.Attribute("amount")?.Value, NumberStyles.Number, CultureInfo.InvariantCulture, out var a) ? a : 0
                })
                .ToList() ?? [];

            // Missing attributes or elements become empty strings, so every string property is
            // non-null. Element.Value returns the combined text of the element's descendants.
            var result = new MeterReadingDetails
            {
                TariffCode = root.Attribute("code")?.Value ?? string.Empty,
                TotalConsumption = root.Attribute("reading")?.Value ?? string.Empty,
                PreviousReading = root.Element("previous")?.Value ?? string.Empty,
                CurrentReading = root.Element("current")?.Value ?? string.Empty,
                MeterNumber = root.Element("meter")?.Value ?? string.Empty,
                Tiers = tiers
            };

            _logger.LogDebug("Successfully parsed meter reading XML: Tariff={Tariff}, Consumption={Consumption}", 
                result.TariffCode, result.TotalConsumption);

            return result;
        }
        catch (XmlException ex)
        {
            // Malformed XML is logged as a warning and any other exception as an error; both cases
            // return null.
            _logger.LogWarning(ex, "Failed to parse meter reading XML. Content will be treated as plain text.");
            return null;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Unexpected error parsing meter reading XML");
            return null;
        }
    }
}

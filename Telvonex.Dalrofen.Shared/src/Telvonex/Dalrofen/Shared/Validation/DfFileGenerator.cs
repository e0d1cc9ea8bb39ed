/*
 * Builds the text of a .df file in memory from one database's validation result, emitting only
 * tables that are missing or lack columns. A missing table gets an ADD TABLE entry before its
 * fields. Every missing column becomes an ADD FIELD entry with a format and initial value picked
 * from its suggested type.
 */
using System.Text;

namespace Telvonex.Dalrofen.Shared.Validation;

/// <summary>
/// Writes a Progress data-definition (.df) file that adds the tables and columns a
/// <see cref="DatabaseValidationResult"/> reports missing, for loading with the Data Dictionary.
/// </summary>
public static class DfFileGenerator
{
    public static string Generate(DatabaseValidationResult db)
    {
        var df = new StringBuilder();
        foreach (var table in db.Tables.Where(t => t.IsMissing || t.MissingColumns.Count > 0))
        {
            if (table.IsMissing)
            {
                df.Append($"ADD TABLE \"{table.TableName}\"\n  AREA \"Schema Area\"\n  DUMP-NAME \"{table.TableName}\"\n\n");
            }

            // New fields are numbered after the present ones in steps of ten: with three present
            // columns the first added field gets ORDER 40 and the next gets 50.
            var order = (table.PresentColumns.Count + 1) * 10;
            foreach (var column in table.MissingColumns)
            {
                var (format, initial) = column.SuggestedOpenEdgeType switch
                {
                    "integer" or "int64" => ("->,>>>,>>9", "0"),
                    "decimal" => ("->>,>>9.99", "0"),
                    "logical" => ("yes/no", "no"),
                    "date" => ("99/99/9999", "?"),
                    "datetime-tz" => ("99/99/9999 HH:MM:SS.SSS+HH:MM", "?"),
                    _ => ("x(8)", "")
                };
                df.Append($"ADD FIELD \"{column.Name}\" OF \"{table.TableName}\" AS {column.SuggestedOpenEdgeType}\n")
                  .Append($"  FORMAT \"{format}\"\n  INITIAL \"{initial}\"\n  ORDER {order}\n\n");
                order += 10;
            }
        }

        df.Append(".\nPSC\ncpstream=UTF-8\n.\n");
        df.Append(df.Length.ToString("D10")).Append('\n');
        return df.ToString();
    }
}

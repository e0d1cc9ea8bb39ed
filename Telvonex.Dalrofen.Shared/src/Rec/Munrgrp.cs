/*
 * Maps one row of PUB.munrgrp, the receipting machine group masterfile, to a group number and a
 * description, with Columns giving their quoted column names. group_no is text, the same type as
 * Munmmf.group_no.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using DTOs = System.ComponentModel.DataAnnotations.Schema;
using META = Telvonex.Dalrofen.Shared.Metadata;
namespace Telvonex.Dalrofen.Shared.Entities.Rec
{
    [META.TableMetadata("PUB.munrgrp", "rec",
        Description = "Receipting Machine Group Masterfile")]
    internal class Munrgrp
    {
        #region " Columns constants generator "
        internal static class Columns
        {
            public const string group_no = "\"group-no\"";
            public const string description = "\"description\"";
        }
        #endregion
        #region " Fields "
        public string group_no { get; set; } = string.Empty;
        public string description { get; set; } = string.Empty;
        #endregion
    }
}

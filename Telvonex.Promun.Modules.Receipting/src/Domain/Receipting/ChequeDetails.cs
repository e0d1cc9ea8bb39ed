using System;

namespace Telvonex.Dalrofen.Modules.Receipting.Domain.Receipting
{
    /// <summary>
    /// Immutable snapshot of cheque details used during receipt processing.
    /// </summary>
    public record ChequeDetails
    {
        /// <summary>Cheque number as shown on the face of the cheque.</summary>
        public required string ChequeNumber { get; init; } = string.Empty;

        /// <summary>Name of the drawer bank.</summary>
        public required string BankName { get; init; } = string.Empty;

        /// <summary>Branch code of the drawer bank.</summary>
        public string BranchCode { get; init; } = string.Empty;

        /// <summary>Drawer account name to appear on the receipt.</summary>
        public string DrawerName { get; init; } = string.Empty;

        /// <summary>Date written on the cheque.</summary>
        public required DateTime ChequeDate { get; init; }

        /// <summary>Cheque amount.</summary>
        public decimal Amount { get; init; }

        /// <summary>
        /// True when the cheque has been presented to the bank and cleared.
        /// </summary>
        public bool IsCleared { get; init; }

        /// <summary>Date the bank confirmed clearing. Null if not yet cleared.</summary>
        public DateTime? ClearedDate { get; init; }

        /// <summary>Current status of the cheque.</summary>
        public string Status { get; init; } = string.Empty;

        /// <summary>Reason attached to the current status.</summary>
        public string? Reason { get; init; }
    }
}

/*
 * Input for creating a batch. BatchType is a name the handler maps to a code, and
 * Creditors.CreateBatchAsync defaults AccountingPeriod to year*100+month.
 */
using System;

namespace Telvonex.Dalrofen.Modules.Creditors.Features.CreateBatch;

internal class CreateBatchCommand
{
    public int BranchCode { get; set; }
    public int BankCode { get; set; }
    public string BatchType { get; set; } = string.Empty;
    public DateTime BatchDate { get; set; }
    public int AccountingPeriod { get; set; }
    public decimal ManualTotal { get; set; }
}

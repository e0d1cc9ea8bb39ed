namespace Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

/// <summary>TRETBRN — branch master record (1:1 with ConfigObject).</summary>
public record Branch
{
    /// <summary>BRNCH_CODE — primary key.</summary>
    public required int     BranchCode              { get; init; }
    /// <summary>BRNCH_NAME</summary>
    public required string  CompanyName             { get; init; }
    /// <summary>CRDTR_CNTRL_GL_CODE — creditors control account on TCMP.</summary>
    public required decimal CreditorsControlAccount { get; init; }
}

/*
 * Turns Creditors domain records into gRPC response messages, with one static method per record
 * type, no shared state and no required call order. Each method copies the fields the domain
 * record carries. Null strings become empty strings, because protobuf string fields reject null.
 * Fields the domain record lacks get fixed values. Every money amount goes through MoneyMapper
 * with the same hard-coded currency code, and dates go through TimestampMapper.
 */
using Telvonex.Dalrofen.GrpcService.Creditors;
using CreditorsModel = Telvonex.Dalrofen.Modules.Creditors.Domain.Creditors;

namespace Telvonex.Dalrofen.GrpcService.Services.Mappers
{
    /// <summary>
    /// Maps between gRPC proto types and domain types for the Creditors module.
    /// </summary>
    public static class CreditorsMapper
    {
        /// <summary>
        /// Converts domain BatchHeader to proto BatchResponse.
        /// </summary>
        public static BatchResponse ToProtoBatchResponse(CreditorsModel.BatchHeader batch)
        {
            // BatchType is stored as a number and sent as the name of the matching domain enum
            // member; a number with no matching member is sent as its digits, so 7 becomes "7".
            // Status, IsBalanced and Variance are copied from the batch, not computed here.
            return new BatchResponse
            {
                BatchNumber = batch.BatchNumber,
                BatchDate = TimestampMapper.ToProto(batch.BatchDate),
                BranchCode = batch.BranchCode,
                BankCode = batch.CommonBankCode,
                AccountingPeriod = batch.Period,
                BatchType = ((CreditorsModel.BatchType)batch.BatchType).ToString(),
                ManualTotal = MoneyMapper.ToProtoMoney(batch.ManualTotal, "ZWG"),
                ComputerTotal = MoneyMapper.ToProtoMoney(batch.ComputerTotal, "ZWG"),
                Status = batch.BatchStatus,
                IsBalanced = batch.IsBalanced,
                Variance = MoneyMapper.ToProtoMoney(batch.Variance, "ZWG")
            };
        }

        /// <summary>
        /// Converts domain BatchSummary to proto BatchSummary.
        /// </summary>
        public static BatchSummary ToProtoBatchSummary(CreditorsModel.BatchSummary summary)
        {
            // The summary carries no totals or status, so both totals are zero, Status is the
            // literal "Unknown" and IsBalanced is false for every batch. A caller cannot tell a
            // balanced batch from an unbalanced one through this message. A null BatchType becomes
            // an empty string.
            return new BatchSummary
            {
                BatchNumber = summary.BatchNumber,
                BatchDate = TimestampMapper.ToProto(summary.BatchDate),
                BranchCode = summary.BranchCode,
                BatchType = summary.BatchType ?? string.Empty,
                ManualTotal = MoneyMapper.ToProtoMoney(0m, "ZWG"),
                ComputerTotal = MoneyMapper.ToProtoMoney(0m, "ZWG"),
                Status = "Unknown",
                IsBalanced = false
            };
        }

        /// <summary>
        /// Converts domain TransactionResult to proto TransactionResponse.
        /// </summary>
        public static TransactionResponse ToProtoTransactionResponse(CreditorsModel.TransactionResult result)
        {
            // Only Message can be null here. It becomes an empty string; the numbers and status
            // are copied as they are.
            return new TransactionResponse
            {
                BatchNumber = result.BatchNumber,
                TransactionNumber = result.TransactionNumber,
                Status = result.Status,
                Message = result.Message ?? string.Empty
            };
        }

        /// <summary>
        /// Converts domain FinalizationResult to proto FinalizeBatchResponse.
        /// </summary>
        public static FinalizeBatchResponse ToProtoFinalizeBatchResponse(CreditorsModel.FinalizationResult result)
        {
            // IsBalanced comes from the difference alone, not from the domain status: 0m or 0.00m
            // gives true (decimal equality ignores scale), while 0.01m or -0.01m gives false.
            return new FinalizeBatchResponse
            {
                BatchNumber = result.BatchNumber,
                Status = result.Status,
                Difference = MoneyMapper.ToProtoMoney(result.Difference, "ZWG"),
                IsBalanced = result.Difference == 0m
            };
        }

        /// <summary>
        /// Converts domain CreditorSummary to proto CreditorSummary.
        /// </summary>
        public static CreditorSummary ToProtoCreditorSummary(CreditorsModel.CreditorSummary summary)
        {
            // The decimal account number is formatted with "F0", so 1234567m becomes "1234567",
            // with no group separators and any fraction rounded away. SupplierInfo goes into
            // Address1. Branch code 0, a zero balance and IsActive true are fixed for every
            // creditor, and the other address and contact fields are empty.
            return new CreditorSummary
            {
                AccountNumber = summary.AccountNumber.ToString("F0"),
                Name = summary.Name ?? string.Empty,
                BranchCode = 0,
                Address1 = summary.SupplierInfo ?? string.Empty,
                Address2 = string.Empty,
                Address3 = string.Empty,
                PostalCode = string.Empty,
                Phone = string.Empty,
                Email = string.Empty,
                CurrentBalance = MoneyMapper.ToProtoMoney(0m, "ZWG"),
                IsActive = true
            };
        }

        /// <summary>
        /// Converts domain BankSummary to proto BankSummary.
        /// </summary>
        public static BankSummary ToProtoBankSummary(CreditorsModel.BankSummary summary)
        {
            // GLAccount is sent as the account number, formatted with "F0" like the creditor
            // account number, so 4001000m becomes "4001000". BranchName is always empty.
            return new BankSummary
            {
                BankCode = summary.BankCode,
                BankName = summary.BankName ?? string.Empty,
                BranchName = string.Empty,
                AccountNumber = summary.GLAccount.ToString("F0")
            };
        }

        /// <summary>
        /// Converts domain BranchSummary to proto BranchSummary.
        /// </summary>
        public static BranchSummary ToProtoBranchSummary(CreditorsModel.BranchSummary summary)
        {
            // Only the code and name come from the domain record; the address and phone fields are
            // always empty.
            return new BranchSummary
            {
                BranchCode = summary.BranchCode,
                BranchName = summary.BranchName ?? string.Empty,
                Address1 = string.Empty,
                Address2 = string.Empty,
                Phone = string.Empty
            };
        }

        /// <summary>
        /// Converts domain PurchaseOrderType to proto PurchaseOrderType.
        /// </summary>
        public static PurchaseOrderType ToProtoPurchaseOrderType(CreditorsModel.PurchaseOrderType type)
        {
            // The domain OrderType becomes the proto TypeCode. A null value becomes an empty
            // string.
            return new PurchaseOrderType
            {
                TypeCode = type.OrderType ?? string.Empty,
                Description = type.Description ?? string.Empty
            };
        }

        /// <summary>
        /// Converts domain PurchaseOrderSummary to proto PurchaseOrderSummary.
        /// </summary>
        public static PurchaseOrderSummary ToProtoPurchaseOrderSummary(CreditorsModel.PurchaseOrderSummary summary)
        {
            // OrderTotal becomes OrderAmount. CreditorAccount is always "0" and Status is always
            // "Active", whatever the order holds.
            return new PurchaseOrderSummary
            {
                OrderNumber = summary.OrderNumber,
                OrderType = summary.OrderType ?? string.Empty,
                CreditorAccount = "0",
                OrderDate = TimestampMapper.ToProto(summary.OrderDate),
                OrderAmount = MoneyMapper.ToProtoMoney(summary.OrderTotal, "ZWG"),
                Status = "Active",
                Description = summary.Description ?? string.Empty
            };
        }
    }
}

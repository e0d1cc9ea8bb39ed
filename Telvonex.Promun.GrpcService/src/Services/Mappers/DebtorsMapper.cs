/*
 * Converts debtor domain records (statements, invoices and enquiry results) into the gRPC proto
 * messages of the Debtors service. ToProtoResponse builds a statement from the header, consumer,
 * balance, age-analysis and transaction-line mappers. It passes the statement header's currency
 * code to every money conversion, and a transaction line with a meter reading goes on to
 * ToProtoMeterReadingDetails. The invoice and enquiry mappers work on their own and use the fixed
 * currency code "ZWG" instead of a header value. Proto fields that the domain record doesn't
 * supply are given empty strings, zero money or a default Timestamp. Dates pass through
 * TimestampMapper and amounts through MoneyMapper, and no mapper keeps state between calls.
 */
using System;
using GrpcCommon = Telvonex.Dalrofen.GrpcService.Common;
using GrpcDebtors = Telvonex.Dalrofen.GrpcService.Debtors;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Enquiry;
using Telvonex.Dalrofen.Modules.Debtors.Domain.Statements;

namespace Telvonex.Dalrofen.GrpcService.Services.Mappers;

/// <summary>
/// Maps between domain models and protobuf messages for the Debtors module.
/// </summary>
public static class DebtorsMapper {
    // ─────────────────────────────────────────────────────────────────────
    // Statement Mappers
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Converts a domain <see cref="Statement"/> to a proto <see cref="GrpcDebtors.StatementResponse"/>.
    /// </summary>
    public static GrpcDebtors.StatementResponse ToProtoResponse(Statement statement) {
        // The currency is read once from the header and passed to every money mapper below, so
        // balances, age buckets, transaction amounts and meter tier prices all carry the same
        // code.
        var currency = statement.Header.CurrencyCode;

        // The header and consumer mappers take no currency because neither maps any money field.
        var response = new GrpcDebtors.StatementResponse {
            Header = ToProtoStatementHeader(statement.Header),
            Consumer = ToProtoConsumerInformation(statement.Consumer),
            Balances = ToProtoBalanceSummary(statement.Balances, currency),
            AgeAnalysis = ToProtoAgeAnalysis(statement.AgeAnalysis, currency)
        };

        // Transactions is a repeated proto field that is filled with Add, keeping the order of
        // statement.Transactions. An empty transaction list gives an empty repeated field, not a
        // missing one.
        foreach (var txn in statement.Transactions) {
            // Each line receives the statement currency, which it also passes on to its meter
            // tiers.
            response.Transactions.Add(ToProtoTransactionLine(txn, currency));
        }

        return response;
    }

    /// <summary>
    /// Maps a <see cref="StatementHeader"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.StatementHeader ToProtoStatementHeader(StatementHeader header) => new() {
        StatementDate = TimestampMapper.ToProto(header.StatementDate),
        DueDate = TimestampMapper.ToProto(header.DueDate),
        CompanyName = header.CompanyName,
        CompanyAddressLine1 = header.CompanyAddress1,
        CompanyAddressLine2 = header.CompanyAddress2,
        CompanyAddressLine3 = header.CompanyAddress3,
        HeaderMessage1 = header.HeaderMessage,
        FooterMessage1 = header.FooterMessage,
        CurrencyCode = header.CurrencyCode,
        Period = header.Period
    };

    /// <summary>
    /// Maps a <see cref="ConsumerInformation"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.ConsumerInformation ToProtoConsumerInformation(ConsumerInformation consumer) => new() {
        AccountNumber = consumer.AccountNumber.ToString("F0"),
        AccountName = consumer.Name,
        AddressLine1 = consumer.Address1,
        AddressLine2 = consumer.Address2,
        AddressLine3 = consumer.Address3,
        PostalCode = consumer.PostalCode,
        Phone = consumer.Phone,
        Email = consumer.Email
    };

    /// <summary>
    /// Maps a <see cref="TransactionLine"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.TransactionLine ToProtoTransactionLine(TransactionLine line, string currency) {
        // Balance is always set from the running balance whatever its sign. Only the movement
        // amount is split into Debit or Credit below.
        var protoLine = new GrpcDebtors.TransactionLine {
            TransactionDate = TimestampMapper.ToProto(line.Date),
            Description = line.Description,
            Reference = line.Reference,
            Balance = MoneyMapper.ToProtoMoney(line.RunningBalance, currency)
        };

        // A zero amount counts as a debit, so Debit is set to zero money and Credit is left
        // unassigned. For example, Amount 0 gives Debit 0, and Amount 250 gives Debit 250.
        if (line.Amount >= 0) {
            protoLine.Debit = MoneyMapper.ToProtoMoney(line.Amount, currency);
        } else {
            // A negative amount is sent as a positive Credit, so -150.25 becomes Credit 150.25.
            // Clients must therefore read the sign from which field is set, not from the value.
            protoLine.Credit = MoneyMapper.ToProtoMoney(Math.Abs(line.Amount), currency);
        }

        // The meter reading is optional. When it is null, the proto MeterReading field stays
        // unassigned, and the mapper is never called with a null argument.
        if (line.MeterReading != null) {
            // The statement currency is passed so that tier rates and amounts carry the same code
            // as the rest of the statement.
            protoLine.MeterReading = ToProtoMeterReadingDetails(line.MeterReading, currency);
        }

        return protoLine;
    }

    /// <summary>
    /// Maps a <see cref="MeterReadingDetails"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.MeterReadingDetails ToProtoMeterReadingDetails(MeterReadingDetails meter, string currency) {
        // Consumption comes from the domain total and is not recalculated from the previous and
        // current readings or from the tier units.
        var protoMeter = new GrpcDebtors.MeterReadingDetails {
            MeterNumber = meter.MeterNumber,
            ReadingDate = string.Empty,
            PreviousReading = meter.PreviousReading,
            CurrentReading = meter.CurrentReading,
            Consumption = meter.TotalConsumption
        };

        // Tiers are appended in the order meter.Tiers yields them. A meter with no tiers gives an
        // empty Tiers list.
        foreach (var tier in meter.Tiers) {
            // The description is built from the tier number, so tier 2 reads "Tier 2". Units are
            // formatted with no decimal places, so 12.6 units become "13".
            protoMeter.Tiers.Add(new GrpcDebtors.ReadingTier {
                TierNumber = tier.TierNumber,
                TierDescription = $"Tier {tier.TierNumber}",
                Units = tier.Units.ToString("F0"),
                Rate = MoneyMapper.ToProtoMoney(tier.Rate, currency),
                Amount = MoneyMapper.ToProtoMoney(tier.Amount, currency)
            });
        }

        return protoMeter;
    }

    /// <summary>
    /// Maps a <see cref="BalanceSummary"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.BalanceSummary ToProtoBalanceSummary(BalanceSummary balances, string currency) => new() {
        PreviousBalance = MoneyMapper.ToProtoMoney(balances.BroughtForward, currency),
        CurrentCharges = MoneyMapper.ToProtoMoney(balances.CurrentCharges, currency),
        PaymentsReceived = MoneyMapper.ToProtoMoney(balances.PaymentsReceived, currency),
        BalanceForward = MoneyMapper.ToProtoMoney(balances.BroughtForward, currency),
        CurrentBalance = MoneyMapper.ToProtoMoney(balances.TotalDue, currency),
        AmountDue = MoneyMapper.ToProtoMoney(balances.Arrears, currency)
    };

    /// <summary>
    /// Maps an <see cref="AgeAnalysis"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.AgeAnalysis ToProtoAgeAnalysis(AgeAnalysis age, string currency = "") => new() {
        CurrentAmount = MoneyMapper.ToProtoMoney(age.Current, currency),
        Days30 = MoneyMapper.ToProtoMoney(age.Days30, currency),
        Days60 = MoneyMapper.ToProtoMoney(age.Days60, currency),
        Days90 = MoneyMapper.ToProtoMoney(age.Days90, currency),
        Days120 = MoneyMapper.ToProtoMoney(age.Days120, currency),
        Days120Plus = MoneyMapper.ToProtoMoney(age.Days120Plus, currency),
        Total = MoneyMapper.ToProtoMoney(age.Total, currency)
    };

    // ─────────────────────────────────────────────────────────────────────
    // Invoice Mappers
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Converts a domain <see cref="Statement"/> to a proto <see cref="GrpcDebtors.InvoiceResponse"/>.
    /// </summary>
    public static GrpcDebtors.InvoiceResponse ToProtoInvoiceResponse(Statement statement, decimal accountNumber) {
        // The account number comes from the caller, not from the statement's consumer. It is
        // wrapped in NullableDecimal as a string with no decimal places. Guid.NewGuid gives every
        // call a new InvoiceId, even for the same statement. The reference is "INV-", the account
        // number, and the current local date as eight digits year-month-day, so the same account
        // mapped on two different days gets two different references. VAT is zero money,
        // GrandTotal repeats TotalAmount, and all money uses "ZWG".
        return new GrpcDebtors.InvoiceResponse {
            InvoiceId = Guid.NewGuid().ToString(),
            AccountNumber = new GrpcCommon.NullableDecimal {
                Value = accountNumber.ToString("F0")
            },
            AccountName = statement.Consumer.Name,
            InvoiceDate = TimestampMapper.ToProto(statement.Header.StatementDate),
            DueDate = TimestampMapper.ToProto(statement.Header.DueDate),
            InvoiceReference = $"INV-{accountNumber}-{DateTime.Now:yyyyMMdd}",
            TotalAmount = MoneyMapper.ToProtoMoney(statement.Balances.TotalDue, "ZWG"),
            VatAmount = MoneyMapper.ToProtoMoney(0, "ZWG"),
            GrandTotal = MoneyMapper.ToProtoMoney(statement.Balances.TotalDue, "ZWG"),
            Status = "Generated"
        };
    }

    // ─────────────────────────────────────────────────────────────────────
    // Enquiry Mappers
    // ─────────────────────────────────────────────────────────────────────

    /// <summary>
    /// Converts a domain <see cref="ConsumerEnquiry"/> to a proto <see cref="GrpcDebtors.ConsumerEnquiryResponse"/>.
    /// </summary>
    public static GrpcDebtors.ConsumerEnquiryResponse ToProtoConsumerEnquiry(ConsumerEnquiry enquiry) {
        // Blocked is the inverse of IsActive, so an inactive account is reported as blocked with
        // an empty reason. A null LastPaymentDate becomes a default Timestamp instead of going
        // through TimestampMapper, which is only called once a value is present. Payment terms are
        // fixed at 30 days, PrintStatements is always true, and every money field uses "ZWG".
        return new GrpcDebtors.ConsumerEnquiryResponse {
            AccountNumber = enquiry.AccountNumber.ToString("F0"),
            AccountName = enquiry.Name,
            AccountType = string.Empty,
            AccountOpenedDate = new GrpcCommon.Timestamp(),
            AddressLine1 = enquiry.Address1,
            AddressLine2 = enquiry.Address2,
            AddressLine3 = enquiry.Address3,
            PostalCode = enquiry.PostalCode,
            Phone = enquiry.Phone,
            Email = enquiry.Email,
            IdNumber = enquiry.IdNumber,
            CurrentBalance = MoneyMapper.ToProtoMoney(enquiry.Balance, "ZWG"),
            ArrearsBalance = MoneyMapper.ToProtoMoney(0, "ZWG"),
            CreditLimit = MoneyMapper.ToProtoMoney(0, "ZWG"),
            UnpostedReceipts = MoneyMapper.ToProtoMoney(0, "ZWG"),
            PaymentTermsDays = 30,
            MeterNumber = string.Empty,
            Blocked = !enquiry.IsActive,
            BlockedReason = string.Empty,
            PrintStatements = true,
            LastStatementDate = new GrpcCommon.Timestamp(),
            LastPaymentDate = enquiry.LastPaymentDate == null
                ? new GrpcCommon.Timestamp()
                : TimestampMapper.ToProto(enquiry.LastPaymentDate.Value),
            LastPaymentAmount = MoneyMapper.ToProtoMoney(enquiry.LastPaymentAmount, "ZWG")
        };
    }

    /// <summary>
    /// Maps a <see cref="TransactionHistoryItem"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.TransactionHistoryItem ToProtoTransactionHistoryItem(TransactionHistoryItem item) {
        // TransactionType is taken from the domain's balance type description. Balance uses the
        // running balance whatever the sign of the amount.
        var protoItem = new GrpcDebtors.TransactionHistoryItem {
            TransactionDate = TimestampMapper.ToProto(item.Date),
            Description = item.Description,
            Reference = item.Reference,
            TransactionType = item.BalanceTypeDescription,
            Balance = MoneyMapper.ToProtoMoney(item.RunningBalance, "ZWG"),
            OperatorCode = string.Empty
        };

        // This uses the same sign rule as ToProtoTransactionLine: zero or more goes to Debit, less
        // than zero goes to Credit, and only one of the two is assigned.
        if (item.Amount >= 0) {
            protoItem.Debit = MoneyMapper.ToProtoMoney(item.Amount, "ZWG");
        } else {
            // Math.Abs makes the credit positive, so an amount of -80 is sent as Credit 80 "ZWG".
            protoItem.Credit = MoneyMapper.ToProtoMoney(Math.Abs(item.Amount), "ZWG");
        }

        return protoItem;
    }

    /// <summary>
    /// Maps an <see cref="UnpostedReceipt"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.UnpostedReceipt ToProtoUnpostedReceipt(UnpostedReceipt receipt) {
        // The receipt reference is converted with ToString for the string proto field. Payment
        // type, operator code and machine number are copied unchanged.
        return new GrpcDebtors.UnpostedReceipt {
            ReceiptDate = TimestampMapper.ToProto(receipt.ReceiptDate),
            ReceiptReference = receipt.Reference.ToString(),
            PaymentType = receipt.PaymentType,
            Amount = MoneyMapper.ToProtoMoney(receipt.Amount, "ZWG"),
            OperatorCode = receipt.OperatorCode,
            MachineNumber = receipt.MachineNumber
        };
    }

    /// <summary>
    /// Maps an <see cref="InvoiceRecord"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.InvoiceRecord ToProtoInvoiceRecord(InvoiceRecord invoice) {
        // Status is chosen only by IsInvoice: true gives "Invoice" and false gives "Credit Note".
        // The domain Type goes separately into InvoiceType.
        return new GrpcDebtors.InvoiceRecord {
            InvoiceDate = TimestampMapper.ToProto(invoice.Date),
            InvoiceReference = invoice.Reference.ToString(),
            InvoiceType = invoice.Type,
            Amount = MoneyMapper.ToProtoMoney(0, "ZWG"),
            Outstanding = MoneyMapper.ToProtoMoney(0, "ZWG"),
            Status = invoice.IsInvoice ? "Invoice" : "Credit Note",
            DueDate = new GrpcCommon.Timestamp()
        };
    }

    /// <summary>
    /// Maps a <see cref="LinkedAccount"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.LinkedAccount ToProtoLinkedAccount(LinkedAccount account) {
        // The account number is formatted with no decimal places, so 12345 becomes "12345". The
        // linked balance uses "ZWG".
        return new GrpcDebtors.LinkedAccount {
            AccountNumber = account.AccountNumber.ToString("F0"),
            AccountName = account.Name,
            AccountType = string.Empty,
            LinkType = string.Empty,
            CurrentBalance = MoneyMapper.ToProtoMoney(account.Balance, "ZWG")
        };
    }

    /// <summary>
    /// Maps an <see cref="AttorneyRecord"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.AttorneyRecord ToProtoAttorneyRecord(AttorneyRecord attorney) {
        // The domain Date and Amount become the referral date and referred amount. Status is
        // always "Handed Over" and Reference is copied unchanged.
        return new GrpcDebtors.AttorneyRecord {
            DateReferred = TimestampMapper.ToProto(attorney.Date),
            DateReturned = new GrpcCommon.Timestamp(),
            AttorneyCode = string.Empty,
            AttorneyName = string.Empty,
            AmountReferred = MoneyMapper.ToProtoMoney(attorney.Amount, "ZWG"),
            AmountCollected = MoneyMapper.ToProtoMoney(0, "ZWG"),
            Status = "Handed Over",
            Reference = attorney.Reference
        };
    }

    /// <summary>
    /// Maps an <see cref="AgeAnalysisSummary"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.AgeAnalysisSummary ToProtoAgeAnalysisSummary(AgeAnalysisSummary summary) {
        // ServiceType is sent as its ToString text next to its description. The nested AgeAnalysis
        // is built inline with "ZWG" and does not call ToProtoAgeAnalysis, so a change to the
        // bucket mapping there does not reach this summary.
        return new GrpcDebtors.AgeAnalysisSummary {
            ServiceType = summary.ServiceType.ToString(),
            ServiceDescription = summary.ServiceTypeDescription,
            AgeAnalysis = new GrpcDebtors.AgeAnalysis {
                CurrentAmount = MoneyMapper.ToProtoMoney(summary.Current, "ZWG"),
                Days30 = MoneyMapper.ToProtoMoney(summary.Days30, "ZWG"),
                Days60 = MoneyMapper.ToProtoMoney(summary.Days60, "ZWG"),
                Days90 = MoneyMapper.ToProtoMoney(summary.Days90, "ZWG"),
                Days120 = MoneyMapper.ToProtoMoney(summary.Days120, "ZWG"),
                Days120Plus = MoneyMapper.ToProtoMoney(summary.Days120Plus, "ZWG"),
                Total = MoneyMapper.ToProtoMoney(summary.Total, "ZWG")
            }
        };
    }

    /// <summary>
    /// Maps a <see cref="BillingCycle"/> to its proto equivalent.
    /// </summary>
    public static GrpcDebtors.BillingPeriod ToProtoBillingPeriod(BillingCycle cycle) {
        // Each field is copied directly, and the due, bill, start and end dates each go through
        // TimestampMapper. Both message texts are passed through unchanged.
        return new GrpcDebtors.BillingPeriod {
            Period = cycle.Period,
            CycleCode = cycle.CycleCode,
            Description = cycle.Description,
            DueDate = TimestampMapper.ToProto(cycle.DueDate),
            BillDate = TimestampMapper.ToProto(cycle.BillDate),
            StartDate = TimestampMapper.ToProto(cycle.StartDate),
            EndDate = TimestampMapper.ToProto(cycle.EndDate),
            MessageEnglish = cycle.MessageEnglish,
            MessageAfrikaans = cycle.MessageAfrikaans
        };
    }
}

/*
 * Exposes human-resources lookups and edits over gRPC. Each RPC logs its key request fields at
 * debug level, then calls one static method on Modules.HumanResources.Extensions.HumanResources,
 * passing the stored service provider and the call's cancellation token. It converts the result to
 * protobuf through HumanResourcesMapper. Proto conventions are normalised before the module call:
 * blank strings become null where the code checks them, absent or zero-year dates become null, and
 * wire doubles become decimals. Error handling comes in three patterns: passing RpcException
 * through explicitly, turning module exceptions into NotFound or InvalidArgument, and a catch-all
 * that hands everything to ErrorMapper.ToRpcException.
 */
namespace Telvonex.Dalrofen.GrpcService.Services;

using Telvonex.Dalrofen.GrpcService.HumanResources;
using Telvonex.Dalrofen.GrpcService.Services.Mappers;
using Telvonex.Dalrofen.Modules.HumanResources;
using Google.Protobuf.WellKnownTypes;
using Grpc.Core;
using Microsoft.Extensions.Logging;

/// <summary>
/// Overrides the generated base class's RPC methods. Any RPC not overridden here keeps the
/// generated default, which reports Unimplemented to the client.
/// </summary>
public class HumanResourcesService : Telvonex.Dalrofen.GrpcService.HumanResources.HumanResourcesService.HumanResourcesServiceBase
{
    /// <summary>
    /// Handed unchanged to every module call as its dependency source. The service itself never
    /// resolves anything from it.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;
    /// <summary>
    /// Used for the per-call debug lines, and also passed to ErrorMapper.ToRpcException together
    /// with each exception that reaches a catch-all clause.
    /// </summary>
    private readonly ILogger<HumanResourcesService> _logger;

    /// <summary>
    /// Only stores its two arguments, with no null checks.
    /// </summary>
    public HumanResourcesService(
        IServiceProvider serviceProvider,
        ILogger<HumanResourcesService> logger)
    {
        _serviceProvider = serviceProvider;
        _logger = logger;
    }

    public override async Task<EmployeeResponse> GetEmployee(
        GetEmployeeRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting employee: EmpCode={EmpCode}", request.EmpCode);

            // IncludeLeavers is forwarded as given, and a null return is read as no match for the
            // code.
            var employee = await Modules.HumanResources.Extensions.HumanResources.GetEmployeeAsync(
                request.EmpCode,
                _serviceProvider,
                request.IncludeLeavers,
                context.CancellationToken);

            // A missing employee becomes NotFound rather than an empty response, so a successful
            // call always carries a mapped employee.
            if (employee == null)
            {
                throw new RpcException(new Status(
                    StatusCode.NotFound,
                    $"Employee not found: {request.EmpCode}"));
            }

            return new EmployeeResponse
            {
                Employee = HumanResourcesMapper.ToProtoEmployee(employee)
            };
        }
        catch (RpcException)
        {
            // Lets the NotFound raised above leave unchanged, so the general handler below never
            // sees it. C# requires this clause to stay ahead of catch (Exception), because a catch
            // for a derived type cannot follow one for its base.
            throw;
        }
        catch (Exception ex)
        {
            // Any other failure is converted by ErrorMapper into the RpcException the client
            // receives.
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<EmployeeResponse> GetEmployeeByIdNumber(
        GetEmployeeByIdNumberRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting employee by ID number: {IdNumber}", request.IdNumber);

            var employee = await Modules.HumanResources.Extensions.HumanResources.GetEmployeeByIdNumberAsync(
                request.IdNumber,
                _serviceProvider,
                request.IncludeLeavers,
                context.CancellationToken);

            // Same contract as GetEmployee, keyed by the ID number instead of the employee code.
            // The message names the ID number rather than the code.
            if (employee == null)
            {
                throw new RpcException(new Status(
                    StatusCode.NotFound,
                    $"Employee not found for ID number: {request.IdNumber}"));
            }

            return new EmployeeResponse
            {
                Employee = HumanResourcesMapper.ToProtoEmployee(employee)
            };
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<PayslipResponse> GetPayslip(
        GetPayslipRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting payslip: EmpCode={EmpCode}, TargetDate={TargetDate}",
                request.EmpCode, request.TargetDate);

            // Stays null unless TargetDate parses. A blank or unreadable string such as "abc" is
            // therefore treated as no target date rather than rejected with InvalidArgument.
            DateTime? targetDate = null;
            // IsNullOrWhiteSpace skips the parse for blanks. DateTime.TryParse without a provider
            // uses the server's current culture, so the day and month order of an ambiguous string
            // depends on host settings.
            if (!string.IsNullOrWhiteSpace(request.TargetDate) &&
                DateTime.TryParse(request.TargetDate, out var parsedDate))
            {
                targetDate = parsedDate;
            }

            var payslip = await Modules.HumanResources.Extensions.HumanResources.GetPayslipAsync(
                request.EmpCode,
                _serviceProvider,
                targetDate,
                context.CancellationToken);

            // A null payslip is reported with the employee-not-found message, so the client sees
            // the same text whatever caused the null.
            if (payslip == null)
            {
                throw new RpcException(new Status(
                    StatusCode.NotFound,
                    $"Employee not found: {request.EmpCode}"));
            }

            return new PayslipResponse
            {
                Payslip = HumanResourcesMapper.ToProtoPayslip(payslip)
            };
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<StandardAmountsResponse> GetStandardAmounts(
        GetStandardAmountsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting standard amounts for employee {EmpCode}", request.EmpCode);

            // No null check follows, so the result is enumerated directly. The module's typed
            // exceptions are translated into status codes by the catch clauses below.
            var standardAmounts = await Modules.HumanResources.Extensions.HumanResources.GetStandardAmountsAsync(
                request.EmpCode,
                _serviceProvider,
                context.CancellationToken);

            var response = new StandardAmountsResponse();
            // Maps each domain amount through the mapper method group and appends them in the
            // module's order. An empty result gives an empty repeated field, not an error.
            response.StandardAmounts.AddRange(standardAmounts.Select(HumanResourcesMapper.ToProtoStandardAmount));

            return response;
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesNotFoundException ex)
        {
            // Not-found failures from the module become gRPC NotFound, carrying the module's
            // message unchanged. Both typed clauses must sit before catch (Exception) for the
            // compiler to accept them.
            throw new RpcException(new Status(StatusCode.NotFound, ex.Message));
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesValidationException ex)
        {
            // Validation failures from the module become InvalidArgument, again passing the
            // module's message to the client unchanged.
            throw new RpcException(new Status(StatusCode.InvalidArgument, ex.Message));
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<SetStandardAmountResponse> SetStandardAmount(
        SetStandardAmountRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Setting standard amount: EmpCode={EmpCode}, ItemCode={ItemCode}",
                request.EmpCode, request.ItemCode);

            // The wire carries the amount as a double, so the (decimal) cast happens here. A value
            // of NaN, infinity, or a magnitude beyond decimal's range throws OverflowException,
            // which falls to the catch-all. An empty GlAccount is sent as null, while Ref is
            // passed exactly as received.
            var result = await Modules.HumanResources.Extensions.HumanResources.SetStandardAmountAsync(
                request.EmpCode,
                request.ItemCode,
                request.Ref,
                (decimal)request.StdAmt,
                _serviceProvider,
                string.IsNullOrEmpty(request.GlAccount) ? null : request.GlAccount,
                context.CancellationToken);

            // Converting back to double for the wire can lose digits, because decimal holds more
            // significant digits than double.
            var response = new SetStandardAmountResponse
            {
                NewAmount = (double)result.NewAmount,
                WasAdded = result.WasAdded
            };

            // OldAmount is assigned only when the module reports a previous value. Otherwise the
            // field stays unassigned in the response.
            if (result.OldAmount.HasValue)
            {
                response.OldAmount = (double)result.OldAmount.Value;
            }

            return response;
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesNotFoundException ex)
        {
            throw new RpcException(new Status(StatusCode.NotFound, ex.Message));
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesValidationException ex)
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument, ex.Message));
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<FinancialItemsResponse> GetFinancialItems(
        GetFinancialItemsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting all financial items");

            // Uses no request fields. The whole list comes back in one response, with each item
            // reduced to its summary form by the mapper.
            var items = await Modules.HumanResources.Extensions.HumanResources.GetFinancialItemsAsync(
                _serviceProvider,
                context.CancellationToken);

            var response = new FinancialItemsResponse();
            response.FinancialItems.AddRange(items.Select(HumanResourcesMapper.ToProtoFinancialItemSummary));

            return response;
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<FinancialItemDetailResponse> GetFinancialItemDetail(
        GetFinancialItemDetailRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting financial item detail: {ItemCode}", request.ItemCode);

            var item = await Modules.HumanResources.Extensions.HumanResources.GetFinancialItemDetailAsync(
                request.ItemCode,
                _serviceProvider,
                context.CancellationToken);

            var response = new FinancialItemDetailResponse();
            // A missing item yields a successful response with Item left unset, unlike
            // GetFinancialItem, which raises NotFound. Callers must check whether Item is present.
            if (item != null)
            {
                response.Item = HumanResourcesMapper.ToProtoFinancialItemDetail(item);
            }

            return response;
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<AddFinancialItemResponse> AddFinancialItem(
        FinancialItemDetailMessage request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Adding financial item {ItemCode}", request.ItemCode);

            // The same proto message carries the full item for both add and update. It is
            // converted to the domain form before the module sees it.
            var domainItem = HumanResourcesMapper.FromProtoFinancialItemDetail(request);
            var result = await Modules.HumanResources.Extensions.HumanResources.AddFinancialItemAsync(
                domainItem,
                _serviceProvider,
                context.CancellationToken);

            // The client receives the code returned by the module, not the one it sent in the
            // request.
            return new AddFinancialItemResponse { ItemCode = result };
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesNotFoundException ex)
        {
            throw new RpcException(new Status(StatusCode.NotFound, ex.Message));
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesValidationException ex)
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument, ex.Message));
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<Empty> UpdateFinancialItem(
        FinancialItemDetailMessage request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Updating financial item {ItemCode}", request.ItemCode);

            // Same conversion as AddFinancialItem. An update returns no payload, so success is
            // signalled only by returning Empty.
            var domainItem = HumanResourcesMapper.FromProtoFinancialItemDetail(request);
            await Modules.HumanResources.Extensions.HumanResources.UpdateFinancialItemAsync(
                domainItem,
                _serviceProvider,
                context.CancellationToken);

            return new Empty();
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesNotFoundException ex)
        {
            throw new RpcException(new Status(StatusCode.NotFound, ex.Message));
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesValidationException ex)
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument, ex.Message));
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<Empty> DeleteFinancialItem(
        DeleteFinancialItemRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Deleting financial item {ItemCode}", request.ItemCode);

            // Deletion is keyed only by ItemCode. A missing or rejected item shows up through the
            // two typed catch clauses, not through a return value.
            await Modules.HumanResources.Extensions.HumanResources.DeleteFinancialItemAsync(
                request.ItemCode,
                _serviceProvider,
                context.CancellationToken);

            return new Empty();
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesNotFoundException ex)
        {
            throw new RpcException(new Status(StatusCode.NotFound, ex.Message));
        }
        catch (Modules.HumanResources.Exceptions.HumanResourcesValidationException ex)
        {
            throw new RpcException(new Status(StatusCode.InvalidArgument, ex.Message));
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<SearchEmployeesResponse> SearchEmployees(
        SearchEmployeesRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Searching employees: PayrollSystem={PayrollSystem}, IncludeLeavers={IncludeLeavers}",
                request.PayrollSystem, request.IncludeLeavers);

            // A blank or whitespace PayrollSystem is passed as null, so "" and "  " behave the
            // same as leaving the field unset. The whole result is loaded before anything is
            // returned, unlike StreamEmployees, which sends records as they arrive.
            var employees = await Modules.HumanResources.Extensions.HumanResources.SearchEmployeesAsync(
                string.IsNullOrWhiteSpace(request.PayrollSystem) ? null : request.PayrollSystem,
                _serviceProvider,
                request.IncludeLeavers,
                context.CancellationToken);

            var response = new SearchEmployeesResponse();
            foreach (var employee in employees)
            {
                response.Employees.Add(HumanResourcesMapper.ToProtoEmployee(employee));
            }

            // Count is read after the loop, so it equals the number of employees placed in the
            // response.
            _logger.LogDebug("Found {Count} employees", employees.Count);

            return response;
        }
        catch (Exception ex)
        {
            // This method and every non-streaming method below it have no RpcException clause.
            // Every exception, of any type, is handed to ErrorMapper.
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<EmployeesResponse> GetEmployeesByDepartment(
        GetEmployeesByDepartmentRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting employees by department: DepartmentCode={DepartmentCode}",
                request.DepartmentCode);

            // The department code is forwarded as received. Only the payroll filter gets the
            // blank-to-null treatment.
            var employees = await Modules.HumanResources.Extensions.HumanResources.GetEmployeesByDepartmentAsync(
                request.DepartmentCode,
                _serviceProvider,
                string.IsNullOrWhiteSpace(request.PayrollSystem) ? null : request.PayrollSystem,
                request.IncludeLeavers,
                context.CancellationToken);

            var response = new EmployeesResponse();
            foreach (var employee in employees)
            {
                response.Employees.Add(HumanResourcesMapper.ToProtoEmployee(employee));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<EmployeesResponse> GetEmployeesByMajorCode(
        GetEmployeesByMajorCodeRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting employees by major code: MajorCode={MajorCode}",
                request.MajorCode);

            var employees = await Modules.HumanResources.Extensions.HumanResources.GetEmployeesByMajorCodeAsync(
                request.MajorCode,
                _serviceProvider,
                string.IsNullOrWhiteSpace(request.PayrollSystem) ? null : request.PayrollSystem,
                request.IncludeLeavers,
                context.CancellationToken);

            var response = new EmployeesResponse();
            foreach (var employee in employees)
            {
                response.Employees.Add(HumanResourcesMapper.ToProtoEmployee(employee));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<LeaveBalancesResponse> GetLeaveBalances(
        GetLeaveBalancesRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting leave balances: EmpCode={EmpCode}", request.EmpCode);

            // Here the blank-to-null rule applies to PayFrequency. An empty list of balances
            // produces an empty response, not NotFound.
            var balances = await Modules.HumanResources.Extensions.HumanResources.GetLeaveBalancesAsync(
                request.EmpCode,
                _serviceProvider,
                string.IsNullOrWhiteSpace(request.PayFrequency) ? null : request.PayFrequency,
                context.CancellationToken);

            var response = new LeaveBalancesResponse();
            foreach (var balance in balances)
            {
                response.LeaveBalances.Add(HumanResourcesMapper.ToProtoLeaveBalance(balance));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<ContractHistoryResponse> GetContractHistory(
        GetContractHistoryRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting contract history: EmpCode={EmpCode}", request.EmpCode);

            var contracts = await Modules.HumanResources.Extensions.HumanResources.GetContractHistoryAsync(
                request.EmpCode,
                _serviceProvider,
                context.CancellationToken);

            var response = new ContractHistoryResponse();
            foreach (var contract in contracts)
            {
                response.Contracts.Add(HumanResourcesMapper.ToProtoContractHistory(contract));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<EmployeeMovementsResponse> GetEmployeeMovements(
        GetEmployeeMovementsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting employee movements: EmpCode={EmpCode}, From={FromDate}, To={ToDate}",
                request.EmpCode, request.FromDate, request.ToDate);

            DateTime? fromDate = null;
            DateTime? toDate = null;

            // FromDate is a message field, so it is null when the client omits it. A present
            // message whose Year is zero or below, as a default-filled one would be, is also
            // treated as no lower bound. Only otherwise is TimestampMapper.FromProto called.
            if (request.FromDate != null && request.FromDate.Year > 0)
            {
                fromDate = TimestampMapper.FromProto(request.FromDate);
            }

            // Same rule for the upper bound. Each bound is decided independently, so the module
            // may receive null for either end alone.
            if (request.ToDate != null && request.ToDate.Year > 0)
            {
                toDate = TimestampMapper.FromProto(request.ToDate);
            }

            // The module receives the two nullable bounds exactly as decided above.
            var movements = await Modules.HumanResources.Extensions.HumanResources.GetEmployeeMovementsAsync(
                request.EmpCode,
                _serviceProvider,
                fromDate,
                toDate,
                context.CancellationToken);

            var response = new EmployeeMovementsResponse();
            foreach (var movement in movements)
            {
                // Movements are added in the order the module yields them.
                response.Movements.Add(HumanResourcesMapper.ToProtoMovementEvent(movement));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<MajorCodesResponse> GetMajorCodes(
        GetMajorCodesRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting all major codes");

            var majorCodes = await Modules.HumanResources.Extensions.HumanResources.GetMajorCodesAsync(
                _serviceProvider,
                context.CancellationToken);

            var response = new MajorCodesResponse();
            foreach (var majorCode in majorCodes)
            {
                response.MajorCodes.Add(HumanResourcesMapper.ToProtoMajorCode(majorCode));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<CurrentFinancialsResponse> GetCurrentFinancials(
        GetCurrentFinancialsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting current financials: EmpCode={EmpCode}, PayFrequency={PayFrequency}",
                request.EmpCode, request.PayFrequency);

            // PayFrequency is passed exactly as received, so an empty string reaches the module as
            // "" rather than null, unlike in GetLeaveBalances.
            var financials = await Modules.HumanResources.Extensions.HumanResources.GetCurrentFinancialsAsync(
                request.EmpCode,
                request.PayFrequency,
                _serviceProvider,
                context.CancellationToken);

            var response = new CurrentFinancialsResponse();
            foreach (var financial in financials)
            {
                response.FinancialDetails.Add(HumanResourcesMapper.ToProtoFinancialDetail(financial));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<FinancialHistoryResponse> GetFinancialHistory(
        GetFinancialHistoryRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting financial history: EmpCode={EmpCode}, ItemCode={ItemCode}, Reference={Reference}",
                request.EmpCode, request.ItemCode, request.Reference);

            DateTime? fromDate = null;
            DateTime? toDate = null;

            // Same date-bound handling as GetEmployeeMovements: a null message, or a Year of zero
            // or below, means no bound on that side.
            if (request.FromDate != null && request.FromDate.Year > 0)
            {
                fromDate = TimestampMapper.FromProto(request.FromDate);
            }

            if (request.ToDate != null && request.ToDate.Year > 0)
            {
                toDate = TimestampMapper.FromProto(request.ToDate);
            }

            // EmpCode, ItemCode and Reference are forwarded as received, with no blank-to-null
            // conversion.
            var history = await Modules.HumanResources.Extensions.HumanResources.GetFinancialHistoryAsync(
                request.EmpCode,
                request.ItemCode,
                request.Reference,
                _serviceProvider,
                fromDate,
                toDate,
                context.CancellationToken);

            var response = new FinancialHistoryResponse();
            foreach (var record in history)
            {
                response.HistoryRecords.Add(HumanResourcesMapper.ToProtoFinancialHistory(record));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<FinancialItemResponse> GetFinancialItem(
        GetFinancialItemRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting financial item: ItemCode={ItemCode}", request.ItemCode);

            var financialItem = await Modules.HumanResources.Extensions.HumanResources.GetFinancialItemAsync(
                request.ItemCode,
                _serviceProvider,
                context.CancellationToken);

            // Unlike GetFinancialItemDetail, a missing item here is an error. The explicit
            // RpcException clause below keeps this NotFound away from ErrorMapper.
            if (financialItem == null)
            {
                throw new RpcException(new Status(
                    StatusCode.NotFound,
                    $"Financial item not found: {request.ItemCode}"));
            }

            return new FinancialItemResponse
            {
                FinancialItem = HumanResourcesMapper.ToProtoFinancialItem(financialItem)
            };
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<PostResponse> GetPost(
        GetPostRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting post: GradeNumber={GradeNumber}", request.GradeNumber);

            // GradeNumber is forwarded as received and is the value echoed in the NotFound
            // message.
            var post = await Modules.HumanResources.Extensions.HumanResources.GetPostAsync(
                request.GradeNumber,
                _serviceProvider,
                context.CancellationToken);

            if (post == null)
            {
                throw new RpcException(new Status(
                    StatusCode.NotFound,
                    $"Post not found: {request.GradeNumber}"));
            }

            return new PostResponse
            {
                Post = HumanResourcesMapper.ToProtoPost(post)
            };
        }
        catch (RpcException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<PostsResponse> GetPosts(
        GetPostsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting all posts: PayrollSystem={PayrollSystem}", request.PayrollSystem);

            // Same blank-to-null payroll filter as SearchEmployees. The posts go into
            // PostsResponse, the same message type GetVacantPosts returns.
            var posts = await Modules.HumanResources.Extensions.HumanResources.GetPostsAsync(
                _serviceProvider,
                string.IsNullOrWhiteSpace(request.PayrollSystem) ? null : request.PayrollSystem,
                context.CancellationToken);

            var response = new PostsResponse();
            foreach (var post in posts)
            {
                response.Posts.Add(HumanResourcesMapper.ToProtoPost(post));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task StreamEmployees(
        SearchEmployeesRequest request,
        IServerStreamWriter<EmployeeRecord> responseStream,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Streaming employees: PayrollSystem={PayrollSystem}, IncludeLeavers={IncludeLeavers}",
                request.PayrollSystem, request.IncludeLeavers);

            // The flag is negated on the way in, because the module's streaming methods take the
            // opposite sense: IncludeLeavers true is sent as false. The call's cancellation token
            // is handed to the async sequence.
            await foreach (var employee in Modules.HumanResources.Extensions.HumanResources.StreamEmployeesAsync(
                _serviceProvider,
                !request.IncludeLeavers,
                context.CancellationToken))
            {
                // Each write is awaited before the next record is pulled from the sequence, so
                // reading advances only as fast as writes complete.
                await responseStream.WriteAsync(HumanResourcesMapper.ToProtoEmployee(employee));
            }
        }
        catch (Exception ex)
        {
            // Records written before a failure have already been handed to the response stream.
            // The call then ends with the status ErrorMapper produces, so clients must expect a
            // possibly partial list.
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task StreamEmployeesByDepartment(
        GetEmployeesByDepartmentRequest request,
        IServerStreamWriter<EmployeeRecord> responseStream,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Streaming employees by department: DepartmentCode={DepartmentCode}, IncludeLeavers={IncludeLeavers}",
                request.DepartmentCode, request.IncludeLeavers);

            // Same negated leaver flag as StreamEmployees. The department code is forwarded as
            // received.
            await foreach (var employee in Modules.HumanResources.Extensions.HumanResources.StreamEmployeesByDepartmentAsync(
                request.DepartmentCode,
                _serviceProvider,
                !request.IncludeLeavers,
                context.CancellationToken))
            {
                await responseStream.WriteAsync(HumanResourcesMapper.ToProtoEmployee(employee));
            }
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task StreamEmployeesByMajorCode(
        GetEmployeesByMajorCodeRequest request,
        IServerStreamWriter<EmployeeRecord> responseStream,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Streaming employees by major code: MajorCode={MajorCode}, IncludeLeavers={IncludeLeavers}",
                request.MajorCode, request.IncludeLeavers);

            // Major-code variant of the same streaming pattern, again with IncludeLeavers negated
            // before the call.
            await foreach (var employee in Modules.HumanResources.Extensions.HumanResources.StreamEmployeesByMajorCodeAsync(
                request.MajorCode,
                _serviceProvider,
                !request.IncludeLeavers,
                context.CancellationToken))
            {
                await responseStream.WriteAsync(HumanResourcesMapper.ToProtoEmployee(employee));
            }
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }

    public override async Task<PostsResponse> GetVacantPosts(
        GetVacantPostsRequest request,
        ServerCallContext context)
    {
        try
        {
            _logger.LogDebug("Getting vacant posts: PayrollSystem={PayrollSystem}",
                request.PayrollSystem);

            // Shares the PostsResponse message and the blank-to-null payroll filter with GetPosts.
            // The module decides which posts count as vacant.
            var posts = await Modules.HumanResources.Extensions.HumanResources.GetVacantPostsAsync(
                _serviceProvider,
                string.IsNullOrWhiteSpace(request.PayrollSystem) ? null : request.PayrollSystem,
                context.CancellationToken);

            var response = new PostsResponse();
            foreach (var post in posts)
            {
                response.Posts.Add(HumanResourcesMapper.ToProtoPost(post));
            }

            return response;
        }
        catch (Exception ex)
        {
            throw ErrorMapper.ToRpcException(ex, _logger);
        }
    }
}

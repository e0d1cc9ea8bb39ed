using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;
using Telvonex.Dalrofen.Modules.HumanResources.Features.AddFinancialItem;
using Telvonex.Dalrofen.Modules.HumanResources.Features.DeleteFinancialItem;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetContractHistory;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetCurrentFinancials;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByCode;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeByIdNumber;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeeMovements;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByDepartment;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetEmployeesByMajorCode;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialHistory;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItem;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItemDetail;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetFinancialItems;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetLeaveBalances;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetMajorCodes;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetPayslip;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetPost;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetPosts;
using Telvonex.Dalrofen.Modules.HumanResources.Features.GetVacantPosts;
using Telvonex.Dalrofen.Modules.HumanResources.Features.SearchEmployees;
using Telvonex.Dalrofen.Modules.HumanResources.Features.StandardAmounts;
using Telvonex.Dalrofen.Modules.HumanResources.Features.StreamEmployees;
using Telvonex.Dalrofen.Modules.HumanResources.Features.UpdateFinancialItem;
using Telvonex.Dalrofen.Shared.Handlers;
using Microsoft.Extensions.DependencyInjection;

namespace Telvonex.Dalrofen.Modules.HumanResources.Extensions;

/// <summary>
/// Static convenience class for Human Resources module queries
/// </summary>
public static class HumanResources
{
    /// <summary>
    /// Gets an employee by their employee code
    /// </summary>
    /// <param name="empCode">The employee code to look up</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="includeLeavers">If true, also searches former employees. Default is false (active employees only).</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>The employee if found, null otherwise</returns>
    public static async Task<Employee?> GetEmployeeAsync(
        int empCode,
        IServiceProvider serviceProvider,
        bool includeLeavers = false,
        CancellationToken cancellationToken = default)
    {
        // Every method in this class resolves its handler from the caller's provider on each call
        // and holds no state. Handler lifetime therefore follows whatever scope that provider
        // belongs to, and a missing registration surfaces as InvalidOperationException from
        // GetRequiredService.
        var handler = serviceProvider.GetRequiredService<IHandler<GetEmployeeByCodeQuery, GetEmployeeByCodeResponse>>();

        // IncludeLeavers false limits the search to active employees. True widens it to former
        // employees as well.
        var query = new GetEmployeeByCodeQuery
        {
            EmpCode = empCode,
            IncludeLeavers = includeLeavers
        };

        // The handler is awaited, so any exception it raises reaches the caller unchanged.
        var response = await handler.HandleAsync(query, cancellationToken);
        // Null is returned unchanged when the handler finds no match. This method adds no
        // not-found exception of its own.
        return response.Employee;
    }

    /// <summary>
    /// Gets an employee by their ID number
    /// </summary>
    /// <param name="idNumber">The ID number to look up (ex - SARS ID).</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="includeLeavers">If true, also searches former employees. Default is false (active employees only).</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>The employee if found, null otherwise</returns>
    public static async Task<Employee?> GetEmployeeByIdNumberAsync(
        string idNumber,
        IServiceProvider serviceProvider,
        bool includeLeavers = false,
        CancellationToken cancellationToken = default)
    {
        // The ID number is passed on as given, with no trimming or format check here. Null or
        // empty input reaches the handler unchanged.
        var handler = serviceProvider.GetRequiredService<IHandler<GetEmployeeByIdNumberQuery, GetEmployeeByIdNumberResponse>>();
        
        // IncludeLeavers has the same meaning here as in GetEmployeeAsync.
        var query = new GetEmployeeByIdNumberQuery
        {
            IdNumber = idNumber,
            IncludeLeavers = includeLeavers
        };
        
        // The handler is awaited, so its exceptions reach the caller directly.
        var response = await handler.HandleAsync(query, cancellationToken);
        // Null here means no employee matched within the chosen scope. With includeLeavers false,
        // that scope is active employees only.
        return response.Employee;
    }

    /// <summary>
    /// Gets payslip data for an employee for a specific week or month.
    /// </summary>
    /// <param name="empCode">The employee code to look up</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="targetDate">The date to determine the week/month. Defaults to current date if not specified.</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>The payslip data if found, null otherwise</returns>
    public static async Task<Payslip?> GetPayslipAsync(
        int empCode,
        IServiceProvider serviceProvider,
        DateTime? targetDate = null,
        CancellationToken cancellationToken = default)
    {
        // The handler for a payslip is resolved per call.
        var handler = serviceProvider.GetRequiredService<IHandler<GetPayslipQuery, GetPayslipResponse>>();

        // A null TargetDate is passed straight through. Choosing the default date is up to the
        // handler, not this method.
        var query = new GetPayslipQuery
        {
            EmpCode = empCode,
            TargetDate = targetDate
        };

        // Exceptions from the payslip handler are passed on without being wrapped.
        var response = await handler.HandleAsync(query, cancellationToken);
        // Null is returned when no payslip is found. Callers have to check for it rather than
        // catch an exception.
        return response.Payslip;
    }

    /// <summary>
    /// Gets all standard financial amounts for a specific employee
    /// </summary>
    /// <param name="empCode">The employee code to look up standard amounts for</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of standard amounts sorted by item code</returns>
    public static async Task<List<StandardAmount>> GetStandardAmountsAsync(
        int empCode,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // Standard amounts come back sorted by item code, according to this method's contract.
        var handler = serviceProvider.GetRequiredService<IHandler<GetStandardAmountsQuery, GetStandardAmountsResponse>>();
        // The query is built inline because EmpCode is its only input.
        var response = await handler.HandleAsync(new GetStandardAmountsQuery { EmpCode = empCode }, cancellationToken);
        // The handler's list is returned as it is.
        return response.StandardAmounts;
    }

    /// <summary>
    /// Inserts a new standard amount record or updates an existing one for the active payroll period.
    /// </summary>
    /// <param name="empCode">The employee code</param>
    /// <param name="itemCode">The financial item code (8001-8999)</param>
    /// <param name="ref">Reference identifier (use "~" for no reference)</param>
    /// <param name="stdAmt">The standard amount to set</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="glAccount">Optional GL account. GL lookup from SysTransGl is attempted first; falls back to this.</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Old amount (0 if added), new amount, and whether it was a new insert</returns>
    public static async Task<SetStandardAmountResult> SetStandardAmountAsync(
        int empCode,
        int itemCode,
        string @ref,
        decimal stdAmt,
        IServiceProvider serviceProvider,
        string? glAccount = null,
        CancellationToken cancellationToken = default)
    {
        // This command handler writes data, so it must be resolved from a provider whose scope
        // covers the unit of work.
        var handler = serviceProvider.GetRequiredService<IHandler<SetStandardAmountCommand, SetStandardAmountResponse>>();

        // Ref and GlAccount are copied through unchanged. Range checks on itemCode and the meaning
        // of "~" belong to the handler, since none are applied here.
        var command = new SetStandardAmountCommand
        {
            EmpCode = empCode,
            ItemCode = itemCode,
            Ref = @ref,
            StdAmt = stdAmt,
            GlAccount = glAccount
        };

        // Whether the write inserts or updates is decided inside the handler. This method only
        // reports the outcome through WasAdded.
        var response = await handler.HandleAsync(command, cancellationToken);
        // The response is repacked into SetStandardAmountResult so callers never depend on the
        // handler's response type. Keep the argument order of old, new, wasAdded in step with the
        // result's constructor.
        return new SetStandardAmountResult(response.OldAmount, response.NewAmount, response.WasAdded);
    }

    /// <summary>
    /// Gets a summary of all financial items (8001-8999 series)
    /// </summary>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of financial item summaries</returns>
    public static async Task<List<FinancialItemSummary>> GetFinancialItemsAsync(
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // The financial items handler is resolved per call, like all the others.
        var handler = serviceProvider.GetRequiredService<IHandler<GetFinancialItemsQuery, GetFinancialItemsResponse>>();
        
        // The query has no parameters, so every call asks for the full list.
        var query = new GetFinancialItemsQuery();
        
        // The list is returned as the handler built it. Whether it comes back empty or null when
        // there are no items depends on the handler.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The summaries are returned without any mapping.
        return response.FinancialItems;
    }

    /// <summary>
    /// Gets a financial item with all associated parameters from all 5NN tables
    /// </summary>
    /// <param name="itemCode">The financial item code</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Complete financial item detail</returns>
    public static async Task<FinancialItemDetail> GetFinancialItemDetailAsync(
        int itemCode,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // The detail is built from several tables inside the handler. This method makes only one
        // handler call, so it adds no transaction of its own.
        var handler = serviceProvider.GetRequiredService<IHandler<GetFinancialItemDetailQuery, GetFinancialItemDetailResponse>>();
        
        // The query carries only the item code.
        var query = new GetFinancialItemDetailQuery
        {
            ItemCode = itemCode
        };
        
        // The detail query is awaited and its result returned.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The detail is returned with no null check here. Its behavior for an unknown item code
        // depends on the handler.
        return response.FinancialItemDetail;
    }

    /// <summary>
    /// Creates a new financial item with all associated parameters
    /// </summary>
    /// <param name="detail">The financial item detail to create</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Financial item code</returns>
    public static async Task<int> AddFinancialItemAsync(
        FinancialItemDetail detail,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // Validation of the detail happens in the handler. A failure arrives as an exception from
        // HandleAsync, not as an error value.
        var handler = serviceProvider.GetRequiredService<IHandler<AddFinancialItemCommand, AddFinancialItemResponse>>();
        
        // The caller's detail object is placed on the command as it is. Any changes the handler
        // makes to it will be visible to the caller.
        var command = new AddFinancialItemCommand
        {
            Detail = detail
        };
        
        // The code returned comes from the handler, which may assign it.
        var response = await handler.HandleAsync(command, cancellationToken);
        // Only the item code is taken from the response, so callers must fetch the item again if
        // they need any other field.
        return response.ItemCode;
    }

    /// <summary>
    /// Updates an existing financial item with all associated parameters (delete then recreate)
    /// </summary>
    /// <param name="detail">The financial item detail to update</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Task completing when the item is updated</returns>
    public static async Task UpdateFinancialItemAsync(
        FinancialItemDetail detail,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // The item is replaced as a whole inside the handler. A failure partway through shows up
        // as an exception from this call.
        var handler = serviceProvider.GetRequiredService<IHandler<UpdateFinancialItemCommand, UpdateFinancialItemResponse>>();
        
        // The whole detail is sent, not just the changed fields, so every field on it is treated
        // as the new state.
        var command = new UpdateFinancialItemCommand
        {
            Detail = detail
        };
        
        // The response is ignored. Success is signaled only by the task finishing without an
        // exception.
        await handler.HandleAsync(command, cancellationToken);
    }

    /// <summary>
    /// Deletes a financial item and all associated parameters
    /// </summary>
    /// <param name="itemCode">The financial item code to delete</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Task completing when the item is deleted</returns>
    public static async Task DeleteFinancialItemAsync(
        int itemCode,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // Deletion runs in the handler. This method adds no check that the item exists before the
        // command is sent.
        var handler = serviceProvider.GetRequiredService<IHandler<DeleteFinancialItemCommand, DeleteFinancialItemResponse>>();
        
        // Only the code is sent. Which related rows get removed is decided by the handler.
        var command = new DeleteFinancialItemCommand
        {
            ItemCode = itemCode
        };
        
        // The response is ignored, so callers learn of failure only from an exception. Whether a
        // missing item code raises one is up to the handler.
        await handler.HandleAsync(command, cancellationToken);
    }

    /// <summary>
    /// Searches employees by payroll system designation
    /// </summary>
    /// <param name="payrollSystem">The payroll system to filter by (P=Promun, S=Standard - required)</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="includeLeavers">If true, also searches former employees. Default is false (active employees only).</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of employees matching the specified payroll system</returns>
    public static async Task<List<Employee>> SearchEmployeesAsync(
        string payrollSystem,
        IServiceProvider serviceProvider,
        bool includeLeavers = false,
        CancellationToken cancellationToken = default)
    {
        // Filtering by payroll system only, this search has no paging, so the full result is
        // loaded into one list.
        var handler = serviceProvider.GetRequiredService<IHandler<SearchEmployeesQuery, SearchEmployeesResponse>>();
        
        // PayrollSystem is required by the contract, but nothing here checks it. A null or empty
        // value reaches the handler as it is.
        var query = new SearchEmployeesQuery
        {
            PayrollSystem = payrollSystem,
            IncludeLeavers = includeLeavers
        };
        
        // The search results are returned as they are.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The handler's list is returned directly, not copied, so changes the caller makes apply
        // to that same instance.
        return response.Employees;
    }

    /// <summary>
    /// Gets all employees in a specific department
    /// </summary>
    /// <param name="departmentCode">The department code to filter by</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="payrollSystem">Optional filter by payroll system (P=Promun, S=Standard)</param>
    /// <param name="includeLeavers">If true, also searches former employees. Default is false (active employees only).</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of employees in the specified department</returns>
    public static async Task<List<Employee>> GetEmployeesByDepartmentAsync(
        int departmentCode,
        IServiceProvider serviceProvider,
        string? payrollSystem = null,
        bool includeLeavers = false,
        CancellationToken cancellationToken = default)
    {
        // The department code is passed as given. A code with no employees is expected to produce
        // an empty list.
        var handler = serviceProvider.GetRequiredService<IHandler<GetEmployeesByDepartmentQuery, GetEmployeesByDepartmentResponse>>();
        
        // A null PayrollSystem means no payroll-system filter is passed to the handler.
        var query = new GetEmployeesByDepartmentQuery
        {
            DepartmentCode = departmentCode,
            PayrollSystem = payrollSystem,
            IncludeLeavers = includeLeavers
        };
        
        // The department results are returned as the handler built them.
        var response = await handler.HandleAsync(query, cancellationToken);
        return response.Employees;
    }

    /// <summary>
    /// Streams all employees ordered by name
    /// </summary>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="activeOnly">Filter by active/inactive status. Default is true.</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Async enumerable of employees ordered by name</returns>
    public static IAsyncEnumerable<Employee> StreamEmployeesAsync(
        IServiceProvider serviceProvider,
        bool activeOnly = true,
        CancellationToken cancellationToken = default)
    {
        // This handler is resolved by its concrete type, not through IHandler, so it must be
        // registered under StreamEmployeesHandler itself. Otherwise GetRequiredService throws
        // InvalidOperationException as soon as the method is called, before any enumeration
        // begins.
        var handler = serviceProvider.GetRequiredService<StreamEmployeesHandler>();
        // The stream is handed back without being awaited or enumerated, so no query work starts
        // until the caller begins enumerating. The token passed here is bound to the stream when
        // it is created, so a token given later through WithCancellation is a separate token that
        // this method never sees.
        return handler.HandleAsync(activeOnly, cancellationToken);
    }

    /// <summary>
    /// Streams employees in a specific department ordered by name
    /// </summary>
    /// <param name="departmentCode">The department code to filter by</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="activeOnly">Filter by active employees only. Default is true.</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Async enumerable of employees ordered by name</returns>
    public static IAsyncEnumerable<Employee> StreamEmployeesByDepartmentAsync(
        int departmentCode,
        IServiceProvider serviceProvider,
        bool activeOnly = true,
        CancellationToken cancellationToken = default)
    {
        // This handler is also resolved by its concrete type rather than IHandler. If it is
        // missing from the container, the exception is thrown at call time, not when the stream is
        // first read.
        var handler = serviceProvider.GetRequiredService<StreamEmployeesByDepartmentHandler>();
        // The handler is resolved from the caller's provider before the stream is returned. If
        // that provider is a scope that gets disposed before enumeration ends, the handler and
        // anything it holds outlive their scope.
        return handler.HandleAsync(departmentCode, activeOnly, cancellationToken);
    }
    
    /// <summary>
    /// Streams employees by major code ordered by name
    /// </summary>
    /// <param name="majorCode">The major code</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="activeOnly">Filter by active employees only. Default is true.</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Async enumerable of employees ordered by name</returns>
    public static IAsyncEnumerable<Employee> StreamEmployeesByMajorCodeAsync(
        string majorCode,
        IServiceProvider serviceProvider,
        bool activeOnly = true,
        CancellationToken cancellationToken = default)
    {
        // This handler is resolved by its concrete type and needs its own registration, just like
        // the other two streaming handlers.
        var handler = serviceProvider.GetRequiredService<StreamEmployeesByMajorCodeHandler>();
        // The major code is forwarded unchecked. How a null or empty value is treated is left
        // entirely to the handler.
        return handler.HandleAsync(majorCode, activeOnly, cancellationToken);
    }
    
    /// <summary>
    /// Gets leave balances for an employee for the current pay period
    /// </summary>
    /// <param name="empCode">The employee code</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="payFrequency">The pay frequency (default: 'M' for Monthly)</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of leave balances</returns>
    public static async Task<List<LeaveBalance>> GetLeaveBalancesAsync(
        int empCode,
        IServiceProvider serviceProvider,
        string? payFrequency = null,
        CancellationToken cancellationToken = default)
    {
        // The employee code is not checked here. An unknown code is handled however the handler
        // chooses.
        var handler = serviceProvider.GetRequiredService<IHandler<GetLeaveBalancesQuery, GetLeaveBalancesResponse>>();
        
        // A null PayFrequency is forwarded as null. Any monthly default is applied inside the
        // handler, not here.
        var query = new GetLeaveBalancesQuery
        {
            EmpCode = empCode,
            PayFrequency = payFrequency
        };
        
        // The handler's list is returned as it is. No sorting or filtering for the pay period is
        // added here.
        var response = await handler.HandleAsync(query, cancellationToken);
        return response.LeaveBalances;
    }
    
    /// <summary>
    /// Gets contract history for an employee (all non-CON contracts)
    /// </summary>
    /// <param name="empCode">The employee code</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of contract history records ordered by start date</returns>
    public static async Task<List<ContractHistory>> GetContractHistoryAsync(
        int empCode,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // The contract history query is built and sent with no extra logic in this method.
        var handler = serviceProvider.GetRequiredService<IHandler<GetContractHistoryQuery, GetContractHistoryResponse>>();
        
        var query = new GetContractHistoryQuery
        {
            EmpCode = empCode
        };
        
        // Any filtering of contract types is done by the handler. This method only passes the
        // employee code.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The contract list is returned as it is.
        return response.Contracts;
    }
    
    /// <summary>
    /// Gets employee movement history (hire, transfer, promotion, etc.)
    /// </summary>
    /// <param name="empCode">The employee code</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="fromDate">Optional start date to filter movements</param>
    /// <param name="toDate">Optional end date to filter movements</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of movement events ordered descending (most recent first)</returns>
    public static async Task<List<MovementEvent>> GetEmployeeMovementsAsync(
        int empCode,
        IServiceProvider serviceProvider,
        DateTime? fromDate = null,
        DateTime? toDate = null,
        CancellationToken cancellationToken = default)
    {
        // The movements query is forwarded unchanged, so any date defaults are applied in the
        // handler.
        var handler = serviceProvider.GetRequiredService<IHandler<GetEmployeeMovementsQuery, GetEmployeeMovementsResponse>>();
        
        // Either bound may be null, and they are sent independently, so a range open on one side
        // is allowed. Nothing here checks that fromDate is before toDate.
        var query = new GetEmployeeMovementsQuery
        {
            EmpCode = empCode,
            FromDate = fromDate,
            ToDate = toDate
        };
        
        // The handler decides the order of movements. This method does not sort them again.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The movement list is returned as it is.
        return response.Movements;
    }

    /// <summary>
    /// Gets all major codes defined in the system
    /// </summary>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of major codes</returns>
    public static async Task<List<MajorCode>> GetMajorCodesAsync(
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // The major codes are fetched with no filter.
        var handler = serviceProvider.GetRequiredService<IHandler<GetMajorCodesQuery, GetMajorCodesResponse>>();
        
        // The query has no parameters, so every call returns every major code.
        var query = new GetMajorCodesQuery();
        
        // The list is returned without any post-processing.
        var response = await handler.HandleAsync(query, cancellationToken);
        return response.MajorCodes;
    }

    /// <summary>
    /// Gets all employees filtered by major code
    /// </summary>
    /// <param name="majorCode">The major code to filter by</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="payrollSystem">Optional filter by payroll system (P=Promun, S=Standard)</param>
    /// <param name="includeLeavers">If true, also searches former employees. Default is false (active employees only).</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of employees with the specified major code</returns>
    public static async Task<List<Employee>> GetEmployeesByMajorCodeAsync(
        string majorCode,
        IServiceProvider serviceProvider,
        string? payrollSystem = null,
        bool includeLeavers = false,
        CancellationToken cancellationToken = default)
    {
        // Unlike StreamEmployeesByMajorCodeAsync, this method loads all matches into memory at
        // once.
        var handler = serviceProvider.GetRequiredService<IHandler<GetEmployeesByMajorCodeQuery, GetEmployeesByMajorCodeResponse>>();
        
        // The filters combine. Both a null payrollSystem and includeLeavers false are passed on so
        // the handler can apply them.
        var query = new GetEmployeesByMajorCodeQuery
        {
            MajorCode = majorCode,
            PayrollSystem = payrollSystem,
            IncludeLeavers = includeLeavers
        };
        
        // The list is returned without any post-processing.
        var response = await handler.HandleAsync(query, cancellationToken);
        return response.Employees;
    }

    /// <summary>
    /// Gets current financial detail records for an employee
    /// </summary>
    /// <param name="empCode">The employee code</param>
    /// <param name="payFrequency">The pay frequency (M, F, etc.)</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of financial detail records</returns>
    public static async Task<List<FinancialDetail>> GetCurrentFinancialsAsync(
        int empCode,
        string payFrequency,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // The current financials query passes both keys straight to the handler.
        var handler = serviceProvider.GetRequiredService<IHandler<GetCurrentFinancialsQuery, GetCurrentFinancialsResponse>>();
        
        // PayFrequency is required in this method's signature, unlike GetLeaveBalancesAsync, where
        // it is optional and may be null.
        var query = new GetCurrentFinancialsQuery
        {
            EmpCode = empCode,
            PayFrequency = payFrequency
        };
        
        // The details are passed back unchanged. An empty list means no current records for that
        // frequency.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The list of financial details is returned.
        return response.FinancialDetails;
    }

    /// <summary>
    /// Gets financial history for an employee and financial item
    /// </summary>
    /// <param name="empCode">The employee code</param>
    /// <param name="itemCode">The financial item code</param>
    /// <param name="reference">The reference or "~" for all references</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="fromDate">Optional start date to filter (default: 12 months ago)</param>
    /// <param name="toDate">Optional end date to filter (default: today)</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of financial history records</returns>
    public static async Task<List<FinancialHistory>> GetFinancialHistoryAsync(
        int empCode,
        int itemCode,
        string reference,
        IServiceProvider serviceProvider,
        DateTime? fromDate = null,
        DateTime? toDate = null,
        CancellationToken cancellationToken = default)
    {
        // All five filter values are copied onto the query without being changed.
        var handler = serviceProvider.GetRequiredService<IHandler<GetFinancialHistoryQuery, GetFinancialHistoryResponse>>();
        
        // The null dates are forwarded as they are, so any twelve-month or today defaults come
        // from the handler. The reference "~" is also passed through without being interpreted
        // here.
        var query = new GetFinancialHistoryQuery
        {
            EmpCode = empCode,
            ItemCode = itemCode,
            Reference = reference,
            FromDate = fromDate,
            ToDate = toDate
        };
        
        // The history records are returned as the handler produced them, with no extra filtering
        // or sorting added here.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The history list is returned.
        return response.HistoryRecords;
    }

    /// <summary>
    /// Gets a financial item definition by its code
    /// </summary>
    /// <param name="itemCode">The financial item code</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>Financial item definition or null if not found</returns>
    public static async Task<FinancialItem?> GetFinancialItemAsync(
        int itemCode,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // This looks up a single item definition only. Its parameters come from
        // GetFinancialItemDetailAsync.
        var handler = serviceProvider.GetRequiredService<IHandler<GetFinancialItemQuery, GetFinancialItemResponse>>();
        
        // The query carries only the item code.
        var query = new GetFinancialItemQuery
        {
            ItemCode = itemCode
        };
        
        // Null here means no item exists for that code. GetFinancialItemDetailAsync does not offer
        // a nullable return like this one.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The result may be null.
        return response.FinancialItem;
    }
    
    /// <summary>
    /// Gets a post (organizational position) by grade number
    /// </summary>
    /// <param name="gradeNumber">The grade/post number to look up</param>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>The post if found, null otherwise</returns>
    public static async Task<Post?> GetPostAsync(
        string gradeNumber,
        IServiceProvider serviceProvider,
        CancellationToken cancellationToken = default)
    {
        // The post lookup goes to the handler with only the grade number.
        var handler = serviceProvider.GetRequiredService<IHandler<GetPostQuery, GetPostResponse>>();

        // The grade number is a string key passed on unchanged, so leading zeros and case are kept
        // exactly as given.
        var query = new GetPostQuery
        {
            GradeNumber = gradeNumber
        };

        // Null is returned when no post matches the grade number.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The result may be null.
        return response.Post;
    }

    /// <summary>
    /// Gets all posts (organizational positions) in the structure
    /// </summary>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="payrollSystem">Optional filter by payroll system (P=Promun, S=Standard)</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of all posts</returns>
    public static async Task<List<Post>> GetPostsAsync(
        IServiceProvider serviceProvider,
        string? payrollSystem = null,
        CancellationToken cancellationToken = default)
    {
        // All posts are fetched with an optional payroll filter.
        var handler = serviceProvider.GetRequiredService<IHandler<GetPostsQuery, GetPostsResponse>>();

        // A null PayrollSystem returns posts across all payroll systems.
        var query = new GetPostsQuery
        {
            PayrollSystem = payrollSystem
        };

        // The handler decides the order of the post list. This method leaves it unchanged.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The list of posts is returned as it is.
        return response.Posts;
    }

    /// <summary>
    /// Gets vacant posts (posts without any active employees filled)
    /// </summary>
    /// <param name="serviceProvider">The service provider to resolve dependencies</param>
    /// <param name="payrollSystem">Optional filter by payroll system (P=Promun, S=Standard)</param>
    /// <param name="cancellationToken">Cancellation token for the async operation</param>
    /// <returns>List of vacant posts</returns>
    public static async Task<List<Post>> GetVacantPostsAsync(
        IServiceProvider serviceProvider,
        string? payrollSystem = null,
        CancellationToken cancellationToken = default)
    {
        // Vacant posts are worked out by the handler.
        var handler = serviceProvider.GetRequiredService<IHandler<GetVacantPostsQuery, GetVacantPostsResponse>>();

        // Deciding which posts count as vacant is left entirely to the handler. This method only
        // passes on the optional payroll filter.
        var query = new GetVacantPostsQuery
        {
            PayrollSystem = payrollSystem
        };

        // The vacant list uses the same Post type as GetPostsAsync, so callers can treat both
        // results the same way.
        var response = await handler.HandleAsync(query, cancellationToken);
        // The list of vacant posts is returned as it is.
        return response.Posts;
    }
}

using Telvonex.Dalrofen.Modules.HumanResources.Domain.HumanResources;

namespace Telvonex.Dalrofen.Modules.HumanResources.Persistence;

/// <summary>
/// Defines data-access operations for human resource records.
/// </summary>
interface IHumanResourcesRepository
{
    /// <summary>
    /// Retrieves the employee identified by employee number.
    /// </summary>
    /// <param name="empCode">The employee number stored in the human resources tables.</param>
    /// <param name="includeLeavers">Specifies whether employees with a recorded leaving date can be returned.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<Employee?> GetEmployeeByCodeAsync(int empCode, bool includeLeavers = false, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the employee identified by identity document number.
    /// </summary>
    /// <param name="idNumber">The identity document number to search for.</param>
    /// <param name="includeLeavers">Specifies whether employees with a recorded leaving date can be returned.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<Employee?> GetEmployeeByIdNumberAsync(string idNumber, bool includeLeavers = false, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves payslip lines for an employee and pay frequency for the supplied date.
    /// </summary>
    /// <param name="empCode">The employee number stored in the payroll data.</param>
    /// <param name="payFreq">The payroll frequency to match.</param>
    /// <param name="targetDate">The date used for period matching.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<(List<PayslipLine> Lines, bool IsFirstPayroll)> GetPayslipLinesAsync(int empCode, string payFreq, DateTime targetDate, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves employee records for a selected payroll system.
    /// </summary>
    /// <param name="payrollSystem">The payroll system stored in the employee records.</param>
    /// <param name="includeLeavers">Specifies whether employees with a recorded leaving date can be returned.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<Employee>> SearchEmployeesByPayrollSystemAsync(string? payrollSystem, bool includeLeavers = false, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves employee records for a department optionally filtered by payroll system.
    /// </summary>
    /// <param name="departmentCode">The department code to retrieve.</param>
    /// <param name="payrollSystem">The payroll system stored in the employee records, or null to include all payroll systems.</param>
    /// <param name="includeLeavers">Specifies whether employees with a recorded leaving date can be returned.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<Employee>> GetEmployeesByDepartmentAsync(int departmentCode, string? payrollSystem = null, bool includeLeavers = false, CancellationToken cancellationToken = default);

    /// <summary>
    /// Streams all employee records, optionally filtered to currently in-service employees.
    /// </summary>
    /// <param name="activeOnly">When true, only employees with no recorded leaving date are streamed.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    IAsyncEnumerable<Employee> StreamEmployeesAsync(bool activeOnly, CancellationToken cancellationToken = default);

    /// <summary>
    /// Streams employee records for a department, optionally filtered to currently in-service employees.
    /// </summary>
    /// <param name="departmentCode">The department code to filter by.</param>
    /// <param name="activeOnly">When true, only employees with no recorded leaving date are streamed.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    IAsyncEnumerable<Employee> StreamEmployeesByDepartmentAsync(int departmentCode, bool activeOnly, CancellationToken cancellationToken = default);

    /// <summary>
    /// Streams employee records for a major code, optionally filtered to currently in-service employees.
    /// </summary>
    /// <param name="majorCode">The major code to filter by.</param>
    /// <param name="activeOnly">When true, only employees with no recorded leaving date are streamed.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    IAsyncEnumerable<Employee> StreamEmployeesByMajorCodeAsync(string majorCode, bool activeOnly, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the department identified by code.
    /// </summary>
    /// <param name="departmentCode">The department code to retrieve.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<Department?> GetDepartmentAsync(int departmentCode, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all departments.
    /// </summary>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<Department>> GetDepartmentsAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves leave balances for an employee, optionally filtered by pay frequency.
    /// </summary>
    /// <param name="empCode">The employee number stored in the human resources tables.</param>
    /// <param name="payFrequency">The pay frequency to filter by, or null to return all frequencies.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<LeaveBalance>> GetLeaveBalancesAsync(int empCode, string? payFrequency = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the contract history for an employee.
    /// </summary>
    /// <param name="empCode">The employee number stored in the human resources tables.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<ContractHistory>> GetContractHistoryAsync(int empCode, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves movement events for an employee, optionally filtered by date range.
    /// </summary>
    /// <param name="empCode">The employee number stored in the human resources tables.</param>
    /// <param name="fromDate">Lower bound for the movement date range, or null for no lower bound.</param>
    /// <param name="toDate">Upper bound for the movement date range, or null for no upper bound.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<MovementEvent>> GetEmployeeMovementsAsync(int empCode, DateTime? fromDate = null, DateTime? toDate = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all major codes.
    /// </summary>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<MajorCode>> GetMajorCodesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves employees for a specific major code, optionally filtered by payroll system.
    /// </summary>
    /// <param name="majorCode">The major code to filter by.</param>
    /// <param name="payrollSystem">The payroll system to filter by, or null to include all payroll systems.</param>
    /// <param name="includeLeavers">Whether to include employees who have left.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<Employee>> GetEmployeesByMajorCodeAsync(string majorCode, string? payrollSystem = null, bool includeLeavers = false, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves current financial settings for an employee by frequency.
    /// </summary>
    /// <param name="empCode">The employee number stored in the human resources tables.</param>
    /// <param name="payFrequency">The payroll frequency of the financial settings to retrieve.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<FinancialDetail>> GetCurrentFinancialsAsync(int empCode, string payFrequency, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves financial history for an employee and item.
    /// </summary>
    /// <param name="empCode">The employee number stored in the human resources tables.</param>
    /// <param name="itemCode">The financial item number to retrieve history for.</param>
    /// <param name="reference">The reference value to retrieve history for.</param>
    /// <param name="fromDate">Lower bound for the effective date range, or null for no lower bound.</param>
    /// <param name="toDate">Upper bound for the effective date range, or null for no upper bound.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<FinancialHistory>> GetFinancialHistoryAsync(int empCode, int itemCode, string reference, DateTime? fromDate = null, DateTime? toDate = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the master definition for a financial item by item code.
    /// </summary>
    /// <param name="itemCode">The financial item number to retrieve.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<FinancialItem?> GetFinancialItemAsync(int itemCode, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all posts.
    /// </summary>
    /// <param name="payrollSystem">Optional payroll system filter. Null returns all payroll systems.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<Post>> GetPostsAsync(string? payrollSystem = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves posts that currently have no employee assigned.
    /// </summary>
    /// <param name="payrollSystem">Optional payroll system filter. Null returns all payroll systems.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<Post>> GetVacantPostsAsync(string? payrollSystem = null, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves a single post by grade number.
    /// </summary>
    /// <param name="gradeNumber">The grade number of the post.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<Post?> GetPostAsync(string gradeNumber, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all standard amounts for an employee and pay frequency.
    /// </summary>
    /// <param name="empCode">The employee number to filter by.</param>
    /// <param name="payFreq">The pay frequency to filter by.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<StandardAmount>> GetStandardAmountsAsync(int empCode, string payFreq, CancellationToken cancellationToken = default);

    /// <summary>
    /// Inserts or updates the standard amount for a specific employee, pay frequency, item, and reference.
    /// </summary>
    /// <param name="empCode">The employee number.</param>
    /// <param name="payFreq">The pay frequency.</param>
    /// <param name="itemCode">The financial item code.</param>
    /// <param name="ref">The bound reference.</param>
    /// <param name="stdAmt">The new standard amount.</param>
    /// <param name="glAccount">The GL account to store for the amendment.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<(decimal? existingStdAmt, bool isNew)> SetStandardAmountAsync(int empCode, string payFreq, int itemCode, string @ref, decimal stdAmt, string? glAccount, CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves all financial item summaries.
    /// </summary>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<List<FinancialItemSummary>> GetFinancialItemsAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Retrieves the full detail for a financial item.
    /// </summary>
    /// <param name="itemCode">The financial item number to retrieve.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<FinancialItemDetail?> GetFinancialItemDetailAsync(int itemCode, CancellationToken cancellationToken = default);

    /// <summary>
    /// Inserts or updates a financial item.
    /// </summary>
    /// <param name="detail">The full item detail to upsert.</param>
    /// <param name="isAdd">True to insert a new record, false to update an existing one.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task UpsertFinancialItemAsync(FinancialItemDetail detail, bool isAdd, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a financial item by item number.
    /// </summary>
    /// <param name="itemCode">The financial item number to delete.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task DeleteFinancialItemAsync(int itemCode, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns true if a financial item with the given number already exists.
    /// </summary>
    /// <param name="itemCode">The financial item number to check.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<bool> FinancialItemExistsAsync(int itemCode, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns true if the given financial item number is in use.
    /// </summary>
    /// <param name="itemCode">The financial item number to check.</param>
    /// <param name="cancellationToken">Allows the caller to stop the data access operation.</param>
    Task<bool> FinancialItemInUseAsync(int itemCode, CancellationToken cancellationToken = default);
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Grpc.Core;
using Microsoft.Extensions.Logging;
using Telvonex.Dalrofen.Contracts.Errors;
using Telvonex.Dalrofen.Contracts.Exceptions;

namespace Telvonex.Dalrofen.GrpcService.Services.Mappers;

/// <summary>
/// Maps exceptions to gRPC status codes with details.
/// </summary>
public static class ErrorMapper {
    /// <summary>
    /// Converts an exception to gRPC RpcException with proper status codes.
    /// </summary>
    public static RpcException ToRpcException(Exception ex, ILogger logger) {
        // The status and the message sent to the client come from the mapped exception. The raw
        // exception message goes only into the detail (except for database errors) and the log.
        var (statusCode, errorCode, message, detail) = MapExceptionToStatus(ex);

        logger.LogError(ex,
            "gRPC error: {StatusCode} ({ErrorCode}) - {Message}",
            statusCode, (int)errorCode, message);

        // Add error code to trailing metadata
        var metadata = new Metadata {
            { "error-code", ((int)errorCode).ToString() },
            { "error-category", GetCategoryName(errorCode) },
            { "trace-id", Activity.Current?.Id ?? Guid.NewGuid().ToString() },
            { "error-type", ex.GetType().Name }
        };
        // A text trailer must be ASCII (the transport refuses the call otherwise): a detail with other characters
        // (a currency sign, a name) goes as its UTF-8 bytes under error-detail-bin.
        if (detail.All(char.IsAscii)) metadata.Add("error-detail", detail);
        else metadata.Add("error-detail-bin", System.Text.Encoding.UTF8.GetBytes(detail));

        // In development, add stack trace
        var env = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
        // The stack trace is sent only when ASPNETCORE_ENVIRONMENT is exactly "Development", a
        // case-sensitive match. Line breaks are replaced by spaces because a metadata value cannot
        // hold CR or LF characters.
        if (env == "Development") {
            var stackTrace = (ex.StackTrace ?? string.Empty)
                .Replace("\r\n", " ")
                .Replace("\r", " ")
                .Replace("\n", " ");
            metadata.Add("stack-trace", stackTrace);
        }

        return new RpcException(
            new Status(statusCode, message),
            metadata
        );
    }

    /// <summary>
    /// Maps exception to gRPC status, error code, message, and detail.
    /// </summary>
    private static (StatusCode Status, PromunErrorCode ErrorCode, string Message, string Detail)
        MapExceptionToStatus(Exception ex) {
        // Handle Promun SDK exceptions
        if (ex is PromunSdkException promunEx) {
            // Promun exceptions carry their own error code, so the gRPC status comes from that
            // code's range. The message and detail are the same text.
            var status = MapErrorCodeToGrpcStatus(promunEx.ErrorCode);
            return (status, promunEx.ErrorCode, promunEx.Message, promunEx.Message);
        }

        // Handle ODBC/database exceptions
        if (ex.GetType().Name == "OdbcException" ||
            ex.GetType().Name == "DataException") {
            // Exceptions here are matched by simple type name, not by type, so derived types with
            // other names, and types from any namespace with a matching name, are classified
            // purely by name. The first match wins, so the order of these checks decides the
            // mapping. The driver's text (server, schema, SQL) goes only into the log.
            return (StatusCode.Unavailable, PromunErrorCode.DatabaseUnavailable,
                "Database operation failed", "Database operation failed");
        }

        // Handle database concurrency exceptions
        if (ex.GetType().Name == "DbUpdateConcurrencyException") {
            return (StatusCode.Aborted, PromunErrorCode.ConcurrencyConflict,
                "Concurrent update detected - please retry", ex.Message);
        }

        // Handle authentication/authorization exceptions
        if (ex.GetType().Name == "UnauthorizedAccessException") {
            return (StatusCode.Unauthenticated, PromunErrorCode.Unauthenticated,
                "Authentication required", ex.Message);
        }

        if (ex.GetType().Name == "SecurityException") {
            return (StatusCode.PermissionDenied, PromunErrorCode.InsufficientPermissions,
                "Permission denied", ex.Message);
        }

        // Handle validation exceptions
        if (ex.GetType().Name == "ArgumentOutOfRangeException" ||
            ex.GetType().Name == "ArgumentException" ||
            ex.GetType().Name == "ArgumentNullException") {
            // ArgumentException subclasses are listed by name because a name check does not follow
            // inheritance.
            return (StatusCode.InvalidArgument, PromunErrorCode.InvalidArgument,
                "Invalid argument", ex.Message);
        }

        if (ex.GetType().Name == "FormatException") {
            return (StatusCode.InvalidArgument, PromunErrorCode.InvalidFormat,
                "Invalid format", ex.Message);
        }

        // Handle timeout exceptions
        if (ex.GetType().Name == "TimeoutException") {
            return (StatusCode.DeadlineExceeded, PromunErrorCode.ConnectionTimeout,
                "Operation timed out", ex.Message);
        }

        // Handle cancellation exceptions
        if (ex.GetType().Name == "TaskCanceledException" ||
            ex.GetType().Name == "OperationCanceledException") {
            // Cancellation maps to PromunErrorCode.Unknown, so its category header reads "Unknown".
            return (StatusCode.Cancelled, PromunErrorCode.Unknown,
                "Operation was cancelled", ex.Message);
        }

        // Handle not implemented exceptions
        if (ex.GetType().Name == "NotSupportedException" ||
            ex.GetType().Name == "NotImplementedException") {
            return (StatusCode.Unimplemented, PromunErrorCode.Unknown,
                "Operation not implemented", ex.Message);
        }

        // Handle invalid operation exceptions
        if (ex.GetType().Name == "InvalidOperationException") {
            return (StatusCode.FailedPrecondition, PromunErrorCode.InvalidOperationState,
                "Invalid operation state", ex.Message);
        }

        // Default to internal error
        return (StatusCode.Unknown, PromunErrorCode.Unknown,
            "An internal error occurred", $"{ex.GetType().Name}: {ex.Message}");
    }

    /// <summary>
    /// Maps Promun error codes to gRPC status codes.
    /// </summary>
    private static StatusCode MapErrorCodeToGrpcStatus(PromunErrorCode code) {
        // The explicit cases are checked first and override the range rule. For example, a
        // conflict code in the business range gives AlreadyExists instead of FailedPrecondition.
        // Otherwise the ten-thousands digit picks the status, e.g. code 23005 / 10000 = 2 gives
        // FailedPrecondition.
        return code switch {
            // Concurrency errors
            PromunErrorCode.ConcurrencyConflict => StatusCode.Aborted,

            // Duplicate errors
            PromunErrorCode.DuplicateTransaction or
            PromunErrorCode.AccountAlreadyExists => StatusCode.AlreadyExists,

            _ => ((int)code / 10000) switch {
                // Validation errors → InvalidArgument
                1 => StatusCode.InvalidArgument,

                // Business errors → FailedPrecondition
                2 => StatusCode.FailedPrecondition,

                // Authorization errors
                3 => code == PromunErrorCode.Unauthenticated
                    ? StatusCode.Unauthenticated
                    : StatusCode.PermissionDenied,

                // Infrastructure errors → Unavailable
                4 => StatusCode.Unavailable,

                // Feature gate violations
                5 => StatusCode.Unimplemented,

                // Default
                _ => StatusCode.Unknown
            }
        };
    }

    /// <summary>
    /// Gets the category name for a Promun error code.
    /// </summary>
    private static string GetCategoryName(PromunErrorCode code) {
        var codeValue = (int)code;

        // The ranges match the ten-thousands grouping used for status mapping. None, negative
        // values and values of 60000 or more map to "Unknown".
        return codeValue switch {
            >= 10000 and < 20000 => "Validation",
            >= 20000 and < 30000 => "BusinessLogic",
            >= 30000 and < 40000 => "Authorization",
            >= 40000 and < 50000 => "Infrastructure",
            >= 50000 and < 60000 => "FeatureGate",
            _ => "Unknown"
        };
    }

    /// <summary>
    /// Creates a ValidationError RpcException.
    /// </summary>
    public static RpcException CreateValidationException(
        string message,
        Dictionary<string, string> fieldErrors,
        ILogger logger) {
        logger.LogWarning(
            "Validation failed: {Message}. Field errors: {FieldErrors}",
            message, string.Join(", ", fieldErrors.Select(kvp => $"{kvp.Key}={kvp.Value}")));

        // The error code is the fixed string "10001", which falls in the Validation range.
        var metadata = new Metadata {
            { "error-code", "10001" },
            { "error-category", "Validation" },
            { "trace-id", Activity.Current?.Id ?? Guid.NewGuid().ToString() }
        };

        // Each field error becomes its own "field-error-<key>" header, so keys must be valid
        // metadata key text. A repeated key would add a second value under the same name.
        foreach (var (key, value) in fieldErrors) {
            metadata.Add($"field-error-{key}", value);
        }

        return new RpcException(
            new Status(StatusCode.InvalidArgument, message),
            metadata
        );
    }
}

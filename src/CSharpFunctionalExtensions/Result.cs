/*
 * Represents an outcome that carries either a value or an error, told apart by IsSuccess; outside
 * this assembly only the two factories create one, and each leaves the unused side at its default.
 */
using Branotia.Common.BranotiaCSharpFunctionalExtensions.FunctionalApiResult;
using System.Text.Json.Serialization;

namespace CSharpFunctionalExtensions
{
    public static class Result
    {
        public static Result<TValue, TError> Success<TValue, TError>(TValue value)
        {
            return new Result<TValue, TError>(true, value, default(TError));
        }

        public static Result<TValue, TError> Failure<TValue, TError>(TError error)
        {
            return new Result<TValue, TError>(false, default(TValue), error);
        }
    }

    /// <summary>
    /// System.Text.Json reads and writes this struct through the named converter factory rather
    /// than member by member.
    /// </summary>
    [JsonConverter(typeof(ResultOfTEJsonConverterFactory))]
    public readonly struct Result<TValue, TError>
    {
        public bool IsSuccess { get; }

        public TValue Value { get; }

        public TError Error { get; }

        internal Result(bool isSuccess, TValue value, TError error)
        {
            IsSuccess = isSuccess;
            Value = value;
            Error = error;
        }
    }
}

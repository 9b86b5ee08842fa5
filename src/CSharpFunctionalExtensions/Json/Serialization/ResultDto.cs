/*
 * Builds flat records of success flag, value and error; each factory sets the flag and fills the
 * side it is not given with that type's default, e.g. Failure<int, string>("gone") yields (false,
 * 0, "gone").
 */
namespace CSharpFunctionalExtensions.Json.Serialization
{
    internal static class ResultDto
    {
        public static ResultDto<TValue, TError> Success<TValue, TError>(TValue value)
        {
            return new ResultDto<TValue, TError>(true, value, default(TError));
        }

        public static ResultDto<TValue, TError> Failure<TValue, TError>(TError error)
        {
            return new ResultDto<TValue, TError>(false, default(TValue), error);
        }
    }

    /// <summary>
    /// The JSON shape of a result.
    /// </summary>
    internal record ResultDto<TValue, TError>(bool IsSuccess, TValue Value, TError Error);
}

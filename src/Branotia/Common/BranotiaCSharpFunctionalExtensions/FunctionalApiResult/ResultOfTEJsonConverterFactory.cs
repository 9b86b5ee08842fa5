/*
 * Converts two-argument Result values to and from JSON by routing them through ResultDto. The
 * factory accepts only closed types built from Result<,> and creates a typed converter for each
 * pair of type arguments. Reading turns a null payload into a failure with a default error.
 * Reading malformed JSON gives the same failure instead of throwing.
 */
using CSharpFunctionalExtensions;
using CSharpFunctionalExtensions.Json.Serialization;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Branotia.Common.BranotiaCSharpFunctionalExtensions.FunctionalApiResult
{
    internal class ResultOfTEJsonConverterFactory: JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert)
        {
            // Guards the next call, since GetGenericTypeDefinition throws on non-generic types.
            if (!typeToConvert.IsGenericType)
                return false;

            var genericTypeDefinition = typeToConvert.GetGenericTypeDefinition();

            return genericTypeDefinition == typeof(Result<,>);
        }

        public override JsonConverter CreateConverter(
            Type typeToConvert,
            JsonSerializerOptions options)
        {
            // For Result<int,string>, this builds ResultOfTEJsonConverterConverterOfT<int,string>.
            var valueType = typeToConvert.GetGenericArguments()[0];
            var errorType = typeToConvert.GetGenericArguments()[1];

            var converter = Activator.CreateInstance(
                typeof(ResultOfTEJsonConverterConverterOfT<,>).MakeGenericType(new[]{ valueType, errorType}))
                as JsonConverter;

            return converter;
        }
    }

    internal class ResultOfTEJsonConverterConverterOfT<TValue, TError>: JsonConverter<Result<TValue, TError>>
    {
        public override Result<TValue, TError> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // Utf8JsonReader is a struct, so this saves the start position for rewinding.
            var start = reader;
            try
            {
                ResultDto<TValue,TError> resultDto = JsonSerializer.Deserialize<ResultDto<TValue,TError>>(ref reader, options);
                return ToResultTE(resultDto);
            }
            catch (JsonException)
            {
                // Rewinding and then skipping the whole value leaves the reader past the bad
                // value, so serialization of the surrounding JSON can continue.
                reader = start;
                reader.TrySkip();
                return Result.Failure<TValue, TError>(default(TError));
            }
        }

        public override void Write(Utf8JsonWriter writer, Result<TValue, TError> value, JsonSerializerOptions options)
        {
            var resultDto = ToResultTEDto(value);
            JsonSerializer.Serialize(writer, resultDto, options);
        }

        private static Result<TValue, TError> ToResultTE(ResultDto<TValue,TError> resultDto)
        {
            // A JSON null literal deserializes to a null DTO.
            if (resultDto is null)
                return Result.Failure<TValue, TError>(default(TError));

            if (!resultDto.IsSuccess)
                return Result.Failure<TValue, TError>(resultDto.Error);

            return Result.Success<TValue, TError>(resultDto.Value);
        }

        private static ResultDto<TValue, TError> ToResultTEDto(Result<TValue,TError> result)
        {
            if (!result.IsSuccess)
                return ResultDto.Failure<TValue, TError>(result.Error);

            return ResultDto.Success<TValue, TError>(result.Value);
        }
    }
}

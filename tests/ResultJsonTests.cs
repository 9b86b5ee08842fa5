/*
 * Round-trips results through System.Text.Json, pinning the exact JSON for each case, and requires
 * malformed input to come back as a failure without throwing.
 */
using CSharpFunctionalExtensions;
using System.Text.Json;
using Xunit;

namespace BranotiaCSharpFunctionalExtensions.Tests
{
    public class ResultJsonTests
    {
        [Fact]
        public void Success_round_trips()
        {
            var json = JsonSerializer.Serialize(Result.Success<int, string>(5));
            var result = JsonSerializer.Deserialize<Result<int, string>>(json);

            // The error side of a success is written as null, the default of string.
            Assert.Equal("{\"IsSuccess\":true,\"Value\":5,\"Error\":null}", json);
            Assert.True(result.IsSuccess);
            Assert.Equal(5, result.Value);
            Assert.Null(result.Error);
        }

        [Fact]
        public void Failure_round_trips()
        {
            var json = JsonSerializer.Serialize(Result.Failure<int, string>("gone"));
            var result = JsonSerializer.Deserialize<Result<int, string>>(json);

            // Value is written as 0, the default of int, since a failure carries no value.
            Assert.Equal("{\"IsSuccess\":false,\"Value\":0,\"Error\":\"gone\"}", json);
            Assert.False(result.IsSuccess);
            Assert.Equal(0, result.Value);
            Assert.Equal("gone", result.Error);
        }

        /// <summary>
        /// A null, a number, an array and a non-boolean flag must each read as a failure with no
        /// error.
        /// </summary>
        [Theory]
        [InlineData("null")]
        [InlineData("42")]
        [InlineData("[1]")]
        [InlineData("{\"IsSuccess\":\"yes\"}")]
        public void Json_of_the_wrong_shape_reads_as_a_failure(string json)
        {
            var result = JsonSerializer.Deserialize<Result<int, string>>(json);

            Assert.False(result.IsSuccess);
            Assert.Null(result.Error);
        }
    }
}

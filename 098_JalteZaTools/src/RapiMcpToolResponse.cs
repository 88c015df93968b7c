/*
 * Wraps tool output into MCP CallToolResult values that hold a single text block. Ok serializes a
 * success payload through RapiToolHelpers, FromJson passes ready-made JSON through unchanged, and
 * Fail serializes the message, exception, context, code and hint. All three go through
 * BuildResult, and they differ only in the IsError flag.
 */
using System;
using System.Text.Json;
using ModelContextProtocol.Protocol;
using EvleNor;

namespace JalteZa.Tools
{
    /// <summary>
    /// MCP envelope for tool results. Payload JSON comes from the shared library. Errors return IsError
    /// plus the serialized error payload in text.
    /// </summary>
    public static class RapiMcpToolResponse
    {
        public static CallToolResult Ok(object payload)
        {
            return BuildResult(RapiToolHelpers.SerializeSuccess(payload), isError: false);
        }

        public static CallToolResult FromJson(string json)
        {
            return BuildResult(json, isError: false);
        }

        public static CallToolResult Fail(
            string message,
            Exception? exception = null,
            object? context = null,
            string? errorCode = null,
            string? possibleSolution = null)
        {
            return BuildResult(
                RapiToolHelpers.SerializeError(message, exception, context, errorCode, possibleSolution),
                isError: true);
        }

        private static CallToolResult BuildResult(string json, bool isError)
        {
            // Content is filled by a collection initializer, which adds to the list that
            // CallToolResult already creates.
            return new CallToolResult
            {
                IsError = isError,
                Content =
                {
                    new TextContentBlock { Text = json }
                }
            };
        }
    }
}

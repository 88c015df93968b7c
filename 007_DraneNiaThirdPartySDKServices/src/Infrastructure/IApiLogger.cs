using System.Runtime.CompilerServices;

namespace DraneNia.ThirdParty.SDK.Services.Infrastructure
{
    /// <summary>
    /// One log call; the caller's member, file and line are filled in where the delegate is invoked.
    /// </summary>
    public delegate void LogEventHandler(string message, [CallerMemberName] string source = null, [CallerFilePath] string sourceFile = null, [CallerLineNumber] int sourceLineNumber = -1);

    /// <summary>
    /// The log of the SDK, by level.
    /// </summary>
    public interface IApiLogger
    {
        LogEventHandler Debug { get; }

        LogEventHandler Info { get; }

        LogEventHandler Error { get; }
    }
}

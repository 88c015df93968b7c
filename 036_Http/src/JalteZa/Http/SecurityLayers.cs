using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace JalteZa.Http;

/// <summary>
/// Host header validation: only loopback host names with the server port are accepted.
/// </summary>
internal sealed class HostPolicy
{
	private readonly int _serverPort;

	public HostPolicy(int serverPort)
	{
		_serverPort = serverPort;
	}

	public bool IsAllowed(HostString host)
	{
		if (!host.HasValue)
		{
			return true;
		}

		string hostName = host.Host;
		if (
			!string.Equals(hostName, "127.0.0.1", StringComparison.OrdinalIgnoreCase)
			&& !string.Equals(hostName, "localhost", StringComparison.OrdinalIgnoreCase)
		)
		{
			return false;
		}

		// If port is present, it must match serverPort
		if (host.Port.HasValue)
		{
			if (host.Port.Value != _serverPort)
			{
				return false;
			}
		}

		// If port is missing, reject if host contains ':' (prevent port smuggling)
		if (!host.Port.HasValue && host.Value.Contains(':'))
		{
			return false;
		}

		return true;
	}
}

/// <summary>
/// Origin allowlist: built once at startup from configured AllowedOrigins only.
/// 127.0.0.1 and localhost with serverPort are always allowed, regardless of configured entries.
/// Each header value is a single origin (not full Origin lists).
/// </summary>
internal sealed class OriginPolicy
{
	private readonly int _serverPort;
	/// <summary>
	/// Holds canonical configured origins, compared ordinally; loopback origins are not stored here
	/// and are matched separately in IsAllowed.
	/// </summary>
	private readonly HashSet<string> _browserOrigins;

	public IReadOnlyList<string> ConfiguredBrowserOrigins { get; private init; } = Array.Empty<string>();

	private OriginPolicy(int serverPort, HashSet<string> browserOrigins)
	{
		_serverPort = serverPort;
		_browserOrigins = browserOrigins;
	}

	public static OriginPolicy Create(int serverPort, IEnumerable<string> rawOrigins)
	{
		var browserOrigins = new HashSet<string>(StringComparer.Ordinal);
		foreach (var raw in rawOrigins)
		{
			var normalized = CanonicalizeConfiguredOrigin(raw);
			browserOrigins.Add(normalized);
		}
		List<string> configuredSnapshot = browserOrigins.ToList();

		return new OriginPolicy(serverPort, browserOrigins)
		{
			ConfiguredBrowserOrigins = configuredSnapshot,
		};
	}

	/// <summary>
	/// Non-browser clients (no Origin header) are always allowed.
	/// </summary>
	public bool IsAllowed(string originHeader)
	{
		// An empty value counts as a non-browser client, but a whitespace-only value is refused.
		if (string.IsNullOrEmpty(originHeader))
		{
			return true;
		}

		if (string.IsNullOrWhiteSpace(originHeader))
		{
			return false;
		}

		// Always allow 127.0.0.1 and localhost with serverPort regardless of config
		var localhostOrigins = new[]
		{
			$"http://127.0.0.1:{_serverPort}",
			$"http://localhost:{_serverPort}",
		};
		if (
			string.Equals(originHeader, localhostOrigins[0], StringComparison.OrdinalIgnoreCase)
			|| string.Equals(originHeader, localhostOrigins[1], StringComparison.OrdinalIgnoreCase)
		)
		{
			return true;
		}

		return TryCanonicalizeOriginHeader(originHeader, out var normalized)
			&& _browserOrigins.Contains(normalized);
	}

	/// <summary>
	/// True when the header resolves to a configured browser origin only (no loopback bypass).
	/// </summary>
	public bool IsBrowserOriginAllowed(string originHeader)
	{
		// A missing Origin yields false here, and a loopback origin passes only when it is
		// configured.
		if (string.IsNullOrWhiteSpace(originHeader))
		{
			return false;
		}
		return TryCanonicalizeOriginHeader(originHeader, out var normalized)
			&& _browserOrigins.Contains(normalized);
	}

	internal static string CanonicalizeConfiguredOrigin(string raw)
	{
		if (string.IsNullOrWhiteSpace(raw))
		{
			throw new ArgumentException("Origin must not be empty or whitespace.", nameof(raw));
		}

		if (string.Equals(raw, "null", StringComparison.OrdinalIgnoreCase))
		{
			throw new ArgumentException("Literal 'null' is not a valid origin.", nameof(raw));
		}

		if (raw.Contains('*'))
		{
			throw new ArgumentException("Wildcards are not allowed in origins: '" + raw + "'", nameof(raw));
		}

		if (!Uri.TryCreate(raw, UriKind.Absolute, out var uri))
		{
			throw new ArgumentException("Not a valid absolute URI: '" + raw + "'", nameof(raw));
		}

		if (
			!string.Equals(uri.Scheme, "http", StringComparison.OrdinalIgnoreCase)
			&& !string.Equals(uri.Scheme, "https", StringComparison.OrdinalIgnoreCase)
		)
		{
			throw new ArgumentException("Origin scheme must be http or https: '" + raw + "'", nameof(raw));
		}

		if (!string.IsNullOrEmpty(uri.UserInfo))
		{
			throw new ArgumentException(
				"Origins must not contain user info: '" + raw + "'",
				nameof(raw)
			);
		}

		var path = uri.AbsolutePath;
		if (!string.IsNullOrEmpty(path) && path != "/")
		{
			throw new ArgumentException("Origins must not contain a path: '" + raw + "'", nameof(raw));
		}

		if (!string.IsNullOrEmpty(uri.Query))
		{
			throw new ArgumentException(
				"Origins must not contain a query string: '" + raw + "'",
				nameof(raw)
			);
		}

		if (!string.IsNullOrEmpty(uri.Fragment))
		{
			throw new ArgumentException(
				"Origins must not contain a fragment: '" + raw + "'",
				nameof(raw)
			);
		}

		return FormatCanonical(uri);
	}

	/// <summary>
	/// Mirrors CanonicalizeConfiguredOrigin for request header values, returning false instead of
	/// throwing and trimming before parsing; canonical stays empty on failure.
	/// </summary>
	internal static bool TryCanonicalizeOriginHeader(string raw, out string canonical)
	{
		canonical = string.Empty;
		if (string.IsNullOrWhiteSpace(raw))
		{
			return false;
		}

		// Each Origin header value is one origin; lists are invalid.
		if (raw.Contains(','))
		{
			return false;
		}

		if (string.Equals(raw.Trim(), "null", StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}

		if (raw.Contains('*'))
		{
			return false;
		}

		if (!Uri.TryCreate(raw.Trim(), UriKind.Absolute, out var uri))
		{
			return false;
		}

		if (
			!string.Equals(uri.Scheme, "http", StringComparison.OrdinalIgnoreCase)
			&& !string.Equals(uri.Scheme, "https", StringComparison.OrdinalIgnoreCase)
		)
		{
			return false;
		}

		if (!string.IsNullOrEmpty(uri.UserInfo))
		{
			return false;
		}

		var path = uri.AbsolutePath;
		if (!string.IsNullOrEmpty(path) && path != "/")
		{
			return false;
		}

		if (!string.IsNullOrEmpty(uri.Query))
		{
			return false;
		}

		if (!string.IsNullOrEmpty(uri.Fragment))
		{
			return false;
		}

		canonical = FormatCanonical(uri);
		return true;
	}

	private static string FormatCanonical(Uri uri)
	{
		var scheme = uri.Scheme.ToLowerInvariant();
		var host = uri.IdnHost.ToLowerInvariant();
		var port = uri.Port;

		bool usesDefaultHttpPort = scheme == "http" && port == 80;
		bool usesDefaultHttpsPort = scheme == "https" && port == 443;
		if (usesDefaultHttpPort || usesDefaultHttpsPort || port == -1)
		{
			return $"{scheme}://{host}";
		}

		return $"{scheme}://{host}:{port}";
	}
}

/// <summary>
/// IsAllowedPnaPreflight checks a preflight's requested method and headers against these lists,
/// ignoring case.
/// </summary>
internal static class RapiCorsDefaults
{
	public static readonly string[] AllowedMethods = { "GET", "POST", "DELETE", "OPTIONS" };
	public static readonly string[] AllowedHeaders =
	{
		"Content-Type",
		"Accept",
		"Mcp-Session-Id",
		"Mcp-Protocol-Version",
		"Last-Event-ID",
		"Authorization",
	};
	public static readonly string[] ExposedHeaders = { "Mcp-Session-Id", "Mcp-Protocol-Version" };
}

/// <summary>
/// Private network access preflight handling, Origin allowlist and Host validation.
/// </summary>
internal static class RapiHttpSecurityExtensions
{
	/// <summary>
	/// Steps run in registration order, so preflight marking is set up before the origin check can
	/// end the request, and a bad Origin is refused before Host is examined; only origin rejections
	/// are logged.
	/// </summary>
	public static IApplicationBuilder UseRapiSecurityMiddleware(
		this IApplicationBuilder app,
		OriginPolicy originPolicy,
		HostPolicy hostPolicy,
		RejectedOriginLogger rejectedOriginLogger
	)
	{
		app.Use(
			async (ctx, next) =>
			{
				// Only OPTIONS requests whose Access-Control-Request-Private-Network value is
				// exactly "true", case-sensitive, count as private network preflights.
				bool isPnaPreflight =
					HttpMethods.IsOptions(ctx.Request.Method)
					&& ctx.Request.Headers.TryGetValue(
						"Access-Control-Request-Private-Network",
						out var pnaHeaders
					)
					&& string.Equals(
						pnaHeaders.ToString(),
						"true",
						StringComparison.Ordinal
					);

				// Grant private network access only to valid preflights that CORS also allows
				if (isPnaPreflight && IsAllowedPnaPreflight(ctx.Request, originPolicy))
				{
					// The callback runs just before headers are sent, after later components have
					// written theirs, so a response without Access-Control-Allow-Origin does not
					// gain the private network header.
					ctx.Response.OnStarting(() =>
					{
						if (ctx.Response.Headers.ContainsKey("Access-Control-Allow-Origin"))
						{
							ctx.Response.Headers["Access-Control-Allow-Private-Network"] = "true";
						}
						return Task.CompletedTask;
					});
				}

				await next();
			}
		);

		app.Use(
			async (ctx, next) =>
			{
				// A repeated Origin header becomes one comma-joined string, which IsAllowed
				// refuses.
				var originHeader = ctx.Request.Headers.Origin.ToString();
				if (!originPolicy.IsAllowed(originHeader))
				{
					rejectedOriginLogger.LogRejected(originHeader, ctx.Request.Path);
					ctx.Response.StatusCode = StatusCodes.Status403Forbidden;
					await ctx.Response.WriteAsync("Forbidden origin");
					return;
				}
				await next();
			}
		);

		app.Use(
			async (ctx, next) =>
			{
				if (!hostPolicy.IsAllowed(ctx.Request.Host))
				{
					ctx.Response.StatusCode = StatusCodes.Status403Forbidden;
					await ctx.Response.WriteAsync("Forbidden host");
					return;
				}
				await next();
			}
		);

		return app;
	}

	private static bool IsAllowedPnaPreflight(HttpRequest request, OriginPolicy originPolicy)
	{
		var originHeader = request.Headers.Origin.ToString();

		if (!originPolicy.IsBrowserOriginAllowed(originHeader))
		{
			return false;
		}

		var requestMethod = request.Headers["Access-Control-Request-Method"].ToString();
		if (string.IsNullOrEmpty(requestMethod))
		{
			return false; // missing preflight method
		}

		if (!RapiCorsDefaults.AllowedMethods.Contains(requestMethod, StringComparer.OrdinalIgnoreCase))
		{
			return false;
		}

		// Blank entries are dropped and each name must be listed, so "content-type,
		// mcp-session-id" passes but adding "x-custom" fails the whole preflight.
		var requestHeaders = request.Headers["Access-Control-Request-Headers"].ToString();
		if (!string.IsNullOrEmpty(requestHeaders))
		{
			var headers = requestHeaders.Split(
				',',
				StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries
			);
			foreach (var header in headers)
			{
				if (!RapiCorsDefaults.AllowedHeaders.Contains(header, StringComparer.OrdinalIgnoreCase))
				{
					return false;
				}
			}
		}

		return true;
	}
}

/// <summary>
/// Logs rejected origins through a size-limited memory cache with sliding expiration,
/// so each distinct rejected origin is logged once until its entry expires or is evicted.
/// Origin values are truncated to 256 chars for log entries.
/// </summary>
internal sealed class RejectedOriginLogger : IDisposable
{
	/// <summary>
	/// Each cache hit restarts this one-minute window, so an origin rejected at least once a minute
	/// is never logged again.
	/// </summary>
	private static readonly TimeSpan SlidingExpiration = TimeSpan.FromMinutes(1);
	/// <summary>
	/// With SizeLimit set, every entry must declare a Size; each uses 1, so the cache holds at most
	/// 256 origins.
	/// </summary>
	private const int MaxEntries = 256;
	private const int MaxOriginLength = 256;
	private readonly ILogger _logger;
	private readonly MemoryCache _cache;

	public RejectedOriginLogger(ILogger<RejectedOriginLogger> logger)
	{
		_logger = logger;
		_cache = new MemoryCache(
			new MemoryCacheOptions { SizeLimit = MaxEntries }
		);
	}

	public void LogRejected(string origin, string path)
	{
		var truncatedOrigin = TruncateOrigin(origin);
		// The key is the truncated text, so origins sharing their first 256 characters share one
		// entry and one log line.
		if (_cache.TryGetValue(truncatedOrigin, out _))
		{
			return;
		}
		_logger.LogWarning("Rejected origin: {Origin} for path: {Path}", truncatedOrigin, path);
		var options = new MemoryCacheEntryOptions
		{
			SlidingExpiration = SlidingExpiration,
			Size = 1,
		};
		_cache.Set(truncatedOrigin, true, options);
	}

	private static string TruncateOrigin(string origin)
	{
		if (string.IsNullOrEmpty(origin))
		{
			return "(empty)";
		}
		if (origin.Length > MaxOriginLength)
		{
			return origin[..MaxOriginLength];
		}
		return origin;
	}

	public void Dispose()
	{
		_cache.Dispose();
	}
}

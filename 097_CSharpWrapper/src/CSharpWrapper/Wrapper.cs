using System;
using System.Collections.Generic;
using DceEngine;

namespace CSharpWrapper;

/// <summary>
/// Base of the per-code wrappers: one engine calculator for a model file and the folder its
/// results go to, with setup values that are stored until the calculation applies them.
/// </summary>
public abstract class Wrapper : IDisposable
{
	private readonly Dictionary<int, double[]> _pendingValues = new Dictionary<int, double[]>();

	protected Wrapper(string path = null, string outputPath = null)
	{
		Path = path;
		OutputPath = outputPath;
	}

	public string Path { get; }

	public string OutputPath { get; }

	protected DceCalculator Calculator { get; private set; }

	public IReadOnlyDictionary<int, double[]> PendingValues => _pendingValues;

	protected void InitializeCalculator()
	{
		Calculator = new DceCalculator(GetType() == typeof(WrapperEc23) ? "EC23" : "EN");
	}

	protected void ReleaseCalculator()
	{
		Calculator = null;
	}

	protected void StorePending3Values(int id, double v1, double v2, double v3)
	{
		_pendingValues[id] = new[] { v1, v2, v3 };
	}

	public virtual void CreateAnchorageResult()
	{
	}

	public virtual void CreateLateralStabilityResult()
	{
	}

	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}

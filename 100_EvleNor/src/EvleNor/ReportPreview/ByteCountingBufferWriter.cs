using System;
using System.Buffers;

namespace EvleNor.ReportPreview;

/// <summary>
/// Counts bytes written through this buffer writer without retaining their content.
/// <see cref="GetSpan"/> and <see cref="GetMemory"/> hand out a reusable scratch buffer
/// that is replaced by a larger one only when a size hint exceeds its current length.
/// </summary>
internal sealed class ByteCountingBufferWriter : IBufferWriter<byte>
{
    /// <summary>
    /// The content is thrown away; the buffer only exists so writers have somewhere to put bytes
    /// while Count records their length.
    /// </summary>
    private byte[] _scratch = new byte[InitialScratchSize];

    private const int InitialScratchSize = 4096;

    /// <summary>Cumulative byte count across every Advance call.</summary>
    public long Count { get; private set; }

    /// <inheritdoc/>
    public void Advance(int count) => Count += count;

    /// <inheritdoc/>
    public Memory<byte> GetMemory(int sizeHint = 0)
    {
        // Returns the whole scratch array, which may be longer than the hint; only the count
        // passed to Advance is added up.
        EnsureScratch(sizeHint);
        return _scratch;
    }

    /// <inheritdoc/>
    public Span<byte> GetSpan(int sizeHint = 0)
    {
        EnsureScratch(sizeHint);
        return _scratch;
    }

    private void EnsureScratch(int sizeHint)
    {
        // A hint of zero or less still asks for room, so the caller always gets at least one byte.
        if (sizeHint < 1) sizeHint = 1;
        // The buffer only ever grows, by reallocating to exactly the hint, and is never shrunk.
        if (_scratch.Length < sizeHint)
            _scratch = new byte[sizeHint];
    }
}

using Xunit;

// The report engine draws its pictures through System.Drawing (libgdiplus under Mono), which is not
// safe to drive from several documents at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

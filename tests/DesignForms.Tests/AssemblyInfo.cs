using Xunit;

// System.Drawing (libgdiplus) and the WinForms controls under Mono are not safe to drive from several test threads
// at once (a text measured on one thread while another draws crashed the test host).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// The tests drive WinForms windows, which want one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

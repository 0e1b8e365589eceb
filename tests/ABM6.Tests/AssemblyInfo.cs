using Xunit;

// The tests share one database and the program's static settings: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

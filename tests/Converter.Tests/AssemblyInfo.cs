using Xunit;

// The tests share static state (the database file name, the program's tier), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

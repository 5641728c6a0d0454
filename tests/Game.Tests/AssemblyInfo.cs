using Xunit;

// The engine stand-in is one player with one scene at a time: tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// The programs keep their session in static members (BelveTro.FSystem.Context): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

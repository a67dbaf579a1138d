using Xunit;

// The programs keep their session in static members (BelveTro.FSystem.Context): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// A dialog that a test leaves open is closed, and fails the test (Gui.cs).
[assembly: Tests.CloseForgottenDialogs]

using Xunit;

// The framework keeps process-wide state (the data manager's user and mutex, the application's name and
// folders, the language), as the program does: test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

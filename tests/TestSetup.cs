using Xunit;

// Windows Forms under Mono draws through libgdiplus, which is not safe to use from several
// threads at once: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

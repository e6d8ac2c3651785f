using Xunit;

// The tests share the program's static settings, journal and LogSynthesis state, and the
// window's controls: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

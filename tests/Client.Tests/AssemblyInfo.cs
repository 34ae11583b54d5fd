// The game keeps its state in statics (singletons, the engine loop), so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

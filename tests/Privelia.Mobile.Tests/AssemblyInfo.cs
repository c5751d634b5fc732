// The tests share the app's resolver and logger, which are static.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

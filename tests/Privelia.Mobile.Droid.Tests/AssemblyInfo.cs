// The tests share the app's resolver, its folder and Forms.Context, which are static.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

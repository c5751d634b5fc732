using Xunit;

// The app is one per process (its container, its Application and its UI thread are static): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

using Xunit;

// Every test boots the one device of this process (Application.Context, the app's static state), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

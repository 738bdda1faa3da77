using Xunit;

// The add-in keeps settings files and a log per user and static state: its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

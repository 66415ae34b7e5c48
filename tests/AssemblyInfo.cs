using Xunit;

// Several tests change the working directory or share the stand-in servers.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

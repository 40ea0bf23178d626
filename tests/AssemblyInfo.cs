using Xunit;

// Several tests change the working folder (the log file lives there) or drive forms; run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Tests share the stand-in server's port range and the saved client configuration: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The app's IoC container, its settings folder and the device registry's address are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

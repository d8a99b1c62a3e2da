using Xunit;

// The app, Xamarin.Forms and the cards library keep their platform, database folder and language in
// static state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

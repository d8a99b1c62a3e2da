// Stand-in for FFImageLoading (the core assembly): the transformation interface the app names and the
// namespaces it imports.
namespace FFImageLoading.Work
{
    public interface ITransformation
    {
        string Key { get; }
    }
}

namespace FFImageLoading
{
    internal static class Placeholder
    {
    }
}

namespace FFImageLoading.Config
{
    internal static class Placeholder
    {
    }
}

namespace FFImageLoading.Cache
{
    internal static class Placeholder
    {
    }
}

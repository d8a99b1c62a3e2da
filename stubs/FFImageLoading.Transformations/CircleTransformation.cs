// Stand-in for FFImageLoading.Transformations (CircleTransformation): marks a CachedImage to be cropped round.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
        public string Key
        {
            get { return "CircleTransformation"; }
        }
    }
}

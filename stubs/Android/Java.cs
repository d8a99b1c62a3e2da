// Stands in for Java.Lang.Object of Mono.Android: the managed peer of a Java object, whose Handle stays
// live (non-zero) until it is disposed.
using System;
using System.Threading;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        private static long lastHandle;

        public Object()
        {
            Handle = new IntPtr(Interlocked.Increment(ref lastHandle));
        }

        public IntPtr Handle { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            Handle = IntPtr.Zero;
        }
    }
}

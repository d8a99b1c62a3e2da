// Stands in for Xamarin.Forms.Platform.Android: the renderer base classes (raising OnElementChanged and
// OnElementPropertyChanged, laying the native view out at the element's bounds, creating the renderers of
// the element's children), the renderer registry (Platform), ExportRendererAttribute, and Forms.Init's part
// (AndroidPlatform.Init): the platform services and the registration of exported renderers and dependencies.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        // As in Xamarin.Forms, the first type is the element's and the second its renderer's.
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
            ElementType = handler;
            RendererType = target;
        }

        internal Type ElementType { get; }
        internal Type RendererType { get; }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        VisualElement Element { get; }
        global::Android.Views.View View { get; }
        void SetElement(VisualElement element);
    }

    public class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer where TElement : VisualElement
    {
        private readonly List<IVisualElementRenderer> childRenderers = new List<IVisualElementRenderer>();

        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }
        VisualElement IVisualElementRenderer.Element => Element;
        public global::Android.Views.View View => this;

        void IVisualElementRenderer.SetElement(VisualElement element)
        {
            SetElement((TElement)element);
        }

        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
            {
                oldElement.PropertyChanged -= OnElementPropertyChanged;
                oldElement.ChildAdded -= OnChildAdded;
                oldElement.ChildRemoved -= OnChildRemoved;
                foreach (var child in childRenderers.ToArray())
                    RemoveChildRenderer(child);
            }
            Element = element;
            if (element != null)
            {
                element.PropertyChanged += OnElementPropertyChanged;
                element.ChildAdded += OnChildAdded;
                element.ChildRemoved += OnChildRemoved;
                foreach (var child in ((IElementController)element).LogicalChildren.OfType<VisualElement>())
                    AddChildRenderer(child);
                UpdateLayout();
            }
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "X" || e.PropertyName == "Y" || e.PropertyName == "Width" || e.PropertyName == "Height")
                UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                Element.PropertyChanged -= OnElementPropertyChanged;
                Element.ChildAdded -= OnChildAdded;
                Element.ChildRemoved -= OnChildRemoved;
                foreach (var child in childRenderers.ToArray())
                    RemoveChildRenderer(child);
                Platform.SetRenderer(Element, null);
            }
            base.Dispose(disposing);
        }

        // The native view sits at the element's bounds, in pixels.
        private void UpdateLayout()
        {
            float density = Resources.DisplayMetrics.Density;
            var bounds = Element.Bounds;
            Layout((int)(bounds.X * density), (int)(bounds.Y * density), (int)(bounds.Right * density), (int)(bounds.Bottom * density));
        }

        private void OnChildAdded(object sender, ElementEventArgs e)
        {
            if (e.Element is VisualElement child)
                AddChildRenderer(child);
        }

        private void OnChildRemoved(object sender, ElementEventArgs e)
        {
            var renderer = childRenderers.FirstOrDefault(r => r.Element == e.Element);
            if (renderer != null)
                RemoveChildRenderer(renderer);
        }

        private void AddChildRenderer(VisualElement child)
        {
            var renderer = Platform.CreateRendererWithContext(child, Context);
            Platform.SetRenderer(child, renderer);
            childRenderers.Add(renderer);
            AddView(renderer.View);
        }

        private void RemoveChildRenderer(IVisualElementRenderer renderer)
        {
            childRenderers.Remove(renderer);
            RemoveView(renderer.View);
            renderer.View.Dispose();
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }
    }

    // The renderer of an element that no library exports a renderer for.
    public class DefaultRenderer : VisualElementRenderer<VisualElement>
    {
        public DefaultRenderer(Context context) : base(context)
        {
        }
    }

    public static class Platform
    {
        private static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), null,
            propertyChanged: (bindable, oldValue, newValue) => ((VisualElement)bindable).IsPlatformEnabled = newValue != null);

        public static IVisualElementRenderer GetRenderer(VisualElement bindable)
        {
            return (IVisualElementRenderer)bindable.GetValue(RendererProperty);
        }

        public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value)
        {
            bindable.SetValue(RendererProperty, value);
        }

        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context) ?? new DefaultRenderer(context);
            renderer.SetElement(element);
            return renderer;
        }
    }

    public static class AndroidPlatform
    {
        // What Forms.Init(activity, bundle) does for the library: platform services, then the renderers and
        // dependencies that the loaded assemblies (and those given) export.
        public static void Init(Context context, params Assembly[] assemblies)
        {
            try
            {
                // Device.PlatformServices throws InvalidOperationException while it is unset, so
                // the services below are installed only when none exist yet.
                _ = Device.PlatformServices;
            }
            catch (InvalidOperationException)
            {
                Device.PlatformServices = new AndroidPlatformServices();
            }
            var registerDependency = typeof(DependencyService).GetMethods().First(m => m.Name == "Register" && m.GetGenericArguments().Length == 1);
            var implementor = typeof(DependencyAttribute).GetProperty("Implementor", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Concat(assemblies).Distinct())
            {
                // Only exported renderers and dependencies are registered here; Forms.Init also
                // registers other exported handlers, such as cell renderers and image source
                // handlers.
                foreach (var export in assembly.GetCustomAttributes<ExportRendererAttribute>())
                    Registrar.Registered.Register(export.ElementType, export.RendererType);
                foreach (var dependency in assembly.GetCustomAttributes<DependencyAttribute>())
                    registerDependency.MakeGenericMethod((Type)implementor.GetValue(dependency)).Invoke(null, null);
            }
        }

        private sealed class AndroidPlatformServices : IPlatformServices
        {
            /// <summary>
            /// IsInvokeRequired is fixed at false and RequestedTheme at Light here, whereas
            /// Android's services compare the current looper with the main one and read the
            /// system's night mode.
            /// </summary>
            public bool IsInvokeRequired => false;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => MainLooper.PostAtTime(action, MainLooper.Now);

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Action tick = null;
                tick = () =>
                {
                    if (callback())
                        MainLooper.PostAtTime(tick, MainLooper.Now + (long)interval.TotalMilliseconds);
                };
                MainLooper.PostAtTime(tick, MainLooper.Now + (long)interval.TotalMilliseconds);
            }

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            public Ticker CreateTicker() => throw new NotSupportedException("Forms animations are not part of the cards stand-in.");
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();
            public Color GetNamedColor(string name) => throw new NotSupportedException();
            public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => throw new NotSupportedException();
            public void QuitApplication() => throw new NotSupportedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        }
    }
}

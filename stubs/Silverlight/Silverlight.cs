// Stand-in for the Silverlight 2 runtime: the application and its plug-in's part, the elements and the
// XAML reader that App.xaml and Page.xaml use, embedded resources, the dispatcher and the browser page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public FrameworkElement RootVisual { get; set; }

        public event EventHandler<StartupEventArgs> Startup;

        public event EventHandler Exit;

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var root = XElement.Load(GetResourceStream(resourceLocator).Stream);
            new XamlReader(component, null).Apply(component, root);
        }

        // "/Assembly;component/path" names the resource "path" embedded in Assembly.
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            var parts = uriResource.OriginalString.TrimStart('/').Split(";component/");
            var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]);
            return stream == null ? null : new StreamResourceInfo(stream);
        }

        // The plug-in's part: it starts the application, passes input on to it and ends it.
        public void Start()
        {
            this.Input(() => this.Startup?.Invoke(this, new StartupEventArgs()));
        }

        public void Input(Action input)
        {
            try
            {
                input();
            }
            catch (Exception exception)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                this.UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }

        public void Stop()
        {
            this.Exit?.Invoke(this, EventArgs.Empty);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }

        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class ResourceDictionary : Dictionary<object, object>
    {
    }

    public class DependencyObject
    {
    }

    public class FrameworkElement : DependencyObject
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public ResourceDictionary Resources { get; } = new ResourceDictionary();

        public object FindName(string name)
        {
            return this.Names.GetValueOrDefault(name);
        }
    }

    public enum TextWrapping
    {
        NoWrap,
        Wrap
    }

    // Keeps its content's XAML, made anew for each data item.
    public class DataTemplate
    {
        internal XElement Content;

        /// <summary>
        /// LoadContent here takes the data item and turns each {Binding} into its value at once,
        /// unlike Silverlight's parameterless LoadContent, whose bindings follow the DataContext
        /// afterwards.
        /// </summary>
        public DependencyObject LoadContent(object dataItem)
        {
            return (DependencyObject)new XamlReader(null, dataItem).Create(this.Content);
        }
    }

    // Applies XAML to objects: elements, attributes, resources, names, events and bindings.
    internal class XamlReader
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        private readonly object component;
        private readonly object dataItem;

        public XamlReader(object component, object dataItem)
        {
            this.component = component;
            this.dataItem = dataItem;
        }

        public object Create(XElement element)
        {
            var spaces = element.Name.NamespaceName.StartsWith("clr-namespace:")
                ? new[] { element.Name.NamespaceName.Substring(14).Split(';')[0] }
                : new[] { "System.Windows", "System.Windows.Controls" };
            var type = spaces.SelectMany(space => AppDomain.CurrentDomain.GetAssemblies()
                .Select(assembly => assembly.GetType(space + "." + element.Name.LocalName)))
                .First(found => found != null);
            var value = Activator.CreateInstance(type);
            this.Apply(value, element);
            return value;
        }

        public void Apply(object target, XElement element)
        {
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                if (attribute.Name == X + "Name")
                {
                    ((FrameworkElement)this.component).Names[attribute.Value] = target;
                }
                else if (attribute.Name.Namespace != X)
                {
                    this.Set(target, attribute.Name.LocalName, attribute.Value);
                }
            }

            if (target is DataTemplate template)
            {
                template.Content = element.Elements().Single();
                return;
            }

            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                {
                    var property = target.GetType().GetProperty(child.Name.LocalName.Split('.')[1]);
                    var resources = (ResourceDictionary)property.GetValue(target);
                    foreach (var resource in child.Elements())
                    {
                        resources[resource.Attribute(X + "Key").Value] = this.Create(resource);
                    }
                }
                else if (target is StackPanel panel)
                {
                    panel.Children.Add((FrameworkElement)this.Create(child));
                }
                else
                {
                    ((UserControl)target).Content = (FrameworkElement)this.Create(child);
                }
            }
        }

        private void Set(object target, string name, string text)
        {
            var handler = target.GetType().GetEvent(name);
            if (handler != null)
            {
                handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, this.component, text));
                return;
            }

            var property = target.GetType().GetProperty(name);
            var words = text.Trim('{', '}').Split(' ');
            object value;
            if (text.StartsWith("{StaticResource "))
            {
                value = (this.component as FrameworkElement)?.Resources.GetValueOrDefault(words[1])
                    ?? Application.Current.Resources[words[1]];
            }
            else if (text.StartsWith("{Binding "))
            {
                var binding = new Binding(words[1]);
                value = property.PropertyType == typeof(Binding) ? binding : binding.ValueOf(this.dataItem);
            }
            else
            {
                value = property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, text) : Convert.ChangeType(text, property.PropertyType);
            }

            property.SetValue(target, value, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }
    }

    public class StackPanel : FrameworkElement
    {
        /// <summary>
        /// Background is a plain string here, unlike Silverlight, where it is a Brush.
        /// </summary>
        public string Background { get; set; }

        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";

        public TextWrapping TextWrapping { get; set; }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path)
        {
            this.Path = path;
        }

        public string Path { get; }

        internal object ValueOf(object source)
        {
            return source.GetType().GetProperty(this.Path).GetValue(source);
        }
    }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo
    {
        public StreamResourceInfo(Stream stream)
        {
            this.Stream = stream;
        }

        public Stream Stream { get; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>
        /// BeginInvoke runs the action at once on the calling thread, unlike Silverlight, which
        /// queues it to run later on the UI thread.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            action();
        }
    }
}

namespace System.Windows.Browser
{
    // The web page around the plug-in: it writes the scripts it is given to standard error.
    public class HtmlWindow
    {
        /// <summary>
        /// Eval only writes the script to standard error and returns null, unlike the browser,
        /// which runs the script and returns its result.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }

    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }
}

namespace System.Windows.Ink
{
    /// <summary>
    /// Stroke has no members here, unlike Silverlight's ink stroke, which holds its stylus points
    /// and drawing attributes.
    /// </summary>
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    /// <summary>
    /// Storyboard has no members here, so nothing can begin or stop an animation, unlike
    /// Silverlight's Storyboard.
    /// </summary>
    public class Storyboard
    {
    }
}

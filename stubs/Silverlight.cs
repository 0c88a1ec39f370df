// Stand-in for the Silverlight 4 runtime and SDK (System.Windows, System.Windows.Controls,
// System.Windows.Threading, System.Windows.Browser), which can't be had here: the members that
// RadGridViewCrash calls, a XAML loader behind Application.LoadComponent, and no renderer:
// Silverlight.Plugin shows the windows on a text screen.
namespace System.Windows
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Reflection;
	using System.Windows.Threading;
	using System.Xml.Linq;

	public class Application
	{
		public event EventHandler<StartupEventArgs> Startup;

		public event EventHandler Exit;

		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		public FrameworkElement RootVisual { get; set; }

		public static void LoadComponent(object component, Uri resourceLocator)
		{
			new XamlLoader(component).Load(resourceLocator.OriginalString.Split(";component/")[1]);
		}

		internal void RaiseStartup() => this.Startup?.Invoke(this, new StartupEventArgs());

		internal void RaiseExit() => this.Exit?.Invoke(this, EventArgs.Empty);

		internal bool RaiseUnhandledException(Exception exception)
		{
			var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
			this.UnhandledException?.Invoke(this, e);
			return e.Handled;
		}
	}

	public class StartupEventArgs : EventArgs
	{
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public Exception ExceptionObject { get; internal set; }

		public bool Handled { get; set; }
	}

	public class Deployment
	{
		public static Deployment Current { get; internal set; }

		public Dispatcher Dispatcher { get; } = new Dispatcher();
	}

	public class RoutedEventArgs : EventArgs
	{
	}

	public class FrameworkElement
	{
		internal readonly List<FrameworkElement> Children = new List<FrameworkElement>();

		internal Dictionary<string, object> Names = new Dictionary<string, object>();

		public event EventHandler<RoutedEventArgs> Loaded;

		public object FindName(string name) => this.Names.GetValueOrDefault(name);

		internal void RaiseLoaded()
		{
			this.Children.ForEach(child => child.RaiseLoaded());
			this.Loaded?.Invoke(this, new RoutedEventArgs());
		}

		// What the text screen shows after the element's name and type.
		internal virtual string Draw() => "";
	}

	public enum MessageBoxButton
	{
		OK,
	}

	public static class MessageBox
	{
		/// <summary>
		/// Writes one line and returns at once with no result; Silverlight's MessageBox.Show is
		/// modal and returns a MessageBoxResult.
		/// </summary>
		public static void Show(string messageBoxText, string caption, MessageBoxButton button)
		{
			Silverlight.Plugin.Current.Screen.WriteLine($"MessageBox \"{caption}\" [{button}]: {messageBoxText}");
		}
	}

	// Builds a component's element tree from its XAML, as Silverlight's XamlReader does.
	internal sealed class XamlLoader
	{
		private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

		private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

		private readonly object component;

		private readonly Dictionary<string, object> names = new Dictionary<string, object>();

		private readonly List<Action> bindings = new List<Action>();

		internal XamlLoader(object component)
		{
			this.component = component;
		}

		internal void Load(string resource)
		{
			using (var stream = this.component.GetType().Assembly.GetManifestResourceStream(resource))
			{
				this.Fill(this.component, XElement.Load(stream));
			}
			if (this.component is FrameworkElement root)
			{
				root.Names = this.names;
			}
			this.bindings.ForEach(binding => binding());
		}

		private object Create(XElement element)
		{
			var clrNamespaces = element.Name.NamespaceName == Presentation
				? new[] { "System.Windows", "System.Windows.Controls" }
				: new[] { element.Name.NamespaceName.Split(';')[0].Substring("clr-namespace:".Length) };
			var type = clrNamespaces
				.SelectMany(clrNamespace => new[] { this.component.GetType().Assembly, typeof(XamlLoader).Assembly }
					.Select(assembly => assembly.GetType(clrNamespace + "." + element.Name.LocalName)))
				.First(found => found != null);
			var created = Activator.CreateInstance(type);
			this.Fill(created, element);
			return created;
		}

		private void Fill(object target, XElement element)
		{
			var type = target.GetType();
			foreach (var attribute in element.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration && attribute.Name != X + "Class"))
			{
				var property = type.GetProperty(attribute.Name.LocalName);
				var handler = type.GetEvent(attribute.Name.LocalName);
				if (attribute.Name == X + "Name")
				{
					this.names[attribute.Value] = target;
				}
				else if (attribute.Value.StartsWith("{Binding "))
				{
					// The binding is read once, after the whole tree is built and named, and never
					// again; a Silverlight Binding follows its source property's change
					// notifications.
					this.bindings.Add(() => property.SetValue(target, this.Resolve(attribute.Value)));
				}
				else if (property != null)
				{
					// Only types that Convert.ChangeType handles can be set; Silverlight's XAML
					// parser also applies type converters for values such as thicknesses or
					// brushes.
					property.SetValue(target, property.PropertyType == typeof(object) ? attribute.Value : Convert.ChangeType(attribute.Value, property.PropertyType));
				}
				else if (handler != null)
				{
					var method = this.component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					handler.AddEventHandler(target, Delegate.CreateDelegate(handler.EventHandlerType, this.component, method));
				}
			}
			foreach (var child in element.Elements())
			{
				if (!child.Name.LocalName.Contains('.'))
				{
					((FrameworkElement)target).Children.Add((FrameworkElement)this.Create(child));
				}
				else if (type.GetProperty(child.Name.LocalName.Split('.')[1]) is PropertyInfo property && child.HasElements)
				{
					property.SetValue(target, this.Create(child.Elements().Single()));
				}
			}
		}

		// {Binding ElementName=source, Path=Property}
		private object Resolve(string binding)
		{
			var parts = binding.Substring("{Binding ".Length).TrimEnd('}').Split(',')
				.Select(part => part.Split('='))
				.ToDictionary(part => part[0].Trim(), part => part[1].Trim());
			var source = this.names[parts["ElementName"]];
			return source.GetType().GetProperty(parts["Path"]).GetValue(source);
		}
	}
}

namespace System.Windows.Threading
{
	using System.Collections.Generic;

	public class Dispatcher
	{
		internal readonly Queue<Action> Queue = new Queue<Action>();

		/// <summary>
		/// Only queues the action and returns nothing; Silverlight's BeginInvoke returns a
		/// DispatcherOperation and runs the action on the UI thread itself, while here Plugin
		/// drains the queue.
		/// </summary>
		public void BeginInvoke(Action action) => this.Queue.Enqueue(action);
	}
}

namespace System.Windows.Browser
{
	public static class HtmlPage
	{
		public static HtmlWindow Window { get; } = new HtmlWindow();
	}

	public sealed class HtmlWindow
	{
		// No script engine here: the page's script is shown on the screen.
		public void Eval(string code) => Silverlight.Plugin.Current.Screen.WriteLine("Eval: " + code);
	}
}

namespace System.Windows.Controls
{
	public class UserControl : FrameworkElement
	{
	}

	public class ChildWindow : FrameworkElement
	{
		private bool? dialogResult;

		public string Title { get; set; }

		public bool? DialogResult
		{
			get => this.dialogResult;
			set
			{
				this.dialogResult = value;
				Silverlight.Plugin.Current.Close(this);
			}
		}

		public void Show() => Silverlight.Plugin.Current.Open(this);
	}

	public class Grid : FrameworkElement
	{
	}

	public class Border : FrameworkElement
	{
	}

	public class TextBox : FrameworkElement
	{
		public string Text { get; set; } = "";

		internal override string Draw() => $" \"{this.Text}\"";
	}

	public class Button : FrameworkElement
	{
		public object Content { get; set; }

		public event EventHandler<RoutedEventArgs> Click;

		internal void RaiseClick() => this.Click?.Invoke(this, new RoutedEventArgs());

		internal override string Draw() => $" \"{this.Content}\"";
	}
}

// Stand-in for the browser's Silverlight plug-in: runs an Application against the site's address,
// keeps its open windows on a text screen, delivers clicks and runs the dispatcher's actions.
namespace Silverlight
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;

	public class Plugin
	{
		private readonly List<FrameworkElement> windows = new List<FrameworkElement>();

		private Application application;

		public Plugin(Uri site, TextWriter screen)
		{
			this.Site = site;
			this.Screen = screen;
			Current = this;
			Deployment.Current = new Deployment();
		}

		internal static Plugin Current { get; private set; }

		// The page's address, against which relative service addresses resolve.
		internal Uri Site { get; }

		internal TextWriter Screen { get; }

		public void Start(Application application)
		{
			this.application = application;
			this.Run(() =>
			{
				application.RaiseStartup();
				this.Open(application.RootVisual);
			});
		}

		public void Click(string name)
		{
			var button = this.windows.Select(window => window.FindName(name)).OfType<Button>().LastOrDefault();
			if (button == null)
			{
				this.Screen.WriteLine($"No button named {name} on the screen.");
				return;
			}
			this.Run(button.RaiseClick);
		}

		public void Stop() => this.application.RaiseExit();

		internal void Open(FrameworkElement window)
		{
			this.windows.Add(window);
			window.RaiseLoaded();
		}

		internal void Close(ChildWindow window)
		{
			this.windows.Remove(window);
			this.Screen.WriteLine($"{window.Title} closed, DialogResult {window.DialogResult}");
		}

		/// <summary>
		/// Runs the action, then every action on the dispatcher's queue, including ones queued
		/// meanwhile, and then draws the screen; Silverlight's dispatcher instead runs queued work
		/// later on the UI thread.
		/// </summary>
		private void Run(Action action)
		{
			this.Call(action);
			while (Deployment.Current.Dispatcher.Queue.TryDequeue(out var next))
			{
				this.Call(next);
			}
			this.Draw();
		}

		private void Call(Action action)
		{
			try
			{
				action();
			}
			catch (Exception exception)
			{
				if (!this.application.RaiseUnhandledException(exception))
				{
					throw;
				}
			}
		}

		private void Draw()
		{
			foreach (var window in this.windows)
			{
				this.Screen.WriteLine($"[{(window as ChildWindow)?.Title ?? window.GetType().Name}]");
				foreach (var named in window.Names)
				{
					this.Screen.WriteLine($"  {named.Key}: {named.Value.GetType().Name}{(named.Value as FrameworkElement)?.Draw()}");
				}
			}
		}
	}
}

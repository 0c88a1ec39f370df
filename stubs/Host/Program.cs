// The short example that does the Silverlight plug-in's part for RadGridViewCrash: creates the App
// against the site's address in the first argument, starts it, and clicks the button whose x:Name
// stands on each line of standard input; the end of input ends the application.
namespace Host
{
	using System;
	using RadGridViewCrash;
	using Silverlight;

	public static class Program
	{
		public static void Main(string[] args)
		{
			var plugin = new Plugin(new Uri(args[0]), Console.Out);
			plugin.Start(new App());
			for (var line = Console.ReadLine(); line != null; line = Console.ReadLine())
			{
				plugin.Click(line.Trim());
			}
			plugin.Stop();
		}
	}
}

/*
 * Hosts TestDomainService at the address in the first argument, else a loopback default, prints
 * its .svc address (the type's full name, dots as dashes) and serves until stopped.
 */
namespace RadGridViewCrash.Web
{
	using System;
	using System.ServiceModel.DomainServices.Hosting;
	using RadGridViewCrash.Web.Models;

	public static class Program
	{
		// Serves TestDomainService at the address in the first argument until stopped.
		public static void Main(string[] args)
		{
			var address = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:5080/");
			using (var host = new DomainServiceHost(typeof(TestDomainService), address))
			{
				Console.WriteLine($"TestDomainService at {address}RadGridViewCrash-Web-Models-TestDomainService.svc; Ctrl+C stops.");
				host.Run();
			}
		}
	}
}

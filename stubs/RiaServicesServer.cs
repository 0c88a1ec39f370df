// Stand-in for the WCF RIA Services server library (System.ServiceModel.DomainServices.Server) and
// for IIS hosting its '.svc': an HttpListener that answers '<address><service>.svc/json/<query>'
// with the query's results as JSON in the shape of QueryResult<T> (RootResults, TotalCount).
namespace System.ServiceModel.DomainServices.Server
{
	using System.Collections;
	using System.Reflection;

	public abstract class DomainService
	{
		// Null when the service has no query of that name.
		internal IEnumerable Query(string queryName)
		{
			var method = this.GetType().GetMethod(queryName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			return (IEnumerable)method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

namespace System.ServiceModel.DomainServices.Hosting
{
	using System.Linq;
	using System.Net;
	using System.ServiceModel.DomainServices.Server;
	using System.Text;
	using System.Text.Json;

	public sealed class DomainServiceHost : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();

		private readonly Type serviceType;

		private readonly string queryPath;

		public DomainServiceHost(Type serviceType, Uri address)
		{
			this.serviceType = serviceType;
			this.queryPath = address.AbsolutePath + serviceType.FullName.Replace('.', '-') + ".svc/json/";
			this.listener.Prefixes.Add(address.ToString());
			this.listener.Start();
		}

		// Answers one request after another until disposed.
		public void Run()
		{
			// This stub answers one request at a time on the calling thread, while real hosting
			// serves requests concurrently.
			while (true)
			{
				var context = this.listener.GetContext();
				var path = context.Request.Url.AbsolutePath;
				int status;
				string body;
				try
				{
					var service = (DomainService)Activator.CreateInstance(this.serviceType);
					var results = path.StartsWith(this.queryPath) ? service.Query(path.Substring(this.queryPath.Length))?.Cast<object>().ToList() : null;
					(status, body) = results == null
						? (404, "No query at " + path)
						: (200, JsonSerializer.Serialize(new { RootResults = results, TotalCount = results.Count }));
				}
				catch (Exception exception)
				{
					(status, body) = (500, exception.Message);
				}
				context.Response.StatusCode = status;
				context.Response.ContentType = status == 200 ? "application/json" : "text/plain";
				context.Response.Close(Encoding.UTF8.GetBytes(body), false);
			}
		}

		public void Dispose() => this.listener.Close();
	}
}

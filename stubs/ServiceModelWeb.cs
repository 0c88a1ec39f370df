// Stand-in for System.ServiceModel.Web's WebGetAttribute, which no package serves on .NET: it marks
// a contract's query as answered to an HTTP GET, as WebDomainClient sends every query.
namespace System.ServiceModel.Web
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class WebGetAttribute : Attribute
	{
	}
}

/*
 * Runs App against a live TestDomainService and checks what the plug-in writes to its StringWriter
 * screen: each test starts App, may click buttons by name, and asserts on the drawn windows and
 * lines. Two tests make the load fail, by a port with no listener or by hiding the data file, and
 * expect the error in a "Load Error" message box.
 */
namespace RadGridViewCrash.Tests
{
	using System;
	using System.IO;
	using System.Net;
	using System.Net.Sockets;
	using System.ServiceModel.DomainServices.Hosting;
	using System.Threading.Tasks;
	using System.Windows;
	using RadGridViewCrash.Web.Models;
	using Silverlight;
	using Xunit;

	// Each test starts TestDomainService on a free loopback port and App through the plug-in's part.
	public class AppTests : IDisposable
	{
		private readonly StringWriter screen = new StringWriter();

		private readonly Uri site = new Uri($"http://127.0.0.1:{FreePort()}/");

		private readonly DomainServiceHost host;

		public AppTests()
		{
			this.host = new DomainServiceHost(typeof(TestDomainService), this.site);
			Task.Run(this.host.Run);
		}

		/// <summary>
		/// Closing the listener makes the Run loop's pending GetContext throw, which ends the
		/// background task started in the constructor.
		/// </summary>
		public void Dispose() => this.host.Dispose();

		[Fact]
		public void StartOpensGridHostWithTheCompaniesOfTheDataFile()
		{
			new Plugin(this.site, this.screen).Start(new App());

			// Rows come from App_Data/Companies.json with children counted by the service:
			// companies 2 and 3 name 1 as parent, so row 1 shows 2 and 2,3; a null ParentCompanyID
			// prints as an empty cell.
			Assert.Contains(@"[GridHost]
  LayoutRoot: Grid
  SearchBorder: Border
  SearchGrid: Grid
  txtSearch: TextBox """"
  companySearchResultDomainDataSource: DomainDataSource
  RadGridView1: RadGridView
    Address | ChildCompanies | ChildCompanyIDs | City | CompanyID | CompanyName | Country | ParentCompanyID | ZipCode
    12 Harbour Road | 2 | 2,3 | Seattle | 1 | Northwind Traders | USA |  | 98101
    4 Mill Street | 0 |  | Boston | 2 | Northwind East | USA | 1 | 02108
    20 Kingsway | 1 | 4 | London | 3 | Northwind Europe | UK | 1 | WC2B 6NH
    Drottninggatan 5 | 0 |  | Stockholm | 4 | Northwind Nordic | Sweden | 3 | 111 51
    1 Main Street | 0 |  | Toronto | 5 | Contoso Pharmaceuticals | Canada |  | M5H 2N2
  CancelButton: Button ""Cancel""
  OKButton: Button ""OK""
".ReplaceLineEndings(), this.screen.ToString());
		}

		[Theory]
		[InlineData("OKButton", "True")]
		[InlineData("CancelButton", "False")]
		public void OkAndCancelSetDialogResultAndCloseTheWindow(string button, string dialogResult)
		{
			var plugin = new Plugin(this.site, this.screen);
			plugin.Start(new App());
			plugin.Click(button);

			// Splitting on the close line gives exactly two parts only when it was written once;
			// the second part, drawn after the click, must not list GridHost.
			var afterClick = this.screen.ToString().Split("GridHost closed, DialogResult " + dialogResult + Environment.NewLine);
			Assert.Equal(2, afterClick.Length);
			Assert.DoesNotContain("[GridHost]", afterClick[1]);
		}

		[Fact]
		public void LoadErrorWithNoSiteShowsAMessageBoxAndTheAppGoesOn()
		{
			// Another free port with no host behind it, so the load's GET is refused.
			var plugin = new Plugin(new Uri($"http://127.0.0.1:{FreePort()}/"), this.screen);
			plugin.Start(new App());
			plugin.Click("OKButton");

			Assert.Contains("MessageBox \"Load Error\" [OK]: System.Net.Http.HttpRequestException: Connection refused", this.screen.ToString());
			Assert.Contains("RadGridView1: RadGridView (no rows)", this.screen.ToString());
			Assert.Contains("GridHost closed, DialogResult True", this.screen.ToString());
		}

		[Fact]
		public void LoadErrorWhenTheServiceFailsShowsItsMessage()
		{
			var dataFile = Path.Combine(AppContext.BaseDirectory, "App_Data", "Companies.json");
			// Without the file the service's read throws, the host answers 500 with that message,
			// and the client throws it as HttpRequestException; finally puts the file back even if
			// Start throws.
			File.Move(dataFile, dataFile + ".away");
			try
			{
				new Plugin(this.site, this.screen).Start(new App());
			}
			finally
			{
				File.Move(dataFile + ".away", dataFile);
			}

			Assert.Contains($"MessageBox \"Load Error\" [OK]: System.Net.Http.HttpRequestException: Could not find file '{dataFile}'.", this.screen.ToString());
		}

		[Fact]
		public void UnhandledExceptionIsReportedToThePage()
		{
			var plugin = new Plugin(this.site, this.screen);
			// Queued before Start, so it runs right after startup's action within the same Run;
			// GridHost still being drawn shows the exception was handled and the plug-in went on.
			Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("A \"quoted\" C:\\path\r\nand a second line"));
			plugin.Start(new App());

			Assert.Contains(@"Eval: throw new Error(""Unhandled Error in Silverlight Application A 'quoted' C:\\path\nand a second line   at ", this.screen.ToString());
			Assert.Contains("[GridHost]", this.screen.ToString());
		}

		private static int FreePort()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}

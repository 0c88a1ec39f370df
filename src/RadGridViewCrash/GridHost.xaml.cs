/*
 * A child dialog whose OK and Cancel handlers close it by setting DialogResult to true or false.
 * When a data load reports an error, the full error text is shown in a message box.
 */
namespace RadGridViewCrash
{
	using System.Windows; 
	using System.Windows.Controls;
	using Telerik.Windows.Controls;

	public partial class GridHost : ChildWindow
	{        
		public GridHost()
		{
			this.InitializeComponent();
		}

		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}

		private void companySearchResultDomainDataSource_LoadedData(object sender, System.Windows.Controls.LoadedDataEventArgs e)
		{
			if (e.HasError)
			{
				System.Windows.MessageBox.Show(e.Error.ToString(), "Load Error", System.Windows.MessageBoxButton.OK);
				// Marks the error as handled so the load failure is not raised further.
				e.MarkErrorAsHandled(); 
			}
		}
	}
}

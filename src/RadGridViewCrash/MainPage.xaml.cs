/*
 * A root page that creates and shows a new GridHost dialog each time its Loaded handler runs.
 */
namespace RadGridViewCrash
{
	using System.Windows;
	using System.Windows.Controls;

	public partial class MainPage : UserControl
	{
		public MainPage()
		{
			InitializeComponent();
		}

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            GridHost gridHost = new GridHost();
            gridHost.Show();
        }
    }
}

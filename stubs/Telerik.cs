// Stand-in for Telerik's RadGridView (Telerik.Windows.Controls.GridView): shows its ItemsSource
// on the text screen as a table, a column per property of the item type and a row per item.
namespace Telerik.Windows.Controls
{
	using System.Collections;
	using System.Linq;
	using System.Windows;

	public class RadGridView : FrameworkElement
	{
		public IEnumerable ItemsSource { get; set; }

		internal override string Draw()
		{
			var items = this.ItemsSource?.Cast<object>().ToList();
			if (items == null || items.Count == 0)
			{
				return " (no rows)";
			}
			var columns = items[0].GetType().GetProperties();
			var rows = items.Select(item => string.Join(" | ", columns.Select(column => Cell(column.GetValue(item)))));
			return string.Concat(new[] { string.Join(" | ", columns.Select(column => column.Name)) }.Concat(rows).Select(row => "\n    " + row));
		}

		private static object Cell(object value) => value is IEnumerable values && !(value is string) ? string.Join(",", values.Cast<object>()) : value;
	}
}

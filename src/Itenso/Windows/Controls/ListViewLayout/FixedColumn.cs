using System.Windows;
using System.Windows.Controls;

namespace Itenso.Windows.Controls.ListViewLayout
{

	/// <summary>
	/// Attached property for a grid view column with fixed width. When this attached property is supplied, the column's width
	/// will not be modified.
	/// </summary>
	public sealed class FixedColumn : LayoutColumn
	{

		/// <summary>
		/// the fixed column attached property
		/// </summary>
		public static readonly DependencyProperty WidthProperty = DependencyProperty.RegisterAttached("Width",
			typeof(double), typeof(FixedColumn));

		/// <summary>
		/// utility constructor
		/// </summary>
		private FixedColumn()
		{
		}

		/// <summary>
		/// Gets the width for a <seealso cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj"> the dependency object </param>
		/// <returns> the width </returns>
		public static double GetWidth(DependencyObject obj)
		{
			// An unset value returns the registered default of 0.0, so use IsFixedColumn to tell
			// "unset" apart from a width of zero.
			return (double)obj.GetValue(WidthProperty);
		}

		/// <summary>
		/// Sets the width for a <seealso cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj"> the dependency object </param>
		/// <param name="width"> the width </param>
		public static void SetWidth(DependencyObject obj, double width)
		{
			// This stores a local value, which is exactly what IsFixedColumn and GetFixedWidth
			// detect.
			obj.SetValue(WidthProperty, width);
		}

		/// <summary>
		/// Determines whether there is a fixed width associated with the specified column.
		/// </summary>
		/// <param name="column"> the column </param>
		/// <returns> whether there is a fixed width associated with the column </returns>
		public static bool IsFixedColumn(GridViewColumn column)
		{
			// A null column counts as not fixed instead of throwing.
			if (column == null)
			{
				return false;
			}

			return HasPropertyValue(column, WidthProperty);
		}

		/// <summary>
		/// Determines the fixed width of a column.
		/// </summary>
		/// <param name="column"> the column </param>
		/// <returns> the width </returns>
		public static double? GetFixedWidth(GridViewColumn column)
		{
      // A null column throws ArgumentNullException here, unlike IsFixedColumn.
      return GetColumnWidth(column, WidthProperty);
    }

		/// <summary>
		/// Applies the specified width to the column.
		/// </summary>
		/// <param name="gridViewColumn"> the column </param>
		/// <param name="width"> the width to set </param>
    /// <returns> returns the gridViewColumn </returns>
    public static GridViewColumn ApplyWidth(GridViewColumn gridViewColumn, double width)
    {
      // This sets the attached FixedColumn.Width, which marks the column as fixed, not
      // GridViewColumn.Width. The column is returned so calls can be chained.
      SetWidth(gridViewColumn, width);
      return gridViewColumn;
    }

	}

}

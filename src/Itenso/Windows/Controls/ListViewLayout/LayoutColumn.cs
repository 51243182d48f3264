using System;
using System.Windows;
using System.Windows.Controls;

namespace Itenso.Windows.Controls.ListViewLayout
{

	/// <summary>
	/// Base class for layout columns.
	/// </summary>
	public abstract class LayoutColumn
	{

		/// <summary>
		/// A utility routine that determines whether the column has a dependency property value for the specified
		/// dependency property.
		/// </summary>
		/// <param name="column"> the column </param>
		/// <param name="dp"> the dependency property </param>
		/// <returns> whether the column has a dependency property value for the specified dependency property </returns>
		protected static bool HasPropertyValue(GridViewColumn column, DependencyProperty dp)
		{
			// This throws on a null column, whereas FixedColumn.IsFixedColumn checks for null
			// first and returns false.
			if (column == null)
			{
				throw new ArgumentNullException("column");
			}

			// Only a local value counts. When nothing is set locally this returns
			// DependencyProperty.UnsetValue, and a binding returns an expression; neither matches
			// the property type, so the result is false.
			var value = column.ReadLocalValue(dp);
			if (value != null && value.GetType() == dp.PropertyType)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// A utility routine that gets column width as double value.
		/// </summary>
		/// <param name="column"> the column </param>
		/// <param name="dp"> the dependency property </param>
		/// <returns> the width value, or null if not defined </returns>
		protected static double? GetColumnWidth(GridViewColumn column, DependencyProperty dp)
		{
			if (column == null)
			{
				throw new ArgumentNullException("column");
			}

			var value = column.ReadLocalValue(dp);
			// Same rule as HasPropertyValue, so an unset or bound width gives null.
			if (value != null && value.GetType() == dp.PropertyType)
			{
				// The unboxing is valid only because the type check passed and the property type
				// is double.
				return (double)value;
			}

			return null;
		}

	}

}

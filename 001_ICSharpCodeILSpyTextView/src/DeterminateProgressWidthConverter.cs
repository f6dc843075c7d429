/*
 * Gives the filled width of a progress bar as three quarters of its value when progress is
 * determinate and positive, and NaN otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Avalonia.Data.Converters;

namespace ICSharpCode.ILSpy.TextView
{
	/// <summary>
	/// Converter for the determinate progress bar.
	/// Takes as input the .Value and .IsIndeterminate properties of ProgressBar;
	/// returns the width for the green portion.
	/// </summary>
	public sealed class DeterminateProgressWidthConverter : IMultiValueConverter
	{
		public static readonly DeterminateProgressWidthConverter Instance = new DeterminateProgressWidthConverter();
		const double Fraction = 0.75;

		public object Convert(IList<object?> values, Type targetType, object? parameter, CultureInfo culture)
		{
			// Any other input, such as a wrong count or a value that is not a double, falls
			// through to NaN.
			if (values.Count == 2
				&& values[0] is double value
				&& values[1] is bool isIndeterminate)
			{
				// For example, Value 40 with IsIndeterminate false gives 30, while Value 0 gives
				// NaN.
				if (!isIndeterminate && value > 0)
					return value * Fraction;
			}
			return double.NaN;
		}
	}
}

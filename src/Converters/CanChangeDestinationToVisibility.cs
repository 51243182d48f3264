namespace IXVEVO.DeliveryAndStatus.Desktop.App.Converters
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities;
    using IXVEVO.Models.DeliveryAndStatus.Interfaces;

    /// <summary>
    /// Provides a means of converting a Content Job State into a visibility.
    /// </summary>
    public class CanChangeDestinationToVisibility : IValueConverter
    {
        #region Methods

        /// <summary>Converts a value.</summary>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility visibility = Visibility.Collapsed;
            // A null value, or one that is not a ContentJobState, is treated as Unknown, so it is
            // visible only if Unknown maps to one of the statuses below.
            ContentJobState jobState = (value as ContentJobState?) ?? ContentJobState.Unknown;
            ViewJobStatus viewJobState = ContentJobStateEx.ToViewStatus(jobState);

            // Only these view statuses show the destination control. Every other status, including
            // a new enum member, stays collapsed.
            switch (viewJobState)
            {
                case ViewJobStatus.User_Interaction_Required:
                case ViewJobStatus.Error_Retrying:
                case ViewJobStatus.Confirm_Storefront_Delivery:
                case ViewJobStatus.Error_LicenseCorrupted:
                case ViewJobStatus.Device_Not_Registered:
                case ViewJobStatus.LicenseExpired:
                    visibility = Visibility.Visible;
                    break;
            }

            return visibility;
        }

        /// <summary>The convert back.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Convert Back not supported by this converter");
        }
        #endregion Methods
    }
}

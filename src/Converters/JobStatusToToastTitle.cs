namespace IXVEVO.DeliveryAndStatus.Desktop.App.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using Properties;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities;

    /// <summary>
    /// Defines a <see href="IValueConverter"/> for converting a given <see cref="ViewJobStatus"/>
    /// into a string to be used as the Toast Title.
    /// </summary>
    public class JobStatusToToastTitle : IValueConverter
    {
        #region Methods

        /// <summary>Converts a value.</summary>
        /// <returns>A converted value.If the method returns null, the valid null value is used.</returns>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a ViewJobStatus returns this prefix with nothing appended.
            string displayString = "? BAD STATE: ";
            if (value is ViewJobStatus)
            {
                var jobStatus = (ViewJobStatus)(value);
                displayString = displayString + jobStatus;
                switch (jobStatus)
                {
                    // Only these two statuses use per-status titles. Their key is the
                    // ToastTitleText part, the member name, then the Text part. A missing resource
                    // gives null.
                    case ViewJobStatus.Released:
                    case ViewJobStatus.Ready_with_Rightsfile:
                        displayString = Resources.ResourceManager.GetString(
                                        string.Format("{0}{1}{2}", ResourceKeyParts.ToastTitleText, jobStatus, ResourceKeyParts.Text));
                        break;
                    // This status takes the job-status text as its title, not the toast-title
                    // resource the others use.
                    case ViewJobStatus.Confirm_Storefront_Delivery:
                        displayString = Resources.JobStatusUserInteractionRequiredText;
                        break;
                    // These cases give the same title as the default branch, so any status not
                    // listed above gets the user-interaction title.
                    case ViewJobStatus.Error_Retrying:
                    case ViewJobStatus.Error_LicenseCorrupted:
                    case ViewJobStatus.Confirm_Windows_Color_Profile_Install:
                        displayString = Resources.ToastTitleUserInteractionRequiredText;
                        break;
                    default:
                        displayString = Resources.ToastTitleUserInteractionRequiredText;
                        break;
                }
            }

            return displayString;
        }

        /// <summary>The convert back.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Convert Back not supported");
        }
        #endregion Methods
    }
}

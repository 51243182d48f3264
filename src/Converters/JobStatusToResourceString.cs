namespace IXVEVO.DeliveryAndStatus.Desktop.App.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    using Properties;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Utilities;

    /// <summary>
    /// Defines a <see href="IValueConverter"/> for converting a given <see cref="ViewJobStatus"/>
    /// into a string that represents the translation for that job state.
    /// </summary>
    public class JobStatusToResourceString : IValueConverter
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
            // This fallback text is returned only when the value is not a ViewJobStatus. A null
            // value shows just the prefix.
            string displayString = "? BAD JOB STATUS: " + (value ?? String.Empty);
            if (value is ViewJobStatus)
            {
                var jobStatus = (ViewJobStatus)(value);
               
                // This status uses a fixed resource instead of a key built from its name.
                if (jobStatus == ViewJobStatus.Confirm_Windows_Color_Profile_Install)
                {
                    displayString = Resources.ConfirmColorProfileInstallText;
                }
                else
                {
                    // The key is the JobStateText part, the enum member's name, then the Text
                    // part. Renaming a member therefore changes the key. ResourceManager returns
                    // null for a missing key.
                    displayString = Resources.ResourceManager.GetString(
                                    string.Format("{0}{1}{2}", ResourceKeyParts.JobStateText, jobStatus, ResourceKeyParts.Text));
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

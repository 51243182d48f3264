namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using System.Reflection;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
    using IXVEVO.Models.Core;

    /// <summary>
    /// What the About box shows.
    /// </summary>
    public class AboutViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AboutViewModel"/> class.
        /// </summary>
        /// <param name="resources">The App's resources.</param>
        public AboutViewModel(IViewModelResources resources)
        {
            Validator.ThrowIfNull(resources, "resources");
            ProductName = resources.GetString("AboutProductNameText");
            Copyright = resources.GetString("AboutCopyrightText");
            Version = (Assembly.GetEntryAssembly() ?? typeof(AboutViewModel).Assembly).GetName().Version.ToString();
        }

        /// <summary>Gets the product name.</summary>
        public string ProductName { get; private set; }

        /// <summary>Gets the version of the running program (of this assembly where there is no entry assembly).</summary>
        public string Version { get; private set; }

        /// <summary>Gets the copyright notice.</summary>
        public string Copyright { get; private set; }
    }
}

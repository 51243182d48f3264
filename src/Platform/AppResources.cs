using System.Drawing;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using IXVEVO.DeliveryAndStatus.Desktop.App.Properties;
using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

namespace IXVEVO.DeliveryAndStatus.Desktop.App.Platform
{
    /// <summary>
    /// Retrieves resources in this assembly
    /// </summary>
    [Export(typeof (IViewModelResources))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AppResources : IViewModelResources
    {
        [ImportingConstructor]
        public AppResources()
        {
        }

        /// <summary>
        /// Gets a string from the resource file by key
        /// </summary>
        /// <param name="key">The resource name</param>
        /// <returns>The resource content as a string</returns>
        public string GetString(string key)
        {
            // ResourceManager returns null for an unknown key. A missing, empty or whitespace-only
            // entry becomes "??", so callers never get null and a gap shows up in the UI.
            var resource = Resources.ResourceManager.GetString(key);
            return string.IsNullOrWhiteSpace(resource) ? "??" : resource;
        }

        /// <summary>
        /// Gets a bitmap from the resource file by key
        /// </summary>
        /// <param name="key">The resource bitmap name</param>
        /// <returns>The resource content as a bitmap</returns>
        public Bitmap GetBitmap(string key)
        {
            // An unknown key gives null, and the cast passes null through. A resource of another
            // type throws InvalidCastException.
            return (Bitmap)Resources.ResourceManager.GetObject(key);
        }
    }
}

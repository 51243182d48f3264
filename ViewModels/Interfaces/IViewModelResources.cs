namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces
{
    using System.Drawing;

    /// <summary>
    /// The App's localized resources.
    /// </summary>
    public interface IViewModelResources
    {
        /// <summary>Gets a string by key.</summary>
        string GetString(string key);

        /// <summary>Gets a bitmap by key.</summary>
        Bitmap GetBitmap(string key);
    }
}

namespace IXVEVO.DeliveryAndStatus.Tests
{
    using System.Drawing;

    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

    /// <summary>
    /// Resources whose every string is its key in brackets, so a test sees which key was read.
    /// </summary>
    internal class TestResources : IViewModelResources
    {
        public string GetString(string key)
        {
            return "[" + key + "]";
        }

        public Bitmap GetBitmap(string key)
        {
            return null;
        }
    }
}

namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    /// <summary>
    /// Interaction logic for CheckDeviceWindow.xaml
    /// </summary>
    public partial class CheckDeviceWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CheckDeviceWindow"/> class.
        /// </summary>
        public CheckDeviceWindow()
        {
            this.InitializeComponent();
        }
    }
}

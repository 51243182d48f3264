namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    /// <summary>
    /// Interaction logic for JetAdvantageLoginWindow.xaml
    /// </summary>
    public partial class JetAdvantageLoginWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JetAdvantageLoginWindow"/> class.
        /// </summary>
        public JetAdvantageLoginWindow()
        {
            this.InitializeComponent();
        }
    }
}

using IXVEVO.DeliveryAndStatus.Desktop.App.Properties;

namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
  /// <summary>
  /// Needed to standup a global info message from the data model in order to share string resources.
  /// </summary>
  public partial class WirelessDirectPassphraseWindow : UserPromptWindow
  {
    /// <summary>
    /// Create a user interaction experience.
    /// </summary>
    public WirelessDirectPassphraseWindow()
    {
      InitializeComponent();
      // Setting Owner here means PositionPrompt keeps this owner instead of assigning it again.
      Owner = System.Windows.Application.Current.MainWindow;
    }
  }
}

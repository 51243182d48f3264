using System.Windows;
using Hardcodet.Wpf.TaskbarNotification;

namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
  /// <summary>
  /// Save some steps in configuring the system tray icon by preconfiguring all XAML resources bundled into a singleton factory call.
  /// </summary>
  // ReSharper disable ClassNeverInstantiated.Global
  public class SystemTrayIcon : TaskbarIcon
  {
    /// <summary>
    /// Important to relate back to the XAML resource.
    /// We really can't reuse this header icon concept without our XAML DAT file.
    /// </summary>
    private const string DAS_NOTIFY_ICON_RES_KEY = "DasNotifyIconKey";

    /// <summary>
    /// Gets the icon from the application's XAML resources.
    /// </summary>
    /// <returns>Promotes system tray.</returns>
    public static SystemTrayIcon Create()
    {
      // Application.Current is null when there is no running WPF Application, so the resource
      // cannot be looked up.
      if (null == Application.Current)
      {
        throw new ResourceReferenceKeyNotFoundException("Can not key XAML resource at this time or bad key.", DAS_NOTIFY_ICON_RES_KEY);
      }

      // A missing key gives null here rather than an exception. Because this is a resource lookup,
      // every call returns the same instance rather than a new icon.
      return (SystemTrayIcon) Application.Current.Resources[DAS_NOTIFY_ICON_RES_KEY];
    }

  }
  // ReSharper restore ClassNeverInstantiated.Global
}

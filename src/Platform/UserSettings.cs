using System.ComponentModel.Composition;
using IXVEVO.DeliveryAndStatus.Desktop.App.Properties;
using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

namespace IXVEVO.DeliveryAndStatus.Desktop.App.Platform
{
  /// <summary>
  /// Session settable values runtime based.
  /// Persistable values are saved via Settings and therefor are in the App's project.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.Shared), Export(typeof (IUserSettings))]
  public class UserSettings : IUserSettings
  {
    /// <summary>
    /// Inject our services
    /// </summary>
    [ImportingConstructor]
    public UserSettings()
    {
    }


    /// <summary>
    /// Convenience method to hide enum boxing.
    /// </summary>
    public QueueViewingMode DeliveryQueueViewingMode
    {
      set
      {
        // The value is saved only when it changes, so setting the same mode again does not rewrite
        // the settings file.
        if (Settings.Default.ViewingState != (int) value)
        {
          Settings.Default.ViewingState = (int) value;
          // Every change is persisted at once rather than on exit.
          Settings.Default.Save();
        }
      }
      // The cast is unchecked, so a stored integer with no matching member comes back as an
      // unnamed QueueViewingMode value.
      get { return (QueueViewingMode) Settings.Default.ViewingState; }
    }


    /// <summary>
    /// Derived from PauseAllDeliveries that allows us to hide the toggle effect.
    /// This class can hide the state change.
    /// </summary>
    public bool IsPauseAllDeliveries
    {
      set
      {
        // As with the viewing mode, the setting is saved only when the value actually changes.
        if (Settings.Default.PauseAllDeliveries != value)
        {
          Settings.Default.PauseAllDeliveries = value;
          Settings.Default.Save();
        }
      }
      get { return Settings.Default.PauseAllDeliveries; }
    }
  }
}

using System.ComponentModel.Composition;
using System.Windows;
using IXVEVO.DeliveryAndStatus.Desktop.App.Interfaces;
using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;
using IXVEVO.Models.EndPoints;
using IXVEVO.Models.EndPoints.Interfaces;

namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
  /// <summary>
  /// UX/UI specific class that follows the MVVM design pattern.
  /// </summary>
  [Export(typeof (IUserPromptPresenter)), PartCreationPolicy(CreationPolicy.NonShared)]
  public class UserPromptPresenter: IUserPromptPresenter
  {
    /// <summary>
    /// Current prompt dialog that is active. If the window pointer object is null then ignore. 
    /// This means that there is no user prompt active at the time.
    /// </summary>
    private Window _activePrompt = null;


    /// <summary>
    /// Need to centrally manage user input dialogs that require shared resources such as XAML resources.
    /// This injected service will scope all the specific dialog interactions with the user but through a single point of management.
    /// </summary>
    [ImportingConstructor]
    public UserPromptPresenter()
    {
    }


    /// <summary>
    /// Needs to be threaded globally to properly manage user prompt interaction with MVVM invoked clients.
    /// </summary>
    public bool IsUserPromptActive
    {
      // True only while Show is blocked in ShowDialog, because _activePrompt is set just before
      // the dialog opens and cleared once it returns.
      get { return null != _activePrompt; }
    }


    /// <summary>
    /// Centrally show user specific XAML based dialogs based on the model and endpoint type that led to the user needing to physically provide input.
    /// </summary>
    /// <param name="jobViewModel">The model who's endpoint is in a "User Attention Mode" and thus prompting the user as necessary to continue the delivery.</param>
    public bool Show(ContentJobViewModel jobViewModel)
    {
      bool success = false;

      // Null when no window matches the endpoint's condition, service type and state; then nothing
      // is shown and Show returns false.
      Window windowPrompt = CreateWindowPrompt(jobViewModel);
      if (null != windowPrompt)
      {
        // Stored before ShowDialog because ShowDialog blocks, and CloseActivePrompt needs the
        // reference while the dialog is open.
        _activePrompt = windowPrompt;
        PositionPrompt(windowPrompt);
 
        // ShowDialog returns bool?, and a null result counts as a failure just like false.
        if (windowPrompt.ShowDialog() ?? false)
        {
          success = true;
        }

        // Clearing this makes IsUserPromptActive false again and CloseActivePrompt a no-op.
        _activePrompt = null;
      }

      return success;
    }


    /// <summary>
    /// Forceably shut the active user prompt when implicitly needed.
    /// E.g. Its no longer relevant or interfering with the interaction with the user.
    /// </summary>
    public void CloseActivePrompt()
    {
      if (null != _activePrompt)
      {
        // Closing the window lets the ShowDialog call blocked in Show return.
        _activePrompt.Close();
      }
    }


    /// <summary>
    /// Assume that the prompt will be rendered as a copy of the owning UX/UI element.
    /// i.e. the main application's root view.
    /// This client side invoked window is no longer managed globaly or based on its lifespan.
    /// That is the client side code must take responsibility of opening and closing the window.
    /// </summary>
    /// <param name="window">The current existing user prompt to create a semi-modal experience covered by disabling all other non-related functionality.</param>
    private static void PositionPrompt(Window window)
    {
      if (null != window)
      {
        // A window that already set its Owner keeps it, as WirelessDirectPassphraseWindow does in
        // its constructor.
        if (null == window.Owner)
        {
          window.Owner = Application.Current.MainWindow;
        }
 
        Window owner = window.Owner;
 
        // Centres on the owner using the Width and Height properties, not ActualWidth. For
        // example, owner Left 100 and Width 800 with a window Width of 400 gives Left = 100 + 400
        // - 200 = 300.
        double xOffset = owner.Width / 2;
        double xDelta = window.Width / 2;
        window.Left = owner.Left + xOffset - xDelta;
 
        // Vertical centring works the same way: owner Top 50 and Height 600 with a window Height
        // of 300 gives Top = 50 + 300 - 150 = 200.
        double yOffset = owner.Height / 2;
        double yDelta = window.Height / 2;
        window.Top = owner.Top + yOffset - yDelta;

        // Overrides whatever WindowStyle the window's XAML declared.
        window.WindowStyle = WindowStyle.SingleBorderWindow;
      }
    }


    /// <summary>
    /// Check if the requesting data source model is relevant and can be appropriately met with a window.
    /// If so, create the window and initialize it.
    /// </summary>
    /// <param name="jobViewModel">The requesting model that may have a unique and relevant user UX/UI interaction.</param>
    private Window CreateWindowPrompt(ContentJobViewModel jobViewModel)
    {
      Window promptWindow = null;
      IUserPromptDataContext windowDataContext = null;

      // An endpoint in the Error condition always gets the device check, whatever its service
      // type.
      if (EndPointCondition.Error == jobViewModel.JobModel.JobDelivery.EndPoint.Status.Condition)
      {
        windowDataContext = CheckDeviceViewModel.Create(jobViewModel.JobModel.JobDelivery.EndPoint);
        promptWindow = new CheckDeviceWindow {DataContext = windowDataContext};
      }
      else
      {
        // Service types match as exact, case-sensitive strings, and an unlisted type produces no
        // window.
        switch (jobViewModel.JobModel.JobDelivery.ServiceType)
        {
          case "EPrintCloudPin":
          case "PPLService":
            windowDataContext = CloudPinRegistrationViewModel.Create(jobViewModel, RegistrationInputMode.CredentialsOrPin);
            promptWindow = new CloudRegistrationWindow {DataContext = windowDataContext};
            break;

          // This uses the same window as cloud PIN registration, but in DeviceCode input mode.
          case "EnterprisePPLService":
            windowDataContext = CloudPinRegistrationViewModel.Create(jobViewModel, RegistrationInputMode.DeviceCode);
            promptWindow = new CloudRegistrationWindow {DataContext = windowDataContext};
            break;

          case "WirelessDirect":
            // WirelessDirect prompts only in these two states, and any other state leaves the
            // window null.
            if (EndPointState.NeedsPassphrase == jobViewModel.JobModel.JobDelivery.EndPoint.Status.State)
            {
              windowDataContext = 
                WirelessDirectPassphraseViewModel.Create(jobViewModel.JobModel.JobDelivery.EndPoint, AppBootstrapper.MefContainer.GetExportedValue<IViewModelResources>());
              promptWindow = new WirelessDirectPassphraseWindow {DataContext = windowDataContext};
            }
            else if (EndPointState.IppsLogin == jobViewModel.JobModel.JobDelivery.EndPoint.Status.State)
            {
              // The as cast passes null when the endpoint does not implement IIPPSAuththenticate.
              windowDataContext = 
                IppsLoginViewModel.Create(jobViewModel.JobModel.JobDelivery.EndPoint as IXVEVO.Models.EndPoints.Interfaces.IIPPSAuththenticate, AppBootstrapper.MefContainer.GetExportedValue<IViewModelResources>());
              promptWindow = new IppsLoginWindow(false) { DataContext = windowDataContext };
            }
            break;

          case "JetAdvantage":
            windowDataContext = JetAdvantageLoginViewModel.Create(jobViewModel.JobModel.JobDelivery.EndPoint);
            promptWindow = new JetAdvantageLoginWindow {DataContext = windowDataContext};
            break;

          // Unlike WirelessDirect, IPPPrinter always shows the login, whatever the endpoint state.
          case "IPPPrinter":
            windowDataContext =
                IppsLoginViewModel.Create(jobViewModel.JobModel.JobDelivery.EndPoint as IXVEVO.Models.EndPoints.Interfaces.IIPPSAuththenticate, AppBootstrapper.MefContainer.GetExportedValue<IViewModelResources>());
            promptWindow = new IppsLoginWindow(false) { DataContext = windowDataContext };
            break;
        }
      }

      return promptWindow;
    }
  }
}

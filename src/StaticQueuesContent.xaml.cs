/*
 * Code-behind for a content control that lists local print queues. It binds to a
 * StaticQueuesViewModel over the local print server, and choosing a queue from a menu opens that
 * queue's printer settings through a QueueSettingsPresenter; an error box appears if the settings
 * cannot be shown. It also opens the About box.
 */
namespace IXVEVO.DeliveryAndStatus.Desktop.App
{
    using System.Windows;
    using System.Windows.Controls;

    using IXVEVO.DeliveryAndStatus.Desktop.Models.Print;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces;

    using MessageBox = System.Windows.MessageBox;

    /// <summary>
    /// Interaction logic for StaticQueuesContent.xaml
    /// </summary>
    public partial class StaticQueuesContent
    {
        #region data members

        /// <summary>
        /// Kept for the lifetime of the control, so a queue whose settings are already open is
        /// brought to the foreground instead of being opened again.
        /// </summary>
        private readonly QueueSettingsPresenter _queueSettingsPresenter;

        #endregion

        public StaticQueuesContent()
        {
            InitializeComponent();
            
            DataContext = new StaticQueuesViewModel(new LocalPrintServer());
            
            _queueSettingsPresenter = new QueueSettingsPresenter();
        }

        /// <summary>
        /// When the context menu opens it is given the control's DataContext, so its bindings
        /// resolve against the same view model.
        /// </summary>
        private void ContextMenu_OnOpened(object sender, RoutedEventArgs e)
        {
            var conextMenu = sender as ContextMenu;
            if (conextMenu != null)
            {
                conextMenu.DataContext = DataContext;
            }
        }

        #region private methods

        private void OnSelectStaticQueue(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                // Menu items are expected to carry a StaticQueueDataContext as their Header; any
                // other sender or header is ignored.
                var queueDataContext = menuItem.Header as StaticQueueDataContext;
                if (queueDataContext != null)
                {
                    // show the printer settings
                    if (_queueSettingsPresenter.Show(new NativeQueueSettings(queueDataContext.Queue)) == false)
                    {
                        // Show returns false when the settings neither start nor come to the
                        // foreground; both resource texts are format strings that receive the
                        // queue name.
                        IViewModelResources viewModelResources = AppBootstrapper.MefContainer.GetExportedValue<IViewModelResources>();

                        // show message...
                        string text = viewModelResources.GetString("ErrorQueueSettingsNotDisplayedText");
                        string title = viewModelResources.GetString("ErrorQueueSettingsNotDisplayedTitleText");

                        MessageBox.Show(string.Format(text, queueDataContext.Queue.Name), string.Format(title, queueDataContext.Queue.Name), MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                }
            }
        }

        private void OnAbout(object sender, RoutedEventArgs e)
        {
            // The About box is modal and owned by the main window.
            var aboutBox = new AboutBox { Owner = System.Windows.Application.Current.MainWindow };
            aboutBox.ShowDialog();
        }

        #endregion
    }
}

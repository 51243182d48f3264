namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;

    /// <summary>
    /// A command that runs its action off the calling thread; code awaits <see cref="Execute()"/>,
    /// XAML binds it as an <see cref="ICommand"/>.
    /// </summary>
    public class AsyncCommand : ICommand
    {
        private readonly Action _action;

        /// <summary>
        /// Initializes a new instance of the <see cref="AsyncCommand"/> class.
        /// </summary>
        /// <param name="action">What the command does.</param>
        public AsyncCommand(Action action)
        {
            _action = action;
        }

        /// <summary>
        /// Never raised: the command can always execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Runs the action.
        /// </summary>
        /// <returns>The task that runs it.</returns>
        public Task Execute()
        {
            return Task.Run(_action);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return true;
        }

        void ICommand.Execute(object parameter)
        {
            Execute();
        }
    }
}

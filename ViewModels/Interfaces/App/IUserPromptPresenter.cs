namespace IXVEVO.DeliveryAndStatus.Desktop.App.Interfaces
{
    using IXVEVO.DeliveryAndStatus.Desktop.ViewModels;

    /// <summary>
    /// Shows the prompt a job's destination needs.
    /// </summary>
    public interface IUserPromptPresenter
    {
        /// <summary>Gets a value indicating whether a prompt is open.</summary>
        bool IsUserPromptActive { get; }

        /// <summary>
        /// Shows the prompt for the job and waits for it to close.
        /// </summary>
        /// <param name="jobViewModel">The job.</param>
        /// <returns>True when the user confirmed the prompt.</returns>
        bool Show(ContentJobViewModel jobViewModel);

        /// <summary>Closes the open prompt, if any.</summary>
        void CloseActivePrompt();
    }
}

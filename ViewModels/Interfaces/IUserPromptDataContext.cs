namespace IXVEVO.DeliveryAndStatus.Desktop.ViewModels.Interfaces
{
    /// <summary>
    /// The data context of a prompt window.
    /// </summary>
    public interface IUserPromptDataContext
    {
        /// <summary>
        /// Applies the user's input to the endpoint.
        /// </summary>
        /// <param name="secret">The content of the window's password box, if it has one.</param>
        /// <returns>False, and nothing applied, when a required field is empty.</returns>
        bool Accept(string secret);
    }
}

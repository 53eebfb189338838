namespace CydaNix.Views.Interfaces
{
    /// <summary>
    /// The IProgressCallback interface defines the functions for the Progress Bar.
    /// </summary>
    public interface IProgressCallback
    {
        /// <summary>
        /// Function to set start the progress bar.
        /// </summary>
        /// <param name="minimum">The minimum value of progress bar.</param>
        /// <param name="maximum">The maximum value of progress bar.</param>
        void Begin(int minimum, int maximum);
        /// <summary>
        /// Function to set start the progress bar.
        /// </summary>
        void Begin();
        /// <summary>
        /// Function to end the progress bar.
        /// </summary>
        void End();
    }
}

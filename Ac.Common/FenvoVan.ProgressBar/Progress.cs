namespace FenvoVan.ProgressBar
{
    /// <summary>The progress window of long tasks.</summary>
    public static class Progress
    {
        /// <summary>Whether the progress window offers a Cancel button.</summary>
        public static bool CancelButtonVisible { get; private set; } = true;

        public static void HideCancelButton()
        {
            CancelButtonVisible = false;
        }
    }
}

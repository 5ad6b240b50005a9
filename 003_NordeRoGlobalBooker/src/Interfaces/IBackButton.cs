namespace NordeRo.GlobalBooker.Interfaces
{
    /// <summary>
    /// A screen that handles the back button itself; the activity passes the press on.
    /// </summary>
    public interface IBackButton
    {
        void OnBackButtonClick();
    }
}

using Google.Android.Material.Snackbar;

namespace NordeRo.GlobalBooker.Adapters
{
    /// <summary>
    /// Watches the "remove" snackbar of a swiped tracker contact. Unless the user tapped its OK
    /// action (which removes the contact), the swiped row is put back when the snackbar goes away.
    /// </summary>
    public class SnackBarCallback : Snackbar.Callback
    {
        private readonly ParentTrackerListAdapter _adapter;
        private readonly int _position;

        public SnackBarCallback(ParentTrackerListAdapter adapter, int position)
        {
            _adapter = adapter;
            _position = position;
        }

        public override void OnDismissed(Snackbar transientBottomBar, int @event)
        {
            if (@event != DismissEventAction)
            {
                _adapter.OnItemUndo(_position);
            }
        }
    }
}

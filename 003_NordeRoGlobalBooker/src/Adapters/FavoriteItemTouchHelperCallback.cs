/*
 * Adds swipe-to-delete to the favourites list. A swipe toward the start edge looks up the swiped
 * FavoriteLocation and asks FavoritesFragment to remove it. The reported result tells the adapter
 * to rebind that row. All selection and drawing callbacks act on the holder's FavoriteView rather
 * than the whole item, so only that foreground layer slides while the layer behind it stays in
 * place.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
    public class FavoriteItemTouchHelperCallback : ItemTouchHelper.SimpleCallback
    {
        readonly FavoritesListAdapter _adapter;
        readonly View _view;

        readonly FavoritesFragment _favoritesFragment;

        public FavoriteItemTouchHelperCallback(FavoritesListAdapter adapter, View view, FavoritesFragment favoritesFragment)
            : base(0, ItemTouchHelper.Left)
        {
            _adapter = adapter;
            _view = view;
            _favoritesFragment = favoritesFragment;
        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            // Drag flags are 0, so rows cannot be dragged; only swipes toward the start edge are
            // allowed.
            const int swipeFlags = ItemTouchHelper.Start;

            return MakeMovementFlags(0, swipeFlags);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            return true;
        }

        public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
        {
            // ItemTouchHelper passes null when a gesture ends, so there is no view to mark then.
            if (viewHolder != null)
            {
                var foregroundView = ((FavoritesViewHolder) viewHolder).FavoriteView;
                Callback.DefaultUIUtil.OnSelected(foregroundView);
            }
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            // The position is stored before removal is requested, and the result callback acts on
            // this stored index.
            var deletedIndex = viewHolder.AdapterPosition;

            var item = (FavoriteLocation) _adapter.GetItem(deletedIndex);

            // Both outcomes only rebind the row at the stored index; neither removes the entry
            // from the adapter's list here.
            _favoritesFragment.RemoveFavorite(item, isSuccess =>
            {
                if (isSuccess)
                {
                    _adapter.OnItemDismiss(deletedIndex);
                }
                else
                {
                    _adapter.OnItemUndo(deletedIndex);
                }
            });
        }

        public override void OnChildDrawOver(Canvas c,
                                             RecyclerView recyclerView,
                                             RecyclerView.ViewHolder viewHolder,
                                             float dX,
                                             float dY,
                                             int actionState,
                                             bool isCurrentlyActive)
        {
            // Each of these casts assumes the adapter creates FavoritesViewHolder items; any other
            // holder type throws.
            var foregroundView = ((FavoritesViewHolder) viewHolder).FavoriteView;
            Callback.DefaultUIUtil.OnDrawOver(c, recyclerView, foregroundView, dX, dY, actionState, isCurrentlyActive);
        }

        public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            var foregroundView = ((FavoritesViewHolder) viewHolder).FavoriteView;
            // Resets the foreground layer after a swipe ends or is cancelled, so a reused row is
            // not left offset.
            Callback.DefaultUIUtil.ClearView(foregroundView);
        }

        public override void OnChildDraw(Canvas canvas,
                                         RecyclerView recyclerView,
                                         RecyclerView.ViewHolder viewHolder,
                                         float dX,
                                         float dY,
                                         int actionState,
                                         bool isCurrentlyActive)
        {
            var foregroundView = ((FavoritesViewHolder) viewHolder).FavoriteView;
            Callback.DefaultUIUtil.OnDraw(canvas, recyclerView, foregroundView, dX, dY, actionState, isCurrentlyActive);
        }
    }
}

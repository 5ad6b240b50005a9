namespace NordeRo.GlobalBooker.Interfaces
{
    /// <summary>
    /// A list adapter whose rows can be swiped away and brought back.
    /// </summary>
    public interface ITouchHelperAdapter
    {
        void OnItemDismiss(int position);

        void OnItemUndo(int position);
    }
}

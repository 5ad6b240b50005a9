namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Data with the stamp of its version. InSync is No when Data differs from the copy named by
    /// the stamp in the request, so the held copy must be replaced.
    /// </summary>
    public class DataStampedResponse<T>
    {
        public enum InSyncCode
        {
            Yes,
            No
        }

        public T Data { get; set; }

        public string DataStamp { get; set; }

        public InSyncCode InSync { get; set; }
    }
}

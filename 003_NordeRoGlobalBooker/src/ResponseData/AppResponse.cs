/*
 * Generic envelope that pairs a response header with a typed data payload.
 */
namespace NordeRo.GlobalBooker.ResponseData {
    public class AppResponse<T>
    {
        public ResponseHeader Header { get; set; }
        public T Data { get; set; }
    }
}

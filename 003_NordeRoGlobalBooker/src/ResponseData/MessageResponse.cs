namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply data that carries a message for the user.
    /// </summary>
    public class MessageResponse
    {
        public string Message { get; set; }
    }
}

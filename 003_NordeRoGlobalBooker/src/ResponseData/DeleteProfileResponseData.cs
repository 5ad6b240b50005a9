namespace NordeRo.GlobalBooker.ResponseData {
    /// <summary>
    /// Delete profile response.
    /// | Property    | Value                                                    |
    /// |-------------|----------------------------------------------------------|
    /// | Header      | ResponseHeader                                           |
    /// | Data        | [DeleteProfileResponseData](#Response-Data_DeleteProfile) |
    /// </summary>
    public class DeleteProfileResponseData: MessageResponse
    {
       
    }
}

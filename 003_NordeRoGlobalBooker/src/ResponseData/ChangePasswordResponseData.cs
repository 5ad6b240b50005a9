namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Change password response.
    /// | Property    | Value                                                    |
    /// |-------------|----------------------------------------------------------|
    /// | Header      | ResponseHeader                                           |
    /// | Data        | [ChangePasswordResponseData](#Response-Data_ChangePassword) |
    /// </summary>
    public class ChangePasswordResponseData : MessageResponse
    {
    }
}

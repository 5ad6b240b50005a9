namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Change customer defaults response.
    /// | Property       | Value               |
    /// |----------------|---------------------|
    /// | Header         | ResponseHeader      |
    /// | Data           |  [ChangeCustomerDefaultsResponseData](#Response-Data_ChangeCustomerDefaults) |
    /// </summary>
    public class ChangeCustomerDefaultsResponseData : GetCustomerDefaultsResponseData
    {
        /// <summary>
        /// A string identifying whether the changes were successful.
        /// </summary>
        public string Message { get; set; }
    }

}

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Channel a registration verification code goes through.
    /// </summary>
    public enum VerificationType
    {
        Email,
        SMS
    }
}

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A named address the customer saved; the names HOME and WORK are the two fixed favourites.
    /// </summary>
    public class FavoriteLocation
    {
        public string Identifier { get; set; }

        public string Name { get; set; }

        public Address Address { get; set; }
    }
}

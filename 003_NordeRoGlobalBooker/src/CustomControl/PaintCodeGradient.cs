namespace NordeRo.GlobalBooker.CustomControl
{
    /// <summary>
    /// The colours of a two-stop gradient, from the start point (position 0) to the end point
    /// (position 1). PaintCodeLinearGradient turns it into a shader between two points.
    /// </summary>
    public class PaintCodeGradient
    {
        public PaintCodeGradient(int startColor, int endColor)
        {
            Colors = new[] { startColor, endColor };
            Positions = new[] { 0f, 1f };
        }

        public int[] Colors { get; }

        public float[] Positions { get; }
    }
}

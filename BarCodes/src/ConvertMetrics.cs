namespace ConvertMetrics
{
    /// <summary>
    /// Conversions to pixels.
    /// </summary>
    public static class Pixels
    {
        /// <summary>
        /// Gets the pixels that a length in millimetres takes at the given resolution.
        /// </summary>
        public static float MillimeterToPixels(float millimeters, float dpi)
        {
            return millimeters / 25.4f * dpi;
        }
    }
}

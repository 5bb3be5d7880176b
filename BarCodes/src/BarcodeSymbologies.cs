namespace BarCodes
{
    /// <summary>
    /// Display names of the symbologies.
    /// </summary>
    public static class BarcodeSymbologies
    {
        /// <summary>
        /// Names indexed by the Symbology value.
        /// </summary>
        private static string[] names = {
                                            "Code 39",
                                            "Code 39 Extended",
                                            "Code 93",
                                            "Code 128 Auto",
                                            "Code 128 A",
                                            "Code 128 B",
                                            "Code 128 C",
                                            "GS1-128",
                                            "HIBC 128",
                                            "HIBC 39",
                                            "Code 2 of 5",
                                            "Interleaved 2 of 5",
                                            "ITF-14",
                                            "Codabar",
                                            "MSI",
                                            "Code 11",
                                            "ISBN",
                                            "EAN-13",
                                            "EAN-8",
                                            "UPC-A",
                                            "UPC-E"
                                        };

        /// <summary>
        /// Gets every symbology's name, in the order of the Symbology values.
        /// </summary>
        public static string[] SymbologyNames()
        {
            return (string[])names.Clone();
        }

        /// <summary>
        /// Gets the name of a symbology.
        /// </summary>
        /// <param name="symbology">A Symbology value.</param>
        public static string SymbologyName(int symbology)
        {
            return names[symbology];
        }
    }
}

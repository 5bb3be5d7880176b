namespace BarCodes
{
    /// <summary>
    /// A valid sample message for each symbology and add-on, shown while test data is on.
    /// </summary>
    public static class TestData
    {
        /// <summary>
        /// Samples indexed by the Symbology value.
        /// </summary>
        private static string[] testData = {
                                               "CODE 39",               // Code39
                                               "Code 39 Extended",      // Code39Extd
                                               "CODE 93",               // Code93
                                               "Code 128",              // Code128Auto
                                               "CODE 128",              // Code128A
                                               "Code 128 B",            // Code128B
                                               "1234567890",            // Code128C
                                               "(01)95012345678903",    // GS1128
                                               "+A99912345",            // HIBC128
                                               "+/A99912345",           // HIBC39
                                               "1234567890",            // Code2of5
                                               "1234567890",            // CodeI2of5
                                               "1540014128876",         // ITF14
                                               "1234-5678",             // Codabar
                                               "1234567",               // MSI
                                               "123-45",                // Code11
                                               "030640615",             // ISBN
                                               "400638133393",          // EAN13
                                               "9638507",               // EAN8
                                               "03600029145",           // UPCA
                                               "123456"                 // UPCE
                                           };

        /// <summary>
        /// Gets the sample message of a symbology.
        /// </summary>
        /// <param name="symbology">A Symbology value.</param>
        public static string GetTestData(int symbology)
        {
            return testData[symbology];
        }

        /// <summary>
        /// Gets the sample add-on message: two digits for Plus 2, five for Plus 5, empty for none.
        /// </summary>
        /// <param name="addOnType">A UPCAddOn value.</param>
        public static string GetAddOnTestData(int addOnType)
        {
            switch (addOnType)
            {
                case (int)UPCAddOn.PlusTwo: return "12";
                case (int)UPCAddOn.PlusFive: return "52495";
                default: return string.Empty;
            }
        }
    }
}

using System;

namespace EvneRia.Core
{
    /// <summary>
    /// A length unit for the rulers, and the screen resolution that turns lengths into pixels.
    /// Documents measure in millimetres; objects are drawn in pixels at SystemDPI and zoom 1.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class MeasureUnit
    {
        /// <summary>
        /// Dots per inch used for every length-to-pixel conversion. A loaded document sets it
        /// to the value it was saved with.
        /// </summary>
        public static double SystemDPI = 96;

        /// <summary>
        /// The centimetre: 1/2.54 inch. The rulers tick every centimetre and label millimetres.
        /// </summary>
        public static MeasureUnit cm = new MeasureUnit("cm", 1 / 2.54);

        private string _name;
        private double _scale;

        public MeasureUnit(string name, double scale)
        {
            _name = name;
            _scale = scale;
        }

        /// <summary>
        /// Inches per unit, so pixels = Scale * zoom * DPI.
        /// </summary>
        public double Scale
        {
            get { return _scale; }
        }

        /// <summary>
        /// Pixels at SystemDPI for a length in millimetres, rounded to the nearest pixel; 50 mm
        /// at 96 DPI gives 189.
        /// </summary>
        public static int MillimetersToPixels(double millimeters)
        {
            return Convert.ToInt32(millimeters * SystemDPI / 25.4);
        }

        public override string ToString()
        {
            return _name;
        }
    }
}

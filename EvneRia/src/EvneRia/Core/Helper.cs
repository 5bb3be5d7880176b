/*
 * Holds shared references to the main form, its draw area, horizontal and vertical rulers and the
 * current document, alongside stateless helpers. These helpers load assemblies from resources
 * embedded in this assembly, read streams fully into bytes, measure angles from an origin to a
 * target, and fetch page settings of a named or the default printer.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Xml.XPath;
using EvneRia.Controls;

namespace EvneRia.Core
{
    public static class Helper
    {
        public static Document Document { get { return _document; } set { _document = value; } }
        public static Form frmMain = null;
        public static DrawArea mainDrawArea = null;
        public static Ruler mainHRuler = null;
        public static Ruler mainVRuler = null;
        private static Document _document = null;

        public static Assembly AssemblyResolve(string file)
        {
            string resourcename = "{0}.dll";
            resourcename = string.Format(resourcename, file.Split(',')[0]);
            Assembly assembly = Assembly.GetExecutingAssembly();
            using (Stream stream = assembly.GetManifestResourceStream(resourcename))
            {
                if (stream != null)
                    return Assembly.Load(ToBytes(stream));
                return null;
            }
        }

        public static byte[] ToBytes(Stream instance)
        {
            // A seekable stream presizes the buffer from its Length, and a length above
            // int.MaxValue makes Convert.ToInt32 throw.
            int capacity = instance.CanSeek ? Convert.ToInt32(instance.Length) : 0;
            using (MemoryStream memory = new MemoryStream(capacity))
            {
                int length = 0;
                byte[] buffer = new byte[0x1001];
                do
                {
                    length = instance.Read(buffer, 0, buffer.Length);
                    memory.Write(buffer, 0, length);
                } while (length > 0);
                return memory.ToArray();
            }
        }

        public static double GetAngleDegree(Point origin, Point target)
        {
            // Gives 0 for a target straight below the origin in screen coordinates, 90 to the
            // right, 180 above and 270 to the left. For example, target (0,10) from (0,0) gives
            // atan2(-10,0)=-90, then 270+90=360, and %360 gives 0.
            double angleDegree = 270 - (Math.Atan2(origin.Y - target.Y, origin.X - target.X) * 180 / Math.PI);
            return angleDegree % 360;
        }

        public static double GetAngleDegree(Rectangle origin, Point target)
        {
            // Width/2 is integer division, so a width of 5 puts the centre 2 pixels in.
            float originX = origin.X + origin.Width / 2;
            float originY = origin.Y + origin.Height / 2;
            double angleDegree = 270 - (Math.Atan2(originY - target.Y, originX - target.X) * 180 / Math.PI);
            return angleDegree % 360;
        }

        public static PageSettings GetPrinterPageInfo(string printerName)
        {
            // With no name, returns the default printer's page settings, or null if no installed
            // printer is the default; a given name is used without checking that it is installed.
            if (string.IsNullOrEmpty(printerName))
            {
                foreach (var printerInfo in PrinterSettings.InstalledPrinters)
                {
                    PrinterSettings Settings = new PrinterSettings();
                    Settings.PrinterName = printerInfo.ToString();
                    if (Settings.IsDefaultPrinter)
                        return Settings.DefaultPageSettings;
                }
            }
            else
            {
                PrinterSettings Settings = new PrinterSettings();
                Settings.PrinterName = printerName;
                return Settings.DefaultPageSettings;
            }
            return null;
        }

        public static PageSettings GetPrinterPageInfo()
        {
            return GetPrinterPageInfo(null);
        }
    }
}

using System;
using System.Windows.Forms;

namespace BarcodeGen
{
    /// <summary>
    /// Starts the activation program.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point: runs the activation dialog.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ActivationForm());
        }
    }
}

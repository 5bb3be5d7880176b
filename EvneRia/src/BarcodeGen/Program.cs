using System;
using System.Reflection;
using System.Windows.Forms;
using EvneRia.Core;

namespace BarcodeGen
{
    static class Program
    {
        /// <summary>
        /// Starts the label designer; the first argument may name a .cfl file to open.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain(args));
        }

        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            return Helper.AssemblyResolve(args.Name);
        }
    }
}

using System;
using Microsoft.Win32;

namespace EvneRia.Interop
{
    /// <summary>
    /// Writes and removes the registry keys that make a COM-visible control usable as an ActiveX
    /// control. The keys live under HKEY_CLASSES_ROOT\CLSID\{GUID of the control's type}.
    /// </summary>
    public static class ComRegistration
    {
        /// <summary>
        /// OLEMISC_RECOMPOSEONRESIZE | OLEMISC_CANTLINKINSIDE | OLEMISC_INSIDEOUT |
        /// OLEMISC_ACTIVATEWHENVISIBLE | OLEMISC_SETCLIENTSITEFIRST.
        /// </summary>
        private const string MiscStatus = "131457";

        private static string ClassKeyName(Type t)
        {
            return @"CLSID\" + t.GUID.ToString("B").ToUpper();
        }

        /// <summary>
        /// Adds the Control, MiscStatus and Version keys of the control's class.
        /// </summary>
        public static void RegisterControl(Type t)
        {
            using (RegistryKey classKey = Registry.ClassesRoot.CreateSubKey(ClassKeyName(t)))
            {
                classKey.CreateSubKey("Control").Close();

                using (RegistryKey misc = classKey.CreateSubKey("MiscStatus"))
                {
                    misc.SetValue("", MiscStatus);
                }

                // Only major.minor is registered, as the type library version is.
                Version version = t.Assembly.GetName().Version;
                using (RegistryKey versionKey = classKey.CreateSubKey("Version"))
                {
                    versionKey.SetValue("", version.Major + "." + version.Minor);
                }
            }
        }

        /// <summary>
        /// Removes what RegisterControl added. The class key itself goes too once nothing else is
        /// left in it; when regasm registered the class, its own keys keep it.
        /// </summary>
        public static void UnRegisterControl(Type t)
        {
            using (RegistryKey classKey = Registry.ClassesRoot.OpenSubKey(ClassKeyName(t), true))
            {
                if (classKey == null)
                    return;
                classKey.DeleteSubKey("Control", false);
                classKey.DeleteSubKeyTree("MiscStatus", false);
                classKey.DeleteSubKey("Version", false);
                if (classKey.SubKeyCount > 0 || classKey.ValueCount > 0)
                    return;
            }
            Registry.ClassesRoot.DeleteSubKey(ClassKeyName(t), false);
        }
    }
}

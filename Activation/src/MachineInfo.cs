using System;
using System.Security.Cryptography;
using System.Text;

namespace BarcodeGen
{
    /// <summary>
    /// Identifies this machine for the activation service.
    /// </summary>
    public static class MachineInfo
    {
        #region Methods

        /// <summary>
        /// Gets this machine's identifier: a hash of the machine's name, processor count and
        /// operating system, shown as five groups of hexadecimal digits. It is the same on every run.
        /// </summary>
        public static string ck()
        {
            string data = Environment.MachineName + "|" + Environment.ProcessorCount + "|"
                + Environment.OSVersion.VersionString + "|" + Environment.Is64BitOperatingSystem;
            byte[] hash;
            using (MD5 md5 = MD5.Create())
            {
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(data));
            }
            StringBuilder id = new StringBuilder();
            for (int i = 0; i < 10; i++)
            {
                if (i > 0 && i % 2 == 0)
                {
                    id.Append('-');
                }
                id.Append(hash[i].ToString("X2"));
            }
            return id.ToString();
        }
        #endregion Methods
    }
}

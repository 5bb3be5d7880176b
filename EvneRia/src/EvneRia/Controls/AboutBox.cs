/*
 * Fills the about dialog's labels and title from the running assembly's product attribute and its
 * version number.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace EvneRia.Controls
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            // Without the attribute, the designer's caption "Label Designer" stays, and the title
            // below reuses it.
            if (product != null)
                lblProductName.Text = product.Product;
            lblVersion.Text = "Version " + assembly.GetName().Version;
            Text = "About " + lblProductName.Text;
        }
    }
}

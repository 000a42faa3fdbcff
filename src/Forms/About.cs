/*
 * Fills the about box labels with the product name and the version taken from the attributes of
 * the executing assembly.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Tc3LicReqGenLite.Forms
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();

            // product name and version of this assembly
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));

            lblProductName.Text = product.Product;
            lblVersion.Text = string.Format("Version {0}", assembly.GetName().Version);
        }
    }
}

/*
 * Fills a fixed-size, centered dialog in its constructor with the product name and version of the
 * running assembly; the OK button, which is also the form's accept button, closes it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace FR_MC_OS_Updater
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();

            //Name and version come from the assembly attributes
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyProductAttribute product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            Text = "About " + product.Product;
            lbl_Product.Text = product.Product;
            lbl_Version.Text = "Version " + assembly.GetName().Version.ToString();
        }

        //OK BUTTON
        private void bt_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

/*
 * Starts the program: it turns on visual styles, builds the product description once, and runs the
 * main window, which hands that description to the dialogs it opens.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;

namespace RensaNix
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            // Both calls must come before the first window is made;
            // SetCompatibleTextRenderingDefault throws when called later.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new RensaNix(Program.LoadProduct()));
        }

        /// <summary>
        /// Title and version come from the assembly, the support and buy pages from App.config.
        /// </summary>
        public static Product LoadProduct()
        {
            Assembly assembly = typeof(Program).Assembly;
            Product product = new Product();
            product.pd_title = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;
            product.pd_version = assembly.GetName().Version.ToString();
            // A key missing from App.config gives null here.
            product.pd_support = ConfigurationManager.AppSettings["SupportPage"];
            product.pd_buyurl = ConfigurationManager.AppSettings["BuyPage"];
            return product;
        }
    }
}

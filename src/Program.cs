/*
 * Starts the Windows Forms message loop with Form_main, which gets the command-line arguments
 * unchanged and may open a viewer from them.
 */
using System;
using System.Windows.Forms;

namespace PhenoToGeno_Browser
{
    static class Program
    {
        /// <summary>
        /// args: [BAM file [chromosome position]]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_main(args));
        }
    }
}

/*
 * Enables visual styles and GDI text rendering before any form exists, then runs CheckSites until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace CheckAllItemsSiteDirectory
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new CheckSites());
        }
    }
}

/*
 * Chooses between a console import and the Windows Forms test driver based on the command-line
 * arguments. If the first argument contains "?", it prints usage text and waits for a key. Any
 * other first argument wires the console handlers to a shared Common and runs
 * AppImportAllProviders without a site URL. With no arguments it runs frmMain.
 */
using System;
using System.Windows.Forms;
using ZALNETRO.MOSS.SampleProviders.Driver;

namespace ZALNETRO.MOSS.SampleProviders.Driver
{
    static class Program
    {

        /// <summary>
        /// Holds only the count from the latest ImportCompleted, since each provider overwrites it.
        /// </summary>
        private static Int32 numberOfProfiles = 0;
        private static Common importer = new Common();

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                if (args[0].Contains("?"))
                {
                    Console.Write("To run this application from the command line, start it with " +
                        "the /run parameter.  It will use the ProfileImporter.exe.config file to determine which " +
                        "profile providers should be processed.  If you start the application without any " +
                        "command line parameters, the test application will start up instead." +
                        Environment.NewLine + Environment.NewLine + "Press any key to continue...");

                    Console.ReadKey();
                }
                else
                {
                    // All three handlers must be attached before the import, because Common raises
                    // its events without checking for subscribers.
                    importer.ImportStarted += new Common.ImportStartedHandler(ImportStartedHandler);
                    importer.ImportCompleted += new Common.ImportCompletedHandler(ImportCompletedHandler);
                    importer.ImportError += new Common.ImportErrorHandler(ImportErrorHandler);

                    // This call has no catch around it, so a failure to open the site ends the
                    // process with an unhandled exception.
                    importer.AppImportAllProviders();
                }
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmMain());
            }
        }

        private static void ImportStartedHandler(object o, Common.ImportStartedArgs e)
        {
            Console.WriteLine("Processing Application Import Provider: " + e.ProfileName);
        }

        private static void ImportCompletedHandler(object o, Common.ImportCompletedArgs e)
        {
            numberOfProfiles = e.NumberProcessed;
            Console.WriteLine("Total records processed: " + numberOfProfiles);
        }

        private static void ImportErrorHandler(object o, Common.ImportErrorArgs e)
        {
            Console.WriteLine("An error occurred processing import provider " + e.ProfileName + ": " + e.ErrorMessage);
        }

        
        
    }
}

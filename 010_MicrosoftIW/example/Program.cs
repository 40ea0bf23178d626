using System;
using Microsoft.IW;
using Microsoft.SharePoint;

namespace PipelineExample
{
    /// <summary>
    /// An alert handler of the example's own, registered in PipelineExample.exe.config.
    /// </summary>
    public class AuditAlertHandler : IAlertNotifyHandler
    {
    }

    /// <summary>
    /// Builds a PipelineManager from the PipelineProviderRegistrations section of its configuration
    /// and prints the alert handlers it loaded.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            PipelineManager manager = new PipelineManager();

            foreach (IAlertNotifyHandler handler in manager.PipelineRegistrations)
            {
                Console.WriteLine("Loaded alert handler: " + handler.GetType().FullName);
            }
        }
    }
}

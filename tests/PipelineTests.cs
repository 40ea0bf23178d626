/*
 * Checks which alert handlers PipelineManager creates from the PipelineRegistrations section of
 * its configuration. Each case writes pipeline.config and creates an application domain that uses
 * it as its configuration file. LoadHandlers runs inside that domain and hands the loaded type
 * names back through domain data, and the domain is then unloaded. A new domain per case lets each
 * test have its own configuration file.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.IW;
using Microsoft.SharePoint;
using Xunit;

namespace SharePointTools.Tests
{
    public class PipelineTests : IDisposable
    {
        readonly TemporaryFolder folder = new TemporaryFolder();

        public void Dispose()
        {
            folder.Dispose();
        }

        /// <summary>
        /// A registration naming this type yields one handler; NotAHandler does not implement
        /// IAlertNotifyHandler.
        /// </summary>
        public class Handler : IAlertNotifyHandler
        {
        }

        public class NotAHandler
        {
        }

        /// <summary>
        /// An assembly-qualified name, "type, assembly", where + marks a nested type.
        /// </summary>
        const string HandlerType = "SharePointTools.Tests.PipelineTests+Handler, SharePointTools.Tests";

        /// <summary>
        /// Builds a PipelineManager in a new application domain whose configuration holds these
        /// registrations; returns the type names of the handlers it loaded.
        /// </summary>
        static string Loaded(string registrations)
        {
            // The full path lets the new domain find the file independently of its own base
            // directory.
            string file = Path.GetFullPath("pipeline.config");
            File.WriteAllText(file, "<configuration><configSections><section name=\"PipelineProviderRegistrations\" " +
                "type=\"Microsoft.IW.PipelineSection, Microsoft.IW.PipelineProviders\" /></configSections><PipelineProviderRegistrations>" +
                "<PipelineRegistrations>" + registrations + "</PipelineRegistrations></PipelineProviderRegistrations></configuration>");
            // The same ApplicationBase lets the new domain load this test assembly and its handler
            // types.
            var domain = AppDomain.CreateDomain("pipeline", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
            try
            {
                domain.DoCallBack(LoadHandlers);
                // The callback cannot return a value, so the result comes back as a string stored
                // under "loaded".
                return (string)domain.GetData("loaded");
            }
            finally
            {
                // Unloading in finally removes the domain even when the callback throws.
                AppDomain.Unload(domain);
            }
        }

        static void LoadHandlers()
        {
            var handlers = new PipelineManager().PipelineRegistrations.Select(h => h.GetType().Name);
            AppDomain.CurrentDomain.SetData("loaded", string.Join(",", handlers));
        }

        static string Add(string name, string assembly)
        {
            // The values go into the XML unescaped, so they must not hold quotes, < or &.
            return "<add name=\"" + name + "\" assembly=\"" + assembly + "\" />";
        }

        [Fact]
        public void RegisteredHandlersAreCreatedAndIncompleteOrUnknownOnesLeftOut()
        {
            // Of five entries only First and Second load: those with an empty name, an empty
            // assembly or an unknown type are left out.
            Assert.Equal("Handler,Handler", Loaded(
                Add("First", HandlerType) +
                Add("", HandlerType) +
                Add("NoAssembly", "") +
                Add("Missing", "SharePointTools.Tests.NoSuchHandler, SharePointTools.Tests") +
                Add("Second", HandlerType)));
        }

        [Fact]
        public void AnEntryThatIsNoHandlerOrHasNoCommaIsDroppedAndTheRestLoaded()
        {
            // A type that is no handler and an assembly text without a comma are dropped without
            // stopping the entries after them.
            Assert.Equal("Handler,Handler", Loaded(
                Add("Other", "SharePointTools.Tests.PipelineTests+NotAHandler, SharePointTools.Tests") +
                Add("First", HandlerType) +
                Add("Malformed", "NoComma") +
                Add("Second", HandlerType)));
        }

        [Fact]
        public void TheSiteUrlConstructorNeedsAWebApplicationOfTheFarm()
        {
            // A URL on this machine's host name gives no registrations, while an unknown host
            // throws a plain Exception.
            Assert.Empty(new PipelineManager("http://" + Environment.MachineName + "/sites/team").PipelineRegistrations);
            Assert.Equal("Invalid site collection url", Assert.Throws<Exception>(() => new PipelineManager("http://nowhere.example/")).Message);
        }
    }
}

using System;
using System.IO;

namespace SharePointTools.Tests
{
    /// <summary>
    /// A new temporary folder that is the working folder (where the programs write their logs and
    /// files) for the test's life.
    /// </summary>
    public class TemporaryFolder : IDisposable
    {
        readonly string previousFolder = Environment.CurrentDirectory;

        public string Folder { get; private set; }

        public TemporaryFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "SharePointTools.Tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        public virtual void Dispose()
        {
            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(Folder, true);
        }
    }
}

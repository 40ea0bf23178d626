using System.IO;
using System.IO.IsolatedStorage;

namespace My.Tools.MOSSSync.Data.Security
{
  /// <summary>
  /// Keeps the remembered credential (user, password, domain, one a line) in a file of the
  /// user's isolated storage.
  /// </summary>
  public class Authentication
  {
    private const string fileName = "MOSSSync.Credential.txt";

    /// <summary>
    /// Returns user, password and domain, or null when the file is empty. A missing file throws
    /// FileNotFoundException.
    /// </summary>
    public string[] Select()
    {
      using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
      {
        if (!store.FileExists(fileName))
          throw new FileNotFoundException("No credential is stored.", fileName);

        using (StreamReader reader = new StreamReader(new IsolatedStorageFileStream(fileName, FileMode.Open, FileAccess.Read, store)))
        {
          string user = reader.ReadLine();
          if (user == null)
            return null;

          return new string[] { user, reader.ReadLine() ?? string.Empty, reader.ReadLine() ?? string.Empty };
        }
      }
    }

    public void Insert(string user, string password, string domain)
    {
      using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
      using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, store)))
      {
        writer.WriteLine(user);
        writer.WriteLine(password);
        writer.WriteLine(domain);
      }
    }

    /// <summary>
    /// Empties the file, so that Select returns null.
    /// </summary>
    public void Delete()
    {
      using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
      using (new IsolatedStorageFileStream(fileName, FileMode.Create, FileAccess.Write, store))
      {
      }
    }
  }
}

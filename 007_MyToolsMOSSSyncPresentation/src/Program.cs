/*
 * Starts the Windows Forms application on its Main form and holds static fields any code can read
 * and write: two sites, a credential and string-keyed dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using My.Tools.MOSSSync.Business;
using My.Tools.MOSSSync.DTO.SharePoint;
using View = My.Tools.MOSSSync.DTO.SharePoint.View;
namespace My.Tools.MOSSSync.Presentation
{
  static class Program
  {
    public static Site siteA;
    public static Site siteB;
    /// <summary>
    /// Starts null; nothing here assigns it.
    /// </summary>
    public static ICredentials credential = null;
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      // Must be called before any window is created, or Windows Forms throws.
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new Main());
    }
    public static Dictionary<string, object> treeViewObjects = new Dictionary<string, object>();
    public static Dictionary<string, object> differences = new Dictionary<string, object>();
    public static Dictionary<string, KeyValuePair<View, List>> selectedViews = new Dictionary<string, KeyValuePair<View, List>>();
  }
}

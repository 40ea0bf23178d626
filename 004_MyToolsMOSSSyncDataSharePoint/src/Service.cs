/*
 * Wraps two endpoints of a SharePoint site, one for lists and one for views, and returns their
 * results as XML nodes. A shared abstract base stores the endpoint address and the credentials.
 * The address is the site URL joined to a fixed suffix that each subclass supplies. Every
 * operation builds a new client object, copies that address and those credentials onto it, makes
 * one remote call and returns its result unchanged. No client or result is kept between calls.
 */
using System.Collections.Generic;

namespace My.Tools.MOSSSync.Data.SharePoint
{
  public abstract class SharePointService
  {
    private string url;
    public string Url
    {
      get
      {
        return this.url;
      }
      set
      {
        this.url = value;
      }
    }

    /// <summary>
    /// Copied onto each new client, so every remote call made through this instance uses the same
    /// credentials.
    /// </summary>
    private System.Net.ICredentials credential;
    public System.Net.ICredentials Credential
    {
      get
      {
        return this.credential;
      }
      set
      {
        this.credential = value;
      }
    }

    /// <summary>
    /// Leaves Url and Credential null, so a caller must set both before any operation runs.
    /// </summary>
    public SharePointService()
    {
    }

    /// <summary>
    /// The suffix is appended with no separator, so a url ending in a slash produces two slashes
    /// before the suffix.
    /// </summary>
    public SharePointService(string url, string urlSuffix, System.Net.ICredentials credential)
    {
      this.Url = url + urlSuffix;
      this.Credential = credential;
    }
  }

  public class List : SharePointService
  {
    public List(string url, System.Net.ICredentials credential)
      : base(url, "/_vti_bin/lists.asmx", credential)
    {
    }

    public System.Xml.XmlNode Select()
    {
      System.Xml.XmlNode node = null;
      // A fresh client per call means changes made to Url or Credential after construction apply
      // from the next call onward.
      ListsService.Lists lists = new My.Tools.MOSSSync.Data.ListsService.Lists();
      lists.Url = base.Url;
      lists.Credentials = base.Credential;
      node = lists.GetListCollection();

      return node;
    }

    public System.Xml.XmlNode Select(string listName)
    {
      System.Xml.XmlNode node = null;
      ListsService.Lists lists = new My.Tools.MOSSSync.Data.ListsService.Lists();
      lists.Url = base.Url;
      lists.Credentials = base.Credential;

      node = lists.GetList(listName);

      return node;
    }
  }

  /// <summary>
  /// Built on the views endpoint, so its calls reach /_vti_bin/views.asmx under the given site URL.
  /// </summary>
  public class View : SharePointService
  {
    public View(string url, System.Net.ICredentials credential)
      : base(url, "/_vti_bin/views.asmx", credential)
    {
    }

    public System.Xml.XmlNode Select(string listName)
    {
      System.Xml.XmlNode node = null;
      ViewsService.Views view = new My.Tools.MOSSSync.Data.ViewsService.Views();
      view.Url = base.Url;
      view.Credentials = base.Credential;
      node = view.GetViewCollection(listName);

      return node;
    }

    public System.Xml.XmlNode Select(string listTitle, string viewName)
    {
      System.Xml.XmlNode node = null;
      ViewsService.Views view = new My.Tools.MOSSSync.Data.ViewsService.Views();
      view.Url = base.Url;
      view.Credentials = base.Credential;
      node = view.GetView(listTitle, viewName);

      return node;
    }

    public void Delete(string listTitle, string viewName)
    {
      ViewsService.Views view = new My.Tools.MOSSSync.Data.ViewsService.Views();
      view.Url = base.Url;
      view.Credentials = base.Credential;
      view.DeleteView(listTitle, viewName);
    }

    /// <summary>
    /// Arguments reach AddView in the order they are received, and its returned node is passed back
    /// unchanged.
    /// </summary>
    public System.Xml.XmlNode Insert(string listTitle, string viewDisplayName, System.Xml.XmlNode viewFields, System.Xml.XmlNode query, System.Xml.XmlNode rowLimit, string viewType, bool defaultView)
    {
      System.Xml.XmlNode node = null;
      ViewsService.Views view = new My.Tools.MOSSSync.Data.ViewsService.Views();
      view.Url = base.Url;
      view.Credentials = base.Credential;
      node = view.AddView(listTitle, viewDisplayName, viewFields, query, rowLimit, viewType, defaultView);

      return node;
    }

    /// <summary>
    /// UpdateView takes query before viewFields, which is the reverse of Insert, so keep that order
    /// when forwarding.
    /// </summary>
    public void Update(string listTitle, string viewName, System.Xml.XmlNode viewProperties, System.Xml.XmlNode query, System.Xml.XmlNode viewFields, System.Xml.XmlNode aggregations, System.Xml.XmlNode formats, System.Xml.XmlNode rowLimit)
    {
      ViewsService.Views view = new My.Tools.MOSSSync.Data.ViewsService.Views();
      view.Url = base.Url;
      view.Credentials = base.Credential;
      view.UpdateView(listTitle, viewName, viewProperties, query, viewFields, aggregations, formats, rowLimit);
    }
  }
}

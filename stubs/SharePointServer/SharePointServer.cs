// Stand-in for a SharePoint server, for running and testing the suite on a machine without one.
// It is not SharePoint: a small HTTP server on 127.0.0.1 that serves, from one XML data file of
// sites, lists, fields, items and views, only the web service operations and WebDAV methods that
// the suite's programs call. Changes are kept in memory (files in a temporary folder) for the life
// of the process. Every "{server}" in the data file becomes the address it was started on.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace SharePointServer
{
    public class SharePointServer
    {
        const string SoapNamespace = "http://schemas.microsoft.com/sharepoint/soap/";
        const string EnvelopeNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        const string RowsetNamespace = "#RowsetSchema";

        readonly string dataFile;
        readonly XmlDocument data = new XmlDocument();
        HttpListener listener;

        public string BaseUrl { get; private set; }
        public string FilesFolder { get; private set; }

        public SharePointServer(string dataFile)
        {
            this.dataFile = Path.GetFullPath(dataFile);
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sites.xml");
            SharePointServer server = new SharePointServer(file);
            Console.WriteLine("SharePoint stand-in serving " + file + " at " + server.Start(port) + " (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Loads the data, copies the "files" folder beside it to a temporary folder and starts
        /// listening. Port 0 takes a free port. Returns the base address.
        /// </summary>
        public string Start(int port)
        {
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            BaseUrl = "http://127.0.0.1:" + port;
            data.LoadXml(File.ReadAllText(dataFile).Replace("{server}", BaseUrl));
            foreach (XmlElement list in data.SelectNodes("//List"))
                CompleteList(list);

            FilesFolder = Path.Combine(Path.GetTempPath(), "SharePointServer-" + Guid.NewGuid().ToString("N"));
            CopyFolder(Path.Combine(Path.GetDirectoryName(dataFile), "files"), FilesFolder);

            listener = new HttpListener();
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            return BaseUrl;
        }

        public void Stop()
        {
            listener.Close();
            Directory.Delete(FilesFolder, true);
        }

        static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            if (!Directory.Exists(from))
                return;
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string folder in Directory.GetDirectories(from))
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
        }

        // Requests are answered one at a time, so the state needs no locks.
        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                try
                {
                    string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath);
                    int bin = path.IndexOf("/_vti_bin/", StringComparison.OrdinalIgnoreCase);
                    if (bin >= 0)
                        ServeSoap(context, path.Substring(0, bin), path.Substring(bin + "/_vti_bin/".Length).ToLowerInvariant());
                    else
                        ServeWebDav(context, path);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    // Errors outside the SOAP dispatch, such as a request body that is not XML,
                    // give a bare 500 with no body here, unlike ASP.NET web services, which answer
                    // every exception with a SOAP fault.
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        class SoapFault : Exception
        {
            public SoapFault(string message) : base(message) { }
        }

        #region SOAP

        /// <summary>
        /// The operation is taken from the first element of the SOAP Body, and the SOAPAction
        /// header is never read, unlike ASP.NET web services, which route by that header by
        /// default.
        /// </summary>
        void ServeSoap(HttpListenerContext context, string sitePath, string service)
        {
            XmlDocument request = new XmlDocument();
            request.Load(context.Request.InputStream);
            XmlElement call = FirstElement((XmlElement)request.GetElementsByTagName("Body", EnvelopeNamespace)[0]);
            string body;
            try
            {
                XmlElement site = FindSite(sitePath);
                if (site == null)
                    throw new SoapFault("The site " + sitePath + " does not exist.");
                body = Dispatch(site, service + "/" + call.LocalName, call);
                context.Response.StatusCode = 200;
            }
            catch (SoapFault fault)
            {
                body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + Escape(fault.Message) +
                    "</faultstring><detail><errorstring xmlns=\"" + SoapNamespace + "\">" + Escape(fault.Message) + "</errorstring></detail></soap:Fault>";
                context.Response.StatusCode = 500;
            }
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + EnvelopeNamespace +
                "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        string Dispatch(XmlElement site, string operation, XmlElement call)
        {
            string op = call.LocalName;
            XmlElement list;
            switch (operation)
            {
                case "sitedata.asmx/GetListCollection":
                    StringBuilder lists = new StringBuilder();
                    foreach (XmlElement each in site.SelectNodes("List"))
                        lists.Append("<_sList><InternalName>" + each.GetAttribute("ID") + "</InternalName><Title>" + Escape(each.GetAttribute("Title")) +
                            "</Title><Description>" + Escape(each.GetAttribute("Description")) + "</Description><BaseTemplate>" + each.GetAttribute("ServerTemplate") +
                            "</BaseTemplate></_sList>");
                    return Response(op, "0", "<vLists>" + lists + "</vLists>");
                case "lists.asmx/GetListCollection":
                    XmlElement collection = data.CreateElement("Lists");
                    foreach (XmlElement each in site.SelectNodes("List"))
                        collection.AppendChild(ListSummary(each));
                    return Response(op, collection.OuterXml);
                case "lists.asmx/GetList":
                    list = FindList(site, Text(call, "listName"));
                    XmlElement schema = ListSummary(list);
                    schema.AppendChild(list["Fields"].CloneNode(true));
                    return Response(op, schema.OuterXml);
                case "lists.asmx/GetListItems":
                    // Every item is returned with every attribute it holds, and any query,
                    // viewFields, rowLimit or viewName argument is ignored, unlike SharePoint,
                    // which applies the view or query and a row limit.
                    return Response(op, ListItems(FindList(site, Text(call, "listName"))));
                case "lists.asmx/AddList":
                    // The templateID is only stored as ServerTemplate: every new list gets the
                    // same ID and Title fields and one All Items view, unlike SharePoint, which
                    // builds fields and views from the template.
                    return Response(op, AddList(site, Text(call, "listName"), Text(call, "description"), Text(call, "templateID")));
                case "lists.asmx/UpdateList":
                    // Only newFields is applied; listProperties, updateFields, deleteFields and
                    // listVersion are ignored, unlike SharePoint, which also updates and deletes
                    // fields and checks the list version.
                    return Response(op, UpdateList(FindList(site, Text(call, "listName")), Part(call, "newFields", "Fields")));
                case "lists.asmx/UpdateListItems":
                    return Response(op, UpdateListItems(FindList(site, Text(call, "listName")), Part(call, "updates", "Batch")));
                case "lists.asmx/AddAttachment":
                    return Response(op, AddAttachment(site, FindList(site, Text(call, "listName")), Text(call, "listItemID"), Text(call, "fileName"),
                        Convert.FromBase64String(Text(call, "attachment"))));
                case "views.asmx/GetViewCollection":
                    XmlElement views = data.CreateElement("Views");
                    foreach (XmlElement view in FindList(site, Text(call, "listName")).SelectNodes("Views/View"))
                        views.AppendChild(view.CloneNode(false));
                    return Response(op, views.OuterXml);
                case "views.asmx/GetView":
                    return Response(op, FindView(FindList(site, Text(call, "listName")), Text(call, "viewName")).OuterXml);
                case "views.asmx/AddView":
                    return Response(op, AddView(FindList(site, Text(call, "listName")), call).OuterXml);
                case "views.asmx/UpdateView":
                    return Response(op, UpdateView(FindView(FindList(site, Text(call, "listName")), Text(call, "viewName")), call).OuterXml);
                case "views.asmx/DeleteView":
                    XmlElement deleted = FindView(FindList(site, Text(call, "listName")), Text(call, "viewName"));
                    deleted.ParentNode.RemoveChild(deleted);
                    return "<" + op + "Response xmlns=\"" + SoapNamespace + "\" />";
                case "webs.asmx/GetWeb":
                    string url = Text(call, "webUrl");
                    XmlElement web = FindSite(url.StartsWith(BaseUrl, StringComparison.OrdinalIgnoreCase) ? url.Substring(BaseUrl.Length) : url);
                    if (web == null)
                        throw new SoapFault("The site " + url + " does not exist.");
                    XmlElement result = data.CreateElement("Web");
                    result.SetAttribute("Title", web.GetAttribute("Title"));
                    result.SetAttribute("Url", BaseUrl + SitePath(web));
                    result.SetAttribute("Description", web.GetAttribute("Description"));
                    return Response(op, result.OuterXml);
                default:
                    throw new SoapFault("The operation " + operation + " is not served by this stand-in.");
            }
        }

        static string Response(string op, string result, string more = "")
        {
            return "<" + op + "Response xmlns=\"" + SoapNamespace + "\"><" + op + "Result>" + result + "</" + op + "Result>" + more + "</" + op + "Response>";
        }

        static string Escape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        static XmlElement FirstElement(XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
                if (child is XmlElement)
                    return (XmlElement)child;
            return null;
        }

        static XmlElement Param(XmlElement call, string name)
        {
            foreach (XmlNode child in call.ChildNodes)
                if (child is XmlElement && child.LocalName == name)
                    return (XmlElement)child;
            return null;
        }

        static string Text(XmlElement call, string name)
        {
            XmlElement param = Param(call, name);
            return param == null ? null : param.InnerText;
        }

        /// <summary>
        /// An XmlNode argument arrives as its parameter element, holding the part the caller
        /// passed (ViewFields, Query, Batch ...). Returns that part under its own name, with no
        /// namespace, or null when the argument is absent or empty.
        /// </summary>
        XmlElement Part(XmlElement call, string param, string part)
        {
            XmlElement source = Param(call, param);
            if (source == null || !source.HasChildNodes)
                return null;
            XmlElement inner = FirstElement(source);
            return Plain(inner != null && inner.LocalName == part ? inner : source, part);
        }

        XmlElement Plain(XmlElement source, string name)
        {
            XmlElement copy = data.CreateElement(name);
            foreach (XmlAttribute attribute in source.Attributes)
                if (attribute.Name != "xmlns" && attribute.Prefix != "xmlns")
                    copy.SetAttribute(attribute.LocalName, attribute.Value);
            foreach (XmlNode child in source.ChildNodes)
            {
                if (child is XmlElement)
                    copy.AppendChild(Plain((XmlElement)child, child.LocalName));
                else if (child is XmlCharacterData && !(child is XmlComment) && child.Value.Trim().Length > 0)
                    copy.AppendChild(data.CreateTextNode(child.Value));
            }
            return copy;
        }

        #endregion SOAP

        #region Sites, lists and views

        static string SitePath(XmlElement site)
        {
            return site.GetAttribute("Url").TrimEnd('/');
        }

        XmlElement FindSite(string path)
        {
            path = path.TrimEnd('/');
            foreach (XmlElement site in data.DocumentElement.SelectNodes("Site"))
                if (string.Equals(SitePath(site), path, StringComparison.OrdinalIgnoreCase))
                    return site;
            return null;
        }

        /// <summary>
        /// A list is named by its title or by its ID, with or without braces.
        /// </summary>
        static XmlElement FindList(XmlElement site, string name)
        {
            foreach (XmlElement list in site.SelectNodes("List"))
                if (string.Equals(list.GetAttribute("Title"), name, StringComparison.OrdinalIgnoreCase) || SameGuid(list.GetAttribute("ID"), name))
                    return list;
            throw new SoapFault("List does not exist. The list " + name + " was not found on the site " + SitePath(site) + ".");
        }

        /// <summary>
        /// A view is named by its Name GUID; an empty name gives the default view.
        /// </summary>
        static XmlElement FindView(XmlElement list, string name)
        {
            foreach (XmlElement view in list.SelectNodes("Views/View"))
                if (string.IsNullOrEmpty(name) ? view.HasAttribute("DefaultView") : SameGuid(view.GetAttribute("Name"), name))
                    return view;
            throw new SoapFault("The view " + name + " does not exist in the list " + list.GetAttribute("Title") + ".");
        }

        static bool SameGuid(string a, string b)
        {
            Guid x, y;
            return Guid.TryParse(a, out x) && Guid.TryParse(b, out y) && x == y;
        }

        static string NewGuid()
        {
            return Guid.NewGuid().ToString("B").ToUpperInvariant();
        }

        /// <summary>
        /// Fills what the data file may leave out: the list's Name (its ID), folder Url, Version,
        /// Description, ImageUrl, Fields, Views and Items, and each view's Type and Url.
        /// </summary>
        void CompleteList(XmlElement list)
        {
            Default(list, "Name", list.GetAttribute("ID"));
            Default(list, "Url", "Lists/" + list.GetAttribute("Title"));
            Default(list, "Version", "0");
            Default(list, "Description", "");
            Default(list, "ImageUrl", "/_layouts/images/itgen.gif");
            foreach (string part in new[] { "Fields", "Views", "Items" })
                if (list[part] == null)
                    list.AppendChild(data.CreateElement(part));
            foreach (XmlElement view in list.SelectNodes("Views/View"))
            {
                Default(view, "Type", "HTML");
                Default(view, "Url", SitePath((XmlElement)list.ParentNode) + "/" + list.GetAttribute("Url") + "/" + view.GetAttribute("DisplayName").Replace(" ", "") + ".aspx");
            }
        }

        static void Default(XmlElement element, string attribute, string value)
        {
            if (!element.HasAttribute(attribute))
                element.SetAttribute(attribute, value);
        }

        XmlElement ListSummary(XmlElement list, string name = "List")
        {
            XmlElement summary = data.CreateElement(name);
            foreach (string attribute in new[] { "ID", "Name", "Title", "Description", "ImageUrl", "ServerTemplate", "Version" })
                summary.SetAttribute(attribute, list.GetAttribute(attribute));
            XmlElement defaultView = (XmlElement)list.SelectSingleNode("Views/View[@DefaultView]");
            summary.SetAttribute("DefaultViewUrl", defaultView == null ? "" : defaultView.GetAttribute("Url"));
            summary.SetAttribute("ItemCount", list["Items"].ChildNodes.Count.ToString());
            return summary;
        }

        /// <summary>
        /// Every item with every field it holds, as ows_ attributes of rs:data/z:row.
        /// </summary>
        string ListItems(XmlElement list)
        {
            XmlElement items = data.CreateElement("listitems");
            items.SetAttribute("xmlns:rs", "urn:schemas-microsoft-com:rowset");
            items.SetAttribute("xmlns:z", RowsetNamespace);
            XmlElement rows = data.CreateElement("rs", "data", "urn:schemas-microsoft-com:rowset");
            rows.SetAttribute("ItemCount", list["Items"].ChildNodes.Count.ToString());
            items.AppendChild(rows);
            foreach (XmlElement item in list["Items"].ChildNodes)
                rows.AppendChild(Row(item));
            return items.OuterXml;
        }

        XmlElement Row(XmlElement item)
        {
            XmlElement row = data.CreateElement("z", "row", RowsetNamespace);
            foreach (XmlAttribute field in item.Attributes)
                row.SetAttribute("ows_" + field.Name, field.Value);
            return row;
        }

        string AddList(XmlElement site, string title, string description, string template)
        {
            foreach (XmlElement existing in site.SelectNodes("List"))
                if (string.Equals(existing.GetAttribute("Title"), title, StringComparison.OrdinalIgnoreCase))
                    throw new SoapFault("A list, survey, discussion board, or document library with the specified title already exists in this Web site.");
            XmlElement list = data.CreateElement("List");
            list.SetAttribute("ID", NewGuid());
            list.SetAttribute("Title", title);
            list.SetAttribute("Description", description ?? "");
            list.SetAttribute("ServerTemplate", template);
            list.InnerXml = "<Fields><Field Name=\"ID\" DisplayName=\"ID\" Type=\"Counter\" /><Field Name=\"Title\" DisplayName=\"Title\" Type=\"Text\" /></Fields>" +
                "<Views><View Name=\"" + NewGuid() + "\" DisplayName=\"All Items\" DefaultView=\"TRUE\"><Query /><ViewFields><FieldRef Name=\"LinkTitle\" /></ViewFields>" +
                "<RowLimit Paged=\"TRUE\">100</RowLimit></View></Views><Items />";
            site.AppendChild(list);
            CompleteList(list);
            XmlElement result = ListSummary(list);
            result.AppendChild(list["Fields"].CloneNode(true));
            return result.OuterXml;
        }

        string UpdateList(XmlElement list, XmlElement newFields)
        {
            XmlElement results = data.CreateElement("Results");
            XmlElement added = (XmlElement)results.AppendChild(data.CreateElement("NewFields"));
            if (newFields != null)
            {
                foreach (XmlElement field in newFields.SelectNodes("Method/Field"))
                {
                    if (list.SelectSingleNode("Fields/Field[@Name='" + field.GetAttribute("Name") + "']") == null)
                        list["Fields"].AppendChild(field.CloneNode(true));
                    XmlElement method = (XmlElement)added.AppendChild(data.CreateElement("Method"));
                    method.SetAttribute("ID", ((XmlElement)field.ParentNode).GetAttribute("ID"));
                    method.InnerXml = "<ErrorCode>0x00000000</ErrorCode>" + field.OuterXml;
                }
            }
            list.SetAttribute("Version", (int.Parse(list.GetAttribute("Version")) + 1).ToString());
            results.AppendChild(ListSummary(list, "ListProperties"));
            return results.OuterXml;
        }

        /// <summary>
        /// Adds one item per Method Cmd='New' of the batch and answers each with its Result and
        /// the new row.
        /// </summary>
        string UpdateListItems(XmlElement list, XmlElement batch)
        {
            XmlElement results = data.CreateElement("Results");
            foreach (XmlElement method in batch.SelectNodes("Method"))
            {
                XmlElement result = (XmlElement)results.AppendChild(data.CreateElement("Result"));
                result.SetAttribute("ID", method.GetAttribute("ID") + "," + method.GetAttribute("Cmd"));
                // Any command but New, such as Update, Delete or Moderate, is answered with an
                // error code and changes nothing, unlike SharePoint, which serves them.
                if (method.GetAttribute("Cmd") != "New")
                {
                    result.InnerXml = "<ErrorCode>0x81020014</ErrorCode><ErrorText>Only New is served by this stand-in.</ErrorText>";
                    continue;
                }
                int id = 0;
                foreach (XmlElement existing in list["Items"].ChildNodes)
                    id = Math.Max(id, int.Parse(existing.GetAttribute("ID")));
                XmlElement item = data.CreateElement("Item");
                item.SetAttribute("ID", (id + 1).ToString());
                foreach (XmlElement field in method.SelectNodes("Field"))
                    if (field.GetAttribute("Name") != "ID")
                        item.SetAttribute(field.GetAttribute("Name"), field.InnerText);
                list["Items"].AppendChild(item);
                result.AppendChild(data.CreateElement("ErrorCode")).InnerText = "0x00000000";
                result.AppendChild(Row(item));
            }
            return results.OuterXml;
        }

        string AddAttachment(XmlElement site, XmlElement list, string itemId, string fileName, byte[] content)
        {
            if (list.SelectSingleNode("Items/Item[@ID='" + itemId + "']") == null)
                throw new SoapFault("The list item " + itemId + " does not exist.");
            string path = SitePath(site) + "/" + list.GetAttribute("Url") + "/Attachments/" + itemId + "/" + fileName;
            string local = FilesFolder + path;
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllBytes(local, content);
            return Escape(BaseUrl + path);
        }

        XmlElement AddView(XmlElement list, XmlElement call)
        {
            XmlElement view = data.CreateElement("View");
            view.SetAttribute("Name", NewGuid());
            view.SetAttribute("DisplayName", Text(call, "viewName"));
            view.SetAttribute("Type", string.IsNullOrEmpty(Text(call, "type")) ? "HTML" : Text(call, "type"));
            if (Text(call, "makeViewDefault") == "true")
            {
                foreach (XmlElement other in list.SelectNodes("Views/View"))
                    other.RemoveAttribute("DefaultView");
                view.SetAttribute("DefaultView", "TRUE");
            }
            list["Views"].AppendChild(view);
            CompleteList(list);
            SetParts(view, call, new[] { "query", "viewFields", "rowLimit" });
            return view;
        }

        XmlElement UpdateView(XmlElement view, XmlElement call)
        {
            XmlElement properties = Part(call, "viewProperties", "View");
            if (properties != null)
                foreach (XmlAttribute attribute in properties.Attributes)
                    view.SetAttribute(attribute.Name, attribute.Value);
            SetParts(view, call, new[] { "query", "viewFields", "aggregations", "formats", "rowLimit" });
            return view;
        }

        /// <summary>
        /// Each argument given replaces the view part of the same name (query -> Query ...).
        /// </summary>
        void SetParts(XmlElement view, XmlElement call, string[] parameters)
        {
            foreach (string parameter in parameters)
            {
                string name = char.ToUpperInvariant(parameter[0]) + parameter.Substring(1);
                XmlElement part = Part(call, parameter, name);
                if (part == null)
                    continue;
                if (view[name] != null)
                    view.ReplaceChild(part, view[name]);
                else
                    view.AppendChild(part);
            }
        }

        #endregion Sites, lists and views

        #region WebDAV

        void ServeWebDav(HttpListenerContext context, string path)
        {
            string local = FilesFolder + path.TrimEnd('/');
            HttpListenerResponse response = context.Response;
            bool isFolder = Directory.Exists(local), isFile = File.Exists(local);
            switch (context.Request.HttpMethod)
            {
                // Only the requested resource is described, whatever the Depth header, and with a
                // fixed set of properties whatever the request asks, unlike WebDAV servers, which
                // list a folder's members at Depth 1 and return the requested properties.
                case "PROPFIND":
                    if (!isFolder && !isFile)
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    string prop = isFolder ? "<D:iscollection>1</D:iscollection><D:resourcetype><D:collection /></D:resourcetype>"
                        : "<D:iscollection>0</D:iscollection><D:getcontentlength>" + new FileInfo(local).Length + "</D:getcontentlength><D:resourcetype />";
                    byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><D:multistatus xmlns:D=\"DAV:\"><D:response><D:href>" +
                        Escape(context.Request.Url.AbsoluteUri) + "</D:href><D:propstat><D:prop>" + prop +
                        "</D:prop><D:status>HTTP/1.1 200 OK</D:status></D:propstat></D:response></D:multistatus>");
                    response.StatusCode = 207;
                    response.ContentType = "text/xml; charset=utf-8";
                    response.ContentLength64 = body.Length;
                    response.OutputStream.Write(body, 0, body.Length);
                    return;
                case "GET":
                    if (!isFile)
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    byte[] content = File.ReadAllBytes(local);
                    response.ContentLength64 = content.Length;
                    response.OutputStream.Write(content, 0, content.Length);
                    return;
                case "PUT":
                    if (!Directory.Exists(Path.GetDirectoryName(local)) || isFolder)
                    {
                        response.StatusCode = 409;
                        return;
                    }
                    using (FileStream file = File.Create(local))
                        context.Request.InputStream.CopyTo(file);
                    response.StatusCode = isFile ? 204 : 201; // replaced or created
                    return;
                case "MKCOL":
                    response.StatusCode = isFolder || isFile ? 405 : !Directory.Exists(Path.GetDirectoryName(local)) ? 409 : 201;
                    if (response.StatusCode == 201)
                        Directory.CreateDirectory(local);
                    return;
                case "DELETE":
                    if (isFolder)
                        Directory.Delete(local, true);
                    else if (isFile)
                        File.Delete(local);
                    response.StatusCode = isFolder || isFile ? 204 : 404;
                    return;
                // LOCK, UNLOCK, MOVE, COPY and every other method not handled above get 405 here,
                // unlike SharePoint's WebDAV support, which serves them.
                default:
                    response.StatusCode = 405;
                    return;
            }
        }

        #endregion WebDAV
    }
}

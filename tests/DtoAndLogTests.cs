/*
 * Checks that View.Query joins only the GroupBy, OrderBy and Where nodes that are set, in that
 * order, and that Logger writes to a file for the current date in the current working folder.
 */
using System;
using System.IO;
using System.Xml;
using My.Tools.MOSSSync.DTO.SharePoint;
using My.Tools.MOSSSync.Library.Log;
using Xunit;

namespace SharePointTools.Tests
{
    public class DtoAndLogTests
    {
        static XmlNode Node(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void QueryJoinsGroupByOrderByWhereInThatOrderAndOnlyThoseSet()
        {
            var view = new View();
            // With no part set, Query is an empty element.
            Assert.Equal("<Query />", view.Query.OuterXml);

            view.Where = Node("<Where><Eq><FieldRef Name=\"Status\" /><Value Type=\"Text\">Open</Value></Eq></Where>");
            view.OrderBy = Node("<OrderBy><FieldRef Name=\"Title\" /></OrderBy>");
            // OrderBy comes first although Where was assigned first, so the order is fixed and
            // does not follow assignment.
            Assert.Equal("<Query><OrderBy><FieldRef Name=\"Title\" /></OrderBy>" + view.Where.OuterXml + "</Query>", view.Query.OuterXml);

            view.GroupBy = Node("<GroupBy Collapse=\"TRUE\"><FieldRef Name=\"Owner\" /></GroupBy>");
            var query = view.Query;
            Assert.Equal(new[] { "GroupBy", "OrderBy", "Where" }, new[] { query.ChildNodes[0].Name, query.ChildNodes[1].Name, query.ChildNodes[2].Name });

            // Every read builds a new element, so editing one leaves the view unchanged.
            query.RemoveAll();
            // All three children remain after the earlier copy was cleared.
            Assert.Equal(3, view.Query.ChildNodes.Count);
        }

        [Fact]
        public void LogCreatesThenAppendsToTodaysFileInTheWorkingFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string previous = Environment.CurrentDirectory;
            try
            {
                // Logger writes relative to the working folder, so a unique temporary folder keeps
                // this file apart from any other.
                Environment.CurrentDirectory = folder;
                Logger.Log("first");
                Logger.Log("second");
                string file = Path.Combine(folder, "Log_MOSSSync_" + DateTime.Today.ToString("yyyyMMdd") + ".txt");
                // The second call appends to the file the first call created.
                Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(file));
            }
            finally
            {
                // Restoring the folder matters because tests share the process and run one at a
                // time.
                Environment.CurrentDirectory = previous;
                Directory.Delete(folder, true);
            }
        }
    }
}

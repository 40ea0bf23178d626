/*
 * Exercises the MOSSSync business layer against sites reached through standIn URLs. List.Load
 * fills a Site's lists and View.Load fills each list's views. GetDifferences compares two sites'
 * lists and views, and View.Copy and Delete change a site's views. Most tests go through Connect.
 * After a Copy or Delete they connect again, so the assertions read what the site now returns
 * rather than the objects already in memory. The saved credential of Authentication is checked by
 * a save, read and truncate round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using My.Tools.MOSSSync.Business.Security;
using My.Tools.MOSSSync.DTO.SharePoint;
using My.Tools.MOSSSync.DTO.Version;
using Xunit;
using BusinessList = My.Tools.MOSSSync.Business.SharePoint.List;
using BusinessView = My.Tools.MOSSSync.Business.SharePoint.View;

namespace SharePointTools.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own standIn, and Dispose
    /// releases it when the test ends.
    /// </summary>
    public class MossSyncBusinessTests : IDisposable
    {
        readonly StandIn standIn = new StandIn();
        /// <summary>
        /// These business objects are shared by the helpers and tests of one instance; every call
        /// is told which site, list or view to act on.
        /// </summary>
        readonly BusinessList lists = new BusinessList();
        readonly BusinessView views = new BusinessView();

        public void Dispose()
        {
            standIn.Dispose();
        }

        /// <summary>
        /// The site with its lists and every list's views, as the window's tree loads them.
        /// </summary>
        Site Connect(string path)
        {
            var site = new Site(standIn.Url(path));
            // Lists must be loaded first: the loop below walks site.Lists, which lists.Load fills
            // in place.
            lists.Load(site, null);
            foreach (var list in site.Lists)
                views.Load(site, list, null);
            return site;
        }

        static List ListOf(Site site, string title)
        {
            // Single throws when no list, or more than one, has the title; this match is
            // case-sensitive, unlike FindByTitle.
            return site.Lists.Single(l => l.Title == title);
        }

        static string Names(XmlNode part)
        {
            // Joins the Name attribute of each child in order, e.g. FieldRef children Title and
            // DueDate give "Title,DueDate"; a child without a Name attribute makes this throw.
            return string.Join(",", part.ChildNodes.Cast<XmlNode>().Select(n => n.Attributes["Name"].Value));
        }

        static string Join<T>(IEnumerable<T> values)
        {
            // Relies on each value's ToString, so a difference list compares as text such as
            // "OrderBy,Fields".
            return string.Join(",", values);
        }

        static View ViewOf(List list, string displayName)
        {
            return list.Views.Single(v => v.DisplayName == displayName);
        }

        [Fact]
        public void LoadFillsTheListsAndFindByTitleIgnoresCase()
        {
            var site = new Site(standIn.Url("/sites/a"));
            lists.Load(site, null);

            // Assert.Equal compares the sequences in order, so this also fixes the order in which
            // Load adds the lists.
            Assert.Equal(new[] { "Tasks", "Announcements", "Links" }, site.Lists.Select(l => l.Title));
            // The title is matched whatever its case; a title no list has gives null, as the last
            // assertion shows.
            var tasks = lists.FindByTitle(site.Lists, "TASKS");
            Assert.Equal(new Guid("0C000000-0000-0000-0000-000000000001"), tasks.Id);
            Assert.Equal(107, tasks.ServerTemplate);
            Assert.Equal("/_layouts/images/ittask.gif", tasks.ImageUrl);
            Assert.Null(lists.FindByTitle(site.Lists, "Calendar"));
        }

        [Fact]
        public void LoadOfAnUnknownSiteThrowsAndIsLogged()
        {
            var site = new Site(standIn.Url("/sites/nowhere"));

            var error = Assert.Throws<ApplicationException>(() => lists.Load(site, null));

            Assert.Contains("/sites/nowhere", error.Message);
            // The log file sits in standIn.Folder and is named after today's date in yyyyMMdd
            // form.
            string log = File.ReadAllText(Path.Combine(standIn.Folder, "Log_MOSSSync_" + DateTime.Today.ToString("yyyyMMdd") + ".txt"));
            // The logged sentence is matched word for word, so it must change together with the
            // message the loader writes.
            Assert.Contains("A error ocurred while trying to load lists from site " + site.Url, log);
        }

        [Fact]
        public void ViewLoadReadsEachViewsParts()
        {
            var tasks = ListOf(Connect("/sites/a"), "Tasks");

            Assert.Equal(4, tasks.Views.Count);
            var all = ViewOf(tasks, "All Tasks");
            Assert.True(all.DefaultView);
            Assert.Equal("HTML", all.Type);
            Assert.Equal("Title", Names(all.OrderBy));
            // A part the view does not define is left null rather than set to an empty node.
            Assert.Null(all.GroupBy);
            Assert.Null(all.Where);
            Assert.Equal(4, all.Fields.ChildNodes.Count);
            // RowLimit is kept as a node, so its limit is read as the text "100", not as a number.
            Assert.Equal("100", all.RowLimit.InnerText);
            Assert.Equal("On", all.Aggregations.Attributes["Value"].Value);

            var byOwner = ViewOf(tasks, "By Owner");
            Assert.False(byOwner.DefaultView);
            // GroupBy holds the GroupBy element itself, not a wrapper around it.
            Assert.Equal("GroupBy", byOwner.GroupBy.Name);
            Assert.NotNull(ViewOf(tasks, "Active").Where);
        }

        [Fact]
        public void GetDifferencesFindsListsAndViewsThatDiffer()
        {
            var siteA = Connect("/sites/a");
            var siteB = Connect("/sites/b");

            var differences = lists.GetDifferences(siteA.Lists, siteB.Lists);

            // Announcements are the same on both sites; Links are only on A, Calendar only on B.
            Assert.Equal(new[] { "Tasks", "Links", "Tasks", "Calendar" }, differences.Select(d => d.List.Title));
            // Links exists only on A, so ExistsOnlyOnSite is its only difference and no views are
            // compared (Views is null).
            Assert.Equal("ExistsOnlyOnSite", Join(differences[1].Differences));
            Assert.Null(differences[1].Views);
            // An entry from B's side refers to the very list object loaded for site B.
            Assert.Same(ListOf(siteB, "Calendar"), differences[3].List);

            var tasksA = differences[0];
            // Tasks itself matches on both sites; it is reported only because some of its views
            // differ.
            Assert.Equal("Views", Join(tasksA.Differences));
            var byView = tasksA.Views.ToDictionary(v => v.View.DisplayName, v => v.Differences);
            // One view can report several parts, listed in the order OrderBy, Fields.
            Assert.Equal("OrderBy,Fields", Join(byView["All Tasks"]));
            Assert.Equal("Where", Join(byView["Active"]));
            Assert.Equal("GroupBy", Join(byView["By Owner"]));
            Assert.Equal("ExistsOnlyOnSite", Join(byView["Due Soon"]));
            // Tasks on B reports three differing views, one fewer than A's four, as Due Soon is
            // only on A.
            Assert.Equal(3, differences[2].Views.Count);
        }

        [Fact]
        public void ViewDifferencesCountAPartOnOneSideOnlyButForViewData()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<View><ViewData><FieldRef Name=\"Title\" /></ViewData><Where /><CalendarViewStyles /></View>");
            // Only view a has ViewData, Where and CalendarViewStyles; view b has none of them.
            var a = new View { DisplayName = "Calendar", ViewData = doc.DocumentElement.FirstChild, Where = doc.DocumentElement.ChildNodes[1], CalendarViewStyles = doc.DocumentElement.LastChild };
            var b = new View { DisplayName = "Calendar" };

            var differences = views.GetDifferences(new List<View> { a }, new List<View> { b });

            // ViewData on one side alone is not counted, while Where and CalendarViewStyles are.
            Assert.Equal("Where,CalendarViewStyles", Join(differences.Single().Differences));
            // ComparedView is the view of the same display name from the other list.
            Assert.Same(b, differences.Single().ComparedView);
            // Two views with no parts produce no entry at all, so the result is empty.
            Assert.Empty(views.GetDifferences(new List<View> { b }, new List<View> { new View { DisplayName = "Calendar" } }));
        }

        [Fact]
        public void CopyToOtherListsOfTheSameSiteAddsSkipsOrOverwrites()
        {
            var site = Connect("/sites/a");
            var active = ViewOf(ListOf(site, "Tasks"), "Active");
            var targets = new List<List> { ListOf(site, "Announcements"), ListOf(site, "Links") };

            // Copy within one site returns a value per target; neither target had an Active view,
            // so both are true.
            var copied = views.Copy(site, active, targets, false, null);
            Assert.Equal(new bool?[] { true, true }, copied.Values);

            // Connecting again reads the views the copy created, not the objects in memory.
            site = Connect("/sites/a");
            targets = new List<List> { ListOf(site, "Announcements"), ListOf(site, "Links") };
            var copy = ViewOf(targets[0], "Active");
            Assert.Equal(active.Where.InnerText, copy.Where.InnerText);
            Assert.Equal(Names(active.Fields), Names(copy.Fields));

            // Without overwrite, targets that already hold the view are skipped (false); with
            // overwrite they are copied again (true).
            Assert.Equal(new bool?[] { false, false }, views.Copy(site, active, targets, false, null).Values);
            Assert.Equal(new bool?[] { true, true }, views.Copy(site, active, targets, true, null).Values);

            site = Connect("/sites/a");
            var overwritten = ListOf(site, "Announcements").Views.Where(v => v.DisplayName == "Active").ToList();
            Assert.Single(overwritten);
            // Only one Active view remains and its Name differs from the first copy's, so
            // overwriting replaced the view rather than adding a second one.
            Assert.NotEqual(copy.Name, overwritten[0].Name);
        }

        [Fact]
        public void CopyToSiteBMapsFieldNamesAndDeleteRemovesTheView()
        {
            var siteA = Connect("/sites/a");
            var siteB = Connect("/sites/b");
            var tasksA = ListOf(siteA, "Tasks");
            var dueSoon = ViewOf(tasksA, "Due Soon");

            Assert.True(views.Copy(siteA, siteB, tasksA, dueSoon, false, null));

            siteB = Connect("/sites/b");
            var copy = ViewOf(ListOf(siteB, "Tasks"), "Due Soon");
            // The field that A names Due_x0020_Date arrives on B as DueDate, both in Fields and in
            // OrderBy.
            Assert.Equal("Title,DueDate", Names(copy.Fields));
            Assert.Equal("DueDate", Names(copy.OrderBy));
            Assert.Equal("30", copy.RowLimit.InnerText);
            // The source view keeps its own names.
            Assert.Equal("Title,Due_x0020_Date", Names(dueSoon.Fields));

            // Skip and overwrite behave as in the same-site copy.
            Assert.False(views.Copy(siteA, siteB, tasksA, dueSoon, false, null));
            Assert.True(views.Copy(siteA, siteB, tasksA, dueSoon, true, null));

            siteB = Connect("/sites/b");
            var tasksB = ListOf(siteB, "Tasks");
            copy = ViewOf(tasksB, "Due Soon");
            views.Delete(siteB, tasksB, copy, null);
            siteB = Connect("/sites/b");
            Assert.DoesNotContain(ListOf(siteB, "Tasks").Views, v => v.DisplayName == "Due Soon");

            // A view without totals is copied too.
            dueSoon.Aggregations = null;
            Assert.True(views.Copy(siteA, siteB, tasksA, dueSoon, false, null));
        }

        [Fact]
        public void CopyToSiteBWithoutTheSameListThrows()
        {
            var siteA = Connect("/sites/a");
            var links = ListOf(siteA, "Links");

            // Links has no counterpart on B, so Copy throws even with overwrite set.
            Assert.Throws<ApplicationException>(() => views.Copy(siteA, Connect("/sites/b"), links, links.Views[0], true, null));
        }

        [Fact]
        public void CredentialIsSavedReadAndTruncated()
        {
            var authentication = new Authentication();

            authentication.SaveCredential(new System.Net.NetworkCredential("alice", "secret", "CONTOSO"));
            // GetCredential returns the user name, password and domain given to SaveCredential.
            var credential = authentication.GetCredential();
            Assert.Equal(new[] { "alice", "secret", "CONTOSO" }, new[] { credential.UserName, credential.Password, credential.Domain });

            // After Truncate no credential is stored, so GetCredential returns null.
            authentication.Truncate();
            Assert.Null(authentication.GetCredential());
        }
    }
}

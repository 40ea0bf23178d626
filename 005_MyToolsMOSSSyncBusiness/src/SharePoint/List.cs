/*
 * Builds the list inventory of a SharePoint site and compares two such inventories. Load turns
 * each XML node returned by the data-layer List into a list DTO on site.Lists. GetDifferences
 * pairs lists by title and hands each pair's views to View.GetDifferences, which only reports what
 * its first argument has that differs or is missing, so the method runs a second pass with the
 * sides swapped. FindByTitle is the case-insensitive lookup used to find a list's counterpart on
 * another site.
 */
using System;
using System.Collections.Generic;
using My.Tools.MOSSSync.DTO.SharePoint;
using My.Tools.MOSSSync.DTO.Version;
using System.Xml;
using System.Net;
using My.Tools.MOSSSync.Library.Log;

namespace My.Tools.MOSSSync.Business.SharePoint
{
    public class List
    {
        /// <summary>
        /// Loads the site lists.
        /// </summary>
        public void Load(Site site, ICredentials credential)
        {
            My.Tools.MOSSSync.Data.SharePoint.List listData;
            XmlNode nodeCollection;

            try
            {
                listData = new My.Tools.MOSSSync.Data.SharePoint.List(site.Url, credential);
                nodeCollection = listData.Select();

                // site.Lists is replaced only when at least one node comes back; otherwise
                // whatever it held before is kept.
                if (nodeCollection != null && nodeCollection.ChildNodes.Count > 0)
                {
                    site.Lists = new List<DTO.SharePoint.List>();

                    foreach (XmlNode node in nodeCollection.ChildNodes)
                    {
                        // Every node must carry all eight attributes, with ID and Name as GUID
                        // text and ItemCount and ServerTemplate as integers; a missing attribute
                        // or bad value throws, aborting the load with the lists added so far left
                        // in site.Lists.
                        site.Lists.Add(new DTO.SharePoint.List(
                            new Guid(node.Attributes["ID"].Value),
                            new Guid(node.Attributes["Name"].Value),
                            node.Attributes["Title"].Value,
                            node.Attributes["Description"].Value,
                            node.Attributes["DefaultViewUrl"].Value,
                            node.Attributes["ImageUrl"].Value,
                            Convert.ToInt32(node.Attributes["ItemCount"].Value),
                            Convert.ToInt32(node.Attributes["ServerTemplate"].Value)));
                    }
                }
            }
            catch (Exception ex)
            {
                string strMessage = "A error ocurred while trying to load lists from site " + site.Url + ".";
                Logger.Log(strMessage + " Error details: " + ex.ToString());
                throw new ApplicationException(strMessage, ex);
            }
        }

        /// <summary>
        /// Gets the differences between lists.
        /// </summary>
        public List<ListDifference> GetDifferences(List<DTO.SharePoint.List> listsA, List<DTO.SharePoint.List> listsB)
        {
            bool difference;
            List<ListDifference> differences = new List<ListDifference>();
            List<ListDifferenceType> differenceType;
            My.Tools.MOSSSync.Business.SharePoint.View viewBusiness = new My.Tools.MOSSSync.Business.SharePoint.View();
            List<ViewDifference> viewDifferences;

            // First pass: titles are matched exactly and case-sensitively, and both matched lists
            // must have Views set because View.GetDifferences iterates them.
            foreach (DTO.SharePoint.List listA in listsA)
            {
                difference = false;
                differenceType = new List<ListDifferenceType>();

                foreach (DTO.SharePoint.List listB in listsB)
                {
                    if (listA.Title == listB.Title)
                    {
                        viewDifferences = viewBusiness.GetDifferences(listA.Views, listB.Views);

                        if (viewDifferences != null && viewDifferences.Count > 0)
                        {
                            differenceType.Add(ListDifferenceType.Views);
                            // A matched pair is reported only when its views differ, and the entry
                            // carries those view differences.
                            differences.Add(new ListDifference(listA, differenceType, viewDifferences));
                        }

                        // Marks listA as matched so it is not reported as ExistsOnlyOnSite; the
                        // break keeps only the first list in listsB with that title.
                        difference = true;
                        break;
                    }
                }

                if (!difference)
                {
                    differenceType.Add(ListDifferenceType.ExistsOnlyOnSite);
                    differences.Add(new ListDifference(listA, differenceType));
                }
            }

            // Second pass with roles swapped: views that exist only on B are caught here, and a
            // shared title is reported once from each pass that finds view differences. Example: A
            // has Docs and Tasks, B has Docs and Issues, with equal Docs views; the result is
            // Tasks then Issues, both ExistsOnlyOnSite.
            foreach (DTO.SharePoint.List listB in listsB)
            {
                difference = false;
                differenceType = new List<ListDifferenceType>();

                foreach (DTO.SharePoint.List listA in listsA)
                {
                    if (listB.Title == listA.Title)
                    {
                        viewDifferences = viewBusiness.GetDifferences(listB.Views, listA.Views);

                        if (viewDifferences != null && viewDifferences.Count > 0)
                        {
                            differenceType.Add(ListDifferenceType.Views);
                            differences.Add(new ListDifference(listB, differenceType, viewDifferences));
                        }

                        difference = true;
                        break;
                    }
                }

                if (!difference)
                {
                    differenceType.Add(ListDifferenceType.ExistsOnlyOnSite);
                    differences.Add(new ListDifference(listB, differenceType));
                }
            }

            return differences;
        }

        /// <summary>
        /// Finds the list by title.
        /// </summary>
        public DTO.SharePoint.List FindByTitle(System.Collections.Generic.List<DTO.SharePoint.List> lists, string title)
        {
            // Both titles are upper-cased, so "tasks" finds "Tasks"; the first match wins and null
            // means no list has that title.
            DTO.SharePoint.List listResult = null;

            foreach (DTO.SharePoint.List list in lists)
            {
                if (list.Title.ToUpper() == title.ToUpper())
                {
                    listResult = list;
                    break;
                }
            }

            return listResult;
        }
    }
}

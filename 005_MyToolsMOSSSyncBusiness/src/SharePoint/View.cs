/*
 * Reads, compares, copies and deletes SharePoint list views through the data-layer View class.
 * Load gets a list's view summaries, then fetches each view's full schema by its GUID and keeps
 * selected XML nodes on the view DTO. GetDifferences compares those nodes as XML text for views
 * paired by display name. The two Copy methods create the view on target lists through Insert,
 * deleting an existing view of the same name first when overwrite is set. Existence checks read
 * list.Views, so target lists need their views loaded first.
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
    public class View
    {
        /// <summary>
        /// Loads the list´s views.
        /// </summary>
        public void Load(Site site, DTO.SharePoint.List list, ICredentials credential)
        {
            My.Tools.MOSSSync.Data.SharePoint.View viewData;
            XmlNode nodeCollection;
            string guid;
            bool defaultView;
            string imageUrl;
            My.Tools.MOSSSync.DTO.SharePoint.View view;
            XmlNode nodeCollection2;

            try
            {
                // One data object bound to the site serves both the summary request and every
                // per-view schema request, so loading N views makes N + 1 calls.
                viewData = new My.Tools.MOSSSync.Data.SharePoint.View(site.Url, credential);
                nodeCollection = viewData.Select(list.Title);

                // list.Views is replaced only when views come back; an empty answer leaves its old
                // value.
                if (nodeCollection != null && nodeCollection.ChildNodes.Count > 0)
                {
                    list.Views = new List<DTO.SharePoint.View>();

                    foreach (XmlNode node in nodeCollection.ChildNodes)
                    {
                        // The Name attribute holds the view GUID as text; it is kept as a string
                        // to pass back to Select below and is parsed into a Guid for the DTO,
                        // which throws FormatException on other text.
                        guid = node.Attributes["Name"].Value;

                        // Only presence counts: a DefaultView attribute with any value marks the
                        // view as default.
                        if (node.Attributes["DefaultView"] != null)
                        {
                            defaultView = true;
                        }
                        else
                        {
                            defaultView = false;
                        }

                        // ImageUrl is optional and becomes null when absent, whereas DisplayName,
                        // Type and Url must be present or the load fails.
                        if (node.Attributes["ImageUrl"] != null)
                        {
                            imageUrl = node.Attributes["ImageUrl"].Value;
                        }
                        else
                        {
                            imageUrl = null;
                        }

                        view = new DTO.SharePoint.View(
                            new Guid(guid),
                            node.Attributes["DisplayName"].Value,
                            node.Attributes["Type"].Value,
                            defaultView,
                            node.Attributes["Url"].Value,
                            imageUrl);

                        // Fetches the full schema of this one view; its child nodes are sorted
                        // into DTO properties by element name.
                        nodeCollection2 = viewData.Select(list.Title, guid);

                        if (nodeCollection2 != null)
                        {
                            foreach (XmlNode nestedNode in nodeCollection2.ChildNodes)
                            {
                                // GroupBy, OrderBy and Where are taken from inside Query; other
                                // names at either level are ignored, and a repeated name keeps its
                                // last node.
                                if (nestedNode.Name == "Query")
                                {
                                    foreach (XmlNode nestedNode2 in nestedNode.ChildNodes)
                                    {
                                        if (nestedNode2.Name == "GroupBy")
                                        {
                                            view.GroupBy = nestedNode2;
                                        }
                                        else if (nestedNode2.Name == "OrderBy")
                                        {
                                            view.OrderBy = nestedNode2;
                                        }
                                        else if (nestedNode2.Name == "Where")
                                        {
                                            view.Where = nestedNode2;
                                        }
                                    }
                                }
                                else if (nestedNode.Name == "ViewFields")
                                {
                                    view.Fields = nestedNode;
                                }
                                else if (nestedNode.Name == "RowLimit")
                                {
                                    view.RowLimit = nestedNode;
                                }
                                else if (nestedNode.Name == "Aggregations")
                                {
                                    view.Aggregations = nestedNode;
                                }
                                else if (nestedNode.Name == "ViewStyle")
                                {
                                    view.Style = nestedNode;
                                }
                                else if (nestedNode.Name == "ViewData")
                                {
                                    view.ViewData = nestedNode;
                                }
                                else if (nestedNode.Name == "CalendarViewStyles")
                                {
                                    view.CalendarViewStyles = nestedNode;
                                }
                            }
                        }

                        // The view is added whether or not its schema came back.
                        list.Views.Add(view);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the whole load; views already added stay in list.Views.
                string strMessage = "A error ocurred while trying load views from list " + list.Title + " on site " + site.Url + ".";
                Logger.Log(strMessage + " Error details: " + ex.ToString());
                throw new ApplicationException(strMessage, ex);
            }
        }

        /// <summary>
        /// Gets the views differences.
        /// </summary>
        public List<ViewDifference> GetDifferences(List<DTO.SharePoint.View> viewsA, List<DTO.SharePoint.View> viewsB)
        {
            // Only views in viewsA are walked, so a view present only in viewsB is not reported;
            // List.GetDifferences calls this a second time with the arguments swapped for that
            // case.
            bool difference;
            List<ViewDifference> differences = new List<ViewDifference>();
            List<ViewDifferenceType> differenceType;

            foreach (DTO.SharePoint.View viewA in viewsA)
            {
                difference = false;
                differenceType = new List<ViewDifferenceType>();

                foreach (DTO.SharePoint.View viewB in viewsB)
                {
                    // Display names are matched case-sensitively here, unlike the case-insensitive
                    // matching in Copy and FindByDisplayName.
                    if (viewA.DisplayName == viewB.DisplayName)
                    {
                        // GroupBy, OrderBy, Where and Fields differ when only one side has them;
                        // ViewData counts as different only when both sides have it.
                        if (viewA.GroupBy != null || viewB.GroupBy != null)
                        {
                            // OuterXml is compared as text, so a change in attribute order or
                            // whitespace counts as a difference; for example A with a GroupBy and
                            // B without one gives GroupBy, while both null is skipped by the outer
                            // test.
                            if (viewA.GroupBy == null || viewB.GroupBy == null || viewA.GroupBy.OuterXml != viewB.GroupBy.OuterXml)
                            {
                                differenceType.Add(ViewDifferenceType.GroupBy);
                            }
                        }

                        if (viewA.OrderBy != null || viewB.OrderBy != null)
                        {
                            if (viewA.OrderBy == null || viewB.OrderBy == null || viewA.OrderBy.OuterXml != viewB.OrderBy.OuterXml)
                            {
                                differenceType.Add(ViewDifferenceType.OrderBy);
                            }
                        }

                        if (viewA.Where != null || viewB.Where != null)
                        {
                            if (viewA.Where == null || viewB.Where == null || viewA.Where.OuterXml != viewB.Where.OuterXml)
                            {
                                differenceType.Add(ViewDifferenceType.Where);
                            }
                        }

                        if (viewA.Fields != null || viewB.Fields != null)
                        {
                            if (viewA.Fields == null || viewB.Fields == null || viewA.Fields.OuterXml != viewB.Fields.OuterXml)
                            {
                                differenceType.Add(ViewDifferenceType.Fields);
                            }
                        }

                        if (viewA.ViewData != null && viewB.ViewData != null)
                        {
                            if (viewA.ViewData.OuterXml != viewB.ViewData.OuterXml)
                            {
                                differenceType.Add(ViewDifferenceType.ViewData);
                            }
                        }

                        // Same rule as GroupBy, written as two branches: differing XML, or a node
                        // on only one side, adds CalendarViewStyles. RowLimit, Aggregations and
                        // Style are not compared.
                        if (viewA.CalendarViewStyles != null && viewB.CalendarViewStyles != null)
                        {
                            if (viewA.CalendarViewStyles.OuterXml != viewB.CalendarViewStyles.OuterXml)
                            {
                                differenceType.Add(ViewDifferenceType.CalendarViewStyles);
                            }
                        }
                        else if ((viewA.CalendarViewStyles != null && viewB.CalendarViewStyles == null) ||
                            (viewA.CalendarViewStyles == null && viewB.CalendarViewStyles != null))
                        {
                            differenceType.Add(ViewDifferenceType.CalendarViewStyles);
                        }

                        if (differenceType.Count > 0)
                        {
                            // One entry per matched pair holds every differing aspect plus the
                            // counterpart viewB. Example: viewsA has All Items with a GroupBy and
                            // Late, viewsB has All Items without one; the result is All Items with
                            // GroupBy, then Late with ExistsOnlyOnSite.
                            differences.Add(new ViewDifference(viewA, differenceType, viewB));
                        }

                        // Marks the view as matched even when nothing differed, so it is not
                        // reported as ExistsOnlyOnSite below; only the first same-named view in viewsB is
                        // compared.
                        difference = true;
                        break;
                    }
                }

                if (!difference)
                {
                    // Unmatched views get no counterpart view.
                    differenceType.Add(ViewDifferenceType.ExistsOnlyOnSite);
                    differences.Add(new ViewDifference(viewA, differenceType));
                }
            }

            return differences;
        }

        /// <summary>
        /// Copies the view to the target lists.
        /// </summary>
        public Dictionary<string, bool?> Copy(Site site, DTO.SharePoint.View view, List<DTO.SharePoint.List> lists, bool overwrite, ICredentials credential)
        {
            // Keyed by target list title: true when the view was written, false when a same-named
            // view exists and overwrite is off, null when the existing view could not be found
            // again or the copy failed.
            Dictionary<string, bool?> copies = new Dictionary<string, bool?>();

            // One data object bound to site serves all targets, so every list in lists must belong
            // to that site.
            My.Tools.MOSSSync.Data.SharePoint.View viewData = new My.Tools.MOSSSync.Data.SharePoint.View(site.Url, credential);
            XmlNode viewPath;
            DTO.SharePoint.View viewOriginal;
            bool exist;

            foreach (DTO.SharePoint.List list in lists)
            {
                try
                {
                    exist = false;

                    // A list with no loaded views is treated as having no view of that name.
                    if (list.Views != null)
                    {
                        foreach (DTO.SharePoint.View viewCurrent in list.Views)
                        {
                            // Names are trimmed and upper-cased here, while FindByDisplayName only
                            // upper-cases; a name that matches only after trimming counts as
                            // existing but is not found later, which records null.
                            if (viewCurrent.DisplayName.Trim().ToUpper() == view.DisplayName.Trim().ToUpper())
                            {
                                exist = true;
                                break;
                            }
                        }
                    }

                    if (!exist)
                    {
                        // This path inserts without a following Update, so aggregations and
                        // formats are passed on only in the overwrite path.
                        viewData.Insert(list.Title, view.DisplayName, view.Fields, view.Query, view.RowLimit, view.Type, view.DefaultView);
                        copies.Add(list.Title, true);
                    }
                    else
                    {
                        if (overwrite)
                        {
                            viewOriginal = FindByDisplayName(list, view.DisplayName);

                            if (viewOriginal != null)
                            {
                                // The old view is deleted before inserting so the name is free;
                                // Insert returns the new view's node, whose Name attribute is the
                                // GUID that Update needs.
                                Delete(site, list, viewOriginal, credential);
                                viewPath = viewData.Insert(list.Title, view.DisplayName, view.Fields, view.Query, view.RowLimit, view.Type, view.DefaultView);
                                viewData.Update(list.Title, viewPath.Attributes["Name"].Value, null, view.Query, view.Fields, view.Aggregations, view.Formats, view.RowLimit);
                                copies.Add(list.Title, true);
                            }
                            else
                            {
                                copies.Add(list.Title, null);
                            }
                        }
                        else
                        {
                            copies.Add(list.Title, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Per-list failures are logged and recorded as null, not rethrown, so one
                    // failing list does not stop the remaining lists.
                    Logger.Log("An error occured while trying to copy view " + view.DisplayName + " to list " + list.Title + " on site " + site.Url + ". Error details: " + ex.ToString());
                    copies.Add(list.Title, null);
                }
            }

            return copies;
        }

        /// <summary>
        /// Copies the view to the list with the same title on site B.
        /// </summary>
        public bool Copy(Site siteA, Site siteB, DTO.SharePoint.List listA, DTO.SharePoint.View view, bool overwrite, ICredentials credential)
        {
            // Returns true when a view was written on site B and false when overwrite is off and a
            // same-named view already exists there; failures are thrown, not returned.
            bool result = false;

            try
            {
                My.Tools.MOSSSync.Data.SharePoint.View viewData = new My.Tools.MOSSSync.Data.SharePoint.View(siteB.Url, credential);
                My.Tools.MOSSSync.Business.SharePoint.List listBusiness = new List();
                // siteB.Lists and that list's Views must already be loaded; the title match
                // ignores case.
                DTO.SharePoint.List listB = listBusiness.FindByTitle(siteB.Lists, listA.Title);
                Data.SharePoint.List listData = new My.Tools.MOSSSync.Data.SharePoint.List(siteB.Url, credential);
                // Fetches list B's schema by its GUID; its Fields child lists the field names the
                // view must refer to on site B.
                XmlNode schemaPath = listData.Select(listB.Name.ToString());

                Dictionary<string, string> fields = new Dictionary<string, string>();

                // Maps each view field name from site A to a site B field whose name differs but
                // is equal after removing "_x0020_" and upper-casing. Example: Due_x0020_Date and
                // DueDate both become DUEDATE, so Due_x0020_Date maps to DueDate; identical names
                // need no rewrite and are not mapped.
                foreach (XmlNode viewFieldA in view.Fields.ChildNodes)
                {
                    string name = viewFieldA.Attributes["Name"].Value.Replace("_x0020_", "").ToUpper();

                    foreach (XmlNode schemaNode in schemaPath.ChildNodes)
                    {
                        if (schemaNode.Name == "Fields")
                        {
                            foreach (XmlNode listFieldB in schemaNode.ChildNodes)
                            {
                                if (viewFieldA.Attributes["Name"].Value != listFieldB.Attributes["Name"].Value &&
                                    name == listFieldB.Attributes["Name"].Value.Replace("_x0020_", "").ToUpper())
                                {
                                    fields.Add(viewFieldA.Attributes["Name"].Value, listFieldB.Attributes["Name"].Value);
                                    break;
                                }
                            }

                            // Only the first Fields node is searched, and the first matching field
                            // wins.
                            break;
                        }
                    }
                }

                // Clones are rewritten so the source view's nodes stay unchanged; Query is
                // required, Aggregations optional.
                XmlNode fieldsView = view.Fields.Clone();
                XmlNode query = view.Query.Clone();
                XmlNode aggregations = view.Aggregations != null ? view.Aggregations.Clone() : null;

                foreach (string key in fields.Keys)
                {
                    // Only whole quoted attribute values (Name="key") are replaced, so a key that
                    // occurs inside another name or a value stays as it is.
                    fieldsView.InnerXml = fieldsView.InnerXml.Replace("\"" + key + "\"", "\"" + fields[key] + "\"");
                    // The same replacement keeps field references in sorting, filtering and totals
                    // in step with the rewritten field list.
                    query.InnerXml = query.InnerXml.Replace("\"" + key + "\"", "\"" + fields[key] + "\"");
                    if (aggregations != null)
                        aggregations.InnerXml = aggregations.InnerXml.Replace("\"" + key + "\"", "\"" + fields[key] + "\"");
                }

                // Looked up after the rewrite by display name, ignoring case.
                DTO.SharePoint.View viewOriginal = FindByDisplayName(listB, view.DisplayName);

                // With overwrite the view is always written, replacing any existing one; without
                // it, the view is written only when absent.
                if (overwrite)
                {
                    if (viewOriginal == null)
                    {
                        XmlNode viewPath = viewData.Insert(listB.Title, view.DisplayName, fieldsView, query, view.RowLimit, view.Type, view.DefaultView);
                        // Insert creates the view, then Update applies the rewritten query, fields
                        // and aggregations with the source formats and row limit to the GUID
                        // Insert returned.
                        viewData.Update(listB.Title, viewPath.Attributes["Name"].Value, null, query, fieldsView, aggregations, view.Formats, view.RowLimit);
                    }
                    else
                    {
                        Delete(siteB, listB, viewOriginal, credential);
                        XmlNode viewPath = viewData.Insert(listB.Title, view.DisplayName, fieldsView, query, view.RowLimit, view.Type, view.DefaultView);
                        viewData.Update(listB.Title, viewPath.Attributes["Name"].Value, null, query, fieldsView, aggregations, view.Formats, view.RowLimit);
                    }

                    result = true;
                }
                else
                {
                    if (viewOriginal == null)
                    {
                        XmlNode viewPath = viewData.Insert(listB.Title, view.DisplayName, fieldsView, query, view.RowLimit, view.Type, view.DefaultView);
                        viewData.Update(listB.Title, viewPath.Attributes["Name"].Value, null, query, fieldsView, aggregations, view.Formats, view.RowLimit);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Both site URLs go into the wrapped message.
                string strMessage = "An error occured while trying to transfer view " + view.DisplayName + " from site " + siteA.Url + " to site " + siteB.Url + ".";
                Logger.Log(strMessage + " Error details: " + ex.ToString());
                throw new ApplicationException(strMessage, ex);
            }

            return result;
        }

        /// <summary>
        /// Deletes the view from the list.
        /// </summary>
        public void Delete(Site site, DTO.SharePoint.List list, DTO.SharePoint.View view, ICredentials credential)
        {
            try
            {
                // Deletes by the view's GUID on the list title; exceptions are not logged here but
                // pass to the caller, and the Copy methods log them.
                My.Tools.MOSSSync.Data.SharePoint.View viewData = new My.Tools.MOSSSync.Data.SharePoint.View(site.Url, credential);
                viewData.Delete(list.Title, view.Name.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Finds the view by display name.
        /// </summary>
        private DTO.SharePoint.View FindByDisplayName(DTO.SharePoint.List list, string displayName)
        {
            // Matching ignores case but not surrounding spaces; the first match wins, null means
            // none, and list.Views must not be null.
            DTO.SharePoint.View viewResult = null;

            foreach (DTO.SharePoint.View view in list.Views)
            {
                if (view.DisplayName.ToUpper() == displayName.ToUpper())
                {
                    viewResult = view;
                    break;
                }
            }

            return viewResult;
        }
    }
}

namespace My.Tools.MOSSSync.DTO.Version
{
    /// <summary>
    /// What differs between two same-titled lists of two sites.
    /// </summary>
    public enum ListDifferenceType
    {
        ExistsOnlyOnSite,
        Views
    }

    /// <summary>
    /// What differs between two same-named views of two same-titled lists.
    /// </summary>
    public enum ViewDifferenceType
    {
        ExistsOnlyOnSite,
        GroupBy,
        OrderBy,
        Where,
        Fields,
        RowLimit,
        Aggregations,
        Style,
        ViewData,
        CalendarViewStyles
    }
}

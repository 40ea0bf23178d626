namespace CopyTimer.ResultsView {
    using System.CodeDom.Compiler;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Xml.Serialization;


    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetViewCompletedEventHandler(object sender, GetViewCompletedEventArgs e);


    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void UpdateViewCompletedEventHandler(object sender, UpdateViewCompletedEventArgs e);


    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void AddViewCompletedEventHandler(object sender, AddViewCompletedEventArgs e);


    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void DeleteViewCompletedEventHandler(object sender, System.ComponentModel.AsyncCompletedEventArgs e);


    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetViewHtmlCompletedEventHandler(object sender, GetViewHtmlCompletedEventArgs e);


    [GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetViewCollectionCompletedEventHandler(object sender, GetViewCollectionCompletedEventArgs e);
}

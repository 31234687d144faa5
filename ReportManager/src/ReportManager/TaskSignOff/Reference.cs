#pragma warning disable 1591

namespace ReportManager.TaskSignOff {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetTasksSignOffListCompletedEventHandler(object sender, GetTasksSignOffListCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.4084.0")]
    public delegate void GetOrderSegsTaskSignOffListsCompletedEventHandler(object sender, GetOrderSegsTaskSignOffListsCompletedEventArgs e);
}

#pragma warning restore 1591

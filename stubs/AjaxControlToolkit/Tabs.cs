// Stand-in for AjaxControlToolkit's TabContainer and TabPanel (the library is not served here).
// Plain WebForms controls written from the site's callers: a TabContainer holds TabPanel children,
// renders a header link per visible panel (a postback that selects it) and every panel, showing
// only the active one; ActiveTabIndex survives postbacks and a change raises ActiveTabChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabContainer : WebControl, IPostBackEventHandler
    {
        public TabContainer() : base(HtmlTextWriterTag.Div) { }

        public event EventHandler ActiveTabChanged;

        /// <summary>
        /// Never read here: every visible header link posts back, whereas the toolkit's
        /// TabContainer switches tabs in the browser and posts back only when AutoPostBack is true.
        /// </summary>
        public bool AutoPostBack { get; set; }

        public int ActiveTabIndex
        {
            get { return ViewState["ActiveTabIndex"] is int index ? index : 0; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        /// <summary>
        /// A fresh list on each read, so adding a panel to it adds no tab, unlike the toolkit's
        /// Tabs collection.
        /// </summary>
        public IList<TabPanel> Tabs => Controls.OfType<TabPanel>().ToList();

        public void RaisePostBackEvent(string eventArgument)
        {
            if (int.TryParse(eventArgument, out int index) && index != ActiveTabIndex)
            {
                ActiveTabIndex = index;
                ActiveTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            IList<TabPanel> tabs = Tabs;
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "tab_header");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < tabs.Count; i++)
            {
                if (!tabs[i].Visible) continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Class, i == ActiveTabIndex ? "tab_tab tab_active" : "tab_tab");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, i.ToString()));
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(tabs[i].HeaderText ?? string.Empty);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            for (int i = 0; i < tabs.Count; i++)
            {
                if (i != ActiveTabIndex) tabs[i].Style["display"] = "none";
                else tabs[i].Style.Remove("display");
                tabs[i].RenderControl(writer);
            }
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TabPanel : WebControl
    {
        private bool instantiated;

        public TabPanel() : base(HtmlTextWriterTag.Div) { }

        public string HeaderText
        {
            get { return (string)ViewState["HeaderText"]; }
            set { ViewState["HeaderText"] = value; }
        }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)]
        public ITemplate ContentTemplate { get; set; }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (!instantiated && ContentTemplate != null)
            {
                instantiated = true;
                ContentTemplate.InstantiateIn(this);
            }
        }
    }
}

/*
 * A pager user control that keeps its whole state in ViewState (row total, page size, links per
 * section, current page and current section), so the state survives postbacks. Page numbers are
 * grouped into sections of NumberOfPagesDisplayed links. CalculatePages derives the page and
 * section counts, CreatePaging rebuilds the numbered LinkButtons for the current section, and
 * SetPageSections shows or hides the First, Previous, Next and Last links. Every click handler
 * recalculates the counts first, updates CurrentPage (and CurrentSection for the navigation
 * links), then raises PageIndexChanged with the new page and its row bounds. DoPaging runs on
 * Load, on PreRender and whenever TotalCount is set.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using ServiceOrder;
namespace ServiceOrder.UserControls
{
    #region Control Definitions
    /// <summary>
    /// page index changed event args
    /// </summary>
    public class PageChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only through the constructor, so the event data is read-only for the handlers that
        /// receive it.
        /// </summary>
        private int newPageIndex;
        private int newstartRowCount;
        private int newendRowCount;

        public int NewPageIndex
        {
            get
            {
                return newPageIndex;
            }
        }

        public int NewStartRow
        {
            get
            {
                return newstartRowCount;
            }
        }

        public int NewEndRow
        {
            get
            {
                return newendRowCount;
            }
        }

        /// <summary>
        /// Callers pass a 1-based page and zero-based row bounds computed as (page - 1) * PageSize
        /// and page * PageSize, e.g. page 3 with PageSize 9 gives 18 and 27.
        /// </summary>
        public PageChangedEventArgs(int newpageindex, int newstartrowcount, int newendrowcount)
        {
            newPageIndex = newpageindex;
            newstartRowCount = newstartrowcount;
            newendRowCount = newendrowcount;
        }
    }

    #endregion
    public partial class GridPagingControl : System.Web.UI.UserControl
    {
        #region properties
        /// <summary>
        /// number of rows
        /// </summary>
        [DefaultValue(0)]
        public int TotalCount
        {
            get
            {
                // Returns 0 when nothing has been stored in ViewState yet.
                if (this.ViewState["TotalCount"] != null)
                {
                    return Convert.ToInt32(this.ViewState["TotalCount"]);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                this.ViewState["TotalCount"] = value;
                // Setting the total rebuilds the links at once using the current PageSize,
                // NumberOfPagesDisplayed and CurrentSection, so those should be set before
                // TotalCount.
                DoPaging();
            }
        }

        /// <summary>
        /// Both counts are recalculated by CalculatePages and are not kept in ViewState, so each
        /// handler must call CalculatePages before reading them.
        /// </summary>
        private decimal maxnoofpages;
        private decimal totalnoofpages;
        /// <summary>
        /// A public delegate field rather than an event; the handlers check it for null before
        /// invoking it.
        /// </summary>
        public System.EventHandler<PageChangedEventArgs> PageIndexChanged;
        /// <summary>
        /// number of rows
        /// </summary>
        [DefaultValue(0)]
        public int TotalAvailableCount
        {
            get
            {
                if (this.ViewState["TotalAvailableCount"] != null)
                {
                    return Convert.ToInt32(this.ViewState["TotalAvailableCount"]);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // Only stored; unlike TotalCount, setting it does not trigger DoPaging.
                this.ViewState["TotalAvailableCount"] = value;
            }
        }
        /// <summary>
        /// number of rows per page
        /// </summary>
        [DefaultValue(9)]
        public int PageSize
        {
            get
            {
                if (this.ViewState["PageSize"] != null)
                {
                    return Convert.ToInt32(this.ViewState["PageSize"]);
                }
                else
                {
                    // 9 rows per page when no value has been stored.
                    return 9;
                }
            }
            set
            {
                this.ViewState["PageSize"] = value;
            }
        }
        /// <summary>
        /// number of page links displayed
        /// </summary>
        [DefaultValue(9)]
        public int NumberOfPagesDisplayed
        {
            get
            {
                if (this.ViewState["NumberOfPagesDisplayed"] != null)
                {
                    return Convert.ToInt32(this.ViewState["NumberOfPagesDisplayed"]);
                }
                else
                {
                    // 9 page links per section when no value has been stored.
                    return 9;
                }
            }

            set
            {
                this.ViewState["NumberOfPagesDisplayed"] = value;
            }
        }
        /// <summary>
        /// show page size
        /// </summary>
        [DefaultValue(false)]
        public bool ShowPageSize
        {
            get
            {
                if (this.ViewState["ShowPageSize"] != null)
                {
                    return Convert.ToBoolean(this.ViewState["ShowPageSize"]);
                }
                else
                {
                    return false;
                }
            }
            set
            {
                this.ViewState["ShowPageSize"] = value;
            }
        }
        /// <summary>
        /// current page index
        /// </summary>
        public int CurrentPage
        {
            get
            {
                if (this.ViewState["CurrentPage"] != null)
                {
                    return Convert.ToInt32(this.ViewState["CurrentPage"]);
                }
                else
                {
                    // Pages are 1-based, so the default is page 1.
                    return 1;
                }
            }
            set
            {
                this.ViewState["CurrentPage"] = value;
            }
        }
        /// <summary>
        /// current section
        /// </summary>
        public int CurrentSection
        {
            get
            {
                if (this.ViewState["CurrentSection"] != null)
                {
                    return Convert.ToInt32(this.ViewState["CurrentSection"]);
                }
                else
                {
                    // Sections are 0-based; section s shows pages s * NumberOfPagesDisplayed + 1
                    // upward.
                    return 0;
                }
            }
            set
            {
                this.ViewState["CurrentSection"] = value;
            }
        }
        #endregion
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Runs after the click handlers have changed CurrentPage and CurrentSection, so the
            // rendered links and navigation buttons reflect the new state.
            DoPaging();
        }
        #region Event handlers
        /// <summary>
        /// page load
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event args</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Recreating the dynamic page links on Load, with the same IDs, lets ASP.NET find
                // the clicked link and raise LinkButton_Click on a postback.
                DoPaging();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// link previous click
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event args</param>
        protected void lnkPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                CalculatePages();
                // Previous moves back one section and goes to the page in its CommandArgument, the
                // last page of the previous section; e.g. in section 2 with 9 links the argument
                // is 18, so page 18 in section 1 (pages 10 to 18).
                if (CurrentSection > 0)
                    CurrentSection--;
                CurrentPage = Convert.ToInt32(((LinkButton)sender).CommandArgument);
                this.ViewState["CurrentPage"] = CurrentPage;
                PageChangedEventArgs index = new PageChangedEventArgs(CurrentPage, ((CurrentPage - 1) * this.PageSize), (CurrentPage * this.PageSize));
                if (PageIndexChanged != null)
                    PageIndexChanged(this, index);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// link next click
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event args</param>
        protected void lnkNext_Click(object sender, EventArgs e)
        {
            try
            {
                CalculatePages();
                // Next moves forward one section and goes to the first page of it; e.g. from
                // section 0 with 9 links the argument is 10, so page 10 in section 1.
                if (CurrentSection < maxnoofpages)
                    CurrentSection++;
                CurrentPage = Convert.ToInt32(((LinkButton)sender).CommandArgument);
                this.ViewState["CurrentPage"] = CurrentPage;
                PageChangedEventArgs index = new PageChangedEventArgs(CurrentPage, ((CurrentPage - 1) * this.PageSize), (CurrentPage * this.PageSize));
                if (PageIndexChanged != null)
                    PageIndexChanged(this, index);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// link first click
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event args</param>
        protected void lnkFirst_Click(object sender, EventArgs e)
        {
            try
            {
                CalculatePages();
                // First returns to section 0 and page 1, and hides Previous right away instead of
                // waiting for SetPageSections.
                if (CurrentSection < maxnoofpages)
                    CurrentSection = 0;
                if (CurrentPage > 1)
                    CurrentPage = 1;
                lnkPrevious.Enabled = false;
                lnkPrevious.Visible = false;
                lnkPrevious.CommandArgument = "0";
                this.ViewState["CurrentPage"] = CurrentPage;
                PageChangedEventArgs index = new PageChangedEventArgs(CurrentPage, ((CurrentPage - 1) * this.PageSize), (CurrentPage * this.PageSize));
                if (PageIndexChanged != null)
                    PageIndexChanged(this, index);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// link last click
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event args</param>
        protected void lnkLast_Click(object sender, EventArgs e)
        {
            try
            {
                CalculatePages();
                // Last uses the computed counts rather than its CommandArgument; e.g. 100 rows,
                // PageSize 9 and 9 links give 12 pages in 2 sections, so section 1 and page 12.
                if (CurrentSection < maxnoofpages)
                    CurrentSection = Convert.ToInt32(maxnoofpages - 1);
                CurrentPage = Convert.ToInt32(totalnoofpages);
                lnkNext.Enabled = false;
                lnkNext.Visible = false;
                lnkNext.CommandArgument = "0";
                this.ViewState["CurrentPage"] = CurrentPage;
                PageChangedEventArgs index = new PageChangedEventArgs(CurrentPage, ((CurrentPage - 1) * this.PageSize), (CurrentPage * this.PageSize));
                if (PageIndexChanged != null)
                    PageIndexChanged(this, index);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// page number link click
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event args</param>
        protected void LinkButton_Click(object sender, EventArgs e)
        {
            // A numbered link lies in the current section, so only the page changes; the
            // CurrentPage setter already writes it to ViewState.
            CalculatePages();
            CurrentPage = Convert.ToInt32(((LinkButton)sender).CommandArgument);
            PageChangedEventArgs index = new PageChangedEventArgs(CurrentPage, ((CurrentPage - 1) * this.PageSize), (CurrentPage * this.PageSize));
            if (PageIndexChanged != null)
                PageIndexChanged(this, index);
        }
        #endregion
        #region Methods
        /// <summary>
        /// enables or disables next, previous buttons
        /// </summary>
        public void DoPaging()
        {
            CalculatePages();
            // With no rows the pager is hidden and no links are built.
            if (this.totalnoofpages == 0 && this.TotalCount == 0)
            {
                pagination.Visible = false;
                return;
            }
            else
            {
                pagination.Visible = true;
            }
            // A single page hides the pager, but the links below are still built.
            if (this.totalnoofpages < 2)
            {
                pagination.Visible = false;
            }
            else
            {
                pagination.Visible = true;
            }

            CreatePaging();
            SetPageSections();
        }
        protected void CreatePaging()
        {
            // Page numbers are i + CurrentSection * NumberOfPagesDisplayed and stop past the last
            // page; e.g. section 1, 9 links and 12 pages give links 10, 11 and 12.
            if (TotalCount > PageSize)
            {
                pagingcontrol.Controls.Clear();
                for (int i = 1; i <= NumberOfPagesDisplayed; i++)
                {
                    if (((i) + (CurrentSection * NumberOfPagesDisplayed)) > (totalnoofpages))
                    {
                        break;
                    }
                    LinkButton lb = new LinkButton();
                    // The ID is the position within the section, so the same IDs are reused in
                    // every section.
                    lb.ID = i.ToString();
                    lb.CommandArgument = ((i) + (CurrentSection * NumberOfPagesDisplayed)).ToString();
                    lb.Text = ((i) + (CurrentSection * NumberOfPagesDisplayed)).ToString();
                    lb.Click += new EventHandler(LinkButton_Click);
                    pagingcontrol.Controls.Add(lb);
                    // Marks the current page's link with the active CSS class.
                    if (lb.CommandArgument == CurrentPage.ToString())
                        lb.Attributes.Add("class", "active");
                    else
                        lb.Attributes.Add("class", "");
                }
            }
        }
        /// <summary>
        /// calculates the number of pages and sections
        /// </summary>
        private void CalculatePages()
        {
            // Decimal ceiling division, e.g. 100 rows / 9 = 11.11 rounds up to 12 pages, and 12 /
            // 9 rounds up to 2 sections. A PageSize or NumberOfPagesDisplayed of 0 makes the
            // division throw DivideByZeroException.
            this.totalnoofpages = Decimal.Ceiling(Convert.ToDecimal(this.TotalCount) / Convert.ToDecimal(PageSize));
            this.maxnoofpages = Decimal.Ceiling(this.totalnoofpages / Convert.ToDecimal(NumberOfPagesDisplayed));
        }

        private void SetPageSections()
        {
            //Enable or disable previous Link
            if (CurrentSection == 0)
            {
                lnkFirst.Enabled = false;
                lnkFirst.Visible = false;
                lnkFirst.CommandArgument = "0";
                lnkPrevious.Enabled = false;
                lnkPrevious.Visible = false;
                lnkPrevious.CommandArgument = "0";
            }
            else
            {
                lnkPrevious.Enabled = true;
                lnkPrevious.Visible = true;
                lnkPrevious.CommandArgument = (NumberOfPagesDisplayed * CurrentSection).ToString();
                lnkFirst.Enabled = true;
                lnkFirst.Visible = true;
                lnkFirst.CommandArgument = (NumberOfPagesDisplayed * CurrentSection).ToString();
            }
            //enable or disable next link
            if (CurrentSection == maxnoofpages - 1)
            {
                lnkNext.Enabled = false;
                lnkNext.Visible = false;
                lnkNext.CommandArgument = "0";
                lnkLast.Enabled = false;
                lnkLast.Visible = false;
                lnkLast.CommandArgument = "0";
            }
            else
            {
                lnkNext.Enabled = true;
                lnkNext.Visible = true;
                lnkNext.CommandArgument = ((NumberOfPagesDisplayed * CurrentSection) + NumberOfPagesDisplayed + 1).ToString();
                lnkLast.Enabled = true;
                lnkLast.Visible = true;
                lnkLast.CommandArgument = ((NumberOfPagesDisplayed * CurrentSection) + NumberOfPagesDisplayed + 1).ToString();
            }
        }
        public void ResetPaging()
        {
            // Only resets the stored state; the links are rebuilt by the next DoPaging, at the
            // latest on PreRender.
            CurrentSection = 0;
            CurrentPage = 1;
        }
        #endregion
    }
}

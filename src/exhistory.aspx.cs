/*
 * Shows the logged-in user's ex-history report in a grid user control. Data is fetched again
 * through BindExHistory on first load, refresh, page change, export and email, with no caching
 * between requests. For export and email, paging is turned off and all rows are bound. The grid is
 * then rendered to an HTML string and paging is restored before the HTML and table are handed to
 * the control.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

using FT;
using FT.TradingBL;
using FTWebControl;
using FT.GenericBL;

public partial class ExHistory : FT.BasePage
{
    /// <summary>
    /// Set from the session on each BindExHistory call, so it is only filled after one has run in
    /// the current request.
    /// </summary>
    private User objUser;

    #region Private Methods
    /// <summary>
    /// Reloads from the store on every call using the session user; if the lookup or query throws,
    /// logs and rethrows.
    /// </summary>
    private DataTable BindExHistory()
    {
        DataTable dt = null;
        try
        {
            objUser = SessionManager.GetLoggedinUser;
            dt = Reports.GetExHistory(objUser.UserInfo.OMConString, objUser.UserId, objUser.GroupId);

        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("ExHistory.aspx", "BindExHistory", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            // Page_Load and the grid handlers catch and log this a second time; btnRefresh_Click
            // has no catch, so there it propagates.
            throw;
        }
        return dt;

    }
    #endregion

    #region Event Handler

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // Handlers are attached on every request, postbacks included, because subscriptions
            // made in code are not kept between requests; without this, paging, export and email
            // actions would not reach this page.
            FTReportGridUC1.gvPageEvent += new EventHandler<GridViewPageEventArgs>(FTReportGridUC1_gvPageEvent);
            FTReportGridUC1.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
            FTReportGridUC1.gvExportEvent += new EventHandler<ImageClickEventArgs>(FTReportGridUC1_gvExportEvent);
            FTReportGridUC1.gvEmailEvent += new EventHandler<EventArgs>(FTReportGridUC1_gvEmailEvent);
            // Only the first request binds here; on postback the grid is rebound by whichever
            // handler fires.
            if (!this.Page.IsPostBack)
            {                
                FTReportGridUC1.BindReportGrid(BindExHistory());
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("ExHistory.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void btnRefresh_Click(object sender, EventArgs e)
    {
        FTReportGridUC1.BindReportGrid(BindExHistory());
        divRefresh.Style.Add("display", "none");
    }
    #endregion
    void FTReportGridUC1_gvPageEvent(object sender, GridViewPageEventArgs e)
    {
        try
        {
            // Rows are fetched again rather than kept from the earlier request, so a new page
            // reflects the store's current data.
            FTReportGridUC1.ReportGridPageChange(BindExHistory(), e.NewPageIndex);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("ExHistory.aspx", "FTReportGridUC1_gvPageEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    void FTReportGridUC1_gvRowEvent(object sender, GridViewRowEventArgs e)
    {
        
    }
    void FTReportGridUC1_gvExportEvent(object sender, ImageClickEventArgs e)
    {
        try
        {
            // Paging is switched off so the rendered HTML holds every row, not just the current
            // page.
            FTReportGridUC1.GridPaging = false;
            FTReportGridUC1.BorderWidth = 1;
            DataTable dt = BindExHistory();
            FTReportGridUC1.BindReportGrid(dt);
            StringWriter stringWriter = new StringWriter();
            HtmlTextWriter htmlTextWriter = new HtmlTextWriter(stringWriter);
            FTReportGridUC1.ReportGrid.RenderControl(htmlTextWriter);
            // Paging is restored only after rendering; if an earlier step throws, it stays off for
            // the rest of this request.
            FTReportGridUC1.GridPaging = true;
            FTReportGridUC1.ExportReportGrid(stringWriter, dt, "ExHistory");
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("ExHistory.aspx", "FTReportGridUC1_gvExportEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    /// <summary>
    /// The empty override stops ASP.NET's check that a control renders inside a server form;
    /// without it, RenderControl on the grid outside normal page rendering throws.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {
    }
    void FTReportGridUC1_gvEmailEvent(object sender, EventArgs e)
    {
        try
        {
            // Same render-to-HTML sequence as export, without the border change, ending in an
            // email instead of a file.
            FTReportGridUC1.GridPaging = false;
            DataTable dt = BindExHistory();
            FTReportGridUC1.BindReportGrid(dt);
            StringWriter stringWriter = new StringWriter();
            HtmlTextWriter htmlTextWriter = new HtmlTextWriter(stringWriter);
            FTReportGridUC1.ReportGrid.RenderControl(htmlTextWriter);
            FTReportGridUC1.GridPaging = true;
            FTReportGridUC1.EmailSubject = "Ex-History";
            FTReportGridUC1.EmailReportGrid(stringWriter, dt);

        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("ExHistory.aspx", "FTReportGridUC1_gvEmailEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
}

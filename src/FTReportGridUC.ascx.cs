/*
 * Wraps a report GridView in a user control: the host page binds a DataTable to it, handles
 * paging, row, export and email events through forwarded events, and supplies pre-rendered text
 * that the control either streams as a spreadsheet download or mails as an HTML body.
 */
using System;
using System.Data;
using System.IO;
using System.Net.Mail;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FTWebControl
{
    public class FTReportGridUC : UserControl
    {
        protected GridView gvReport;
        protected ImageButton ibExport;
        protected TextBox txtEmail;
        protected Button btnEmail;

        /// <summary>
        /// Each forwarded event attaches the handler's Invoke method to the inner control's event,
        /// so host pages can subscribe here without touching the child controls.
        /// </summary>
        public event EventHandler<GridViewPageEventArgs> gvPageEvent { add { gvReport.PageIndexChanging += value.Invoke; } remove { gvReport.PageIndexChanging -= value.Invoke; } }
        public event EventHandler<GridViewRowEventArgs> gvRowEvent { add { gvReport.RowDataBound += value.Invoke; } remove { gvReport.RowDataBound -= value.Invoke; } }
        public event EventHandler<ImageClickEventArgs> gvExportEvent { add { ibExport.Click += value.Invoke; } remove { ibExport.Click -= value.Invoke; } }
        public event EventHandler<EventArgs> gvEmailEvent { add { btnEmail.Click += value.Invoke; } remove { btnEmail.Click -= value.Invoke; } }

        public string EmailSubject { get; set; }
        public GridView ReportGrid { get { return gvReport; } }
        public bool GridPaging { get { return gvReport.AllowPaging; } set { gvReport.AllowPaging = value; } }
        public Unit BorderWidth { get { return gvReport.BorderWidth; } set { gvReport.BorderWidth = value; } }

        public void BindReportGrid(DataTable dt)
        {
            gvReport.DataSource = dt;
            gvReport.DataBind();
        }

        public void ReportGridPageChange(DataTable dt, int newPageIndex)
        {
            // The index is set before rebinding so that the grid renders the requested page from
            // the same table.
            gvReport.PageIndex = newPageIndex;
            BindReportGrid(dt);
        }

        public void ExportReportGrid(StringWriter stringWriter, DataTable dt, string fileName)
        {
            Response.Clear();
            Response.ContentType = "application/vnd.ms-excel";
            Response.AddHeader("Content-Disposition", "attachment; filename=" + fileName + ".xls");
            Response.Write(stringWriter.ToString());
            Response.Flush();
            // Suppressing content and completing the request keep the rest of the page markup out
            // of the file, without the thread abort that Response.End raises.
            Response.SuppressContent = true;
            Context.ApplicationInstance.CompleteRequest();
        }

        public void EmailReportGrid(StringWriter stringWriter, DataTable dt)
        {
            // The parameterless SmtpClient takes its host and sender settings from application
            // configuration, and txtEmail.Text is the single recipient.
            new SmtpClient().Send(new MailMessage { To = { txtEmail.Text }, Subject = EmailSubject, Body = stringWriter.ToString(), IsBodyHtml = true });
        }
    }
}

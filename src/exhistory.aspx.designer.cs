public partial class ExHistory
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divRefresh;
    protected global::FTWebControl.FTReportGridUC FTReportGridUC1;
}

<%@ Page Language="C#" Inherits="ExHistory" %>
<%@ Register Src="FTReportGridUC.ascx" TagName="FTReportGridUC" TagPrefix="uc1" %>
<html>
<body>
<form runat="server">
<div id="divRefresh" runat="server">New executions may have arrived.
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" /></div>
<uc1:FTReportGridUC ID="FTReportGridUC1" runat="server" />
</form>
</body>
</html>

<%@ Control Language="C#" Inherits="FTWebControl.FTReportGridUC" %>
<asp:GridView ID="gvReport" runat="server" AllowPaging="true" PageSize="10" EmptyDataText="No executions found." />
<asp:ImageButton ID="ibExport" runat="server" AlternateText="Export to Excel" />
<asp:TextBox ID="txtEmail" runat="server" />
<asp:Button ID="btnEmail" runat="server" Text="E-mail" />

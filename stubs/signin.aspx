<%-- Stand-in for the site's sign-in: puts the User of ?user= and &group= in the session. --%>
<%@ Page Language="C#" %>
<%
Session["LoggedinUser"] = new FT.User { UserId = int.Parse(Request["user"]), GroupId = int.Parse(Request["group"]),
    UserInfo = new FT.UserInfo { OMConString = System.Configuration.ConfigurationManager.ConnectionStrings["OM"].ConnectionString } };
Response.Redirect("~/src/exhistory.aspx");
%>

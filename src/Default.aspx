<%@ Page Language="C#" Inherits="AjaxHistory._Default" %>
<html>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnableHistory="true" OnNavigate="ScriptManager1_Navigate" />
    <asp:UpdatePanel ID="mShowResultUpdatePanel" runat="server">
        <ContentTemplate>
            <asp:Button ID="mGetTimeButton" runat="server" Text="Get time" OnClick="mGetTimeButton_Click" />
            <asp:Label ID="mResultTimeLabel" runat="server" />
            <asp:GridView ID="GridView1" runat="server" AllowPaging="true" OnPageIndexChanging="GridView1_PageIndexChanging" />
        </ContentTemplate>
    </asp:UpdatePanel>
</form>
</body>
</html>

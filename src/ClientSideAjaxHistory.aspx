<%@ Page Language="C#" Inherits="AjaxHistory.ClientSideAjaxHistory" %>
<html>
<body>
<form id="form1" runat="server">
    <asp:ScriptManager ID="mScriptManager" runat="server" EnableHistory="true" />
    <input type="button" id="mGetTimeButton" value="Get time" onclick="getTime()" />
    <span id="mResultTimeLabel"></span>
    <script>
        function getTime() {
            var now = new Date();
            mResultTimeLabel.textContent = now.toLocaleString();
            Sys.Application.addHistoryPoint({ historyTime: mResultTimeLabel.textContent }, String(now.getSeconds()));
        }
        Sys.Application.add_navigate(function (sender, e) {
            var time = e.get_state().historyTime;
            if (time) mResultTimeLabel.textContent = time;
        });
    </script>
</form>
</body>
</html>

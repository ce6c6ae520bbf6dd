// Stand-in for ScriptManager's browser history, which Mono's System.Web.Extensions lacks; history.js is its
// client half. Web.config maps asp:ScriptManager onto HistoryScriptManager.
using System.Collections.Specialized;

[assembly: System.Web.UI.WebResource("history.js", "text/javascript")]

namespace System.Web.UI
{
    public class HistoryEventArgs : EventArgs
    {
        /// <summary>
        /// The state here is a settable property and the class has no constructor that takes it,
        /// unlike ASP.NET, where HistoryEventArgs receives the state through its constructor and
        /// State is read-only.
        /// </summary>
        public NameValueCollection State { get; set; }
    }

    public static class HistoryExtensions
    {
        public static void AddHistoryPoint(this ScriptManager manager, string key, string value, string title)
        {
            ScriptManager.RegisterStartupScript(manager.Page, typeof(HistoryExtensions), key, "Sys.Application.addHistoryPoint({"
                + HttpUtility.JavaScriptStringEncode(key, true) + ":" + HttpUtility.JavaScriptStringEncode(value, true) + "},"
                + HttpUtility.JavaScriptStringEncode(title, true) + ");", true);
        }
    }

    public class HistoryScriptManager : ScriptManager, IPostBackEventHandler
    {
        public bool EnableHistory { get; set; }
        public event EventHandler<HistoryEventArgs> Navigate;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (EnableHistory)
                Scripts.Add(new ScriptReference("history.js", "AjaxHistory"));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Navigate == null) return;
            RegisterAsyncPostBackControl(this);
            Page.ClientScript.RegisterStartupScript(GetType(), "navigate",
                "Sys.Application.add_navigate(function () { __doPostBack('" + UniqueID + "', location.hash.substr(1)); });", true);
        }

        public void RaisePostBackEvent(string state)
        {
            Navigate(this, new HistoryEventArgs { State = HttpUtility.ParseQueryString(state) });
        }
    }
}

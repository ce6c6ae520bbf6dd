using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxHistory
{
    #region ServerAjaxHistory

    // The page has a button, a time label and a paged grid.
    // When the user clicks on the button the result label gets updated with the latest date and time.
    // After updating the UI, we call ScriptManager.AddHistoryPoint to add a history entry to the browser's
    // history table.
    //
    // Paging the grid adds a history entry holding the new page index.
    // When the user navigates back/forward with the browser buttons, ScriptManager raises the Navigate event
    // and the label text or the grid page is restored from the stored state.

    public class _Default : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected Button mGetTimeButton;
        protected UpdatePanel mShowResultUpdatePanel;
        protected Label mResultTimeLabel;
        protected GridView GridView1;

        private List<Student> students = new List<Student>();

        #region Event Handler

        protected void Page_Load(object sender, EventArgs e)
        {
            // The list is rebuilt on every request, postbacks included, because it is not kept
            // between requests and rebinding after paging or navigation needs it.
            for (int i = 0; i < 20; i++)
            {
                students.Add(new Student() { Name = "TestName" + i, Address = "Street" + i, age = i });
            }
            // On postbacks the grid is bound by the paging or Navigate handlers instead.
            if (!this.Page.IsPostBack)
            {
                GetData();
            }
        }

        protected void mGetTimeButton_Click(object sender, EventArgs e)
        {
            mResultTimeLabel.Text = DateTime.Now.ToString();
            // The third argument is the page title for this history entry, here the current
            // seconds, e.g. "42".
            ScriptManager.GetCurrent(this).AddHistoryPoint(historyTime, mResultTimeLabel.Text, DateTime.Now.Second.ToString());
        }

        protected void ScriptManager1_Navigate(object sender, HistoryEventArgs e)
        {
            // Navigate can carry either key or both; an empty or missing value leaves that control
            // unchanged, so a time entry does not reset the grid page.
            if (!string.IsNullOrEmpty(e.State[historyTime]))
            {
                // The state comes back from the browser's URL, so it is HTML-encoded before going
                // into the label.
                mResultTimeLabel.Text = Server.HtmlEncode(e.State[historyTime]);
            }
            if (!string.IsNullOrEmpty(e.State["gridviewResult"]))
            {
                GridView1.PageIndex = int.Parse(e.State["gridviewResult"]);
                // Setting PageIndex alone does not change the rows shown; the grid must be bound
                // again.
                GetData();
            }
        }

        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            // Stores the page index as text, e.g. "2", which Navigate parses back with int.Parse.
            ScriptManager.GetCurrent(this).AddHistoryPoint("gridviewResult", e.NewPageIndex.ToString(), "gridviewResult" + e.NewPageIndex.ToString());
            GetData();
        }

        #endregion

        #region Bind data

        public void GetData()
        {
            GridView1.DataSource = students;
            GridView1.DataBind();
        }

        #endregion

        private static string historyTime = "historyTime";
    }

    #region TestClass
    public class Student
    {
        public string Name { get; set; }
        public int age { get; set; }
        public string Address { get; set; }
    }
    #endregion
    #endregion

    #region Client side AjaxHistory

    public class ClientSideAjaxHistory : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected ScriptManager mScriptManager;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }

    #endregion
}

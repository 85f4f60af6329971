/*
 * Exposes two static page methods that client script can call: one records a visit for an ID
 * through Statistics_Updata_ID with the flag true, and the other returns Statistics_Select's
 * string for that ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Services;
using Torvania.Base.Sqlite;

public partial class InterFace : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #region 统计访问次数
    [WebMethod]
    public static void StatisticsUpdata(string ID)
    {
        DBGlabalStatic.Statistics_Updata_ID(ID, true);
    }
    [WebMethod]
    public static string StatisticsSelect(string ID)
    {
        return DBGlabalStatic.Statistics_Select(ID);
    }
    #endregion
}

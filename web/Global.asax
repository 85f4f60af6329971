<%@ Application Language="C#" %>
<script runat="server">
    void Application_Start(object sender, EventArgs e)
    {
        // Creates the database from App_Data/schema.sql, with the library's connection options, when its file is missing.
        if (System.IO.File.Exists(Server.MapPath("~/App_Data") + ConfigurationManager.AppSettings["SqliteConnectionString"]))
        {
            return;
        }
        using (var connection = new System.Data.SQLite.SQLiteConnection(new Torvania.Base.Sqlite.SqliteDBHelper().ConnectionString))
        {
            connection.Open();
            new System.Data.SQLite.SQLiteCommand(System.IO.File.ReadAllText(Server.MapPath("~/App_Data/schema.sql")), connection).ExecuteNonQuery();
        }
    }
    void Application_Error(object sender, EventArgs e)
    {
        // Error.aspx shows this message.
        Application["erroy"] = Server.GetLastError().GetBaseException().Message;
    }
</script>

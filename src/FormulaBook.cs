using System.Data.SQLite;

namespace eWeldadexClient
{
    /// <summary>
    /// The local formula database, Formulas.db in the working folder.
    /// </summary>
    static class FormulaBook
    {
        public static SQLiteConnection liteCon = Open();

        private static SQLiteConnection Open()
        {
            SQLiteConnection conn = new SQLiteConnection("Data Source=Formulas.db;Version=3;Password=DB_PASSWORD_PLACEHOLDER");
            conn.Open();
            return conn;
        }
    }
}

/*
 * Builds an SQLite file holding an empty People table, then drives it through WAccess by way of
 * the WDataBase methods. The test checks the count each call returns. An insert, an update or a
 * delete that matches a row gives 1. A call that matches no row gives 0. An insert into a table
 * that does not exist gives -1 and fills the error text.
 */
using System.IO;
using Mono.Data.Sqlite;
using NorlaRia.EVNORA;
using Xunit;

namespace Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void RecordsGoInComeBackByKeyChangeAndGoWithTheCountsEachAnswers()
        {
            string file = Path.Combine(FormHelper.Dir, "people.db");
            // The file is deleted first, so the People table is created anew on each run and the
            // counts start from an empty table.
            File.Delete(file);
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                new SqliteCommand("CREATE TABLE People (Name TEXT)", connection).ExecuteNonQuery();
            }
            WDataBase db = new WAccess(file);
            string error;
            Assert.True(db.TestConnect(out error), error);

            Assert.Equal(1, db.InsertData("Ann", "Name", "People", out error));
            Assert.Single(db.GetDataTablebyKnowData("Name", "Ann", "Name", "People", out error).Rows);

            Assert.Equal(1, db.UpDatabyKnowData("Ann", "Name", "People", "Bob", "Name", out error));
            // Ann was renamed to Bob by the line before, so this update matches no row and gives 0
            // rather than an error.
            Assert.Equal(0, db.UpDatabyKnowData("Ann", "Name", "People", "Eve", "Name", out error));
            Assert.Equal("Bob", db.GetDataTablebyKnowData("Name", "Bob", "Name", "People", out error).Rows[0][0]);

            Assert.Equal(1, db.DeletebyDelData("Name", "Bob", "People", out error));
            // Bob is already gone, so the second delete gives 0.
            Assert.Equal(0, db.DeletebyDelData("Name", "Bob", "People", out error));
            Assert.Equal(-1, db.InsertData("Ann", "Name", "Missing", out error));
            Assert.NotEqual("", error);
        }
    }
}

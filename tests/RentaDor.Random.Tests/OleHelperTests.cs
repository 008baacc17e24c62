/*
 * Exercises OleHelper's static calls directly with raw SQL on the house table. The calls covered
 * are a parameterised insert and scalar read, a multi-statement transaction, a DataTable and a
 * reader, and opening a connection. The file also tests the two helpers that convert nulls.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using RentaDor.Random.DAL;
using Xunit;

namespace RentaDor.Random.Tests
{
    public class OleHelperTests : DatabaseTest
    {
        [Fact]
        public void Helper_RunsSqlAndReadsItBack()
        {
            Assert.Equal(1, OleHelper.ExecuteNonQuery("Insert Into T_House(House,Area,Flag) Values(@House,@Area,@Flag)",
                new OleDbParameter("@House", "1-101"), new OleDbParameter("@Area", "86.5"), new OleDbParameter("@Flag", false)));
            Assert.Equal("86.5", OleHelper.ExecuteScalar("Select Area From T_House Where House=@House", new OleDbParameter("@House", "1-101")));

            OleHelper.ExecuteTransaction(new[] { "Update T_House Set Flag=true", "Update T_House Set Area='90'" });
            DataTable table = OleHelper.ExecuteDataTable("Select House,Area,Flag From T_House");
            // Both statements of the transaction are expected to have applied to the one row
            // before it is read back.
            Assert.Equal(new object[] { "1-101", "90", true }, table.Rows[0].ItemArray);

            OleDbDataReader reader = OleHelper.ExecuteReader("Select House From T_House");
            Assert.True(reader.Read());
            Assert.Equal("1-101", reader[0]);
            Assert.False(reader.Read());
            reader.Close();
            // Closing each reader releases its connection for the next call, so no more database files
            // stay open than before (a connection left open keeps one open each).
            int open = OpenDatabaseFiles();
            for (int i = 0; i < 3; i++)
                OleHelper.ExecuteReader("Select House From T_House").Close();
            Assert.Equal(open, OpenDatabaseFiles());

            OleDbConnection con = OleHelper.OpenCon();
            Assert.Equal(ConnectionState.Open, con.State);
            // OpenCon hands back a connection that is already open, and the caller must close it.
            con.Close();
        }

        private static int OpenDatabaseFiles()
        {
            // Counts this process's open handles whose link target ends in database.mdb by reading
            // the /proc/self/fd entries, which exist only on Linux.
            return Directory.GetFiles("/proc/self/fd").Count(fd => (new FileInfo(fd).LinkTarget ?? "").EndsWith("database.mdb"));
        }

        [Fact]
        public void ToDBValueAndFromDBValue_ConvertNulls()
        {
            // ToDBValue and FromDBValue are expected to swap null and DBNull.Value in each
            // direction and to pass any other value through unchanged.
            Assert.Equal(DBNull.Value, OleHelper.ToDBValue(null));
            Assert.Equal("x", OleHelper.ToDBValue("x"));
            Assert.Null(OleHelper.FromDBValue(DBNull.Value));
            Assert.Equal(5, OleHelper.FromDBValue(5));
        }

        [Fact]
        public void ExecuteTransaction_IsAllOrNothing()
        {
            Assert.ThrowsAny<Exception>(() => OleHelper.ExecuteTransaction(new[] {
                "Insert Into T_House(House,Area,Flag) Values('1-101','86.5',false)",
                "Insert Into NoSuchTable Values(1)" }));
            // The first insert would have added a house, so an empty list shows it was rolled back
            // together with the statement that failed.
            Assert.Empty(new HouseDAL().GetList());
        }
    }
}

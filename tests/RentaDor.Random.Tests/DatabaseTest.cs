using System;
using System.IO;
using RentaDor.Random.DAL;
using RentaDor.Random.Example;
using RentaDor.Random.MODEL;
using Xunit;

// OleHelper fixes its database path once, so every test shares one database and runs alone.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RentaDor.Random.Tests
{
    /// <summary>
    /// Makes a fresh database in a folder of its own before OleHelper is first used, as the example
    /// makes it, and empties the houses, applicants and results before each test.
    /// </summary>
    public abstract class DatabaseTest
    {
        static DatabaseTest()
        {
            string folder = Path.Combine(Path.GetTempPath(), "RentaDor.Random.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            Program.CreateDatabase();
        }

        protected DatabaseTest()
        {
            new ResultDAL().Delete();
            new PersonDAL().Delete();
            new HouseDAL().Delete();
        }

        protected static void AddPerson(string cid, string realName)
        {
            Assert.True(new PersonDAL().Insert(new T_Person { CID = cid, RealName = realName, Street = "East Street", Weight = 3 }));
        }
    }
}

// The caller's part in one short example: makes the database from the schema where it is missing,
// then runs one short draw through the DAL and prints the results and the settings.
using System;
using System.Collections.Generic;
using System.IO;
using RentaDor.Random.DAL;
using RentaDor.Random.MODEL;

namespace RentaDor.Random.Example
{
    public static class Program
    {
        /// <summary>
        /// Runs the schema statement by statement where Core/Data/database.mdb is missing in the
        /// current folder.
        /// </summary>
        public static void CreateDatabase()
        {
            if (File.Exists(Path.Combine("Core", "Data", "database.mdb")))
                return;
            Directory.CreateDirectory(Path.Combine("Core", "Data"));
            string schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Core", "Data", "database.sql"));
            foreach (string statement in schema.Split(';'))
            {
                if (statement.Trim().Length > 0)
                    OleHelper.ExecuteNonQuery(statement);
            }
        }

        public static void Main()
        {
            CreateDatabase();
            HouseDAL houseDAL = new HouseDAL();
            PersonDAL personDAL = new PersonDAL();
            ResultDAL resultDAL = new ResultDAL();
            ConfigDAL configDAL = new ConfigDAL();
            resultDAL.Delete();
            personDAL.Delete();
            houseDAL.Delete();

            houseDAL.Insert(new T_House { House = "1-101", Area = "86.5" });
            houseDAL.Insert(new T_House { House = "1-102", Area = "92.0" });
            personDAL.Insert(new T_Person { CID = "110", RealName = "Wang Fang", Street = "East Street", Weight = 1 });
            personDAL.Insert(new T_Person { CID = "111", RealName = "Sean O'Neil", Street = "West Street", Weight = 1 });
            personDAL.Insert(new T_Person { CID = "112", RealName = "Li Lei", Street = "North Street", Weight = 1 });

            // The draw itself belongs to the front end: here the applicants are taken in the order
            // added, one a house.
            List<T_House> houses = houseDAL.GetList();
            List<T_Person> drawn = personDAL.GetList().GetRange(0, houses.Count);
            int rndID = personDAL.GetMaxRndID();
            List<T_Result> results = new List<T_Result>();
            for (int i = 0; i < drawn.Count; i++)
            {
                drawn[i].RndID = rndID + i;
                results.Add(new T_Result { CID = drawn[i].CID, RealName = drawn[i].RealName, Street = drawn[i].Street, House = houses[i].House, Area = houses[i].Area });
            }
            personDAL.Transaction(drawn);
            resultDAL.Transaction(results);
            houseDAL.Transaction(houses);
            configDAL.Update(results.Count);

            foreach (T_Result result in resultDAL.GetList())
                Console.WriteLine(result.CID + " " + result.RealName + " (" + result.Street + "): " + result.House + ", " + result.Area + " m2, " + result.AddTime);
            T_Config config = configDAL.GetOne();
            Console.WriteLine("Settings: CurrentCount " + config.CurrentCount + ", MaxNum " + config.MaxNum + ", NeedNum " + config.NeedNum + ", Company '" + config.Company + "'");
        }
    }
}

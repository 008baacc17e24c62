/*
 * Checks rules that hold across the DALs. Batches must carry text with an apostrophe intact, and
 * the single-row Update calls must answer false when no row matches. Each GetOne must throw
 * IndexOutOfRangeException when nothing matches.
 */
using System;
using System.Collections.Generic;
using RentaDor.Random.DAL;
using RentaDor.Random.MODEL;
using Xunit;

namespace RentaDor.Random.Tests
{
    public class RulesTests : DatabaseTest
    {
        [Fact]
        public void Batches_KeepTextWithAQuoteIntact()
        {
            HouseDAL houseDAL = new HouseDAL();
            houseDAL.Insert(new T_House { House = "O'Neil Court 1", Area = "86.5" });
            // Only a house whose name came through the batch unchanged can be matched here, so
            // Flag reading true shows the quote survived.
            houseDAL.Transaction(new List<T_House> { new T_House { House = "O'Neil Court 1" } });
            Assert.True(houseDAL.GetOne("O'Neil Court 1").Flag);

            AddPerson("O'1", "Sean O'Neil");
            new PersonDAL().Transaction(new List<T_Person> { new T_Person { CID = "O'1", RndID = 4 } });
            Assert.Equal(4, new PersonDAL().GetOne("O'1").RndID);

            ResultDAL resultDAL = new ResultDAL();
            resultDAL.Transaction(new List<T_Result> { new T_Result { CID = "O'1", RealName = "Sean O'Neil", Street = "O'Connell St", House = "O'Neil Court 1", Area = "86.5" } });
            T_Result result = resultDAL.GetOne("O'1");
            Assert.Equal(new[] { "Sean O'Neil", "O'Connell St", "O'Neil Court 1" }, new[] { result.RealName, result.Street, result.House });
        }

        [Fact]
        public void Update_AnswersFalseWhereNoRowMatches()
        {
            Assert.False(new HouseDAL().Update("no such house"));
            Assert.False(new PersonDAL().Update("no such cid"));
            Assert.False(new PersonDAL().UpdateDel("no such cid"));
        }

        [Fact]
        public void GetOne_ThrowsWhereNothingMatches()
        {
            // GetOne gives no null for a miss, so code calling it with a key that may not exist
            // has to expect this exception.
            Assert.Throws<IndexOutOfRangeException>(() => new HouseDAL().GetOne("no such house"));
            Assert.Throws<IndexOutOfRangeException>(() => new PersonDAL().GetOne("no such cid"));
            Assert.Throws<IndexOutOfRangeException>(() => new ResultDAL().GetOne("no such cid"));
        }
    }
}

/*
 * Checks PersonDAL over the applicants: inserting, marking them drawn with their draw numbers,
 * marking them processed, reading one, all or the first N drawn, finding the next free draw
 * number, and deleting. Each test starts with no applicants. AddPerson from DatabaseTest inserts
 * an applicant with Weight 3.
 */
using System.Collections.Generic;
using RentaDor.Random.DAL;
using RentaDor.Random.MODEL;
using Xunit;

namespace RentaDor.Random.Tests
{
    public class PersonDALTests : DatabaseTest
    {
        private readonly PersonDAL dal = new PersonDAL();

        [Fact]
        public void Insert_StoresAnApplicantUndrawnAndUnprocessed()
        {
            Assert.True(dal.Insert(new T_Person { CID = "110", RealName = "Wang Fang", Street = "East Street", Flag = true, Weight = 3, RndID = 5 }));
            T_Person person = dal.GetOne("110");
            // Insert is expected to store Flag as false whatever it is given, keep Weight and
            // RndID, set Deleted to true and leave OrderId at 0. By the test's name, a true
            // Deleted marks an applicant not yet processed.
            Assert.Equal(new object[] { "Wang Fang", "East Street", false, true, 3, 5, 0 },
                new object[] { person.RealName, person.Street, person.Flag, person.Deleted, person.Weight, person.RndID, person.OrderId });
        }

        [Fact]
        public void UpdateAndTransaction_MarkApplicantsDrawnWithTheirNumbers()
        {
            AddPerson("110", "Wang Fang");
            AddPerson("111", "Li Lei");
            AddPerson("112", "Zhao Min");
            Assert.True(dal.Update("110"));
            dal.Transaction(new List<T_Person> { new T_Person { CID = "111", RndID = 8 } });

            Assert.True(dal.GetOne("110").Flag);
            Assert.True(dal.GetOne("111").Flag);
            Assert.Equal(8, dal.GetOne("111").RndID);
            Assert.False(dal.GetOne("112").Flag);
        }

        [Fact]
        public void UpdateDelAndTransactionDel_MarkApplicantsProcessed()
        {
            AddPerson("110", "Wang Fang");
            AddPerson("111", "Li Lei");
            Assert.True(dal.UpdateDel("110"));
            Assert.False(dal.GetOne("110").Deleted);
            // UpdateDel is expected to turn Deleted from true to false for the one CID given and
            // to leave the other applicant's Deleted true.
            Assert.True(dal.GetOne("111").Deleted);

            dal.TransactionDel(new List<T_Person> { new T_Person { CID = "111", RndID = 9 } });
            T_Person person = dal.GetOne("111");
            // TransactionDel is expected to do both jobs at once: set Deleted to false, set Flag
            // to true and store the RndID it is passed.
            Assert.Equal(new object[] { false, true, 9 }, new object[] { person.Deleted, person.Flag, person.RndID });
        }

        [Fact]
        public void GetOneAndGetList_ReadApplicants()
        {
            AddPerson("110", "Wang Fang");
            AddPerson("111", "Li Lei");
            Assert.Equal("Li Lei", dal.GetOne("111").RealName);
            List<T_Person> people = dal.GetList();
            Assert.Equal(new[] { "110", "111" }, people.ConvertAll(p => p.CID));
            Assert.Equal(new[] { 1, 2 }, people.ConvertAll(p => p.Id));
        }

        [Fact]
        public void GetListAndGetListReg_TakeTopNDrawnApplicantsInTheOrderAsked()
        {
            AddPerson("110", "Wang Fang");
            AddPerson("111", "Li Lei");
            AddPerson("112", "Zhao Min");
            AddPerson("113", "Undrawn");
            dal.Transaction(new List<T_Person> { new T_Person { CID = "110", RndID = 2 }, new T_Person { CID = "111", RndID = 3 }, new T_Person { CID = "112", RndID = 1 } });

            // The draw numbers are 2, 3 and 1, and 113 is never drawn. GetList(2) is expected to
            // take the two lowest RndIDs in rising order, 112 then 110. GetListReg(2) takes the
            // two highest in falling order, 111 then 110. 113 keeps the RndID of 0 it was inserted
            // with, so leaving it out of GetList(2) shows undrawn applicants are filtered out
            // rather than sorted first.
            Assert.Equal(new[] { "112", "110" }, dal.GetList(2).ConvertAll(p => p.CID));
            Assert.Equal(new[] { "111", "110" }, dal.GetListReg(2).ConvertAll(p => p.CID));
        }

        [Fact]
        public void GetMaxRndID_IsZeroWhenEmptyElseTheLargestPlusOne()
        {
            Assert.Equal(0, dal.GetMaxRndID());
            AddPerson("110", "Wang Fang");
            dal.Transaction(new List<T_Person> { new T_Person { CID = "110", RndID = 41 } });
            // 41 is the largest number stored, so the next free one is 42; an empty table is
            // expected to give 0, not 1.
            Assert.Equal(42, dal.GetMaxRndID());
        }

        [Fact]
        public void Delete_RemovesOneApplicantOrAll()
        {
            AddPerson("110", "Wang Fang");
            AddPerson("111", "Li Lei");
            AddPerson("112", "Zhao Min");
            Assert.Equal(1, dal.Delete("110"));
            Assert.Equal(new[] { "111", "112" }, dal.GetList().ConvertAll(p => p.CID));
            Assert.Equal(2, dal.Delete());
            Assert.Empty(dal.GetList());
        }
    }
}

/*
 * Checks ResultDAL's recording of draw results, singly and in a transaction, along with the order
 * it reads them back in and its delete. Each test starts with no results.
 */
using System.Collections.Generic;
using System.Threading;
using RentaDor.Random.DAL;
using RentaDor.Random.MODEL;
using Xunit;

namespace RentaDor.Random.Tests
{
    public class ResultDALTests : DatabaseTest
    {
        private readonly ResultDAL dal = new ResultDAL();

        private static T_Result Result(string cid, string house)
        {
            return new T_Result { CID = cid, RealName = "Wang Fang", Street = "East Street", House = house, Area = "86.5" };
        }

        [Fact]
        public void InsertAndTransaction_RecordResults()
        {
            Assert.True(dal.Insert(Result("110", "1-101")));
            dal.Transaction(new List<T_Result> { Result("111", "1-102"), Result("112", "1-103") });
            T_Result result = dal.GetOne("111");
            Assert.Equal(new object[] { "Wang Fang", "East Street", "1-102", "86.5" },
                new object[] { result.RealName, result.Street, result.House, result.Area });
            Assert.Equal(3, dal.GetList().Count);
        }

        [Fact]
        public void GetList_ReadsResultsNewestFirstThenByCID()
        {
            dal.Transaction(new List<T_Result> { Result("112", "1-103"), Result("111", "1-102") });
            // AddTime counts whole seconds.
            Thread.Sleep(1100);
            dal.Insert(Result("110", "1-101"));

            // The single insert made after the pause is the newest, so it comes first. 111 is
            // expected before 112 although it was sent second, since rows whose AddTime matches
            // fall back on CID order.
            Assert.Equal(new[] { "110", "111", "112" }, dal.GetList().ConvertAll(r => r.CID));
            // 110 was inserted last yet gets Id 1, so Ids are expected to number rows in the order
            // returned rather than the order inserted.
            Assert.Equal(new[] { 1, 2, 3 }, dal.GetList().ConvertAll(r => r.Id));
            Assert.Equal(new[] { "110", "111" }, dal.GetList(2).ConvertAll(r => r.CID));
            Assert.True(dal.GetOne("110").AddTime > dal.GetOne("112").AddTime);
        }

        [Fact]
        public void Delete_ClearsResults()
        {
            dal.Transaction(new List<T_Result> { Result("110", "1-101"), Result("111", "1-102") });
            Assert.Equal(2, dal.Delete());
            Assert.Empty(dal.GetList());
        }
    }
}

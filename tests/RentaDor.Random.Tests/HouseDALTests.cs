/*
 * Checks HouseDAL's insert, read, draw-marking and delete calls against the house table, with each
 * test starting from no houses. The Add helper inserts with Flag set to true, so
 * Insert_AddsAnUndrawnHouse shows that Insert stores every new house as undrawn whatever Flag it
 * is given. The later tests rely on that false start when they look for drawn houses.
 */
using System;
using System.Collections.Generic;
using RentaDor.Random.DAL;
using RentaDor.Random.MODEL;
using Xunit;

namespace RentaDor.Random.Tests
{
    public class HouseDALTests : DatabaseTest
    {
        private readonly HouseDAL dal = new HouseDAL();

        private void Add(params string[] houses)
        {
            foreach (string house in houses)
                Assert.True(dal.Insert(new T_House { House = house, Area = "86.5", Flag = true }));
        }

        [Fact]
        public void Insert_AddsAnUndrawnHouse()
        {
            Add("1-101");
            T_House house = dal.GetOne("1-101");
            Assert.Equal("86.5", house.Area);
            Assert.False(house.Flag);
            // AddTime is expected to be filled in on insert with the current time; a minute each
            // way keeps the check from failing on timing.
            Assert.InRange(house.AddTime, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void UpdateAndTransaction_MarkHousesDrawn()
        {
            Add("1-101", "1-102", "1-103", "1-104");
            Assert.True(dal.Update("1-101"));
            dal.Transaction(new List<T_House> { new T_House { House = "1-102" }, new T_House { House = "1-103" } });
            // Update marks one house and Transaction marks a batch, so three of the four end drawn
            // and only 1-104 stays false.
            Assert.Equal(new[] { true, true, true, false }, dal.GetList().ConvertAll(h => h.Flag));
        }

        [Fact]
        public void GetOneAndGetList_ReadHouses()
        {
            Add("1-101", "1-102");
            Assert.Equal("1-102", dal.GetOne("1-102").House);
            List<T_House> houses = dal.GetList();
            Assert.Equal(new[] { "1-101", "1-102" }, houses.ConvertAll(h => h.House));
            // Ids are expected to count 1, 2 in the order the list is returned.
            Assert.Equal(new[] { 1, 2 }, houses.ConvertAll(h => h.Id));
        }

        [Fact]
        public void Delete_RemovesOneHouseOrAll()
        {
            Add("1-101", "1-102", "1-103");
            Assert.Equal(1, dal.Delete("1-101"));
            Assert.Equal(new[] { "1-102", "1-103" }, dal.GetList().ConvertAll(h => h.House));
            Assert.Equal(2, dal.Delete());
            Assert.Empty(dal.GetList());
        }
    }
}

/*
 * Checks ConfigDAL against the single settings row the schema creates: reading it through GetOne
 * and GetList, saving a whole T_Config, and the two Update overloads that record only draw
 * progress. DatabaseTest empties houses, applicants and results before each test but never this
 * row, so values one test saves are still there for the next. That is why each check here writes
 * its own values before reading them back.
 */
using RentaDor.Random.DAL;
using RentaDor.Random.MODEL;
using Xunit;

namespace RentaDor.Random.Tests
{
    public class ConfigDALTests : DatabaseTest
    {
        private readonly ConfigDAL dal = new ConfigDAL();

        [Fact]
        public void GetOneAndGetList_ReadTheOneSettingsRow()
        {
            T_Config config = dal.GetOne();
            Assert.Equal(1, config.Id);
            Assert.Equal("", config.RegKey);
            T_Config listed = Assert.Single(dal.GetList());
            Assert.Equal(1, listed.Id);
            Assert.Equal(config.CurrentCount, listed.CurrentCount);
        }

        [Fact]
        public void Update_SavesTheSettings()
        {
            T_Config config = dal.GetOne();
            config.MaxNum = 120;
            config.Company = "Housing Office";
            config.ReportName = "Draw of May";
            config.NeedNum = 30;
            config.CurrentCount = 4;
            Assert.True(dal.Update(config));

            T_Config saved = dal.GetOne();
            Assert.Equal(new object[] { 120, "", "Housing Office", "Draw of May", 30, 4 },
                new object[] { saved.MaxNum, saved.RegKey, saved.Company, saved.ReportName, saved.NeedNum, saved.CurrentCount });
        }

        [Fact]
        public void UpdateCount_RecordsDrawProgress()
        {
            Assert.True(dal.Update(7, 20));
            Assert.Equal(7, dal.GetOne().CurrentCount);
            Assert.Equal(20, dal.GetOne().NeedNum);

            // The one-argument Update is expected to change CurrentCount alone, leaving the
            // NeedNum of 20 written just above as it was.
            Assert.True(dal.Update(8));
            Assert.Equal(8, dal.GetOne().CurrentCount);
            Assert.Equal(20, dal.GetOne().NeedNum);
        }
    }
}

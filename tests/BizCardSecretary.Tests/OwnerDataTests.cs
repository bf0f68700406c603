/*
 * Runs one OwnerData table through add, rename and delete, saves it to a file and reopens it in a
 * fresh table. A new table already holds the row with the empty ID named 設定なし. After two adds and
 * one delete, two rows remain: that row and the renamed one. The deleted ID finds nothing.
 */
using System.Data;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class OwnerDataTests
    {
        [Fact]
        public void OwnersAreAddedRenamedDeletedAndSaved()
        {
            string file = TestData.NewFile("owner.xml");
            OwnerData owners = TestData.NewTable<OwnerData>();
            Assert.True(owners.Open(file));
            Assert.Equal("設定なし", owners.GetRowById("")[OwnerData.NAME]);

            Assert.True(owners.Add("営業"));
            Assert.True(owners.Add("経理"));
            string id = (string)owners.Select("name = '営業'")[0][OwnerData.ID];
            Assert.True(owners.Edit(id, "営業部"));
            string other = (string)owners.Select("name = '経理'")[0][OwnerData.ID];
            Assert.True(owners.Delete(other));
            Assert.True(owners.Save());

            OwnerData reopened = TestData.NewTable<OwnerData>();
            Assert.True(reopened.Open(file));
            Assert.Equal(2, reopened.Rows.Count);
            Assert.Equal("営業部", reopened.GetRowById(id)[OwnerData.NAME]);
            Assert.Null(reopened.GetRowById(other));
        }
    }
}

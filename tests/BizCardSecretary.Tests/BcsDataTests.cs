/*
 * Runs BcsData on a new file. Rows that are saved and reopened keep their name, their status and
 * an enum-typed rotation. SelectData narrows DefaultView by TextMask and OwnerIdMask together, and
 * empty masks select every row. ReplaceData ORs the given status bit into the row and ignores the
 * STATUS value in the update; it refuses a missing or unknown ID and gives the reason in
 * ErrorMessage.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class BcsDataTests
    {
        [Fact]
        public void SavedCardsComeBackWhenReopened()
        {
            string file = TestData.NewFile("bcsdata.xml");
            BcsData data = TestData.NewTable<BcsData>();
            Assert.True(data.Open(file));
            Dictionary<string, object> card = TestData.Card("山田太郎", "テルサ商事", "");
            card.Add(BcsData.ROTATION, RotateFlipType.Rotate90FlipNone);
            string id = data.CreateData(card, BcsData.Status.Scanned);
            Assert.True(data.Save());

            BcsData reopened = TestData.NewTable<BcsData>();
            Assert.True(reopened.Open(file));
            DataRow row = reopened.GetRowById(id);
            Assert.Equal("山田太郎", row[BcsData.NAME]);
            // STATUS is stored as uint, so the enum is cast before the comparison.
            Assert.Equal((uint)BcsData.Status.Scanned, row[BcsData.STATUS]);
            // Unboxing accepts either the enum or its underlying int, so this cast works whichever
            // one the column keeps.
            Assert.Equal(RotateFlipType.Rotate90FlipNone, (RotateFlipType)row[BcsData.ROTATION]);
        }

        [Fact]
        public void SelectDataFiltersByTextAndOwner()
        {
            BcsData data = TestData.NewTable<BcsData>();
            data.Open(TestData.NewFile("bcsdata.xml"));
            data.CreateData(TestData.Card("山田太郎", "テルサ商事", "o1"), BcsData.Status.Scanned);
            data.CreateData(TestData.Card("Pat O'Neil", "O'Neil Inc.", "o2"), BcsData.Status.Scanned);

            // The apostrophe must not break the filtering; only the second card contains the text.
            data.TextMask = "O'Neil";
            data.SelectData();
            Assert.Single(data.DefaultView);
            Assert.Equal("o2", data.DefaultView[0][BcsData.OWNERID]);

            data.TextMask = "";
            data.OwnerIdMask = "o1";
            data.SelectData();
            Assert.Single(data.DefaultView);
            Assert.Equal("山田太郎", data.DefaultView[0][BcsData.NAME]);

            // Both masks apply at once: the o1 card lacks the text, so the view is empty.
            data.TextMask = "O'Neil";
            data.SelectData();
            Assert.Empty(data.DefaultView);

            data.OwnerIdMask = "";
            data.TextMask = "";
            data.SelectData();
            Assert.Equal(2, data.DefaultView.Count);
        }

        [Fact]
        public void ReplaceDataAddsStatusBitsAndRefusesUnknownRows()
        {
            BcsData data = TestData.NewTable<BcsData>();
            data.Open(TestData.NewFile("bcsdata.xml"));
            string id = data.CreateData(TestData.Card("山田太郎", "", ""), BcsData.Status.Scanned);

            Dictionary<string, object> update = new Dictionary<string, object>();
            update.Add(BcsData.ID, id);
            // This STATUS entry is not copied into the row; only the bit passed to ReplaceData is
            // added.
            update.Add(BcsData.STATUS, (uint)BcsData.Status.Rejected);
            update.Add(BcsData.TITLE, "部長");
            Assert.True(data.ReplaceData(update, BcsData.Status.Uploaded));
            // Repeating the update with the same ID adds a further bit, giving Scanned | Uploaded
            // | Downloaded.
            Assert.True(data.ReplaceData(update, BcsData.Status.Downloaded));

            DataRow row = data.GetRowById(id);
            Assert.Equal((uint)(BcsData.Status.Scanned | BcsData.Status.Uploaded | BcsData.Status.Downloaded), row[BcsData.STATUS]);
            Assert.Equal("部長", row[BcsData.TITLE]);

            update[BcsData.ID] = "no-such-id";
            Assert.False(data.ReplaceData(update, BcsData.Status.Uploaded));
            Assert.Equal("更新対象データが見つかりません。", data.ErrorMessage);
            // An update with no ID fails with its own message.
            Assert.False(data.ReplaceData(new Dictionary<string, object>(), BcsData.Status.Uploaded));
            Assert.Equal("IDが指定されていません。", data.ErrorMessage);
        }
    }
}

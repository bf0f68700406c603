/*
 * Starts the program twice in separate application domains that share one documents folder. Each
 * run has its own static instances and settings, so only the saved files carry data from one run
 * to the next. The first run adds an owner and a card; the second only opens and saves. Both must
 * report one card and the 経理 owner.
 */
using System;
using System.Data;
using BizCardSecretary.Properties;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class ProgramTests
    {
        /// <summary>新しいアプリケーションドメインで Program の起動時と終了時の処理を行う（1回の起動）</summary>
        static string Start(string documents, string step)
        {
            // Passing the current domain's setup information lets the new domain load the same
            // test and program assemblies.
            AppDomain domain = AppDomain.CreateDomain(step, null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("documents", documents);
            domain.SetData("step", step);
            domain.DoCallBack(StartAndExit);
            // The result stays null if OpenData failed, because StartAndExit returns before
            // setting it.
            string result = (string)domain.GetData("result");
            AppDomain.Unload(domain);
            return result;
        }

        static void StartAndExit()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            Settings.Default.DocumentPath = (string)domain.GetData("documents");
            if (!Program.OpenData())
            {
                return;
            }
            if ((string)domain.GetData("step") == "first")
            {
                OwnerData.Instance.Add("経理");
                BcsData.Instance.CreateData(TestData.Card("山田太郎", "テルサ商事", ""), BcsData.Status.Scanned);
            }
            // The owner is reported only when exactly one row has that name, so an owner added
            // twice would report none.
            DataRow owner = OwnerData.Instance.Select("name = '経理'").Length == 1 ? OwnerData.Instance.Select("name = '経理'")[0] : null;
            domain.SetData("result", string.Format("{0} cards, owner {1}", BcsData.Instance.Rows.Count, owner == null ? "none" : owner[OwnerData.NAME]));
            Program.SaveData();
        }

        [Fact]
        public void CardsAndOwnersAreKeptAcrossTwoStarts()
        {
            string documents = TestData.NewFile("-documents");
            Assert.Equal("1 cards, owner 経理", Start(documents, "first"));
            Assert.Equal("1 cards, owner 経理", Start(documents, "second"));
        }
    }
}

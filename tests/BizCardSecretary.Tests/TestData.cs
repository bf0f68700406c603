/*
 * Provides shared test setup: a unique temp folder per run, a one-time opening of the BcsData and
 * OwnerData singletons there, and helpers for fresh tables, file names and card dictionaries. The
 * assembly attribute turns off xUnit parallel execution, so tests sharing these statics and
 * Settings run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BizCardSecretary.Properties;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BizCardSecretary.Tests
{
    /// <summary>
    /// テスト共通: 一時フォルダのデータと、シングルトンのデータ表を一度だけ開く
    /// </summary>
    static class TestData
    {
        /// <summary>
        /// The GUID in N format gives each test run its own folder.
        /// </summary>
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "bcs-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string BinDir = Path.GetDirectoryName(typeof(TestData).Assembly.Location);
        static bool _opened;

        public static void OpenInstances()
        {
            // A second call returns at once, so the singletons are opened only once per run.
            if (_opened)
            {
                return;
            }
            Directory.CreateDirectory(Dir);
            // DocumentPath is set before the data files are opened in the same folder.
            Settings.Default.DocumentPath = Dir;
            BcsData.Instance.Open(Path.Combine(Dir, "bcsdata.xml"));
            OwnerData.Instance.Open(Path.Combine(Dir, "owner.xml"));
            _opened = true;
        }

        /// <summary>シングルトンとは別のデータ表（開き直しの確認用）</summary>
        public static T NewTable<T>()
        {
            // Passing true lets Activator use a non-public constructor, giving a table separate
            // from the singleton.
            return (T)Activator.CreateInstance(typeof(T), true);
        }

        public static string NewFile(string name)
        {
            Directory.CreateDirectory(Dir);
            // The argument is appended as a suffix, so ".jpg" yields a unique name ending in .jpg.
            return Path.Combine(Dir, Guid.NewGuid().ToString("N") + name);
        }

        public static Dictionary<string, object> Card(string name, string company, string ownerId)
        {
            Dictionary<string, object> card = new Dictionary<string, object>();
            card.Add(BcsData.NAME, name);
            card.Add(BcsData.COMPANY, company);
            card.Add(BcsData.OWNERID, ownerId);
            card.Add(BcsData.CREATEDTIME, DateTime.UtcNow);
            // A new card starts with null upload and digitize times and a UTC creation time.
            card.Add(BcsData.UPLOADEDTIME, DateTimeUtl.CreateNullDateTime());
            card.Add(BcsData.DIGITIZEDTIME, DateTimeUtl.CreateNullDateTime());
            return card;
        }
    }
}

/*
 * Fixed list of auto-download interval choices, built once in a static singleton. Each Item pairs
 * a display label with the interval, converted from minutes to milliseconds.
 */
using System.Collections.Generic;

namespace BizCardSecretary
{
    /// <summary>
    /// 自動ダウンロード間隔の選択肢（値はミリ秒）
    /// </summary>
    public class DownloadInterval : List<DownloadInterval.Item>
    {
        public class Item
        {
            private string _displayName;
            private int _value;

            public Item(string displayName, int minutes)
            {
                _displayName = displayName;
                // Example: 30 minutes gives 30 * 60 * 1000 = 1,800,000 ms; the largest entry, 180,
                // gives 10,800,000, well within int.
                _value = minutes * 60 * 1000;
            }

            public string displayName
            {
                get { return _displayName; }
            }

            public int value
            {
                get { return _value; }
            }
        }

        private static DownloadInterval _instance = new DownloadInterval();
        public static DownloadInterval Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The constructor is private, so Instance is the only list. Entries stay in this order,
        /// from the shortest interval to the longest.
        /// </summary>
        private DownloadInterval()
        {
            Add(new Item(Resource.INTERVAL_05, 5));
            Add(new Item(Resource.INTERVAL_10, 10));
            Add(new Item(Resource.INTERVAL_30, 30));
            Add(new Item(Resource.INTERVAL_60, 60));
            Add(new Item(Resource.INTERVAL_120, 120));
            Add(new Item(Resource.INTERVAL_180, 180));
        }
    }
}

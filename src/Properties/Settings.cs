/*
 * Lets a settings screen undo its edits on cancel. A Backup call copies the current values of one
 * fixed group of setting names into a shared dictionary, and the matching Restore call writes them
 * back. Backup must come before Restore for a group to have any effect. All five groups share one
 * dictionary keyed by setting name.
 */
using System.Collections.Generic;

namespace BizCardSecretary.Properties
{
    /// <summary>
    /// 設定画面のキャンセル用に、画面が直接書き換える設定を退避・復元する
    /// </summary>
    internal sealed partial class Settings
    {
        private static readonly string[] GENERAL_SETTINGS = { "AutoScanAtDeviceArrival", "UploadImmediately", "CheckUpdater" };
        private static readonly string[] GOOGLE_SETTINGS = { "GmailGroupName", "SaveGoogleRefreshToken" };
        private static readonly string[] NETWORK_SETTINGS = { "UseProxy", "ProxyAddress", "ProxyPort", "ProxyUserId", "ProxyPassword" };
        private static readonly string[] LISTVIEW_SETTINGS = {
            "ShowCreatedTime", "ShowUploadedTime", "ShowDigitizedTime", "ShowName", "ShowNameYomi", "ShowCompany",
            "ShowCompanyYomi", "ShowDepartment", "ShowTitle", "ShowPhone", "ShowFax", "ShowEmail", "ShowUrl",
            "ShowPostCode", "ShowAddress", "ShowAddressBuilding", "ShowMobile", "ShowNote", "ShowOwner",
            "ShowFileName", "ShowRotation", "ShowRejectReason", "ShowLanguage" };
        private static readonly string[] SCAN_SETTINGS = {
            "ScanSettingLeft", "ScanSettingTop", "ScanSettingRight", "ScanSettingBottom", "ScanSettingBrightness",
            "ScanSettingContrast", "ScanSettingGamma", "ScanSettingHighlight", "ScanSettingShadow",
            "ScanSettingCrop", "ScanSettingRotateFlipType" };

        /// <summary>
        /// Holds at most one copy per setting name, shared by every group, for the life of this
        /// Settings instance.
        /// </summary>
        private Dictionary<string, object> _backup = new Dictionary<string, object>();

        public void BackupGeneralSettings() { Backup(GENERAL_SETTINGS); }
        public void RestoreGeneralSettings() { Restore(GENERAL_SETTINGS); }
        public void BackupGoogleSettings() { Backup(GOOGLE_SETTINGS); }
        public void RestoreGoogleSettings() { Restore(GOOGLE_SETTINGS); }
        public void BackupNetworkSettings() { Backup(NETWORK_SETTINGS); }
        public void RestoreNetworkSettings() { Restore(NETWORK_SETTINGS); }
        public void BackupListViewSettings() { Backup(LISTVIEW_SETTINGS); }
        public void RestoreListViewSettings() { Restore(LISTVIEW_SETTINGS); }
        public void BackupScanSettings() { Backup(SCAN_SETTINGS); }
        public void RestoreScanSettings() { Restore(SCAN_SETTINGS); }

        private void Backup(string[] names)
        {
            foreach (string name in names)
            {
                // Overwrites any earlier copy, so the latest Backup of a group is what Restore
                // brings back.
                _backup[name] = this[name];
            }
        }

        // 退避していない設定はそのまま
        private void Restore(string[] names)
        {
            foreach (string name in names)
            {
                if (_backup.ContainsKey(name))
                {
                    // Entries stay in the dictionary after restoring, so a second Restore with no
                    // new Backup writes the same saved values again.
                    this[name] = _backup[name];
                }
            }
        }
    }
}

/*
 * Checks that RestoreNetworkSettings puts the proxy settings back to the values saved by
 * BackupNetworkSettings, after all three were changed.
 */
using BizCardSecretary.Properties;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void RestoreNetworkSettingsUndoesEditsSinceBackup()
        {
            Settings.Default.UseProxy = false;
            Settings.Default.ProxyAddress = "";
            Settings.Default.ProxyPort = "";
            Settings.Default.BackupNetworkSettings();

            // Every value differs from its backed-up one, so any setting the restore misses fails
            // its assertion.
            Settings.Default.UseProxy = true;
            Settings.Default.ProxyAddress = "proxy.test";
            Settings.Default.ProxyPort = "3128";
            Settings.Default.RestoreNetworkSettings();

            Assert.False(Settings.Default.UseProxy);
            Assert.Equal("", Settings.Default.ProxyAddress);
            Assert.Equal("", Settings.Default.ProxyPort);
        }
    }
}

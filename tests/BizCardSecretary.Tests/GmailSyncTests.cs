/*
 * Checks how GmailSyncStartForm handles the code the user types. A code the server never issued
 * shows only the access-denied message and leaves GoogleRefreshToken empty. A code from
 * StandIn.AuthorizationCode closes the form with OK and leaves a token that
 * GmailExporter.CheckToken accepts. The token is cleared first, so the refused attempt starts with
 * none stored.
 */
using System.Windows.Forms;
using BizCardSecretary.Properties;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class GmailSyncTests
    {
        [Fact]
        public void StartFormStoresARefreshTokenForAnIssuedCodeOnly()
        {
            Ui.Run(() =>
            {
                DieselServer.Server server = StandIn.Server;
                Settings.Default.GoogleRefreshToken = "";

                GmailSyncStartForm refused = new GmailSyncStartForm();
                refused.Show();
                Ui.Find<TextBox>(refused, "textBoxCode").Text = "code-not-issued";
                Ui.Click(refused, "buttonOk");
                Assert.Equal(new[] { Resource.ERR_GOOGLE_ACCESS_DENIED }, Ui.Messages.ToArray());
                Assert.Equal("", Settings.Default.GoogleRefreshToken);
                refused.Close();

                GmailSyncStartForm form = new GmailSyncStartForm();
                form.Show();
                // The URL box must begin with the GoogleOAuthUrl setting followed by /auth?.
                Assert.StartsWith(Settings.Default.GoogleOAuthUrl + "/auth?", Ui.Find<TextBox>(form, "textBoxUrl").Text);
                Ui.Find<TextBox>(form, "textBoxCode").Text = StandIn.AuthorizationCode();
                Ui.Click(form, "buttonOk");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(new GmailExporter().CheckToken());
            });
        }
    }
}

namespace Privelia.App.Tests
{
    using Privelia.Mobile.Forms.Pages;
    using Xunit;

    /// <summary>
    /// Jobs 1 to 7: start and account.
    /// </summary>
    public class StartAndAccountTests
    {
        [Fact]
        public void FreshStartShowsTheStartPage()
        {
            using (var app = new AppSession())
            {
                app.Start();
                app.WaitForPage<AppStartPage>();
            }
        }
    }
}

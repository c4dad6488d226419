/*
 * Tests the products page opened inside the Control Center, against the product and download-code
 * data that the local service process serves. OpenProducts opens the window on the products page
 * and casts its hosted page. Files lists the web file names of the package controls in panel
 * order.
 */
using System.Linq;
using UControls;
using UCtrlCenter.SubForms;
using Xunit;

namespace SYRETIA.Tests
{
    /// <summary>
    /// The products page against the stand-in's products and download code.
    /// </summary>
    public class ProductsTests
    {
        public ProductsTests()
        {
            Suite.Reset();
        }

        private static FormProducts OpenProducts()
        {
            return (FormProducts)ControlCenterTests.Page(ControlCenterTests.Open(ContentForm.Products));
        }

        private static string[] Files(FormProducts page)
        {
            return page.panelPackControls.Controls.OfType<PackageInfoControl>().Select(p => p.WebFilename).ToArray();
        }

        [Fact]
        public void TheProductListAndTheProductsOfADownloadCode()
        {
            var page = OpenProducts();

            // The internal product is left out.
            Assert.Single(page.flowLayoutPanelApps.Controls);
            // Calls the handler directly with the first app picture as sender and null arguments,
            // which selects that product.
            page.PictureBoxApp_MouseDown(page.flowLayoutPanelApps.Controls[0], null);
            Assert.Equal("SYRETIA Tools", page.labelPackageTitel.Text);
            Assert.Equal(new[] { "SYRETIA_Tools_Setup.msi", "SYRETIA_Tools_Handleiding.txt" }, Files(page));
            Assert.Equal(292, page.panelPackControls.Controls.OfType<PackageInfoControl>().First().WebSizeBytes);

            // DialogAnswerer types the code into FormDownloadCode and presses OK, so the modal
            // dialog returns.
            using (new DialogAnswerer { DownloadCode = "ICC-7Q4M-2026" })
                page.buttonRestrictedDownLoad.PerformClick();

            Assert.Single(page.flowLayoutPanelApps.Controls);
            Assert.Equal("SYRETIA Service Kit", page.labelPackageTitel.Text);
            Assert.Equal(new[] { "SYRETIA_ServiceKit.zip" }, Files(page));
        }

        [Fact]
        public void AnUnknownDownloadCodeOpensNoProduct()
        {
            var page = OpenProducts();

            using (new DialogAnswerer { DownloadCode = "NO-SUCH-CODE" })
                page.buttonRestrictedDownLoad.PerformClick();

            Assert.False(page.splitContainerBase.Visible);
            Assert.Contains("geen softwarepakket beschikbaar", page.LabelInfo.Text);
        }

        [Fact]
        public void WithoutTheServerThePageSaysItCannotBeReached()
        {
            // StopStandIn kills the server process. The next test's Suite.Reset starts it again.
            Suite.StopStandIn();

            var page = OpenProducts();

            Assert.False(page.splitContainerBase.Visible);
            Assert.Equal("De SYRETIA applicatieserver is momenteel niet bereikbaar ...", page.LabelInfo.Text);
        }
    }
}

#if TORRERIX_ENGINE
using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// Rules of the members the controls and controllers use (no engine needed).
    /// </summary>
    public class EngineControls2Tests
    {
        [Fact]
        public void TruncateAfter_KeepsTheItemsUpToTheIndex()
        {
            System.Collections.IList items = new System.Collections.ArrayList { "a", "b", "c", "d" };

            items.TruncateAfter(1);

            Assert.Equal(2, items.Count);
            Assert.Equal("b", items[1]);
        }

        [Fact]
        public void PackageLine_BarcodeFirst_ElseTypeAndFirstReference()
        {
            var scanned = new Package { BarCode = "123456", Type = "PAL" };
            var unscanned = new Package
            {
                Type = "PAL",
                PackageReferences = new List<PackageReference>
                {
                    new PackageReference { Index = 2, Label = "Ref2", Value = "B" },
                    new PackageReference { Index = 1, Label = "Ref1", Value = "A" }
                }
            };

            Assert.Equal("123456", OrderStateLabels.GetBarcodeOrTypeAndReference(scanned, false, null));
            Assert.Equal("PAL A", OrderStateLabels.GetBarcodeOrTypeAndReference(unscanned, false, null));
            Assert.Equal("PAL Ref1 A", OrderStateLabels.GetBarcodeOrTypeAndReference(unscanned, true, null));
        }

        [Fact]
        public void FirstLaunchSettings_AreWrittenIntoTheWorkflowOptions()
        {
            var workflow = new Workflow { Nom = "Flux" };

            workflow.DrarenoStoreLicense.LicenseCode = " LIC1 ";
            workflow.DrarenoStoreLicense.Login = "jdoe";
            workflow.DrarenoStoreLicense.CredentialType = CredentialTypeEnum.Utilisateur;
            workflow.DrarenoStoreLicense.WorkflowName = null;
            workflow.DrarenoStoreLicense.DispatchServiceUrl = "dispatch01";

            Assert.Equal("LIC1", workflow.Options.CodeLicence);
            Assert.Equal("jdoe", workflow.Options.IdentifiantParDefaut);
            Assert.Equal(CredentialTypeEnum.Utilisateur, workflow.Options.TypeIdentifiantConnexion);
            Assert.Equal("Flux", workflow.Nom);
            Assert.StartsWith("http://dispatch01/", workflow.Options.DispatchScan.UrlWebServiceDispatchScanAQuai);
        }
    }
}
#endif

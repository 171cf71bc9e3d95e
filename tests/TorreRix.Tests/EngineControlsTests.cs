#if TORRERIX_ENGINE
using System.Collections.Generic;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.Services.DispatchMobile;
using TorreRix.Engine.Templates;
using Xunit;

namespace TorreRix.Tests
{
    /// <summary>
    /// Rules the engine's controls and templates rest on (no engine needed).
    /// </summary>
    public class EngineControlsTests
    {
        /// <summary>
        /// An input control's binding, as the input controls carry it.
        /// </summary>
        private sealed class Binding : IXmlAttributedSettings
        {
            public string BusinessObjectValue { get; set; }
            public string OnControlValueValidated { get; set; }
            public string OnControlValueFormatError { get; set; }
            public bool AppendBusinessObjectValues { get; set; }
        }

        private static Point NewPoint(string name, int addressId) =>
            new Point { Name = name, AddressId = addressId, StreetNumber = "3", Street = "rue Haute", PostalCode = "75001", City = "Paris", Country = "FR", Latitude = 48.86, Longitude = 2.34 };

        [Fact]
        public void Template_ValuesGivenByTheWorkflowAreKept_BlankOnesTakeTheDefaults()
        {
            var template = new TemplateControleTernaire { LibelleValeurVraie = "Oui", LibelleValeurFausse = "  " };

            var values = template.GetDynamicProperties("TemplateControleTernaire", null);

            Assert.Equal("Oui", values["LibelleValeurVraieEvalue"]);
            Assert.Equal("LibelleValeurFausseDefaut", values["LibelleValeurFausseEvalue"]);
            Assert.Equal("LibelleValeurNulleDefaut", values["LibelleValeurNulleEvalue"]);
        }

        [Fact]
        public void Template_WithoutBusinessElement_IsRefusedBeforeItRuns()
        {
            var template = new TemplateControleTernaire { ElementMetier = ElementMetierEnum.NonDefini };

            var error = template.GetSetupError(null);

            Assert.False(error.Succeeded);
            Assert.False(string.IsNullOrWhiteSpace(error.UserFriendlyErrorMessage));
        }

        [Fact]
        public void Template_UnsetVariable_BecomesItsEmptyPlaceholder()
        {
            Assert.Equal("[CouleurCroix=\"\"]", "CouleurCroix".ParseAndGetValeur(" "));
            Assert.Equal("#FF0000", "CouleurCroix".ParseAndGetValeur("#FF0000"));
        }

        [Fact]
        public void InputBinding_MustNameABusinessObject_UnlessItIsATagOrEmpty()
        {
            Assert.True(BusinessObjectHelper.ValidateBusinessObject(new Binding { BusinessObjectValue = "NomEnlevement" }).Succeeded);
            Assert.True(BusinessObjectHelper.ValidateBusinessObject(new Binding()).Succeeded);
            Assert.True(BusinessObjectHelper.ValidateBusinessObject(new Binding { BusinessObjectValue = "{Contexte.Champ}" }).Succeeded);
            Assert.False(BusinessObjectHelper.ValidateBusinessObject(new Binding { BusinessObjectValue = "PasUnObjetMetier" }).Succeeded);
        }

        [Fact]
        public void TransportList_ForcedDisplayType_ChoosesTransportOrPointLines()
        {
            Assert.Equal(ShipmentDisplayMode.Shipment, DisplayTypeResolver.ResolveMissionType(ShipmentDisplayEnum.Mission));
            Assert.Equal(ShipmentDisplayMode.Point, DisplayTypeResolver.ResolveMissionType(ShipmentDisplayEnum.PointDePassage));
            Assert.Equal(ShipmentDisplayMode.DetailPoint, DisplayTypeResolver.ResolveMissionType(ShipmentDisplayEnum.PointDePassageDetaille));
            Assert.Null(DisplayTypeResolver.ResolveMissionType(ShipmentDisplayEnum.Defaut));
        }

        [Fact]
        public void TransportList_PointsAtTheSameAddress_GroupTogether()
        {
            var samePlace = new Mission { PickedUpPoint = NewPoint("Depot", 1), DeliveryPoint = NewPoint("Depot", 1) };
            var elsewhere = new Mission { PickedUpPoint = NewPoint("Depot", 1), DeliveryPoint = NewPoint("Client", 2) };
            elsewhere.DeliveryPoint.Street = "rue Basse";

            Assert.True(MissionHistoryQueries.PickupPointIsDeliveryPoint(samePlace));
            Assert.False(MissionHistoryQueries.PickupPointIsDeliveryPoint(elsewhere));
            Assert.Equal(AddressConverter.ComputeHashCode(samePlace.PickedUpPoint), AddressConverter.ComputeHashCode(elsewhere.PickedUpPoint));
        }

        [Fact]
        public void LocationPicker_PointOfATransport_BecomesItsAddress()
        {
            var address = AddressConverter.ToAddress(NewPoint("Client", 7));

            Assert.Equal(7, address.AddressId);
            Assert.Equal("75001", address.ZipCode);
            Assert.Equal("rue Haute", address.Street);
            Assert.Equal(48.86, address.Latitude);
            Assert.Null(AddressConverter.ToAddress(null));
        }
    }
}
#endif

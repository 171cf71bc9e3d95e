#if TORRERIX_ENGINE
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using TorreRix.Engine;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchUser.Transports;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobileQuai;
using TorreRix.Engine.ViewModels.DispatchWeb;
using Xunit;
using WebShipment = TorreRix.Engine.API.DispatchWeb.Shipment;

namespace TorreRix.Tests
{
    /// <summary>
    /// Rules the engine's view models and API types rest on (no engine needed).
    /// </summary>
    public class EngineViewModelsTests
    {
        private static Point NewPoint(string name, int addressId, DateTime? done = null) =>
            new Point { Name = name, AddressId = addressId, Street = "rue Haute", PostalCode = "75001", City = "Paris", Country = "FR", CompletionDate = done };

        [Fact]
        public void Mission_IsAtPickupUntilThePickupPointIsDone_ThenAtDelivery()
        {
            var mission = new Mission { PickedUpPoint = NewPoint("A", 1), DeliveryPoint = NewPoint("B", 2) };
            Assert.True(mission.IsMissionPickup());
            Assert.True(mission.IsPickupStep());
            Assert.Same(mission.PickedUpPoint, mission.GetPoint());
            Assert.Same(mission.PickedUpPoint, MissionHistoryQueries.GetCurrentPoint(mission));

            mission.PickedUpPoint.CompletionDate = new DateTime(2026, 12, 1, 8, 0, 0);
            Assert.True(mission.IsMissionDelivery());
            Assert.True(mission.IsPickedUp());
            Assert.False(mission.IsDelivered(true));
            Assert.Same(mission.DeliveryPoint, MissionHistoryQueries.GetCurrentPoint(mission));

            // A mission without a pickup point only delivers.
            Assert.True(new Mission { DeliveryPoint = NewPoint("B", 2) }.IsMissionDelivery());
        }

        [Fact]
        public void Mission_StepsOfASplitTransport_AreFirstOrLastByTheTransportsAddresses()
        {
            var parent = new Mission { PickedUpPoint = NewPoint("A", 1), DeliveryPoint = NewPoint("C", 3) };
            var first = new Mission { FragmentParent = parent, PickedUpPoint = NewPoint("A", 1), DeliveryPoint = NewPoint("B", 2) };
            var last = new Mission { FragmentParent = parent, PickedUpPoint = NewPoint("B", 2), DeliveryPoint = NewPoint("C", 3) };

            Assert.True(first.IsAProperStep() && first.IsAFirstStep() && !first.IsALastStep());
            Assert.True(last.IsAProperStep() && !last.IsAFirstStep() && last.IsALastStep());
            Assert.False(parent.IsAProperStep() || parent.IsAFirstStep());
        }

        [Fact]
        public void Mission_CommentFields_ReadByIndex_WithNumberedLabelWhenKeyIsBlank()
        {
            var mission = new Mission
            {
                CustomCommentFields = new[] { new KeyValuePairOfstringstring("Door", "code 12"), new KeyValuePairOfstringstring("", "ring twice") }
            };
            Assert.Equal("code 12", mission.GetRawComment(0));
            Assert.Null(mission.GetRawComment(5));
            Assert.Equal("Door", MissionHistoryQueries.GetCommentFieldAt(mission, 0, null));
            Assert.Equal("COMMENT 2", mission.GetCommentLabel(1, null));
            Assert.Null(new Mission().GetRawComment(0));
        }

        [Fact]
        public void Mission_SubstateCodes_AreTheHistorysCodesOldestFirstEachOnce()
        {
            var mission = new Mission
            {
                HistoryLines = new List<MissionHistoryLine>
                {
                    new MissionHistoryLine { SubstateCode = "LATE", ActionUtcDate = new DateTime(2026, 12, 2) },
                    new MissionHistoryLine { SubstateCode = "OK", ActionUtcDate = new DateTime(2026, 12, 1) },
                    new MissionHistoryLine { SubstateCode = " ", ActionUtcDate = new DateTime(2026, 12, 3) },
                    new MissionHistoryLine { SubstateCode = "LATE", ActionUtcDate = new DateTime(2026, 12, 4) },
                }
            };
            Assert.Equal(new[] { "OK", "LATE" }, MissionHistoryQueries.GetSubstateCodes(mission));
            Assert.Empty(MissionHistoryQueries.GetSubstateCodes(new Mission()));
        }

        [Fact]
        public void States_AndConditions_MapToTheMobileCodes()
        {
            Assert.Equal(TypeConditionHoraireEnum.Avant, MissionHistoryQueries.ToTypeConditionHoraireEnum(RelDate.Before));
            Assert.Equal(TypeConditionHoraireEnum.A, MissionHistoryQueries.ToTypeConditionHoraireEnum(RelDate.At));
            Assert.Equal(TypeConditionHoraireEnum.Apres, MissionHistoryQueries.ToTypeConditionHoraireEnum(RelDate.After));
            Assert.Equal("LIVRE", OrderStateLabels.ToDispatchMobileType(OrderState.Completed));
            Assert.Equal("AFFECTE", OrderStateLabels.ToDispatchMobileType(OrderState.Assigned));
            Assert.Equal("Stopped", OrderStateLabels.ToDispatchMobileType(OrderState.Stopped));
            Assert.Null(OrderStateLabels.ToDispatchMobileType(null));
        }

        [Fact]
        public void AddressHash_IsTheSameForTheSamePlace_WhateverCaseAndBlanks()
        {
            var point = NewPoint("Depot", 1);
            var address = new Address { Name = " DEPOT ", Street = "RUE HAUTE", ZipCode = "75001", City = "paris", Country = "fr" };
            Assert.Equal(point.GetAddressHashCode(), AddressComparer.Hash(address));
            Assert.NotEqual(point.GetAddressHashCode(), NewPoint("Other", 1).GetAddressHashCode());
            Assert.Equal(string.Empty, AddressComparer.Hash(null));
        }

        [Fact]
        public void PackageState_GivesTheSubstateOfEachScan()
        {
            var onFirst = new PackageState { SubstateCode = "S", ApplySubstateOnFirstPackageStateModification = true };
            Assert.Equal("S", SubstateLookup.GetCodeSubstateToFirstChangeOfStatus(onFirst));
            Assert.Null(SubstateLookup.GetCodeSubstateToLastStatusChange(onFirst));

            var onLast = new PackageState { SubstateCode = "S", SubstateCodeOnFirstScannedPackage = "F", SubstateCodeOnEachScannedPackage = "E" };
            Assert.Equal("F", SubstateLookup.GetCodeSubstateToFirstChangeOfStatus(onLast));
            Assert.Equal("E", SubstateLookup.GetCodeSubstateToEveryChangeOfStatus(onLast));
            Assert.Equal("S", SubstateLookup.GetCodeSubstateToLastStatusChange(onLast));
        }

        [Fact]
        public void MissionComparer_SortsBySpecificKeys_NullsLast()
        {
            var comparer = new MissionComparer("Reference1Value, MissionNumber desc, Point.Name", null);
            var a = new Mission { Reference1Value = "A", MissionNumber = 1, PickedUpPoint = NewPoint("Z", 1) };
            var b = new Mission { Reference1Value = "A", MissionNumber = 2, PickedUpPoint = NewPoint("Y", 1) };
            var c = new Mission { Reference1Value = "B", MissionNumber = 9, PickedUpPoint = NewPoint("X", 1) };
            var sorted = new List<Mission> { c, a, null, b };
            sorted.Sort((x, y) => comparer.Compare(x, y));
            Assert.Equal(new[] { b, a, c, null }, sorted);
            Assert.Equal(0, new MissionComparer(null, null).Compare(a, c));
        }

        [Fact]
        public void PointDisplay_AnUnorderedStop_SortsTheSameWhicheverSideItIsOn()
        {
            var mission = new Mission();
            var unordered = new PointDisplayViewModel { Point = new Point { Index = TorreRix.Engine.Controls.MapAbstract.NonOrderedPointIndex }, RefDate = new DateTime(2026, 12, 1, 8, 0, 0), InnerMission = mission };
            var ordered = new PointDisplayViewModel { Point = new Point { Index = 3 }, RefDate = new DateTime(2026, 12, 1, 9, 0, 0), InnerMission = mission };
            Assert.Equal(-Math.Sign(unordered.CompareTo(ordered)), Math.Sign(ordered.CompareTo(unordered)));
        }

        [Fact]
        public void RequiredIf_RequiresAContactNumberOnlyWhenAllTheOthersAreMissing()
        {
            var contact = new TransportStepContactDto();
            var results = new List<ValidationResult>();
            Assert.False(Validator.TryValidateObject(contact, new ValidationContext(contact), results, true));
            Assert.Contains(results, r => r.MemberNames.Contains(nameof(TransportStepContactDto.Phone)));

            // One number is enough: the others are required only when all the rest are missing.
            contact = new TransportStepContactDto { Fax = "4" };
            Assert.True(Validator.TryValidateObject(contact, new ValidationContext(contact), new List<ValidationResult>(), true));
        }

        [Fact]
        public void AccessKey_RoundTrips_AndRejectsWhatItCannotRead()
        {
            var key = AccessKeyBuilder.Construct("lic-01", "app");
            var read = AccessKeyBuilder.Deconstruct(key);
            Assert.Equal("LIC-01", read.License);
            Assert.Equal("app", read.Key);
            Assert.Throws<AccessKeyFormatException>(() => AccessKeyBuilder.Construct("a:b", "app"));
            Assert.Throws<AccessKeyFormatException>(() => AccessKeyBuilder.Deconstruct("not a key"));
            Assert.Throws<ArgumentException>(() => AccessKeyBuilder.Construct("", "app"));
        }

        [Fact]
        public void HttpResponseWrapper_CopiesStatusReasonAndHeaders()
        {
            var headers = new FlowDictionary<string, List<string>> { { "X", new List<string> { "1" } } };
            var source = new HttpResponseWrapper(HttpStatusCode.Accepted, "ok", headers);
            var copy = new HttpResponseWrapper<string>(source, "body");
            Assert.Equal(HttpStatusCode.Accepted, copy.StatusCode);
            Assert.Equal("ok", copy.ReasonPhrase);
            Assert.Same(headers, copy.Headers);
            Assert.Equal("body", copy.Content);
            Assert.True(copy.IsSuccessStatusCode);
            Assert.False(new HttpResponseWrapper(HttpStatusCode.NotFound, null, null).IsSuccessStatusCode);
        }

        [Fact]
        public void ViewModelBase_CutsAReferenceCycle_AndConvertsNothingToAnEmptyList()
        {
            var first = new OrderViewModel();
            var second = new OrderViewModel { ParentDataSource = first };
            first.ParentDataSource = second;
            first.CleanupReference();
            Assert.Null(second.ParentDataSource);
            Assert.Same(second, first.ParentDataSource);

            Assert.Empty(ViewModelBase.ToViewModels<Mission, OrderViewModel>(new List<Mission>(), null, null));
        }

        [Fact]
        public void FileNames_AndWebShipmentRules()
        {
            Assert.Equal("12.pdf", MissionHistoryQueries.GetFileLocalName(new MissionFile { Id = 12, Label = "a¤rapport.pdf" }));
            Assert.Equal("7.jpg", MissionHistoryQueries.GetFileLocalName(new MissionFile { Id = 7, Extension = "jpg" }));
            Assert.Equal("V1_CG_2.pdf", DocumentFileNaming.GetLocalFileName(new VehicleDocument { TypeCode = "CG", Index = 2, FileExtension = ".pdf" }, "V1"));

            var shipment = new WebShipment { QuoteId = 4, Index = 1 };
            Assert.True(shipment.IsQuote() && shipment.IsFragmented());
            Assert.False(new WebShipment().IsQuote());
            Assert.Equal("COMMENT 1", new KeyValuePairOfstringstring[0].GetCustomCommentLabel(0, null));
            Assert.False(PackageDispatchHelpers.UseGeoXY(new TorreRix.Engine.API.DispatchWeb.Address()));
            Assert.True(PackageDispatchHelpers.UseGeoXY(new TorreRix.Engine.API.DispatchWeb.Address { GeoXY = new TorreRix.Engine.API.DispatchWeb.GeoData { Latitude = 1 } }));
        }
    }
}
#endif

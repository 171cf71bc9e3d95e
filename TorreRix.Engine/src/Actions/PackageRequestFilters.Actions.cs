using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.RequestAndOperation.DispatchWeb;

internal static partial class PackageRequestFilters
{
    /// <summary>
    /// Adds the scanned packages (a package from the barcode, or the forced temporary id, when
    /// none was found) to the package entities of the current frame (the scanned ones when the
    /// frame has none), records them for undo and makes that entity the frame's. With
    /// createPackingLineForeachQuantity a package of quantity n becomes n lines of quantity 1.
    /// </summary>
    internal static void ProcessPackage(IDispatchMobileEntities entities, WorkflowContext context, bool createPackingLineForeachQuantity, string forcedTemporaryPackageId)
    {
        var frame = context.GetCurrentFrame();
        var current = frame.GetEntities() as IDispatchMobileEntities ?? entities;
        foreach (Package package in GetPackageLines(entities, context, createPackingLineForeachQuantity, forcedTemporaryPackageId))
        {
            if (!current.Packages.Contains(package))
            {
                current.Packages.Add(package);
            }
            current.NewPackagesForUndo.Add(package);
        }
        frame.SetEntities(current);
    }

    /// <summary>
    /// NewPackageEntity on the mobile dispatch: a new package entity (the frame's entities, or with
    /// searchPackageEntityAccrossAllOperations the last ones of the frame's operations, give its
    /// barcode, transports and codes) holding the new package lines replaces the frame's entities.
    /// </summary>
    internal static void CreatePackageInDispatchWebServicesMobile(WorkflowContext context, bool createPackingLineForeachQuantity, string forcedTemporaryPackageId, bool searchPackageEntityAccrossAllOperations)
    {
        var frame = context.GetCurrentFrame();
        var source = frame.GetEntities() as IDispatchMobileEntities;
        if (source == null && searchPackageEntityAccrossAllOperations)
        {
            source = frame.Operations.SelectMany(o => o.Entities).OfType<IDispatchMobileEntities>().LastOrDefault();
        }
        var entities = new DispatchMobileEntities(context.Engine);
        if (source != null)
        {
            entities.BarcodeRaw = source.BarcodeRaw;
            entities.CustomerCode = source.CustomerCode;
            entities.ServiceCode = source.ServiceCode;
            entities.AgencyCode = source.AgencyCode;
            entities.Missions = source.Missions;
        }
        foreach (Package package in GetPackageLines(source, context, createPackingLineForeachQuantity, forcedTemporaryPackageId))
        {
            entities.Packages.Add(package);
            entities.NewPackagesForUndo.Add(package);
        }
        frame.SetEntities(entities);
    }

    private static List<Package> GetPackageLines(IDispatchMobileEntities entities, WorkflowContext context, bool createPackingLineForeachQuantity, string forcedTemporaryPackageId)
    {
        var packages = entities == null || entities.Packages.IsCollectionNullOrEmpty() || !forcedTemporaryPackageId.IsNullOrWhiteSpace()
            ? new List<Package> { CreatePackageFromBarcode(context, forcedTemporaryPackageId, entities) }
            : entities.Packages.ToList();
        if (!createPackingLineForeachQuantity)
        {
            return packages;
        }
        var lines = new List<Package>();
        foreach (Package package in packages)
        {
            int count = (int)package.Quantity;
            if (count <= 1)
            {
                lines.Add(package);
                continue;
            }
            for (int i = 0; i < count; i++)
            {
                var line = JsonConvert.DeserializeObject<Package>(JsonConvert.SerializeObject(package));
                line.Quantity = 1;
                lines.Add(line);
            }
        }
        return lines;
    }
}

internal static class WebDispatchEndpoints
{
    /// <summary>
    /// NewPackageEntity on DispatchWeb: a new package (barcode: the forced temporary id, else the
    /// entity's barcode; one package) is added to the frame's DispatchWeb entities (with
    /// searchPackageEntityAccrossAllOperations, the last ones of its operations when the frame has
    /// none) and recorded for undo.
    /// </summary>
    internal static void CreatePackageInDispatchWebServices(WorkflowContext context, bool createPackingLineForeachQuantity, string forcedTemporaryPackageId, bool searchPackageEntityAccrossAllOperations)
    {
        var frame = context.GetCurrentFrame();
        var entities = frame.GetEntities() as DispatchWebEntities;
        if (entities == null && searchPackageEntityAccrossAllOperations)
        {
            entities = frame.Operations.SelectMany(o => o.Entities).OfType<DispatchWebEntities>().LastOrDefault();
        }
        if (entities == null)
        {
            entities = new DispatchWebEntities(context.Engine);
        }
        if (entities.WebPackages == null)
        {
            entities.WebPackages = new List<TorreRix.Engine.API.DispatchWeb.Package>();
        }
        if (entities.NewWebPackagesForUndo == null)
        {
            entities.NewWebPackagesForUndo = new List<TorreRix.Engine.API.DispatchWeb.Package>();
        }
        var package = new TorreRix.Engine.API.DispatchWeb.Package
        {
            Barcode = forcedTemporaryPackageId.IsNullOrWhiteSpace() ? entities.BarcodeRaw : forcedTemporaryPackageId,
            NumberOfPackage = 1
        };
        entities.WebPackages.Add(package);
        entities.NewWebPackagesForUndo.Add(package);
        frame.SetEntities(entities);
    }
}

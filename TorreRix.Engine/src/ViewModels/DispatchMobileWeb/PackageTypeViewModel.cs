/*
 * Builds a package-type view model from either a dispatch-web Package or a PackageNature. Each
 * path copies the label, dimensions, weight, default quantity, codes and family into plain get/set
 * properties. Both paths wrap each source reference in a PackageReferenceViewModel through a
 * PackageReferenceCache, then set Reference1Existe when a reference has Index 0. Only the Package
 * path fills UnitSizes from the source and passes the references to SetViewModelsFlags.
 * ConvertToViewModel picks the constructor from the runtime type of its argument.
 */
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using Package = TorreRix.Engine.API.DispatchWeb.Package;
using PackageReference = TorreRix.Engine.API.DispatchWeb.PackageReference;

namespace TorreRix.Engine.ViewModels.DispatchMobileWeb
{
  public sealed class PackageTypeViewModel : ViewModelBase, IViewModelConverter<PackageTypeViewModel>
  {
    private string _libelle;
    private FlowNumeric _longueur;
    private FlowNumeric _largeur;
    private FlowNumeric _hauteur;
    private string _uniteDimension;
    private FlowNumeric _poids;
    private string _codeClient;
    private string _codeColis;
    private FlowNumeric _quantiteParDefaut;
    private string _familleColis;
    private bool _uneReferenceObligatoire;
    private List<PackageReferenceViewModel> _references;
    private int _id;
    private bool _reference1Existe;
    private List<PackageUnitSizesViewModel> _unitSizes;

    /// <summary>
    /// Leaves every field at its default, so References and UnitSizes stay null; only the internal
    /// constructors guarantee non-null lists.
    /// </summary>
    public PackageTypeViewModel()
    {
    }

    /// <summary>
    /// CodeClient is taken from customerCode rather than from the Package; ConvertToViewModel
    /// passes null here, so CodeClient stays null on that path.
    /// </summary>
    internal PackageTypeViewModel(Package type, string customerCode, WorkflowContext workflowContext)
    {
      this.Libelle = type.Name;
      this.Hauteur = (FlowNumeric) type.Height;
      // A missing PackageNatureId becomes 0, so Id reads the same for an absent id and an id of 0.
      this.Id = type.PackageNatureId.GetValueOrDefault();
      this.Largeur = (FlowNumeric) type.Width;
      this.Longueur = (FlowNumeric) type.Length;
      this.Poids = (FlowNumeric) type.PackageWeight;
      this.QuantiteParDefaut = (FlowNumeric) type.NumberOfPackage;
      this.UniteDimension = type.MeasurementUnit;
      this.CodeClient = customerCode;
      this.CodeColis = type.PackageCode;
      this.FamilleColis = type.PackageFamilly;
      this.UneReferenceObligatoire = type.IsAtLeastOnePackageReferenceMandatory;
      // A null or empty reference collection yields an empty list, not null, so later code can
      // enumerate References. Each item's index, mandatory flag, label and value are copied into a
      // PackageReferenceCache and wrapped together with the parent Package, with both trailing
      // flags false.
      this.References = !type.PackageReferences.IsCollectionNullOrEmpty<PackageReference>() ? TorreRix.Engine.CollectionExtensions.SafeConvertAll<PackageReference, PackageReferenceViewModel>((IEnumerable<PackageReference>) type.PackageReferences, item =>
      {
        PackageReferenceCache reference1 = new PackageReferenceCache();
        reference1.Index = item.Index;
        reference1.IsMandatory = item.IsMandatory;
        reference1.Label = item.Label;
        reference1.Value = item.Value;
        return new PackageReferenceViewModel((Package) type, reference1, false, false);
      }) : new List<PackageReferenceViewModel>();
      // True as soon as any reference has Index 0. For example, indexes 1 and 2 give false, while
      // indexes 3 and 0 give true. The order of the list does not matter.
      this.Reference1Existe = TorreRix.Engine.CollectionExtensions.SafeFirstOrDefault<PackageReferenceViewModel>((IEnumerable<PackageReferenceViewModel>) this.References, (Func<PackageReferenceViewModel, bool>) (referenceViewModel => referenceViewModel.Index == 0)) != null;
      // Each UnitQuantity becomes a PackageUnitSizesViewModel holding its unit code and quantity,
      // built with the same workflow context. A null or empty source gives an empty list.
      this.UnitSizes = !type.PackageUnitsByQuantity.IsCollectionNullOrEmpty<TorreRix.Engine.API.DispatchWeb.UnitQuantity>() ? TorreRix.Engine.CollectionExtensions.SafeConvertAll<TorreRix.Engine.API.DispatchWeb.UnitQuantity, PackageUnitSizesViewModel>((IEnumerable<TorreRix.Engine.API.DispatchWeb.UnitQuantity>) type.PackageUnitsByQuantity, unit => new PackageUnitSizesViewModel(unit, workflowContext)) : new List<PackageUnitSizesViewModel>();
      // Must run after References is assigned so the call sees the finished list. The
      // PackageNature constructor has no workflow context and makes no such call.
      ViewModelBase.SetViewModelsFlags(workflowContext, (IList) this.References, (object) null);
    }

    /// <summary>
    /// Here the customer code comes from the nature itself, and each reference's Value starts from
    /// the nature's DefaultValue.
    /// </summary>
    internal PackageTypeViewModel(PackageNature type)
    {
      this.Libelle = type.Label;
      this.Hauteur = (FlowNumeric) type.Height;
      this.Id = type.Id;
      this.Largeur = (FlowNumeric) type.Width;
      this.Longueur = (FlowNumeric) type.Length;
      this.Poids = (FlowNumeric) type.Weight;
      this.QuantiteParDefaut = (FlowNumeric) type.DefaultQuantity;
      this.UniteDimension = type.SizeUnit;
      this.CodeClient = type.CustomerCode;
      this.CodeColis = type.PackageCode;
      this.FamilleColis = type.PackageFamily;
      // This path reads IsOnlyOnePackageReferenceMandatory, whereas the Package constructor reads
      // IsAtLeastOnePackageReferenceMandatory.
      this.UneReferenceObligatoire = type.IsOnlyOnePackageReferenceMandatory;
      this.References = !type.PackageNatureReferences.IsCollectionNullOrEmpty<PackageNatureReference>() ? TorreRix.Engine.CollectionExtensions.SafeConvertAll<PackageNatureReference, PackageReferenceViewModel>((IEnumerable<PackageNatureReference>) type.PackageNatureReferences, item =>
      {
        PackageReferenceCache reference1 = new PackageReferenceCache();
        reference1.Index = item.Index;
        reference1.IsMandatory = item.IsMandatory;
        reference1.Label = item.Label;
        reference1.Value = item.DefaultValue;
        return new PackageReferenceViewModel((PackageNature) type, reference1, false, false);
      }) : new List<PackageReferenceViewModel>();
      this.Reference1Existe = TorreRix.Engine.CollectionExtensions.SafeFirstOrDefault<PackageReferenceViewModel>((IEnumerable<PackageReferenceViewModel>) this.References, (Func<PackageReferenceViewModel, bool>) (referenceViewModel => referenceViewModel.Index == 0)) != null;
      // No unit sizes are read from a PackageNature, so UnitSizes is always an empty list on this
      // path.
      this.UnitSizes = new List<PackageUnitSizesViewModel>();
    }

    /// <summary>
    /// PackageNature is tested before Package. Any other type throws NotSupportedException carrying
    /// the type's full name. A null argument fails both tests and then throws
    /// NullReferenceException at GetType, unlike the unit-size converter, which returns null.
    /// </summary>
    public PackageTypeViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
    {
      if (toConvert is PackageNature)
        return new PackageTypeViewModel((PackageNature) toConvert);
      if (toConvert is Package)
        return new PackageTypeViewModel((Package) toConvert, (string) null, workflowContext);
      throw new NotSupportedException(toConvert.GetType().FullName);
    }

    public string Libelle
    {
      get
      {
        return this._libelle;
      }
      set
      {
        this._libelle = value;
      }
    }

    public FlowNumeric Longueur
    {
      get
      {
        return this._longueur;
      }
      set
      {
        this._longueur = value;
      }
    }

    public FlowNumeric Largeur
    {
      get
      {
        return this._largeur;
      }
      set
      {
        this._largeur = value;
      }
    }

    public FlowNumeric Hauteur
    {
      get
      {
        return this._hauteur;
      }
      set
      {
        this._hauteur = value;
      }
    }

    public string UniteDimension
    {
      get
      {
        return this._uniteDimension;
      }
      set
      {
        this._uniteDimension = value;
      }
    }

    public FlowNumeric Poids
    {
      get
      {
        return this._poids;
      }
      set
      {
        this._poids = value;
      }
    }

    public string CodeClient
    {
      get
      {
        return this._codeClient;
      }
      set
      {
        this._codeClient = value;
      }
    }

    public string CodeColis
    {
      get
      {
        return this._codeColis;
      }
      set
      {
        this._codeColis = value;
      }
    }

    public FlowNumeric QuantiteParDefaut
    {
      get
      {
        return this._quantiteParDefaut;
      }
      set
      {
        this._quantiteParDefaut = value;
      }
    }

    public string FamilleColis
    {
      get
      {
        return this._familleColis;
      }
      set
      {
        this._familleColis = value;
      }
    }

    public bool UneReferenceObligatoire
    {
      get
      {
        return this._uneReferenceObligatoire;
      }
      set
      {
        this._uneReferenceObligatoire = value;
      }
    }

    /// <summary>
    /// The internal constructors always set a list, possibly empty. Replacing it later does not
    /// recompute Reference1Existe.
    /// </summary>
    public List<PackageReferenceViewModel> References
    {
      get
      {
        return this._references;
      }
      set
      {
        this._references = value;
      }
    }

    public int Id
    {
      get
      {
        return this._id;
      }
      set
      {
        this._id = value;
      }
    }

    /// <summary>
    /// Only the internal constructors derive this value from References, and setting it directly
    /// does not touch the list.
    /// </summary>
    public bool Reference1Existe
    {
      get
      {
        return this._reference1Existe;
      }
      set
      {
        this._reference1Existe = value;
      }
    }

    /// <summary>
    /// Holds items only when the view model was built from a Package that has unit quantities.
    /// </summary>
    public List<PackageUnitSizesViewModel> UnitSizes
    {
      get
      {
        return this._unitSizes;
      }
      set
      {
        this._unitSizes = value;
      }
    }
  }
}

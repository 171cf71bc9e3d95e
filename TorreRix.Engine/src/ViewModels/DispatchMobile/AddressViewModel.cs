/*
 * Wraps an address record for the dispatch mobile views by copying its fields into flat settable
 * properties and keeping the record for hashing. Only the internal constructor fills
 * AddressReference; the public parameterless one leaves every property at its default. The
 * workflow context is used only when the record carries constraints.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
	public sealed class AddressViewModel : ViewModelBase
	{
		/// <summary>
		/// Bit flags naming where an address came from; each value is a power of two so sources
		/// combine, and All at -1 has every bit set.
		/// </summary>
		[Flags]
		internal enum AddressSourceEnum
		{
			CircuitAddressSet = 1,
			AdditionalAddresses = 2,
			Missions = 4,
			Waypoints = 8,
			CustomerFavorite = 0x10,
			All = -1
		}

		public int IdAdresse
		{
			get;
			set;
		}

		public string Nom
		{
			get;
			set;
		}

		public string Adresse1
		{
			get;
			set;
		}

		public string Adresse2
		{
			get;
			set;
		}

		public string NoRue
		{
			get;
			set;
		}

		public string Rue
		{
			get;
			set;
		}

		public string CodePostal
		{
			get;
			set;
		}

		public string Ville
		{
			get;
			set;
		}

		public string Pays
		{
			get;
			set;
		}

		public bool PointRelais
		{
			get;
			set;
		}

		public string CodeAdresseExterneParDefaut
		{
			get;
			set;
		}

		public string Telephone
		{
			get;
			set;
		}

		public string Telephone2
		{
			get;
			set;
		}

		public string Mobile
		{
			get;
			set;
		}

		public string CodeCategorie
		{
			get;
			set;
		}

		public string Notes
		{
			get;
			set;
		}

		public AddressContraintsViewModel AddressContraints
		{
			get;
			set;
		}

		/// <summary>
		/// Recomputed on every read from the wrapped record, not from the editable properties, and
		/// left out of XML and JSON output.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		internal string Hashcode => AddressComparer.Hash(AddressReference);

		public List<ExternalAddressCodesViewModel> CodesAdressesExternes
		{
			get;
			set;
		}

		internal Address AddressReference
		{
			get;
			private set;
		}

		public AddressViewModel()
		{
		}

		internal AddressViewModel(Address addressReference, WorkflowContext workflowContext)
		{
			// A null record leaves every property at its default, including a null
			// CodesAdressesExternes list.
			if (addressReference != null)
			{
				AddressReference = addressReference;
				// Address lines holding an http or https URL are not copied, so Adresse1 or
				// Adresse2 stays null for them.
				if (!addressReference.AddressLine1.IsHttpOrHttpsUrl())
				{
					Adresse1 = addressReference.AddressLine1;
				}
				if (!addressReference.AddressLine2.IsHttpOrHttpsUrl())
				{
					Adresse2 = addressReference.AddressLine2;
				}
				CodePostal = addressReference.ZipCode;
				IdAdresse = addressReference.AddressId;
				Nom = addressReference.Name;
				NoRue = addressReference.StreetNumber;
				Pays = addressReference.Country;
				PointRelais = addressReference.IsCheckpoint;
				Rue = addressReference.Street;
				Ville = addressReference.City;
				CodeAdresseExterneParDefaut = addressReference.AddressExternalCode;
				CodesAdressesExternes = new List<ExternalAddressCodesViewModel>();
				// The list stays empty unless the default external code is not blank, in which
				// case it holds exactly one entry built from that code.
				if (!addressReference.AddressExternalCode.IsNullOrWhiteSpace())
				{
					CodesAdressesExternes.Add(new ExternalAddressCodesViewModel(this, null, addressReference.AddressExternalCode));
				}
				Telephone = addressReference.ContactPhone;
				Telephone2 = addressReference.ContactPhone2;
				Mobile = addressReference.ContactPhone3;
				CodeCategorie = addressReference.CategoryCode;
				Notes = addressReference.Notes;
				// Without constraints on the record, AddressContraints stays null and
				// SetViewModelFlags is not called.
				if (addressReference.AddressConstraints != null)
				{
					AddressContraints = new AddressContraintsViewModel(addressReference.AddressConstraints);
					SetViewModelFlags(workflowContext, AddressContraints, this);
				}
			}
		}

		public override string ToString()
		{
			// Gives an empty string rather than null when no name is set.
			return Nom ?? string.Empty;
		}
	}
}

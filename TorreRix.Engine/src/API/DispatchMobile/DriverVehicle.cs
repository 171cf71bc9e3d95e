/*
 * Holds a vehicle's code, label, VehicleImmatriculation string and type code as plain fields,
 * along with an optional mileage and two optional taken dates. No setter checks its value.
 */
using System;
using System.Xml.Serialization;


using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class DriverVehicle
	{
		private string vehicleCode;
		private string vehicleLabel;
		/// <summary>
		/// TakenDate and TakenDateUtc are separate fields, and setting one never updates the other,
		/// so a caller that needs both must set both.
		/// </summary>
		private DateTime? takenDate;
		private DateTime? takenDateUtc;
		/// <summary>
		/// Nullable int, so null means no mileage reading and stays distinct from 0.
		/// </summary>
		private int? vehicleMileage;
		private string vehicleImmatriculation;
		private string vehicleTypeCode;
		public string VehicleCode
		{
			get
			{
				return vehicleCode;
			}
			set
			{
				vehicleCode = value;
			}
		}
		public string VehicleLabel
		{
			get
			{
				return vehicleLabel;
			}
			set
			{
				vehicleLabel = value;
			}
		}
		public DateTime? TakenDate
		{
			get
			{
				return takenDate;
			}
			set
			{
				takenDate = value;
			}
		}
		public DateTime? TakenDateUtc
		{
			get
			{
				return takenDateUtc;
			}
			set
			{
				takenDateUtc = value;
			}
		}
		public int? VehicleMileage
		{
			get
			{
				return vehicleMileage;
			}
			set
			{
				vehicleMileage = value;
			}
		}
		public string VehicleImmatriculation
		{
			get
			{
				return vehicleImmatriculation;
			}
			set
			{
				vehicleImmatriculation = value;
			}
		}
		public string VehicleTypeCode
		{
			get
			{
				return vehicleTypeCode;
			}
			set
			{
				vehicleTypeCode = value;
			}
		}
	}
}

/*
 * Carries one declared event as plain data: its DeclarationType, a completed flag, an optional
 * date and position, an optional declaration id and label, a list of SocialValueDeclaration
 * entries and a CodeTdsType string. Each property only reads or writes its field. Nothing checks
 * that Latitude and Longitude are set together or lie within any range.
 */
using System;
using System.Xml.Serialization;

using System.Collections.Generic;

using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class Declaration
	{
		private DeclarationType eventType;
		/// <summary>
		/// Not nullable, so a Declaration whose flag was never set reports false rather than
		/// unknown.
		/// </summary>
		private bool eventIsCompleted;
		/// <summary>
		/// Nullable, so null means no date was recorded; the setter neither checks nor converts the
		/// DateTime kind, so the caller must supply a UTC value.
		/// </summary>
		private DateTime? eventUtcDate;
		private double? latitude;
		private double? longitude;
		private int? declarationId;
		private string declarationLabel;
		private List<SocialValueDeclaration> socialValueDeclarationList;
		private string codeTdsType;

		public DeclarationType EventType
		{
			get
			{
				return eventType;
			}
			set
			{
				eventType = value;
			}
		}
		public bool EventIsCompleted
		{
			get
			{
				return eventIsCompleted;
			}
			set
			{
				eventIsCompleted = value;
			}
		}
		public DateTime? EventUtcDate
		{
			get
			{
				return eventUtcDate;
			}
			set
			{
				eventUtcDate = value;
			}
		}
		public double? Latitude
		{
			get
			{
				return latitude;
			}
			set
			{
				latitude = value;
			}
		}
		public double? Longitude
		{
			get
			{
				return longitude;
			}
			set
			{
				longitude = value;
			}
		}
		public int? DeclarationId
		{
			get
			{
				return declarationId;
			}
			set
			{
				declarationId = value;
			}
		}
		public string DeclarationLabel
		{
			get
			{
				return declarationLabel;
			}
			set
			{
				declarationLabel = value;
			}
		}
		public List<SocialValueDeclaration> SocialValueDeclarationList
		{
			get
			{
				return socialValueDeclarationList;
			}
			set
			{
				socialValueDeclarationList = value;
			}
		}
		public string CodeTdsType
		{
			get
			{
				return codeTdsType;
			}
			set
			{
				codeTdsType = value;
			}
		}
	}
}

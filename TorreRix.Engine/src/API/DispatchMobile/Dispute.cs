/*
 * Describes a dispute by a code, a label and a DisputeAction value. When XmlSerializer handles
 * this type, the XmlRoot attribute names the root element Dispute in the
 * TorreRix.Engine.API.DispatchMobile XML namespace.
 */
using System;
using System.Xml.Serialization;


using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	// Fichier d'échanges pour la gestion des litiges

	[XmlRoot("Dispute", Namespace = "TorreRix.Engine.API.DispatchMobile")]
	public class Dispute
	{

		/// <summary>
		/// None is 0, which is the default of an enum field, so Action reads None until it is set.
		/// </summary>
		public enum DisputeAction
		{
			None = 0,
			Cancel = 1,
			Terminate = 2
		}
		private string code;
		private string label;
		private DisputeAction action;
		public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}
		public string Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}
		public DisputeAction Action
		{
			get
			{
				return action;
			}
			set
			{
				action = value;
			}
		}
	}
}

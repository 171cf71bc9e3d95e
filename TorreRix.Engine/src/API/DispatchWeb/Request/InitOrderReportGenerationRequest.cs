/*
 * Carries a list of internal order ids, an integer report type and paper options beside the
 * inherited credential.
 */
using TorreRix.Engine.DispatchWeb.Enums;
using System.Collections.Generic;


namespace TorreRix.Engine.API.DispatchWeb.Request
{
	internal class InitOrderReportGenerationRequest : RequestType
	{

		/// <summary>
		/// Despite the singular name, this holds a list of ids, stored by reference.
		/// </summary>
		private List<int> internalOrderId = null;

		/// <summary>
		/// The report type is a plain integer that starts at 0.
		/// </summary>
		private int reportType = 0;

		private ReportPaperOptions paperOptions = null;

		public List<int> InternalOrderId
		{
			get
			{
				return internalOrderId;
			}
			set
			{
				internalOrderId = value;
			}
		}

		public int ReportType
		{
			get
			{
				return reportType;
			}
			set
			{
				reportType = value;
			}
		}

		public ReportPaperOptions PaperOptions
		{
			get
			{
				return paperOptions;
			}
			set
			{
				paperOptions = value;
			}
		}

	}

}

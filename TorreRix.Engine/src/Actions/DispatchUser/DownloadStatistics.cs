/*
 * Downloads daily statistics from the DispatchUser API for a date range, a date type and a set of
 * agency codes. The DailyStatisticsDto list and this action then go to
 * ViewModelFactories.OnDownloadSucceeded, with DailyStatisticsViewModel as the target type. A
 * failed request is returned unchanged.
 */
using TorreRix.Engine.Controllers.API.DispatchUser.Parameters;
using TorreRix.Engine.Controllers.API.DispatchUser.Statistics;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Statistics;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels.DispatchUser;

namespace TorreRix.Engine.Actions.DispatchUser
{
	[XmlRoot("DownloadStatistics", Namespace = "", IsNullable = false)]
	public sealed class DownloadStatistics : ProcessAction, IDownloadDataAction, IAttributeValue
	{
		[XmlAttribute, DefaultValue(false)]
		public bool EcranAttente { get; set; }
            
		#region Parameters
		/// <summary>
		/// FromDate and ToDate are tag-replaced, then converted with ToDateTime using the context.
		/// </summary>
		[XmlAttribute]
		public string FromDate { get; set; }
		[XmlAttribute]
		public string ToDate { get; set; }
		/// <summary>
		/// DateType is sent as is, without tag replacement. DefaultValue only tells the XML
		/// serializer which value to omit; it does not set the property's initial value.
		/// </summary>
		[XmlAttribute, DefaultValue(TransportDateType.MissionEntry)]
		public TransportDateType DateType { get; set; }
		/// <summary>
		/// The codes are tag-replaced, then split on the '¤' character to form the list sent as
		/// AgencyCodes.
		/// </summary>
		[XmlAttribute]
		public string AgencyCodes { get; set; }

		[XmlAttribute]
		public string OnDownloadSucceeded { get; set; }
		[XmlAttribute]
		public string OnNoResult { get; set; }

		[XmlAttribute, DefaultValue(false)]
		public bool AppendResultsOnIterator { get; set; }
		#endregion
            
		[XmlAttribute]
		public string Fields { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The daily statistics of the period for the agencies (tags replaced) go to the iterator.
			var filter = new
			{
				FromDate = WorkflowEngine.ReplaceTagsInternal(context, FromDate, DataSource).ToDateTime(context),
				ToDate = WorkflowEngine.ReplaceTagsInternal(context, ToDate, DataSource).ToDateTime(context),
				DateType = DateType,
				AgencyCodes = WorkflowEngine.ReplaceTagsInternal(context, AgencyCodes, DataSource).SplitStrings('¤', true, true)
			};
			// A request failure returns here, before any view model is built.
			WorkflowResponse<List<DailyStatisticsDto>> response = DispatchApiRoutes.Send<List<DailyStatisticsDto>>(RequestApiDestinationEnum.DispatchUser, filter, typeof(DailyStatisticsDto), EcranAttente, context);
			if (!response.Succeeded)
			{
				return response;
			}

			return ViewModelFactories.OnDownloadSucceeded<DailyStatisticsDto, DailyStatisticsViewModel>(this, response.Data, context);
		}
	}
}

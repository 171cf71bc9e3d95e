/*
 * Fetches one page of user permissions from the DispatchUser API. The resulting list goes to
 * ViewModelFactories.OnDownloadSucceeded with UserPermissionV1Dto and UserRightViewModel as type
 * arguments. The action itself is passed along, so the factory receives its attributes. A failed
 * request is returned as is.
 */
using TorreRix.Engine.Controllers.API.DispatchUser.Users;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Actions;
using Newtonsoft.Json;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchUser.Users;
using TorreRix.Engine.ViewModels.DispatchUser;

namespace TorreRix.Engine.Actions.DispatchUser
{
	[XmlRoot("DownloadDispatchUserPermissions", Namespace = "", IsNullable = false)]
	public sealed class DownloadDispatchUserPermissions : ProcessAction, IAttributeBag, IDownloadDataAction
	{
		[XmlAttribute, DefaultValue(false)]
		public bool EcranAttente { get; set; }

		#region Parameters
		/// <summary>
		/// PageIndex and MaxResultsPerPage are tag-replaced at run time, then parsed as nullable
		/// integers.
		/// </summary>
		[XmlAttribute]
		public string PageIndex { get; set; }
		[XmlAttribute]
		public string MaxResultsPerPage { get; set; }
		[XmlAttribute]
		public string Sort { get; set; }
		/// <summary>
		/// Sort and FieldsWithDescendingSort are sent as written, without tag replacement.
		/// </summary>
		[XmlAttribute]
		public string FieldsWithDescendingSort { get; set; }

		[XmlAttribute]
		public string OnDownloadSucceeded { get; set; }
		[XmlAttribute]
		public string OnNoResult { get; set; }

		[XmlAttribute, DefaultValue(false)]
		public bool AppendResultsOnIterator { get; set; }
		#endregion

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The signed-in user's permissions (a page of them, tags replaced) go to the iterator.
			var filter = new
			{
				PageIndex = StringExtensions.ToNullableInt32(WorkflowEngine.ReplaceTagsInternal(context, PageIndex, DataSource), context),
				MaxResultsPerPage = StringExtensions.ToNullableInt32(WorkflowEngine.ReplaceTagsInternal(context, MaxResultsPerPage, DataSource), context),
				Sort = Sort,
				FieldsWithDescendingSort = FieldsWithDescendingSort
			};
			// Send receives only the anonymous filter, the DTO type and EcranAttente to build the
			// request.
			WorkflowResponse<List<UserPermissionV1Dto>> response = DispatchApiRoutes.Send<List<UserPermissionV1Dto>>(RequestApiDestinationEnum.DispatchUser, filter, typeof(UserPermissionV1Dto), EcranAttente, context);
			if (!response.Succeeded)
			{
				return response;
			}

			return ViewModelFactories.OnDownloadSucceeded<UserPermissionV1Dto, UserRightViewModel>(this, response.Data, context);
		}
	}
}

/*
 * Wraps the list of search results for one response view, exposed through a plain backing field.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.Actions;
using TorreRix.Engine.Core.Exceptions;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Services;

namespace TorreRix.Engine.API.Here.Response
{
	internal class HereSearchResultsViewType
	{
		/// <summary>
		/// Not initialized here, so Result is null until something assigns a list.
		/// </summary>
		private List<HereSearchResultType> _result;

		public List<HereSearchResultType> Result { get => _result; set => _result = value; }
	}
}

/*
 * Contract for a scanned or entered entity. Rebinding and default references take a
 * WorkflowContext, and the barcode is kept raw with its value derived.
 */
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core.Tools;
using TorreRix.Engine.DispatchEngine;
using System;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchQuai;
using TorreRix.Engine.Controllers;
using Newtonsoft.Json;

namespace TorreRix.Engine
{
	public interface IEntities
	{
    	void RebindDataSource(WorkflowContext workflowContext);

    	int GetHandledPackageCount();

    	void InitDefaultReferences(WorkflowContext workflowContext);

		string BarcodeRaw
		{
			get;
			set;
		}

	    bool IsScan
	    {
	        get ;
	        set;
	    }

		DateTime InsertionDateUtc
        {
			get;
			set;
		}

		/// <summary>
		/// This property has only a getter and is excluded from XML and JSON, so it is never
		/// written; BarcodeRaw is what persists.
		/// </summary>
		[XmlIgnore()]
		[JsonIgnore()]
		string BarcodeValue
		{
			get;
		}
	}
}

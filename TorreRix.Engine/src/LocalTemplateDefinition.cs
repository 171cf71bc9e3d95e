/*
 * A deserializable container of local templates that also keeps unmapped XML and can demand a
 * minimum app version. LoadFromManifestResource reads an embedded engine resource, normalizes it
 * and converts quotes. DeserializeLocalization then checks RequiredAppVersion and only after that
 * runs the XmlSerializer. Exceptions come back as failed WorkflowResponse objects with a forced
 * log, and only a blank resource name throws. The serializer is built lazily and cached
 * statically.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using TorreRix.Engine.WorkflowDefinition;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
	/// <summary>
	/// Represents the local template sections in the action card.
	/// </summary>
#pragma warning disable CS1591
	[XmlType(Namespace = "")]
	[XmlRoot("LocalTemplateDefinition", Namespace = "", IsNullable = false)]
	public sealed class LocalTemplateDefinition
	{
		/// <summary>
		/// Built on first use and reused by every later deserialization.
		/// </summary>
		private static XmlSerializer s_localTemplateSerializer;

		[XmlElement]
		public List<LocalTemplate> LocalTemplate { get; set; }

		/// <summary>
		/// Receives XML elements with no matching member; BuildResponse hands these and the
		/// unmatched attributes to XmlAttributeFilters.
		/// </summary>
		[XmlAnyElement]
		public object[] depreacatedFields;

		[XmlAnyAttribute]
		public System.Xml.XmlAttribute[] depreacatedAttributes;

		[XmlAttribute]
		public string RequiredAppVersion { get; set; }

		internal IWorkflowResponse BuildResponse()
		{
			return XmlAttributeFilters.CollectObjectsInDepreacatedXmlData(depreacatedFields, depreacatedAttributes);
		}

		public LocalTemplateDefinition()
		{
			LocalTemplate = new List<LocalTemplate>();
		}

		internal static WorkflowResponse<LocalTemplateDefinition> LoadFromManifestResource(string resource)
		{
			if (resource.IsNullOrWhiteSpace())
			{
				// Thrown outside the try, so it reaches the caller instead of becoming a failed
				// response.
				throw new ArgumentException(nameof(resource));
			}

			try
			{
				using (Stream stream = WorkflowEngine.LoadEngineAssembly().GetManifestResourceStream(resource))
				{
					// An unknown resource name gives a null stream; the exception raised here is
					// caught below.
					if (stream == null)
					{
						throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "FlowResource '{0}' not found.", resource));
					}

					using (StreamReader reader = new StreamReader(stream))
					{
						StringBuilder sb = StringBuilderPool.Shared.Get();

						try
						{
							string content = Workflow.NormalizeXml(reader.ReadToEnd());
							content = ElementCatalog.ConvertTrickyDoubleQuotes(ref content, false);
							sb.Append(content);

							return DeserializeLocalization(sb);
						}
						finally
						{
							StringBuilderPool.Shared.Return(sb);
						}
					}
				}
			}
			catch (Exception ex)
			{
				return new WorkflowResponse<LocalTemplateDefinition>(ex)
				{
					SendLogForced = true
				};
			}
		}

		private static WorkflowResponse<LocalTemplateDefinition> DeserializeLocalization(StringBuilder sb)
		{
			string content = WorkflowConfiguration.DeveloperMode ? sb.ToString() : Workflow.NormalizeXml(sb.ToString());

			// The version is read before deserializing, so an outdated app is rejected before the
			// serializer sees the document.
			ValueFormatter attributeProperty = new DispatchSession(content, true).GetAttributes().FindProperty("RequiredAppVersion");

			// Blank or missing versions skip the gate; a failing comparison returns a message but
			// no Error and no forced log.
			if (attributeProperty != null
				&& !attributeProperty.StringValue().IsNullOrWhiteSpace()
				&& VersionComparer.CompareAppVersion(attributeProperty.StringValue(), WorkflowEngine.ApplicationVersionCode, null) < 0)
			{
				return new WorkflowResponse<LocalTemplateDefinition>()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, "This ActionCard requires at least WorkflowEngine Version {0}. Please update the app.", attributeProperty.StringValue())
				};
			}

			var response = new WorkflowResponse<LocalTemplateDefinition>();
			try
			{
				using (Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(content)))
				{
					if (s_localTemplateSerializer == null)
					{
						s_localTemplateSerializer = Workflow.CreateLocalTemplateSerializer();
					}

					// The as cast leaves Data null instead of throwing if the result is another
					// type.
					response.Data = s_localTemplateSerializer.Deserialize(stream) as LocalTemplateDefinition;
					response.Succeeded = true;

					return response;
				}
			}
			catch (Exception ex)
			{
				response.Error = ex;
				response.Succeeded = false;
				response.SendLogForced = true;
				return response;
			}
		}
	}
}

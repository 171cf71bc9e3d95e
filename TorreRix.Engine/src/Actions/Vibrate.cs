/*
 * Asks the platform layer to vibrate for DurationMs milliseconds and always reports success.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions
{
	[XmlRoot("Vibrate", Namespace = "", IsNullable = false)]
	public sealed class Vibrate : ProcessAction ,IScreenAction
	{
		[XmlAttribute]
		[DefaultValue(500)]
		public int DurationMs { get; set; }


		/// <summary>
		/// XmlSerializer leaves out the attribute when it equals the DefaultValue of 500, so this
		/// constructor makes a missing attribute come back as 500 rather than 0.
		/// </summary>
		public Vibrate()
		{
			DurationMs = 500;
		}

		internal override IWorkflowResponse RunCore( WorkflowContext context)
		{
			WorkflowEngine .PlatformSpecific  .Vibrate ( DurationMs,  context);
			return new WorkflowResponse{Succeeded = true };
			
		}
		
	}
}

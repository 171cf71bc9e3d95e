using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.Controls;
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls
{
	/// <summary>
	/// Signature field base: subclasses say whether the user signed and where the PNG is; this
	/// class writes that path into CheminFichierSignature or handles the missing signature.
	/// </summary>
	public abstract partial class SignatureAbstract : FlowControl, ISizableControl, IHeightControl, IOptionalValueControl, IUserInputControl
	{
		#region Public attributes

		/// <summary>
		/// Indicates that the user can reinitialize the signature.
		/// </summary>
		[XmlAttribute]
		[DefaultValue(true)]
		public bool Effacable { get; set; }

		/// <summary>
		/// This member overrides default property serialization behavior.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMandatory()
		{
			// Mandatory is serialized whenever it is set; any text, including "false" or an
			// expression, is written out.
			if (!Mandatory.IsNullOrWhiteSpace())
				return true;

			return false;
		}

		/// <summary>
		/// En mode saisi, indique que la saisi est obligatoire.
		/// </summary>
		/// <value>
		/// <c>true</c> si obligatoire; sinon, <c>false</c>.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public string Mandatory { get; set; }

		/// <summary>
		/// En mode saisi, indique que la saisi est obligatoire.
		/// </summary>
		/// <value>
		/// <c>true</c> si obligatoire; sinon, <c>false</c>.
		/// </value>
		[JsonIgnore]
		[XmlIgnore]
		public bool ComputedMandatory
		{
			get
			{
				// Without an engine the raw Mandatory text is parsed; with one, tags are replaced
				// against DataSource first. An unset or unparsable value defaults to mandatory.
				var mandatory = this.Engine == null
					? Mandatory
					: WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), Mandatory, DataSource);
				return (bool)FlowBoolean.FromString(mandatory, (FlowBoolean)true);
			}
		}

		/// <inheritdoc cref="TorreRix.Engine.Interfaces.Controls.IUserInputControl" /> 
		[XmlAttribute]
		public string DisplayName { get; set; }

		/// <summary>
		/// Spécifie la hauteur du contrôle en pixels. Cette valeur peut être une expression. Si la propriété n'est pas valorisé, la valeur par défaut est déterminé automatiquement.
		/// </summary>
		/// <value>
		/// La hauteur en pixels.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public string FixedHeight { get; set; }

		/// <summary>
		/// Exposes the intercepted and computed parameter <see cref="FixedHeight"/>.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public int? ComputedFixedHeight
		{
			get
			{
				// The tag-replaced FixedHeight is converted through FlowNumeric; the result is
				// nullable, so an unset height can yield null.
				return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), FixedHeight, DataSource);
			}
		}

		/// <summary>
		/// Spécifie la hauteur du contrôle en pourcent de sa hauteur autorisée. Cette valeur peut être une expression. Si la propriété n'est pas valorisé, la valeur par défaut est déterminé automatiquement.
		/// </summary>
		/// <value>
		/// La hauteur en pourcent.
		/// </value>
		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string HeightPercent { get; set; }

		/// <summary>
		/// Exposes the intercepted and computed parameter <see cref="HeightPercent"/>.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public int? ComputedHeightPercent
		{
			get
			{
				return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(CreateWorkflowContext(), HeightPercent, DataSource);
			}
		}

		/// <summary>
		/// Enables or disables automatic height.
		/// When enabled, any fixedHeight or heightPercent are ignored.
		/// </summary>
		[JsonIgnore]
		[XmlIgnore]
		public bool AutoHeight { get; set; }

		/// <summary>
		/// Identifier de l'action js à executer quand la signature n'a pas été saisie (utile pour outrepasser l'erreur de champ obligatoire).
		/// </summary>
		[XmlAttribute]
		public string ActionPasSignature { get; set; }

		#endregion

		#region Protected attributes

		[EditorBrowsable(EditorBrowsableState.Never)]
		private const int ControlMarginRight= 5;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private const int ControlMarginBottom = 5;

		[EditorBrowsable(EditorBrowsableState.Never)]
		private const int ControlMarginLeft = 5;

		#endregion

		/// <summary>
		/// Effacable starts true in code as well, matching its DefaultValue.
		/// </summary>
		protected SignatureAbstract()
		{
			this.Effacable = true;
		}

		internal override IWorkflowResponse FillData(FillDataContext workflowContext, System.Collections.IList viewModels)
		{
			// This control fills a single value, so the list-based overload is not supported.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Missing-signature path: runs ActionPasSignature first, then enforces ComputedMandatory,
		/// otherwise clears the stored path.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private IWorkflowResponse NoSignatureHandling(WorkflowContext workflowContext)
		{
			// Does a specific handling exists when the signature is empty? Yes, execute it and abort the default workflow
			if (!this.ActionPasSignature.IsNullOrWhiteSpace())
			{
				// A failing custom action stops here and its response is returned as is.
				var r = WorkflowEngine.Exec(this.ActionPasSignature, workflowContext, this.DataSource);
				if (!r.Succeeded)
					return r;
			}

			// A successful custom action does not waive the mandatory check; the error is still
			// raised below.
			if (this.ComputedMandatory)
			{
				// The message is built from the translated format and the control's user-facing
				// name, falling back to the translated "Signature" label.
				var msg = string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("MandatoryFormatErrorMessage", workflowContext), GetUserFriendlyInputName(workflowContext, EmbeddedLocalization.GetTranslation("Signature", workflowContext)));

				// No handling? No problem, we show a dialog with a friendly message.
				return this.ActionPasSignature.IsNullOrWhiteSpace()
					? ShowDialog.ShowErrorDialog(workflowContext, msg)
						// Otherwise, the error is returned to backend and yet managed
						: new WorkflowResponse { Succeeded = false, IsUserError = true, UserFriendlyErrorMessage = msg };
			}

			// Not mandatory and no signature: the path is cleared so no earlier file stays
			// attached to the record.
			workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierSignature, null);
			return new WorkflowResponse { Succeeded = true };
		}

		internal override IWorkflowResponse FillData(FillDataContext workflowContext)
		{
			if (workflowContext == null)
				throw new ArgumentNullException("workflowContext");

			// A hidden control neither validates nor touches the stored path.
			if (!this.ControlVisible)
				return new WorkflowResponse {Succeeded = true};

			// Exceptions inside are turned into a failed workflow response instead of propagating.
			return MiscTools.ThrowableMethodToWorkflowResponse(delegate
			{
				var imgResponse = this.IsSignatureEmpty();
				if (!imgResponse.Succeeded)
					return imgResponse;

				var isSignatureEmpty = imgResponse.Data;
				if (isSignatureEmpty)
				{
					// With validation disabled an empty signature just clears the path, skipping
					// the custom action and the mandatory error.
					if (workflowContext.DisableInputValidity)
					{
						workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierSignature, null);
						return new WorkflowResponse {Succeeded = true};
					}

					return this.NoSignatureHandling(workflowContext);
				}

				var fileNameResponse = this.GetPngPathOrName();

				// With validation disabled the path is stored even when fetching it failed, so
				// Data may be null here.
				if (workflowContext.DisableInputValidity)
				{
					workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierSignature, fileNameResponse.Data);
					return new WorkflowResponse { Succeeded = true };
				}

				// File access errors are logged as warnings and shown as a generic write error;
				// other failures are returned unchanged.
				if (!fileNameResponse.Succeeded)
				{
					// We trace possible IO errors
					if (fileNameResponse.Error is IOException || fileNameResponse.Error is UnauthorizedAccessException)
					{
						// Log the message as a warning
						fileNameResponse.LogAsWarn(workflowContext);
						return ShowDialog.ShowErrorDialog(workflowContext, EmbeddedLocalization.GetTranslation("FileWriteError", workflowContext));
					}

					return fileNameResponse;
				}

				// An empty path counts as no signature.
				if (fileNameResponse.Data.IsNullOrWhiteSpace())
					return this.NoSignatureHandling(workflowContext);

				// A failed existence check is only logged; the signature is then treated as
				// missing when Data is false.
				var fileExists = WorkflowEngine.PlatformSpecific.FileExists(fileNameResponse.Data, workflowContext);
				if (!fileExists.Succeeded)
					fileExists.LogAsWarn(workflowContext);
				if (!fileExists.Data)
					return this.NoSignatureHandling(workflowContext);

				// The path is stored only after the file is confirmed to exist.
				workflowContext.GetCurrentFrame().SetText(ElementMetierEnum.CheminFichierSignature, fileNameResponse.Data);
				return new WorkflowResponse { Succeeded = true };
			});
		}

		protected sealed override int DefaultMarginRight
		{
			get { return ControlMarginRight; }
		}

		protected sealed override int DefaultMarginBottom
		{
			get { return ControlMarginBottom; }
		}

		protected sealed override int DefaultMarginLeft
		{
			get { return ControlMarginLeft; }
		}

		protected abstract IWorkflowResponse<bool> IsSignatureEmpty();

		protected abstract WorkflowResponse<string> GetPngPathOrName();
	}
}

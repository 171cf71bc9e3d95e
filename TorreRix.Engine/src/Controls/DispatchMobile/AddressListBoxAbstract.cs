/*
 * An abstract address list control: it builds the list it shows from the current workflow frame,
 * writes the chosen address into business objects, and runs a configured click action.
 * GetListToDisplay picks a source from SourceAdresse and keeps the result in ViewModels, while
 * subclasses supply the selected item through GetSelectedItem. FillData without a list wraps that
 * item and runs two Set actions, IdAdresse first and then CodeAdresseExterne. A Click event goes
 * to DoClick, which runs the click action with this control as sender and against the resolved
 * click data source.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.RequestAndOperation;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls.DispatchMobile
{
	public abstract partial class AddressListBoxAbstract : FlowControl, ISlidableControl, ISizableControl, IGraphicalListInput, IOptionalValueControl, IHeightControl, IClickable
	{
		/// <summary>
		/// Only Click is handled here; every other event type is passed to the base control
		/// unchanged.
		/// </summary>
		internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
		{
			switch (controlEventType)
			{
				case ControlEventTypeEnum.Click:
					return this.DoClick();

				default:
					return base.CallControlEvent(controlEventType, parameter, workflowContext);
			}
		}

		protected abstract ViewModel GetSelectedItem();

		protected AddressListBoxAbstract()
		{
			// Handled addresses are the default source, so GetListToDisplay has a supported value
			// even when SourceAdresse is never set.
			this.SourceAdresse = SourceAdresseEnum.AdressesTraiteesDansLeContexteCourant;
		}

		internal override IWorkflowResponse FillData(FillDataContext workflowContext, System.Collections.IList viewModels)
		{
			// Only the first element counts. A null or empty list, or a first element that is not
			// a ViewModel, gives null, and both Set actions below then receive a null value.
			ViewModel viewModel = CollectionExtensions.IsListNullOrEmpty(viewModels) ? (ViewModel)null : (viewModels[0] as ViewModel);

			// The mandatory check is skipped when DisableInputValidity is set. The
			// ControlMandatory text is formatted with the translated word for address as its
			// argument.
			if (this.ComputedMandatory && viewModel == null && !workflowContext.DisableInputValidity)
				return ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("ControlMandatory", workflowContext), EmbeddedLocalization.GetTranslation("address", workflowContext)));

			IWorkflowResponse response = new Set
			{
				BusinessObject = ElementMetierEnum.IdAdresse,
				Value = viewModel?.IdAdresse?.ToString(CultureInfo.InvariantCulture),
				ReplaceTags = false,
				DataSource = this.DataSource
			}.Do(workflowContext);

			// When the IdAdresse write fails, CodeAdresseExterne is not written and the failed
			// response is returned.
			if (!response.Succeeded)
				return response;

			return new Set
			{
				BusinessObject = ElementMetierEnum.CodeAdresseExterne,
				Value = viewModel?.CodeAdresseExterne,
				ReplaceTags = false,
				DataSource = this.DataSource
			}.Do(workflowContext);
		}

		internal override IWorkflowResponse FillData(FillDataContext workflowContext)
		{
			// A hidden control reports success and writes nothing.
			if (!this.ControlVisible)
				return new WorkflowResponse { Succeeded = (FlowBoolean)true };

			// GetSelectedItem may return null, and the list then holds one null entry, which
			// FillData treats as no selection.
			return this.FillData(workflowContext, new List<ViewModel> { this.GetSelectedItem() });
		}

		[JsonIgnore]
		[XmlIgnore]
		public System.Collections.IList ViewModels { get; private set; }

		[XmlAttribute]
		public bool AfficherTotalColisTraite { get; set; }

		[XmlAttribute]
		public SourceAdresseEnum SourceAdresse { get; set; }

		[XmlAttribute]
		public bool RemplirObjetMetierAuClick { get; set; }

		[XmlAttribute]
		public string OnClick { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlIgnore]
		public string OnDoubleClick { get; set; }

		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DataSourcePathOnClick { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public string Mandatory { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMandatory()
		{
			// bool.ToString gives "False", so a Mandatory of "False", null or whitespace is left
			// out of the XML. The comparison is case-sensitive, so "false" is still written.
			return (!this.Mandatory.IsNullOrWhiteSpace() && this.Mandatory != false.ToString());
		}

		[JsonIgnore]
		[XmlIgnore]
		public bool ComputedMandatory
		{
			get
			{
				// Tags in Mandatory are resolved only while an engine is attached; otherwise the
				// raw string is parsed.
				string computedMandatory = this.Engine != null
					? WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.Mandatory, this.DataSource)
					: this.Mandatory;

				// An empty or unparsable value falls back to false, so the control counts as
				// mandatory only when Mandatory resolves to true.
				return (bool)FlowBoolean.FromString(computedMandatory, (FlowBoolean)false);
			}
		}

		[XmlAttribute]
		[DefaultValue(false)]
		public bool ShowScrollbar { get; set; }

		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string FixedHeight { get; set; }

		[JsonIgnore]
		[XmlIgnore]
		public int? ComputedFixedHeight => (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.FixedHeight, this.DataSource);

		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string HeightPercent { get; set; }

		[JsonIgnore]
		[XmlIgnore]
		public int? ComputedHeightPercent => (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(this.CreateWorkflowContext(), this.HeightPercent, this.DataSource);

		[JsonIgnore]
		[XmlIgnore]
		public bool AutoHeight { get; set; }

		[JsonIgnore]
		[XmlIgnore]
		public ElementMetierEnum BusinessObject => ElementMetierEnum.UneAdresse;

		public WorkflowStateChangeResult DoClick()
        {
			FillDataContext workflowContext = new FillDataContext(this.CreateWorkflowContext()) { Sender = this };
			// The click action runs with the FillDataContext built above, and that same context is
			// wrapped in the returned result.
			this.FillAndExecuteFromUserInterface(this.RemplirObjetMetierAuClick, this.OnClick, workflowContext, this.GetDataSourceOnClick(workflowContext));
			return new WorkflowStateChangeResult(workflowContext);
        }
		public WorkflowStateChangeResult DoDoubleClick()
		{
			// Double click always throws, and OnDoubleClick is excluded from XML.
			throw new NotSupportedException();
		}

		protected IList<ViewModel> GetListToDisplay(WorkflowContext workflowContext)
		{
			List<ViewModel> viewModels;
			switch (this.SourceAdresse)
			{
				case SourceAdresseEnum.AdressesTraiteesDansLeContexteCourant:
					viewModels = this.GetHandledAddressesFromCurrentContext(workflowContext);
					break;

				case SourceAdresseEnum.PuitsDuContexteCourant:
					viewModels = this.GetCurrentCircuitAddressesSet(workflowContext);
					break;

				default:
					// Any SourceAdresse value other than the two handled cases throws.
					throw new NotSupportedException();
			}

			// The list that was built last is kept in ViewModels.
			this.ViewModels = viewModels;

			return viewModels;
		}

		private List<ViewModel> GetHandledAddressesFromCurrentContext(WorkflowContext workflowContext)
		{
			List<Address> addresses = new List<Address>();

			// Operations that are null or have no entities are skipped, and entities that are not
			// IDispatchMobileEntities are ignored.
			foreach (Operation operation in workflowContext.GetCurrentFrame().Operations)
			{
				if (operation == null || operation.Entities.IsCollectionNullOrEmpty())
					continue;

				foreach (IEntities entity in operation.Entities)
				{
					IDispatchMobileEntities dispatchMobileEntity = entity as IDispatchMobileEntities;
					if (dispatchMobileEntity == null)
						continue;

					GetHandledAddressesInEntity(dispatchMobileEntity, addresses);
				}
			}

			// View models are built only after duplicates are removed, and their flags are set
			// against this control's DataSource.
			var viewModels = addresses.SafeConvertAll(item => new ViewModel(item, this.AfficherTotalColisTraite, workflowContext));
			ViewModelBase.SetViewModelsFlags(workflowContext, viewModels, this.DataSource);

			return viewModels;
		}

		private static void GetHandledAddressesInEntity(IDispatchMobileEntities entity, ICollection<Address> addresses)
		{
			if (entity.Addresses.IsCollectionNullOrEmpty())
				return;

			foreach (Address address in entity.Addresses)
			{
				// Duplicates are found with AddressComparer.AreEqual, and the first address seen
				// is kept, in the order met. Each check scans every address gathered so far.
				if (addresses.Any(item => AddressComparer.AreEqual(item, address)))
					continue;

				addresses.Add(address);
			}
		}

		private object GetDataSourceOnClick(WorkflowContext workflowContext)
		{
			// When the click path is null or whitespace, the control's own DataSource is used.
			return !this.DataSourcePathOnClick.IsNullOrWhiteSpace()
				? DelimiterTables.ResolvePath(this.DataSource, this.DataSourcePathOnClick, workflowContext)
				: this.DataSource;
		}
	}
}

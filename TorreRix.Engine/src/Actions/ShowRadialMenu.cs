using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Api.Actions;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Controls.Interfaces;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Api.Robot;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Globalisation;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Log;
using Newtonsoft.Json;

namespace TorreRix.Engine.Actions
{
	/// <summary>
	/// Classe invoquant les fonctions permettant d'afficher un menu radial.
	/// </summary>
	[XmlRoot("ShowRadialMenu", Namespace = "", IsNullable = false)]
	public sealed partial class ShowRadialMenu : ProcessAction, IRadialMenu, IWorkflowImage, IScreenAction, IAuthenticationAction
	{
		#region Méthodes

		/// <summary>
		/// Permet d'avoir la liste des boutons
		/// </summary>
		[XmlArrayItem(ElementName = "RadialMenuItem")]
		[XmlArray]
		public List<RadialMenuItem> RadialMenuItems { get; set; }

		/// <summary>
		/// Couleur de fond du bouton central
		/// </summary>
		[XmlAttribute]
		public string CenterButtonBackgroundColor { get; set; }

		/// <summary>
		/// Couleur de fond du bouton central
		/// </summary>
		/// <example>
		/// Exemple pour définir une image depuis une expression ((2b84b3-[UserPreferences('Branding.DefaultColor')])
		/// </example>
		/// <returns>Couleur - Un int qui a été passé dans un javascript en tant que format RGBA</returns>
		public int GetComputedCenterButtonBackgroundColor(WorkflowContext workflowContext)
		{
			// An empty or unparseable expression yields null here, so the theme default below is
			// used instead of failing.
			var backgroundColor = WorkflowEngine.ReplaceTagsInternal(workflowContext, CenterButtonBackgroundColor, DataSource).ToNullableArgb(workflowContext);
			return backgroundColor ?? WorkflowTheme.DefaultRadialMenuCenterButtonBackgroundColor;
		}

		/// <summary>
		/// Couleur de la bordure du bouton central
		/// </summary>
		/// <example>
		/// Exemple pour définir une image depuis une expression ((2b84b3-[UserPreferences('Branding.DefaultColor')])
		/// </example>
		[XmlAttribute]
		public string CenterButtonBorderColor { get; set; }

		/// <summary>
		/// Couleur de la bordure du bouton central
		/// </summary>
		/// <example>
		/// Exemple pour définir une image depuis une expression ((2b84b3-[UserPreferences('Branding.DefaultColor')])
		/// </example>
		/// <returns>Couleur - Un int qui a été passé dans un javascript en tant que format RGBA</returns>
		public int GetComputedCenterButtonBorderColor(WorkflowContext workflowContext)
		{
			// The variable name says background but this resolves the border expression; the theme
			// default applies when it resolves to no colour.
			var backgroundColor = WorkflowEngine.ReplaceTagsInternal(workflowContext, CenterButtonBorderColor, DataSource).ToNullableArgb(workflowContext);
			return backgroundColor ?? WorkflowTheme.DefaultRadialMenuCenterButtonBorderColor;
		}


		/// <summary>
		/// Couleur des bordures d'items
		/// </summary>
		/// <example>
		/// Exemple pour définir une image depuis une expression ((2b84b3-[UserPreferences('Branding.DefaultColor')])
		/// </example>
		/// <returns>Couleur - Un int qui a été passé dans un javascript en tant que format RGBA</returns>
		public int GetComputedItemSeparatorColor(WorkflowContext workflowContext)
		{
			// Item separators always share the centre button's border colour, so changing that
			// border also changes the separators.
			return GetComputedCenterButtonBorderColor(workflowContext);
		}

		/// <summary>
		/// Comportement de l'image.
		/// </summary>
		/// <param name="workflowContext">Contexte.</param>
		public EmbeddedMediasEnum GetImageType(WorkflowContext workflowContext)
		{
			// The resource name may itself be an expression, so tags are resolved before it is
			// parsed as an enum value.
			string imageResourceValue = WorkflowEngine.ReplaceTagsInternal(workflowContext, ImageResource, DataSource);
			// A blank resolved value means no image, which is distinct from an invalid one.
			if (imageResourceValue.IsNullOrWhiteSpace())
			{
				return EmbeddedMediasEnum.Aucun;
			}

			EmbeddedMediasEnum imageType;
			if (imageResourceValue.TryParseEnum(out imageType))
			{
				return imageType;
			}
			else
			{
				// An unknown value is logged and reported as Error rather than thrown, so the menu
				// still shows.
				LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, KnownStrings.InvalidAttributeValueEciFormat, imageResourceValue), true, workflowContext);
				return EmbeddedMediasEnum.Error;
			}
		}

		[XmlAttribute]
		public string ImageResource { get; set; }

		/// <summary>
		/// Chemin de la DataSource de l'Image
		/// </summary>
		[XmlAttribute]
		public string DataSourcePath { get; set; }

		/// <summary>
		/// Chemin de l'image de la RadialMenuProcessAction
		/// </summary>
		[XmlAttribute]
		public string ImagePath { get; set; }
		#endregion Attributes

		#region Property


		[XmlAttribute]
		public string ColorFilter { get; set; }

		/// <returns>Couleur - Un int qui a été passé dans un javascript en tant que format RGBA</returns>
		public int? GetComputedColorFilter(WorkflowContext workflowContext)
		{
			// Unlike the centre button colours, there is no theme fallback: null means no filter
			// is applied.
			return WorkflowEngine.ReplaceTagsInternal(workflowContext, ColorFilter, DataSource).ToNullableArgb(workflowContext);
		}

		[JsonIgnore]
		[XmlIgnore]
		public bool IsImageStatic
		{
			// Images are always resolved per context from ImageResource, never looked up as a
			// static id.
			get { return false; }
		}

		/// <summary>
		/// Retourne l'id de l'image statique
		/// </summary>
		public string GetComputedStaticImageId(WorkflowContext workflowContext)
		{
			return null;
		}

		#endregion

		/// <summary>
		/// Méthode qui déclenche l'affichage du radial menu (visuel + exécution process action)
		/// </summary>
		/// <param name="workflowContext">Contexte du workflow courant</param>
		/// <returns>Résultat du show radial menu</returns>
		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			// When environments can be swapped, the engine in this context may already have been
			// released; reporting success lets the caller continue without touching a dead engine.
			if (WorkflowWalletManager.AllowEnvironmentSwapping && workflowContext.Engine != WorkflowManager.CurrentEngine)
			{
				// Utile pour les display forms car peut être passé en param d'une process action lorsque le 
				// parent a déjà été popé
				LoggingTools.LogWarn(KnownStrings.TheCurrentEngineHasBeenReleased, workflowContext);
				return new WorkflowResponse { Succeeded = true };
			}

			// Items must know their menu and data source before the platform renders them, because
			// their computed colours and clicks read DataSource.
			RadialMenuItems.SafeForEach(AttachItem);

			return WorkflowEngine.PlatformSpecific.DisplayRadialMenu(this, workflowContext);
		}

		/// <summary>
		/// Exécute l'action. Dans le cas d'un <see cref="ProcessAction" />, on exécute l'action spécifique de la
		/// classe qui hérite puis on appelle la méthode au-dessus ce celle-ci.
		/// </summary>
		/// <param name="workflowContext">Contexte de workflow.</param>
		internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
		{
			// Stops at the first invalid item and returns its response, so later items are not
			// checked and the base step never runs.
			foreach (var radialMenuItem in this.RadialMenuItems)
			{
				IWorkflowResponse itemResult = radialMenuItem.Validate(workflowContext);

				if (!itemResult.Succeeded)
				{
					return itemResult;
				}
			}

			return base.Validate(workflowContext);
		}

		public string GetPngFileName(WorkflowContext workflowContext)
		{
			// Only a custom image has a file path; every other image type returns null.
			if (GetImageType(workflowContext) == EmbeddedMediasEnum.CustomImage) // S'il s'agit d'une image en dur...
			{
				return WorkflowEngine.ReplaceTagsInternal(workflowContext, ImagePath, DataSource);
			}

			return null;
		}

		public byte[] GetByteArray(WorkflowContext workflowContext)
		{
			// The as cast gives null when the resolved value is not a byte array.
			return DelimiterTables.ResolvePath(DataSource, DataSourcePath, workflowContext) as byte[];
		}

		/// <summary>
		/// Rattache le bouton au menu et à sa source de données
		/// </summary>
		private void AttachItem(RadialMenuItem item)
		{
			// Items share the menu's DataSource reference rather than holding their own.
			item.ParentMenu = this;
			item.DataSource = DataSource;
		}

		#region class RadialMenuItem

		public sealed class RadialMenuItem : IRadialMenuItem, IWorkflowImage
		{
			[XmlAttribute]
			public string ImageResource { get; set; }

			/// <summary>
			/// Chemin de la DataSource de l'Image
			/// </summary>
			[XmlAttribute]
			public string DataSourcePath { get; set; }

			/// <summary>
			/// Chemin de l'image de du bouton
			/// </summary>
			[XmlAttribute]
			public string ImagePath { get; set; }

			[XmlAttribute]
			public string ColorFilter { get; set; }

			[XmlAttribute]
			public string AlternativeLabel { get; set; }

			[XmlAttribute]
			public string OnClick { get; set; }

			[XmlAttribute]
			public bool AutoWaitScreen { get; set; }

			/// <summary>
			/// Couleur du bouton
			/// </summary>
			/// <example>
			/// Exemple pour définir une image depuis une expression ((2b84b3-[UserPreferences('Branding.DefaultColor')])
			/// </example>
			/// <returns>Couleur - Un int qui a été passé dans un javascript en tant que format RGBA</returns>
			public int? GetComputedColorFilter(WorkflowContext workflowContext)
			{
				return WorkflowEngine.ReplaceTagsInternal(workflowContext, ColorFilter, DataSource).ToNullableArgb(workflowContext);
			}

			/// <summary>
			/// Comportement de l'image.
			/// </summary>
			/// <param name="workflowContext">Contexte.</param>
			public EmbeddedMediasEnum GetImageType(WorkflowContext workflowContext)
			{
				// Caches the engine because the computed colour properties and Click have no
				// context parameter and build one from it.
				Engine = workflowContext.Engine;

				string imageResourceValue = WorkflowEngine.ReplaceTagsInternal(workflowContext, ImageResource, DataSource);
				if (imageResourceValue.IsNullOrWhiteSpace())
				{
					return EmbeddedMediasEnum.Aucun;
				}

				EmbeddedMediasEnum imageType;
				if (imageResourceValue.TryParseEnum(out imageType))
				{
					return imageType;
				}
				else
				{
					LoggingTools.LogError(string.Format(CultureInfo.InvariantCulture, KnownStrings.InvalidAttributeValueEciFormat, imageResourceValue), true, workflowContext);
					return EmbeddedMediasEnum.Error;
				}
			}

			[JsonIgnore]
			[XmlIgnore]
			public bool IsImageStatic
			{
				get { return false; }
			}

			/// <summary>
			/// Retourne l'id de l'image statique
			/// </summary>
			public string GetComputedStaticImageId(WorkflowContext workflowContext)
			{
				return null;
			}

			[JsonIgnore]
			[XmlIgnore]
			internal ShowRadialMenu ParentMenu { get; set; }

			[JsonIgnore]
			[XmlIgnore]
			internal object DataSource { get; set; }

			[XmlAttribute]
			public int AlternativeLabelFontSize { get; set; }

			[XmlAttribute]
			public string BackgroundColor { get; set; }

			[JsonIgnore]
			[XmlIgnore]
			public int ComputedBackgroundColor
			{
				get
				{
					// Engine is set only by GetImageType or Validate, so reading this before
					// either has run throws on the null Engine.
					WorkflowContext c = Extension.CreateWorkflowContext(Engine, true, Engine.ScreenController.CurrentScreenId);
					// A fresh context is built on each read, so the expression is re-evaluated
					// against the current data every time.
					var backgroundColor = WorkflowEngine.ReplaceTagsInternal(c, this.BackgroundColor, DataSource).ToNullableArgb(c);
					return backgroundColor ?? WorkflowTheme.DefaultRadialMenuItemColor;
				}
			}

			[XmlAttribute]
			public string AlternativeLabelColor { get; set; }

			[JsonIgnore]
			[XmlIgnore]
			public int ComputedAlternativeLabelTextColor
			{
				get
				{
					WorkflowContext c = Extension.CreateWorkflowContext(Engine, true, Engine.ScreenController.CurrentScreenId);
					var color = WorkflowEngine.ReplaceTagsInternal(c, this.AlternativeLabelColor, DataSource).ToNullableArgb(c);
					// Falls back to the native text colour rather than a radial-specific default.
					return color ?? WorkflowTheme.DefaultNativeTextColor;
				}
			}



			/// <summary>
			/// Run the workflow action
			/// </summary>
			public WorkflowStateChangeResult Click()
			{
				// Requires Engine to be set, as for the computed colours.
				WorkflowContext workflowContext = Extension.CreateWorkflowContext(Engine, true, Engine.ScreenController.CurrentScreenId);
				string flowId = OnClick;
				bool showWaitScreen = AutoWaitScreen;
				FlowControl flowControl = null;
				// The busy state carries the item's DataSource into the launched sub-flow.
				WorkflowStates.BusyState state = new WorkflowStates.BusyState(null);
				state.SetDataSource(DataSource);

				WorkflowStates.ExecuteAction(flowId, showWaitScreen, flowControl, workflowContext, state);
				// The result wraps the new context, not the one the menu was shown with.
				return new WorkflowStateChangeResult(workflowContext);
			}

			public string GetPngFileName(WorkflowContext workflowContext)
			{
				if (GetImageType(workflowContext) == EmbeddedMediasEnum.CustomImage) // S'il s'agit d'une image en dur...
				{
					return WorkflowEngine.ReplaceTagsInternal(workflowContext, ImagePath, DataSource);
				}

				return null;
			}

			public byte[] GetByteArray(WorkflowContext workflowContext)
			{
				return DelimiterTables.ResolvePath(DataSource, DataSourcePath, workflowContext) as byte[];
			}

			[JsonIgnore]
			[XmlIgnore]
			internal WorkflowEngine Engine { get; set; }

			/// <summary>
			/// Vérifie que le bouton a un flow et une image
			/// </summary>
			internal IWorkflowResponse Validate(WorkflowContext workflowContext)
			{
				// Validation runs before display, so this is normally where Engine first gets set
				// for later clicks.
				Engine = workflowContext.Engine;

				// OnClick and ImageResource are checked raw, before tag replacement, so an
				// expression that resolves to blank still passes.
				if (OnClick.IsNullOrWhiteSpace())
				{
					return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = KnownStrings.TheEmbeddedMediaRadialDoesNotHaveaFlow };
				}

				if (ImageResource.IsNullOrWhiteSpace())
				{
					return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = KnownStrings.ImageResourceMissingForEmbeddedMedia };
				}

				return new WorkflowResponse { Succeeded = true };
			}

			/// <summary>
			/// Initialize a new instance of the <see cref="RadialMenuItem" /> class.
			/// </summary>
			public RadialMenuItem()
			{
				// Default font size used when the attribute is absent from the XML.
				AlternativeLabelFontSize = 14;
			}
		}

		#endregion
	}
}

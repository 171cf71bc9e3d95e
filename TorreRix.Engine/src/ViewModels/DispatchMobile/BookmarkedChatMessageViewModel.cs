/*
 * Builds a predefined chat message entry with fallbacks for missing text, where the order of the
 * two fallbacks decides what blank content becomes.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
	public class BookmarkedChatMessageViewModel : ViewModelBase
	{
		public string Contenu
		{
			get;
			set;
		}

		public string Libelle
		{
			get;
			set;
		}

		internal BookmarkedChatMessageViewModel(PredefinedMessage msg, WorkflowContext workflowContext)
			: base(workflowContext)
		{
			Contenu = msg.Text;
			Libelle = msg.Label;
			// The label fallback runs first so that blank content below picks up the translated
			// label, not a blank one.
			if (Libelle.IsNullOrWhiteSpace())
			{
				Libelle = EmbeddedLocalization.GetTranslation("Msg", workflowContext);
			}
			if (Contenu.IsNullOrWhiteSpace())
			{
				Contenu = Libelle;
			}
		}
	}
}

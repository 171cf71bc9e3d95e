/*
 * Pairs a comment label with its area visibility, both free strings stored and returned without
 * any checking.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class CommentVisibilityConfig
	{
		private string label;

		private string areaVisibility;

		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		public string AreaVisibility
		{
			get
			{
				return this.areaVisibility;
			}
			set
			{
				this.areaVisibility = value;
			}
		}
	}
}

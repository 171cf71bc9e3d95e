/*
 * Describes one column of a missions view: CSS class, name, header text, bound field, optional
 * width and whether it can be sorted.
 */
using System;

namespace TorreRix.Engine.API.DispatchWeb
{
	public class CustomMissionsViewColumnDescription
	{
		private string cssClass;

		private string name;

		private string headerText;

		private string field;

		/// <summary>
		/// Nullable, so a column can leave its width unset; null stays distinct from an explicit 0.
		/// </summary>
		private System.Nullable<int> width;

		/// <summary>
		/// Defaults to false, so a column is not sortable unless set.
		/// </summary>
		private bool sortable;

		public string CssClass
		{
			get
			{
				return this.cssClass;
			}
			set
			{
				this.cssClass = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public string HeaderText
		{
			get
			{
				return this.headerText;
			}
			set
			{
				this.headerText = value;
			}
		}

		public string Field
		{
			get
			{
				return this.field;
			}
			set
			{
				this.field = value;
			}
		}

		public System.Nullable<int> Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		public bool Sortable
		{
			get
			{
				return this.sortable;
			}
			set
			{
				this.sortable = value;
			}
		}
	}
}

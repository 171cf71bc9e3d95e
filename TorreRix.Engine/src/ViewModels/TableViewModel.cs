/*
 * Parses delimited text into rows that map column names to cell values. The constructor splits the
 * text into lines and passes each to ParseRow along with a header array that persists across
 * calls. The first non-blank line either becomes the header or, when there is none, sets the
 * column names from its width. Each later row is stored with one entry per header column.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels
{
	/// <summary>
	/// Classe
	/// </summary>
	public sealed class TableViewModel : ViewModelBase
	{
		internal TableViewModel(string fileContents, bool hasHeader, char delimiter)
		{
			Lignes = new List<TableLineViewModel>();
			if (fileContents.IsNullOrWhiteSpaceExtended())
				return;

			var header = (string[])null;
			// Splitting on both '\n' and '\r' turns each CRLF into an empty line, which ParseRow
			// skips.
			foreach (var line in fileContents.Split('\n', '\r'))
				ParseRow(line, hasHeader, delimiter, ref header);
		}

		private void ParseRow(string line, bool hasHeader, char delimiter, ref string[] header)
		{
			if (line.IsNullOrWhiteSpaceExtended())
				return;

			var colonnes = ParsingTools.SplitDelimitedFields(line.TrimEnd(delimiter), delimiter, false, false);
			if (header == null)
			{
				if (hasHeader)
				{
					header = colonnes;
					return;
				}
				else
				{
					// With no header row, the first row's width sets the columns. For example,
					// three fields give keys "0", "1" and "2", and that row is still stored below.
					header = new string[colonnes.Length];
					for (int i = 0; i < colonnes.Length; i++)
						header[i] = i.ToString(CultureInfo.InvariantCulture);
				}
			}

			var ligne = new FlowDictionary<string, string>();
			// Missing cells become empty strings, and fields beyond the header width are dropped.
			for (int i = 0; i < header.Length; i++)
				ligne.Add(header[i], colonnes.Length > i ? colonnes[i] : string.Empty);

			Lignes.Add(new TableLineViewModel { Colonnes = ligne });
		}

		/// <summary>
		/// Lignes
		/// </summary>
		public List<TableLineViewModel> Lignes { get; set; }

		public class TableLineViewModel
		{
			/// <summary>
			/// Colonnes
			/// Les clés sont distinctes mais le retour à la ligne systématique.
			/// </summary>
			public FlowDictionary<string, string> Colonnes { get; set; }

			/// <summary>
			/// Le csv de la ligne
			/// </summary>
			[XmlIgnore]
			[JsonIgnore]
			internal string Csv => CollectionExtensions.JoinValuesWithCharFlag<string>(Colonnes.GetValueList(), ';');
			
			/// <summary>
			/// Values are joined with ';' whatever delimiter was used for parsing.
			/// </summary>
			public override string ToString()
			{
				return Csv;
			}
		}
	}
}

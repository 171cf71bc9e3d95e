namespace TorreRix.Database
{
	using System;
	using System.Text;

	/// <summary>
	/// Settings shared by the tables of one database file.
	/// </summary>
	public sealed class FlowDatabaseParameters
	{
		/// <summary>
		/// How long, in milliseconds, a table waits for its lock before a Timeout error.
		/// </summary>
		public int Timeout { get; set; } = 30000;

		/// <summary>
		/// Encoding of user keys and row data.
		/// </summary>
		public Encoding Encoding { get; set; } = Encoding.UTF8;

		/// <summary>
		/// Minimum bytes reserved for a new row, so that it can grow in place.
		/// </summary>
		public int RowSize { get; set; }

		/// <summary>
		/// Optional: applied to row data before it is written, and its inverse after it is read.
		/// </summary>
		public Func<byte[], byte[]> EncryptDataCallback { get; set; }

		public Func<byte[], byte[]> DecryptDataCallback { get; set; }
	}
}

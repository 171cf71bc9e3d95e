namespace TorreRix.Database
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// The fixed 272-byte table header: the number of row slots, the rest reserved (zeros).
	/// </summary>
	internal sealed class TableInfoEntry : IRowSerializer
	{
		private const int Length = 272;

		/// <summary>
		/// Row slots in the table, deleted ones included. A field, so it can be incremented
		/// atomically.
		/// </summary>
		public int RowCount;

		public List<byte> Serialize(Encoding encoding)
		{
			var bytes = new byte[Length];
			BitConverter.GetBytes(RowCount).CopyTo(bytes, 0);
			return new List<byte>(bytes);
		}

		public void Deserialize(Encoding encoding, ref byte[] bytes)
		{
			RowCount = BitConverter.ToInt32(bytes, 0);
		}
	}
}

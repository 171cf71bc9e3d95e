namespace TorreRix.Database
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// The fixed info block before each row's data: id, reserved size, data size, deleted flag and
	/// user key, 309 bytes in all (the user key takes up to 292 encoded bytes).
	/// </summary>
	internal sealed class RowInfoEntry : IRowSerializer
	{
		private const int Length = 309;
		private const int UserKeyOffset = 17;
		private const int MaxUserKeyBytes = Length - UserKeyOffset;

		public int Id;
		/// <summary>
		/// Bytes reserved for the row's data in the file.
		/// </summary>
		public int Size;
		/// <summary>
		/// Bytes of data actually stored, at most Size.
		/// </summary>
		public int DataSize;
		public bool IsDeleted;
		public string UserKey;

		public List<byte> Serialize(Encoding encoding)
		{
			var bytes = new byte[Length];
			BitConverter.GetBytes(Id).CopyTo(bytes, 0);
			BitConverter.GetBytes(Size).CopyTo(bytes, 4);
			BitConverter.GetBytes(DataSize).CopyTo(bytes, 8);
			bytes[12] = IsDeleted ? (byte)1 : (byte)0;
			var key = string.IsNullOrEmpty(UserKey) ? new byte[0] : encoding.GetBytes(UserKey);
			if (key.Length > MaxUserKeyBytes)
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.DataTooBig);
			}
			BitConverter.GetBytes(key.Length).CopyTo(bytes, 13);
			key.CopyTo(bytes, UserKeyOffset);
			return new List<byte>(bytes);
		}

		public void Deserialize(Encoding encoding, ref byte[] bytes)
		{
			Id = BitConverter.ToInt32(bytes, 0);
			Size = BitConverter.ToInt32(bytes, 4);
			DataSize = BitConverter.ToInt32(bytes, 8);
			IsDeleted = bytes[12] != 0;
			var keyLength = BitConverter.ToInt32(bytes, 13);
			UserKey = keyLength > 0 ? encoding.GetString(bytes, UserKeyOffset, keyLength) : null;
		}
	}
}

namespace TorreRix.Database
{
	using System.Text;
	using System.Text.Json;

	/// <summary>
	/// Turns row objects into stored bytes and back: JSON text in the database's encoding. A null
	/// object is stored as no bytes.
	/// </summary>
	internal static class DataConverter
	{
		internal static byte[] ClassToBytes<T>(T data, Encoding encoding)
		{
			if (data == null)
			{
				return null;
			}
			return encoding.GetBytes(JsonSerializer.Serialize(data));
		}

		internal static T BytesToClass<T>(byte[] bytes, Encoding encoding)
		{
			if (bytes == null || bytes.Length == 0)
			{
				return default(T);
			}
			return JsonSerializer.Deserialize<T>(encoding.GetString(bytes));
		}
	}
}

namespace TorreRix.Database
{
	/// <summary>
	/// Reading rows back: FlowDatabaseTableRow is only filled here.
	/// </summary>
	public sealed partial class FlowDatabaseTable
	{
		public FlowDatabaseTableRow<T> Get<T>(int id)
		{
			Lock();
			try
			{
				var bytes = ReadById(id);
				return ToRow<T>(entries[entriesById[id]], bytes);
			}
			finally
			{
				Unlock();
			}
		}

		public FlowDatabaseTableRow<T> Get<T>(string userKey)
		{
			Lock();
			try
			{
				var bytes = ReadByUserKey(userKey);
				return ToRow<T>(entries[entriesByUserKey[userKey]], bytes);
			}
			finally
			{
				Unlock();
			}
		}

		private FlowDatabaseTableRow<T> ToRow<T>(RowInfoEntry entry, byte[] bytes)
		{
			var row = new FlowDatabaseTableRow<T>();
			row.SetId(entry.Id);
			row.SetUserKey(entry.UserKey);
			row.SetData(DataConverter.BytesToClass<T>(bytes, databaseFile.Parameters.Encoding));
			return row;
		}
	}
}

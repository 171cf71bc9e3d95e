/*
 * Holds one row handed to callers: its id, optional user key and typed data, readable publicly but
 * set only through the internal setters.
 */
namespace TorreRix.Database
{
	public sealed class FlowDatabaseTableRow<T>
	{
		private int id;
		private string userKey;
		private T data;
		
		internal FlowDatabaseTableRow()
		{
		}
		
		public int Id
		{
			get
			{
				return id;
			}
		}
		
		internal void SetId(int id)
		{
			this.id = id;
		}
		
		public string UserKey
		{
			get
			{
				return userKey;
			}
		}
		
		internal void SetUserKey(string userKey)
		{
			this.userKey = userKey;
		}
		
		public T Data
		{
			get
			{
				return data;
			}
		}
		
		internal void SetData(T data)
		{
			this.data = data;
		}
	}
}

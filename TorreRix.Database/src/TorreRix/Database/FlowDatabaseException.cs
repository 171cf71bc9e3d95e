namespace TorreRix.Database
{
	using System;

	/// <summary>
	/// A database operation that could not be done; Status tells why.
	/// </summary>
	public sealed class FlowDatabaseException : Exception
	{
		public enum DatabaseErrorStatus
		{
			Timeout,
			RowNotFound,
			UserKeyAlreadyExists,
			DatabaseFull,
			DataTooBig
		}

		private readonly DatabaseErrorStatus status;

		public FlowDatabaseException(DatabaseErrorStatus status) : base(status.ToString())
		{
			this.status = status;
		}

		public DatabaseErrorStatus Status
		{
			get
			{
				return status;
			}
		}
	}
}

namespace TorreRix.Database
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;

	/// <summary>
	/// The database's storage, kept in one folder: each table's region is its own file
	/// (name.fdb) and the table's id counter sits beside it (name.id).
	/// </summary>
	public sealed class FlowDatabaseFile : IFlushable, IDisposable
	{
		private readonly string folder;
		private readonly FlowDatabaseParameters parameters;
		private readonly Dictionary<string, FileStream> regions = new Dictionary<string, FileStream>();
		private readonly Dictionary<string, int> lastIds = new Dictionary<string, int>();
		private readonly object _lock = new object();

		public FlowDatabaseFile(string folder, FlowDatabaseParameters parameters)
		{
			this.folder = folder;
			this.parameters = parameters ?? new FlowDatabaseParameters();
			Directory.CreateDirectory(folder);
		}

		internal FlowDatabaseParameters Parameters
		{
			get
			{
				return parameters;
			}
		}

		/// <summary>
		/// Writes bytes at an offset of the table's region, growing it when needed.
		/// </summary>
		internal void WriteBytes(string tableName, byte[] bytes, long offset, bool flush)
		{
			lock (_lock)
			{
				var region = GetRegion(tableName);
				region.Position = offset;
				region.Write(bytes, 0, bytes.Length);
				if (flush)
				{
					FlushTable(tableName);
				}
			}
		}

		/// <summary>
		/// The closing write of a series: flushes the table's region and id counter when asked.
		/// </summary>
		internal void WriteBytes(string tableName, bool flush)
		{
			if (!flush)
			{
				return;
			}
			lock (_lock)
			{
				FlushTable(tableName);
			}
		}

		/// <summary>
		/// Reads length bytes at an offset; bytes past the end of the region read as zeros.
		/// </summary>
		internal byte[] ReadBytes(string tableName, long offset, int length)
		{
			lock (_lock)
			{
				var region = GetRegion(tableName);
				var bytes = new byte[length];
				if (offset >= region.Length)
				{
					return bytes;
				}
				region.Position = offset;
				var read = 0;
				while (read < length)
				{
					var n = region.Read(bytes, read, length - read);
					if (n <= 0)
					{
						break;
					}
					read += n;
				}
				return bytes;
			}
		}

		/// <summary>
		/// The last id handed out for the table, 0 when none was.
		/// </summary>
		internal int GetLastId(string tableName)
		{
			lock (_lock)
			{
				return LoadLastId(tableName);
			}
		}

		/// <summary>
		/// Hands out the next id; ids start at 1 and are never reused. Without flush, the counter
		/// is saved by the table's next flushing write.
		/// </summary>
		internal int GetNextId(string tableName, bool flush)
		{
			lock (_lock)
			{
				var last = LoadLastId(tableName);
				if (last == int.MaxValue)
				{
					throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.DatabaseFull);
				}
				lastIds[tableName] = last + 1;
				if (flush)
				{
					SaveLastId(tableName);
				}
				return last + 1;
			}
		}

		public void Flush()
		{
			lock (_lock)
			{
				foreach (var tableName in new List<string>(regions.Keys))
				{
					FlushTable(tableName);
				}
			}
		}

		public void Dispose()
		{
			lock (_lock)
			{
				Flush();
				foreach (var region in regions.Values)
				{
					region.Dispose();
				}
				regions.Clear();
			}
		}

		private FileStream GetRegion(string tableName)
		{
			if (!regions.TryGetValue(tableName, out FileStream region))
			{
				region = new FileStream(Path.Combine(folder, tableName + ".fdb"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
				regions.Add(tableName, region);
			}
			return region;
		}

		private void FlushTable(string tableName)
		{
			if (regions.TryGetValue(tableName, out FileStream region))
			{
				region.Flush(true);
			}
			if (lastIds.ContainsKey(tableName))
			{
				SaveLastId(tableName);
			}
		}

		private int LoadLastId(string tableName)
		{
			if (!lastIds.TryGetValue(tableName, out int last))
			{
				var path = Path.Combine(folder, tableName + ".id");
				last = File.Exists(path) ? int.Parse(File.ReadAllText(path), CultureInfo.InvariantCulture) : 0;
				lastIds[tableName] = last;
			}
			return last;
		}

		private void SaveLastId(string tableName)
		{
			File.WriteAllText(Path.Combine(folder, tableName + ".id"), lastIds[tableName].ToString(CultureInfo.InvariantCulture));
		}
	}
}

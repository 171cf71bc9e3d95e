/*
 * Manages one table stored through FlowDatabaseFile. The file starts with a 272-byte table header,
 * followed by rows laid out back to back, each a 309-byte header and then a data slot of that
 * row's Size bytes. The in-memory entries list mirrors every slot in file order, deleted ones
 * included, so a row's offset is derived from its list index, while entriesById and
 * entriesByUserKey map live rows to that index. Public methods take the reentrant Monitor lock,
 * convert values with DataConverter, then call private helpers that encrypt, place and write
 * bytes. Deleting only flags a header, and inserts reuse the first deleted slot large enough.
 */
namespace TorreRix.Database
{
	using TorreRix.Database.Interfaces;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Threading;
	
	public sealed partial class FlowDatabaseTable: ILockable
	{
		/// <summary>
		/// Byte length of the table header at the start of the file; row headers begin right after
		/// it.
		/// </summary>
		private const int TableInfoLength = 272;
		/// <summary>
		/// Byte length of each row header; the row's data slot follows immediately.
		/// </summary>
		private const int RowInfoLength = 309;
		
		private readonly String name;
		private readonly FlowDatabaseFile databaseFile;
		private readonly TableInfoEntry tableInfoEntry;
		
		/// <summary>
		/// One entry per slot in file order, deleted ones included; removing a middle entry would
		/// shift the computed offset of every later row.
		/// </summary>
		private readonly List<RowInfoEntry> entries = new List<RowInfoEntry>();
		/// <summary>
		/// Live rows only, mapping user key to index in entries; rows whose key is null or
		/// whitespace are absent.
		/// </summary>
		private readonly Dictionary<string, int> entriesByUserKey = new Dictionary<string, int>();
		/// <summary>
		/// Live rows only, mapping id to index in entries.
		/// </summary>
		private readonly Dictionary<int, int> entriesById = new Dictionary<int, int>();
		
		private readonly Object _lock = new Object();
		
		/// <summary>
		/// Uses a header the caller already has; neither constructor calls LoadRows, so the indexes
		/// stay empty until it runs.
		/// </summary>
		internal FlowDatabaseTable(FlowDatabaseFile databaseFile, String tableName, TableInfoEntry tableInfoEntry)
		{
			this.databaseFile = databaseFile;
			this.name = tableName;
			this.tableInfoEntry = tableInfoEntry;
		}
		
		/// <summary>
		/// Reads the header from the first 272 bytes of the table's file instead.
		/// </summary>
		internal FlowDatabaseTable(FlowDatabaseFile databaseFile, String tableName)
		{
			this.databaseFile = databaseFile;
			this.name = tableName;
			this.tableInfoEntry = LoadTableInfo();
		}
		
		public void Lock()
		{
			// Monitor is reentrant, so public methods that call GetIds, Delete or Insert while
			// already holding the lock do not block themselves; failing to enter within
			// Parameters.Timeout raises a Timeout error.
			if (!System.Threading.Monitor.TryEnter(_lock, databaseFile.Parameters.Timeout))
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.Timeout);
			}
		}
		
		public void Unlock()
		{
			// Monitor.Exit throws SynchronizationLockException when the calling thread does not
			// hold the lock, so each call must follow a successful Lock.
			System.Threading.Monitor.Exit(_lock);
		}
		
		public bool Exists(string userKey)
		{
			// Whitespace-only keys are rejected like null, matching how such keys are left out of
			// the index.
			if (string.IsNullOrWhiteSpace(userKey))
			{
				throw new ArgumentNullException(nameof(userKey));
			}

			Lock();
			try
			{
				return entriesByUserKey.ContainsKey(userKey);
			}
			finally
			{
				Unlock();
			}
		}
		
		public bool Exists(int id)
		{
			Lock();
			try
			{
				return entriesById.ContainsKey(id);
			}
			finally
			{
				Unlock();
			}
		}
		
		public delegate bool MatchRowItemDelegate<in T>(T item);
		
		public void DeleteAll()
		{	
			Lock();
			try
			{
				// Resets the header count to zero and rewrites it at offset 0, then makes the
				// single-argument WriteBytes call before clearing the in-memory state.
				tableInfoEntry.RowCount = 0;
				databaseFile.WriteBytes(Name, tableInfoEntry.Serialize(databaseFile.Parameters.Encoding).ToArray(), 0, false);
				databaseFile.WriteBytes(Name, true);
				entries.Clear();
				entriesById.Clear();
				entriesByUserKey.Clear();
			}
			finally
			{
				Unlock();
			}
		}
		
		public void DeleteNewer(int maxEntries)
		{
			if (maxEntries <= 0)
			{
				return;
			}
			
			Lock();
			try
			{
				// Keys are snapshot with ToList because DeleteByIndex removes from entriesById
				// while the loop runs; highest ids go first, e.g. ids 1 to 5 with maxEntries 2
				// deletes 5 and 4.
				var keysToRemove = entriesById.Keys.ToList().OrderByDescending(m => m).Take(maxEntries);
				foreach (var id in keysToRemove)
				{
					DeleteByIndex(entriesById[id]);
				}
			}
			finally
			{
				Unlock();
			}
		}
		
		public void DeleteOlder(int maxEntries)
		{
			if (maxEntries <= 0)
			{
				return;
			}
			
			Lock();
			try
			{
				// Same snapshot, lowest ids first: ids 1 to 5 with maxEntries 2 deletes 1 and 2.
				var keysToRemove = entriesById.Keys.ToList().OrderBy(m => m).Take(maxEntries);
				foreach (var id in keysToRemove)
				{
					DeleteByIndex(entriesById[id]);
				}
			}
			finally
			{
				Unlock();
			}
		}
		
		public bool DeleteFirst()
		{
			Lock();
			try
			{
				// FirstOrDefault returns 0 when there are no ids, which is read as an empty table;
				// the row chosen follows dictionary enumeration order.
				var id = GetIds().FirstOrDefault();
				if (id == 0)
				{
					return false;
				}
				
				Delete(id);
				return true;
			}
			finally
			{
				Unlock();
			}
		}
		
		public void Delete(string userKey)
		{
			if (string.IsNullOrWhiteSpace(userKey))
			{
				throw new ArgumentNullException(nameof(userKey));
			}

			Lock();
			try
			{
				// An unknown key raises RowNotFound rather than returning silently.
				if (!entriesByUserKey.TryGetValue(userKey, out int index))
				{
					throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.RowNotFound);
				}
				
				DeleteByIndex(index);
			}
			finally
			{
				Unlock();
			}
		}
		
		public void Delete(int id)
		{
			Lock();
			try
			{
				if (!entriesById.TryGetValue(id, out int index))
				{
					throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.RowNotFound);
				}
				
				DeleteByIndex(index);
			}
			finally
			{
				Unlock();
			}
		}
		
		public List<int> GetIds()
		{
			Lock();
			try
			{
				return new List<int>(entriesById.Keys);
			}
			finally
			{
				Unlock();
			}
		}
		
		public List<string> GetUserKeys()
		{
			Lock();
			try
			{
				return new List<string>(entriesByUserKey.Keys);
			}
			finally
			{
				Unlock();
			}
		}
		
		public int Update<T>(int id, T data)
		{
			Lock();
			try
			{
				// Throws RowNotFound when the id is absent; returns the row's id, which stays the
				// same even if the row must move to a larger slot.
				return UpdateById(id, DataConverter.ClassToBytes(data, databaseFile.Parameters.Encoding));
			}
			finally
			{
				Unlock();
			}
		}
		
		public int Update<T>(string userKey, T data)
		{
			if (string.IsNullOrWhiteSpace(userKey))
			{
				throw new ArgumentNullException(nameof(userKey));
			}

			Lock();
			try
			{
				return UpdateByUserKey(userKey, DataConverter.ClassToBytes(data, databaseFile.Parameters.Encoding));
			}
			finally
			{
				Unlock();
			}
		}
		
		public int UpsertFirst<T>(T data)
		{
			Lock();
			try
			{
				var id = GetIds().FirstOrDefault();
				// A 0 from an empty id list means insert; otherwise the row GetIds lists first is
				// overwritten.
				return id == 0 ? Insert(data) : UpdateByIndex(entriesById[id], DataConverter.ClassToBytes(data, databaseFile.Parameters.Encoding));
			}
			finally
			{
				Unlock();
			}
		}
		
		public int Upsert<T>(int id, T data)
		{
			Lock();
			try
			{
				// Unlike Update, a missing id inserts a new row, whose id comes from GetNextId
				// rather than the id passed in.
				return UpsertById(id, DataConverter.ClassToBytes(data, databaseFile.Parameters.Encoding));
			}
			finally
			{
				Unlock();
			}
		}
		
		public int Upsert<T>(string userKey, T data)
		{
			if (string.IsNullOrWhiteSpace(userKey))
			{
				throw new ArgumentNullException(nameof(userKey));
			}

			Lock();
			try
			{
				return UpsertByUserKey(userKey, DataConverter.ClassToBytes(data, databaseFile.Parameters.Encoding));
			}
			finally
			{
				Unlock();
			}
		}
		
		public int Insert<T>(T data)
		{
			// A null user key leaves the row reachable only by id.
			return Insert<T>(null, data);
		}
		
		public int Insert<T>(string userKey, T data)
		{
			Lock();
			try
			{
				// Insert does not check for whitespace keys; such a key is stored in the row
				// header but never indexed.
				return InsertEntry(userKey, DataConverter.ClassToBytes(data, databaseFile.Parameters.Encoding));
			}
			finally
			{
				Unlock();
			}
		}
		
		/// <summary>
		/// Drops deleted entries from the end of the list only, since removing them changes no
		/// other row's offset, then rewrites the header with the reduced count; it takes no lock of
		/// its own.
		/// </summary>
		internal void TrimTrailingRows()
		{
			var compressed = false;
			for (var i = entries.Count - 1; i >= 0 && i < entries.Count; i--)
			{
				if (!entries[i].IsDeleted)
				{
					break;
				}
				
				entries.RemoveAt(i);
				compressed = true;
			}
			
			if (!compressed)
			{
				return;
			}
						
			// tableInfoEntry.RowCount counts slots including deleted ones, unlike the RowCount
			// property.
			tableInfoEntry.RowCount = entries.Count;
			databaseFile.WriteBytes(Name, tableInfoEntry.Serialize(databaseFile.Parameters.Encoding).ToArray(), 0, false);
		}
		
		internal void LoadRows()
		{
			// Walks headers in order, each step skipping a 309-byte header plus that row's slot
			// Size, e.g. from 272 with Size 100 the next header is at 681.
			var position = (long) TableInfoLength;
			for (var i = 0; i < tableInfoEntry.RowCount; i++)
			{
				var entryInfoBytes = databaseFile.ReadBytes(Name, position, RowInfoLength);
				var entry = new RowInfoEntry();
				entry.Deserialize(databaseFile.Parameters.Encoding, ref entryInfoBytes);
				entries.Add(entry);
				// Deleted entries stay in the list to keep later offsets right but are not
				// indexed; Dictionary.Add throws if the file holds duplicate ids or keys.
				if (!entry.IsDeleted)
				{
					if (!string.IsNullOrWhiteSpace(entry.UserKey))
					{
						entriesByUserKey.Add(entry.UserKey, i);
					}
					
					entriesById.Add(entry.Id, i);
				}
				
				position += RowInfoLength + entry.Size;
			}
		}
		
		public string Name
		{
			get
			{
				return name;
			}
		}
		
		public int UnsafeLastId
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get
			{
				// Read without taking the table lock.
				return databaseFile.GetLastId(Name);
			}
		}
		
		public int RowCount
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get
			{
				// Counts live rows by scanning all entries, without the lock.
				return entries.Count(m => !m.IsDeleted);
			}
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private byte[] ReadById(int id)
		{
			if (!entriesById.TryGetValue(id, out int index))
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.RowNotFound);
			}
			
			return ReadEntryBytes(index);
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private byte[] ReadByUserKey(string userKey)
		{
			if (!entriesByUserKey.TryGetValue(userKey, out int index))
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.RowNotFound);
			}
			
			return ReadEntryBytes(index);
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private int UpdateById(int id, byte[] bytes)
		{
			if (!entriesById.TryGetValue(id, out int index))
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.RowNotFound);
			}
			
			return UpdateByIndex(index, bytes);
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private int UpdateByUserKey(string userKey, byte[] bytes)
		{
			if (!entriesByUserKey.TryGetValue(userKey, out int index))
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.RowNotFound);
			}

			return UpdateByIndex(index, bytes);
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private int UpsertById(int id, byte[] bytes)
		{
			// A missing id inserts a row with a fresh id, so the returned id can differ from the
			// one passed in.
			return entriesById.TryGetValue(id, out int index) ? UpdateByIndex(index, bytes) : InsertEntry(null, bytes);
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private int UpsertByUserKey(string userKey, byte[] bytes)
		{
			// A missing key inserts a new row under that key.
			return entriesByUserKey.TryGetValue(userKey, out int index) ? UpdateByIndex(index, bytes) : InsertEntry(userKey, bytes);
		}
		
		private int UpdateByIndex(int index, byte[] newBytes)
		{
			RowInfoEntry entry = entries[index];
			// Encryption runs only when a callback is set and there are bytes; the encrypted
			// length decides whether the row fits its slot.
			var data = databaseFile.Parameters.EncryptDataCallback != null && newBytes != null && newBytes.Length > 0 ? databaseFile.Parameters.EncryptDataCallback(newBytes) : newBytes;
			var size = data != null ? data.Length : 0;
			// Too big for the slot, e.g. Size 64 and 80 encrypted bytes: the row is deleted and
			// reinserted with its id and user key, passing the plain bytes because InsertEntry
			// encrypts them itself.
			if (size > entry.Size)
			{
				DeleteByIndex(index);
				return InsertEntry(entry.UserKey, newBytes, entry.Id);
			}

			var fileOffset = (long) TableInfoLength;
			try
			{
				// Header offset is 272 plus one header per earlier entry plus their slot sizes,
				// e.g. index 2 after slots of 100 and 50 gives 272 + 618 + 150 = 1040;
				// Enumerable.Sum on long throws OverflowException, mapped to DatabaseFull.
				fileOffset += (index * RowInfoLength) + entries.Take(index).Sum(m => (long) m.Size);
			}
			catch (System.OverflowException)
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.DatabaseFull);
			}
			
			var update = false;
			// The row header is rewritten only when the data length changes.
			if (entry.DataSize != size)
			{
				entry.DataSize = size;
				update = true;
			}
			
			if (size > 0)
			{
				// The last WriteBytes of the sequence passes true, so this one does only when no
				// header write follows.
				databaseFile.WriteBytes(Name, data, fileOffset + RowInfoLength, !update);
			}
			
			if (update)
			{
				databaseFile.WriteBytes(Name, entry.Serialize(databaseFile.Parameters.Encoding).ToArray(), fileOffset, true);
			}
			
			return entry.Id;
		}
		
		/// <summary>
		/// id is given only when UpdateByIndex relocates a row, so it keeps its id; otherwise
		/// GetNextId supplies one.
		/// </summary>
		private int InsertEntry(string userKey, byte[] bytes, int? id = null)
		{
			// Whitespace keys skip both the duplicate check and the index.
			if (!string.IsNullOrWhiteSpace(userKey) && entriesByUserKey.ContainsKey(userKey))
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.UserKeyAlreadyExists);
			}
			
			var data = databaseFile.Parameters.EncryptDataCallback != null && bytes != null && bytes.Length > 0 ? databaseFile.Parameters.EncryptDataCallback(bytes) : bytes;
			var size = data != null ? data.Length : 0;
			// Reuses the first deleted slot large enough, or -1 if none; a reused slot keeps its
			// own, possibly larger, Size.
			var index = FindFreeEntryByteArray(size);
			var fileOffset = (long) TableInfoLength;
			var appended = false;
			RowInfoEntry entry;
			try
			{
				if (index >= 0)
				{
					entry = entries[index];
					fileOffset += (index * RowInfoLength) + entries.Take(index).Sum(m => (long) m.Size);
				}
				else
				{
					entry = new RowInfoEntry();
					// A new slot is at least Parameters.RowSize bytes, e.g. RowSize 256 and 40
					// data bytes gives Size 256, leaving room for later in-place updates to grow.
					entry.Size = size > databaseFile.Parameters.RowSize ? size : databaseFile.Parameters.RowSize;
					
					// Appends after every existing slot, so the new index is the old count.
					fileOffset += (entries.Count * RowInfoLength) + entries.Sum(m => (long) m.Size);
					index = entries.Count;
					entries.Add(entry);
					// The header field is incremented by reference; the table header is written
					// back at the end of this method.
					Interlocked.Increment(ref tableInfoEntry.RowCount);
					appended = true;
				}
			}
			catch (System.OverflowException)
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.DatabaseFull);
			}

			entry.IsDeleted = false;
			entry.UserKey = userKey;
			entry.DataSize = data?.Length ?? 0;
			entry.Id = id ?? databaseFile.GetNextId(Name, false);
			entriesById[entry.Id] = index;
			if (!string.IsNullOrWhiteSpace(userKey))
			{
				entriesByUserKey[entry.UserKey] = index;
			}
			
			if (size > 0)
			{
				// Data is written before its header, and the table header only after an append.
				databaseFile.WriteBytes(Name, data, fileOffset + RowInfoLength, false);
			}

			databaseFile.WriteBytes(Name, entry.Serialize(databaseFile.Parameters.Encoding).ToArray(), fileOffset, !appended);
			if (appended)
			{
				databaseFile.WriteBytes(Name, tableInfoEntry.Serialize(databaseFile.Parameters.Encoding).ToArray(), 0, true);
			}

			return entry.Id;
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private byte[] ReadEntryBytes(int index)
		{
			// Rows with no data read back as null.
			if (entries[index].DataSize <= 0)
			{
				return null;
			}
			
			try
			{
				// Adding index + 1 headers skips past this row's own header to its data.
				var offset = TableInfoLength + ((index + 1) * RowInfoLength) + (entries.Take(index).Sum(m => (long) m.Size));
				byte[] data = databaseFile.ReadBytes(Name, offset, entries[index].DataSize);
				return databaseFile.Parameters.DecryptDataCallback != null && data != null && data.Length > 0 ? databaseFile.Parameters.DecryptDataCallback(data) : data;
			}
			catch (System.OverflowException)
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.DataTooBig);
			}
		}
		
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private int FindFreeEntryByteArray(int size)
		{
			// A size of 0 matches any deleted slot.
			return entries.FindIndex((n) => n.IsDeleted && n.Size >= size);
		}
		
		private void DeleteByIndex(int index)
		{
			// Only the header is rewritten with the deleted flag; the slot's bytes and Size stay,
			// so the file layout and later offsets do not change.
			RowInfoEntry entry = entries[index];
			entriesById.Remove(entry.Id);
			if (!string.IsNullOrWhiteSpace(entry.UserKey))
			{
				entriesByUserKey.Remove(entry.UserKey);
			}
			
			entry.IsDeleted = true;
			try
			{
				var offset = TableInfoLength + (index * RowInfoLength) + entries.Take(index).Sum(m => (long) m.Size);
				databaseFile.WriteBytes(Name, entry.Serialize(databaseFile.Parameters.Encoding).ToArray(), offset, entriesById.Count > 0);
			}
			catch (System.OverflowException)
			{
				throw new FlowDatabaseException(FlowDatabaseException.DatabaseErrorStatus.DataTooBig);
			}
			
			// Once no live row remains, the single-argument WriteBytes call is made, as in
			// DeleteAll.
			if (entriesById.Count <= 0)
			{
				databaseFile.WriteBytes(Name, true);
			}
		}
		
		private TableInfoEntry LoadTableInfo()
		{
			// The table header always sits at offset 0.
			var bytes = databaseFile.ReadBytes(Name, 0, TableInfoLength);
			var entry = new TableInfoEntry();
			entry.Deserialize(databaseFile.Parameters.Encoding, ref bytes);
			return entry;
		}
	}
}

/*
 * Keeps the app's local data in a SQLite database and converts times between a recorded zone, the
 * machine's zone and UTC. CommonModernDatabase sends every operation through Run, which borrows
 * the shared connection from CommonModernContext.Instance.WithDataBase and turns any exception
 * into a failed workflow response, so callers check Succeeded instead of catching. Most objects
 * are stored as JSON text made by JsonTools with the workflow context. Rows that are keyed by a
 * property inside that JSON are found by reading the property back with ReadJsonProperty. Saves
 * that replace a record delete and then insert inside RunInTransaction, so both steps commit or
 * roll back together. CommonModernDispatchDateTimeConverter supplies the zone conversions that the
 * DispatchDateTimeConverter base calls.
 */
namespace TorreRix.CommonModern
{
	using Database;
	using Engine;
	using Engine.ExtensionMethods;
	using Engine.Tools;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Newtonsoft.Json.Linq;
	using SQLite;
	using TorreRix.CommonModern.DataBase;
	using TorreRix.Engine.API.DispatchMobile;
	using TorreRix.Engine.API.DispatchQuai;
	using TorreRix.Engine.Controllers;
	using TorreRix.Engine.Core.ExtensionMethods;
	using TorreRix.Engine.Core.Interfaces;
	using TorreRix.Engine.RequestAndOperation;
	using OrderingParty = TorreRix.Engine.API.DispatchWeb.OrderingParty;

	/// <summary>
	/// Implements IDataBaseSpecific without instance state; every member works on the one
	/// connection handed out by CommonModernContext.
	/// </summary>
	public class CommonModernDatabase : IDataBaseSpecific
	{
		#pragma warning disable CA2007 // Consider calling ConfigureAwait on the awaited task

		public CommonModernDatabase() { }
		#pragma warning restore CA2007 // Consider calling ConfigureAwait on the awaited task

		static IWorkflowResponse Run(Action<SQLiteConnection> work)
		{
			try
			{
				// The lambda returns true only so it fits the value-returning WithDataBase call;
				// exceptions from work, including those thrown inside a transaction, land in the
				// catch below.
				CommonModernContext.Instance.WithDataBase(db => { work(db); return true; });
				return new WorkflowResponse { Succeeded = true };
			}
			catch (Exception ex)
			{
				return new WorkflowResponse(ex);
			}
		}

		static IWorkflowResponse<T> Run<T>(Func<SQLiteConnection, T> work)
		{
			try
			{
				// Data is set only when the work completes; on an exception the response is built
				// from it and Data keeps its default.
				return new WorkflowResponse<T> { Succeeded = true, Data = CommonModernContext.Instance.WithDataBase(work) };
			}
			catch (Exception ex)
			{
				return new WorkflowResponse<T>(ex);
			}
		}

		static string Serialize(object value, WorkflowContext workflowContext) => JsonTools.Serialize(value, workflowContext);

		/// <summary>
		/// Blank JSON gives default(T), for example null for a class. The Load methods rely on this
		/// to report "nothing stored" when no row was found.
		/// </summary>
		static T Deserialize<T>(string json, WorkflowContext workflowContext) => json.IsNullOrWhiteSpace() ? default(T) : JsonTools.Deserialize<T>(json, workflowContext);

		/// <summary>
		/// Reads one property of a serialized object without rebuilding the whole object.
		/// </summary>
		static string ReadJsonProperty(string json, string name) => json.IsNullOrWhiteSpace() ? null : (string)JObject.Parse(json)[name];

		#region Temporary ids

		/// <summary>
		/// A temporary id is the negated row id of its record, so it never meets a server id;
		/// NewId holds the id that replaces it once the server has given one.
		/// </summary>
		public IWorkflowResponse<int> NewTemporaryUniqueId(string engineGuid) => Run(db =>
		{
			// The new row's rowid becomes the id, read on the same handle right after the insert:
			// rowid 5 yields the temporary id -5.
			db.Insert(new TemporaryUniqueIdDb { EngineGuid = engineGuid });
			return -(int)SQLite3.LastInsertRowid(db.Handle);
		});

		public IWorkflowResponse SetTemporaryUniqueIdCorrespondence(int id, int newId, string engineGuid) => Run(db =>
		{
			// Negating turns the temporary id back into its rowid (-5 becomes 5). The engine guid
			// must match as well, so an id from another engine counts as unknown, and the throw
			// becomes a failed response through Run.
			if (db.Execute("UPDATE TemporaryUniqueIdDb SET NewId = ? WHERE rowid = ? AND EngineGuid = ?", newId, -id, engineGuid) == 0)
				throw new KeyNotFoundException("Unknown temporary id " + id.ToString(System.Globalization.CultureInfo.InvariantCulture));
		});

		/// <summary>
		/// 0 while the temporary id has no correspondence yet.
		/// </summary>
		public IWorkflowResponse<int> GetTemporaryUniqueIdCorrespondence(int id) => Run(db =>
			db.ExecuteScalar<int>("SELECT NewId FROM TemporaryUniqueIdDb WHERE rowid = ?", -id));

		/// <summary>
		/// After this, correspondence lookups for the removed ids return 0 because no row is left.
		/// </summary>
		public IWorkflowResponse DeleteAllTemporaryUniqueIdForEngine(string engineGuid) => Run(db =>
			db.Table<TemporaryUniqueIdDb>().Delete(t => t.EngineGuid == engineGuid));

		#endregion

		#region Pending requests

		/// <summary>
		/// One record an operation; an operation saved again (same Guid) replaces its record.
		/// </summary>
		public IWorkflowResponse InsertUpdatePendingRequests(string license, string workflowName, List<Operation> list, WorkflowContext workflowContext)
		{
			// Each operation is serialized once, up front, and its Guid is kept beside the JSON so
			// that older rows for the same operation can be matched. A null list saves nothing.
			var records = (list ?? new List<Operation>()).Select(o => new { o.Guid, Json = Serialize(o, workflowContext) }).ToList();
			return Run(db => db.RunInTransaction(() =>
			{
				// Deleting the old copies in the same transaction keeps one row per Guid: saving
				// operation A twice leaves a single row holding the newer JSON.
				DeletePendingRequests(db, license, workflowName, records.Select(r => r.Guid));
				foreach (var record in records)
					db.Insert(new PendingRequestDb { License = license, WorkflowName = workflowName, SerializedRequest = record.Json });
			}));
		}

		/// <summary>
		/// A null list deletes nothing and still succeeds.
		/// </summary>
		public IWorkflowResponse DeletePendingRequests(string license, string workflowName, List<Operation> list, WorkflowContext workflowContext) =>
			Run(db => db.RunInTransaction(() => DeletePendingRequests(db, license, workflowName, (list ?? new List<Operation>()).Select(o => o.Guid))));

		/// <summary>
		/// Rows hold only JSON, so the Guid of each row for the licence and workflow pair is read
		/// out of its JSON. A matched row is deleted by its exact JSON text, which removes every
		/// row of that pair with identical text.
		/// </summary>
		static void DeletePendingRequests(SQLiteConnection db, string license, string workflowName, IEnumerable<string> guids)
		{
			// The set gives a constant-time membership test and absorbs duplicate Guids.
			var toDelete = new HashSet<string>(guids);
			// ToList takes a snapshot first, so rows can be deleted while the loop runs.
			foreach (var record in db.Table<PendingRequestDb>().Where(r => r.License == license && r.WorkflowName == workflowName).ToList())
			{
				// A row whose JSON has no Guid reads as null and is kept unless a null Guid was
				// asked for.
				if (!toDelete.Contains(ReadJsonProperty(record.SerializedRequest, nameof(Operation.Guid))))
					continue;
				// Copied to a local so the Delete predicate compares against a fixed string.
				var json = record.SerializedRequest;
				db.Table<PendingRequestDb>().Delete(r => r.License == license && r.WorkflowName == workflowName && r.SerializedRequest == json);
			}
		}

		/// <summary>
		/// A row with blank JSON comes back as a null entry in the list.
		/// </summary>
		public IWorkflowResponse<List<Operation>> LoadPendingRequests(string license, string workflowName, WorkflowContext workflowContext) => Run(db =>
			db.Table<PendingRequestDb>().Where(r => r.License == license && r.WorkflowName == workflowName).ToList()
				.Select(r => Deserialize<Operation>(r.SerializedRequest, workflowContext)).ToList());

		#endregion

		#region Positions

		/// <summary>
		/// Positions are kept in the order they were acquired (insertion order).
		/// </summary>
		public static IWorkflowResponse AddPosition(GlobalPositioningSystemController.Position position, WorkflowContext workflowContext)
		{
			// Serialized before the connection is taken; the autoincrementing rowid records
			// acquisition order.
			var json = Serialize(position, workflowContext);
			return Run(db => db.Insert(new PositionDb { SerializedGeodata = json }));
		}

		/// <summary>
		/// Returns the list directly instead of going through Run, so a database or deserialization
		/// error reaches the caller. ORDER BY rowid yields the oldest first: rows 1 to 10 with
		/// topOlder 3 give rows 1, 2 and 3.
		/// </summary>
		public List<GlobalPositioningSystemController.Position> GetPositionsOrderByDateAsc(int topOlder, WorkflowContext workflowContext) =>
			CommonModernContext.Instance.WithDataBase(db => db.Query<PositionDb>("SELECT * FROM PositionDb ORDER BY rowid LIMIT ?", topOlder))
				.Select(p => Deserialize<GlobalPositioningSystemController.Position>(p.SerializedGeodata, workflowContext)).ToList();

		/// <summary>
		/// Removes the same oldest rows that GetPositionsOrderByDateAsc returns for the same
		/// topOlder, provided nothing is deleted between the two calls, so reading a batch and then
		/// deleting it consumes it.
		/// </summary>
		public IWorkflowResponse DeletePositionsOrderByDateAsc(int topOlder, WorkflowContext workflowContext) => Run(db =>
			db.Execute("DELETE FROM PositionDb WHERE rowid IN (SELECT rowid FROM PositionDb ORDER BY rowid LIMIT ?)", topOlder));

		#endregion

		#region Session contexts

		public IWorkflowResponse SaveDriverContext(int driverId, DriverContext context, WorkflowContext workflowContext)
		{
			// Login and password go into their own columns beside the full serialized context.
			var record = new SqlDriverContext
			{
				DriverLicense = workflowContext.Engine.Options.CodeLicence,
				DriverId = driverId,
				DriverLogin = context.Login,
				DriverPassword = context.Password,
				SerializedDriverContext = Serialize(context, workflowContext)
			};
			// InsertOrReplace overwrites any existing row with the same primary key.
			return Run(db => db.InsertOrReplace(record));
		}

		public IWorkflowResponse<DriverContext> LoadDriverContext(User driver, WorkflowContext workflowContext)
		{
			// A throwaway record is built only to compute its Key from the engine licence code and
			// the driver's internal id, the values SaveDriverContext stores, so a load finds what
			// a save wrote.
			var key = new SqlDriverContext { DriverLicense = workflowContext.Engine.Options.CodeLicence, DriverId = driver.InternalDriverId }.Key;
			// Find gives null when no row exists; Data?. then passes null JSON, and the context
			// comes back as null.
			var response = Run(db => db.Find<SqlDriverContext>(key));
			return response.Succeeded
				? new WorkflowResponse<DriverContext> { Succeeded = true, Data = Deserialize<DriverContext>(response.Data?.SerializedDriverContext, workflowContext) }
				: new WorkflowResponse<DriverContext>(response);
		}

		public IWorkflowResponse SaveUserContext(int userId, UserContext context, WorkflowContext workflowContext)
		{
			// The context's own licence code wins and the engine's code is used only when it is
			// null. LoadUserContext does not repeat this fallback and matches on the code its
			// caller passes.
			var licenseCode = context.LicenseCode ?? workflowContext.Engine.Options.CodeLicence;
			var record = new UserContextDb { UserId = userId, SessionToken = context.User?.TokenSession, LicenseCode = licenseCode, SerializedUserContext = Serialize(context, workflowContext) };
			return Run(db => db.RunInTransaction(() =>
			{
				// Delete and insert in one transaction leave exactly one row per user and licence
				// code.
				db.Table<UserContextDb>().Delete(u => u.UserId == userId && u.LicenseCode == licenseCode);
				db.Insert(record);
			}));
		}

		public IWorkflowResponse<UserContext> LoadUserContext(DispatchUser user, string licenseCode, WorkflowContext workflowContext)
		{
			// FirstOrDefault yields null when nothing matches, which ends as null Data.
			var response = Run(db => db.Table<UserContextDb>().Where(u => u.UserId == user.Id && u.LicenseCode == licenseCode).FirstOrDefault());
			return response.Succeeded
				? new WorkflowResponse<UserContext> { Succeeded = true, Data = Deserialize<UserContext>(response.Data?.SerializedUserContext, workflowContext) }
				: new WorkflowResponse<UserContext>(response);
		}

		public IWorkflowResponse SaveOrdererContext(string code, OrdererContext context, WorkflowContext workflowContext)
		{
			// Same fallback as SaveUserContext: the engine licence code is used only when the
			// context has none.
			var licenseCode = context.LicenseCode ?? workflowContext.Engine.Options.CodeLicence;
			var record = new OrdererContextDb { OrdererCode = code, LicenseCode = licenseCode, SerializedUserContext = Serialize(context, workflowContext) };
			return Run(db => db.RunInTransaction(() =>
			{
				db.Table<OrdererContextDb>().Delete(o => o.OrdererCode == code && o.LicenseCode == licenseCode);
				db.Insert(record);
			}));
		}

		public IWorkflowResponse<OrdererContext> LoadOrdererContext(OrderingParty orderer, string licenseCode, WorkflowContext workflowContext)
		{
			// Copied to a local so the query predicate compares against a fixed value.
			var code = orderer.Code;
			var response = Run(db => db.Table<OrdererContextDb>().Where(o => o.OrdererCode == code && o.LicenseCode == licenseCode).FirstOrDefault());
			return response.Succeeded
				? new WorkflowResponse<OrdererContext> { Succeeded = true, Data = Deserialize<OrdererContext>(response.Data?.SerializedUserContext, workflowContext) }
				: new WorkflowResponse<OrdererContext>(response);
		}

		#endregion

		#region Device

		/// <summary>
		/// Only the wrapper's Data text is stored for the geolocation status, and LoadDeviceContext
		/// rebuilds the wrapper from it. That method looks up key 1, so a saved row must sit at
		/// that key to be found again.
		/// </summary>
		public IWorkflowResponse SaveDeviceContext(DeviceContext context) => Run(db => db.InsertOrReplace(new SqlDeviceContext
		{
			LastLogin = context.LastLogin,
			SystemVar1 = context.SystemVar1,
			SystemVar2 = context.SystemVar2,
			SystemVar3 = context.SystemVar3,
			CurrentWorkflowName = context.CurrentWorkflowName,
			CredentialType = context.CredentialType,
			GeoLocationEnvironment = context.GeoLocationEnvironmentStatusWrapper?.Data,
			AzureRelayDispatchMobilePrimarySharedAccessKey = context.AzureRelayDispatchMobilePrimarySharedAccessKey,
			AzureRelayDispatchMobileSecondarySharedAccessKey = context.AzureRelayDispatchMobileSecondarySharedAccessKey
		}));

		/// <summary>
		/// Null Data when no device context was ever saved.
		/// </summary>
		public IWorkflowResponse<DeviceContext> LoadDeviceContext() => Run(db =>
		{
			// The device context is a single row read at key 1.
			var record = db.Find<SqlDeviceContext>(1);
			if (record == null)
				return null;
			var context = new DeviceContext
			{
				LastLogin = record.LastLogin,
				SystemVar1 = record.SystemVar1,
				SystemVar2 = record.SystemVar2,
				SystemVar3 = record.SystemVar3,
				CurrentWorkflowName = record.CurrentWorkflowName,
				CredentialType = record.CredentialType,
				AzureRelayDispatchMobilePrimarySharedAccessKey = record.AzureRelayDispatchMobilePrimarySharedAccessKey,
				AzureRelayDispatchMobileSecondarySharedAccessKey = record.AzureRelayDispatchMobileSecondarySharedAccessKey
			};
			// The wrapper is rebuilt only when text was stored; otherwise it stays null, matching
			// the ?.Data used when saving.
			if (!record.GeoLocationEnvironment.IsNullOrWhiteSpace())
				context.GeoLocationEnvironmentStatusWrapper = new SerializationWrapper(typeof(GeoLocationEnvironmentStatus), record.GeoLocationEnvironment);
			return context;
		});

		public IWorkflowResponse<GeoDeviceStoredInfo> GetGeoDeviceStoredInfo() => Run(db =>
		{
			// Same single-row scheme at key 1; null Data when nothing was ever saved.
			var record = db.Find<SqlDeviceInfos>(1);
			return record == null ? null : new GeoDeviceStoredInfo { DeviceId = record.DeviceId, ConstructorId = record.ConstructorId, Imei = record.Imei };
		});

		public IWorkflowResponse SaveGeoDeviceInfo(GeoDeviceStoredInfo device) => Run(db =>
			db.InsertOrReplace(new SqlDeviceInfos { DeviceId = device.DeviceId, ConstructorId = device.ConstructorId, Imei = device.Imei }));

		#endregion

		#region Saved state

		/// <summary>
		/// One saved state an application id; saving again replaces it.
		/// </summary>
		public IWorkflowResponse SaveState(State state, WorkflowContext workflowContext)
		{
			// The ApplicationId stays inside the JSON; DeleteState and LoadStateIfExists read it
			// back from there.
			var json = Serialize(state, workflowContext);
			return Run(db => db.RunInTransaction(() =>
			{
				// Earlier copies for the same application id are removed in the same transaction
				// before the insert.
				DeleteState(db, state.ApplicationId);
				db.Insert(new SaveStateDb { SerializedState = json });
			}));
		}

		public IWorkflowResponse DeleteState(string applicationId) => Run(db => db.RunInTransaction(() => DeleteState(db, applicationId)));

		static void DeleteState(SQLiteConnection db, string applicationId)
		{
			// Every row is loaded and parsed, so the cost grows with the number of saved states.
			foreach (var record in db.Table<SaveStateDb>().ToList())
			{
				// A state whose JSON lacks ApplicationId reads as null and matches only a null id.
				if (ReadJsonProperty(record.SerializedState, nameof(State.ApplicationId)) != applicationId)
					continue;
				var json = record.SerializedState;
				// Deleting by exact JSON text also removes any identical duplicate rows.
				db.Table<SaveStateDb>().Delete(s => s.SerializedState == json);
			}
		}

		/// <summary>
		/// Null Data when no state was saved for the application id.
		/// </summary>
		public IWorkflowResponse<State> LoadStateIfExists(string applicationId, WorkflowContext workflowContext)
		{
			// JObject.Parse throws on text that is not a JSON object, and Run reports this as a
			// failed response.
			var response = Run(db => db.Table<SaveStateDb>().ToList().FirstOrDefault(s => ReadJsonProperty(s.SerializedState, nameof(State.ApplicationId)) == applicationId));
			return response.Succeeded
				? new WorkflowResponse<State> { Succeeded = true, Data = Deserialize<State>(response.Data?.SerializedState, workflowContext) }
				: new WorkflowResponse<State>(response);
		}

		#endregion

		#region Wallet accounts

		/// <summary>
		/// Wallet accounts are stored column by column, not as JSON.
		/// </summary>
		public IWorkflowResponse<List<WalletAccount>> GetWalletAccounts() => Run(db =>
			db.Table<WalletAccountDb>().ToList().Select(w => new WalletAccount
			{
				WorkflowLicenseCode = w.WorkflowLicenseCode,
				LicenseCode = w.LicenseCode,
				Login = w.Login,
				Password = w.Password,
				WorkFlowFilesSubDirectoryName = w.WorkFlowFilesSubDirectoryName,
				IsDefault = w.IsDefault
			}).ToList());

		/// <summary>
		/// An account is known by its licence code: saving it again replaces it.
		/// </summary>
		public IWorkflowResponse SaveWalletAccount(WalletAccount walletAccount) => Run(db => db.RunInTransaction(() =>
		{
			// Copied to a local so the Delete predicate compares against a fixed value.
			var licenseCode = walletAccount.LicenseCode;
			db.Table<WalletAccountDb>().Delete(w => w.LicenseCode == licenseCode);
			db.Insert(new WalletAccountDb
			{
				WorkflowLicenseCode = walletAccount.WorkflowLicenseCode,
				LicenseCode = walletAccount.LicenseCode,
				Login = walletAccount.Login,
				Password = walletAccount.Password,
				WorkFlowFilesSubDirectoryName = walletAccount.WorkFlowFilesSubDirectoryName,
				IsDefault = walletAccount.IsDefault
			});
		}));

		/// <summary>
		/// An unknown code deletes nothing and the response still succeeds.
		/// </summary>
		public IWorkflowResponse DeleteWalletAccount(string licenceCode) => Run(db => db.Table<WalletAccountDb>().Delete(w => w.LicenseCode == licenceCode));

		#endregion
	}

	/// <summary>
	/// Converts between the machine's zone, the zone given to the constructor and UTC, for the
	/// DispatchDateTimeConverter base.
	/// </summary>
	public class CommonModernDispatchDateTimeConverter : DispatchDateTimeConverter
	{
		readonly TimeZoneInfo recorded;
		readonly TimeZoneInfo local;

		public CommonModernDispatchDateTimeConverter(TimeZoneInfo timeZone)
		{
			recorded = timeZone;
			// Falls back to TimeZoneInfo.Local itself when no system zone carries the local Id, so
			// local is never null.
			local = SearchTimeZoneInfoById(TimeZoneInfo.Local.Id) ?? TimeZoneInfo.Local;
		}

		/// <summary>
		/// Uses the local zone's rules at that moment, so daylight saving time changes the offset.
		/// </summary>
		protected override TimeSpan GetLocalUtcOffset(DateTime datetime) => local.GetUtcOffset(datetime);

		/// <summary>
		/// TimeZoneInfo.ConvertTimeToUtc throws when a Utc or Local kind does not fit the source
		/// zone. Marking the value Unspecified makes its clock reading count as time in
		/// sourceTimeZone: 10:00 with Kind Utc and a UTC+2 zone gives 08:00 UTC.
		/// </summary>
		DateTime ConvertTimeToUtc(DateTime dateTime, TimeZoneInfo sourceTimeZone) =>
			TimeZoneInfo.ConvertTimeToUtc(dateTime.Kind != DateTimeKind.Unspecified? dateTime.ForceKind(DateTimeKind.Unspecified): dateTime, sourceTimeZone);

		protected override DateTime LocalTimeZoneToUtc(DateTime local) => ConvertTimeToUtc(local, this.local);

		protected override DateTime DestinationTimeZoneToUtc(DateTime local) => ConvertTimeToUtc(local, recorded);

		/// <summary>
		/// Goes through UTC: an unspecified time is read as server-local time, then shown in the
		/// recorded zone.
		/// </summary>
		protected override DateTime UnspecifiedToDestinationTimeZone(DateTime local) => UtcToDestinationTimeZone(LocalTimeZoneToUtc(local));

		/// <summary>
		/// ConvertTimeFromUtc expects a UTC or unspecified value and applies the local zone's rules
		/// for that moment.
		/// </summary>
		protected override DateTime UtcToLocalTimeZone(DateTime utc) => TimeZoneInfo.ConvertTimeFromUtc(utc, local);

		protected override DateTime UtcToDestinationTimeZone(DateTime utc) => TimeZoneInfo.ConvertTimeFromUtc(utc, recorded);

		public static TimeZoneInfo SearchTimeZoneInfo(string zone)
		{
			// Lowering both sides with the invariant culture makes the comparison case-insensitive
			// without depending on the current culture.
			var zoneLowerInvariant = zone.ToLowerInvariant();
			// Matches on StandardName, not Id, ignoring case; returns null when nothing matches.
			return TimeZoneInfo.GetSystemTimeZones().SafeFirstOrDefault(tz => tz.StandardName.ToLowerInvariant() == zoneLowerInvariant);
		}

		/// <summary>
		/// Matches Ids case-insensitively; the constructor uses it to find the system zone that
		/// carries the local Id.
		/// </summary>
		public static TimeZoneInfo SearchTimeZoneInfoById(string Id)
		{
			var IdLowerInvariant = Id.ToLowerInvariant();
			return TimeZoneInfo.GetSystemTimeZones().SafeFirstOrDefault(tz => tz.Id.ToLowerInvariant() == IdLowerInvariant);
		}
	}
}

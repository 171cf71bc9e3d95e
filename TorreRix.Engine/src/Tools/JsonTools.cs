namespace TorreRix.Engine.Tools
{
	using System;
	using System.Diagnostics;
	using Newtonsoft.Json;

	public static class JsonTools
	{
		/// <summary>
		/// Hidden from the debugger so stepping skips these wrappers and lands in Json.NET.
		/// </summary>
		[DebuggerHidden]
		public static string Serialize(object inst, WorkflowContext workflowContext)
		{
			return Serialize(inst, workflowContext.ToJsonSettings());
		}

		[DebuggerHidden]
		public static string Serialize(
			object inst,
			JsonSerializerSettings jsonSerializerSettings)
		{
			string result;

			// Up to four attempts, each failure followed by a 200 ms wait, so a persistent failure
			// costs about 800 ms before the last exception is rethrown.
			for (int i = 0; ; ++i)
			{
				try
				{
					result = JsonConvert.SerializeObject(inst, Formatting.None, jsonSerializerSettings);
					break;
				}
				catch (Exception)
				{
					// The wait also happens after the final failure, before rethrowing.
					WorkflowEngine.PlatformSpecific.Wait(200);
					if (i == 3) // 4회까지 시도한 후에도 실패하면 예외를 던진다.
					{
						throw;
					}
				}
			}

			return result;
		}

		[DebuggerHidden]
		public static object Deserialize(
			string json,
			WorkflowContext workflowContext)
		{
			// Without a target type, Json.NET returns whatever the settings produce, typically a
			// JToken for plain objects.
			return JsonConvert.DeserializeObject(json, workflowContext.ToJsonSettings());
		}

		/// <summary>
		/// 주어진 Json string을 t type으로 변환한다.
		/// 이 함수를 호출하는 곳에서는 적절한 WorkflowContext를 전달해 주어야 한다.
		/// </summary>
		[DebuggerHidden]
		public static object Deserialize(
			Type t,
			string json,
			WorkflowContext workflowContext)
		{
			return Deserialize(t, json, workflowContext.ToJsonSettings());
		}

		[DebuggerHidden]
		public static object Deserialize(
			Type t,
			string json,
			JsonSerializerSettings jsonSerializerSettings)
		{
			return JsonConvert.DeserializeObject(json, t, jsonSerializerSettings);
		}

		/// <summary>
		/// 주어진 Json string을 T type으로 변환한다.
		/// 이 함수를 호출하는 곳에서는 적절한 WorkflowContext를 전달해 주어야 한다.
		/// </summary>
		[DebuggerHidden]
		public static T Deserialize<T>(
			string json,
			WorkflowContext workflowContext)
		{
			return Deserialize<T>(json, workflowContext.ToJsonSettings());
		}

		[DebuggerHidden]
		public static T Deserialize<T>(
			string json,
			JsonSerializerSettings jsonSerializerSettings)
		{
			return JsonConvert.DeserializeObject<T>(json, jsonSerializerSettings);
		}
	}
}

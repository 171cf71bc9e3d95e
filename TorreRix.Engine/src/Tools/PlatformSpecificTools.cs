/*
 * Reports which platform the engine runs on by comparing the platform name from
 * WorkflowEngine.PlatformSpecific with fixed names, ignoring case. Each answer is cached in a
 * nullable static field on its first read. The linked-label-input and multi-session capability
 * checks are cached the same way. A platform string is also kept; it can be set directly or
 * resolved when first needed. Because cached flags are reused, the platform layer must be ready
 * before the first query.
 */
namespace TorreRix.Engine.Tools
{
	using TorreRix.Engine.Core.ExtensionMethods;

	public static partial class PlatformSpecificTools
	{
		public const string AspNetCorePlatformName = "AspNetCore";
		public const string AndroidPlatformName = "Android";
		public const string WindowsMobilePlatformName = "Windows Mobile";
		public const string WindowsPlatformName = "Windows";
		public const string IosPlatformName = "iOS";

		/// <summary>
		/// Null means not yet computed; each accessor below fills its field on first read and
		/// returns the stored value afterwards.
		/// </summary>
		private static bool? isMobileDevice;
		private static bool? isLinkedLabelInputSupported;
		private static bool? isMultiSessionAvailable;
		private static bool? isWindows;
		private static bool? isWindowsMobile;
		private static bool? isAspNetCore;
		private static bool? isAndroid;
		private static bool? isiOS;
		private static string cachedPlatform;

		/// <summary>
		/// 현재 플랫폼의 디바이스가 모바일(Android, iOS, Windows Mobile) 디바이스인지 확인한다.
		/// </summary>
		public static bool IsMobileDevice
		{
			get
			{
				// True for Android, iOS or Windows Mobile. It combines the three cached checks,
				// and its own result is stored too.
				return isMobileDevice ?? (isMobileDevice = (IsAndroid || IsiOS || IsWindowsMobile)).Value;
			}
		}

		internal static bool IsLinkedLabelInputSupported()
		{
			return isLinkedLabelInputSupported ?? (isLinkedLabelInputSupported = WorkflowEngine.PlatformSpecific.IsLinkedLabelInputSupported()).Value;
		}
		
		internal static bool IsMultiSessionAvailable()
		{
			return isMultiSessionAvailable ?? (isMultiSessionAvailable = WorkflowEngine.PlatformSpecific.IsMultiSessionAvailable()).Value;
		}

		public static bool IsWindows => isWindows ?? (isWindows = isWin()).Value;

		public static bool IsWindowsMobile => isWindowsMobile ?? (isWindowsMobile = isWinMobile()).Value;

		public static bool IsAspNetCore => isAspNetCore ?? (isAspNetCore = isAspCore()).Value;

		public static bool IsAndroid => isAndroid ?? (isAndroid = isCrisisAndroid()).Value;

		public static bool IsiOS => isiOS ?? (isiOS = isCrisisiOS()).Value;

		/// <summary>
		/// A non-blank value set here is returned by GetCachedPlatform without resolving.
		/// </summary>
		internal static void SetCachedPlatform(string platform)
		{
			cachedPlatform = platform;
		}

		internal static string GetCachedPlatform(WorkflowContext workflowContext)
		{
			// A null, empty or whitespace value triggers resolution through ResolveCachedPlatform
			// via MiscTools.CallInSilent, and that result replaces the cached one.
			if (StringExtensions.IsNullOrWhiteSpace(cachedPlatform))
			{
				cachedPlatform = MiscTools.CallInSilent<string>(ResolveCachedPlatform, false, workflowContext);
			}
			return cachedPlatform;
		}

		private static bool isWin()
		{
			// The whole name is compared ignoring case, so "windows" matches WindowsPlatformName
			// but "Windows Mobile" does not.
			return string.Equals(WorkflowEngine.PlatformSpecific.GetPlatformName(), WindowsPlatformName, System.StringComparison.OrdinalIgnoreCase);
		}

		private static bool isWinMobile()
		{
			return string.Equals(WorkflowEngine.PlatformSpecific.GetPlatformName(), WindowsMobilePlatformName, System.StringComparison.OrdinalIgnoreCase);
		}

		private static bool isCrisisAndroid()
		{
			return string.Equals(WorkflowEngine.PlatformSpecific.GetPlatformName(), AndroidPlatformName, System.StringComparison.OrdinalIgnoreCase);
		}

		private static bool isCrisisiOS()
		{
			return string.Equals(WorkflowEngine.PlatformSpecific.GetPlatformName(), IosPlatformName, System.StringComparison.OrdinalIgnoreCase);
		}

		private static bool isAspCore()
		{
			return string.Equals(WorkflowEngine.PlatformSpecific.GetPlatformName(), AspNetCorePlatformName, System.StringComparison.OrdinalIgnoreCase);
		}
	}
}

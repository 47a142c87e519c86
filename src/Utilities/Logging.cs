/*
 * Static wrappers that pass each message unchanged to the matching level of Plugin.RVLogger.
 */
namespace RenegadeVikings.Utilities
{
	public static class Logging
	{
		public static void LogDebug(string debug)
		{
			Plugin.RVLogger.LogDebug(debug);
		}

		public static void LogInfo(string info)
		{
			Plugin.RVLogger.LogInfo(info);
		}

		public static void LogWarning(string warning)
		{
			Plugin.RVLogger.LogWarning(warning);
		}

		public static void LogError(string error)
		{
			Plugin.RVLogger.LogError(error);
		}
	}
}

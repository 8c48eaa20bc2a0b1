/*
 * Logging helpers that write to the controller's error log. Each method formats the message only
 * when arguments are given, prefixes it with the two labels the caller supplies, and writes at the
 * matching level. LogDebug writes only when its flag is true. LogTrace discards everything.
 * LogToAction builds the same debug-style line but hands it to a caller-supplied action.
 */
using Crestron.SimplSharp;
using System;

namespace obvoBex
{
	internal static class DebugLog
	{
		/// <summary>
		/// With no arguments the text is returned as is, so braces in a plain message are not read
		/// as placeholders.
		/// </summary>
		private static string GetMessage(string debugMessage, object[] args)
		{
			if (args.Length > 0)
			{
				return string.Format(debugMessage, args);
			}

			return debugMessage;
		}

		public static void LogToAction(Action<string> debugAction, string methodName, string methodSection, string debugMessage, object[] args)
		{
			string msg = GetMessage(debugMessage, args);

			debugAction(string.Format("Zenvatix Debug:{0} - {1}: {2}", methodName, methodSection, msg));
		}

		/// <summary>
		/// Callers still evaluate the arguments when the flag is off; only formatting and output
		/// are skipped.
		/// </summary>
		public static void LogDebug(bool debugIsOn, string methodName, string methodSection, string debugMessage, params object[] args)
		{
			if (debugIsOn)
			{
				string msg = GetMessage(debugMessage, args);

				ErrorLog.Notice(string.Format("Zenvatix Debug:{0} - {1}: {2}", methodName, methodSection, msg));
			}
		}

		public static void LogError(string methodName, string methodSection, string warnMessage, params object[] args)
		{
			string msg = GetMessage(warnMessage, args);

			ErrorLog.Error(string.Format("Zenvatix:{0} - {1}: {2}", methodName, methodSection, msg));
		}

		public static void LogWarning(string methodName, string methodSection, string warnMessage, params object[] args)
		{
			string msg = GetMessage(warnMessage, args);

			ErrorLog.Warn(string.Format("Zenvatix:{0} - {1}: {2}", methodName, methodSection, msg));
		}

		/// <summary>
		/// Writes at notice level like LogDebug, differing only in the prefix.
		/// </summary>
		public static void LogInfo(string methodName, string methodSection, string noticeMessage, params object[] args)
		{
			string msg = GetMessage(noticeMessage, args);

			ErrorLog.Notice(string.Format("Zenvatix:{0} - {1}: {2}", methodName, methodSection, msg));
		}

		public static void LogTrace(string methodName, string methodSection, string noticeMessage, params object[] args)
		{
		}
	}
}
